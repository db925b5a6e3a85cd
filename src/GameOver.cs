/*
 * Game-over screen with two routes. A plain time over ends the battle at once, plays the game-over
 * animation and counts coins up 1.2 seconds later. The continuation route plays its own animation;
 * OnCompletePlay then shrinks a continue gauge over GAME_OVER_CONTINUE_TIME, which can be paused
 * and resumed. Only when that gauge empties is the battle ended and the exit screen shown.
 * Continuation is true only while that offer is open.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.Events;
using Generic.UI;

public class GameOver : BaseUIBehaviour {

	const string ANIMATION_FIRST = "First";
	const string ANIMATION_ONTINUATION_GAME_OVER = "ContinuationGameOver";
	const string ANIMATION_CHANGE_EXIT_WAIT = "ChangeExitWait";
	const string ANIMATION_GAME_OVER = "GameOver";
	const string ANIMATION_EXIT_WAIT = "ExitWait";
	
	public GameObject background;
	public GameObject gameOver;
	public GameObject cannon;
	public GameObject CoinObject;
	public GameObject continueGauge;

	public bool Continuation { get { return continuation; }}

	Animator animator;
	TextCountUpEffect coinEffect;
	bool continuation;
	TweenScale gaugeTween;

	protected override void OnAwake(){
		base.OnAwake();
		RectTransform.anchoredPosition = Vector2.zero;
		animator = GetComponent<Animator>();
		coinEffect = CoinObject.GetComponent<TextCountUpEffect>();
		BattleUIManager.Instance.gameOver = this;
		Battle.Instance.AddListener(BattleEvent.CONTINUE , OnContinue );
		Battle.Instance.AddListener(BattleEvent.TIME_OVER , OnTimeOver );
	}

	public void OnTimeOver( IEvent e ){
		PlayGameOver();
	}

	void OnContinue( IEvent e ){
		animator.Play(ANIMATION_FIRST );
	}

	public void PlayGameOver(){
		continuation = false;
		Battle.Instance.GameOver();
		Jingle.Play(SoundPath.JINGLE_GAME_OVER);
		animator.Play(ANIMATION_GAME_OVER );
		// Invoke finds the method by its name, so renaming StartCoinEffect means changing this
		// string too.
		Invoke("StartCoinEffect",1.2f);
	}

	public void PlayContinuationGameOver(){
		continuation = true;
		Jingle.Play(SoundPath.JINGLE_GAME_OVER);
		animator.Play(ANIMATION_ONTINUATION_GAME_OVER );
	}


	void OnCompletePlay(){
		continueGauge.SetActive(true);
		// Scaling x from 1 to 0 while y and z stay at 1 shrinks the gauge sideways; CompleteGauge
		// runs when it finishes.
		gaugeTween = TweenScale.Tween( continueGauge , GameConfig.GAME_OVER_CONTINUE_TIME , Vector3.one , new Vector3( 0 , 1.0f , 1.0f) , CompleteGauge );
		Animator anim = cannon.GetComponent<Animator>();
		anim.Play("Idle");
	}

	/// <summary>
	/// Usable only after OnCompletePlay has created the tween.
	/// </summary>
	public void PauseGauge(){
		gaugeTween.enabled = false;
	}
	public void ResumeGauge(){
		gaugeTween.enabled = true;
	}

	void CompleteGauge(){
		continuation = false;
		Battle.Instance.GameOver();
		animator.Play(ANIMATION_CHANGE_EXIT_WAIT);
		Invoke("StartCoinEffect" , 1.2f);
	}
	
	void StartCoinEffect(){
		coinEffect.Play( 0 , Battle.Instance.Coin , 1.0f );
	}

	public void ExitWait(){
		continuation = false;
		animator.Play(ANIMATION_EXIT_WAIT );
		coinEffect.Play( 0 , Battle.Instance.Coin , 1.0f );
	}


}
