using UnityEngine;
using Generic.Events;

public class GachaAmount : Generic.UI.BaseTextBehaviour
{
    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // Fixed price label: the same amount that GachaController checks.
        SetText(GameConfig.GACHA_AMOUNT.ToString());
    }
}
