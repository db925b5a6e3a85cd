/*
 * Animates one notice message through entry, hold, optional upward slides and a fading exit. Show
 * slides it in from (-200,162) to (-50,162) over 0.4 s. OnCompleteEntry then holds it for
 * entryWaitTime, after which Hide tweens it up to hidePoint while fading its visible parts, and
 * OnCompletePlaying reports completion and destroys it. UpPosition interrupts the hold with a
 * slide, or is reserved until entry ends.
 */
using UnityEngine;
using Generic.UI;
using UnityEngine.UI;

public class BattleNoticeMessage : BaseUIBehaviour {

	public delegate	void OnCompleteHandler(BattleNoticeMessage value);

	//メッセージが完了した時
	public event OnCompleteHandler onComplete;

	//非表示経過時間
	private	const	float	HIDE_TIME	= 0.8f;

	//アニメーション名
	private	const	string	ANIMATION_NAME_PLAYING = "Playing";		//再生中

	public GameObject	frame;
	public GameObject   textObject1;
    private Text 		text1;
	public GameObject   textObject2;
    private Text 		text2;

	//入場場所
	private	Vector3 entryPoint;

	//入場終了場所
	private	Vector3 entryEndPoint;
	//入場完了後経過時間
	private	float	entryWaitTime = 1.0f;

	//暗転場所
	private	Vector3 hidePoint;

	//暗転しているか
	private	bool	hide;

	//入場が完了してそのままで待ち状態か
	private bool 	wait;
	//待ち状態になった時間
	private float 	waitInTime;

	/// <summary>
	/// 表示している際のパラメータ調整用
	/// </summary>
	private UnityEngine.UI.TweenPos	tweenPos;

	//上にずらす予約をしているか？
	private	bool	upReservation;

	//入場開始場所から非表示場所の距離
	private	float	distance;

	/// <summary>
	/// 非表示中か？
	/// </summary>
	public bool IsHiding {
		get { return hide; }
	}

	protected override void OnAwake () {
		base.OnAwake();

		text1 = textObject1.GetComponent<Text>();
        text2 = textObject2.GetComponent<Text>();
    }


	/// <summary>
	///	メッセージを表示する
	/// </summary>
	/// <param name="message1">Message1.</param>
	/// <param name="message2">Message2.</param>
	public	void Show(string message1,string message2 = "")
	{
		text1.text = message1;
        text2.text = message2;

		entryPoint		= new Vector3(-200, 162, 0);
		entryEndPoint	= new Vector3(-50, entryPoint.y, 0);
		hidePoint		= new Vector3(entryEndPoint.x , 360, 0);
		//入場開始場所から非表示場所の距離を計算
		distance		= hidePoint.y - entryEndPoint.y;

		//サウンド
		SE.Play (SoundPath.SE_INFOMATION,true);

		tweenPos = UnityEngine.UI.TweenPos.Tween(this.gameObject,
			0.4f,
			entryPoint,
			entryEndPoint,
			UnityEngine.UI.TweenMain.Style.Once,
			UnityEngine.UI.TweenMain.Method.EaseIn,
			OnCompleteEntry,
			Space.Self
		);
	}

	/// <summary>
	///	入場完了
	/// </summary>
	private	void	OnCompleteEntry()
	{
		// Recording the wait state lets a later UpPosition slide the message right away instead of
		// reserving the move.
		wait = true;
		waitInTime = Time.time;

	
		//上がる予約があった場合
		if (upReservation) 
			UpPosition ();
		//処理は特になし（出現したままで次が来るまで待つ）
		else {
			// The hold is a tween from a point to itself, used as a timer that calls Hide after
			// entryWaitTime seconds.
			tweenPos = UnityEngine.UI.TweenPos.Tween(this.gameObject,
				entryWaitTime,//時間
				entryEndPoint,
				entryEndPoint,//同じ位置でとどまる
				UnityEngine.UI.TweenMain.Style.Once,
				UnityEngine.UI.TweenMain.Method.EaseIn,
				Hide,
				Space.Self);
		}
	}

	/// <summary>
	/// 非表示
	/// </summary>
	private	void	Hide()
	{
		wait = false;
		// Setting hide makes BattleNotice skip this message and makes UpPosition ignore it.
		hide = true;

		//非表示にかかる時間を調整
		float	time = ((hidePoint.y - entryEndPoint.y) / distance) * HIDE_TIME;

		// time scales HIDE_TIME by the height left to climb. Unmoved, it is (360-162)/198*0.8 =
		// 0.8 s; after one raise, (360-262)/198*0.8 ≈ 0.40 s; after two, hidePoint becomes 462,
		// giving (462-362)/198*0.8 ≈ 0.40 s. The move and the fades share this duration.
		UnityEngine.UI.TweenPos.Tween(this.gameObject,
			time,//時間
			entryEndPoint,
			hidePoint,
			UnityEngine.UI.TweenMain.Style.Once,
			UnityEngine.UI.TweenMain.Method.EaseIn,
			OnCompletePlaying,
			Space.Self);

		GameObject[] fadeObjects = { frame, textObject1, textObject2 };

		foreach(GameObject item in fadeObjects)
		{
			if (!item.activeInHierarchy)
				continue;

			UnityEngine.UI.TweenAlpha.Tween(item,
				time,//時間
				1,
				0,
				UnityEngine.UI.TweenMain.Style.Once,
				UnityEngine.UI.TweenMain.Method.EaseIn,
				null);
		}
	}

	/// <summary>
	/// Fires onComplete before Destroy so BattleNotice can unsubscribe and drop this message while
	/// it still exists.
	/// </summary>
	public	void	OnCompletePlaying()
	{
		//完了通知
		if (onComplete != null) 
			onComplete.Invoke (this);

		//消滅
		Destroy(this.gameObject);
	}

	/// <summary>
	/// 位置を上にずらす
	/// </summary>
	public	void	UpPosition()
	{
		//今の予約を実行してきた
		upReservation = false;

		//入場が完了していて待ち状態なら
		if (wait) {

			//パラメータ調整を止める
			tweenPos.enabled = false;

			//入場完了位置を更新
			var   endPoint = entryEndPoint;
			// Each raise lifts the resting point by 100 units. The slide runs from the old point
			// over 0.3 s and ends in OnCompleteEntry, which starts a new full hold.
			entryEndPoint.y += 100f;
			// A message lifted to or past the hide point still rises 100 units as it fades.
			if (entryEndPoint.y >= hidePoint.y)
				hidePoint.y = entryEndPoint.y + 100f;

			//保持してある入場完了位置をスライド		
			UnityEngine.UI.TweenPos.Tween(this.gameObject,
				0.3f,//時間
				endPoint,
				entryEndPoint,
				UnityEngine.UI.TweenMain.Style.Once,
				UnityEngine.UI.TweenMain.Method.EaseIn,
				OnCompleteEntry,
				Space.Self);
		} 
		//入場完了していないなら、スライド処理はできない
		else if( ! hide)
		{
			//スライド中なら予約しておく
			upReservation = true;
		}
	}


	/// <summary>
	/// 上にずらし終わったか
	/// </summary>
    private	void	UpComplete()
    {
		//入場開始からの経過時間を取得
		entryWaitTime = Time.time - waitInTime - 0.3f;

        tweenPos = UnityEngine.UI.TweenPos.Tween(this.gameObject,
			//すでに開始している場合は、経過時間を含めた上で残りの時間が経過したら暗転
			entryWaitTime,//残り時間
			entryEndPoint,
			entryEndPoint,
			UnityEngine.UI.TweenMain.Style.Once,
			UnityEngine.UI.TweenMain.Method.EaseIn,
			Hide,
			Space.Self);
    }
}
