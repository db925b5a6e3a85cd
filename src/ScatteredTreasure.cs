/*
 * Animates one scattered treasure. SetType spawns the matching treasure model as a child, launches
 * this body with a random velocity, starts the glitter timer and schedules Reset after 2 seconds,
 * which destroys the object. Each timer tick leaves an unparented glitter effect at the current
 * position.
 */
using UnityEngine;
using System;
using Generic;
using Generic.Util;

/// <summary>
/// 飛び散った宝
/// </summary>
public class ScatteredTreasure : BaseMonoBehaviour {

	//宝の物理演算用	
	private Rigidbody rigidbodyComponent;
	private Timer timer;

	[SerializeField]
	public Prefab prefabs;

	public GameObject glitterEffectPrefab;

	//消すとき
	private	GameClear usePrefab;
	private	GameObject treasure;


	protected override void OnAwake () {
		base.OnAwake();

		rigidbodyComponent = GetComponent<Rigidbody> ();
		timer = GetComponent<Timer> ();
	}

	private	GameObject	GetPrefab(int type)
	{		
		// Types 1 to 4 pick their own prefab; any other value, 5 included, falls back to
		// treasure005.
		if(type == 1)
			return prefabs.treasure001;
		if(type == 2)
			return prefabs.treasure002;
		if(type == 3)
			return prefabs.treasure003;
		if(type == 4)
			return prefabs.treasure004;

		return prefabs.treasure005;
	}

	public	void	SetType(int type)
	{
		GameObject prefab = GetPrefab (type);

		//生成
		treasure = Instantiate(prefab) as GameObject;

		treasure.name = prefab.name;
		//自分の子供
		treasure.transform.SetParent(transform,false);

		//画像を飛ばす方向とベクトルの強さ
		Vector3 addVector;
		addVector = new Vector3();
		addVector.x = MathUtil.Random(-3, 6); 
		addVector.y = MathUtil.Random(8, 5);
		addVector.z = MathUtil.Random(-5, 3); 
		rigidbodyComponent.velocity = addVector; 

		//キラキラタイマー
		timer.onTimer += OnTimer;
		int waitMs = MathUtil.Random (80, 30);
		// The wait is drawn in milliseconds and passed in seconds, so 50 becomes 0.05.
		timer.StartTimer (waitMs / 1000.0f,true);
		//X秒後に消える
		Invoke ("Reset", 2.0f);
	}

	public	void	Reset()
	{
		if (treasure != null && usePrefab != null) 
		{
			Destroy (treasure);
			usePrefab = null;
			treasure = null;
		}
		// Destroying this object also removes the child treasure model with it.
		Destroy (gameObject);
	}

	private	void	OnTimer()
	{
		//キラキラ
		GameObject glitter = Instantiate (glitterEffectPrefab) as GameObject;
		glitter.name = glitterEffectPrefab.name;
		glitter.transform.position = transform.position;
	}

	[Serializable]
	public class Prefab {
		public GameObject treasure001;
		public GameObject treasure002;
		public GameObject treasure003;
		public GameObject treasure004;
		public GameObject treasure005;
	}
}
