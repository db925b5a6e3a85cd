/*
 * A lazily created singleton that maps a string key, which cameras set to their class name, to a
 * camera behaviour.
 */
using System.Collections.Generic;

/// <summary>
/// カメラ管理.
/// </summary>
public class CameraManager
{
    static CameraManager instance;

    Dictionary<string, BaseCameraBehaviour> cameras = new Dictionary<string, BaseCameraBehaviour>();

    /// <summary>
    /// インスタンスを返す.
    /// </summary>
    public static CameraManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CameraManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 登録.
    /// </summary>
    public void Add(string key, BaseCameraBehaviour camera)
    {
        // Registering under a key that already exists replaces the earlier camera.
        cameras[key] = camera;
    }

    /// <summary>
    /// 取得.
    /// </summary>
    public BaseCameraBehaviour Get(string key)
    {
        BaseCameraBehaviour camera;
        // Returns null both for an unknown key and for a registered camera that Unity has since
        // destroyed, because Unity's != treats a destroyed object as null.
        if (cameras.TryGetValue(key, out camera) && camera != null)
        {
            return camera;
        }
        return null;
    }
}
