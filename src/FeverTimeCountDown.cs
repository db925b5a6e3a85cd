/*
 * Countdown overlay that registers with BattleUIManager and is hidden on awake and again on
 * END_FEVER_TIME. Show activates the object before playing "Playing" so the Animator is enabled
 * when the animation starts.
 */
using UnityEngine;
using Generic.Events;
using Generic;

public class FeverTimeCountDown : BaseMonoBehaviour 
{
	private const string ANIMATION_NAME_PLAYING = "Playing";
	
	public Animator animator;

	protected override void OnAwake()
	{
		base.OnAwake();

		animator = GetComponent<Animator>();
		BattleUIManager.Instance.feverTimeCountDown = this;
		Hide();
		
		Battle.Instance.AddListener(BattleEvent.END_FEVER_TIME, OnEndFeverTime);
	}
	
	private void OnEndFeverTime(IEvent e)
	{
		Hide();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		animator.Play(ANIMATION_NAME_PLAYING);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
