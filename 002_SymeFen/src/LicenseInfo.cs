/// <summary>
/// 注册信息：邮箱、注册码、最近一次注册的结果、注册码可注册的设备数、授权对象
/// </summary>
public class LicenseInfo
{
    private string email = string.Empty;
    private string registrationCode = string.Empty;
    /// <summary>
    /// Stays 0 until SetRegisterResult stores the server's answer.
    /// </summary>
    private int registerResult;
    private int maxRegisters = 0;

    /// <summary>
    /// Values are stored as given. The field initializers are overwritten, so a null argument stays
    /// null.
    /// </summary>
    public LicenseInfo(string email, string registrationCode)
    {
        this.email = email;
        this.registrationCode = registrationCode;
    }

    public string GetEmail()
    {
        return email;
    }

    public string GetRegistrationCode()
    {
        return registrationCode;
    }

    /// <summary>
    /// 0 成功，-1 来路不正，-2 已停用，-3 超过可注册设备数，-4 已过期
    /// </summary>
    public int GetRegisterResult()
    {
        return registerResult;
    }

    /// <summary>
    /// LicenseManager.RegisterApp sets this right after the license server answers.
    /// </summary>
    public void SetRegisterResult(int value)
    {
        registerResult = value;
    }

    public int GetMaxRegisters()
    {
        return maxRegisters;
    }

    /// <summary>
    /// 授权编号：注册码
    /// </summary>
    public string GetCustomID()
    {
        return registrationCode;
    }

    /// <summary>
    /// 授权对象：邮箱
    /// </summary>
    public string GetCustomName()
    {
        return email;
    }
}
