/*
 * Overlay that registers with BattleUIManager and starts hidden. Play shows it and runs "Playing".
 * OnPlayingComplete hides it and shows the time-limit display.
 */
using Generic;
using Generic.UI;
using Generic.Events;
using UnityEngine;

public class ReadyGo : BaseMonoBehaviour
{	
	private const string ANIMATION_NAME_PLAYING = "Playing";

	private Animator animator;

	protected override void OnAwake()
	{
		base.OnAwake();

		animator = GetComponent<Animator>();
		BattleUIManager.Instance.readyGo = this;
		Hide();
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
		Show();
		animator.Play(ANIMATION_NAME_PLAYING);
	}

	public void OnPlayingComplete()
	{
		Hide();

		BattleUIManager.Instance.timeLimit.Show();
	}
}
