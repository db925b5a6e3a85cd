using System.Collections.Generic;

/// <summary>
/// シーン内のカメラをクラス名で引けるようにする
/// </summary>
public class CameraManager
{
    static CameraManager instance;

    Dictionary<string, BaseCameraBehaviour> cameras = new Dictionary<string, BaseCameraBehaviour>();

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
    /// 登録(同じキーは後から登録したものに置き換わる)
    /// </summary>
    internal void Add(string key, BaseCameraBehaviour camera)
    {
        cameras[key] = camera;
    }

    /// <summary>
    /// 取得。無い、または破棄済みならnull
    /// </summary>
    public BaseCameraBehaviour Get(string key)
    {
        BaseCameraBehaviour camera;
        if (cameras.TryGetValue(key, out camera) && camera != null)
        {
            return camera;
        }
        return null;
    }
}
