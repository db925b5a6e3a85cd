/*
 * Plays the end-of-battle result screen. OnAwake caches the count-up components, registers with
 * BattleUIManager and hides the screen. Show activates it, switches to result music and takes a
 * score snapshot in a new BattleScore. It then starts the stage-clear count and schedules the
 * remaining counts with Invoke at one-second steps, ending with the total and the coin count.
 */
using UnityEngine;
using Generic.Util;
using Generic.UI;

public class BattleResult : BaseUIBehaviour {

	private	BattleScore score;

	public GameObject StageClearScoreObject;
	public GameObject TimeBonusScoreObject;
	public GameObject FeverBonusScoreObject;
	public GameObject LordBonusScoreObject;
	public GameObject EnemyBonusScoreObject;
	public GameObject TotalScoreObject;
	public GameObject CoinObject;
	//動画を見て10コインもらう
	public GameObject getCoinWatchMovieObject; 

	private	TextCountUpEffect stageClearScoreEffect;
	private	TextCountUpEffect timeBonusScoreEffect;
	private	TextCountUpEffect feverBonusScoreEffect;
	private	TextCountUpEffect lordBonusScoreEffect;
	private	TextCountUpEffect enemyBonusScoreEffect;
	private	TextCountUpEffect totalScoreEffect;
	private	TextCountUpEffect coinEffect;
	private GetCoinWatchMovie getCoinWatchMovie;


	public GameObject coinGet;

	public UnityEngine.UI.Button coinGetButton;


	protected override void OnAwake () {
		base.OnAwake ();
		RectTransform.anchoredPosition = Vector2.zero;

		stageClearScoreEffect			= StageClearScoreObject.GetComponent<TextCountUpEffect> ();
		timeBonusScoreEffect			= TimeBonusScoreObject.GetComponent<TextCountUpEffect> ();
		feverBonusScoreEffect			= FeverBonusScoreObject.GetComponent<TextCountUpEffect> ();
		lordBonusScoreEffect			= LordBonusScoreObject.GetComponent<TextCountUpEffect> ();
		enemyBonusScoreEffect			= EnemyBonusScoreObject.GetComponent<TextCountUpEffect> ();
		totalScoreEffect				= TotalScoreObject.GetComponent<TextCountUpEffect> ();
		coinEffect						= CoinObject.GetComponent<TextCountUpEffect> ();
		getCoinWatchMovie				= getCoinWatchMovieObject.GetComponent<GetCoinWatchMovie> ();


		//バトルに登録
		BattleUIManager.Instance.battleResult = this;

		// Hiding at the end of OnAwake leaves the screen inactive until Show.
		Hide ();
	}

	public	void	Show()
	{
		gameObject.SetActive (true);

		//ゲーム結果はBGM変更
		BGM.Play(SoundPath.BGM_RESULT,true,true);

		//現在のスコアで更新
		score = new BattleScore ();

		//どうくつ討伐クリアボーナス
		int stageClearScore = score.GetStageClearScore ();
		stageClearScoreEffect.Play(0, stageClearScore,1f);

		// Invoke calls these methods by name, so renaming one silently stops its step. The offsets
		// of 1 s to 5 s run the time, fever, lord and enemy bonuses, then the total, each reading
		// the score field set in Show.
		Invoke ("StartTimeBonusScore", 1f);
		Invoke ("StartFeverBonusScore", 2f);
		Invoke ("StartLordBonusScore", 3f);
		Invoke ("StartEnemyBonusScore", 4f);
		Invoke ("StartTotalScore", 5f);

	

		// The watch-movie offer starts together with the time bonus, one second after Show.
		Invoke ("ShowWatchMovieButton", 1f);

	}

	private	void	StartTimeBonusScore()
	{
		int timeBonusScore = score.GetTimeBonusScore ();

		timeBonusScoreEffect.Play(0, timeBonusScore,1f);

	}

	private	void	StartFeverBonusScore()
	{
		int feverBonusScore = score.GetFeverBonusScore ();

		feverBonusScoreEffect.Play(0, feverBonusScore,1f);

	}

	private	void	StartLordBonusScore()
	{
		int lordBonusScore = score.GetLordBonusScore ();

		lordBonusScoreEffect.Play(0, lordBonusScore,1f);

	}

	private	void	StartEnemyBonusScore()
	{
		int enemyBonusScore= score.GetEnemyBonusScore ();

		enemyBonusScoreEffect.Play(0, enemyBonusScore,1f);

	}

	/// <summary>
	///	合計スコア開始
	/// </summary>
	private	void	StartTotalScore()
	{
		int totalScore = score.GetTotalScore ();

		totalScoreEffect.Play (0, totalScore, 1.0f);
		// The coin figure comes from Battle's running coin total, not from BattleScore.
		coinEffect.Play (0, Battle.Instance.Coin, 1.0f);
	}


	private	void ShowWatchMovieButton()
	{
		getCoinWatchMovie.Play();
	}

	public	void	Hide()
	{
		gameObject.SetActive (false);
	}




}
