/*
 * Resumes a suspended game through Root and hides its overlay; it does nothing when the game is
 * not suspended.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.UI;

public class ResumeButton : BaseUIBehaviour {

	public GameObject overlay;

	protected override void OnAwake(){
		base.OnAwake();
	}

	public void OnClick(){
		
		if( ! Root.Instance.IsSupend() ) return;
		Root.Instance.Resume();
		overlay.SetActive(false);
		SE.Play(SoundPath.SE_CANCEL,true);
	}

}
