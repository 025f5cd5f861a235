using System;
using System.Collections.Generic;
using System.Windows.Forms;

partial class SubtitleStyleFrom
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Button btnOk;
    private Button btnCancel;
    private DpiCheckBox cbFont;
    private FontComboBox cbFontName;
    private TextLabel lblFontSize;
    private WheelNumericUpDown nudFontSize;
    private TextLabel lblPosition;
    private WheelNumericUpDown nudOffset;
    private DpiCheckBox cbOffset;
    private ComboBox cbPosition;
    private ColorComboBox cbBorderColor;
    private DpiCheckBox cbBorder;
    private ColorComboBox cbShadowColor;
    private DpiCheckBox cbShadow;
    private ColorComboBox cbForeColor;
    private DpiCheckBox cbFore;
    private Button btnReset;
    private WheelNumericUpDown nudBorderSize;
    private TextLabel lblBorderSize;
    private WheelNumericUpDown nudShadowSize;
    private TextLabel lblShadowSize;
    private DpiCheckBox cbBold;
    private DpiCheckBox cbItalic;
    private TextLabel lblAlpha;
    private WheelNumericUpDown nudAlpha;
    private TextLabel lblBackAlpha;
    private WheelNumericUpDown nudBackAlpha;
    private DpiCheckBox cbBackground;
    private ColorComboBox cbBackColor;
    private TextLabel lblDelay;
    private WheelNumericUpDown nudDelay;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnReset = new System.Windows.Forms.Button();
        this.cbPosition = new System.Windows.Forms.ComboBox();
        this.cbItalic = new DpiCheckBox();
        this.cbBold = new DpiCheckBox();
        this.nudShadowSize = new WheelNumericUpDown();
        this.lblShadowSize = new TextLabel();
        this.nudBorderSize = new WheelNumericUpDown();
        this.lblBorderSize = new TextLabel();
        this.cbBorderColor = new ColorComboBox();
        this.cbBorder = new DpiCheckBox();
        this.cbShadowColor = new ColorComboBox();
        this.cbShadow = new DpiCheckBox();
        this.cbForeColor = new ColorComboBox();
        this.cbFore = new DpiCheckBox();
        this.nudOffset = new WheelNumericUpDown();
        this.cbOffset = new DpiCheckBox();
        this.lblPosition = new TextLabel();
        this.nudFontSize = new WheelNumericUpDown();
        this.lblFontSize = new TextLabel();
        this.cbFontName = new FontComboBox();
        this.cbFont = new DpiCheckBox();
        this.lblAlpha = new TextLabel();
        this.nudAlpha = new WheelNumericUpDown();
        this.lblBackAlpha = new TextLabel();
        this.nudBackAlpha = new WheelNumericUpDown();
        this.cbBackground = new DpiCheckBox();
        this.cbBackColor = new ColorComboBox();
        this.lblDelay = new TextLabel();
        this.nudDelay = new WheelNumericUpDown();
        ((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBackAlpha)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(233, 177);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 21;
        this.btnOk.Text = "确定";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(314, 177);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 22;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnReset.Location = new System.Drawing.Point(12, 177);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(75, 23);
        this.btnReset.TabIndex = 23;
        this.btnReset.Text = "重置";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // cbPosition
        // 
        this.cbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbPosition.FormattingEnabled = true;
        this.cbPosition.Items.AddRange(new object[] {
        "底部",
        "顶部"});
        this.cbPosition.Location = new System.Drawing.Point(71, 12);
        this.cbPosition.Name = "cbPosition";
        this.cbPosition.Size = new System.Drawing.Size(72, 22);
        this.cbPosition.TabIndex = 0;
        // 
        // cbItalic
        // 
        this.cbItalic.AutoSize = true;
        this.cbItalic.Location = new System.Drawing.Point(342, 40);
        this.cbItalic.Name = "cbItalic";
        this.cbItalic.Size = new System.Drawing.Size(50, 18);
        this.cbItalic.TabIndex = 8;
        this.cbItalic.Text = "斜体";
        // 
        // cbBold
        // 
        this.cbBold.AutoSize = true;
        this.cbBold.Location = new System.Drawing.Point(286, 40);
        this.cbBold.Name = "cbBold";
        this.cbBold.Size = new System.Drawing.Size(50, 18);
        this.cbBold.TabIndex = 7;
        this.cbBold.Text = "粗体";
        // 
        // nudShadowSize
        // 
        this.nudShadowSize.DecimalPlaces = 1;
        this.nudShadowSize.Increment = new decimal(new int[] {
        1,
        0,
        0,
        65536});
        this.nudShadowSize.Location = new System.Drawing.Point(226, 90);
        this.nudShadowSize.Maximum = new decimal(new int[] {
        9,
        0,
        0,
        0});
        this.nudShadowSize.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        65536});
        this.nudShadowSize.Name = "nudShadowSize";
        this.nudShadowSize.Size = new System.Drawing.Size(48, 22);
        this.nudShadowSize.TabIndex = 14;
        this.nudShadowSize.WriteValue(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        // 
        // lblShadowSize
        // 
        this.lblShadowSize.AutoSize = true;
        this.lblShadowSize.Location = new System.Drawing.Point(183, 94);
        this.lblShadowSize.Name = "lblShadowSize";
        this.lblShadowSize.Size = new System.Drawing.Size(43, 14);
        this.lblShadowSize.TabIndex = 93;
        this.lblShadowSize.Text = "深度：";
        // 
        // nudBorderSize
        // 
        this.nudBorderSize.DecimalPlaces = 1;
        this.nudBorderSize.Increment = new decimal(new int[] {
        1,
        0,
        0,
        65536});
        this.nudBorderSize.Location = new System.Drawing.Point(226, 116);
        this.nudBorderSize.Maximum = new decimal(new int[] {
        9,
        0,
        0,
        0});
        this.nudBorderSize.Name = "nudBorderSize";
        this.nudBorderSize.Size = new System.Drawing.Size(48, 22);
        this.nudBorderSize.TabIndex = 17;
        this.nudBorderSize.WriteValue(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        // 
        // lblBorderSize
        // 
        this.lblBorderSize.AutoSize = true;
        this.lblBorderSize.Location = new System.Drawing.Point(183, 120);
        this.lblBorderSize.Name = "lblBorderSize";
        this.lblBorderSize.Size = new System.Drawing.Size(43, 14);
        this.lblBorderSize.TabIndex = 91;
        this.lblBorderSize.Text = "宽度：";
        // 
        // cbBorderColor
        // 
        this.cbBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBorderColor.FormattingEnabled = true;
        this.cbBorderColor.ItemHeight = 16;
        this.cbBorderColor.Location = new System.Drawing.Point(71, 116);
        this.cbBorderColor.Name = "cbBorderColor";
        this.cbBorderColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbBorderColor.Size = new System.Drawing.Size(72, 22);
        this.cbBorderColor.TabIndex = 16;
        // 
        // cbBorder
        // 
        this.cbBorder.AutoSize = true;
        this.cbBorder.Location = new System.Drawing.Point(12, 118);
        this.cbBorder.Name = "cbBorder";
        this.cbBorder.Size = new System.Drawing.Size(62, 18);
        this.cbBorder.TabIndex = 15;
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
        this.cbShadowColor.Location = new System.Drawing.Point(71, 90);
        this.cbShadowColor.Name = "cbShadowColor";
        this.cbShadowColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbShadowColor.Size = new System.Drawing.Size(72, 22);
        this.cbShadowColor.TabIndex = 13;
        // 
        // cbShadow
        // 
        this.cbShadow.AutoSize = true;
        this.cbShadow.Location = new System.Drawing.Point(12, 92);
        this.cbShadow.Name = "cbShadow";
        this.cbShadow.Size = new System.Drawing.Size(62, 18);
        this.cbShadow.TabIndex = 12;
        this.cbShadow.Text = "阴影：";
        this.cbShadow.UseVisualStyleBackColor = true;
        this.cbShadow.CheckedChanged += new System.EventHandler(this.cbShadow_CheckedChanged);
        // 
        // cbForeColor
        // 
        this.cbForeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbForeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbForeColor.FormattingEnabled = true;
        this.cbForeColor.ItemHeight = 16;
        this.cbForeColor.Location = new System.Drawing.Point(71, 64);
        this.cbForeColor.Name = "cbForeColor";
        this.cbForeColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbForeColor.Size = new System.Drawing.Size(72, 22);
        this.cbForeColor.TabIndex = 10;
        // 
        // cbFore
        // 
        this.cbFore.AutoSize = true;
        this.cbFore.Location = new System.Drawing.Point(12, 66);
        this.cbFore.Name = "cbFore";
        this.cbFore.Size = new System.Drawing.Size(62, 18);
        this.cbFore.TabIndex = 9;
        this.cbFore.Text = "颜色：";
        this.cbFore.CheckedChanged += new System.EventHandler(this.cbFore_CheckedChanged);
        // 
        // nudOffset
        // 
        this.nudOffset.Location = new System.Drawing.Point(226, 12);
        this.nudOffset.Maximum = new decimal(new int[] {
        540,
        0,
        0,
        0});
        this.nudOffset.Name = "nudOffset";
        this.nudOffset.Size = new System.Drawing.Size(48, 22);
        this.nudOffset.TabIndex = 2;
        this.nudOffset.WriteValue(new decimal(new int[] {
        1,
        0,
        0,
        0}));
        // 
        // cbOffset
        // 
        this.cbOffset.AutoSize = true;
        this.cbOffset.Location = new System.Drawing.Point(167, 15);
        this.cbOffset.Name = "cbOffset";
        this.cbOffset.Size = new System.Drawing.Size(62, 18);
        this.cbOffset.TabIndex = 1;
        this.cbOffset.Text = "边距：";
        this.cbOffset.CheckedChanged += new System.EventHandler(this.cbOffset_CheckedChanged);
        // 
        // lblPosition
        // 
        this.lblPosition.AutoSize = true;
        this.lblPosition.Location = new System.Drawing.Point(28, 16);
        this.lblPosition.Name = "lblPosition";
        this.lblPosition.Size = new System.Drawing.Size(43, 14);
        this.lblPosition.TabIndex = 89;
        this.lblPosition.Text = "位置：";
        // 
        // nudFontSize
        // 
        this.nudFontSize.Location = new System.Drawing.Point(226, 38);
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
        this.nudFontSize.TabIndex = 6;
        this.nudFontSize.WriteValue(new decimal(new int[] {
        32,
        0,
        0,
        0}));
        // 
        // lblFontSize
        // 
        this.lblFontSize.AutoSize = true;
        this.lblFontSize.Location = new System.Drawing.Point(183, 42);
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
        this.cbFontName.Location = new System.Drawing.Point(71, 38);
        this.cbFontName.Name = "cbFontName";
        this.cbFontName.SetPreviewFonts(true);
        this.cbFontName.Size = new System.Drawing.Size(72, 22);
        this.cbFontName.TabIndex = 5;
        // 
        // cbFont
        // 
        this.cbFont.AutoSize = true;
        this.cbFont.Location = new System.Drawing.Point(12, 40);
        this.cbFont.Name = "cbFont";
        this.cbFont.Size = new System.Drawing.Size(62, 18);
        this.cbFont.TabIndex = 4;
        this.cbFont.Text = "字体：";
        this.cbFont.CheckedChanged += new System.EventHandler(this.cbFont_CheckedChanged);
        // 
        // lblAlpha
        // 
        this.lblAlpha.AutoSize = true;
        this.lblAlpha.Location = new System.Drawing.Point(171, 68);
        this.lblAlpha.Name = "lblAlpha";
        this.lblAlpha.Size = new System.Drawing.Size(55, 14);
        this.lblAlpha.TabIndex = 140;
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
        this.nudAlpha.Location = new System.Drawing.Point(226, 64);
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
        this.nudAlpha.TabIndex = 11;
        this.nudAlpha.WriteValue(new decimal(new int[] {
        10,
        0,
        0,
        65536}));
        // 
        // lblBackAlpha
        // 
        this.lblBackAlpha.AutoSize = true;
        this.lblBackAlpha.Location = new System.Drawing.Point(171, 146);
        this.lblBackAlpha.Name = "lblBackAlpha";
        this.lblBackAlpha.Size = new System.Drawing.Size(55, 14);
        this.lblBackAlpha.TabIndex = 143;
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
        this.nudBackAlpha.Location = new System.Drawing.Point(226, 142);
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
        this.nudBackAlpha.Size = new System.Drawing.Size(48, 22);
        this.nudBackAlpha.TabIndex = 20;
        this.nudBackAlpha.WriteValue(new decimal(new int[] {
        10,
        0,
        0,
        65536}));
        // 
        // cbBackground
        // 
        this.cbBackground.AutoSize = true;
        this.cbBackground.Location = new System.Drawing.Point(11, 144);
        this.cbBackground.Name = "cbBackground";
        this.cbBackground.Size = new System.Drawing.Size(62, 18);
        this.cbBackground.TabIndex = 18;
        this.cbBackground.Text = "背景：";
        this.cbBackground.UseVisualStyleBackColor = true;
        this.cbBackground.CheckedChanged += new System.EventHandler(this.cbBackground_CheckedChanged);
        // 
        // cbBackColor
        // 
        this.cbBackColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbBackColor.FormattingEnabled = true;
        this.cbBackColor.ItemHeight = 16;
        this.cbBackColor.Location = new System.Drawing.Point(71, 142);
        this.cbBackColor.Name = "cbBackColor";
        this.cbBackColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
        this.cbBackColor.Size = new System.Drawing.Size(72, 22);
        this.cbBackColor.TabIndex = 19;
        // 
        // lblDelay
        // 
        this.lblDelay.AutoSize = true;
        this.lblDelay.Location = new System.Drawing.Point(283, 16);
        this.lblDelay.Name = "lblDelay";
        this.lblDelay.Size = new System.Drawing.Size(115, 14);
        this.lblDelay.TabIndex = 145;
        this.lblDelay.Text = "同步：               秒";
        // 
        // nudDelay
        // 
        this.nudDelay.DecimalPlaces = 1;
        this.nudDelay.Increment = new decimal(new int[] {
        1,
        0,
        0,
        65536});
        this.nudDelay.Location = new System.Drawing.Point(326, 12);
        this.nudDelay.Maximum = new decimal(new int[] {
        99,
        0,
        0,
        65536});
        this.nudDelay.Minimum = new decimal(new int[] {
        99,
        0,
        0,
        -2147418112});
        this.nudDelay.Name = "nudDelay";
        this.nudDelay.Size = new System.Drawing.Size(48, 22);
        this.nudDelay.TabIndex = 3;
        this.nudDelay.WriteValue(new decimal(new int[] {
        0,
        0,
        0,
        0}));
        // 
        // SubtitleStyleFrom
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(401, 212);
        this.Controls.Add(this.nudDelay);
        this.Controls.Add(this.cbBackColor);
        this.Controls.Add(this.lblBackAlpha);
        this.Controls.Add(this.nudBackAlpha);
        this.Controls.Add(this.cbBackground);
        this.Controls.Add(this.lblAlpha);
        this.Controls.Add(this.nudAlpha);
        this.Controls.Add(this.cbItalic);
        this.Controls.Add(this.cbBold);
        this.Controls.Add(this.nudShadowSize);
        this.Controls.Add(this.lblShadowSize);
        this.Controls.Add(this.nudBorderSize);
        this.Controls.Add(this.lblBorderSize);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.cbBorderColor);
        this.Controls.Add(this.cbBorder);
        this.Controls.Add(this.cbShadowColor);
        this.Controls.Add(this.cbShadow);
        this.Controls.Add(this.cbForeColor);
        this.Controls.Add(this.cbFore);
        this.Controls.Add(this.cbPosition);
        this.Controls.Add(this.nudOffset);
        this.Controls.Add(this.cbOffset);
        this.Controls.Add(this.lblPosition);
        this.Controls.Add(this.nudFontSize);
        this.Controls.Add(this.lblFontSize);
        this.Controls.Add(this.cbFontName);
        this.Controls.Add(this.cbFont);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.lblDelay);
        this.Name = "SubtitleStyleFrom";
        this.ShowInTaskbar = false;
        this.Text = "字幕设置";
        ((System.ComponentModel.ISupportInitialize)(this.nudShadowSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudBackAlpha)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

}
