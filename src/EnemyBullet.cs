/*
 * Enemy counterpart to the player bullet. It places a copy of the shooter's attack voxel prefab,
 * tagged as an enemy bullet, under itself. It then moves linearly to the target's point over half
 * a second and destroys itself without any HP update.
 */
using UnityEngine;

public class EnemyBullet : Generic.BaseMonoBehaviour 
{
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
		
	public void  Fire(UnitBase shooter, UnitBase target)
	{
		// 違う属性の場合はなにもしない
		if(shooter.AttackVoxelPrefab == null) 
		{
			Destroy(this.gameObject);
			return;
		}
			
		this.shooter = shooter;
		this.target = target;

		Vector3 impactPoint = target.GetTargetPoint();

		// 攻撃用ボクセルを生成
		this.attackObject = (GameObject)Instantiate(shooter.AttackVoxelPrefab);
		this.attackObject.tag = Tags.ENEMY_BULLET;
		this.attackObject.name = shooter.AttackVoxelPrefab.name;
		this.attackObject.transform.SetParent(this.transform, false);

		//　着弾予定地点の方向を向く
		transform.LookAt(impactPoint);

		// 着弾予定地点へ移動するアニメーションを作る
		iTween.MoveTo(gameObject, iTween.Hash(
			"position",   impactPoint,
			"time",     0.5f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "OnMoveComplete"));
	}

	void OnMoveComplete()
	{
		// Only removes the object; no damage step happens here.
		Destroy(gameObject);
	}
}
