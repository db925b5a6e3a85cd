/*
 * Runs the game-clear celebration. START_GAME_CLEAR_EFFECT triggers Play, which plays a jingle,
 * fireworks and the "Playing" animation. Three seconds later OnPlayingComplete shows the battle
 * result and hides this overlay.
 */
using UnityEngine;
using Generic;
using Generic.UI;
using Generic.Events;

public class GameClear : BaseUIBehaviour
{
	private const string ANIMATION_NAME_PLAYING = "Playing";

	private Animator animator;
	private bool complete;

	protected override void OnAwake()
	{
		base.OnAwake();

		animator = GetComponent<Animator>();
		BattleUIManager.Instance.gameClear = this;
		Hide();
		
		Battle.Instance.AddListener(BattleEvent.START_GAME_CLEAR_EFFECT, OnGameClearEffect);
	}
	
	private void OnGameClearEffect(IEvent e)
	{
		Play();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Play()
	{
		complete = false;
		
		Jingle.Play(SoundPath.JINGLE_GAME_CLEAR);
		BattleObjectManager.Instance.fireworks.Play();
		
		Show();
		animator.Play(ANIMATION_NAME_PLAYING);

		Invoke("OnPlayingComplete", 3);
	}

	/// <summary>
	/// Play resets the complete flag, and this guard makes the result screen open only once per
	/// Play if this method is reached more than once.
	/// </summary>
	public void OnPlayingComplete()
	{
		if (complete) {
			return;
		}
		complete = true;

		BattleUIManager.Instance.battleResult.Show();
		Hide();
	}
}
