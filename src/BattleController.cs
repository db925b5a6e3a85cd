/*
 * Runs the battle scene's flow, from setup to leaving the scene. On awake it queues master data,
 * Battle and battle UI into an InitializeCue and starts it. On Start it plays the start jingle,
 * initializes the player and unit icons, loads the castle if there is one, lays out the stage and
 * plays the transition in; the ready animation and battle BGM follow once that finishes. While
 * enabled, taps and horizontal drags become Battle fire and move calls. Result, game-over and
 * pause buttons change scene, retry the same stage, or show a movie ad that grants coins or
 * continues the battle.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Generic;
using Generic.Events;

public class BattleController : BaseGameController {
	/// <summary>
	/// Minimum drag length in reference-width pixels; OnDragging scales it by the screen ratio
	/// before comparing.
	/// </summary>
	private const float DRAG_DISTANCE = 40f;

	private Vector2 movePosition;
	/// <summary>
	/// Anchor that drag distance is measured from; set at drag start and moved forward after each
	/// move step.
	/// </summary>
	private Vector2 beforePoint;
	private InitializeCue cue;

	private void OnDestroy() {
		Debug.Log("BattleController.OnDestroy");
		// Battle Instance の破棄
		Battle.Instance.Release();
	}

	protected override void OnAwake () {
		base.OnAwake ();

		MovieAdvertisements.Initialize();

		cue = new InitializeCue(true);
		// 主な基底クラス
		cue.Add(MasterDataManager.Instance);
		// 初期化処理
		cue.Add(Battle.Instance);
		cue.Add(BattleUIManager.Instance);
		// Both listeners are empty, and Start does not check whether the cue has finished.
		cue.AddListener("complete", OnCompleteInitialize);
		cue.AddListener("error", OnErrorInitialize);
		cue.Start();
	}

	private void OnCompleteInitialize(IEvent e) {
		// donothing
	}

	private void OnErrorInitialize(IEvent e) {
		// donothing
	} 

	// Use this for initialization
	private void Start () {
		// ゲーム開始音
		Jingle.Play(SoundPath.JINGLE_GAME_START);
		// initialize
		BattleUnitManager.Instance.PlayerUnit.Initialize();
		BattleUIManager.Instance.unitIconList.Initialize();
		// load castle object
		Castle castle = BattleObjectManager.Instance.castle;
		if ( castle != null ) {
			castle.Load();
		}
		// layout field
		Battle.Instance.Stage.Layout();
		// transition effect
		TransitionEffect effect = Scene.transitionEffect;
		// Subscribed before PlayIn so the completion is caught; OnCompleteTransition unsubscribes
		// itself, so it runs once.
		effect.onComplete += OnCompleteTransition;
		effect.PlayIn();
	}

	// transition effect
	private void OnCompleteTransition() {
		TransitionEffect effect = Scene.transitionEffect;
		effect.onComplete -= OnCompleteTransition;
		// ready
		BattleUIManager.Instance.readyGo.Play();
		// バトルBGM
		BGM.Play(SoundPath.BGM_BATTLE, false, true);
	}

	// 画面タップイベント
	public void OnTap() {
		Battle.Instance.SetClickPointRay();
		Battle.Instance.Fire();
	}

	// ドラッグ開始イベント
	private void OnEnable() {
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
	}

	// ドラッグ終了イベント
	private void OnDisable() {
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
	}

	private void OnDraggingStart(DragInfo dragInfo) {
		beforePoint = dragInfo.pos;
	}

	private void OnDragging(DragInfo dragInfo) {
		movePosition = dragInfo.pos;
		// iPhone5s(320pxの時point間が55px弱)を基準とした時のpixel(black bar含む)の変換比率を求める
		float ratio = (float)Screen.width / GameConfig.SCREEN_WIDTH;
		Debug.Log("ratio=" + ratio);
		float dis = Vector2.Distance(beforePoint, movePosition);
		// Distance includes vertical travel, but the direction comes only from x, so a straight
		// vertical drag past the threshold moves neither way yet still resets the anchor.
		if ( dis < DRAG_DISTANCE * ratio ) return;
		bool right = beforePoint.x < movePosition.x;
		bool left = beforePoint.x > movePosition.x;
		if ( right ) {
			Battle.Instance.Move(true);
		} else if ( left ) {
			Battle.Instance.Move(false);
		}
		// Re-anchoring means one long drag triggers another Move each time it travels the scaled
		// threshold again.
		beforePoint = movePosition;
	} 

	public void OnClickResultRetryButton() {
		Retry();
	}

	public void OnClickResultHomeButton() {
		SE.Play(SoundPath.SE_DECISION, true);
		Scene.Change(SceneName.STAGE_SELECT, null);
	}

	public void OnClickWatchMovie() {
		// ダブルオプト防止にボタンを押したら消す
		BattleUIManager.Instance.battleResult.coinGet.SetActive(false);
		BattleUIManager.Instance.battleResult.coinGetButton.interactable = false;
		// Each click creates a new MovieAdvertisements with its own completion handler.
		MovieAdvertisements advertisements = new MovieAdvertisements();
		advertisements.onComplete += OnAdvertisementCompleteResult;
		advertisements.Show();
	}

	private void OnAdvertisementCompleteResult(bool movieFinished) {
		// A movie that is not finished, or a reward call returning false, gives no popup, and the
		// coin button stays disabled.
		if ( movieFinished == false ) return;
		bool updated = Battle.Instance.GivingMovieAdvertisementRewawrd();
		if ( updated == false ) return;
		
		// ポップアップにコイン加算を表示
		string message = string.Format(PopupWindowMessageText.MOVIE_ADVERTISEMENT_REWARD, GameConfig.MOVIE_ADBERTISEMENT_REWARD_COIN);
		PopupWindow.Instance.Open(message);
		SE.Play(SoundPath.SE_GET_COIN, true);
	}

	public void OnClickGameOverYesButton() {
		// stop
		Jingle.Stop();
		// SE
		SE.Play(SoundPath.SE_DECISION, true);
		// コンティニューならば
		if ( BattleUIManager.Instance.gameOver.Continuation) {
			// 動画の準備ができてない場合
			if ( Advertisement.IsReady(null) == false ) {
				PopupWindow.Instance.Open("動画の準備中だじょ～");
				// The gauge is paused while the popup is open and resumed by OnClose, once, so the
				// continue countdown does not run during the notice.
				PopupWindow.Instance.onClose += OnClose;
				BattleUIManager.Instance.gameOver.PauseGauge();
			} else {
				// The battle continues only if the movie is watched to the end.
				MovieAdvertisements advertisements = new MovieAdvertisements();
				advertisements.onComplete += OnAdvertisementCompleteContinue;
				advertisements.Show();
			}
		} else {
			// リトライ
			Retry();
		}
	}

	private void OnClose() {
		// Unsubscribing here ties the gauge resume to this one popup close.
		PopupWindow.Instance.onClose -= OnClose;
		BattleUIManager.Instance.gameOver.ResumeGauge();
	}

	private void OnAdvertisementCompleteContinue(bool movieFinished) {
		if ( movieFinished == false ) return;
		Battle.Instance.Continue();
		SE.Play(SoundPath.SE_HEAL, true);
	}
	
	public void OnClickGameOverNoButton() {
		// SE
		SE.Play(SoundPath.SE_CANCEL, true);
		// コンティニューか通常のゲームオーバーか
		if ( BattleUIManager.Instance.gameOver.Continuation ){
			// A declined continuation ends the battle as a game over; a plain game over goes
			// straight back to stage select.
			Battle.Instance.GameOver();
			BattleUIManager.Instance.gameOver.ExitWait();
		} else {
			Scene.Change(SceneName.STAGE_SELECT, null);
		}
	}

	public void OnClickGameOverOkButton() {
		// SE
		SE.Play(SoundPath.SE_DECISION, true);
		Scene.Change(SceneName.STAGE_SELECT, null);
	}

	public void OnClickRetryButton() {
		// This and OnClickHomeButton resume Root before changing scene; the result and game-over
		// buttons do not.
		Root.Instance.Resume();
		Retry();
	}

	/// <summary>
	/// Reloads the battle scene with the current stage id, so stage 5 restarts stage 5; the result
	/// and game-over retry paths share this.
	/// </summary>
	private void Retry() {
		// stageIdの取得
		int stageId = Battle.Instance.Stage.StageId;
		// battle sceneへ
		BattleSceneParameter param = new BattleSceneParameter(stageId);
		Scene.Change(SceneName.BATTLE, param);
	}

	public void OnClickHomeButton() {
		Root.Instance.Resume();
		Scene.Change(SceneName.STAGE_SELECT, null);
	}
}
