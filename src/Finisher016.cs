/*
 * Drives one finisher that flies to a target. Fire activates the object, aims it at the impact
 * point that FinisherEffect sets beforehand, moves it there linearly over 3 seconds and calls
 * RecoveryPlayer at launch. On arrival iTween calls OnMoveComplete by name, which hides the
 * object, refreshes castle HP and reports completion.
 */
using UnityEngine;

public class Finisher016 : BaseFinisher {

	//爆発きのこを召喚	
	private const float TIME = 3.0f;	//カメラワークが落ち着くまでの時間＋α

	public GameObject voxel;

	private PicaVoxel.Exploder exploder;

	private void Update ()
	{
		//爆発
		if (exploder) {
			exploder.Explode ();
		}
	}

	protected override void OnAwake ()
	{
		base.OnAwake ();
		SetPointType (FinisherFiringPointType.RIGHT,FinisherImpactPointType.LEFT);

		voxel.tag = Tags.BULLET;
		exploder = voxel.GetComponent<PicaVoxel.Exploder> ();

		gameObject.SetActive (false);
    }

	public override void Fire ()
	{
		gameObject.SetActive (true);
		gameObject.transform.LookAt (impactPoint);
		iTween.MoveTo (gameObject, iTween.Hash (
			"position",				impactPoint.position,
			"time",					TIME,								//TIME(秒)で目的地に着く
			"easetype",				iTween.EaseType.linear,				//等速
			"oncomplete",			"OnMoveComplete"
		));

		RecoveryPlayer();
	}

	//移動が完了したら
	private void	OnMoveComplete()
	{
		//非表示にする
		gameObject.SetActive (false);
        //城のHPを更新
        Battle.Instance.UpdateCastleHp ();
        //消えた
        OnComplete();
    }
}
