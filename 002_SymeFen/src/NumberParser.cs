using System.Globalization;

/// <summary>
/// 数字文本解析，失败时返回默认值
/// </summary>
public static class NumberParser
{
    public static int ParseInt(string text, int defaultValue)
    {
        int value;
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
    /// 是否为数字
    /// </summary>
    public static bool smethod_6(string text)
    {
        double value;
        return text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
