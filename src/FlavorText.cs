/*
 * Shows a unit's flavor or finisher text on the attached Text, and registers itself with the stage
 * select UI manager on awake so the text change button can switch it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlavorText : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// ステータステキストコンポーネント.
    /// </summary>
    Text text;

    /// <summary>
    /// マスターユニットデータ.
    /// </summary>
    MasterUnitDto dto;

    protected override void OnAwake()
    {
        base.OnAwake();

        // ステータスに表示
        StageSelectUIManager.Instance.flavorText = this;

        text = GetComponent<Text>();
    }

    /// <summary>
    /// データを設定.
    /// </summary>
    /// <param name="value">データ</param>
    public void SetData(MasterUnitDto value)
    {
        dto = value;

        text.text = dto.flavorText;
    }

    public void Change()
    {
        // Mode 1 shows flavor text and any other mode shows finisher text; SetData has to run
        // first so dto is set.
        if (StageSelectUIManager.Instance.textChangeButton.Mode == 1)
        {
            text.text = dto.flavorText;
        }
        else
        {
            text.text = dto.finisherText;

        }
    }

}
