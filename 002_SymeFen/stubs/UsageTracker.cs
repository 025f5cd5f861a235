// Stand-in for the analytics service that the program reports usage to. There is no such
// service here: this class sends nothing and stores nothing; the calls return at once.

/// <summary>
/// 使用统计（替身：不发送任何数据）
/// </summary>
public static class UsageTracker
{
    public static void PostScreenView(DataType type, string category, string action)
    {
    }

    public static void WriteLog(DataType type, string category, string action, int? value)
    {
    }
}
