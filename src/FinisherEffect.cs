/*
 * Stages the camera sequence around an ally's finisher. A fire-finisher event from Battle looks up
 * the ally and stores its pose, places this rig and the finisher at the area's firing point, and
 * hands the finisher its impact point. It then swaps to the finisher camera and starts the Start
 * animation. OnCompleteZoomOut fires the finisher and spawns the effect, and OnComplete restores
 * the cameras, the unit's pose and the gauges; isPlaying and isFire track the running sequence.
 */
using UnityEngine;
using Generic.Events;
using Generic;

/// <summary>
/// フィニッシャーの演出用
/// </summary>
public class FinisherEffect : BaseMonoBehaviour {

	private	const	string	ANIMATION_NAME_START		=	"Start";
	private	const	string	ANIMATION_NAME_IDLE			=	"Idle";

	public GameObject effectPrefab;

	private Animator animator;

	private BaseFinisher finisher;

	public GameObject effectPoint;

	public GameObject cameraObject;

	private AllyUnit unit;

	private Vector3 beforePoint;

	private Quaternion beforeRotation;

	private Vector3 cameraDefault;

	private bool isPlaying;

	private bool isFire;

	/// <summary>
	///	演出中か？
	/// </summary>
	public bool IsPlaying {
		get{ return isPlaying; }
	}

	protected override void OnAwake () {
		base.OnAwake();
		animator = GetComponent<Animator>();
        BattleObjectManager.Instance.finisherEffect = this;
        Battle.Instance.AddListener(Battle.EVENT_NAME_FIRE_FINISHER, OnFireFinisher);


		//初期位置を保持
		cameraDefault = cameraObject.transform.position;
	}

	/// <summary>
	/// フィニッシャーが発動したら
	/// </summary>
	/// <param name="e">Event data</param>
	private void	OnFireFinisher(IEvent e) {

		// A new event during a running sequence first ends the old one through Clear, which still
		// fires that sequence's finisher if it had not fired yet.
		if(isPlaying)
			Clear();

		//カメラを元に戻す
		cameraObject.transform.position = cameraDefault;

		isPlaying = true;

		//フィニッシャーを使うユニットIDを取得
		int unitId = (e as BattleEvent).UnitId;
		// The as-cast yields null for a unit that is not an AllyUnit, and the handler then returns
		// before changing any unit.
		unit = BattleUnitManager.Instance.GetAllyUnit(unitId) as AllyUnit;
		if( unit == null) return;

		//フィニッシャー状態にする
		unit.SetFinisherState();

		//演出位置調整用の情報取得のための設定
		beforePoint = unit.transform.position;
		beforeRotation = unit.transform.rotation;
		finisher = unit.Finisher;

		//射撃位置の貼り付け取得
		GameObject	fPointer = finisher.GetFinisherFiringPoint (unit.Area);
		transform.position = fPointer.transform.position;

		//着弾位置の取得
		GameObject	iPointer = finisher.GetFinisherImpactPoint (unit.Area);
		Vector3 impactPoint = iPointer.transform.position;
		//UNITに向けさせてから反転
		transform.LookAt (impactPoint);
		transform.Rotate (Vector3.up, 180.0f);

		//フィニッシャーが使用するため、着弾点を登録
		finisher.impactPoint = iPointer.transform;
		//射撃位置を設定
		finisher.transform.position = fPointer.transform.position;

		//カメラの切り替え
		BattleObjectManager.Instance.mainCamera.SetEnable(false);
		BattleObjectManager.Instance.finisherCamera.SetEnable(true);


		//フィニッシャー着弾位置を向かせる
		impactPoint.y = 0;
		transform.LookAt (impactPoint);

		//演出スタート
		Play ();
	}

	/// <summary>
	/// フィニッシャーの演出を終了させる
	/// </summary>
	private	void	Clear()
	{
		// isFire prevents a double shot, since OnCompleteZoomOut sets it once the finisher has
		// fired.
		if( ! isFire )
		{
			//演出完了時にフィニッシャー発動
			finisher.Fire ();
			isFire = true;
		}

		ReturnBefore ();

		unit.CompleteFinisher ();

		isPlaying = false;
		// Reset so the sequence that follows can fire its own shot.
		isFire = false;
	}

	/// <summary>
	///	演出開始
	/// </summary>
	public	void	Play()
	{

		//ゲージ非表示
		BattleUIManager.Instance.gauges.Hide ();
		BattleUIManager.Instance.gauges.HideGauges ();

		animator.Play (ANIMATION_NAME_START,0,0);
	}

	/// <summary>
	///	カメラズームアウトに完了した
	/// </summary>
	public void		OnCompleteZoomOut()
	{
		//フィニッシャー発動
		finisher.Fire ();
		// Marking the shot lets Clear skip firing again if a new finisher interrupts this
		// sequence.
		isFire = true;

		//エフェクトを再生
		ShowEffect();

	}

	private	void	ShowEffect()
	{
		GameObject effect = Instantiate (effectPrefab);
		effect.transform.SetParent (effectPoint.transform, false);
	}

	/// <summary>
	///	カメラが元の位置に戻った
	/// </summary>
	public void		OnComplete()
	{
		// OnComplete ends a sequence without going through Clear, so it resets both flags and
		// switches the cameras back itself.
		isPlaying = false;
		isFire = false;

		BattleObjectManager.Instance.mainCamera.SetEnable(true);
		BattleObjectManager.Instance.finisherCamera.SetEnable(false);

		ReturnBefore ();

		unit.CompleteFinisher ();

		//ゲージ表示
		BattleUIManager.Instance.gauges.Show ();
		BattleUIManager.Instance.gauges.ShowGauges ();

	}

	private	void	ReturnBefore()
	{
		//ユニットを「演出開始前」の状態に戻す
		unit.transform.position = beforePoint;
		unit.transform.rotation = beforeRotation;
	}
}
