/*
 * Edits which transition effects may be picked at random and how long each transition lasts, and
 * stores the result in one of two settings objects. BGMConcatMode is set by ShowTransDialog before
 * the form loads. It selects AppSettings.GetConcat() when true and GetTransConcat() otherwise, and
 * both LoadSettings and SaveSettings follow it. The list is filled from the keys of
 * AppSettings.TransitionNames, while the values name the preview GIFs under the xfades folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SymeFen;

public class TransEffectForm : BaseForm
{
    #region Windows 窗体设计器生成的代码
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.nudTransDuration = new WheelNumericUpDown();
        this.lblDuration = new TextLabel();
        this.clTransValue = new System.Windows.Forms.CheckedListBox();
        this.lblDesc = new TextLabel();
        this.lblCheckAll = new TextLabel();
        this.imgTransEffect = new System.Windows.Forms.PictureBox();
        this.btnReset = new System.Windows.Forms.Button();
        this.labelEx1 = new TextLabel();
        ((System.ComponentModel.ISupportInitialize)(this.nudTransDuration)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgTransEffect)).BeginInit();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.BackColor = System.Drawing.Color.Transparent;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(574, 226);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.BackColor = System.Drawing.Color.Transparent;
        this.btnOk.Location = new System.Drawing.Point(493, 226);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "确定";
        this.btnOk.UseVisualStyleBackColor = false;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // nudTransDuration
        // 
        this.nudTransDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.nudTransDuration.DecimalPlaces = 1;
        this.nudTransDuration.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudTransDuration.Location = new System.Drawing.Point(77, 191);
        this.nudTransDuration.Maximum = new decimal(new int[] { 99, 0, 0, 65536 });
        this.nudTransDuration.Minimum = new decimal(new int[] { 2, 0, 0, 65536 });
        this.nudTransDuration.Name = "nudTransDuration";
        this.nudTransDuration.Size = new System.Drawing.Size(46, 22);
        this.nudTransDuration.TabIndex = 1;
        this.nudTransDuration.WriteValue(new decimal(new int[] { 2, 0, 0, 0 }));
        // 
        // lblDuration
        // 
        this.lblDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblDuration.AutoSize = true;
        this.lblDuration.Location = new System.Drawing.Point(12, 195);
        this.lblDuration.Name = "lblDuration";
        this.lblDuration.Size = new System.Drawing.Size(135, 14);
        this.lblDuration.TabIndex = 6;
        this.lblDuration.Text = "转场时长：              秒";
        // 
        // clTransValue
        // 
        this.clTransValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.clTransValue.ColumnWidth = 84;
        this.clTransValue.FormattingEnabled = true;
        this.clTransValue.Location = new System.Drawing.Point(12, 28);
        this.clTransValue.MultiColumn = true;
        this.clTransValue.Name = "clTransValue";
        this.clTransValue.Size = new System.Drawing.Size(424, 157);
        this.clTransValue.TabIndex = 0;
        this.clTransValue.SelectedIndexChanged += new System.EventHandler(this.clTransValue_SelectedIndexChanged);
        // 
        // lblDesc
        // 
        this.lblDesc.AutoSize = true;
        this.lblDesc.ForeColor = System.Drawing.Color.DodgerBlue;
        this.lblDesc.Location = new System.Drawing.Point(79, 9);
        this.lblDesc.Name = "lblDesc";
        this.lblDesc.Size = new System.Drawing.Size(487, 14);
        this.lblDesc.TabIndex = 7;
        this.lblDesc.Tag = "9";
        this.lblDesc.Text = "您可在这里设置需要使用的转场效果。程序在合成视频时，于勾选的转场效果中随机选取。";
        // 
        // lblCheckAll
        // 
        this.lblCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblCheckAll.AutoSize = true;
        this.lblCheckAll.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lblCheckAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lblCheckAll.ForeColor = System.Drawing.Color.DodgerBlue;
        this.lblCheckAll.Location = new System.Drawing.Point(373, 195);
        this.lblCheckAll.Name = "lblCheckAll";
        this.lblCheckAll.Size = new System.Drawing.Size(63, 14);
        this.lblCheckAll.TabIndex = 79;
        this.lblCheckAll.Tag = "9";
        this.lblCheckAll.Text = "全选&&不选";
        this.lblCheckAll.Click += new System.EventHandler(this.lblCheckAll_Click);
        // 
        // imgTransEffect
        // 
        this.imgTransEffect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.imgTransEffect.Location = new System.Drawing.Point(442, 28);
        this.imgTransEffect.Name = "imgTransEffect";
        this.imgTransEffect.Size = new System.Drawing.Size(207, 157);
        this.imgTransEffect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.imgTransEffect.TabIndex = 81;
        this.imgTransEffect.TabStop = false;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnReset.Location = new System.Drawing.Point(12, 226);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(75, 23);
        this.btnReset.TabIndex = 4;
        this.btnReset.Text = "重置";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // labelEx1
        // 
        this.labelEx1.AutoSize = true;
        this.labelEx1.Location = new System.Drawing.Point(12, 9);
        this.labelEx1.Name = "labelEx1";
        this.labelEx1.Size = new System.Drawing.Size(67, 14);
        this.labelEx1.TabIndex = 82;
        this.labelEx1.Text = "转场列表：";
        // 
        // TransEffectForm
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(661, 261);
        this.Controls.Add(this.labelEx1);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.imgTransEffect);
        this.Controls.Add(this.lblCheckAll);
        this.Controls.Add(this.lblDesc);
        this.Controls.Add(this.clTransValue);
        this.Controls.Add(this.nudTransDuration);
        this.Controls.Add(this.lblDuration);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.Name = "TransEffectForm";
        this.Text = "转场设置";
        ((System.ComponentModel.ISupportInitialize)(this.nudTransDuration)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgTransEffect)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout(); 
    }
    #endregion

    public static bool ShowTransDialog(IWin32Window parent, bool BGMConcatMode = true)
    {
    	using (TransEffectForm frm = new TransEffectForm())
        {
    		frm.BGMConcatMode = BGMConcatMode;
            return frm.ShowDialog(parent) == DialogResult.OK;
        }
    }
    public TransEffectForm()
    {
        InitializeComponent();
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // On scaled displays the height is rebuilt from the list's bottom edge, plus one button
        // height and a scaled 84-pixel margin.
        if (DpiHelper.IsScaled()) { this.Height = clTransValue.Top + clTransValue.Height + btnReset.Height + DpiHelper.Scale(84); }
        LoadSettings();
    }
	private void LoadSettings()
	{
		this.clTransValue.Items.Clear();
		foreach (KeyValuePair<string, string> current in AppSettings.TransitionNames)
		{
			this.clTransValue.Items.Add(current.Key);
		}
		Concat xconcat = AppSettings.GetConcat();
		TransConcat xtransConcat = AppSettings.GetTransConcat();
		string text = this.BGMConcatMode ? xconcat.TransValue : xtransConcat.TransValue;
		if (!string.IsNullOrEmpty(text))
		{
			for (int i = 0; i <= this.clTransValue.Items.Count - 1; i++)
			{
				// An item is checked when its name appears anywhere in the stored text, which
				// SaveSettings writes as names each followed by a comma, e.g. "A,B,".
				this.clTransValue.SetItemChecked(i, text.Contains(this.clTransValue.Items[i].ToString()));
			}
		}
		// If nothing was stored or nothing matched, the check-all handler runs; checkAllFlag
		// starts false, so that call checks every item.
		if (this.clTransValue.CheckedItems.Count == 0)
		{
            this.lblCheckAll_Click(this.lblCheckAll, EventArgs.Empty);
		}
		// Selects the first checked item and calls the handler directly to show its preview.
		this.clTransValue.SelectedItem = this.clTransValue.CheckedItems[0];
		this.clTransValue_SelectedIndexChanged(this.clTransValue, EventArgs.Empty);
		this.nudTransDuration.WriteValue((decimal)(this.BGMConcatMode ? xconcat.TransDuration : xtransConcat.TransDuration));
	}
	private void SaveSettings()
	{
		if (this.BGMConcatMode)
		{
			Concat xconcat = AppSettings.GetConcat();
			xconcat.TransValue = string.Empty;
			foreach (object current in this.clTransValue.CheckedItems)
			{
				xconcat.TransValue = xconcat.TransValue + current.ToString() + ",";
			}
			xconcat.TransDuration = (double)this.nudTransDuration.ReadValue();
			xconcat.Save();
			return;
		}
		TransConcat xtransConcat = AppSettings.GetTransConcat();
		xtransConcat.TransValue = string.Empty;
		foreach (object current2 in this.clTransValue.CheckedItems)
		{
			xtransConcat.TransValue = xtransConcat.TransValue + current2.ToString() + ",";
		}
		xtransConcat.TransDuration = (double)this.nudTransDuration.ReadValue();
		xtransConcat.Save();
	}
	private void btnOk_Click(object sender, EventArgs e)
	{
        // An empty selection is not saved; the warning leaves the dialog open.
        if (this.clTransValue.CheckedItems.Count == 0)
        {
            MessageHelper.ShowWarning(this, "请至少勾选一个转场效果。");
            return;
        }
        this.SaveSettings();
        this.DialogResult = DialogResult.OK;
    }
	private void btnReset_Click(object sender, EventArgs e)
	{
		for (int i = 0; i <= this.clTransValue.Items.Count - 1; i++)
		{
			this.clTransValue.SetItemChecked(i, true);
		}
		// The default duration is 2 in background-music mode and 1 otherwise; WriteValue clamps it
		// into the box's range.
		this.nudTransDuration.WriteValue((decimal)(this.BGMConcatMode ? 2 : 1));
	}
	private void lblCheckAll_Click(object sender, EventArgs e)
	{
		// When every item is checked, the toggle below yields false and the link unchecks
		// everything. Otherwise it flips the last bulk state, e.g. after a check-all followed by
		// one manual uncheck, the next click unchecks all.
		if (this.clTransValue.CheckedItems.Count == this.clTransValue.Items.Count)
		{
			this.checkAllFlag = true;
		}
		this.checkAllFlag = !this.checkAllFlag;
		for (int i = 0; i <= this.clTransValue.Items.Count - 1; i++)
		{
			this.clTransValue.SetItemChecked(i, this.checkAllFlag);
		}
	}
	private void clTransValue_SelectedIndexChanged(object sender, EventArgs e)
	{
		// SelectedItem holds a TransitionNames key; its mapped value names the GIF, and the
		// picture box is hidden when that file is missing.
		string text = Path.Combine(AppSettings.GetAppDirectory(), "xfades", AppSettings.TransitionNames[this.clTransValue.SelectedItem.ToString()] + ".gif");
		this.imgTransEffect.Visible = File.Exists(text);
		if (File.Exists(text))
		{
			this.imgTransEffect.Image = Image.FromFile(text);
		}
	}
	private System.ComponentModel.IContainer components;
	private CheckedListBox clTransValue;
	/// <summary>
	/// The designer limits this value to 0.2–9.9 in steps of 0.1.
	/// </summary>
	private WheelNumericUpDown nudTransDuration;
	private TextLabel lblDuration;
	private Button btnOk;
	private Button btnCancel;
	private TextLabel lblDesc;
	private ToolTip toolTip;
	private bool BGMConcatMode;
	private TextLabel lblCheckAll;
	private PictureBox imgTransEffect;
	private Button btnReset;
	private TextLabel labelEx1;
	private bool checkAllFlag;
}
