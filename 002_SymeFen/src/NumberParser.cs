/*
 * Parses and formats numbers with the invariant culture, so comma-decimal text such as "1,5" fails
 * and yields the supplied default. The class also rounds sizes to even values and shuffles lists
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 数字文本解析，失败时返回默认值
/// </summary>
public static class NumberParser
{
    public static int ParseInt(string text, int defaultValue)
    {
        int value;
        // Input is trimmed first, so " 42 " parses to 42; null or non-numeric text returns
        // defaultValue.
        if (text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public static double ParseDouble(string text, double defaultValue)
    {
        double value;
        if (text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return defaultValue;
    }

    /// <summary>
    /// 百分比文字，如 45.5%
    /// </summary>
    public static string FormatPercent(double value)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0:F1}%", value);
    }

    /// <summary>
    /// 是否为数字
    /// </summary>
    public static bool IsNumber(string text)
    {
        double value;
        return text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// 取整为偶数（视频的宽高须为偶数）：mode 为 0 时向下取，否则向上取
    /// </summary>
    public static int Fix(double value, int mode)
    {
        // The cast truncates toward zero, and an odd result then moves by one: 7.9 gives 7, then 6
        // with mode 0 or 8 otherwise; -3.2 with mode 0 gives -4.
        int result = (int)value;
        if (result % 2 != 0)
        {
            result += mode == 0 ? -1 : 1;
        }
        return result;
    }

    /// <summary>
    /// 随机打乱列表
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        Random random = new Random(Guid.NewGuid().GetHashCode());
        // This is a Fisher–Yates pass: each position from the end swaps with a random index at or
        // below it, which can be the position itself.
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = random.Next(i + 1);
            T item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }
}
