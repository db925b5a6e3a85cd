using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BaseStageSelectUI : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// キャラクターを表示するアニメーションの時間.
    /// </summary>
    const float SHOW_ANIMATION_TIME = 0.3f;

    /// <summary>
    /// キャラクターを非表示にするアニメーションの時間.
    /// </summary>
    const float HIDE_ANIMATION_TIME = 0.3f;

    /// <summary>
    /// GraphicComponent.
    /// </summary>
    Graphic[] graphics;

    /// <summary>
    /// GameObject List.
    /// </summary>
    List<GameObject> list;

    /// <summary>
    /// 表示アニメーションが終わったか.
    /// </summary>
    bool showComplete;

    /// <summary>
    /// 表示アニメーションが終わったかを返す.
    /// </summary>
    /// <value><c>true</c> if show complete; otherwise, <c>false</c>.</value>
    public bool ShowComplete
    {
        // True only after a fade-in callback or SetActive(true); the controller blocks input while
        // it is false.
        get
        {
            return showComplete;
        }
    }

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        list = new List<GameObject>();

        // インスペクターで指定しているオブジェクト上のGraphic
        graphics = GetComponentsInChildren<Graphic>();
        foreach (Graphic graphic in graphics)
        {
            if (graphic.gameObject != null)
            {
                list.Add(graphic.gameObject);
            }
        }
    }

    /// <summary>
    /// 表示させるための用意をする.
    /// </summary>
    public virtual void Prepare()
    {
    }

    /// <summary>
    /// 表示させる.
    /// </summary>
    public virtual void Show()
    {
        // A hide still pending from a moment ago must not switch the view off after it shows.
        CancelInvoke();

        // 表示するための用意
        Prepare();

        // 表示アニメーション前なので透明にしておく
        foreach (Graphic graphic in graphics)
        {
            // Alpha is set to 0 before activation, so there is no full-opacity frame before the
            // fade starts.
            graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, 0f);
        }

        // アニメーション対象になっているオブジェクトの親がアクティブじゃないとアニメーションが走らないので
        // ここを通る前にPrepareでオブジェクトの状態をアクティブ状態にする
        gameObject.SetActive(true);

        // アニメーション対象になっているオブジェクト
        foreach (GameObject obj in list)
        {
            // アクティブじゃない場合はアニメーションさせない
            if (!obj.activeInHierarchy)
            {
                // Inactive children are skipped; if none are active, no callback fires and
                // ShowComplete stays false.
                continue;
            }

            // アニメーションする
            TweenAlpha.Tween(obj, SHOW_ANIMATION_TIME, 0.0f, 1.0f,
                             TweenMain.Style.Once, TweenMain.Method.EaseIn,
                             CompleteShowAnimation);
        }
    }

    /// <summary>
    /// 表示アニメーション終了コールバック.
    /// </summary>
    protected virtual void CompleteShowAnimation()
    {
        showComplete = true;
    }

    /// <summary>
    /// 非表示にさせる.
    /// </summary>
    public virtual void Hide()
    {
        // Cleared first so input is blocked from the moment hiding starts.
        showComplete = false;

        // アニメーション対象になっているオブジェクト
        foreach (GameObject obj in list)
        {
            // アクティブじゃない場合はアニメーションさせない
            if (!obj.activeInHierarchy)
            {
                continue;
            }

            // アニメーションする
            TweenAlpha.Tween(obj, HIDE_ANIMATION_TIME, 1.0f, 0.0f,
                             TweenMain.Style.Once, TweenMain.Method.EaseOut);
        }

        // ちょっと待ってからInactiveにする為遅延実行
        Invoke("CompleteHideAnimation", HIDE_ANIMATION_TIME+0.2f);

    }

    /// <summary>
    /// 非表示アニメーション終了処理.
    /// </summary>
    void CompleteHideAnimation()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 表示/非表示.
    /// </summary>
    /// <param name="value">表示/非表示</param>
    public void SetActive(bool value)
    {
        gameObject.SetActive(value);
        if (value)
        {
            // Showing without animation marks the view as ready at once, so input is not blocked.
            showComplete = true;
        }
    }
}
