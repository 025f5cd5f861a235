/*
 * Edits the cover text settings held in a SymeFen.Cover object through a modal dialog. EditCover
 * creates the form, hands it the Cover and shows it. OnLoad copies the Cover into the controls,
 * and OK copies them back and calls Cover.Save; Cancel closes without touching the Cover. Each
 * checkbox handler enables or disables its group of controls, and LoadSettings calls those
 * handlers itself after setting each checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SymeFen;

/// <summary>
/// 封面风格窗口。
/// </summary>
public class CoverStyleForm : BaseForm
{
	/// <summary>
	/// 显示此控件。
	/// </summary>
	/// <param name="owner">拥有者。</param>
	/// <param name="cover">封面配置参数。</param>
	/// <returns>如果用户按了“确定”则为 true，否则为 false。</returns>
	public static bool EditCover(IWin32Window owner, Cover cover)
	{
		// ShowDialog does not dispose the form, so the using block releases it once the dialog
		// closes.
		using (CoverStyleForm csf = new CoverStyleForm())
		{
			// Must be assigned before ShowDialog, because OnLoad reads it through LoadSettings; a
			// null Cover would throw there.
			csf.cover = cover;

			// Only btnOk_Click sets OK, and it saves first, so true means the Cover was already
			// updated and saved.
			return csf.ShowDialog(owner) == DialogResult.OK;
		}
	}

	// 字段
	private SymeFen.Cover cover;
	private System.ComponentModel.IContainer components;
	private Button btnOk;
	private Button btnCancel;
	private DpiCheckBox cbFont;
	private FontComboBox cbFontName;
	private TextLabel lblFontSize;
	private WheelNumericUpDown nudFontSize;
	private DpiCheckBox cbFore;
	private ColorComboBox cbForeColor;
	private TextLabel lblPosition;
	private WheelNumericUpDown nudOffsetX;
	private TextLabel lblOffsetX;
	private ColorComboBox cbShadowColor;
	private DpiCheckBox cbShadow;
	private ColorComboBox cbBorderColor;
	private ComboBox cbPosition;
	private WheelNumericUpDown nudOffsetY;
	private TextLabel lblOffsetY;
	private WheelNumericUpDown nudShadowSize;
	private TextLabel lblShadowSize;
	private WheelNumericUpDown nudBorderSize;
	private TextLabel lblBorderSize;
	private DpiCheckBox cbBorder;
	private WheelNumericUpDown nudLineSpace;
	private TextLabel lblLineSpace;
	private TextLabel lblBrokenChars;
	private DpiCheckBox cbBrokenTitle;
	private TextBox txtBrokenChars;
	private DpiCheckBox cbIncludeChars;
	private ToolTip toolTip;
	private TextLabel lblAlpha;
	private WheelNumericUpDown nudAlpha;
	private Button btnReset;

	// 方法
	public CoverStyleForm()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// 加载完成时。
	/// </summary>
	/// <param name="e">事件数据。</param>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		this.LoadSettings();
	}

	private void LoadSettings()
	{
		this.cbBrokenTitle.Checked = this.cover.BrokenTitle;
		// Setting Checked raises CheckedChanged only when the value changes. The designer starts
		// this box checked, so a true setting fires no event; the direct call syncs the enabled
		// state either way.
		this.cbBrokenTitle_CheckedChanged(this.cbBrokenTitle, EventArgs.Empty);

		this.txtBrokenChars.Text = this.cover.BrokenChars;
		this.cbIncludeChars.Checked = this.cover.IncludeChars;

		// The cast assumes TextPosition follows the nine list items in order, from 左上 at 0 to 右下
		// at 8.
		this.cbPosition.SelectedIndex = (int)this.cover.TextPosition;
		this.nudOffsetX.WriteValue(this.cover.OffsetX);
		this.nudOffsetY.WriteValue(this.cover.OffsetY);
		this.nudLineSpace.WriteValue(this.cover.LineSpace);

		this.cbFont.Checked = this.cover.UseFont;
		this.cbFont_CheckedChanged(this.cbFont, EventArgs.Empty);

		this.cbFontName.Text = this.cover.Font.Name;
		// The size is truncated to whole points, so a 10.5 pt font shows as 10.
		this.nudFontSize.WriteValue((int)this.cover.Font.Size);

		this.cbFore.Checked = this.cover.Foreground;
		this.cbFore_CheckedChanged(this.cbFore, EventArgs.Empty);

		this.cbForeColor.SetSelectedColor(Color.FromName(this.cover.ForeColor));
		// Alpha goes through the text with one decimal, so 1 shows as "1.0" and 0.5 as "0.5".
		this.nudAlpha.Text = this.cover.Alpha.ToString("f1");

		this.cbShadow.Checked = this.cover.Shadow;
		this.cbShadow_CheckedChanged(this.cbShadow, EventArgs.Empty);

		this.cbShadowColor.SetSelectedColor(Color.FromName(this.cover.ShadowColor));
		this.nudShadowSize.WriteValue(this.cover.ShadowSize);

		this.cbBorder.Checked = this.cover.Border;
		this.cbBorder_CheckedChanged(this.cbBorder, EventArgs.Empty);

		this.nudBorderSize.WriteValue(this.cover.BorderSize);
		this.cbBorderColor.SetSelectedColor(Color.FromName(this.cover.BorderColor));
	}

	private void SaveSettings()
	{
		this.cover.BrokenTitle = this.cbBrokenTitle.Checked;
		this.cover.BrokenChars = this.txtBrokenChars.Text;
		this.cover.IncludeChars = this.cbIncludeChars.Checked;

		this.cover.TextPosition = (TextPosition)this.cbPosition.SelectedIndex;
		this.cover.OffsetX = (int)this.nudOffsetX.ReadValue();
		this.cover.OffsetY = (int)this.nudOffsetY.ReadValue();
		this.cover.LineSpace = (int)this.nudLineSpace.ReadValue();

		this.cover.UseFont = this.cbFont.Checked;
		// Builds a new Font from the chosen name and a size the control keeps between 8 and 199.
		this.cover.Font = new Font(this.cbFontName.GetFontName(), (float)this.nudFontSize.ReadValue());

		this.cover.Foreground = this.cbFore.Checked;
		this.cover.ForeColor = this.cbForeColor.GetSelectedColor().Name;
		// The text is parsed with 0.0 passed as the default value.
		this.cover.Alpha = NumberParser.ParseDouble(this.nudAlpha.Text, 0.0);

		this.cover.Shadow = this.cbShadow.Checked;
		this.cover.ShadowColor = this.cbShadowColor.GetSelectedColor().Name;
		this.cover.ShadowSize = (int)this.nudShadowSize.ReadValue();

		this.cover.Border = this.cbBorder.Checked;
		this.cover.BorderSize = (int)this.nudBorderSize.ReadValue();
		this.cover.BorderColor = this.cbBorderColor.GetSelectedColor().Name;

		// Nothing is persisted unless OK is pressed, since this is the only path to Save.
		this.cover.Save();
	}

	private void cbBrokenTitle_CheckedChanged(object sender, EventArgs e)
	{
		// The chained assignment gives all five controls the checkbox's checked state.
		this.lblBrokenChars.Enabled =
		this.txtBrokenChars.Enabled =
		this.cbIncludeChars.Enabled =
		this.lblLineSpace.Enabled =
		this.nudLineSpace.Enabled = this.cbBrokenTitle.Checked;
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		this.SaveSettings();
		// Setting DialogResult closes the modal dialog; it comes after saving, so EditCover
		// returns true only with the Cover already stored.
		this.DialogResult = DialogResult.OK;
	}

	private void btnReset_Click(object sender, EventArgs e)
	{
		// Reset changes only the controls; the Cover is untouched until OK. Changing a checkbox
		// here raises its CheckedChanged, which updates the enabled states.
		this.cbBrokenTitle.Checked = true;
		this.txtBrokenChars.Text = "，。；：？！";
		this.cbIncludeChars.Checked = true;
		// Index 4 is 中间, the centre position.
		this.cbPosition.SelectedIndex = 4;
		this.nudOffsetX.WriteValue(6);
		this.nudOffsetY.WriteValue(6);
		this.nudLineSpace.WriteValue(0);

		this.cbFont.Checked = false;
		this.cbFontName.Text = "宋体";
		this.nudFontSize.WriteValue(32);

		this.cbFore.Checked = false;
		this.cbForeColor.SetSelectedColor(Color.FromName(Color.White.Name));
		this.nudAlpha.WriteValue(1);

		this.cbShadow.Checked = false;
		this.cbShadowColor.SetSelectedColor(Color.FromName(Color.Black.Name));
		this.nudShadowSize.WriteValue(1);

		this.cbBorder.Checked = false;
		this.cbBorderColor.SetSelectedColor(Color.FromName(Color.Black.Name));
		this.nudBorderSize.WriteValue(1);
	}

	private void cbFont_CheckedChanged(object sender, EventArgs e)
	{
		this.cbFontName.Enabled =
		this.lblFontSize.Enabled =
		this.nudFontSize.Enabled = this.cbFont.Checked;
	}

	private void cbFore_CheckedChanged(object sender, EventArgs e)
	{
		this.cbForeColor.Enabled = this.cbFore.Checked;
	}

	private void cbShadow_CheckedChanged(object sender, EventArgs e)
	{
		this.cbShadowColor.Enabled =
		this.lblShadowSize.Enabled =
		this.nudShadowSize.Enabled = this.cbShadow.Checked;
	}

	private void cbBorder_CheckedChanged(object sender, EventArgs e)
	{
		this.cbBorderColor.Enabled =
		this.lblBorderSize.Enabled =
		this.nudBorderSize.Enabled = this.cbBorder.Checked;
	}


	protected override void Dispose(bool disposing)
	{
		// components holds the ToolTip created in InitializeComponent.
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}



	/// <summary>
	/// Fixes the numeric ranges: line space 0–99, shadow and border size 1–9, X offset 0–1920, Y
	/// offset 0–1080, font size 8–199, and alpha 0.1–1 in 0.1 steps (decimal scale 1). btnCancel
	/// returns Cancel and is the form's CancelButton, and btnOk is the AcceptButton.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.btnOk = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.cbPosition = new System.Windows.Forms.ComboBox();
		this.nudLineSpace = new WheelNumericUpDown();
		this.lblLineSpace = new TextLabel();
		this.nudShadowSize = new WheelNumericUpDown();
		this.lblShadowSize = new TextLabel();
		this.nudBorderSize = new WheelNumericUpDown();
		this.lblBorderSize = new TextLabel();
		this.nudOffsetY = new WheelNumericUpDown();
		this.lblOffsetY = new TextLabel();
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
		this.txtBrokenChars = new System.Windows.Forms.TextBox();
		this.lblBrokenChars = new TextLabel();
		this.cbBrokenTitle = new DpiCheckBox();
		this.cbIncludeChars = new DpiCheckBox();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.lblAlpha = new TextLabel();
		this.nudAlpha = new WheelNumericUpDown();
		this.btnReset = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.nudLineSpace)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudOffsetY)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudOffsetX)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).BeginInit();
		this.SuspendLayout();
		// 
		// btnOk
		// 
		this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnOk.Location = new System.Drawing.Point(361, 145);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(75, 23);
		this.btnOk.TabIndex = 20;
		this.btnOk.Text = "确定";
		this.btnOk.UseVisualStyleBackColor = true;
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(442, 145);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 21;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = true;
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
		this.cbPosition.Location = new System.Drawing.Point(74, 58);
		this.cbPosition.Name = "cbPosition";
		this.cbPosition.Size = new System.Drawing.Size(72, 22);
		this.cbPosition.TabIndex = 4;
		// 
		// nudLineSpace
		// 
		this.nudLineSpace.Location = new System.Drawing.Point(326, 32);
		this.nudLineSpace.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
		this.nudLineSpace.Name = "nudLineSpace";
		this.nudLineSpace.Size = new System.Drawing.Size(48, 22);
		this.nudLineSpace.TabIndex = 3;
		this.nudLineSpace.WriteValue(0m);
		// 
		// lblLineSpace
		// 
		this.lblLineSpace.AutoSize = true;
		this.lblLineSpace.Location = new System.Drawing.Point(280, 36);
		this.lblLineSpace.Name = "lblLineSpace";
		this.lblLineSpace.Size = new System.Drawing.Size(43, 14);
		this.lblLineSpace.TabIndex = 126;
		this.lblLineSpace.Text = "行距：";
		// 
		// nudShadowSize
		// 
		this.nudShadowSize.Location = new System.Drawing.Point(204, 110);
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
		this.nudShadowSize.Size = new System.Drawing.Size(48, 22);
		this.nudShadowSize.TabIndex = 15;
		this.nudShadowSize.WriteValue(1m);
		// 
		// lblShadowSize
		// 
		this.lblShadowSize.AutoSize = true;
		this.lblShadowSize.Location = new System.Drawing.Point(158, 114);
		this.lblShadowSize.Name = "lblShadowSize";
		this.lblShadowSize.Size = new System.Drawing.Size(43, 14);
		this.lblShadowSize.TabIndex = 120;
		this.lblShadowSize.Text = "深度：";
		// 
		// nudBorderSize
		// 
		this.nudBorderSize.Location = new System.Drawing.Point(468, 110);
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
		this.nudBorderSize.Size = new System.Drawing.Size(48, 22);
		this.nudBorderSize.TabIndex = 18;
		this.nudBorderSize.WriteValue(1m);
		// 
		// lblBorderSize
		// 
		this.lblBorderSize.AutoSize = true;
		this.lblBorderSize.Location = new System.Drawing.Point(422, 114);
		this.lblBorderSize.Name = "lblBorderSize";
		this.lblBorderSize.Size = new System.Drawing.Size(43, 14);
		this.lblBorderSize.TabIndex = 119;
		this.lblBorderSize.Text = "宽度：";
		// 
		// nudOffsetY
		// 
		this.nudOffsetY.Location = new System.Drawing.Point(326, 58);
		this.nudOffsetY.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
		this.nudOffsetY.Name = "nudOffsetY";
		this.nudOffsetY.Size = new System.Drawing.Size(48, 22);
		this.nudOffsetY.TabIndex = 6;
		this.nudOffsetY.WriteValue(6m);
		// 
		// lblOffsetY
		// 
		this.lblOffsetY.AutoSize = true;
		this.lblOffsetY.Location = new System.Drawing.Point(280, 62);
		this.lblOffsetY.Name = "lblOffsetY";
		this.lblOffsetY.Size = new System.Drawing.Size(43, 14);
		this.lblOffsetY.TabIndex = 107;
		this.lblOffsetY.Text = "Y 距：";
		// 
		// cbBorderColor
		// 
		this.cbBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.cbBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbBorderColor.FormattingEnabled = true;
		this.cbBorderColor.ItemHeight = 16;
		this.cbBorderColor.Location = new System.Drawing.Point(326, 110);
		this.cbBorderColor.Name = "cbBorderColor";
		this.cbBorderColor.Size = new System.Drawing.Size(72, 22);
		this.cbBorderColor.TabIndex = 17;
		this.cbBorderColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
		// 
		// cbBorder
		// 
		this.cbBorder.AutoSize = true;
		this.cbBorder.Location = new System.Drawing.Point(264, 112);
		this.cbBorder.Name = "cbBorder";
		this.cbBorder.Size = new System.Drawing.Size(62, 18);
		this.cbBorder.TabIndex = 16;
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
		this.cbShadowColor.Location = new System.Drawing.Point(74, 110);
		this.cbShadowColor.Name = "cbShadowColor";
		this.cbShadowColor.Size = new System.Drawing.Size(72, 22);
		this.cbShadowColor.TabIndex = 14;
		this.cbShadowColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
		// 
		// cbShadow
		// 
		this.cbShadow.AutoSize = true;
		this.cbShadow.Location = new System.Drawing.Point(12, 112);
		this.cbShadow.Name = "cbShadow";
		this.cbShadow.Size = new System.Drawing.Size(62, 18);
		this.cbShadow.TabIndex = 13;
		this.cbShadow.Text = "阴影：";
		this.cbShadow.UseVisualStyleBackColor = true;
		this.cbShadow.CheckedChanged += new System.EventHandler(this.cbShadow_CheckedChanged);
		// 
		// nudOffsetX
		// 
		this.nudOffsetX.Location = new System.Drawing.Point(204, 58);
		this.nudOffsetX.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
		this.nudOffsetX.Name = "nudOffsetX";
		this.nudOffsetX.Size = new System.Drawing.Size(48, 22);
		this.nudOffsetX.TabIndex = 5;
		this.nudOffsetX.WriteValue(6m);
		// 
		// lblOffsetX
		// 
		this.lblOffsetX.AutoSize = true;
		this.lblOffsetX.Location = new System.Drawing.Point(159, 62);
		this.lblOffsetX.Name = "lblOffsetX";
		this.lblOffsetX.Size = new System.Drawing.Size(42, 14);
		this.lblOffsetX.TabIndex = 93;
		this.lblOffsetX.Text = "X 距：";
		// 
		// lblPosition
		// 
		this.lblPosition.AutoSize = true;
		this.lblPosition.Location = new System.Drawing.Point(28, 62);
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
		this.cbForeColor.Location = new System.Drawing.Point(326, 84);
		this.cbForeColor.Name = "cbForeColor";
		this.cbForeColor.Size = new System.Drawing.Size(72, 22);
		this.cbForeColor.TabIndex = 11;
		this.cbForeColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
		// 
		// cbFore
		// 
		this.cbFore.AutoSize = true;
		this.cbFore.Location = new System.Drawing.Point(264, 86);
		this.cbFore.Name = "cbFore";
		this.cbFore.Size = new System.Drawing.Size(62, 18);
		this.cbFore.TabIndex = 10;
		this.cbFore.Text = "颜色：";
		this.cbFore.CheckedChanged += new System.EventHandler(this.cbFore_CheckedChanged);
		// 
		// nudFontSize
		// 
		this.nudFontSize.Location = new System.Drawing.Point(204, 84);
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
		this.nudFontSize.Size = new System.Drawing.Size(48, 22);
		this.nudFontSize.TabIndex = 9;
		this.nudFontSize.WriteValue(32m);
		// 
		// lblFontSize
		// 
		this.lblFontSize.AutoSize = true;
		this.lblFontSize.Location = new System.Drawing.Point(158, 88);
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
		this.cbFontName.Location = new System.Drawing.Point(74, 84);
		this.cbFontName.Name = "cbFontName";
		this.cbFontName.Size = new System.Drawing.Size(72, 22);
		this.cbFontName.TabIndex = 8;
		this.cbFontName.SetPreviewFonts(true);
		// 
		// cbFont
		// 
		this.cbFont.AutoSize = true;
		this.cbFont.Location = new System.Drawing.Point(12, 86);
		this.cbFont.Name = "cbFont";
		this.cbFont.Size = new System.Drawing.Size(62, 18);
		this.cbFont.TabIndex = 7;
		this.cbFont.Text = "字体：";
		this.cbFont.CheckedChanged += new System.EventHandler(this.cbFont_CheckedChanged);
		// 
		// txtBrokenChars
		// 
		this.txtBrokenChars.Location = new System.Drawing.Point(74, 32);
		this.txtBrokenChars.Name = "txtBrokenChars";
		this.txtBrokenChars.Size = new System.Drawing.Size(78, 22);
		this.txtBrokenChars.TabIndex = 1;
		this.txtBrokenChars.Text = "，。；：？！";
		// 
		// lblBrokenChars
		// 
		this.lblBrokenChars.AutoSize = true;
		this.lblBrokenChars.Location = new System.Drawing.Point(28, 36);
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
		this.cbBrokenTitle.Location = new System.Drawing.Point(12, 12);
		this.cbBrokenTitle.Name = "cbBrokenTitle";
		this.cbBrokenTitle.Size = new System.Drawing.Size(122, 18);
		this.cbBrokenTitle.TabIndex = 0;
		this.cbBrokenTitle.Text = "以标点符号做断行";
		this.cbBrokenTitle.CheckedChanged += new System.EventHandler(this.cbBrokenTitle_CheckedChanged);
		// 
		// cbIncludeChars
		// 
		this.cbIncludeChars.AutoSize = true;
		this.cbIncludeChars.Location = new System.Drawing.Point(158, 35);
		this.cbIncludeChars.Name = "cbIncludeChars";
		this.cbIncludeChars.Size = new System.Drawing.Size(98, 18);
		this.cbIncludeChars.TabIndex = 2;
		this.cbIncludeChars.Text = "包括标点符号";
		// 
		// lblAlpha
		// 
		this.lblAlpha.AutoSize = true;
		this.lblAlpha.Location = new System.Drawing.Point(410, 88);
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
		this.nudAlpha.Location = new System.Drawing.Point(468, 84);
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
		this.nudAlpha.Size = new System.Drawing.Size(48, 22);
		this.nudAlpha.TabIndex = 12;
		this.nudAlpha.WriteValue(new decimal(new int[] {
            10,
            0,
            0,
            65536}));
		// 
		// btnReset
		// 
		this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.btnReset.Location = new System.Drawing.Point(12, 145);
		this.btnReset.Name = "btnReset";
		this.btnReset.Size = new System.Drawing.Size(75, 23);
		this.btnReset.TabIndex = 19;
		this.btnReset.Text = "重置";
		this.btnReset.UseVisualStyleBackColor = true;
		this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
		// 
		// CoverStyleForm
		// 
		this.AcceptButton = this.btnOk;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(529, 180);
		this.Controls.Add(this.btnReset);
		this.Controls.Add(this.lblAlpha);
		this.Controls.Add(this.nudAlpha);
		this.Controls.Add(this.cbIncludeChars);
		this.Controls.Add(this.txtBrokenChars);
		this.Controls.Add(this.lblBrokenChars);
		this.Controls.Add(this.cbBrokenTitle);
		this.Controls.Add(this.nudLineSpace);
		this.Controls.Add(this.lblLineSpace);
		this.Controls.Add(this.nudShadowSize);
		this.Controls.Add(this.lblShadowSize);
		this.Controls.Add(this.nudBorderSize);
		this.Controls.Add(this.lblBorderSize);
		this.Controls.Add(this.nudOffsetY);
		this.Controls.Add(this.lblOffsetY);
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
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnOk);
		this.Name = "CoverStyleForm";
		this.ShowInTaskbar = false;
		this.Text = "封面文字设置";
		((System.ComponentModel.ISupportInitialize)(this.nudLineSpace)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudOffsetY)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudOffsetX)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}
