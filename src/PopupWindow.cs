/*
 * Single message popup. OnAwake registers the instance and hides the window. Open fills in the
 * text and plays the open animation, and Close plays the close animation. OnCompleteCloseAnimation
 * ends the sequence by raising onClose and then hiding the window.
 */
using UnityEngine;
using Generic.UI;

public class PopupWindow : BaseUIBehaviour {
	private const string ANIMATION_OPEN = "Open";			//!< アニメーション名.
	private const string ANIMATION_CLOSE = "Close";			//!< アニメーション名.
	
	public delegate void OnCloseHandler();
	public event OnCloseHandler onClose;

	public UnityEngine.UI.Text text;
	public Animator animator;
	
	private static PopupWindow instance;		//!< PopupWindowのインスタンス.
	public static PopupWindow Instance {
		get {
			if (instance == null) {
				// FindObjectOfType finds only active objects, so once the window has hidden itself
				// this lookup depends on the instance cached in OnAwake.
				instance = (PopupWindow) GameObject.FindObjectOfType(typeof(PopupWindow));
			}
			return instance;
		}
	}
	
	public void OnDestroy() {
		instance = null;
	}

	protected override void OnAwake() {
		base.OnAwake();

		this.RectTransform.anchoredPosition = Vector2.zero;

		PopupWindow.instance = this;

		this.gameObject.SetActive(false);
	}

	public void OnClickCloseButton() {
		SE.Play(ResourcePath.SOUND_SE + "kjs_cancel", true);
		this.Close();
	}

	//開く
	public void Open(string text) {
		this.text.text = text;
		this.gameObject.SetActive(true);
		this.animator.Play(PopupWindow.ANIMATION_OPEN);
	}
	
	//閉じる
	public void Close() {
		this.animator.Play(PopupWindow.ANIMATION_CLOSE);
	}
	
	//閉じる動作完了
	public void OnCompleteCloseAnimation() {
		if (this.onClose != null) {
			this.onClose();
		}
		this.gameObject.SetActive(false);
	}
}
