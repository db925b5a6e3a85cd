/*
 * Turns the camera's antialiasing effect off when the saved user config asks for simple
 * performance; this is checked once, on awake.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class GachaCamera : Generic.BaseMonoBehaviour
{
    public Antialiasing antialiasing;

    public GachaCamera()
    {

    }

    /// <summary>
    /// Awake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // アンチエイリアス
        UserConfig userConfig = SaveDataManager.Instance.Load<UserConfig>();
        antialiasing.enabled = !userConfig.performanceSimple;
    }
}
