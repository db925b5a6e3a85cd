using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stage list and the party: the unlocked stages' buttons, the three party slots and the
/// cannon status.
/// </summary>
public class StageSelectUI : BaseStageSelectUI
{
    /// <summary>
    /// The stages' buttons, stage id i + 1 at index i.
    /// </summary>
    public GameObject[] stageButtons;

    /// <summary>
    /// The party slots' icons, slot number i + 1 at index i.
    /// </summary>
    public CharacterIconImage[] partySlotIcons;

    /// <summary>
    /// 大砲のステータス.
    /// </summary>
    public CannonStatus cannonStatus;

    protected override void OnAwake()
    {
        base.OnAwake();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);
    }

    /// <summary>
    /// 解放済みのステージと現在の編成を表示する.
    /// </summary>
    public override void Prepare()
    {
        foreach (GameObject button in stageButtons)
        {
            button.SetActive(false);
        }
        foreach (MasterStageDto stage in StageSelect.Instance.GetStageData())
        {
            stageButtons[stage.id - 1].SetActive(true);
        }

        Dictionary<int, MasterUnitDto> member = Party.Instance.Member;
        for (int i = 0; i < partySlotIcons.Length; i++)
        {
            MasterUnitDto unit;
            if (member.TryGetValue(i + 1, out unit))
            {
                partySlotIcons[i].Load(unit.id);
            }
            else
            {
                partySlotIcons[i].SetImage(null);
            }
        }

        cannonStatus.UpdateStatus();
    }

    /// <summary>
    /// ステージ押下.
    /// </summary>
    /// <param name="stageId">ステージID</param>
    public void OnClickStage(int stageId)
    {
        // Ignored during the fade-in and once the change to the battle has begun.
        if (!ShowComplete || Scene.transitionEffect.Playing)
        {
            return;
        }

        SE.Play(SoundPath.SE_DECISION);

        // バトル画面に遷移
        Scene.Change(SceneName.BATTLE, new BattleSceneParameter(stageId));
    }

    /// <summary>
    /// 編成スロット押下.
    /// </summary>
    /// <param name="slot">スロット番号</param>
    public void OnTapPartySlot(int slot)
    {
        // The same tap also calls the controller, which opens the member select.
        StageSelect.Instance.SelectPartySlot(slot);
    }
}
