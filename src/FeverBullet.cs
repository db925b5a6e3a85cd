/*
 * Pooled fever-time bullet that flies to the battle's shared impact point and returns itself to
 * the fast pool on arrival. CreateGlitterEfect spawns one of two hit effects at the bullet's
 * position, alternating between them, and removes it a second later.
 */
using UnityEngine;

public class FeverBullet : Generic.BaseMonoBehaviour 
{
	GameObject attackObject;

	public GameObject glitterEffectPrefab;
	public GameObject hitEffect01Prefab;
	public GameObject hitEffect02Prefab;

	bool hitEffect = false;

	GameObject usePrefab;
	GameObject hitEffectObject;

	public bool isHitComplete;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	public void Fire()
	{
		isHitComplete = false;
		// A reused bullet may still hold the effect from its last flight; destroying it and
		// cancelling the pending DestroyHitEffect call clears it before refiring.
		if (hitEffectObject) {
			Destroy (hitEffectObject);
			CancelInvoke ();
		}

		Vector3 impactPoint = Battle.Instance.impactPoint;

		transform.LookAt(impactPoint);

		iTween.MoveTo(gameObject, iTween.Hash(
			"position",   impactPoint,
			"time",     0.5f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "OnMoveComplete"));
	}

	void OnMoveComplete()
	{
		GameObject prefab = BattleObjectManager.Instance.prefabs.feverBullete;
		var pool = FastPoolManager.GetPool(prefab, true);
		pool.FastDestroy(this.gameObject);
	}

	public void CreateGlitterEfect()
	{
		// Flips on each call, so the first call uses hitEffect01Prefab, the second
		// hitEffect02Prefab, and so on.
		hitEffect = !hitEffect;
		usePrefab = (hitEffect) ? hitEffect01Prefab : hitEffect02Prefab;
		hitEffectObject = (GameObject)Instantiate(usePrefab);
		hitEffectObject.name = usePrefab.name;
		hitEffectObject.transform.SetParent(BattleObjectManager.Instance.feverTimeField.transform, false);

		// バレットの位置にエフェクトを再生
		hitEffectObject.transform.position = transform.position;
	
		this.Invoke ("DestroyHitEffect", 1.0f);
	}

	void DestroyHitEffect()
	{
		Destroy (hitEffectObject);
		hitEffectObject = null;
	}

}
