/*
 * Swaps the result background sprite each time the gacha plays, picking low, middle or high from
 * the resulting unit's rarity.
 */
using UnityEngine;
using Generic.Events;

public class ResultBackground : Generic.UI.BaseImageBehaviour
{
    /// <summary>
    /// 背景画像(Low).
    /// </summary>
    public Sprite low;

    /// <summary>
    /// 背景画像(Middle).
    /// </summary>
    public Sprite middle;

    /// <summary>
    /// 背景画像(High).
    /// </summary>
    public Sprite high;

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        Gacha.Instance.AddListener(GachaEvent.PLAY, OnGachaPlay);
    }

    /// <summary>
    /// ガチャが実行された.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnGachaPlay(IEvent e)
    {
        MasterUnitDto dto = Gacha.Instance.resultUnit;

        // Thresholds are checked from the top: rarity 4 and up gives high, 3 gives middle, and
        // anything lower, such as 2, gives low.
        if (dto.rarity >= 4)
        {
            SetImage(high);
        }
        else if (dto.rarity >= 3)
        {
            SetImage(middle);
        }
        else
        {
            SetImage(low);
        }
    }
}
