/*
 * Knockout overlay that registers with BattleUIManager and starts hidden. Play shows it and runs
 * "Playing". OnComplete hides it and posts the lord-knockout notice through Battle.
 */
using Generic;
using Generic.UI;
using Generic.Events;
using UnityEngine;

public class Knockout : BaseUIBehaviour {
	
	private const string ANIMATION_NAME_PLAYING = "Playing";

	private Animator animator;

	protected override void OnAwake()
	{
		base.OnAwake();

		animator = GetComponent<Animator>();
		BattleUIManager.Instance.knockout = this;
		Hide();
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Play()
	{
		Show();
		animator.Play(ANIMATION_NAME_PLAYING);
	}
	
	public void OnComplete()
	{
		Hide();
		
		Battle.Instance.ShowNoticeMessage(NoticeMessageText.LORD_KNOCKOUT_MESSAGE,NoticeMessageText.LORD_KNOCKOUT_TEXT);
	}
}
