using UnityEngine;
using UnityEngine.UI;
using Generic.Events;

/// <summary>
/// The member select: the unit icons, and the detail of a unit held down on.
/// </summary>
public class StageSelectMemberSelectUI : BaseStageSelectUI
{
    /// <summary>
    /// ユニットアイコン一覧.
    /// </summary>
    public MemberSelectUnitIconList iconList;

    /// <summary>
    /// メンバー選択部分.
    /// </summary>
    public GameObject memberSelect;

    /// <summary>
    /// ユニット詳細部分.
    /// </summary>
    public GameObject unitDetail;

    protected override void OnAwake()
    {
        base.OnAwake();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);

        StageSelect.Instance.AddListener(StageSelectEvent.SET_PARTY_MEMBER, OnSetPartyMember);
        StageSelect.Instance.AddListener(StageSelectEvent.SHOW_DETAIL, OnShowDetail);
    }

    /// <summary>
    /// アイコン一覧を表示する用意.
    /// </summary>
    public override void Prepare()
    {
        memberSelect.SetActive(true);
        unitDetail.SetActive(false);

        // Reloaded each time, so units got since the scene started can be picked.
        iconList.Initialize();
    }

    /// <summary>
    /// 編成メンバーが変わった.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnSetPartyMember(IEvent e)
    {
        iconList.UpdateIcon();
    }

    /// <summary>
    /// ユニット詳細を表示.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnShowDetail(IEvent e)
    {
        StageSelectEvent evt = e as StageSelectEvent;
        MasterUnitDto unit = new UnitDao().Get(evt.UnitId);

        memberSelect.SetActive(false);
        unitDetail.SetActive(true);

        // SetData shows the flavor text, so the button goes back to that mode too.
        StageSelectUIManager.Instance.flavorText.SetData(unit);
        TextChangeButton button = StageSelectUIManager.Instance.textChangeButton;
        if (button.Mode != 1)
        {
            button.Change();
        }

        // The detail was hidden when this screen faded in, so it fades in now.
        foreach (Graphic graphic in unitDetail.GetComponentsInChildren<Graphic>())
        {
            TweenAlpha.Tween(graphic.gameObject, 0.3f, 0.0f, 1.0f,
                             TweenMain.Style.Once, TweenMain.Method.EaseIn);
        }
    }
}
