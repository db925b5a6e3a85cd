/*
 * Panel that stays hidden until Play, which activates it before playing the Start animation, since
 * an Animator on an inactive object does not play.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.UI;

public class GetCoinWatchMovie : BaseUIBehaviour {

	const string ANIMATION_NAME_START = "Start";

	Animator animator;

	protected override void OnAwake(){
		base.OnAwake();
		animator = GetComponent<Animator>();
		gameObject.SetActive(false);
	}
	
	public void Play(){
		gameObject.SetActive(true);
		animator.Play(ANIMATION_NAME_START);
	}
}
