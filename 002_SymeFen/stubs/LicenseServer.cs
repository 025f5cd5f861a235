// Stand-in for the licence server that registration, registration-code recovery, unregistering and
// the "e-mail in use" check ask. There is no such server here: every request is refused, so no copy
// is ever registered.

/// <summary>
/// 授权服务器（替身：拒绝所有请求）
/// </summary>
public static class LicenseServer
{
    /// <summary>
    /// 注册：返回注册结果，替身总是 -1（注册码来路不正）
    /// </summary>
    public static int Register(string email, string code, bool subscribe)
    {
        return -1;
    }

    /// <summary>
    /// 把注册码发往邮箱：替身总是失败
    /// </summary>
    public static bool SendRegisterCode(string email)
    {
        return false;
    }

    /// <summary>
    /// 解除本机注册：替身总是失败
    /// </summary>
    public static bool Unregister(string email, string code)
    {
        return false;
    }

    /// <summary>
    /// 邮箱是否已被使用：替身不回答，按未使用
    /// </summary>
    public static bool IsEmailInUse(string email)
    {
        return false;
    }
}
