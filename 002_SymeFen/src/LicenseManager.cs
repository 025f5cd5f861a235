/// <summary>
/// 授权：未注册版本可处理 GetVideoLimit() 个视频，超出部分的输出带产品名称的文字水印。
/// 已处理的视频数随设置保存。
/// </summary>
public static class LicenseManager
{
    private const string LicenseSection = "License";

    /// <summary>
    /// 是否已注册。注册要经授权服务器确认，未确认时为未注册
    /// </summary>
    public static bool IsRegistered()
    {
        return false;
    }

    /// <summary>
    /// 未注册版本可处理的视频数
    /// </summary>
    public static int GetVideoLimit()
    {
        return 10;
    }

    /// <summary>
    /// 已处理的视频数
    /// </summary>
    public static int GetProcessedVideoCount()
    {
        return NumberParser.ParseInt(AppSettings.ReadValue(LicenseSection, "Processed"), 0);
    }

    /// <summary>
    /// 处理完一个视频后计数
    /// </summary>
    public static void UpdateUsage()
    {
        AppSettings.WriteValue(LicenseSection, "Processed", (GetProcessedVideoCount() + 1).ToString());
    }

    /// <summary>
    /// 输出是否要加试用水印：未注册（或授权校验未通过）且已用完可处理的数量
    /// </summary>
    public static bool NeedsTrialWatermark()
    {
        return (!IsRegistered() || EntryItem.LicenseFlag) && GetProcessedVideoCount() >= GetVideoLimit();
    }
}
