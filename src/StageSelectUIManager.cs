using System.Collections.Generic;
using UnityEngine;
using Generic.Events;

/// <summary>
/// Holds the stage select screens, which add themselves in their Awake, and switches between them.
/// </summary>
public class StageSelectUIManager : BaseGameUIManager
{
    /// <summary>
    /// インスタンス.
    /// </summary>
    static StageSelectUIManager instance;

    /// <summary>
    /// ユニット詳細の3Dモデル.
    /// </summary>
    public DetailUnit detailUnit;

    /// <summary>
    /// ユニット詳細のテキスト.
    /// </summary>
    public FlavorText flavorText;

    /// <summary>
    /// 表示テキスト切り替えボタン.
    /// </summary>
    public TextChangeButton textChangeButton;

    /// <summary>
    /// Made with the component, since screens may add themselves before this object wakes.
    /// </summary>
    List<BaseStageSelectUI> uiList = new List<BaseStageSelectUI>();

    /// <summary>
    /// Parts whose Initialize dispatches nothing, so they are run without waiting.
    /// </summary>
    InitializeCue cue = new InitializeCue(false);

    /// <summary>
    /// 表示中の画面.
    /// </summary>
    BaseStageSelectUI currentUI;

    /// <summary>
    /// インスタンスを返す.
    /// </summary>
    public static StageSelectUIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (StageSelectUIManager)FindObjectOfType(typeof(StageSelectUIManager));
            }

            return instance;
        }
    }

    /// <summary>
    /// 表示中の画面を返す.
    /// </summary>
    public BaseStageSelectUI CurrentUI
    {
        get
        {
            return currentUI;
        }
    }

    /// <summary>
    /// OnDestroy.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// 画面を追加.
    /// </summary>
    /// <param name="ui">画面</param>
    public void AddUI(BaseStageSelectUI ui)
    {
        uiList.Add(ui);
    }

    /// <summary>
    /// 初期化に加える.
    /// </summary>
    /// <param name="value">初期化するもの</param>
    public void AddInitializeCue(IInitialize value)
    {
        cue.Add(value);
    }

    /// <summary>
    /// 画面を取得.
    /// </summary>
    public BaseStageSelectUI GetUI<T>() where T : BaseStageSelectUI
    {
        return uiList.Find(ui => ui is T);
    }

    /// <summary>
    /// 表示中の画面を隠して、T の画面を表示する.
    /// </summary>
    public void ChangeUI<T>() where T : BaseStageSelectUI
    {
        BaseStageSelectUI next = GetUI<T>();
        if (currentUI != null && currentUI != next)
        {
            currentUI.Hide();
        }
        currentUI = next;
        next.Show();
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public override void Initialize()
    {
        string initialUIName = StageSelect.Instance.Parameter.initialUIName;
        foreach (BaseStageSelectUI ui in uiList)
        {
            if (ui.GetType().FullName == initialUIName)
            {
                currentUI = ui;
            }
            else
            {
                ui.SetActive(false);
            }
        }

        // ユニット詳細は選ばれるまで出さない
        if (detailUnit)
        {
            detailUnit.Hide();
        }

        cue.Start();

        // 最初の画面はアニメーションなしで表示
        currentUI.Prepare();
        currentUI.SetActive(true);

        DispatchEvent(new Generic.Events.Event("complete"));
    }
}
