/*
 * Screen transition that plays an EMTransition in or out and raises onComplete when either one
 * finishes. OnAwake registers the component as Scene.transitionEffect, hooks both completion
 * events and hides both effect objects until they are played.
 */
using UnityEngine;
using Generic.UI;

public class TransitionEffect : BaseUIBehaviour {
	public delegate void OnCompleteHandler();
	public event OnCompleteHandler onComplete;

	public GameObject inEffect;
	public GameObject outEffect;

	public bool inEffectEnable = true;

	private bool playing = false;
	public bool Playing { get {return this.playing;}}

	private EMTransition inTransition;
	private EMTransition outTransition;

	protected override void OnAwake() {
		base.OnAwake();

		this.RectTransform.anchoredPosition = Vector2.zero;

		Scene.transitionEffect = this;

		this.inTransition = this.inEffect.GetComponent<EMTransition>();
		this.inTransition.onTransitionComplete.AddListener(OnCompletePlayIn);

		this.outTransition = this.outEffect.GetComponent<EMTransition>();
		this.outTransition.onTransitionComplete.AddListener(OnCompletePlayOut);
		this.inEffect.SetActive(false);
		this.outEffect.SetActive(false);
	}

	public void PlayIn() {
		// With inEffectEnable false nothing plays, playing stays false and onComplete is never
		// raised.
		if (!this.inEffectEnable) return;
		playing = true;
		this.inEffect.SetActive(true);
		// Unlike PlayOut, this also activates the transition object itself.
		this.gameObject.SetActive(true);
		this.inTransition.Play();
	}

	private void OnCompletePlayIn() {
		playing = false;
		if (onComplete != null) {
			onComplete();
		}
		this.inEffect.SetActive(false);
	}

	public void PlayOut() {
		playing = true;
		this.outEffect.SetActive(true);
		this.outTransition.Play();
	}

	private void OnCompletePlayOut() {
		playing = false;
		// Both directions raise the same onComplete, so subscribers cannot tell which one
		// finished; the out effect stays active afterwards.
		if (onComplete != null) {
			onComplete();
		}
	}
}
