using UnityEngine;

public class GachaUIManager : BaseGameUIManager
{
    /// <summary>
    /// インスタンス.
    /// </summary>
    static GachaUIManager instance;

    /// <summary>
    /// ガチャUI.
    /// </summary>
    public GachaUI gachaUI;

    /// <summary>
    /// OnDestroy.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// インスタンスを返す.
    /// </summary>
    public static GachaUIManager Instance
    {
        // Lazy lookup; the cache is cleared on destroy so the next scene's manager is found again
        // instead of a destroyed one.
        get
        {
            if (instance == null)
            {
                instance = (GachaUIManager)FindObjectOfType(typeof(GachaUIManager));
            }

            return instance;
        }
    }

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
    }
}
