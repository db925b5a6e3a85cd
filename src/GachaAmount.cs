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

        // Fixed price label; it must stay equal to the 300 coin threshold checked in
        // GachaController.
        SetText(300.ToString());
    }
}
