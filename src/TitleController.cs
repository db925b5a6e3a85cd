#region Define
using UnityEngine;
using Generic.Events;
#endregion

/// <summary>
/// タイトル画面のコントローラ.
/// </summary>
public class TitleController : BaseGameController
{
    /// <summary>
    /// Master data first, then Title, which loads (and on a first start creates) the save.
    /// </summary>
    InitializeCue cue;

    /// <summary>
    /// OnDestroy.
    /// </summary>
    void OnDestroy()
    {
        Title.Instance.Release();
    }

    /// <summary>
    /// Start.
    /// </summary>
    void Start()
    {
        // 初期化
        cue = new InitializeCue(true);
        cue.Add(MasterDataManager.Instance);
        cue.Add(Title.Instance);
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
        // タイトルのお城を表示
        string path = ResourcePath.VOXEL_PREFAB_CASTLE + Title.Instance.CastlePrefab;
        GameObject prefab = Resources.Load(path) as GameObject;
        GameObject castle = Instantiate(prefab) as GameObject;
        castle.name = prefab.name;

        // トランジションエフェクトを再生
        Scene.transitionEffect.PlayIn();

        BGM.Play(SoundPath.BGM_TITLE);
    }

    /// <summary>
    /// 初期化エラー.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnErrorInitialize(IEvent e)
    {
    }

    /// <summary>
    /// スタートボタン押下.
    /// </summary>
    public void OnClickStartButton()
    {
        SE.Play(SoundPath.SE_TITLE_START);

        // ステージセレクト画面に遷移
        Scene.Change(SceneName.STAGE_SELECT);
    }
}
