using UnityEngine;
using Generic.Events;

public class CannonStatus : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// 耐久.
    /// </summary>
    public UnityEngine.UI.Text durability;

    /// <summary>
    /// 攻撃態勢時間.
    /// </summary>
    public UnityEngine.UI.Text intervel;

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // Waits for the UI manager's initialization before reading player values in Initialize.
        StageSelectUIManager.Instance.AddInitializeCue(this);
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public override void Initialize()
    {
        UpdateStatus();
    }

    /// <summary>
    /// ステータスを更新.
    /// </summary>
    public void UpdateStatus()
    {
        // 耐久
        durability.text = Player.GetCannonDurability().ToString();
        // Refreshed only in Initialize and when UpdateStatus is called, not on its own.
        intervel.text = Player.GetCannonAttackInterverl().ToString();
    }
}
