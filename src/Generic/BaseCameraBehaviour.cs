using UnityEngine;
using Generic;

/// <summary>
/// カメラの基底クラス。Awakeでクラス名をキーにCameraManagerへ登録する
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
        CameraManager.Instance.Add(GetType().Name, this);
    }

    /// <summary>
    /// width:heightの表示範囲をどの画面でも保つ(余りは黒帯)
    /// </summary>
    public void FixAspect(int width, int height, bool matchWidth)
    {
        float scale = ((float)Screen.width / Screen.height) / ((float)width / height);
        Camera.rect = scale < 1f
            ? new Rect(0f, (1f - scale) / 2f, 1f, scale)
            : new Rect((1f - 1f / scale) / 2f, 0f, 1f / scale, 1f);
    }

    public void SetEnable(bool value)
    {
        gameObject.SetActive(value);
    }
}
