using System;
using System.Windows.Forms;

partial class RWPeriodFrom
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnReset;
    private WheelNumericUpDown nudLength;
    private WheelNumericUpDown nudStart;
    private TextLabel lblLength;
    private DpiCheckBox cbPeriod;
    private TextLabel lblSeconds;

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
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnReset = new System.Windows.Forms.Button();
        this.nudLength = new WheelNumericUpDown();
        this.nudStart = new WheelNumericUpDown();
        this.lblLength = new TextLabel();
        this.cbPeriod = new DpiCheckBox();
        this.lblSeconds = new TextLabel();
        ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnOk.Location = new System.Drawing.Point(128, 69);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 3;
        this.btnOk.Text = "确定";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(209, 69);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnReset.Location = new System.Drawing.Point(12, 69);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(75, 23);
        this.btnReset.TabIndex = 5;
        this.btnReset.Text = "重置";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // nudLength
        // 
        this.nudLength.DecimalPlaces = 2;
        this.nudLength.Location = new System.Drawing.Point(204, 34);
        this.nudLength.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
        this.nudLength.Name = "nudLength";
        this.nudLength.Size = new System.Drawing.Size(60, 22);
        this.nudLength.TabIndex = 2;
        this.nudLength.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
        // 
        // nudStart
        // 
        this.nudStart.DecimalPlaces = 2;
        this.nudStart.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudStart.Location = new System.Drawing.Point(71, 34);
        this.nudStart.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
        this.nudStart.Name = "nudStart";
        this.nudStart.Size = new System.Drawing.Size(60, 22);
        this.nudStart.TabIndex = 1;
        this.nudStart.WriteValue(new decimal(new int[] { 0, 0, 0, 0 }));
        // 
        // lblLength
        // 
        this.lblLength.AutoSize = true;
        this.lblLength.Location = new System.Drawing.Point(161, 38);
        this.lblLength.Name = "lblLength";
        this.lblLength.Size = new System.Drawing.Size(127, 14);
        this.lblLength.TabIndex = 117;
        this.lblLength.Text = "长度：                  秒";
        // 
        // cbPeriod
        // 
        this.cbPeriod.AutoSize = true;
        this.cbPeriod.Location = new System.Drawing.Point(12, 10);
        this.cbPeriod.Name = "cbPeriod";
        this.cbPeriod.Size = new System.Drawing.Size(242, 18);
        this.cbPeriod.TabIndex = 0;
        this.cbPeriod.Text = "时段设置 - 您可只擦除视频中某一段水印";
        this.cbPeriod.UseVisualStyleBackColor = true;
        this.cbPeriod.CheckedChanged += new System.EventHandler(this.cbPeriod_CheckedChanged);
        // 
        // lblSeconds
        // 
        this.lblSeconds.AutoSize = true;
        this.lblSeconds.Location = new System.Drawing.Point(28, 38);
        this.lblSeconds.Name = "lblSeconds";
        this.lblSeconds.Size = new System.Drawing.Size(127, 14);
        this.lblSeconds.TabIndex = 124;
        this.lblSeconds.Text = "开始：                  秒";
        // 
        // RWPeriodFrom
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(296, 104);
        this.Controls.Add(this.nudLength);
        this.Controls.Add(this.nudStart);
        this.Controls.Add(this.lblLength);
        this.Controls.Add(this.cbPeriod);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.lblSeconds);
        this.Name = "RWPeriodFrom";
        this.ShowInTaskbar = false;
        this.Text = "擦除时段";
        ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
