/*
 * Counts the stage time limit down each frame while the battle allows it and shows the whole
 * seconds left; it raises the BGM pitch once at 30 seconds and calls time-over at zero, and it is
 * hidden during fever time.
 */
using UnityEngine;
using Generic.UI;
using System;
using Generic.Events;
using Generic.Util;

public class TimeLimit : BaseTextBehaviour {

	private const string FORMAT = "残り時間{0}";

	private DateTime startTime;
	private DateTime endTime;

	private float remainingTime;

	private bool bgmSpeedUp = false;

	public float RemainingTime {
		get {
			return remainingTime;
		}
	}

	public bool BgmSpeedUp {
		get {
			return bgmSpeedUp;
		}
	}

	#region Implemented abstract members of BaseBehaviour

	protected override void OnAwake ()
	{
		base.OnAwake ();

		BattleUIManager.Instance.timeLimit = this;
		Hide ();
		Battle.Instance.AddListener (BattleEvent.START_FEVER_TIME, OnStartFeverTime);
		Battle.Instance.AddListener (BattleEvent.END_FEVER_TIME, OnEndFeverTime);
	}

	public override void Initialize ()
	{
		// Until this runs, remainingTime is 0 and Update does nothing.
		remainingTime = Battle.Instance.Stage.TimeLimit;
	}
	#endregion

	private void OnEndFeverTime(IEvent e) {
		gameObject.SetActive (true);
	}

	private void OnStartFeverTime(IEvent e) {
		gameObject.SetActive (false);
	}

	public void Show() {
		gameObject.SetActive (true);
	}

	public void Hide() {
		gameObject.SetActive (false);
	}

	void Update ()
	{
		if (remainingTime > 0f && Battle.Instance.IsTimeLimitEnable ()) {
			remainingTime -= Time.deltaTime;
			// The flag keeps the pitch change to a single call.
			if (remainingTime <= 30f && !bgmSpeedUp) {
				// テンポ上昇
				bgmSpeedUp = true;
				BGM.ChangePitch (GameConfig.BGM_SPEED_UP_PITCH);
			}
			// Clamping to 0 fails the outer check on later frames, so TimeOver runs once.
			if (remainingTime < 0f) {
				remainingTime = 0f;
				// タイムアップ
				Battle.Instance.TimeOver ();
			}

			// The cast truncates, so 29.7 seconds shows as 29.
			SetText (string.Format (FORMAT, TimeUtil.SecondToString ((int)remainingTime)));
		}
	}
}
