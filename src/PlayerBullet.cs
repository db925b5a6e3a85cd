/*
 * Pooled player bullet that spins around its x axis while flying linearly to the battle's impact
 * point, running its exploder every frame. On arrival it hides itself, asks the battle to refresh
 * castle HP and returns to the fast pool. A trigger with a smoking point shows that point's
 * effect.
 */
using UnityEngine;

public class PlayerBullet : Generic.BaseMonoBehaviour 
{
	PicaVoxel.Exploder exploder;

	// ベクセルが敵を倒せない場合がある対応
	public bool used;

	protected override void OnAwake()
	{
		base.OnAwake();
		exploder = gameObject.GetComponent<PicaVoxel.Exploder>();
	}

	public void Fire()
	{
		// Reset on each fire because pooled bullets are reused.
		used = false;
			
		Vector3 impactPoint = Battle.Instance.impactPoint;

		transform.LookAt(impactPoint);

		iTween.RotateAdd(gameObject, iTween.Hash(
			"x", -360,
			"time", 0.2f,
			"looptype", iTween.LoopType.loop,
			"easetype", iTween.EaseType.linear));

		iTween.MoveTo(gameObject, iTween.Hash(
			"position",   impactPoint,
			"time",     0.5f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "OnMoveComplete"));
	}

	void Update()
	{
		exploder.Explode();
	}

	void OnMoveComplete()
	{
		gameObject.SetActive(false);
		Battle.Instance.UpdateCastleHp();

		GameObject prefab = BattleObjectManager.Instance.prefabs.playerBullet;
		var pool = FastPoolManager.GetPool(prefab, true);
		pool.FastDestroy(this.gameObject);
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == Tags.SMOKING_POINT) {
			SmokingPoint smoking = collider.gameObject.GetComponent<SmokingPoint> ();
			smoking.ShowEffect ();
		}

	}

	void OnCollisionEnter(Collision collision)
	{

	}

}
