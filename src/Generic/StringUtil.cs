/*
 * Builds one string by appending the given text count times into a single StringBuilder.
 */
using System.Text;

public class StringUtil
{
    /// <summary>
    /// 文字列をcount回繰り返す 例: Repeat(3, "★") -> "★★★"
    /// </summary>
    public static string Repeat(int count, string s)
    {
        StringBuilder builder = new StringBuilder();
        // A count of zero or less skips the loop, so the result has no characters.
        for (int i = 0; i < count; i++)
        {
            builder.Append(s);
        }
        return builder.ToString();
    }
}
