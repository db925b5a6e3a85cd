/*
 * Adds up frame time in Update and raises onTimer after a set delay, once or repeatedly, until
 * stopped.
 */
using UnityEngine;

/// <summary>
/// タイマー
/// </summary>
public class Timer : Generic.BaseMonoBehaviour {
	public delegate void OnTimerHandler();
	public event OnTimerHandler onTimer;

	private float current = 0;
	private float time = 0;
	private bool moving = false;
	private bool repeat = false;

	public bool Moving { get { return this.moving; } }

	private void Update() {
		if (!this.moving) return;

		this.current += Time.deltaTime;
		// Fires at most once per frame. With time 1 and frames of 0.6 s, the second frame reaches
		// 1.2, fires and carries 0.2 into the next period. StopTimer runs before the handler, so a
		// handler can call StartTimer to restart.
		if (this.current >= this.time) {
			if (!this.repeat) {
				this.StopTimer();
			}
			this.current = this.current - this.time;
			
			if (this.onTimer != null) {
				this.onTimer();
			}
		}
	}
	
	public void StartTimer(float time, bool repeat = false) {
		this.moving = true;
		this.current = 0;
		this.time = time;
		this.repeat = repeat;
	}
	
	public void StopTimer() {
		this.moving = false;
	}
}
