/*
 * Holds scene references to battle prefabs and objects behind a static Instance. Components such
 * as BattleField and Fireworks assign themselves to its fields in their own OnAwake. Instance is
 * found with FindObjectOfType on first access and cached.
 */
using UnityEngine;
using System;
using Generic;

public class BattleObjectManager : BaseMonoBehaviour {
	[Serializable]
	public class Prefab
	{
		public GameObject enemyBullet;
		public GameObject bullet;
		public GameObject playerBullet; // player's normal bullet
		public GameObject finisher; // finisher skill
		public GameObject feverBullete; // fever time
		public GameObject summonEffect; //抜刀モーション　召喚エフェクト
	}

	[SerializeField]
	public Prefab prefabs; 

	public BattleMainCamera mainCamera;
	public FinisherCamera finisherCamera;
	public Castle castle;
	public Player player;
	public BattleField battleField;
	public FeverTimeField feverTimeField;
	public FinisherEffect finisherEffect;
	public Fireworks fireworks;

	private static BattleObjectManager instance;
	public static BattleObjectManager Instance {
		get {
			if (instance == null) {
				instance = (BattleObjectManager)FindObjectOfType(typeof(BattleObjectManager));
			}
			return instance;
		}
	}

	/// <summary>
	/// Clearing the cache lets the next scene's manager be found instead of returning a destroyed
	/// one.
	/// </summary>
	private void OnDestroy() {
		instance = null;
	}
}
