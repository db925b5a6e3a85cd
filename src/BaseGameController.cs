/*
 * Shared controller start-up: caps the frame rate at 60 and mutes SoundManager when the saved
 * UserConfig has sound off.
 */
using UnityEngine;
using Generic;

public class BaseGameController : BaseMonoBehaviour {
	protected override void OnAwake() {
		base.OnAwake();
		
		// FPSを60fpsに設定
		Application.targetFrameRate = 60;

		//音の初期設定
		UserConfig config = SaveDataManager.Instance.Load<UserConfig>();
		SoundManager.Instance.Mute = !config.soundOn;
	}
}
