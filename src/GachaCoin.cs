/*
 * Shows the user's saved coin count, set on awake and read again from save data each time the
 * gacha fires its play event, so the label tracks each play.
 */
using Generic.Events;

public class GachaCoin : Generic.UI.BaseTextBehaviour
{
    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        UserData userData = SaveDataManager.Instance.Load<UserData>();
        SetText(userData.coin.ToString());

        Gacha.Instance.AddListener(GachaEvent.PLAY, OnGachaPlay);
    }

    /// <summary>
    /// ガチャが実行された.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnGachaPlay(IEvent e)
    {
        UserData userData = SaveDataManager.Instance.Load<UserData>();
        SetText(userData.coin.ToString());
    }
}
