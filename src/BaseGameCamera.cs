/*
 * Camera base that fixes the view to the GameConfig 540 by 960 aspect on Awake.
 */
using UnityEngine;

public class BaseGameCamera : BaseCameraBehaviour {
	protected override void OnAwake() {
		base.OnAwake();
		this.FixAspect(GameConfig.SCREEN_WIDTH, GameConfig.SCREEN_HEIGHT, false);
	}
}
