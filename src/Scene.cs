using UnityEngine;

/// <summary>
/// 切り替え時にパラメータを渡せるように
/// </summary>
public class Scene {

    /// <summary>
    /// The root.
    /// </summary>
    public static Root root;

    /// <summary>
    /// The transition effect.
    /// </summary>
    public static TransitionEffect transitionEffect;

    private static string beforeSceneName;
    private static string sceneName;
    private static BaseSceneParameter parameter;

    public static BaseSceneParameter Parameter
    {
        get { return parameter; }
    }

    /// <summary>
    /// シーン変更
    /// </summary>
    public static void Change(string name, BaseSceneParameter value = null)
    {
        try
        {
            // Validation runs before state changes; if it throws, nothing changes and no
            // transition runs.
            if (value != null)
                value.Validate();

            // The previous name is kept so IsBeforeScene can tell where the player came from.
            beforeSceneName = sceneName;
            sceneName = name;
            parameter = value;
        }
        catch (System.Exception e)
        {
            Debug.LogError("Scene.Change message=" + e.Message);
            return;
        }

        if (transitionEffect)
        {
            // The handler is added on every Change, so one effect collects a handler per call.
            transitionEffect.onComplete += OnCompleteEffect;
            transitionEffect.PlayOut();
        }
        else
        {
            Transition();
        }
    }

    /// <summary>
    /// 前シーン判定
    /// </summary>
    /// <param name="name">Name.</param>
    public static bool IsBeforeScene(string name)
    {
        return beforeSceneName == name;
    }

    private static void OnCompleteEffect()
    {
        Transition();
    }

    private static void Transition()
    {
        // Parameter stays readable from the new scene until the next Change.
        Application.LoadLevel(sceneName);
    }
}
