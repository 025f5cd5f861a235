using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using SymeFen;

public partial class AboutForm : BaseForm
{
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern bool ReleaseCapture();
    [DllImport("user32.dll")]
    public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
    /// <summary>
    /// WmSysCommand sent with ScMove + HtCaption (0xF012) makes Windows run its normal title-bar
    /// move loop, so the borderless areas act like a caption.
    /// </summary>
    public const int WmSysCommand = 0x112;
    public const int ScMove = 0xF010;
    public const int HtCaption = 0x0002;

	/// <summary>
	/// The dialog is modal, and the using block disposes it once ShowDialog returns.
	/// </summary>
	public static void ShowAbout(IWin32Window owner)
	{
		using (AboutForm dlgAbout = new AboutForm())
		{
			dlgAbout.ShowDialog(owner);
		}
	}

	public AboutForm()
	{
		InitializeComponent();

        lblProduct.Text = string.Format("{0} v{1}", AppSettings.GetProductName(), AppSettings.GetProductVersion());
        lblCopyRight.Text = string.Format(Localization.GetString("INF_CopyRight", "版权所有 © {0} DalraTra"), DateTime.Now.Year);
		imgLogo.Image = DpiHelper.GetApplicationIcon();

        ShowLicense();
	}

    protected override void OnLoad(EventArgs e)
    {
		base.OnLoad(e);

        // The INI is read only if the file exists, and an empty value leaves the label's current
        // text in place.
        if (File.Exists(AppSettings.GetIniFilePath()))
        {
            string author = IniFile.ReadString(AppSettings.GetIniFilePath(), "Agent", "Author", "");
            if(!string.IsNullOrEmpty(author))
            {
                lblAuthor.Text = author;
            }
            string homepage = IniFile.ReadString(AppSettings.GetIniFilePath(), "Agent", "Homepage", "");
            if(!string.IsNullOrEmpty(homepage))
            {
                lblHomepage.Text = homepage;
            }
            string qqgroup = IniFile.ReadString(AppSettings.GetIniFilePath(), "Agent", "QQGroup", "");
            if(!string.IsNullOrEmpty(qqgroup))
            {
                lblQQGroup.Text = qqgroup;
            }
            string copyright = IniFile.ReadString(AppSettings.GetIniFilePath(), "Agent", "CopyRight", "");
            if(!string.IsNullOrEmpty(copyright))
            {
                lblCopyRight.Text = copyright;
            }
        }
        // Homepage text without "http" loses the hand cursor and underline, but the click handler
        // stays attached.
        if(!lblHomepage.Text.Contains("http"))
        {
            lblHomepage.Cursor = Cursors.Default;
            // Building the font from family and size alone drops the Underline style.
            lblHomepage.Font = new Font(lblHomepage.Font.FontFamily, lblHomepage.Font.Size);
        }
    }

    protected override void OnPrepareLayout()
    {
		base.OnPrepareLayout();
	}

	private void ShowLicense()
    {
		// A registered license with an empty custom ID hides all three license labels.
		if (LicenseManager.IsRegistered() && string.IsNullOrEmpty(LicenseManager.GetUserInfo().GetCustomID()))
		{
			lblTrialHint.Visible = lblRegInfo.Visible = lblUnregister.Visible = false;
			return;
		}

		// The trial hint and the registration pair (info plus unregister link) are shown
		// exclusively: exactly one side is visible.
		lblTrialHint.Visible = !LicenseManager.IsRegistered();
		if (!LicenseManager.IsRegistered())
		{
            lblTrialHint.Text = string.Format(Localization.GetString("INF_TrialHint2", "免费版本：\r\n您总共可以处理[{0}]个视频，\r\n您已处理了[{1}]个"),
                LicenseManager.GetVideoLimit().ToString(), LicenseManager.GetProcessedVideoCount());
        }
		lblRegInfo.Visible = lblUnregister.Visible = LicenseManager.IsRegistered();
		if (LicenseManager.IsRegistered())
		{
			if(!EntryItem.LicenseFlag && (!MediaFileHelper.VerifyFileSignature(512, "$$$") || LicenseManager.IsRegistering()))
			{
				EntryItem.LicenseFlag = true;
			}

			string sExpired;
			// A gap of more than 100 years between the generation year and the deadline year
			// counts as permanent. For example, a deadline 150 years after generation shows the
			// "forever" text, and one 1 year after shows the full date and time.
			if (LicenseManager.GetDeadline().Year - LicenseManager.GetGeneratedTime().Year > 100)
			{
				sExpired = Localization.GetString("INF_ForEver", "永久");
			}
			else
			{
				sExpired = LicenseManager.GetDeadline().ToLongDateString() + " " + LicenseManager.GetDeadline().ToLongTimeString();
			}

			lblRegInfo.Text = string.Format(Localization.GetString("INF_LicenseTo", "许可给：{0}\r\n有效期：{1}"), LicenseManager.GetUserInfo().GetCustomName(), sExpired);
		}
	}

	protected override void OnKeyDown(KeyEventArgs keyEventArgs_0)
	{
		base.OnKeyDown(keyEventArgs_0);

		// Explorer gets the folder in quotes so that paths containing spaces stay one argument.
		if (keyEventArgs_0.KeyCode == Keys.F12)
		{
			MessageHelper.ShowRegCardInfo(LicenseManager.GetLicenseContent());
		}
		else if (keyEventArgs_0.KeyCode == Keys.F9)
		{
            Process.Start("explorer", "\"" + AppSettings.GetAppDirectory() + "\"");
		}
	}

    private void AboutForm_MouseDown(object sender, MouseEventArgs e)
    {
        // Mouse capture must be released first, or the system move loop cannot take the mouse.
        ReleaseCapture();
        SendMessage(this.Handle, WmSysCommand, ScMove + HtCaption, 0);
    }

    private void lblHomepage_Click(object sender, EventArgs e)
    {
        Process.Start("explorer", lblHomepage.Text);
        UsageTracker.WriteLog(DataType.Feature, "About", "Homepage", null);
    }

    private void lblUnregister_Click(object sender, EventArgs e)
    {
        // The question defaults to No (Button2). If unregistering fails, the labels stay as they
        // are and only the message is shown.
        if(MessageHelper.ShowMessage(this, "您确定解除此台电脑的注册信息？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
        {
            return;
        }
        if(LicenseManager.Unregister())
        {
            ShowLicense();
        }
        else
        {
            MessageHelper.ShowInfo(this, Localization.GetString("INF_UnregisterFail", "注册信息解除失败，请联系DalraTra解除或稍后重试。"));
        }
    }
}
