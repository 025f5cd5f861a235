/*
 * Edits subtitle display settings in a modal dialog. The constructor takes the settings object
 * from AppSettings.GetSubtitleConfig, OnLoad copies its values into the controls through
 * InitValue, and only the OK button copies the control values back into that same object through
 * GetValue; Cancel or closing the window leaves it as loaded. Each checkbox handler enables or
 * disables the controls its option governs, and ShowStyleDialog reports whether the user
 * confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SymeFen;

public partial class SubtitleStyleFrom : BaseForm
{
    /// <summary>
    /// Settings object read by InitValue and written by GetValue; this form writes to it only from
    /// btnOk_Click.
    /// </summary>
    private Subtitle m_Config;

    /// <summary>
    /// Shows the dialog modally over the given owner and returns true only for OK; the using block
    /// disposes the form once it closes.
    /// </summary>
    public static bool ShowStyleDialog(IWin32Window iWin32Window)
    {
        using (SubtitleStyleFrom form = new SubtitleStyleFrom())
        {
            return (form.ShowDialog(iWin32Window) == DialogResult.OK);
        }
    }

    public SubtitleStyleFrom()
    {
        InitializeComponent();
        this.m_Config = AppSettings.GetSubtitleConfig();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // load
        this.InitValue();
    }

    /// <summary>
    /// 初始化控件值。
    /// </summary>
    private void InitValue()
    {
        // 位置
        this.cbPosition.SelectedIndex = (int)this.m_Config.Position;
        // 边距
        this.cbOffset.Checked = this.m_Config.UseOffset;
        // Assigning Checked raises CheckedChanged only when the value changes, and the designer
        // leaves the box unchecked with its controls enabled, so a stored false would leave them
        // enabled without this direct call; the same holds for each handler call below.
        this.cbOffset_CheckedChanged(cbOffset, EventArgs.Empty);
        this.nudOffset.WriteValue((decimal)this.m_Config.Offset);
        // 字幕延迟
        this.nudDelay.WriteValue((decimal)this.m_Config.Delay);
        // 字体
        this.cbFont.Checked = this.m_Config.UseFont;
        this.cbFont_CheckedChanged(cbFont, EventArgs.Empty);
        this.cbFontName.Text = this.m_Config.Font.Name;
        // The stored size is truncated to a whole number, e.g. 12.75 becomes 12, since the size
        // spinner shows no decimal places.
        this.nudFontSize.WriteValue((decimal)(int)this.m_Config.Font.Size);
        this.cbBold.Checked = this.m_Config.Bold;
        this.cbItalic.Checked = this.m_Config.Italic;
        // 颜色
        this.cbFore.Checked = this.m_Config.Fore;
        this.cbFore_CheckedChanged(cbFore, EventArgs.Empty);
        this.nudAlpha.WriteValue((decimal)this.m_Config.ForeAlpha);
        // Colors are kept as names: Color.FromName reads them here and GetValue stores Color.Name
        // back.
        this.cbForeColor.SetSelectedColor(Color.FromName(this.m_Config.ForeColor));
        // 阴影
        this.cbShadow.Checked = this.m_Config.Shadow;
        this.cbShadow_CheckedChanged(cbShadow, EventArgs.Empty);
        this.cbShadowColor.SetSelectedColor(Color.FromName(this.m_Config.ShadowColor));
        this.nudShadowSize.WriteValue((decimal)this.m_Config.ShadowSize);
        // 描边
        this.cbBorder.Checked = this.m_Config.Border;
        this.cbBorder_CheckedChanged(cbBorder, EventArgs.Empty);
        this.cbBorderColor.SetSelectedColor(Color.FromName(this.m_Config.BorderColor));
        this.nudBorderSize.WriteValue((decimal)this.m_Config.BorderSize);
        // 背景
        this.cbBackground.Checked = this.m_Config.Background;
        this.cbBackground_CheckedChanged(cbBackground, EventArgs.Empty);
        this.cbBackColor.SetSelectedColor(Color.FromName(this.m_Config.BackColor));
        this.nudBackAlpha.WriteValue((decimal)this.m_Config.BackAlpha);
    }

    /// <summary>
    /// 从控件获取值。
    /// </summary>
    private void GetValue()
    {
        // 位置
        this.m_Config.Position = (SubtitlePosition)this.cbPosition.SelectedIndex;
        // 边距
        this.m_Config.UseOffset = cbOffset.Checked;
        // The cast truncates toward zero; the offset spinner shows no decimal places.
        this.m_Config.Offset = (int)this.nudOffset.ReadValue();
        // 字幕延迟
        this.m_Config.Delay = (double)this.nudDelay.ReadValue();
        // 字体
        this.m_Config.UseFont = cbFont.Checked;
        // A new Font is built from the chosen family and size only; bold and italic are stored as
        // separate flags, not as a font style.
        this.m_Config.Font = new Font(this.cbFontName.GetFontName(), (float)this.nudFontSize.ReadValue());
        this.m_Config.Bold = this.cbBold.Checked;
        this.m_Config.Italic = this.cbItalic.Checked;
        // 颜色
        this.m_Config.Fore = this.cbFore.Checked;
        this.m_Config.ForeColor = this.cbForeColor.GetSelectedColor().Name;
        this.m_Config.ForeAlpha = (double)this.nudAlpha.ReadValue();
        // 阴影
        this.m_Config.Shadow = this.cbShadow.Checked;
        this.m_Config.ShadowColor = this.cbShadowColor.GetSelectedColor().Name;
        this.m_Config.ShadowSize = (double)this.nudShadowSize.ReadValue();
        // 描边
        this.m_Config.Border = this.cbBorder.Checked;
        this.m_Config.BorderColor = this.cbBorderColor.GetSelectedColor().Name;
        this.m_Config.BorderSize = (double)this.nudBorderSize.ReadValue();
        // 背景
        this.m_Config.Background = this.cbBackground.Checked;
        this.m_Config.BackColor = this.cbBackColor.GetSelectedColor().Name;
        this.m_Config.BackAlpha = (double)this.nudBackAlpha.ReadValue();
    }

    /// <summary>
    /// Copies the controls into the settings object before the modal dialog closes with OK.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        this.GetValue();
        // 设置返回结果
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Restores defaults in the controls only; the settings object changes only if OK follows, so
    /// Cancel after Reset discards them.
    /// </summary>
    private void btnReset_Click(object sender, EventArgs e)
    {
        // 位置
        this.cbPosition.SelectedIndex = 0;
        // 边距
        this.cbOffset.Checked = false;
        this.nudOffset.WriteValue(0);
        // 字幕延迟
        this.nudDelay.WriteValue(0);
        // 字体
        this.cbFont.Checked = false;
        this.cbFontName.Text = "宋体";
        this.nudFontSize.WriteValue(16);
        this.cbBold.Checked = false;
        this.cbItalic.Checked = false;
        // 颜色
        this.cbFore.Checked = false;
        this.cbForeColor.SetSelectedColor(Color.Black);
        this.nudAlpha.WriteValue(1);
        // 阴影
        this.cbShadow.Checked = false;
        this.cbShadowColor.SetSelectedColor(Color.Black);
        this.nudShadowSize.WriteValue(1);
        // 描边
        this.cbBorder.Checked = false;
        this.cbBorderColor.SetSelectedColor(Color.Black);
        this.nudBorderSize.WriteValue(1);
        // 背景
        this.cbBackground.Checked = false;
        // The background defaults to gray, unlike the black text, shadow and border defaults.
        this.cbBackColor.SetSelectedColor(Color.Gray);
        this.nudBackAlpha.WriteValue(1);
    }

    /// <summary>
    /// Keeps the offset spinner enabled only while its option is checked; InitValue calls this
    /// directly to set the starting state.
    /// </summary>
    private void cbOffset_CheckedChanged(object sender, EventArgs e)
    {
        this.nudOffset.Enabled = cbOffset.Checked;
    }

    private void cbFont_CheckedChanged(object sender, EventArgs e)
    {
        // The chained assignment gives the font name box, size label and size spinner the
        // checkbox's state.
        this.cbFontName.Enabled = this.lblFontSize.Enabled = this.nudFontSize.Enabled = cbFont.Checked;
    }

    private void cbFore_CheckedChanged(object sender, EventArgs e)
    {
        this.cbForeColor.Enabled = this.nudAlpha.Enabled = cbFore.Checked;
    }

    private void cbShadow_CheckedChanged(object sender, EventArgs e)
    {
        // Shadow color, depth label and depth spinner follow the shadow checkbox in the same way.
        this.cbShadowColor.Enabled = this.lblShadowSize.Enabled = this.nudShadowSize.Enabled = cbShadow.Checked;
    }

    private void cbBorder_CheckedChanged(object sender, EventArgs e)
    {
        this.cbBorderColor.Enabled = this.lblBorderSize.Enabled = this.nudBorderSize.Enabled = cbBorder.Checked;
    }

    private void cbBackground_CheckedChanged(object sender, EventArgs e)
    {
        this.cbBackColor.Enabled = this.nudBackAlpha.Enabled = cbBackground.Checked;
    }
}
