/*
 * Left-to-right finisher that raises ally attack speed. The projectile flies linearly to
 * impactPoint over TIME seconds while the speed-up starts at launch. On arrival it hides itself,
 * refreshes castle HP and notifies onComplete listeners.
 */
using UnityEngine;
using PicaVoxel;

/// <summary>
/// フィニッシャー013
/// </summary>
public class Finisher013 : BaseFinisher {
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
		voxel.tag = Tags.BULLET;
		exploder = voxel.GetComponent<Exploder>();
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 攻撃速度アップ.
	/// </summary>
	public override void Fire() {
		this.gameObject.SetActive(true);
		this.gameObject.transform.LookAt(this.impactPoint);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", this.impactPoint.position, "time", TIME, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveComplete"));
		// The speed-up is applied at launch, so it happens even before the projectile lands.
		this.SpeedUpAllyUnit ();
	}
	
	private void OnMoveComplete() {
		this.gameObject.SetActive(false);
		Battle.Instance.UpdateCastleHp();
		this.OnComplete ();
	}
}
