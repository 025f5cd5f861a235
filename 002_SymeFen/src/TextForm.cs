/*
 * Shows a modal dialog that edits one SymeFen.Text overlay setting in place. EditText creates the
 * form, gives it the setting object, shows it and reports whether the user confirmed. On load,
 * LoadSettings copies every field into the controls and calls each checkbox's handler right after
 * setting it, so dependent controls start enabled or disabled correctly. On OK, FillText writes
 * the controls back into the same object. The preview link fills a fresh Text instead, so
 * previewing never changes the setting being edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Management;
using SymeFen;

public class TextForm : BaseForm
{
	/// <summary>
	/// The object being edited. It must be assigned before the form loads, because LoadSettings
	/// dereferences it, and SaveSettings overwrites its fields directly rather than working on a
	/// copy.
	/// </summary>
	private SymeFen.Text textSetting;
	/// <summary>
	/// The components container owns the ToolTip, so disposing it here releases the tooltip along
	/// with the form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
    /// <summary>
    /// Numeric ranges are set here as decimals built from {low, mid, high, flags}, where flags
    /// 65536 means one decimal place. For example, {1,0,0,65536} is 0.1 and {10,0,0,65536} is 1.0,
    /// so the alpha boxes step by 0.1 from 0.1 to 1.0.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.cbBackStyle = new System.Windows.Forms.ComboBox();
        this.cbDirection = new System.Windows.Forms.ComboBox();
        this.cbPosition = new System.Windows.Forms.ComboBox();
        this.nudLineSpace = new WheelNumericUpDown();
        this.lblLineSpace = new TextLabel();
        this.lblBackAlpha = new TextLabel();
        this.nudBackAlpha = new WheelNumericUpDown();
        this.lblBackStyle = new TextLabel();
        this.nudShadowSize = new WheelNumericUpDown();
        this.lblShadowSize = new TextLabel();
        this.nudBorderSize = new WheelNumericUpDown();
        this.lblBorderSize = new TextLabel();
        this.nudInterval = new WheelNumericUpDown();
        this.cbBackColor = new ColorComboBox();
        this.cbBackground = new DpiCheckBox();
        this.nudDuration = new WheelNumericUpDown();
        this.lblDuration = new TextLabel();
        this.nudDelayStart = new WheelNumericUpDown();
        this.lblInterval = new TextLabel();
        this.cbDelayShow = new DpiCheckBox();
        this.nudOffsetY = new WheelNumericUpDown();
        this.lblOffsetY = new TextLabel();
        this.nudSpeed = new WheelNumericUpDown();
        this.lblSpeed = new TextLabel();
        this.cbScroll = new DpiCheckBox();
        this.cbBorderColor = new ColorComboBox();
        this.cbBorder = new DpiCheckBox();
        this.cbShadowColor = new ColorComboBox();
        this.cbShadow = new DpiCheckBox();
        this.nudOffsetX = new WheelNumericUpDown();
        this.lblOffsetX = new TextLabel();
        this.lblPosition = new TextLabel();
        this.cbForeColor = new ColorComboBox();
        this.cbFore = new DpiCheckBox();
        this.nudFontSize = new WheelNumericUpDown();
        this.lblFontSize = new TextLabel();
        this.cbFontName = new FontComboBox();
        this.cbFont = new DpiCheckBox();
        this.txtContent = new NumericTextBox();
        this.lblRFPreview = new TextLabel();
        this.txtBrokenChars = new System.Windows.Forms.TextBox();
        this.lblBrokenChars = new TextLabel();
        this.cbBrokenTitle = new DpiCheckBox();
        this.rbTextMode = new DpiRadioButton();
        this.rbTitleMode = new DpiRadioButton();
        this.cbIncludeChars = new DpiCheckBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.imgLineShowTips = new System.Windows.Forms.PictureBox();
        this.imgXY = new System.Windows.Forms.PictureBox();
        this.imgFontSize = new System.Windows.Forms.PictureBox();
        this.imgAroundText = new System.Windows.Forms.PictureBox();
        this.lblDeleteChars = new TextLabel();
        this.lblAlpha = new TextLabel();
        this.nudAlpha = new WheelNumericUpDown();
        this.cbLineShow = new DpiCheckBox();
        this.cbDelayLoop = new DpiCheckBox();
        this.txtDeleteChars = new System.Windows.Forms.TextBox();
        this.cbAroundText = new DpiCheckBox();
        this.cbDeletePosition = new System.Windows.Forms.ComboBox();
        ((System.ComponentModel.ISupportInitialize)(this.nudLineSpace)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBackAlpha)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDuration)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDelayStart)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffsetY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffsetX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgLineShowTips)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgXY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgFontSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgAroundText)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.Location = new System.Drawing.Point(395, 302);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 38;
        this.btnOk.Text = "确定";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(476, 302);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 39;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // cbBackStyle
        // 
        this.cbBackStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBackStyle.FormattingEnabled = true;
        this.cbBackStyle.Items.AddRange(new object[] {
            "默认",
            "填充"});
        this.cbBackStyle.Location = new System.Drawing.Point(215, 215);
        this.cbBackStyle.Name = "cbBackStyle";
        this.cbBackStyle.Size = new System.Drawing.Size(49, 22);
        this.cbBackStyle.TabIndex = 26;
        this.cbBackStyle.SelectedIndexChanged += new System.EventHandler(this.cbBackStyle_SelectedIndexChanged);
        // 
        // cbDirection
        // 
        this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbDirection.FormattingEnabled = true;
        this.cbDirection.ItemHeight = 14;
        this.cbDirection.Items.AddRange(new object[] {
            "向左",
            "向右",
            "向上",
            "向下"});
        this.cbDirection.Location = new System.Drawing.Point(71, 241);
        this.cbDirection.Name = "cbDirection";
        this.cbDirection.Size = new System.Drawing.Size(72, 22);
        this.cbDirection.TabIndex = 30;
        // 
        // cbPosition
        // 
        this.cbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbPosition.FormattingEnabled = true;
        this.cbPosition.Items.AddRange(new object[] {
            "左上",
            "上边",
            "右上",
            "左边",
            "中间",
            "右边",
            "左下",
            "下边",
            "右下"});
        this.cbPosition.Location = new System.Drawing.Point(71, 137);
        this.cbPosition.Name = "cbPosition";
        this.cbPosition.Size = new System.Drawing.Size(72, 22);
        this.cbPosition.TabIndex = 8;
        // 
        // nudLineSpace
        // 
        this.nudLineSpace.Location = new System.Drawing.Point(502, 137);
        this.nudLineSpace.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
        this.nudLineSpace.Name = "nudLineSpace";
        this.nudLineSpace.Size = new System.Drawing.Size(49, 22);
        this.nudLineSpace.TabIndex = 11;
        this.nudLineSpace.WriteValue(new decimal(new int[] {
            0,
            0,
            0,
            0}));
        // 
        // lblLineSpace
        // 
        this.lblLineSpace.AutoSize = true;
        this.lblLineSpace.Location = new System.Drawing.Point(459, 141);
        this.lblLineSpace.Name = "lblLineSpace";
        this.lblLineSpace.Size = new System.Drawing.Size(43, 14);
        this.lblLineSpace.TabIndex = 126;
        this.lblLineSpace.Text = "行距：";
        // 
        // lblBackAlpha
        // 
        this.lblBackAlpha.AutoSize = true;
        this.lblBackAlpha.Location = new System.Drawing.Point(303, 219);
        this.lblBackAlpha.Name = "lblBackAlpha";
        this.lblBackAlpha.Size = new System.Drawing.Size(55, 14);
        this.lblBackAlpha.TabIndex = 124;
        this.lblBackAlpha.Text = "透明度：";
        // 
        // nudBackAlpha
        // 
        this.nudBackAlpha.DecimalPlaces = 1;
        this.nudBackAlpha.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudBackAlpha.Location = new System.Drawing.Point(358, 215);
        this.nudBackAlpha.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudBackAlpha.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudBackAlpha.Name = "nudBackAlpha";
        this.nudBackAlpha.Size = new System.Drawing.Size(49, 22);
        this.nudBackAlpha.TabIndex = 27;
        this.nudBackAlpha.WriteValue(new decimal(new int[] {
            10,
            0,
            0,
            65536}));
        // 
        // lblBackStyle
        // 
        this.lblBackStyle.AutoSize = true;
        this.lblBackStyle.Location = new System.Drawing.Point(172, 219);
        this.lblBackStyle.Name = "lblBackStyle";
        this.lblBackStyle.Size = new System.Drawing.Size(43, 14);
        this.lblBackStyle.TabIndex = 122;
        this.lblBackStyle.Text = "样式：";
        // 
        // nudShadowSize
        // 
        this.nudShadowSize.Location = new System.Drawing.Point(215, 189);
        this.nudShadowSize.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
        this.nudShadowSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudShadowSize.Name = "nudShadowSize";
        this.nudShadowSize.Size = new System.Drawing.Size(49, 22);
        this.nudShadowSize.TabIndex = 20;
        this.nudShadowSize.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
        // 
        // lblShadowSize
        // 
        this.lblShadowSize.AutoSize = true;
        this.lblShadowSize.Location = new System.Drawing.Point(172, 193);
        this.lblShadowSize.Name = "lblShadowSize";
        this.lblShadowSize.Size = new System.Drawing.Size(43, 14);
        this.lblShadowSize.TabIndex = 120;
        this.lblShadowSize.Text = "深度：";
        // 
        // nudBorderSize
        // 
        this.nudBorderSize.Location = new System.Drawing.Point(502, 189);
        this.nudBorderSize.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
        this.nudBorderSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudBorderSize.Name = "nudBorderSize";
        this.nudBorderSize.Size = new System.Drawing.Size(49, 22);
        this.nudBorderSize.TabIndex = 23;
        this.nudBorderSize.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
        // 
        // lblBorderSize
        // 
        this.lblBorderSize.AutoSize = true;
        this.lblBorderSize.Location = new System.Drawing.Point(459, 193);
        this.lblBorderSize.Name = "lblBorderSize";
        this.lblBorderSize.Size = new System.Drawing.Size(43, 14);
        this.lblBorderSize.TabIndex = 119;
        this.lblBorderSize.Text = "宽度：";
        // 
        // nudInterval
        // 
        this.nudInterval.DecimalPlaces = 1;
        this.nudInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudInterval.Location = new System.Drawing.Point(215, 267);
        this.nudInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
        this.nudInterval.Name = "nudInterval";
        this.nudInterval.Size = new System.Drawing.Size(49, 22);
        this.nudInterval.TabIndex = 34;
        this.nudInterval.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
        // 
        // cbBackColor
        // 
        this.cbBackColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBackColor.FormattingEnabled = true;
        this.cbBackColor.ItemHeight = 16;
        this.cbBackColor.Location = new System.Drawing.Point(71, 215);
        this.cbBackColor.Name = "cbBackColor";
        this.cbBackColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbBackColor.Size = new System.Drawing.Size(72, 22);
        this.cbBackColor.TabIndex = 25;
        // 
        // cbBackground
        // 
        this.cbBackground.AutoSize = true;
        this.cbBackground.Location = new System.Drawing.Point(12, 217);
        this.cbBackground.Name = "cbBackground";
        this.cbBackground.Size = new System.Drawing.Size(62, 18);
        this.cbBackground.TabIndex = 24;
        this.cbBackground.Text = "背景：";
        this.cbBackground.UseVisualStyleBackColor = true;
        this.cbBackground.CheckedChanged += new System.EventHandler(this.cbBackground_CheckedChanged);
        // 
        // nudDuration
        // 
        this.nudDuration.DecimalPlaces = 1;
        this.nudDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudDuration.Location = new System.Drawing.Point(358, 267);
        this.nudDuration.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
        this.nudDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudDuration.Name = "nudDuration";
        this.nudDuration.Size = new System.Drawing.Size(49, 22);
        this.nudDuration.TabIndex = 35;
        this.nudDuration.WriteValue(new decimal(new int[] {
            3,
            0,
            0,
            0}));
        // 
        // lblDuration
        // 
        this.lblDuration.AutoSize = true;
        this.lblDuration.Location = new System.Drawing.Point(315, 271);
        this.lblDuration.Name = "lblDuration";
        this.lblDuration.Size = new System.Drawing.Size(115, 14);
        this.lblDuration.TabIndex = 112;
        this.lblDuration.Text = "持续：               秒";
        // 
        // nudDelayStart
        // 
        this.nudDelayStart.DecimalPlaces = 1;
        this.nudDelayStart.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudDelayStart.Location = new System.Drawing.Point(71, 267);
        this.nudDelayStart.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
        this.nudDelayStart.Name = "nudDelayStart";
        this.nudDelayStart.Size = new System.Drawing.Size(48, 22);
        this.nudDelayStart.TabIndex = 33;
        this.nudDelayStart.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
        // 
        // lblInterval
        // 
        this.lblInterval.AutoSize = true;
        this.lblInterval.Location = new System.Drawing.Point(172, 271);
        this.lblInterval.Name = "lblInterval";
        this.lblInterval.Size = new System.Drawing.Size(115, 14);
        this.lblInterval.TabIndex = 110;
        this.lblInterval.Text = "间隔：               秒";
        // 
        // cbDelayShow
        // 
        this.cbDelayShow.AutoSize = true;
        this.cbDelayShow.Location = new System.Drawing.Point(12, 269);
        this.cbDelayShow.Name = "cbDelayShow";
        this.cbDelayShow.Size = new System.Drawing.Size(134, 18);
        this.cbDelayShow.TabIndex = 32;
        this.cbDelayShow.Text = "延时：               秒";
        this.cbDelayShow.UseVisualStyleBackColor = true;
        this.cbDelayShow.CheckedChanged += new System.EventHandler(this.cbDelayShow_CheckedChanged);
        // 
        // nudOffsetY
        // 
        this.nudOffsetY.Location = new System.Drawing.Point(358, 137);
        this.nudOffsetY.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
        this.nudOffsetY.Name = "nudOffsetY";
        this.nudOffsetY.Size = new System.Drawing.Size(49, 22);
        this.nudOffsetY.TabIndex = 10;
        this.nudOffsetY.WriteValue(new decimal(new int[] {
            6,
            0,
            0,
            0}));
        // 
        // lblOffsetY
        // 
        this.lblOffsetY.AutoSize = true;
        this.lblOffsetY.Location = new System.Drawing.Point(307, 141);
        this.lblOffsetY.Name = "lblOffsetY";
        this.lblOffsetY.Size = new System.Drawing.Size(51, 14);
        this.lblOffsetY.TabIndex = 107;
        this.lblOffsetY.Text = "Y边距：";
        // 
        // nudSpeed
        // 
        this.nudSpeed.DecimalPlaces = 1;
        this.nudSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudSpeed.Location = new System.Drawing.Point(215, 241);
        this.nudSpeed.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
        this.nudSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudSpeed.Name = "nudSpeed";
        this.nudSpeed.Size = new System.Drawing.Size(49, 22);
        this.nudSpeed.TabIndex = 31;
        this.nudSpeed.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            0}));
        // 
        // lblSpeed
        // 
        this.lblSpeed.AutoSize = true;
        this.lblSpeed.Location = new System.Drawing.Point(172, 245);
        this.lblSpeed.Name = "lblSpeed";
        this.lblSpeed.Size = new System.Drawing.Size(43, 14);
        this.lblSpeed.TabIndex = 105;
        this.lblSpeed.Text = "速度：";
        // 
        // cbScroll
        // 
        this.cbScroll.AutoSize = true;
        this.cbScroll.Location = new System.Drawing.Point(12, 243);
        this.cbScroll.Name = "cbScroll";
        this.cbScroll.Size = new System.Drawing.Size(62, 18);
        this.cbScroll.TabIndex = 29;
        this.cbScroll.Text = "滚动：";
        this.cbScroll.UseVisualStyleBackColor = true;
        this.cbScroll.CheckedChanged += new System.EventHandler(this.cbScroll_CheckedChanged);
        // 
        // cbBorderColor
        // 
        this.cbBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBorderColor.FormattingEnabled = true;
        this.cbBorderColor.ItemHeight = 16;
        this.cbBorderColor.Location = new System.Drawing.Point(358, 189);
        this.cbBorderColor.Name = "cbBorderColor";
        this.cbBorderColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbBorderColor.Size = new System.Drawing.Size(72, 22);
        this.cbBorderColor.TabIndex = 22;
        // 
        // cbBorder
        // 
        this.cbBorder.AutoSize = true;
        this.cbBorder.Location = new System.Drawing.Point(299, 191);
        this.cbBorder.Name = "cbBorder";
        this.cbBorder.Size = new System.Drawing.Size(62, 18);
        this.cbBorder.TabIndex = 21;
        this.cbBorder.Text = "描边：";
        this.cbBorder.UseVisualStyleBackColor = true;
        this.cbBorder.CheckedChanged += new System.EventHandler(this.cbBorder_CheckedChanged);
        // 
        // cbShadowColor
        // 
        this.cbShadowColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbShadowColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbShadowColor.FormattingEnabled = true;
        this.cbShadowColor.ItemHeight = 16;
        this.cbShadowColor.Location = new System.Drawing.Point(71, 189);
        this.cbShadowColor.Name = "cbShadowColor";
        this.cbShadowColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbShadowColor.Size = new System.Drawing.Size(72, 22);
        this.cbShadowColor.TabIndex = 19;
        // 
        // cbShadow
        // 
        this.cbShadow.AutoSize = true;
        this.cbShadow.Location = new System.Drawing.Point(12, 191);
        this.cbShadow.Name = "cbShadow";
        this.cbShadow.Size = new System.Drawing.Size(62, 18);
        this.cbShadow.TabIndex = 18;
        this.cbShadow.Text = "阴影：";
        this.cbShadow.UseVisualStyleBackColor = true;
        this.cbShadow.CheckedChanged += new System.EventHandler(this.cbShadow_CheckedChanged);
        // 
        // nudOffsetX
        // 
        this.nudOffsetX.Location = new System.Drawing.Point(215, 137);
        this.nudOffsetX.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
        this.nudOffsetX.Name = "nudOffsetX";
        this.nudOffsetX.Size = new System.Drawing.Size(49, 22);
        this.nudOffsetX.TabIndex = 9;
        this.nudOffsetX.WriteValue(new decimal(new int[] {
            6,
            0,
            0,
            0}));
        // 
        // lblOffsetX
        // 
        this.lblOffsetX.AutoSize = true;
        this.lblOffsetX.Location = new System.Drawing.Point(165, 141);
        this.lblOffsetX.Name = "lblOffsetX";
        this.lblOffsetX.Size = new System.Drawing.Size(50, 14);
        this.lblOffsetX.TabIndex = 93;
        this.lblOffsetX.Text = "X边距：";
        // 
        // lblPosition
        // 
        this.lblPosition.AutoSize = true;
        this.lblPosition.Location = new System.Drawing.Point(28, 141);
        this.lblPosition.Name = "lblPosition";
        this.lblPosition.Size = new System.Drawing.Size(43, 14);
        this.lblPosition.TabIndex = 89;
        this.lblPosition.Text = "位置：";
        // 
        // cbForeColor
        // 
        this.cbForeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbForeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbForeColor.FormattingEnabled = true;
        this.cbForeColor.ItemHeight = 16;
        this.cbForeColor.Location = new System.Drawing.Point(358, 163);
        this.cbForeColor.Name = "cbForeColor";
        this.cbForeColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbForeColor.Size = new System.Drawing.Size(72, 22);
        this.cbForeColor.TabIndex = 16;
        // 
        // cbFore
        // 
        this.cbFore.AutoSize = true;
        this.cbFore.Location = new System.Drawing.Point(299, 165);
        this.cbFore.Name = "cbFore";
        this.cbFore.Size = new System.Drawing.Size(62, 18);
        this.cbFore.TabIndex = 15;
        this.cbFore.Text = "颜色：";
        this.cbFore.CheckedChanged += new System.EventHandler(this.cbFore_CheckedChanged);
        // 
        // nudFontSize
        // 
        this.nudFontSize.Location = new System.Drawing.Point(215, 163);
        this.nudFontSize.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
        this.nudFontSize.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
        this.nudFontSize.Name = "nudFontSize";
        this.nudFontSize.Size = new System.Drawing.Size(49, 22);
        this.nudFontSize.TabIndex = 14;
        this.nudFontSize.WriteValue(new decimal(new int[] {
            32,
            0,
            0,
            0}));
        // 
        // lblFontSize
        // 
        this.lblFontSize.AutoSize = true;
        this.lblFontSize.Location = new System.Drawing.Point(172, 167);
        this.lblFontSize.Name = "lblFontSize";
        this.lblFontSize.Size = new System.Drawing.Size(43, 14);
        this.lblFontSize.TabIndex = 85;
        this.lblFontSize.Text = "字号：";
        // 
        // cbFontName
        // 
        this.cbFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbFontName.FormattingEnabled = true;
        this.cbFontName.ItemHeight = 16;
        this.cbFontName.Location = new System.Drawing.Point(71, 163);
        this.cbFontName.Name = "cbFontName";
        this.cbFontName.SetPreviewFonts(true);
        this.cbFontName.Size = new System.Drawing.Size(72, 22);
        this.cbFontName.TabIndex = 13;
        // 
        // cbFont
        // 
        this.cbFont.AutoSize = true;
        this.cbFont.Location = new System.Drawing.Point(12, 165);
        this.cbFont.Name = "cbFont";
        this.cbFont.Size = new System.Drawing.Size(62, 18);
        this.cbFont.TabIndex = 12;
        this.cbFont.Text = "字体：";
        this.cbFont.CheckedChanged += new System.EventHandler(this.cbFont_CheckedChanged);
        // 
        // txtContent
        // 
        this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtContent.Location = new System.Drawing.Point(31, 80);
        this.txtContent.Multiline = true;
        this.txtContent.Name = "txtContent";
        this.txtContent.SetHint("请在此输入文本...");
        this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtContent.Size = new System.Drawing.Size(520, 49);
        this.txtContent.TabIndex = 7;
        this.txtContent.Enter += new System.EventHandler(this.txtContent_Enter);
        this.txtContent.Leave += new System.EventHandler(this.txtContent_Leave);
        // 
        // lblRFPreview
        // 
        this.lblRFPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblRFPreview.AutoSize = true;
        this.lblRFPreview.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lblRFPreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lblRFPreview.ForeColor = System.Drawing.Color.DodgerBlue;
        this.lblRFPreview.Location = new System.Drawing.Point(12, 306);
        this.lblRFPreview.Name = "lblRFPreview";
        this.lblRFPreview.Size = new System.Drawing.Size(31, 14);
        this.lblRFPreview.TabIndex = 40;
        this.lblRFPreview.Tag = "9";
        this.lblRFPreview.Text = "预览";
        this.lblRFPreview.Click += new System.EventHandler(this.lblRFPreview_Click);
        // 
        // txtBrokenChars
        // 
        this.txtBrokenChars.Location = new System.Drawing.Point(215, 32);
        this.txtBrokenChars.MaxLength = 9;
        this.txtBrokenChars.Name = "txtBrokenChars";
        this.txtBrokenChars.Size = new System.Drawing.Size(78, 22);
        this.txtBrokenChars.TabIndex = 2;
        this.txtBrokenChars.Text = "，。；：？！";
        // 
        // lblBrokenChars
        // 
        this.lblBrokenChars.AutoSize = true;
        this.lblBrokenChars.Location = new System.Drawing.Point(172, 36);
        this.lblBrokenChars.Name = "lblBrokenChars";
        this.lblBrokenChars.Size = new System.Drawing.Size(43, 14);
        this.lblBrokenChars.TabIndex = 135;
        this.lblBrokenChars.Text = "符号：";
        // 
        // cbBrokenTitle
        // 
        this.cbBrokenTitle.AutoSize = true;
        this.cbBrokenTitle.Checked = true;
        this.cbBrokenTitle.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbBrokenTitle.Location = new System.Drawing.Point(31, 34);
        this.cbBrokenTitle.Name = "cbBrokenTitle";
        this.cbBrokenTitle.Size = new System.Drawing.Size(122, 18);
        this.cbBrokenTitle.TabIndex = 1;
        this.cbBrokenTitle.Text = "以标点符号做断行";
        this.cbBrokenTitle.CheckedChanged += new System.EventHandler(this.cbBrokenTitle_CheckedChanged);
        // 
        // rbTextMode
        // 
        this.rbTextMode.AutoSize = true;
        this.rbTextMode.Location = new System.Drawing.Point(12, 58);
        this.rbTextMode.Name = "rbTextMode";
        this.rbTextMode.Size = new System.Drawing.Size(73, 18);
        this.rbTextMode.TabIndex = 6;
        this.rbTextMode.Text = "文本模式";
        this.rbTextMode.UseVisualStyleBackColor = true;
        this.rbTextMode.CheckedChanged += new System.EventHandler(this.rbTextMode_CheckedChanged);
        // 
        // rbTitleMode
        // 
        this.rbTitleMode.AutoSize = true;
        this.rbTitleMode.Checked = true;
        this.rbTitleMode.Location = new System.Drawing.Point(12, 12);
        this.rbTitleMode.Name = "rbTitleMode";
        this.rbTitleMode.Size = new System.Drawing.Size(85, 18);
        this.rbTitleMode.TabIndex = 0;
        this.rbTitleMode.TabStop = true;
        this.rbTitleMode.Text = "文件名模式";
        this.rbTitleMode.UseVisualStyleBackColor = true;
        this.rbTitleMode.CheckedChanged += new System.EventHandler(this.rbTitleMode_CheckedChanged);
        // 
        // cbIncludeChars
        // 
        this.cbIncludeChars.AutoSize = true;
        this.cbIncludeChars.Location = new System.Drawing.Point(299, 34);
        this.cbIncludeChars.Name = "cbIncludeChars";
        this.cbIncludeChars.Size = new System.Drawing.Size(98, 18);
        this.cbIncludeChars.TabIndex = 3;
        this.cbIncludeChars.Text = "包括标点符号";
        // 
        // imgLineShowTips
        // 
        this.imgLineShowTips.Image = global::ImageResources.GetHelp();
        this.imgLineShowTips.Location = new System.Drawing.Point(543, 270);
        this.imgLineShowTips.Name = "imgLineShowTips";
        this.imgLineShowTips.Size = new System.Drawing.Size(16, 16);
        this.imgLineShowTips.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgLineShowTips.TabIndex = 139;
        this.imgLineShowTips.TabStop = false;
        this.toolTip.SetToolTip(this.imgLineShowTips, "行显：多段文本，按设定的时间逐行显示\r\n循环：文本是否循环显示。\r\n若不勾选，非单行显示一遍结束，单行则显示完毕后结束");
        // 
        // imgXY
        // 
        this.imgXY.Image = global::ImageResources.GetHelp();
        this.imgXY.Location = new System.Drawing.Point(413, 139);
        this.imgXY.Name = "imgXY";
        this.imgXY.Size = new System.Drawing.Size(16, 16);
        this.imgXY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgXY.TabIndex = 140;
        this.imgXY.TabStop = false;
        this.toolTip.SetToolTip(this.imgXY, "X距对上边、中间、下边不起作用\r\nY距对左边、中间、右边不起作用");
        // 
        // imgFontSize
        // 
        this.imgFontSize.Image = global::ImageResources.GetHelp();
        this.imgFontSize.Location = new System.Drawing.Point(270, 167);
        this.imgFontSize.Name = "imgFontSize";
        this.imgFontSize.Size = new System.Drawing.Size(16, 16);
        this.imgFontSize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgFontSize.TabIndex = 144;
        this.imgFontSize.TabStop = false;
        this.toolTip.SetToolTip(this.imgFontSize, "中文字号不要超过60为宜，否则可能生成失败。\r\n设置之后点击预览看看，能预览即可以成功生成");
        // 
        // imgAroundText
        // 
        this.imgAroundText.Image = global::ImageResources.GetHelp();
        this.imgAroundText.Location = new System.Drawing.Point(543, 218);
        this.imgAroundText.Name = "imgAroundText";
        this.imgAroundText.Size = new System.Drawing.Size(16, 16);
        this.imgAroundText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgAroundText.TabIndex = 145;
        this.imgAroundText.TabStop = false;
        this.toolTip.SetToolTip(this.imgAroundText, "样式[填充]模式下，使背景条适合文本宽度\r\n提示：若设置文本滚动，此选项将不起作用\r\n滚动为向上或者向下，样式[填充]不起作用");
        // 
        // lblDeleteChars
        // 
        this.lblDeleteChars.AutoSize = true;
        this.lblDeleteChars.Location = new System.Drawing.Point(405, 35);
        this.lblDeleteChars.Name = "lblDeleteChars";
        this.lblDeleteChars.Size = new System.Drawing.Size(155, 14);
        this.lblDeleteChars.TabIndex = 400;
        this.lblDeleteChars.Text = "删除       及之            内容";
        this.toolTip.SetToolTip(this.lblDeleteChars, "删除文件名中指定字符之前或其后的内容，比如：及之前字串");
        // 
        // lblAlpha
        // 
        this.lblAlpha.AutoSize = true;
        this.lblAlpha.Location = new System.Drawing.Point(447, 167);
        this.lblAlpha.Name = "lblAlpha";
        this.lblAlpha.Size = new System.Drawing.Size(55, 14);
        this.lblAlpha.TabIndex = 138;
        this.lblAlpha.Text = "透明度：";
        // 
        // nudAlpha
        // 
        this.nudAlpha.DecimalPlaces = 1;
        this.nudAlpha.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudAlpha.Location = new System.Drawing.Point(502, 163);
        this.nudAlpha.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.nudAlpha.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudAlpha.Name = "nudAlpha";
        this.nudAlpha.Size = new System.Drawing.Size(49, 22);
        this.nudAlpha.TabIndex = 17;
        this.nudAlpha.WriteValue(new decimal(new int[] {
            10,
            0,
            0,
            65536}));
        // 
        // cbLineShow
        // 
        this.cbLineShow.AutoSize = true;
        this.cbLineShow.Checked = true;
        this.cbLineShow.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbLineShow.Location = new System.Drawing.Point(443, 269);
        this.cbLineShow.Name = "cbLineShow";
        this.cbLineShow.Size = new System.Drawing.Size(50, 18);
        this.cbLineShow.TabIndex = 36;
        this.cbLineShow.Text = "行显";
        this.cbLineShow.UseVisualStyleBackColor = true;
        // 
        // cbDelayLoop
        // 
        this.cbDelayLoop.AutoSize = true;
        this.cbDelayLoop.Checked = true;
        this.cbDelayLoop.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbDelayLoop.Location = new System.Drawing.Point(493, 269);
        this.cbDelayLoop.Name = "cbDelayLoop";
        this.cbDelayLoop.Size = new System.Drawing.Size(50, 18);
        this.cbDelayLoop.TabIndex = 37;
        this.cbDelayLoop.Text = "循环";
        this.cbDelayLoop.UseVisualStyleBackColor = true;
        // 
        // txtDeleteChars
        // 
        this.txtDeleteChars.Location = new System.Drawing.Point(437, 32);
        this.txtDeleteChars.MaxLength = 4;
        this.txtDeleteChars.Name = "txtDeleteChars";
        this.txtDeleteChars.Size = new System.Drawing.Size(19, 22);
        this.txtDeleteChars.TabIndex = 4;
        // 
        // cbAroundText
        // 
        this.cbAroundText.AutoSize = true;
        this.cbAroundText.Location = new System.Drawing.Point(443, 217);
        this.cbAroundText.Name = "cbAroundText";
        this.cbAroundText.Size = new System.Drawing.Size(98, 18);
        this.cbAroundText.TabIndex = 28;
        this.cbAroundText.Text = "贴合文本宽度";
        this.cbAroundText.UseVisualStyleBackColor = true;
        // 
        // cbDeletePosition
        // 
        this.cbDeletePosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbDeletePosition.FormattingEnabled = true;
        this.cbDeletePosition.Items.AddRange(new object[] {
            "前",
            "后"});
        this.cbDeletePosition.Location = new System.Drawing.Point(489, 32);
        this.cbDeletePosition.Name = "cbDeletePosition";
        this.cbDeletePosition.Size = new System.Drawing.Size(36, 22);
        this.cbDeletePosition.TabIndex = 5;
        // 
        // TextForm
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(563, 337);
        this.Controls.Add(this.cbDeletePosition);
        this.Controls.Add(this.imgAroundText);
        this.Controls.Add(this.cbAroundText);
        this.Controls.Add(this.imgFontSize);
        this.Controls.Add(this.txtDeleteChars);
        this.Controls.Add(this.lblDeleteChars);
        this.Controls.Add(this.imgXY);
        this.Controls.Add(this.cbDelayLoop);
        this.Controls.Add(this.cbLineShow);
        this.Controls.Add(this.imgLineShowTips);
        this.Controls.Add(this.lblAlpha);
        this.Controls.Add(this.nudAlpha);
        this.Controls.Add(this.cbIncludeChars);
        this.Controls.Add(this.rbTitleMode);
        this.Controls.Add(this.rbTextMode);
        this.Controls.Add(this.txtBrokenChars);
        this.Controls.Add(this.lblBrokenChars);
        this.Controls.Add(this.cbBrokenTitle);
        this.Controls.Add(this.nudLineSpace);
        this.Controls.Add(this.lblLineSpace);
        this.Controls.Add(this.lblBackAlpha);
        this.Controls.Add(this.nudBackAlpha);
        this.Controls.Add(this.cbBackStyle);
        this.Controls.Add(this.lblBackStyle);
        this.Controls.Add(this.nudShadowSize);
        this.Controls.Add(this.lblShadowSize);
        this.Controls.Add(this.nudBorderSize);
        this.Controls.Add(this.lblBorderSize);
        this.Controls.Add(this.nudInterval);
        this.Controls.Add(this.cbBackColor);
        this.Controls.Add(this.cbBackground);
        this.Controls.Add(this.nudDuration);
        this.Controls.Add(this.lblDuration);
        this.Controls.Add(this.nudDelayStart);
        this.Controls.Add(this.lblInterval);
        this.Controls.Add(this.cbDelayShow);
        this.Controls.Add(this.nudOffsetY);
        this.Controls.Add(this.lblOffsetY);
        this.Controls.Add(this.nudSpeed);
        this.Controls.Add(this.lblSpeed);
        this.Controls.Add(this.cbDirection);
        this.Controls.Add(this.cbScroll);
        this.Controls.Add(this.cbPosition);
        this.Controls.Add(this.cbBorderColor);
        this.Controls.Add(this.cbBorder);
        this.Controls.Add(this.cbShadowColor);
        this.Controls.Add(this.cbShadow);
        this.Controls.Add(this.nudOffsetX);
        this.Controls.Add(this.lblOffsetX);
        this.Controls.Add(this.lblPosition);
        this.Controls.Add(this.cbForeColor);
        this.Controls.Add(this.cbFore);
        this.Controls.Add(this.nudFontSize);
        this.Controls.Add(this.lblFontSize);
        this.Controls.Add(this.cbFontName);
        this.Controls.Add(this.cbFont);
        this.Controls.Add(this.txtContent);
        this.Controls.Add(this.lblRFPreview);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Name = "TextForm";
        this.ShowInTaskbar = false;
        this.Text = "文字设置";
        ((System.ComponentModel.ISupportInitialize)(this.nudLineSpace)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBackAlpha)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDuration)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDelayStart)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffsetY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffsetX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgLineShowTips)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgXY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgFontSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgAroundText)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
	/// <summary>
	/// Returns true only when btnOk_Click set DialogResult.OK after saving. Cancel, Escape or
	/// closing the window leaves the passed object untouched.
	/// </summary>
	public static bool EditText(IWin32Window owner, SymeFen.Text text)
	{
		using (TextForm textForm = new TextForm())
		{
			textForm.textSetting = text;
			return textForm.ShowDialog(owner) == DialogResult.OK;
		}
	}
	public TextForm()
	{
		this.InitializeComponent();
	}
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// Runs after base.OnLoad, by which time EditText has already assigned textSetting.
		this.LoadSettings();
	}
	private void LoadSettings()
	{
		// Appends the section name to the window title, replacing each "Text" in it with a Chinese
		// label.
		Text = Text + " - " + this.textSetting.SectionName.Replace("Text", "文本").ToString();
		rbTitleMode.Checked = (this.textSetting.Mode == SymeFen.TextMode.Title);
		// Setting Checked raises CheckedChanged only when the value actually changes, and
		// rbTitleMode starts checked. The handler is therefore called directly to sync the enabled
		// state; the same pattern repeats for every checkbox below.
		this.rbTitleMode_CheckedChanged(this.rbTitleMode, EventArgs.Empty);
		this.cbBrokenTitle.Checked = this.textSetting.BrokenTitle;
		this.txtBrokenChars.Text = this.textSetting.BrokenChars;
		this.cbIncludeChars.Checked = this.textSetting.IncludeChars;
		this.txtDeleteChars.Text = this.textSetting.DeleteChars;
		// True maps to index 0 ("前", before) and false to index 1 ("后", after), matching the
		// reverse test in FillText.
		this.cbDeletePosition.SelectedIndex = this.textSetting.DeleteBefore ? 0 : 1;
		rbTextMode.Checked = (this.textSetting.Mode == SymeFen.TextMode.Text);
		this.rbTextMode_CheckedChanged(this.rbTextMode, EventArgs.Empty);
		this.txtContent.Text = this.textSetting.Content;
		// The enum value and the list index are cast both ways, so the nine items in cbPosition
		// must stay in the enum's numeric order. The same holds for cbBackStyle and cbDirection.
		this.cbPosition.SelectedIndex = (int)this.textSetting.Position;
		this.nudOffsetX.WriteValue(this.textSetting.OffsetX);
		this.nudOffsetY.WriteValue(this.textSetting.OffsetY);
		this.nudLineSpace.WriteValue(this.textSetting.LineSpace);
		this.cbFont.Checked = this.textSetting.UseFont;
		this.cbFont_CheckedChanged(this.cbFont, EventArgs.Empty);
		this.cbFontName.Text = this.textSetting.Font.Name;
		// The int cast truncates a fractional size, so 32.5 is shown as 32, and saving then stores
		// a 32-point font.
		this.nudFontSize.WriteValue((decimal)((int)this.textSetting.Font.Size));
		this.cbFore.Checked = this.textSetting.Foreground;
		this.cbFore_CheckedChanged(this.cbFore, EventArgs.Empty);
		this.cbForeColor.SetSelectedColor(Color.FromName(this.textSetting.ForeColor));
		// The alpha is written as text with one decimal, so 0.75 is shown as "0.8". FillText
		// parses this text back rather than reading the numeric value.
		this.nudAlpha.Text = this.textSetting.Alpha.ToString("f1");
		this.cbShadow.Checked = this.textSetting.Shadow;
		this.cbShadow_CheckedChanged(this.cbShadow, EventArgs.Empty);
		this.cbShadowColor.SetSelectedColor(Color.FromName(this.textSetting.ShadowColor));
		this.nudShadowSize.WriteValue(this.textSetting.ShadowSize);
		this.cbBackground.Checked = this.textSetting.Background;
		this.cbBackground_CheckedChanged(this.cbBackground, EventArgs.Empty);
		this.cbBackColor.SetSelectedColor(Color.FromName(this.textSetting.BackColor));
		this.cbBackStyle.SelectedIndex = (int)this.textSetting.BackStyle;
		this.nudBackAlpha.Text = this.textSetting.BackAlpha.ToString("f1");
		this.cbAroundText.Checked = this.textSetting.AroundText;
		this.cbBorder.Checked = this.textSetting.Border;
		this.cbBorder_CheckedChanged(this.cbBorder, EventArgs.Empty);
		this.cbBorderColor.SetSelectedColor(Color.FromName(this.textSetting.BorderColor));
		this.nudBorderSize.WriteValue(this.textSetting.BorderSize);
		this.cbScroll.Checked = this.textSetting.Scroll;
		this.cbScroll_CheckedChanged(this.cbScroll, EventArgs.Empty);
		this.cbDirection.SelectedIndex = (int)this.textSetting.Direction;
		this.nudSpeed.WriteValue((decimal)this.textSetting.Speed);
		this.cbDelayShow.Checked = this.textSetting.DelayShow;
		this.cbDelayShow_CheckedChanged(this.cbDelayShow, EventArgs.Empty);
		this.nudDelayStart.WriteValue((decimal)this.textSetting.DelayStart);
		this.nudInterval.WriteValue((decimal)this.textSetting.Interval);
		this.nudDuration.WriteValue((decimal)this.textSetting.Duration);
		cbLineShow.Checked = textSetting.LineShow;
		cbDelayLoop.Checked = textSetting.DelayLoop;
	}
	/// <summary>
	/// Writes directly into the caller's object, which is how EditText returns its changes.
	/// </summary>
	private void SaveSettings()
	{
		this.FillText(this.textSetting);
	}
	/// <summary>
	/// Shared by OK and preview. It always sets Enabled to true and copies every control, including
	/// those that are currently disabled.
	/// </summary>
	private void FillText(SymeFen.Text text)
	{
		text.Enabled = true;
		// Relies on TextMode.Title being 0 and TextMode.Text being 1, while LoadSettings compares
		// against the named values.
		text.Mode = (TextMode)(rbTitleMode.Checked ? 0 : 1);
		text.BrokenTitle = cbBrokenTitle.Checked;
		text.BrokenChars = txtBrokenChars.Text;
		text.IncludeChars = cbIncludeChars.Checked;
		// Only the delete characters are trimmed; the break characters are stored exactly as
		// typed.
		text.DeleteChars = txtDeleteChars.Text.Trim();
		text.DeleteBefore =cbDeletePosition.SelectedIndex ==0;
		text.Content = this.txtContent.Text;
		text.Position = (SymeFen.TextPosition)this.cbPosition.SelectedIndex;
		text.OffsetX = (int)this.nudOffsetX.ReadValue();
		text.OffsetY = (int)this.nudOffsetY.ReadValue();
		text.LineSpace = (int)this.nudLineSpace.ReadValue();
		text.UseFont = this.cbFont.Checked;
		text.Font = new Font(this.cbFontName.GetFontName(), (float)this.nudFontSize.ReadValue());
		text.Foreground = this.cbFore.Checked;
		text.ForeColor = this.cbForeColor.GetSelectedColor().Name;
		// If the text cannot be parsed, the value falls back to 0.0, which lies below the box's
		// minimum of 0.1.
		text.Alpha = NumberParser.ParseDouble(this.nudAlpha.Text, 0.0);
		text.Shadow = this.cbShadow.Checked;
		text.ShadowColor = this.cbShadowColor.GetSelectedColor().Name;
		text.ShadowSize = (int)this.nudShadowSize.ReadValue();
		text.Border = this.cbBorder.Checked;
		text.BorderColor = this.cbBorderColor.GetSelectedColor().Name;
		text.BorderSize = (int)this.nudBorderSize.ReadValue();
		text.Background = this.cbBackground.Checked;
		text.BackColor = this.cbBackColor.GetSelectedColor().Name;
		text.BackStyle = (BackStyle)this.cbBackStyle.SelectedIndex;
		text.BackAlpha = NumberParser.ParseDouble(this.nudBackAlpha.Text, 0.0);
		text.AroundText = this.cbAroundText.Checked;
		text.Scroll = this.cbScroll.Checked;
		text.Direction = (ScrollDirection)this.cbDirection.SelectedIndex;
		text.Speed = (double)this.nudSpeed.ReadValue();
		text.DelayShow = this.cbDelayShow.Checked;
		text.DelayStart = (double)this.nudDelayStart.ReadValue();
		text.Interval = (double)this.nudInterval.ReadValue();
		text.Duration = (double)this.nudDuration.ReadValue();
        text.DelayLoop = cbDelayLoop.Checked;
        text.LineShow = cbLineShow.Checked;
	}
	private void rbTitleMode_CheckedChanged(object sender, EventArgs e)
	{
		// The dependents of cbBrokenTitle look at both its Enabled and its Checked state, so they
		// are re-evaluated right after Enabled changes.
		this.cbBrokenTitle.Enabled = this.rbTitleMode.Checked;
		this.cbBrokenTitle_CheckedChanged(this.cbBrokenTitle, e);
	}
	private void cbBrokenTitle_CheckedChanged(object sender, EventArgs e)
	{
		// The chained assignment gives all six punctuation and delete controls one value. They are
		// enabled only in title mode with break-on-punctuation checked.
		this.lblBrokenChars.Enabled = (this.txtBrokenChars.Enabled = (this.cbIncludeChars.Enabled=(lblDeleteChars.Enabled=txtDeleteChars.Enabled=cbDeletePosition.Enabled= this.cbBrokenTitle.Enabled && this.cbBrokenTitle.Checked)));
	}
	private void rbTextMode_CheckedChanged(object sender, EventArgs e)
	{
		this.txtContent.Enabled = this.rbTextMode.Checked;
	}
	private void txtContent_Enter(object sender, EventArgs e)
	{
		// While the multiline content box has focus, clearing AcceptButton lets Enter insert a
		// line break instead of pressing OK. Leave restores it.
		this.AcceptButton = null;
	}
	private void txtContent_Leave(object sender, EventArgs e)
	{
		this.AcceptButton = this.btnOk;
	}
	private void lblRFPreview_Click(object sender, EventArgs e)
	{
		// In text mode, empty content blocks the preview; title mode previews without any content.
		if (!this.rbTitleMode.Checked && string.IsNullOrEmpty(this.txtContent.Text))
		{
			MessageHelper.ShowMessage(this, "文本框不能为空。");
			this.txtContent.Focus();
		}
		else
		{
			// A new Text is filled, so a preview with unsaved edits leaves textSetting unchanged.
			SymeFen.Text text = new SymeFen.Text();
			this.FillText(text);
			AppHost.GetMainForm().RFPreview(text, false);
		}
	}
	private void btnOk_Click(object sender, EventArgs e)
	{
		// Saving comes before setting DialogResult, because assigning it closes the modal dialog.
		this.SaveSettings();
		base.DialogResult = DialogResult.OK;
	}
	private void cbFont_CheckedChanged(object sender, EventArgs e)
	{
		this.cbFontName.Enabled = (this.lblFontSize.Enabled = (this.nudFontSize.Enabled = this.cbFont.Checked));
	}
	private void cbFore_CheckedChanged(object sender, EventArgs e)
	{
		this.cbForeColor.Enabled = this.cbFore.Checked;
	}
	private void cbShadow_CheckedChanged(object sender, EventArgs e)
	{
		this.cbShadowColor.Enabled = (this.lblShadowSize.Enabled = (this.nudShadowSize.Enabled = this.cbShadow.Checked));
	}
	private void cbBackground_CheckedChanged(object sender, EventArgs e)
	{
		this.cbBackColor.Enabled = (this.lblBackStyle.Enabled = (this.cbBackStyle.Enabled = (this.lblBackAlpha.Enabled=nudBackAlpha.Enabled= this.cbBackground.Checked)));
		// cbAroundText depends on cbBackStyle.Enabled, which the line above just changed, so it is
		// re-evaluated here.
		this.cbBackStyle_SelectedIndexChanged(this.cbBackStyle, e);
	}
	private void cbBackStyle_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Enabled only when the background is on and the style is index 1 ("填充", fill).
		this.cbAroundText.Enabled = this.cbBackStyle.Enabled && this.cbBackStyle.SelectedIndex == 1;
	}
	private void cbBorder_CheckedChanged(object sender, EventArgs e)
	{
		this.cbBorderColor.Enabled = (this.lblBorderSize.Enabled = (this.nudBorderSize.Enabled = this.cbBorder.Checked));
	}
	private void cbScroll_CheckedChanged(object sender, EventArgs e)
	{
		this.cbDirection.Enabled = (this.lblSpeed.Enabled = (this.nudSpeed.Enabled = this.cbScroll.Checked));
	}
	private void cbDelayShow_CheckedChanged(object sender, EventArgs e)
	{
        // One checkbox drives seven controls: the delay start, interval and duration boxes with
        // their labels, plus the line-show and loop checkboxes.
        this.nudDelayStart.Enabled = (this.lblInterval.Enabled = (this.nudInterval.Enabled = (this.lblDuration.Enabled= this.nudDuration.Enabled = this.cbLineShow.Enabled =  this.cbDelayLoop.Enabled=this.cbDelayShow.Checked)));
	}

    private WheelNumericUpDown nudLineSpace;
    private TextLabel lblLineSpace;

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private TextLabel lblBackAlpha;
    private WheelNumericUpDown nudBackAlpha;
    private System.Windows.Forms.ComboBox cbBackStyle;
    private TextLabel lblBackStyle;
    private WheelNumericUpDown nudShadowSize;
    private TextLabel lblShadowSize;
    private WheelNumericUpDown nudBorderSize;
    private TextLabel lblBorderSize;
    private WheelNumericUpDown nudInterval;
    private ColorComboBox cbBackColor;
    private DpiCheckBox cbBackground;
    private WheelNumericUpDown nudDuration;
    private TextLabel lblDuration;
    private WheelNumericUpDown nudDelayStart;
    private TextLabel lblInterval;
    private DpiCheckBox cbDelayShow;
    private WheelNumericUpDown nudOffsetY;
    private TextLabel lblOffsetY;
    private WheelNumericUpDown nudSpeed;
    private TextLabel lblSpeed;
    private System.Windows.Forms.ComboBox cbDirection;
    private DpiCheckBox cbScroll;
    private System.Windows.Forms.ComboBox cbPosition;
    private ColorComboBox cbBorderColor;
    private DpiCheckBox cbBorder;
    private ColorComboBox cbShadowColor;
    private DpiCheckBox cbShadow;
    private WheelNumericUpDown nudOffsetX;
    private TextLabel lblOffsetX;
    private TextLabel lblPosition;
    private ColorComboBox cbForeColor;
    private DpiCheckBox cbFore;
    private WheelNumericUpDown nudFontSize;
    private TextLabel lblFontSize;
    private FontComboBox cbFontName;
    private DpiCheckBox cbFont;
    private NumericTextBox txtContent;
    private TextLabel lblRFPreview;
    private System.Windows.Forms.TextBox txtBrokenChars;
    private TextLabel lblBrokenChars;
    private DpiCheckBox cbBrokenTitle;
        private DpiRadioButton rbTextMode;
        private DpiRadioButton rbTitleMode;
    private System.Windows.Forms.TextBox txtDeleteChars;
    private DpiCheckBox cbIncludeChars;
   
    private System.Windows.Forms.ToolTip toolTip;
        private TextLabel lblAlpha;
        private WheelNumericUpDown nudAlpha;
        private System.Windows.Forms.PictureBox imgLineShowTips;
        private DpiCheckBox cbLineShow;
        private DpiCheckBox cbDelayLoop;
        private System.Windows.Forms.PictureBox imgXY;
        private TextLabel lblDeleteChars;
        private System.Windows.Forms.PictureBox imgFontSize;
        private DpiCheckBox cbAroundText;
        private System.Windows.Forms.PictureBox imgAroundText;
         private System.Windows.Forms.ComboBox cbDeletePosition;
        private System.ComponentModel.IContainer components;
}
