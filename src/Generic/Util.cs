/*
 * Small static helpers that wrap Unity's integer random range and vector normalization, and format
 * seconds as minutes and seconds.
 */
using UnityEngine;

namespace Generic.Util
{
    public class MathUtil
    {
        /// <summary>
        /// min以上max未満の乱数(UnityEngine.Random.Rangeと同じ)
        /// </summary>
        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }
    }

    public class VectorUtil
    {
        /// <summary>
        /// fromからtoへの向き(正規化済み)
        /// </summary>
        public static Vector3 GetTargetDirection(Vector3 from, Vector3 to)
        {
            // Unity normalizes a zero vector to zero, so equal points give Vector3.zero.
            return (to - from).normalized;
        }
    }

    public class TimeUtil
    {
        /// <summary>
        /// 秒を"mm:ss"にする 例: 95 -> "01:35"
        /// </summary>
        public static string SecondToString(int seconds)
        {
            // Negative input is clamped, so it formats as "00:00".
            if (seconds < 0)
            {
                seconds = 0;
            }
            // Minutes are not capped at 59: 3725 gives "62:05".
            return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
        }
    }
}
