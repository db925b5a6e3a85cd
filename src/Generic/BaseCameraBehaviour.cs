/*
 * Base class for cameras: when it wakes, it registers itself with CameraManager under its runtime
 * class name, and FixAspect letterboxes its Camera to a target ratio.
 */
using UnityEngine;
using Generic;

/// <summary>
/// カメラの基底クラス.
/// </summary>
public class BaseCameraBehaviour : BaseMonoBehaviour
{
    public Camera Camera
    {
        get { return GetComponent<Camera>(); }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // クラス名をキーに登録
        CameraManager.Instance.Add(GetType().Name, this);
    }

    /// <summary>
    /// アスペクト比を固定する.
    /// </summary>
    public void FixAspect(int width, int height, bool matchWidth)
    {
        // width:heightの表示範囲を保ち、余りは黒帯
        float scale = ((float)Screen.width / Screen.height) / ((float)width / height);
        // For example, with a 1024×768 screen and a 16:9 target, scale = 1.333 / 1.778 = 0.75, so
        // the view fills 75% of the height with bars of 0.125 above and below; a screen wider than
        // the target narrows the width to 1 / scale instead.
        Camera.rect = scale < 1f
            ? new Rect(0f, (1f - scale) / 2f, 1f, scale)
            : new Rect((1f - 1f / scale) / 2f, 0f, 1f / scale, 1f);
    }

    public void SetEnable(bool value)
    {
        gameObject.SetActive(value);
    }
}
