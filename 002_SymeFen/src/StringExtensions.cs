/*
 * Provides a string extension that keeps only characters with codes below 128 and drops everything
 * else; a null string throws when the loop starts.
 */
using System.Text;

public static class StringExtensions
{
    /// <summary>
    /// 去掉非 ASCII 字符
    /// </summary>
    public static string RemoveNonAscii(this string text)
    {
        StringBuilder builder = new StringBuilder();
        foreach (char c in text)
        {
            if (c < 128)
            {
                builder.Append(c);
            }
        }
        return builder.ToString();
    }
}
