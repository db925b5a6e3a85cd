/*
 * Runs the how-to-play popup, a strip of four pages scrolled sideways with left and right buttons.
 * Show opens it at page 1 through the Animator. ChangePage turns the Animator off and tweens the
 * strip while the buttons are hidden, and OnCompleteScroll brings back the buttons that fit the
 * new page. Closing copies the current page's sprite into a preview image and plays the close
 * animation, and the end of that animation deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlayUI : BaseStageSelectUI
{
    /// <summary>
    /// ページ数.
    /// </summary>
    const int MAX_PAGE_NUMBER = 4;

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
    /// ページまとめ.
    /// </summary>
    public GameObject pages;

    /// <summary>
    /// ページ画像配列.
    /// </summary>
    public Image[] pageImages;

    /// <summary>
    /// 現在表示しているページ.
    /// </summary>
    int page;

    /// <summary>
    /// アニメーションしているかどうか.
    /// </summary>
    bool animationPlaying;

    /// <summary>
    /// 現在表示中のページ.
    /// </summary>
    public Image currentPageImage;

    /// <summary>
    /// 左ボタン.
    /// </summary>
    public GameObject leftButton;

    /// <summary>
    /// 右ボタン.
    /// </summary>
    public GameObject rightButton;

    protected override void OnAwake()
    {
        base.OnAwake();

        animator = GetComponent<Animator>();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);
    }

    /// <summary>
    /// 左ボタン押下.
    /// </summary>
    public void OnClickLeftButton()
    {
        SE.Play(SoundPath.SE_DECISION);
        // The decision sound plays even when the click is ignored during a scroll.
        if (animationPlaying)
        {
            return;
        }

        ChangePage(page - 1);
    }

    /// <summary>
    /// 右ボタン押下.
    /// </summary>
    public void OnClickRightButton()
    {
        SE.Play(SoundPath.SE_DECISION);
        if (animationPlaying)
        {
            return;
        }

        ChangePage(page + 1);
    }

    /// <summary>
    /// 閉じるボタン押下.
    /// </summary>
    public void OnClickCloseButton()
    {
        if (animationPlaying)
        {
            return;
        }

        SE.Play(SoundPath.SE_CANCEL);

        // 見本イメージを差し替え
        Image image = pageImages[page - 1];
        // pageImages is indexed from 0 while page starts at 1, so page 3 copies pageImages[2]'s
        // sprite.
        currentPageImage.sprite = image.sprite;

        // アニメーション再生
        animator.enabled = true;
        animator.Play(ANIMATION_CLOSE);
    }

    /// <summary>
    /// クローズアニメーション完了.
    /// </summary>
    public void OnCompleteCloseAnimation()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 表示.
    /// </summary>
    public override void Show()
    {
        gameObject.SetActive(true);
        // Unlike the base Show, no alpha fade runs here; the Animator's open clip does the
        // showing.
        page = 1;

        // ページオブジェクトの位置
        pages.transform.position = Vector3.zero;

        // はじめのうちは見本イメージを差し替え
        currentPageImage.sprite = pageImages[0].sprite;

        animator.enabled = true;
        animator.Play(ANIMATION_OPEN);
    }

    /// <summary>
    /// ページを変更する.
    /// </summary>
    /// <param name="value">ページ</param>
    void ChangePage(int value)
    {
        // Targets out of range and the current page are ignored, so left on page 1 or right on
        // page 4 does nothing.
        if (value <= 0 || value > MAX_PAGE_NUMBER || page == value)
        {
            return;
        }

        int currentPage = page;
        page = value;

        // ボタンの自動切替えを止める
        animator.enabled = false;
        leftButton.SetActive(false);
        rightButton.SetActive(false);

        // ページをスクロールさせる
        animationPlaying = true;
        // Each page is 540 units wide and the strip moves left as the page grows: page 1 to 2
        // tweens x from 0 to -540, and page 3 to 4 tweens it from -1080 to -1620.
        float fromPosx = ((currentPage - 1) * 540) * -1.0f;
        float toPosx = ((page - 1) * 540) * -1.0f;
        TweenPos.Tween(pages, 0.3f, new Vector3(fromPosx, 0, 0), new Vector3(toPosx, 0, 0),
                       TweenMain.Style.Once, TweenMain.Method.EaseIn, OnCompleteScroll, Space.Self);
    }

    /// <summary>
    /// スクロール完了.
    /// </summary>
    void OnCompleteScroll()
    {
        animationPlaying = false;
        // Buttons come back only where there is a page to go to: page 1 shows right only, and page
        // 4 shows left only.
        leftButton.SetActive(page > 1);
        rightButton.SetActive(page < MAX_PAGE_NUMBER);
    }
}
