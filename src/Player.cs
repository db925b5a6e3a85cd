using UnityEngine;
using Generic.Events;
using System.Collections.Generic;
using Generic;

/// <summary>
/// バトル共通のプレイヤーの機能
/// </summary>
public class Player : BaseMonoBehaviour, IPause {

	private	const	string	ANIMATION_NAME_DIE			=	"Die";			//やられる
	private	const	string	ANIMATION_NAME_REVIVE		=	"Revive";		//コンティニュー

	//カメラ
	public BattleMainCamera mainCamera;
	//移動中か？
	private bool moving;

	public	PlayerUnit playerUnit;

	//アニメーター
	private Animator animator;
	//カメラ
	private GameObject cameraObject;
	//ダメージエフェクトしているか？
	private	bool				isDamageEffect;
	//ダメージを受ける前の位置
	private	Vector3 beforePosition;

	/// <summary>
	///	移動中か？
	/// </summary>
	public bool Moving{
		get{return moving;}
	}

	protected override void OnAwake () {
		base.OnAwake();
		animator = GetComponent<Animator>();
		// The animator stays off during normal play, so iTween turns and shakes drive the
		// transform. It is only turned on for death and revive.
		animator.enabled = false;	//プレイヤーのアニメーターは最初は止めておく

		//バトルに登録
		BattleObjectManager.Instance.player = this;
		//リスナー登録
		Battle.Instance.AddListener(Battle.EVENT_NAME_MOVE_LEFT,	OnMoveLeft);
		Battle.Instance.AddListener(Battle.EVENT_NAME_MOVE_RIGHT,	OnMoveRight);
		Battle.Instance.AddListener(Battle.EVENT_NAME_DAMAGE_PLAYER,OnDamagePlayer);
		Battle.Instance.AddListener(Battle.EVENT_NAME_DIE_PLAYER,	OnDiePlayer);

		//コンティニュー時
		Battle.Instance.AddListener(Battle.EVENT_NAME_CONTINUE,	OnContinue);
		//ゲームクリア演出開始
		Battle.Instance.AddListener(Battle.EVENT_NAME_START_GAME_CLEAR_EFFECT, OnStartGameClearEffect);
	}

	/// <summary>
	///	コンティニューした時
	/// </summary>
	/// <param name="e">Event data.</param>
	private	void	OnContinue(IEvent e)
	{
		animator.Play(ANIMATION_NAME_REVIVE);
	}


	/// <summary>
	/// 蘇生完了
	/// </summary>
	public	void	OnCompleteRvive()
	{
		//回復
		playerUnit.Revive ();

		// The battle is told the continue is done before music, camera and gauges come back.
		Battle.Instance.CompleteContinue ();

		//BGM再開
		BGM.Play (SoundPath.BGM_BATTLE, false,true);
		if (BattleUIManager.Instance.timeLimit.BgmSpeedUp) 
		{
			// Restores the faster BGM pitch if the time limit had already sped it up before death.
			BGM.ChangePitch (GameConfig.BGM_SPEED_UP_PITCH);
		}
		// Turned off again after reviving so the animator no longer drives the transform.
		animator.enabled = false;
		mainCamera.EnableJitterMotion ();
		BattleUIManager.Instance.gauges.Show ();

		//処刑ゲージ表示
		List<UnitBase> units = BattleUnitManager.Instance.GetEnemyAndLordList (playerUnit.Area);
		foreach (UnitBase unit in units) 
		{
			// Enemy and lord HP gauges for the player's area are shown again after reviving.
			unit.ShowHitPointGauge ();
		}
	}

	/// <summary>
	///	ゲームクリア演出開始するなら
	/// </summary>
	/// <param name="e">Event data.</param>
	private	void	OnStartGameClearEffect(IEvent e)
	{
		mainCamera.DisableJitterMotion ();
	}

	/// <summary>
	/// プレイヤーが死んだ
	/// </summary>
	public	void	OnDiePlayer(IEvent e)
	{
		//ゲージ
		BattleUIManager.Instance.gauges.Hide ();

		mainCamera.DisableJitterMotion ();
		// The animator must be on for the Die state to play.
		animator.enabled = true;
		animator.Play (ANIMATION_NAME_DIE);
	}

	/// <summary>
	/// プレイヤーが倒れた
	/// </summary>
	public	void	OnFallDown()
	{
		SE.Play (SoundPath.SE_DEAD,true);
	}

	/// <summary>
	/// プレイヤーが死んだ演出終了
	/// </summary>
	public	void	OnDieComplete()
	{
		// If a continue has already been used, the plain game over plays. Otherwise the one
		// offering a continue plays.
		if (Battle.Instance.Continued) {
			BattleUIManager.Instance.gameOver.PlayGameOver ();	
		}
		else {
			BattleUIManager.Instance.gameOver.PlayContinuationGameOver ();			
		}
	}

	/// <summary>
	/// ダメージを受けた時
	/// </summary>
	/// <param name="e">Event data.</param>
	private	void	OnDamagePlayer(IEvent e)
	{
		//サウンド
		SE.Play(SoundPath.SE_DAMAGE,true);

		isDamageEffect = true;
		// The position is kept from before the shake starts.
		beforePosition = gameObject.transform.position;
		// ignoretimescale keeps the shake running even when the time scale is slowed or zero.
		iTween.ShakePosition(gameObject, iTween.Hash(
			"x",				1.6,
			"y",				1.3,
			"time",				0.5f,
			"ignoretimescale",	true,
			"oncomplete",		"OnCompleteDamageEfect"
			));
	}

	/// <summary>
	/// ダメージエフェクトが完了
	/// </summary>
	private	void	OnCompleteDamageEfect()
	{
		isDamageEffect = false;
	}

	//イベントからのリスナー呼び出し
	private void OnMoveRight(IEvent e)
	{
		//移動シグナルのON
		moving = true;

		// Turns 90 degrees from the current angle over 0.6 s. While moving is true, IsAttackable
		// returns false.
		iTween.RotateTo(gameObject, iTween.Hash (
			"y",			gameObject.transform.localEulerAngles.y - 90.0f,		//自分
			"time",			0.6f,					//かかる時間
			"easetype",		iTween.EaseType.linear,	//等速
			"oncomplete",	"OnMoveComplete"
		));
	}

	//イベントからのリスナー呼び出し
	private void OnMoveLeft(IEvent e)
	{
		//移動シグナルのON
		moving = true;

		//Playerを90度回転させる
		iTween.RotateTo(gameObject, iTween.Hash (
			"y",			gameObject.transform.localEulerAngles.y + 90.0f,		//自分
			"time",			0.6f,					//かかる時間
			"easetype",		iTween.EaseType.linear,	//等速
			"oncomplete",	"OnMoveComplete"
			));
	}

	//移動完了リスナー
	private void OnMoveComplete()
	{
		moving = false;
		// moving is cleared before the battle is told, so attacks are allowed again by then.
		Battle.Instance.CompleteMove();
	}

	/// <summary>
	/// IPause制御用メソッド。
	/// </summary>
	public void Suspend () {
	}

	/// <summary>
	/// IPause制御用メソッド。
	/// </summary>
	public void Resume () {
	}

	/// <summary>
	/// 攻撃可能かをチェック
	/// </summary>
	/// <returns><c>true</c>, if attackable was ised, <c>false</c> otherwise.</returns>
	public	bool	IsAttackable()
	{
		//移動中では攻撃できない
		if (moving) return false;

		//ユニットに問い合わせ
		return playerUnit.IsAttackable();
	}

	/// <summary>
	/// プレイヤーの最大耐久値を取得
	/// </summary>
	/// <returns>The cannon durability.</returns>
	public	static	int	GetCannonDurability()
	{
		// Base durability is 18 plus the party bonus. For example, a Durability of 4.7 gives 22,
		// because the cast truncates.
		return GameConfig.PLAYER_UNIT_HITPOINT + (int)Party.Instance.Durability;
	}

	/// <summary>
	/// プレイヤーの発射までにかかる時間を取得
	/// </summary>
	/// <returns>プレイヤー発射感覚</returns>
	public	static	float	GetCannonAttackInterverl()
	{
		//気合レベルによる影響
		int kiai = GameConfig.PLAYER_ATTACK_INTERVAL - Party.Instance.Interverl;

		// Milliseconds become seconds here. For example, an Interverl of 100 gives 200 ms, which
		// is 0.2 s.
		return kiai / 1000.0f;
	}
}
