/*
 * Flies a copy of the shooter's attack voxel prefab to an impact point over half a second. On
 * arrival the bullet hides itself, asks the battle to refresh castle HP and destroys itself. While
 * the bullet exists it calls its exploder every frame, and a collision with a smoking point shows
 * that point's effect.
 */
using UnityEngine;

public class Bullet : Generic.BaseMonoBehaviour 
{
	const string DEFAULT_PREFAB_NAME = "attack06";
	PicaVoxel.Exploder exploder;

	UnitBase shooter;
	public UnitBase Shooter
	{
		get{
			return this.shooter;
		}
	}

	UnitBase target;
	public UnitBase Target
	{
		get{
			return this.target;
		}
	}

	GameObject attackObject;
	PicaVoxelObject picaVoxelObject;

	protected override void OnAwake()
	{
		base.OnAwake();
		exploder = gameObject.GetComponent<PicaVoxel.Exploder>();
	}

	public void  Fire(UnitBase shooter, UnitBase target)
	{
		this.target = target;
		// Stores the target and then aims at the point the target reports; the other overload
		// never sets a target.
		this.Fire(shooter, target.GetTargetPoint());
	}

	public void  Fire(UnitBase shooter, Vector3 impactPoint)
	{
		// 違う属性の場合はなにもしない
		if(shooter.AttackVoxelPrefab == null) 
		{
			Destroy(this.gameObject);
			return;
		}

		this.shooter = shooter;

		// ★攻撃用ベクセルの設定
		this.attackObject = (GameObject)Instantiate(shooter.AttackVoxelPrefab);
		this.attackObject.tag = Tags.BULLET;
		this.attackObject.name = shooter.AttackVoxelPrefab.name;
		this.attackObject.transform.SetParent(this.transform, false);
		this.picaVoxelObject = attackObject.AddComponent<PicaVoxelObject>();
		this.picaVoxelObject.SetHitBoxEnable(false);

		transform.LookAt(impactPoint);

		iTween.MoveTo(gameObject, iTween.Hash(
			"position",   impactPoint,
			"time",     0.5f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "OnMoveComplete"));
	}


	void Update()
	{
		// Runs each frame for as long as the bullet exists, not only on impact.
		exploder.Explode();
	}

	void OnMoveComplete()
	{
		gameObject.SetActive(false);
		Battle.Instance.UpdateCastleHp();
		Destroy(gameObject);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == Tags.SMOKING_POINT) {
			SmokingPoint smoking = collision.gameObject.GetComponent<SmokingPoint> ();
			smoking.ShowEffect ();
		}

	}
		
}
