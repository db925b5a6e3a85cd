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
    /// width:heightの画面で見える範囲をどの画面でも保つ。
    /// matchWidthなら横の範囲を保つ(画面が細長いほど視野角を広げる)、falseなら縦の範囲(視野角はそのまま)
    /// </summary>
    public void FixAspect(int width, int height, bool matchWidth)
    {
        if (!matchWidth)
        {
            return;
        }
        Camera camera = Camera;
        float targetAspect = (float)width / height;
        float halfTan = Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad) * targetAspect / camera.aspect;
        camera.fieldOfView = Mathf.Atan(halfTan) * 2f * Mathf.Rad2Deg;
    }

    public void SetEnable(bool value)
    {
        gameObject.SetActive(value);
    }
}
