/*
 * Left-to-right finisher projectile. It flies straight to impactPoint over three seconds after
 * Fire. The arrival handler hides it, updates castle HP and then raises onComplete. It applies no
 * direct effect to units.
 */
using UnityEngine;
using PicaVoxel;

/// <summary>
/// フィニッシャー005
/// </summary>
public class Finisher005 : BaseFinisher {
	private const float TIME = 3f;
	public GameObject voxel;
	private Exploder exploder;

	private void Update() {
		if( exploder )
		{
			exploder.Explode();
		}
	}
	
	protected override void OnAwake() {
		base.OnAwake ();
		SetPointType(FinisherFiringPointType.LEFT, FinisherImpactPointType.RIGHT);
		// The Bullet tag is set on the voxel child, not on this object.
		voxel.tag = Tags.BULLET;
		exploder = voxel.GetComponent<Exploder>();
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 弾射出
	/// </summary>
	public override void Fire() {
		this.gameObject.SetActive(true);
		this.gameObject.transform.LookAt(this.impactPoint);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", this.impactPoint.position, "time", TIME, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveComplete"));
	}
	
	private void OnMoveComplete() {
		this.gameObject.SetActive(false);
		Battle.Instance.UpdateCastleHp();
		this.OnComplete ();
	}
}
