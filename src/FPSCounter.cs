/*
 * Shows how many frames ran in each one-second window.
 */
using UnityEngine;
using Generic.UI;

public class FPSCounter : BaseTextBehaviour {

	public int frameCount = 0;
	float nextTime;

	void Start(){
		nextTime = Time.time + 1.0f;
	}

	void Update(){
		frameCount++;
		if( Time.time >= nextTime ){
			SetText( "FPS:" + frameCount );
			frameCount = 0;
			// Stepping by one second instead of restarting from the current time keeps the windows
			// aligned to the start time.
			nextTime++;
		}
	}
}
