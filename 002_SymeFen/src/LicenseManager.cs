/*
 * Keeps the registration state for this run and a count of processed videos. The count is stored
 * in the settings under the License section. RegisterApp saves the email and code first and then
 * asks the license server; the registered flag follows only that answer. Unregister clears the
 * flag only when the server agrees. The processed count and the limit decide whether output gets
 * the trial watermark, and the status label and about text are built from the same values.
 */
using System;

/// <summary>
/// 授权：未注册版本可处理 GetVideoLimit() 个视频，超出部分的输出带产品名称的文字水印。
/// 已处理的视频数随设置保存；注册要经授权服务器确认，注册状态只来自服务器的回答。
/// </summary>
public static class LicenseManager
{
    private const string LicenseSection = "License";

    private static bool registered;

    private static DateTime deadline = DateTime.Today;

    private static DateTime generatedTime = DateTime.Today;

    /// <summary>
    /// 是否已注册（本次运行中授权服务器确认过）
    /// </summary>
    public static bool IsRegistered()
    {
        return registered;
    }

    /// <summary>
    /// 是否有正在进行的注册
    /// </summary>
    public static bool IsRegistering()
    {
        return false;
    }

    /// <summary>
    /// 注册码是否有期限
    /// </summary>
    public static bool IsTimeLimited()
    {
        // A gap of at most 100 years between generation and deadline counts as a real expiry, and
        // a larger gap counts as unlimited. Example: with both dates at today the gap is 0, so a
        // registered code counts as time-limited.
        return registered && deadline.Year - generatedTime.Year <= 100;
    }

    /// <summary>
    /// 注册码的到期时间
    /// </summary>
    public static DateTime GetDeadline()
    {
        return deadline;
    }

    /// <summary>
    /// 注册码的生成时间
    /// </summary>
    public static DateTime GetGeneratedTime()
    {
        return generatedTime;
    }

    public static DateTime GetToday()
    {
        return DateTime.Today;
    }

    /// <summary>
    /// 最近输入的注册信息
    /// </summary>
    public static LicenseInfo GetUserInfo()
    {
        if (userInfo == null)
        {
            // Loaded from the settings on first use. Missing values become empty strings, so
            // callers never get null.
            userInfo = new LicenseInfo(AppSettings.ReadValue(LicenseSection, "Email") ?? string.Empty, AppSettings.ReadValue(LicenseSection, "Code") ?? string.Empty);
        }
        return userInfo;
    }

    private static LicenseInfo userInfo;

    /// <summary>
    /// 注册：记下邮箱与注册码，由授权服务器确认
    /// </summary>
    public static bool RegisterApp(string email, string code, bool subscribe)
    {
        AppSettings.WriteValue(LicenseSection, "Email", email);
        AppSettings.WriteValue(LicenseSection, "Code", code);
        // The email and code are saved before the server call, so they are kept even when
        // registration fails.
        userInfo = new LicenseInfo(email, code);
        int result = LicenseServer.Register(email, code, subscribe);
        userInfo.SetRegisterResult(result);
        // Any result other than 0 leaves the application unregistered.
        registered = result == 0;
        return registered;
    }

    /// <summary>
    /// 找回注册码：请授权服务器把注册码发往邮箱
    /// </summary>
    public static void FindRegisterCode(string email)
    {
        if (LicenseServer.SendRegisterCode(email))
        {
            MessageHelper.ShowMessage(AppHost.GetMainForm(), string.Format("注册码已发往[{0}]，请注意查收。", email));
        }
        else
        {
            MessageHelper.ShowWarning(AppHost.GetMainForm(), "找回注册码失败：授权服务器没有回应，请稍后重试。");
        }
    }

    /// <summary>
    /// 解除本机的注册
    /// </summary>
    public static bool Unregister()
    {
        // Local state is cleared only after the server confirms. A false answer keeps the current
        // registration.
        if (!LicenseServer.Unregister(GetUserInfo().GetEmail(), GetUserInfo().GetRegistrationCode()))
        {
            return false;
        }
        registered = false;
        return true;
    }

    /// <summary>
    /// 邮箱是否已被注册使用
    /// </summary>
    public static bool smethod_39(string email)
    {
        return LicenseServer.IsEmailInUse(email);
    }

    /// <summary>
    /// 购买请求中的订单码：由邮箱、时长与产品生成，由授权服务器在支付后发给用户
    /// </summary>
    public static string smethod_34(string email, int durationCode)
    {
        // The three values are joined with '|' before hashing, so the same email and duration
        // always give the same code.
        return MediaFileHelper.ComputeStringMd5(string.Format("{0}|{1}|{2}", AppSettings.smethod_2(), email, durationCode)).ToUpper();
    }

    /// <summary>
    /// 授权内容（关于窗口中按 F12 显示）
    /// </summary>
    public static string GetLicenseContent()
    {
        if (!registered)
        {
            return string.Format("未注册版本\r\n可处理视频：{0}个\r\n已处理视频：{1}个", GetVideoLimit(), GetProcessedVideoCount());
        }
        return string.Format("许可给：{0}\r\n注册码：{1}\r\n有效期：{2:D}", GetUserInfo().GetCustomName(), GetUserInfo().GetCustomID(), deadline);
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
        // A missing or unreadable stored value counts as 0.
        return NumberParser.ParseInt(AppSettings.ReadValue(LicenseSection, "Processed"), 0);
    }

    /// <summary>
    /// 处理完一个视频后计数
    /// </summary>
    public static void UpdateUsage()
    {
        // Reads the stored count, adds one and writes it back.
        AppSettings.WriteValue(LicenseSection, "Processed", (GetProcessedVideoCount() + 1).ToString());
    }

    /// <summary>
    /// 输出是否要加试用水印：未注册（或授权校验未通过）且已用完可处理的数量；started 为已开始、尚未计数的视频
    /// </summary>
    public static bool NeedsTrialWatermark(int started = 0)
    {
        // With the limit of 10 and 9 videos processed, started 0 gives 9 < 10 and no watermark,
        // while started 1 gives 10 and a watermark. EntryItem.LicenseFlag makes the count check
        // apply even when registered.
        return (!IsRegistered() || EntryItem.LicenseFlag) && GetProcessedVideoCount() + started >= GetVideoLimit();
    }
}
