using System;
using System.Windows.Forms;

namespace SymeFen
{
    partial class SelectWatermarkForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbPosition = new System.Windows.Forms.ComboBox();
            this.lblSPos = new TextLabel();
            this.lblWMInfo = new TextLabel();
            this.imgScreenshot = new ScreenshotPanel();
            this.watermark2 = new CropBoxControl();
            this.watermark1 = new CropBoxControl();
            this.lblWaiting = new TextLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgScreenshot)).BeginInit();
            this.imgScreenshot.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(472, 373);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(553, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbPosition
            // 
            this.cbPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPosition.BackColor = System.Drawing.SystemColors.Window;
            this.cbPosition.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbPosition.Location = new System.Drawing.Point(407, 373);
            this.cbPosition.Name = "cbPosition";
            this.cbPosition.Size = new System.Drawing.Size(38, 22);
            this.cbPosition.TabIndex = 0;
            this.cbPosition.SelectedIndexChanged += new System.EventHandler(this.cbPosition_SelectedIndexChanged);
            this.cbPosition.TextChanged += new System.EventHandler(this.cbPosition_Changed);
            this.cbPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbPosition_KeyPress);
            // 
            // lblSPos
            // 
            this.lblSPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSPos.AutoSize = true;
            this.lblSPos.Location = new System.Drawing.Point(358, 377);
            this.lblSPos.Name = "lblSPos";
            this.lblSPos.Size = new System.Drawing.Size(107, 14);
            this.lblSPos.TabIndex = 4;
            this.lblSPos.Text = " 截图第            秒";
            // 
            // lblWMInfo
            // 
            this.lblWMInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWMInfo.AutoSize = true;
            this.lblWMInfo.Location = new System.Drawing.Point(12, 377);
            this.lblWMInfo.Name = "lblWMInfo";
            this.lblWMInfo.Size = new System.Drawing.Size(210, 14);
            this.lblWMInfo.TabIndex = 1;
            this.lblWMInfo.Text = "水印：W: {0}, H: {1}, X: {2}, Y: {3}";
            this.lblWMInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgScreenshot
            // 
            this.imgScreenshot.BackColor = System.Drawing.SystemColors.Window;
            this.imgScreenshot.Controls.Add(this.watermark2);
            this.imgScreenshot.Controls.Add(this.watermark1);
            this.imgScreenshot.Controls.Add(this.lblWaiting);
            this.imgScreenshot.Location = new System.Drawing.Point(0, 0);
            this.imgScreenshot.Name = "imgScreenshot";
            this.imgScreenshot.Size = new System.Drawing.Size(640, 360);
            this.imgScreenshot.TabIndex = 0;
            this.imgScreenshot.TabStop = false;
            this.imgScreenshot.Paint += new System.Windows.Forms.PaintEventHandler(this.imgScreenshot_Paint);
            // 
            // watermark2
            // 
            this.watermark2.BackColor = System.Drawing.Color.Transparent;
            this.watermark2.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.watermark2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.watermark2.SetInnerBorder(System.Drawing.Color.DodgerBlue);
            this.watermark2.Location = new System.Drawing.Point(553, 12);
            this.watermark2.Name = "watermark2";
            this.watermark2.SetRadius(0D);
            this.watermark2.Size = new System.Drawing.Size(75, 23);
            this.watermark2.TabIndex = 5;
            this.watermark2.Text = "2";
            this.watermark2.Move += new System.EventHandler(this.watermark1_Resize);
            this.watermark2.Resize += new System.EventHandler(this.watermark1_Resize);
            // 
            // watermark1
            // 
            this.watermark1.BackColor = System.Drawing.Color.Transparent;
            this.watermark1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.watermark1.ForeColor = System.Drawing.Color.OrangeRed;
            this.watermark1.Location = new System.Drawing.Point(472, 12);
            this.watermark1.Name = "watermark1";
            this.watermark1.SetRadius(0D);
            this.watermark1.Size = new System.Drawing.Size(75, 23);
            this.watermark1.TabIndex = 4;
            this.watermark1.Text = "1";
            this.watermark1.Move += new System.EventHandler(this.watermark1_Resize);
            this.watermark1.Resize += new System.EventHandler(this.watermark1_Resize);
            // 
            // lblWaiting
            // 
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Location = new System.Drawing.Point(269, 173);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Size = new System.Drawing.Size(103, 14);
            this.lblWaiting.TabIndex = 3;
            this.lblWaiting.Text = "处理中，请稍候...";
            // 
            // SelectWatermarkForm
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.imgScreenshot);
            this.Controls.Add(this.cbPosition);
            this.Controls.Add(this.lblSPos);
            this.Controls.Add(this.lblWMInfo);
            this.Name = "SelectWatermarkForm";
            this.Text = "设置水印区域";
            ((System.ComponentModel.ISupportInitialize)(this.imgScreenshot)).EndInit();
            this.imgScreenshot.ResumeLayout(false);
            this.imgScreenshot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComboBox cbPosition;
        private TextLabel lblSPos;
        private TextLabel lblWMInfo;
        private ScreenshotPanel imgScreenshot;
        private Button btnApply;
        private Button btnCancel;
        private TextLabel lblWaiting;
        private CropBoxControl watermark2;
        private CropBoxControl watermark1;
    }
}
