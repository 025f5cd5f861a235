/*
 * A modal dialog that edits watermark display options: the watermark size, delayed, interval and
 * looping display, background-colour erasing with similarity and blend, and an optional
 * multi-watermark mode chosen by count or by duration. ShowSettingsDialog sets showMultiWatermark
 * before showing the form. OnLoad hides the multi-watermark row when that flag is off, then
 * LoadSettings copies the object from AppSettings.GetAddWatermark into the controls. Only the OK
 * button runs SaveSettings, which writes the control values back onto that object. Each checkbox
 * handler enables the controls that depend on it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public class DelayShowFrom : BaseForm
{
	private IContainer components;

	private Button btnOk;

	private Button btnCancel;

	private Button btnReset;

	private WheelNumericUpDown nudInterval;

	private WheelNumericUpDown nudDuration;

	private TextLabel lblDuration;

	private WheelNumericUpDown nudDelayStart;

	private TextLabel lblInterval;

	private DpiCheckBox cbDelayShow;

	private DpiCheckBox cbWMSize;

	private PictureBox imgSwap;

	private WheelNumericUpDown nudWidth;

	private WheelNumericUpDown nudHeight;

	private TextLabel lblX;

	private TextLabel lblSeconds;

	private DpiCheckBox cbLoopShow;

	private DpiCheckBox cbEraseBG;

	private TextLabel lblSimilarity;

	private WheelNumericUpDown nudSimilarity;

	private WheelNumericUpDown nudBlend;

	private TextLabel lblBlend;

	private DpiCheckBox cbMultiWM;

	private DpiRadioButton rbByCount;

	private WheelNumericUpDown nudMWCount;

	private WheelNumericUpDown nudMWDuration;

	private DpiRadioButton rbByDuration;

	/// <summary>
	/// Read in OnLoad, so it must be assigned before ShowDialog loads the form.
	/// </summary>
	private bool showMultiWatermark;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		btnOk = new Button();
		btnCancel = new Button();
		cbLoopShow = new DpiCheckBox();
		lblSeconds = new TextLabel();
		imgSwap = new PictureBox();
		nudWidth = new WheelNumericUpDown();
		nudHeight = new WheelNumericUpDown();
		lblX = new TextLabel();
		cbWMSize = new DpiCheckBox();
		nudInterval = new WheelNumericUpDown();
		nudDuration = new WheelNumericUpDown();
		lblDuration = new TextLabel();
		nudDelayStart = new WheelNumericUpDown();
		lblInterval = new TextLabel();
		cbDelayShow = new DpiCheckBox();
		btnReset = new Button();
		cbEraseBG = new DpiCheckBox();
		lblSimilarity = new TextLabel();
		nudSimilarity = new WheelNumericUpDown();
		nudBlend = new WheelNumericUpDown();
		lblBlend = new TextLabel();
		cbMultiWM = new DpiCheckBox();
		rbByCount = new DpiRadioButton();
		nudMWCount = new WheelNumericUpDown();
		nudMWDuration = new WheelNumericUpDown();
		rbByDuration = new DpiRadioButton();
		((System.ComponentModel.ISupportInitialize)imgSwap).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudWidth).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudHeight).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudInterval).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudDuration).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudDelayStart).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudSimilarity).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudBlend).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudMWCount).BeginInit();
		((System.ComponentModel.ISupportInitialize)nudMWDuration).BeginInit();
		SuspendLayout();
		btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOk.Location = new System.Drawing.Point(223, 195);
		btnOk.Name = "btnOk";
		btnOk.Size = new System.Drawing.Size(75, 23);
		btnOk.TabIndex = 16;
		btnOk.Text = "确定";
		btnOk.UseVisualStyleBackColor = true;
		btnOk.Click += new System.EventHandler(btnOk_Click);
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(304, 195);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 23);
		btnCancel.TabIndex = 17;
		btnCancel.Text = "取消";
		btnCancel.UseVisualStyleBackColor = true;
		cbLoopShow.AutoSize = true;
		cbLoopShow.Checked = true;
		cbLoopShow.CheckState = CheckState.Checked;
		cbLoopShow.Location = new System.Drawing.Point(30, 62);
		cbLoopShow.Name = "cbLoopShow";
		cbLoopShow.Size = new System.Drawing.Size(74, 18);
		cbLoopShow.TabIndex = 7;
		cbLoopShow.Text = "循环显示";
		cbLoopShow.UseVisualStyleBackColor = true;
		lblSeconds.AutoSize = true;
		lblSeconds.Location = new System.Drawing.Point(120, 39);
		lblSeconds.Name = "lblSeconds";
		lblSeconds.Size = new System.Drawing.Size(23, 14);
		lblSeconds.TabIndex = 124;
		lblSeconds.Text = " 秒";
		imgSwap.Cursor = Cursors.Hand;
		imgSwap.Image = (System.Drawing.Image)ImageResources.GetSwap();
		imgSwap.Location = new System.Drawing.Point(194, 13);
		imgSwap.Name = "imgSwap";
		imgSwap.Size = new System.Drawing.Size(16, 16);
		imgSwap.SizeMode = PictureBoxSizeMode.AutoSize;
		imgSwap.TabIndex = 123;
		imgSwap.TabStop = false;
		imgSwap.Click += new System.EventHandler(imgSwap_Click);
		nudWidth.Location = new System.Drawing.Point(71, 10);
		nudWidth.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
		nudWidth.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
		nudWidth.Name = "nudWidth";
		nudWidth.Size = new System.Drawing.Size(49, 22);
		nudWidth.TabIndex = 1;
		nudWidth.WriteValue(new decimal(new int[] { 160, 0, 0, 0 }));
		nudHeight.Location = new System.Drawing.Point(139, 10);
		nudHeight.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
		nudHeight.Minimum = new decimal(new int[] { 9, 0, 0, 0 });
		nudHeight.Name = "nudHeight";
		nudHeight.Size = new System.Drawing.Size(49, 22);
		nudHeight.TabIndex = 2;
		nudHeight.WriteValue(new decimal(new int[] { 90, 0, 0, 0 }));
		lblX.AutoSize = true;
		lblX.Location = new System.Drawing.Point(123, 14);
		lblX.Name = "lblX";
		lblX.Size = new System.Drawing.Size(13, 14);
		lblX.TabIndex = 122;
		lblX.Text = "x";
		cbWMSize.AutoSize = true;
		cbWMSize.Location = new System.Drawing.Point(12, 12);
		cbWMSize.Name = "cbWMSize";
		cbWMSize.Size = new System.Drawing.Size(62, 18);
		cbWMSize.TabIndex = 0;
		cbWMSize.Text = "大小：";
		cbWMSize.UseVisualStyleBackColor = true;
		cbWMSize.CheckedChanged += new System.EventHandler(cbWMSize_CheckedChanged);
		nudInterval.DecimalPlaces = 1;
		nudInterval.Location = new System.Drawing.Point(192, 36);
		nudInterval.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		nudInterval.Name = "nudInterval";
		nudInterval.Size = new System.Drawing.Size(49, 22);
		nudInterval.TabIndex = 5;
		nudInterval.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
		nudDuration.DecimalPlaces = 1;
		nudDuration.Location = new System.Drawing.Point(313, 36);
		nudDuration.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		nudDuration.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
		nudDuration.Name = "nudDuration";
		nudDuration.Size = new System.Drawing.Size(53, 22);
		nudDuration.TabIndex = 6;
		nudDuration.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		lblDuration.AutoSize = true;
		lblDuration.Location = new System.Drawing.Point(270, 40);
		lblDuration.Name = "lblDuration";
		lblDuration.Size = new System.Drawing.Size(119, 14);
		lblDuration.TabIndex = 118;
		lblDuration.Text = "持续：                秒";
		nudDelayStart.DecimalPlaces = 1;
		nudDelayStart.Location = new System.Drawing.Point(71, 36);
		nudDelayStart.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		nudDelayStart.Name = "nudDelayStart";
		nudDelayStart.Size = new System.Drawing.Size(49, 22);
		nudDelayStart.TabIndex = 4;
		nudDelayStart.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
		lblInterval.AutoSize = true;
		lblInterval.Location = new System.Drawing.Point(149, 40);
		lblInterval.Name = "lblInterval";
		lblInterval.Size = new System.Drawing.Size(115, 14);
		lblInterval.TabIndex = 117;
		lblInterval.Text = "间隔：               秒";
		cbDelayShow.AutoSize = true;
		cbDelayShow.Location = new System.Drawing.Point(12, 38);
		cbDelayShow.Name = "cbDelayShow";
		cbDelayShow.Size = new System.Drawing.Size(62, 18);
		cbDelayShow.TabIndex = 3;
		cbDelayShow.Text = "延时：";
		cbDelayShow.UseVisualStyleBackColor = true;
		cbDelayShow.CheckedChanged += new System.EventHandler(cbDelayShow_CheckedChanged);
		btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		btnReset.Location = new System.Drawing.Point(12, 195);
		btnReset.Name = "btnReset";
		btnReset.Size = new System.Drawing.Size(75, 23);
		btnReset.TabIndex = 18;
		btnReset.Text = "重置";
		btnReset.UseVisualStyleBackColor = true;
		btnReset.Click += new System.EventHandler(btnReset_Click);
		cbEraseBG.AutoSize = true;
		cbEraseBG.Location = new System.Drawing.Point(12, 86);
		cbEraseBG.Name = "cbEraseBG";
		cbEraseBG.Size = new System.Drawing.Size(228, 18);
		cbEraseBG.TabIndex = 8;
		cbEraseBG.Text = "背景色消除(诸如视频之蓝幕、绿幕等)";
		cbEraseBG.UseVisualStyleBackColor = true;
		cbEraseBG.CheckedChanged += new System.EventHandler(cbEraseBG_CheckedChanged);
		lblSimilarity.AutoSize = true;
		lblSimilarity.Location = new System.Drawing.Point(26, 113);
		lblSimilarity.Name = "lblSimilarity";
		lblSimilarity.Size = new System.Drawing.Size(79, 14);
		lblSimilarity.TabIndex = 127;
		lblSimilarity.Text = "颜色相似度：";
		nudSimilarity.DecimalPlaces = 2;
		nudSimilarity.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		nudSimilarity.Location = new System.Drawing.Point(105, 109);
		nudSimilarity.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		nudSimilarity.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
		nudSimilarity.Name = "nudSimilarity";
		nudSimilarity.Size = new System.Drawing.Size(53, 22);
		nudSimilarity.TabIndex = 9;
		nudSimilarity.WriteValue(new decimal(new int[] { 1, 0, 0, 65536 }));
		nudBlend.DecimalPlaces = 2;
		nudBlend.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		nudBlend.Location = new System.Drawing.Point(249, 109);
		nudBlend.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		nudBlend.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
		nudBlend.Name = "nudBlend";
		nudBlend.Size = new System.Drawing.Size(53, 22);
		nudBlend.TabIndex = 10;
		nudBlend.WriteValue(new decimal(new int[] { 3, 0, 0, 65536 }));
		lblBlend.AutoSize = true;
		lblBlend.Location = new System.Drawing.Point(170, 113);
		lblBlend.Name = "lblBlend";
		lblBlend.Size = new System.Drawing.Size(79, 14);
		lblBlend.TabIndex = 129;
		lblBlend.Text = "迭加透明度：";
		cbMultiWM.AutoSize = true;
		cbMultiWM.ForeColor = System.Drawing.Color.OrangeRed;
		cbMultiWM.Location = new System.Drawing.Point(12, 137);
		cbMultiWM.Name = "cbMultiWM";
		cbMultiWM.Size = new System.Drawing.Size(170, 18);
		cbMultiWM.TabIndex = 11;
		cbMultiWM.Tag = "9";
		cbMultiWM.Text = "随机添加水印文件依次显示";
		cbMultiWM.CheckedChanged += new System.EventHandler(cbMultiWM_CheckedChanged);
		rbByCount.AutoSize = true;
		rbByCount.Checked = true;
		rbByCount.Location = new System.Drawing.Point(30, 162);
		rbByCount.Name = "rbByCount";
		rbByCount.Size = new System.Drawing.Size(173, 18);
		rbByCount.TabIndex = 12;
		rbByCount.TabStop = true;
		rbByCount.Text = "每个视频加入                个";
		rbByCount.UseVisualStyleBackColor = true;
		rbByCount.CheckedChanged += new System.EventHandler(rbByDuration_CheckedChanged);
		nudMWCount.Location = new System.Drawing.Point(128, 160);
		nudMWCount.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		nudMWCount.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		nudMWCount.Name = "nudMWCount";
		nudMWCount.Size = new System.Drawing.Size(49, 22);
		nudMWCount.TabIndex = 13;
		nudMWCount.WriteValue(new decimal(new int[] { 2, 0, 0, 0 }));
		nudMWDuration.DecimalPlaces = 1;
		nudMWDuration.Location = new System.Drawing.Point(313, 160);
		nudMWDuration.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
		nudMWDuration.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
		nudMWDuration.Name = "nudMWDuration";
		nudMWDuration.Size = new System.Drawing.Size(53, 22);
		nudMWDuration.TabIndex = 15;
		nudMWDuration.WriteValue(new decimal(new int[] { 9, 0, 0, 0 }));
		rbByDuration.AutoSize = true;
		rbByDuration.Location = new System.Drawing.Point(214, 162);
		rbByDuration.Name = "rbByDuration";
		rbByDuration.Size = new System.Drawing.Size(177, 18);
		rbByDuration.TabIndex = 14;
		rbByDuration.Text = "每个水印持续                 秒";
		rbByDuration.UseVisualStyleBackColor = true;
		rbByDuration.CheckedChanged += new System.EventHandler(rbByDuration_CheckedChanged);
		AcceptButton = btnOk;
		AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		CancelButton = btnCancel;
		ClientSize = new System.Drawing.Size(391, 230);
		Controls.Add(nudMWDuration);
		Controls.Add(rbByDuration);
		Controls.Add(nudMWCount);
		Controls.Add(rbByCount);
		Controls.Add(cbMultiWM);
		Controls.Add(nudBlend);
		Controls.Add(lblBlend);
		Controls.Add(nudSimilarity);
		Controls.Add(lblSimilarity);
		Controls.Add(cbEraseBG);
		Controls.Add(cbLoopShow);
		Controls.Add(lblSeconds);
		Controls.Add(imgSwap);
		Controls.Add(nudWidth);
		Controls.Add(nudHeight);
		Controls.Add(lblX);
		Controls.Add(cbWMSize);
		Controls.Add(nudInterval);
		Controls.Add(nudDuration);
		Controls.Add(lblDuration);
		Controls.Add(nudDelayStart);
		Controls.Add(lblInterval);
		Controls.Add(cbDelayShow);
		Controls.Add(btnReset);
		Controls.Add(btnCancel);
		Controls.Add(btnOk);
		Name = "DelayShowFrom";
		ShowInTaskbar = false;
		Text = "水印样式设置";
		((System.ComponentModel.ISupportInitialize)imgSwap).EndInit();
		((System.ComponentModel.ISupportInitialize)nudWidth).EndInit();
		((System.ComponentModel.ISupportInitialize)nudHeight).EndInit();
		((System.ComponentModel.ISupportInitialize)nudInterval).EndInit();
		((System.ComponentModel.ISupportInitialize)nudDuration).EndInit();
		((System.ComponentModel.ISupportInitialize)nudDelayStart).EndInit();
		((System.ComponentModel.ISupportInitialize)nudSimilarity).EndInit();
		((System.ComponentModel.ISupportInitialize)nudBlend).EndInit();
		((System.ComponentModel.ISupportInitialize)nudMWCount).EndInit();
		((System.ComponentModel.ISupportInitialize)nudMWDuration).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	public static bool ShowSettingsDialog(IWin32Window owner, bool showMultiWatermark = false)
	{
		using (DelayShowFrom delayShowFrom = new DelayShowFrom())
		{
			delayShowFrom.showMultiWatermark = showMultiWatermark;
			// True only when btnOk_Click has saved and set OK. Cancel or closing the window
			// returns false, and the using block disposes the form either way.
			return delayShowFrom.ShowDialog(owner) == DialogResult.OK;
		}
	}

	public DelayShowFrom()
	{
		InitializeComponent();
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);
		if (!showMultiWatermark)
		{
			// Shrinks the form over the hidden multi-watermark row. The bottom-anchored buttons
			// move up with the new height.
			base.Height = DpiHelper.Scale(208);
			nudMWDuration.Visible = false;
			rbByDuration.Visible = false;
			nudMWCount.Visible = false;
			rbByCount.Visible = false;
			cbMultiWM.Visible = false;
		}
		LoadSettings();
	}

	private void LoadSettings()
	{
		SymeFen.AddWatermark addWatermark = AppSettings.GetAddWatermark();
		cbWMSize.Checked = addWatermark.WMSize;
		// Assigning Checked raises CheckedChanged only when the value changes, so the handler is
		// called directly to sync the enabled state even when the stored value equals the current
		// one.
		cbWMSize_CheckedChanged(cbWMSize, System.EventArgs.Empty);
		nudWidth.WriteValue(addWatermark.Width);
		nudHeight.WriteValue(addWatermark.Height);
		cbDelayShow.Checked = addWatermark.DelayShow;
		cbDelayShow_CheckedChanged(cbDelayShow, System.EventArgs.Empty);
		nudDelayStart.WriteValue((decimal)addWatermark.DelayStart);
		nudInterval.WriteValue((decimal)addWatermark.Interval);
		nudDuration.WriteValue((decimal)addWatermark.Duration);
		cbLoopShow.Checked = addWatermark.LoopShow;
		cbEraseBG.Checked = addWatermark.EraseBG;
		cbEraseBG_CheckedChanged(cbEraseBG, System.EventArgs.Empty);
		// A stored 0.0 falls back to 0.1. Any other value is raised to at least the control's 0.01
		// minimum, so 0.005 becomes 0.01.
		nudSimilarity.WriteValue((addWatermark.Similarity != 0.0) ? System.Math.Max(nudSimilarity.Minimum, (decimal)addWatermark.Similarity) : new decimal(1, 0, 0, isNegative: false, 1));
		nudBlend.WriteValue((decimal)addWatermark.Blend);
		cbMultiWM.Checked = addWatermark.MultiWM;
		cbMultiWM_CheckedChanged(cbMultiWM, System.EventArgs.Empty);
		rbByCount.Checked = addWatermark.MWByCount;
		nudMWCount.WriteValue(addWatermark.MWCount);
		// Set explicitly so the false case also ends with exactly one radio button checked.
		rbByDuration.Checked = !addWatermark.MWByCount;
		nudMWDuration.WriteValue((decimal)addWatermark.MWDuration);
	}

	private void SaveSettings()
	{
		SymeFen.AddWatermark addWatermark = AppSettings.GetAddWatermark();
		addWatermark.WMSize = cbWMSize.Checked;
		// nudWidth and nudHeight have no decimal places, so the int casts drop nothing.
		addWatermark.Width = (int)nudWidth.ReadValue();
		addWatermark.Height = (int)nudHeight.ReadValue();
		addWatermark.DelayShow = cbDelayShow.Checked;
		addWatermark.DelayStart = (double)nudDelayStart.ReadValue();
		addWatermark.Interval = (double)nudInterval.ReadValue();
		addWatermark.Duration = (double)nudDuration.ReadValue();
		addWatermark.LoopShow = cbLoopShow.Checked;
		addWatermark.EraseBG = cbEraseBG.Checked;
		addWatermark.Similarity = (double)nudSimilarity.ReadValue();
		addWatermark.Blend = (double)nudBlend.ReadValue();
		addWatermark.MultiWM = cbMultiWM.Checked;
		addWatermark.MWByCount = rbByCount.Checked;
		addWatermark.MWCount = (int)nudMWCount.ReadValue();
		addWatermark.MWByCount = !rbByDuration.Checked;
		addWatermark.MWDuration = (double)nudMWDuration.ReadValue();
	}

	private void btnOk_Click(object sender, System.EventArgs e)
	{
		SaveSettings();
		// Setting DialogResult on a modal form closes it.
		base.DialogResult = DialogResult.OK;
	}

	private void btnReset_Click(object sender, System.EventArgs e)
	{
		// Restores the designer defaults on screen only. Nothing is saved until OK, and the
		// multi-watermark controls are left as they are.
		cbWMSize.Checked = false;
		cbWMSize_CheckedChanged(cbWMSize, System.EventArgs.Empty);
		nudWidth.WriteValue(new decimal(160));
		nudHeight.WriteValue(new decimal(90));
		cbDelayShow.Checked = false;
		cbDelayShow_CheckedChanged(cbDelayShow, e);
		nudDelayStart.WriteValue(new decimal(1));
		nudInterval.WriteValue(new decimal(1));
		nudDuration.WriteValue(new decimal(3));
		cbLoopShow.Checked = true;
		cbEraseBG.Checked = false;
		nudSimilarity.WriteValue(new decimal(1, 0, 0, isNegative: false, 1));
		nudBlend.WriteValue(new decimal(3, 0, 0, isNegative: false, 1));
	}

	private void cbWMSize_CheckedChanged(object sender, EventArgs e)
	{
		// The chained assignment gives all four controls the same Enabled value as
		// cbWMSize.Checked.
		nudWidth.Enabled = lblX.Enabled = nudHeight.Enabled = imgSwap.Enabled = cbWMSize.Checked;
	}

	private void imgSwap_Click(object sender, System.EventArgs e)
	{
		// Holds the width before it is overwritten, so 160 x 90 becomes 90 x 160.
		decimal value = nudWidth.ReadValue();
		nudWidth.WriteValue(nudHeight.ReadValue());
		nudHeight.WriteValue(value);
	}

	private void cbDelayShow_CheckedChanged(object sender, EventArgs e)
	{
		nudDelayStart.Enabled = lblSeconds.Enabled = lblInterval.Enabled = nudInterval.Enabled = lblDuration.Enabled = nudDuration.Enabled = cbLoopShow.Enabled = cbDelayShow.Checked;
	}

	private void cbEraseBG_CheckedChanged(object sender, EventArgs e)
	{
		lblSimilarity.Enabled = nudSimilarity.Enabled = lblBlend.Enabled = nudBlend.Enabled = cbEraseBG.Checked;
	}

	private void cbMultiWM_CheckedChanged(object sender, System.EventArgs e)
	{
		rbByCount.Enabled = rbByDuration.Enabled = cbMultiWM.Checked;
		// The sender is ignored, and both number boxes are recomputed from the radio buttons' new
		// Enabled state.
		rbByDuration_CheckedChanged(rbByCount, e);
	}

	private void rbByDuration_CheckedChanged(object sender, EventArgs e)
	{
		// A number box is enabled only when its radio button is both enabled (multi-watermark on)
		// and checked. Both radio buttons raise this handler, so toggling either one updates both
		// boxes.
		nudMWCount.Enabled = rbByCount.Enabled && rbByCount.Checked;
		nudMWDuration.Enabled = rbByDuration.Enabled && rbByDuration.Checked;
	}
}
