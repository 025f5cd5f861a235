/*
 * Registration dialog: the user enters an e-mail and a registration code, and
 * LicenseManager.RegisterApp checks them. Register stays disabled until both text boxes pass a
 * format check, and both boxes share one TextChanged handler. Buying runs in two ways. A first
 * registration opens a web page. Renewal, or the drop-down menu item, runs a purchase dialog and a
 * payment box, copies the e-mail and code from the returned query string, and registers at once.
 * On success the dialog closes and ActiveSuccess shows the result later on the main form.
 */
using System;
using System.Threading;
using System.Diagnostics;

using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using SymeFen;

/// <summary>
/// 注册界面
/// </summary>
public partial class RegisterForm : BaseForm
{
    #region Public Methods

    public static bool ShowRegisterDialog(IWin32Window owner, bool subscribe = false)
    {
        using (RegisterForm form = new RegisterForm())
        {
            // This must be set before ShowDialog, because OnLoad reads it to choose between the
            // renewal and the first-registration text.
            form._subscribe = subscribe;
            return form.ShowDialog(owner) == DialogResult.OK;
        }
    }

    #endregion

    #region Private Fields

    private bool _subscribe = false;
    private bool _sentMail = false;

    #endregion        

    #region Life Cycle

    public RegisterForm()
    {
        InitializeComponent();

        // The button stays disabled until txtRegCode_TextChanged approves the input, and that
        // handler also runs when OnLoad fills in the saved e-mail and code.
        btnRegister.Enabled = false;

        if (File.Exists(AppSettings.GetSpecialEmailPath()))
        {
            btnDropDown.Visible = false;
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        if (_subscribe)
        {
            btnBuy.Text = "续订";
            btnDropDown.Visible = false;

            // TimeSpan.Days drops the fraction, so a deadline 10.5 days away shows 10. This value
            // is not clamped the way the one in ActiveSuccess is.
            lblTrialHint.Text = string.Format("您的注册码将在{0}天后过期，请及时续订",
                (LicenseManager.GetDeadline() - LicenseManager.GetToday()).Days);
        }
        else
        {
            lblTrialHint.Text = string.Format(Localization.GetString("INF_RegTips", "未注册版本：您总共可以处理[{0}]个视频，您已处理了[{1}]个。\r\n超出部分，请允许在视频右下角显示与产品名称相关的文本水印")
                , LicenseManager.GetVideoLimit().ToString(), LicenseManager.GetProcessedVideoCount());
        }

        // Assigning Text raises TextChanged, so the Register button state is rechecked for these
        // prefilled values.
        txtEmail.Text = LicenseManager.GetUserInfo().GetEmail();
        txtRegCode.Text = LicenseManager.GetUserInfo().GetRegistrationCode();
    }        

    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        this.imgIcon.Image = DpiHelper.GetApplicationIcon();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// 注册成功处理
    /// </summary>
    private void ActiveSuccess()
    {
        //设置注册状态
        AppHost.GetMainForm().UpdateLicenseLabel();

        //提示信息
        string info;
        // Only a renewal that came through the in-app payment says "renewed"; every other case
        // says "activated".
        if (_subscribe && _sentMail)
        {
            info = string.Format("{0}被成功续订，感谢您的支持", AppSettings.GetProductName());
        }
        else if (_subscribe)
        {
            info = string.Format("{0}被成功激活，感谢您的支持", AppSettings.GetProductName());
        }
        else
        {
            info = string.Format("{0}被成功激活，感谢您的支持", AppSettings.GetProductName());
        }

        if (_sentMail)
        {
            info = string.Format("{0}\r\n\r\n您的授权信息已发往[{1}]，请注意查收", info, txtEmail.Text);
        }  

        if (LicenseManager.IsTimeLimited()) 
        {
            // Math.Max clamps a deadline already past to 0 days, so the message never shows a
            // negative count.
            info = string.Format("{0}\r\n\r\n{1}", info, 
                string.Format("您的注册码将在{0}天后过期，请及时续订",  Math.Max(0,
                (LicenseManager.GetDeadline() - LicenseManager.GetToday()).Days)));
        }

        MessageHelper.ShowMessage(AppHost.GetMainForm(), info);
    }

    #endregion

    #region Event Handlers

    private void txtRegCode_TextChanged(object sender, EventArgs e)
    {
        string email = txtEmail.Text.Trim();
        // The e-mail box may hold either an e-mail address or a serial key. Only then is the code
        // tested: it must be exactly 32 characters from 0-9 and A-F. For example, a valid address
        // with a 31-character code leaves the button disabled.
        btnRegister.Enabled = MediaFileHelper.IsEmailAddress(email) || MediaFileHelper.IsSerialKeyFormat(email) ? MediaFileHelper.IsRegexMatch(txtRegCode.Text.Trim(), "^[0-9A-F]{32}$", true) : false;
    }

    private void btnRegCode_Click(object sender, EventArgs e)
    {
        LicenseManager.FindRegisterCode(txtEmail.Text.Trim());
    }

    private void btnBuy_Click(object sender, EventArgs e)
    {
        if (!_subscribe) //首次注册
        {
            Process.Start("explorer", AppSettings.GetFirstRegisterUrl());
        }
        else
        {
            miBuy_Click(miBuy, e);
        }           

        UsageTracker.PostScreenView(DataType.Feature, "Register", "ClickBuy");
    }

    private void btnDropDown_Click(object sender, EventArgs e)
    {            
        // btnBuy.Location is in this form's client coordinates, so PointToScreen converts it, and
        // the menu opens one pixel below the Buy button.
        Point point = this.PointToScreen(btnBuy.Location);
        point.Y += btnBuy.Height + 1;
        pmBuy.Show(point);

        UsageTracker.PostScreenView(DataType.Feature, "Register", "ClickDropListBuy");
    }

    private void miBuy_Click(object sender, EventArgs e)
    {
        string buyUrl;
        if (!PurchaseForm.ShowPurchaseDialog(this, txtEmail.Text, _subscribe, out buyUrl))
        {
            return;
        }

        // buyUrl is the query string that the purchase dialog returns, appended after '?' to the
        // payment callback URL.
        string url = string.Format("{0}?{1}", AppSettings.DesktopFeeCallbackURL, buyUrl);
        if (!PayBox.ShowPayment(this, url))
        {
            return;
        }

        // This is set before registering so that ActiveSuccess adds the note that the license
        // details were e-mailed.
        _sentMail = true;

        // The code and the e-mail are taken from the query string, and each is "" if missing. For
        // example, "mail=x&code=AB12" gives code "AB12" and e-mail "x".
        string idstr = MediaFileHelper.GetRegexGroupValue(buyUrl, "code=([^&]*)", "");
        txtEmail.Text = MediaFileHelper.GetRegexGroupValue(buyUrl, "mail=([^&]*)", "");
        txtRegCode.Text = idstr;

        Thread.Sleep(500);
        // The handler is called directly, so registration runs whether or not the button is
        // enabled.
        btnRegister_Click(btnRegister, EventArgs.Empty);

        UsageTracker.PostScreenView(DataType.Feature, "Register", "ClickBuyMenuItem");
    }

    private void btnRegister_Click(object sender, EventArgs e)
    {
        UsageTracker.PostScreenView(DataType.Feature, "Register", "DoRegister");

        if (LicenseManager.RegisterApp(txtEmail.Text.Trim(), txtRegCode.Text.Trim(), _subscribe))
        {
            // Setting DialogResult closes the modal dialog. ActiveSuccess is queued on the main
            // form, so its message appears after this handler returns and is owned by the main
            // form.
            this.DialogResult = DialogResult.OK;
            AppHost.GetMainForm().BeginInvoke(new MethodInvoker(ActiveSuccess));
            UsageTracker.PostScreenView(DataType.Feature, "Register", "Successful");
        }
        else
        {
            //显示异常信息
            string info = string.Empty;
            // Codes -1 to -4 each have their own message, and any other result falls through to
            // the general message about the e-mail or letter case.
            switch (LicenseManager.GetUserInfo().GetRegisterResult())
            {
                case -1:
                    info = Localization.GetString("INF_InvalidCode", "此注册码来路不正。");
                    break;
                case -2:
                    info = Localization.GetString("INF_DisabledCode", "此注册码已停止使用。");
                    break;
                case -3:
                    info = string.Format(Localization.GetString("INF_MaxDeviceCode", "此注册码已激活了{0}台设备，超过其最大可注册设备个数。"), LicenseManager.GetUserInfo().GetMaxRegisters());
                    break;
                case -4:
                    info = Localization.GetString("INF_ExpiredCode", "此注册码已过期。");
                    break;
                default:
                    info = Localization.GetString("INF_RegisterFail", "此注册码不对劲。\r\n请检测邮件地址是否正确，以及大小写是否一致。");
                    break;
            }

            info = string.Format("{0}\r\n\r\n{1}", info, Localization.GetString("INF_RegCodeTips", "若有疑问，请联系DalraTra。"));

            MessageHelper.ShowMessage(this, info);

            // Focus goes back to the code box so the user can correct it and try again.
            txtRegCode.Focus();

            Trace.WriteLine(string.Format("!!! Register fail, info: {0}", info));

            UsageTracker.PostScreenView(DataType.Feature, "Register", "Failure");
        }
    }

    #endregion
}
