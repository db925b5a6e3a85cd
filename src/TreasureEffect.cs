/*
 * Spawns a burst of scattered treasures. Play draws a drop from Battle's shared Treasure, which
 * also updates its totals, and creates one object per drawn type under the fever-time field. Reset
 * asks each still-existing treasure to destroy itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Generic;
using Generic.Util;
using Generic.Effect;

public class TreasureEffect : BaseMonoBehaviour {

	public	GameObject treasurePrefab;

	private	List<GameObject> treasures;

	protected override void OnAwake () {
		base.OnAwake();
		treasures = new List<GameObject> ();
	}

	public	void	Play()
	{
		var tresures = Battle.Instance.Treasure.Drop ();
		Debug.Log ("tresures.Count=" + tresures.Count);

		foreach(int type in tresures)
		{
			GameObject treasureObj = Instantiate (treasurePrefab) as GameObject;
			treasureObj.name = treasurePrefab.name;

			treasures.Add (treasureObj);

			treasureObj.transform.SetParent (BattleObjectManager.Instance.feverTimeField.transform, false);
			// SetParent keeps the prefab's local pose, and the world position is then overwritten
			// so every treasure starts at this effect's position.
			treasureObj.transform.position = transform.position;

			//フィールドのポインタを取得して画像表示
			ScatteredTreasure scatteredTreasure = treasureObj.GetComponent<ScatteredTreasure> ();
			scatteredTreasure.SetType (type);
		}
	}

	public	void	Reset()
	{
		foreach(GameObject treasure in treasures)
		{

			// Treasures that already destroyed themselves after their 2-second timer compare equal
			// to null and are skipped.
			if (treasure == null) {

			} else {

				ScatteredTreasure scatteredTreasure = treasure.GetComponent<ScatteredTreasure> ();
				scatteredTreasure.Reset ();
			}
		}
	}
}
