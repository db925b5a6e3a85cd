/*
 * Drives the gacha screen. On awake it queues master data and the gacha for initialization, and on
 * start it plays the transition and gacha music. Its button handlers play the gacha, return to
 * stage select, or after a result either go back to idle or leave when coins run short. Taps are
 * ignored while the gacha UI animation is playing.
 */
#region
using Generic.Events;
#endregion

/// <summary>
/// ガチャ画面のコントローラ.
/// </summary>
public class GachaController : BaseGameController
{
    InitializeCue cue;

    /// <summary>
    /// OnDestroy.
    /// </summary>
    void OnDestroy()
    {
        // Releases the gacha singleton's state when this screen is destroyed.
        Gacha.Instance.Release();
    }

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // 初期化
        cue = new InitializeCue(true);
        cue.Add(MasterDataManager.Instance);
        cue.Add(Gacha.Instance);
        cue.AddListener("complete", OnCompleteInitialize);
        cue.AddListener("error", OnErrorInitialize);
        cue.Start();
    }

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
        // トランジションエフェクトを再生
        TransitionEffect transition = Scene.transitionEffect;
        transition.PlayIn();

        BGM.Play(SoundPath.BGM_GACHA);
    }

    /// <summary>
    /// 初期化完了.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnCompleteInitialize(IEvent e)
    {
    }

    /// <summary>
    /// 初期化エラー.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnErrorInitialize(IEvent e)
    {

    }

    /// <summary>
    /// 戻るボタン押下.
    /// </summary>
    public void OnClickReturnButton()
    {
        SE.Play(SoundPath.SE_CANCEL);

        Scene.Change(SceneName.STAGE_SELECT);
    }

    /// <summary>
    /// タップエリア押下.
    /// </summary>
    public void OnClickTapArea()
    {
        // バリデーション
        if (!Validate()) return;

        // A false result from Play sends the player back to stage select instead of showing a
        // result.
        if (!Gacha.Instance.Play())
        {
            // ステージ選択に戻る
            Scene.Change(SceneName.STAGE_SELECT);
        }
    }

    /// <summary>
    /// OKボタン押下.
    /// </summary>
    public void OnClickResultOkButton()
    {
        SE.Play(SoundPath.SE_DECISION);

        UserData userData = SaveDataManager.Instance.Load<UserData>();
        // Save data is loaded again here so the check uses the current saved coin count; with
        // fewer coins than one play costs, the screen returns to stage select.
        if (userData.coin < GameConfig.GACHA_AMOUNT)
        {
            // ステージ選択に戻る
            Scene.Change(SceneName.STAGE_SELECT);
        }
        else
        {
            GachaUIManager.Instance.gachaUI.Idle();
        }
        // Runs after either branch, so the played state is cleared whether the player stays or
        // leaves.
        Gacha.Instance.ClearPlayed();
    }

    /// <summary>
    /// バリデーション.
    /// </summary>
    /// <returns>バリデーション結果.</returns>
    bool Validate()
    {
        if (GachaUIManager.Instance.gachaUI.IsPlaying())
        {
            return false;
        }

        return true;
    }
}
