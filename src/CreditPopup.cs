using UnityEngine;
using UnityEngine.UI;
using Generic.Events;

public class CreditPopup : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// オープンアニメーション.
    /// </summary>
    const string ANIMATION_OPEN = "Open";

    /// <summary>
    /// クローズアニメーション.
    /// </summary>
    const string ANIMATION_CLOSE = "Close";

    /// <summary>
    /// アニメーター.
    /// </summary>
    Animator animator;

    /// <summary>
    /// インスタンス.
    /// </summary>
    static CreditPopup instance;

    /// <summary>
    /// オープンしているかどうか.
    /// </summary>
    bool isOpen;

    /// <summary>
    /// テキスト.
    /// </summary>
    public Text text;

    /// <summary>
    /// オープンしているかどうかを返す.
    /// </summary>
    /// <value><c>true</c> オープンしている; それ以外 falseを返す.</value>
    public bool IsOpen
    {
        get
        {
            return isOpen;
        }
    }

    /// <summary>
    /// インスタンスを返す.
    /// </summary>
    public static CreditPopup Instance
    {
        get
        {
            if (instance == null)
            {
                // Used only when the cached instance is missing; FindObjectOfType skips inactive
                // objects, and this popup deactivates itself in Awake.
                instance = (CreditPopup)FindObjectOfType(typeof(CreditPopup));
            }

            return instance;
        }
    }

    /// <summary>
    /// OnDestroy.
    /// </summary>
    public void OnDestroy()
    {
        // インスタンスを空にする
        instance = null;
    }

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // Set in Awake because the object becomes inactive right after and could not be found
        // later.
        instance = this;
        animator = GetComponent<Animator>();

        // 初期状態で非アクティブ
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 表示する.
    /// </summary>
    public void Show()
    {
        // Marked open before the animation, so IsOpen is true while it opens.
        isOpen = true;
        gameObject.SetActive(true);

        // オープンアニメーション再生
        animator.Play(ANIMATION_OPEN);
    }

    /// <summary>
    /// 非表示にする.
    /// </summary>
    void Hide()
    {
        // クローズアニメーション再生
        animator.Play(ANIMATION_CLOSE);
    }

    /// <summary>
    /// クローズアニメーション完了.
    /// </summary>
    public void OnCompleteCloseAnimation()
    {
        gameObject.SetActive(false);

        isOpen = false;
    }

    /// <summary>
    /// 閉じるボタン押下.
    /// </summary>
    public void OnClickCloseButton()
    {
        SE.Play(SoundPath.SE_CANCEL);
        Hide();
    }
}
