/*
 * Coordinates the stage select scene. On start it initializes master data, stage select state and
 * the UI manager through one cue, and it plays the transition in and the menu music only when that
 * cue completes. Most button handlers pass Validate, play a sound and ask the UI manager to switch
 * screens; the gacha button changes scene instead, and only when coins suffice. A few handlers
 * edit saved user data directly for debugging and report the change in a popup.
 */
#region Define
using Generic.Events;
#endregion

/// <summary>
/// StageSelectController.
/// </summary>
public class StageSelectController : BaseGameController
{
    InitializeCue cue;

    /// <summary>
    /// OnDestroy.
    /// </summary>
    void OnDestroy()
    {
        // Releases the stage select singleton's state when the scene controller is destroyed.
        StageSelect.Instance.Release();
    }

    /// <summary>
    /// Awake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
    }

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
        // 初期化
        cue = new InitializeCue(true);
        // The cue is built in Start rather than OnAwake, so every object's Awake has already run
        // and components such as CannonStatus and FlavorText have registered with the UI manager.
        cue.Add(MasterDataManager.Instance);
        cue.Add(StageSelect.Instance);
        cue.Add(StageSelectUIManager.Instance);
        cue.AddListener("complete", OnCompleteInitialize);
        cue.AddListener("error", OnErrorInitialize);
        cue.Start();
    }

    /// <summary>
    /// 初期化完了.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnCompleteInitialize(IEvent e)
    {
        // トランジションエフェクトを再生
        TransitionEffect transition = Scene.transitionEffect;
        // Called through the cue's complete event, so the transition in and the menu music wait
        // for initialization.
        transition.PlayIn();

        BGM.Play(SoundPath.BGM_MENU);
    }

    /// <summary>
    /// 初期化エラー.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnErrorInitialize(IEvent e)
    {
    }

    /// <summary>
    /// ステージボタン押下.
    /// </summary>
    public void OnClickStageButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // ステージセレクト画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StageSelectUI>();
    }

    /// <summary>
    /// ストーリー押下.
    /// </summary>
    public void OnClickStoryButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // ストーリーセレクト画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StorySelectUI>();
    }

    /// <summary>
    /// ガチャボタン押下.
    /// </summary>
    public void OnClickGachaButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // ガチャ画面に遷移
        if (!StageSelect.Instance.IsGachaCoinShortage())
        {
            // When IsGachaCoinShortage is true, the click only plays the sound and the scene stays
            // here.
            Scene.Change(SceneName.GACHA);
        }
    }

    /// <summary>
    /// 遊び方ボタン押下.
    /// </summary>
    public void OnClickHowToPlayButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // 遊びポップアップを表示
        HowToPlayUI ui = StageSelectUIManager.Instance.GetUI<HowToPlayUI>() as HowToPlayUI;
        // The popup is opened through its own Show rather than ChangeUI, so this handler does not
        // switch the current UI.
        ui.Show();
    }

    /// <summary>
    /// ステージ選択画面 戻るボタン押下.
    /// </summary>
    public void OnClickStageSelectReturnButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_CANCEL);

        // StageSelectTopMenu画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StageSelectTopMenuUI>();
    }

    /// <summary>
    /// メンバー選択画面 戻るボタン押下.
    /// </summary>
    public void OnClickMemberSelectReturnButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_CANCEL);

        // StageSelectTopMenu画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StageSelectTopMenuUI>();
    }

    /// <summary>
    /// ユニット詳細画面 戻るボタン押下.
    /// </summary>
    public void OnClickUnitDetailReturnButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_CANCEL);

        // StageSelectMemberSelectUI画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StageSelectMemberSelectUI>();
        // とりあえず消す
        StageSelectUIManager.Instance.detailUnit.Hide();
    }

    /// <summary>
    /// バリデーション.
    /// </summary>
    /// <returns>バリデーション結果.</returns>
    bool Validate()
    {
        // トランジションエフェクト中は操作できない
        TransitionEffect transition = Scene.transitionEffect;
        // Input is refused while the scene transition plays and until the current UI's show
        // animation has finished, so a second tap cannot start a switch partway through an
        // animation.
        if (transition.Playing)
        {
            return false;
        }

        // 表示アニメーションが終わるまでは操作できない
        BaseStageSelectUI current = StageSelectUIManager.Instance.CurrentUI;
        // ShowComplete becomes true when a show tween completes or SetActive(true) is called, and
        // becomes false again on Hide.
        if (!current.ShowComplete)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 表現を切り替えるボタン押下.
    /// </summary>
    public void OnClickTextChangeButton()
    {
        UnityEngine.Debug.Log("OnClickTextChangeButton");
        SE.Play(SoundPath.SE_DECISION);
        // 現在表示中の方と反対にする
        StageSelectUIManager.Instance.textChangeButton.Change();
        // Order matters: the button's Change runs first, so FlavorText.Change reads the updated
        // Mode to pick flavor or finisher text.
        StageSelectUIManager.Instance.flavorText.Change();
    }

    /// <summary>
    /// ステージセレクト画面 ユニットアイコン押下.
    /// </summary>
    public void OnShortTapStageSelectUnitIcon()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // メンバーセレクト画面に遷移
        StageSelectUIManager.Instance.ChangeUI<StageSelectMemberSelectUI>();
    }

    /// <summary>
    /// メンバー選択画面 ユニットアイコン押下.
    /// </summary>
    public void OnShortTapMemberSelectUnitIcon()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // 編成メンバーに設定する
        StageSelect.Instance.SetPartyMember();
    }

    /// <summary>
    /// クレジットボタン押下.
    /// </summary>
    public void OnClickCreditButton()
    {
        // The credit popup opens without Validate, so it also opens during transitions and show
        // animations.
        SE.Play(SoundPath.SE_DECISION);
        CreditPopup.Instance.Show();
    }

    /// <summary>
    /// 設定画面ボタン押下.
    /// </summary>
    public void OnClickSettingButton()
    {
        // バリデーション
        if (!Validate()) return;

        // SE再生
        SE.Play(SoundPath.SE_DECISION);

        // 設定画面に遷移
        StageSelectUIManager.Instance.ChangeUI<SettingUI>();
    }

    /// <summary>
    /// コイン1000追加.
    /// </summary>
    public void OnClickAddCoin1000()
    {
        UserData userData = SaveDataManager.Instance.Load<UserData>();
        // Adds 1000 coins and saves at once; each click adds another 1000.
        userData.coin += 1000;
        userData.Save();

        PopupWindow.Instance.Open("コイン+1000\n[デバッグ用]");
    }

    /// <summary>
    /// 全キャラゲット.
    /// </summary>
    public void OnClickAddAllCharacter()
    {
        UserData userData = SaveDataManager.Instance.Load<UserData>();
        // Unit ids 1 through 16 are checked, and only those for which GetUnitData returns null get
        // default data, so units already owned keep their data.
        for (int i = 1; i <= 16; i++)
        {
            AllyUnitData unitData = userData.GetUnitData(i);
            if (unitData == null)
            {
                // 持っていないユニットはデフォルトのデータを追加
                userData.Units.Add(new AllyUnitData(i));
            }
        }
        userData.Save();

        PopupWindow.Instance.Open("キャラクターを全キャラゲット\n[デバッグ用]");
    }

    /// <summary>
    /// ステージオープン.
    /// </summary>
    public void OnClickClearAllStage()
    {
        UserData userData = SaveDataManager.Instance.Load<UserData>();
        // Existing stage and story records are cleared, then stages 1 through 9 each get a new
        // stage entry and a story entry keyed by the stage number.
        userData.StageData.Clear();
        userData.Story.Clear();
        for (int i = 1; i <= 9; i++)
        {
            userData.StageData.Add(new UserStageData(i));
            userData.Story[i] = new UserStoryData(i);
        }
        userData.Save();

        PopupWindow.Instance.Open("ステージを全開放\n[デバッグ用]");
    }
}
