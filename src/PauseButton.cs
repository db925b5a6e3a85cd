/*
 * Suspends the game through Root, shows the overlay and opens the pause popup; a click while
 * already suspended does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.UI;

public class PauseButton : BaseUIBehaviour {

	public GameObject overlay;
	public PausePopup pausePopup;

	protected override void OnAwake(){
		base.OnAwake();
		overlay.SetActive(false);
	}

	public void OnClick(){
		if( Root.Instance.IsSupend() ) return ;
		Root.Instance.Suspend();
		overlay.SetActive(true);
		SE.Play(SoundPath.SE_DECISION,true);
		pausePopup.Open();
	}

}
