/*
 * Plays its Animator's "Playing" state when asked, and registers itself with BattleObjectManager
 * on awake so other code can trigger it.
 */
using UnityEngine;
using Generic;

public class Fireworks : BaseMonoBehaviour {
	private const string ANIMATION_NAME_PLAYING = "Playing";

	private Animator animator;

	protected override void OnAwake () {
		base.OnAwake ();
		animator = GetComponent<Animator>();
		BattleObjectManager.Instance.fireworks = this;
	}

	public void Play() {
		animator.Play(ANIMATION_NAME_PLAYING);
	}
}
