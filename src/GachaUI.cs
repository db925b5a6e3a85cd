using UnityEngine;
using Generic.Events;

public class GachaUI : Generic.BaseMonoBehaviour
{
    /// <summary>
    /// idleアニメーション名.
    /// </summary>
    const string ANIMATION_NAME_IDLE = "Idle";

    /// <summary>
    /// PLAYINGアニメーション名.
    /// </summary>
    const string ANIMATION_NAME_PLAYING = "Playing";

    /// <summary>
    /// RESULTアニメーション名.
    /// </summary>
    const string ANIMATION_NAME_RESULT = "Result";

    /// <summary>
    /// アニメーター.
    /// </summary>
    Animator animator;

    /// <summary>
    /// アニメーション再生中
    /// </summary>
    bool playing;

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        animator = GetComponent<Animator>();
        // Registers itself so the controller can reach it through GachaUIManager.
        GachaUIManager.Instance.gachaUI = this;

        Gacha.Instance.AddListener(GachaEvent.PLAY, OnGachaPlay);
    }

    /// <summary>
    /// ガチャが実行された.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnGachaPlay(IEvent e)
    {
        // Ignores a roll event that arrives while the previous animation is still running.
        if (playing)
        {
            return;
        }

        playing = true;
        Play();
        SE.Play(SoundPath.SE_GACHA_START);
    }

    /// <summary>
    /// アニメーション再生.
    /// </summary>
    public void Play()
    {
        animator.Play(ANIMATION_NAME_PLAYING);
    }

    /// <summary>
    /// ガチャアニメーション再生終了.
    /// </summary>
    public void OnCompletePlay()
    {
        playing = false;
        Jingle.Play(SoundPath.JINGLE_GACHA_RESULT);
        PlayVoice();
    }

    /// <summary>
    /// 結果ユニットのボイス再生.
    /// </summary>
    void PlayVoice()
    {
        int unitId = Gacha.Instance.resultUnit.id;
        // D2 pads the unit id to two digits, e.g. id 3 gives summon_03.
        Voice.Play(string.Format(SoundPath.VOICE_SUMMON, unitId), true);
    }

    /// <summary>
    /// アイドル
    /// </summary>
    public void Idle()
    {
        // Returns to the idle loop and restarts the screen music after a result is confirmed.
        animator.Play(ANIMATION_NAME_IDLE);
        BGM.Play(SoundPath.BGM_GACHA);
    }

    /// <summary>
    /// プレイ中を返す.
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        return playing;
    }
}
