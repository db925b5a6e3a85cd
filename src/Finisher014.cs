/*
 * Right-to-left finisher that heals the player. Fire starts the three-second tween to impactPoint
 * and applies the heal at launch. Arrival hides the projectile, updates castle HP and raises
 * onComplete for listeners.
 */
using UnityEngine;
using PicaVoxel;

/// <summary>
/// フィニッシャー014
/// </summary>
public class Finisher014 : BaseFinisher {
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
		base.OnAwake();
		SetPointType(FinisherFiringPointType.RIGHT, FinisherImpactPointType.LEFT);
		voxel.tag = Tags.BULLET;
		exploder = voxel.GetComponent<Exploder>();
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// プレイヤーの回復.
	/// </summary>
	public override void Fire() {
		this.gameObject.SetActive(true);
		this.gameObject.transform.LookAt(this.impactPoint);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", this.impactPoint.position, "time", TIME, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveComplete"));
		// The amount is the loaded data's finisherEffectValue truncated to int. For example, a
		// value of 30.9 heals 30.
		this.RecoveryPlayer ();
	}
	
	private void OnMoveComplete() {
		this.gameObject.SetActive(false);
		Battle.Instance.UpdateCastleHp();
		this.OnComplete ();
	}
}
