/// <summary>
/// 界面文字：按键取文字，没有译文时用默认的中文
/// </summary>
public static class Localization
{
    /// <summary>
    /// The key is ignored; the default text is always returned.
    /// </summary>
    public static string GetString(string key, string defaultValue)
    {
        return defaultValue;
    }
}
