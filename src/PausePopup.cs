/*
 * Pause popup that plays open and close animations and toggles the simple performance setting.
 */
using UnityEngine;
using Generic.UI;

public class PausePopup : BaseUIBehaviour {
	const string ANIMATION_OPEN= "Open";
	const string ANIMATION_CLOSE= "Close";

	public Animator animator;
	public GameObject checkmark;
	public GameObject performance;

	protected override void OnAwake(){
		base.OnAwake();
		gameObject.SetActive(false);
	}

	public void Open(){
		gameObject.SetActive(true);
		animator.Play(ANIMATION_OPEN);

	}
	public void Close(){
		// The object stays active so the close animation can play out; OnCompleteCloseAnimation
		// hides it afterward.
		animator.Play(ANIMATION_CLOSE);
	}
	public void OnCompleteCloseAnimation(){
		gameObject.SetActive(false);
	}

	public void OnChangedSimpleMode(){
		// The checkmark's visibility is the setting itself: it is flipped first, then saved to
		// UserConfig and applied to the main camera.
		checkmark.SetActive( !checkmark.activeInHierarchy );
		
		UserConfig userConfig = SaveDataManager.Instance.Load<UserConfig>();
		userConfig.performanceSimple = checkmark.activeInHierarchy;
		userConfig.Save();
		
		BattleObjectManager.Instance.mainCamera.ReflectPerformanceSetting();
	}
}
