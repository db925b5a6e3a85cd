/*
 * Base class that routes Unity's Awake to the overridable OnAwake, and gives derived classes an
 * Initialize hook that does nothing by default.
 */
using UnityEngine;

namespace Generic
{
    /// <summary>
    /// ゲーム内MonoBehaviourの基底クラス
    /// </summary>
    public class BaseMonoBehaviour : MonoBehaviour
    {
        // エンジンから呼ばれる。派生クラスはOnAwakeをオーバーライドする
        void Awake()
        {
            // Because Awake is private, derived classes run their wake-up code by overriding
            // OnAwake instead of declaring their own Awake.
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        /// <summary>
        /// 初期化(InitializeCueから呼ばれる)
        /// </summary>
        public virtual void Initialize()
        {
        }
    }
}
