/*
 * Base UI behaviours that work on the Text, Image or RectTransform found on their own GameObject,
 * plus an effect that counts a number up over a set time. TextCountUpEffect keeps its animation
 * state in fields set by Play, and Unity's per-frame Update advances the shown value until Finish
 * writes the final number.
 */
using UnityEngine;
using UnityEngine.UI;
using Generic.Events;

namespace Generic.UI
{
    /// <summary>
    /// UIの基底クラス
    /// </summary>
    public class BaseUIBehaviour : MonoBehaviourEventDispatcher, IInitialize
    {
        public RectTransform RectTransform
        {
            // The component is looked up again on every read and is not cached.
            get { return GetComponent<RectTransform>(); }
        }
    }

    /// <summary>
    /// 同じオブジェクトのTextを扱うUI
    /// </summary>
    public class BaseTextBehaviour : BaseUIBehaviour
    {
        public void SetText(string value)
        {
            GetComponent<Text>().text = value;
        }
    }

    /// <summary>
    /// 同じオブジェクトのImageを扱うUI
    /// </summary>
    public class BaseImageBehaviour : BaseUIBehaviour
    {
        public void SetImage(Sprite sprite)
        {
            GetComponent<Image>().sprite = sprite;
        }

        public void SetColor(Color color)
        {
            GetComponent<Image>().color = color;
        }
    }

    /// <summary>
    /// 数値を指定時間でカウントアップ表示する
    /// </summary>
    public class TextCountUpEffect : BaseTextBehaviour
    {
        int from;
        int to;
        float duration;
        float elapsed;
        bool playing;

        public void Play(int from, int to, float seconds)
        {
            this.from = from;
            this.to = to;
            duration = seconds;
            elapsed = 0f;
            playing = true;
            SetText(from.ToString());
            // 時間0なら即座に最終値
            if (duration <= 0f)
            {
                Finish();
            }
        }

        void Update()
        {
            if (!playing)
            {
                return;
            }
            elapsed += Time.deltaTime;
            // Checking the end before interpolating means the last frame shows exactly to, never a
            // truncated value just short of it.
            if (elapsed >= duration)
            {
                Finish();
                return;
            }
            // Example: from 0, to 100, duration 2 and elapsed 0.5 give 0 + (int)(100 * 0.25) = 25;
            // counting down from 10 to 0 at the same point gives 10 + (int)(-2.5) = 8, since the
            // cast truncates toward zero.
            int value = from + (int)((to - from) * (elapsed / duration));
            SetText(value.ToString());
        }

        void Finish()
        {
            // Clearing playing stops Update from changing the text until the next Play.
            playing = false;
            SetText(to.ToString());
        }
    }
}
