/*
 * MonoBehaviour that registers itself as Scene.root on awake and pauses or resumes the game.
 * Suspend collects every IPause component under this object, calls Suspend on each one and sets
 * Time.timeScale to 0. Resume calls Resume on that same collected array and sets timeScale back to
 * 1. The suspend flag makes a second Suspend or Resume in a row do nothing.
 */
using UnityEngine;

using Generic;
using Generic.Util;

/// <summary>
/// ルートオブジェクトMonobehaviourクラス
/// </summary>
public class Root : BaseMonoBehaviour {

    #region メンバ変数

    private static Root instance;

    private IPause[] pausedObjects;

    private bool suspend;
    private float time;

    #endregion

    /// <summary>
    /// 一時停止フラグ取得
    /// </summary>
    /// <returns>一時停止中:true,一時停止中でない:false</returns>
    public bool IsSupend()
    {

        return suspend;
    }

    #region プロパティ

    /// <summary>
    /// Rootオブジェクトのインスタンスを返します
    /// </summary>
    /// <value>インスタンス</value>
    public static Root Instance {
        get {
            // Lazy lookup: the first access searches the loaded objects, and the result stays null
            // if no Root exists.
            if(instance == null) {
                // ヒエラルキーからRootオブジェクトを取得
                instance = FindObjectOfType(typeof(Root)) as Root;
            }
            return instance;
        }
    }

    #endregion

    #region メソッド

    /// <summary>
    /// Awake
    /// </summary>
    protected override void OnAwake() {
        base.OnAwake();

        // ルートクラスのメンバ
        Scene.root = this;
    }

    /// <summary>
    /// 一時停止
    /// </summary>
    public void Suspend() {

        time = Time.deltaTime;

        if(suspend) {
            return;
        }
        suspend = true;

        pausedObjects = GetComponentsInChildren<IPause>();
        foreach(IPause pausedObject in pausedObjects) {
            pausedObject.Suspend();
        }

        Time.timeScale = 0;
    }

    /// <summary>
    /// 再開
    /// </summary>
    public void Resume() {

        if(!suspend) {
            return;
        }
        suspend = false;

        // This uses the array gathered at Suspend, so IPause children added while paused are not
        // resumed here.
        foreach(IPause pausedObject in pausedObjects) {
            pausedObject.Resume();
        }
        Time.timeScale = 1;
    }

    #endregion
}
