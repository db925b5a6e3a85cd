using UnityEngine.UI;

/// <summary>
/// The settings: sound on/off and the simple (light) graphics mode, both saved in UserConfig.
/// </summary>
public class SettingUI : BaseStageSelectUI
{
    /// <summary>
    /// サウンド設定のテキスト.
    /// </summary>
    public Text soundText;

    /// <summary>
    /// 簡易モード設定のテキスト.
    /// </summary>
    public Text simpleModeText;

    protected override void OnAwake()
    {
        base.OnAwake();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);
    }

    /// <summary>
    /// 保存されている設定を表示する.
    /// </summary>
    public override void Prepare()
    {
        UpdateText(SaveDataManager.Instance.Load<UserConfig>());
    }

    /// <summary>
    /// サウンドボタン押下.
    /// </summary>
    public void OnClickSoundButton()
    {
        UserConfig userConfig = SaveDataManager.Instance.Load<UserConfig>();
        // The property saves the new value.
        userConfig.SoundOn = !userConfig.SoundOn;
        SoundManager.Instance.Mute = !userConfig.SoundOn;

        SE.Play(SoundPath.SE_DECISION);
        UpdateText(userConfig);
    }

    /// <summary>
    /// 簡易モードボタン押下.
    /// </summary>
    public void OnClickSimpleModeButton()
    {
        UserConfig userConfig = SaveDataManager.Instance.Load<UserConfig>();
        userConfig.performanceSimple = !userConfig.performanceSimple;
        userConfig.Save();

        SE.Play(SoundPath.SE_DECISION);
        UpdateText(userConfig);
    }

    /// <summary>
    /// 設定の表示を更新.
    /// </summary>
    void UpdateText(UserConfig userConfig)
    {
        soundText.text = "サウンド " + (userConfig.SoundOn ? "ON" : "OFF");
        simpleModeText.text = "簡易モード " + (userConfig.performanceSimple ? "ON" : "OFF");
    }
}
