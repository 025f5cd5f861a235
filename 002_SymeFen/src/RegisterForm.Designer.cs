using System;
using System.Windows.Forms;

partial class RegisterForm
{
    private System.ComponentModel.IContainer components = null;
    private TextLabel lblInfo;
    private NumericTextBox txtEmail;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnRegister;
    private System.Windows.Forms.PictureBox imgIcon;
    private TextLabel lblEmail;
    private TextLabel lblRegCode;
    private NumericTextBox txtRegCode;
    private System.Windows.Forms.Button btnBuy;
    private TextLabel lblTrialHint;
    private System.Windows.Forms.Button btnRegCode;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Button btnDropDown;
    private System.Windows.Forms.ContextMenuStrip pmBuy;
    private System.Windows.Forms.ToolStripMenuItem miBuy;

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
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterForm));
        this.lblInfo = new TextLabel();
        this.txtEmail = new NumericTextBox();
        this.btnClose = new System.Windows.Forms.Button();
        this.btnRegister = new System.Windows.Forms.Button();
        this.lblEmail = new TextLabel();
        this.lblRegCode = new TextLabel();
        this.txtRegCode = new NumericTextBox();
        this.lblTrialHint = new TextLabel();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.btnRegCode = new System.Windows.Forms.Button();
        this.btnBuy = new System.Windows.Forms.Button();
        this.imgIcon = new System.Windows.Forms.PictureBox();
        this.btnDropDown = new System.Windows.Forms.Button();
        this.pmBuy = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miBuy = new System.Windows.Forms.ToolStripMenuItem();
        ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
        this.pmBuy.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblInfo
        // 
        this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lblInfo.AutoSize = true;
        this.lblInfo.BackColor = System.Drawing.Color.Transparent;
        this.lblInfo.Location = new System.Drawing.Point(72, 12);
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Size = new System.Drawing.Size(343, 28);
        this.lblInfo.TabIndex = 1;
        this.lblInfo.Text = "亲爱的用户……\r\n      请允许我向您收取一些注册费用，以维持开发及功能维护。";
        // 
        // txtEmail
        // 
        this.txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.txtEmail.Location = new System.Drawing.Point(128, 90);
        this.txtEmail.Name = "txtEmail";
        this.txtEmail.SetHint("请输入注册E-mail");
        this.txtEmail.Size = new System.Drawing.Size(259, 22);
        this.txtEmail.TabIndex = 0;
        this.txtEmail.TextChanged += new System.EventHandler(this.txtRegCode_TextChanged);
        // 
        // btnClose
        // 
        this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnClose.BackColor = System.Drawing.Color.Transparent;
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Location = new System.Drawing.Point(342, 153);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(75, 23);
        this.btnClose.TabIndex = 4;
        this.btnClose.Text = "关闭";
        this.btnClose.UseVisualStyleBackColor = false;
        // 
        // btnRegister
        // 
        this.btnRegister.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnRegister.BackColor = System.Drawing.Color.Transparent;
        this.btnRegister.Location = new System.Drawing.Point(261, 153);
        this.btnRegister.Name = "btnRegister";
        this.btnRegister.Size = new System.Drawing.Size(75, 23);
        this.btnRegister.TabIndex = 3;
        this.btnRegister.Text = "注册";
        this.btnRegister.UseVisualStyleBackColor = false;
        this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
        // 
        // lblEmail
        // 
        this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lblEmail.AutoSize = true;
        this.lblEmail.BackColor = System.Drawing.Color.Transparent;
        this.lblEmail.Location = new System.Drawing.Point(77, 93);
        this.lblEmail.Name = "lblEmail";
        this.lblEmail.Size = new System.Drawing.Size(50, 14);
        this.lblEmail.TabIndex = 11;
        this.lblEmail.Text = "E-mail：";
        // 
        // lblRegCode
        // 
        this.lblRegCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lblRegCode.AutoSize = true;
        this.lblRegCode.BackColor = System.Drawing.Color.Transparent;
        this.lblRegCode.Location = new System.Drawing.Point(72, 121);
        this.lblRegCode.Name = "lblRegCode";
        this.lblRegCode.Size = new System.Drawing.Size(55, 14);
        this.lblRegCode.TabIndex = 15;
        this.lblRegCode.Text = "注册码：";
        // 
        // txtRegCode
        // 
        this.txtRegCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.txtRegCode.Location = new System.Drawing.Point(128, 118);
        this.txtRegCode.Name = "txtRegCode";
        this.txtRegCode.SetHint("请输入您的注册码");
        this.txtRegCode.Size = new System.Drawing.Size(259, 22);
        this.txtRegCode.TabIndex = 2;
        this.txtRegCode.TextChanged += new System.EventHandler(this.txtRegCode_TextChanged);
        // 
        // lblTrialHint
        // 
        this.lblTrialHint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lblTrialHint.AutoSize = true;
        this.lblTrialHint.BackColor = System.Drawing.Color.Transparent;
        this.lblTrialHint.ForeColor = System.Drawing.Color.OrangeRed;
        this.lblTrialHint.Location = new System.Drawing.Point(71, 46);
        this.lblTrialHint.Name = "lblTrialHint";
        this.lblTrialHint.Size = new System.Drawing.Size(327, 28);
        this.lblTrialHint.TabIndex = 1;
        this.lblTrialHint.Tag = "9";
        this.lblTrialHint.Text = "未注册版本，您总共可以处理0}个视频，您已处理了{1}个。\r\n超出部分，请允许在视频右下角将显示symefen水印";
        // 
        // btnRegCode
        // 
        this.btnRegCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnRegCode.BackColor = System.Drawing.Color.Transparent;
        this.btnRegCode.Image = ((System.Drawing.Image)(resources.GetObject("btnRegCode.Image")));
        this.btnRegCode.Location = new System.Drawing.Point(393, 89);
        this.btnRegCode.Name = "btnRegCode";
        this.btnRegCode.Size = new System.Drawing.Size(23, 23);
        this.btnRegCode.TabIndex = 1;
        this.toolTip.SetToolTip(this.btnRegCode, "找回注册码");
        this.btnRegCode.UseVisualStyleBackColor = false;
        this.btnRegCode.Click += new System.EventHandler(this.btnRegCode_Click);
        // 
        // btnBuy
        // 
        this.btnBuy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnBuy.BackColor = System.Drawing.Color.Transparent;
        this.btnBuy.Image = ImageResources.GetBuy();
        this.btnBuy.Location = new System.Drawing.Point(76, 153);
        this.btnBuy.Name = "btnBuy";
        this.btnBuy.Size = new System.Drawing.Size(75, 23);
        this.btnBuy.TabIndex = 5;
        this.btnBuy.Text = "购买";
        this.btnBuy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnBuy.UseVisualStyleBackColor = false;
        this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
        // 
        // imgIcon
        // 
        this.imgIcon.BackColor = System.Drawing.Color.Transparent;
        this.imgIcon.Image = ImageResources.GetKey();
        this.imgIcon.Location = new System.Drawing.Point(12, 12);
        this.imgIcon.Name = "imgIcon";
        this.imgIcon.Size = new System.Drawing.Size(48, 48);
        this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.imgIcon.TabIndex = 8;
        this.imgIcon.TabStop = false;
        // 
        // btnDropDown
        // 
        this.btnDropDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnDropDown.BackColor = System.Drawing.Color.Transparent;
        this.btnDropDown.Image = ImageResources.GetDownArrow();
        this.btnDropDown.Location = new System.Drawing.Point(150, 153);
        this.btnDropDown.Name = "btnDropDown";
        this.btnDropDown.Size = new System.Drawing.Size(23, 23);
        this.btnDropDown.TabIndex = 16;
        this.btnDropDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnDropDown.UseVisualStyleBackColor = false;
        this.btnDropDown.Click += new System.EventHandler(this.btnDropDown_Click);
        // 
        // pmBuy
        // 
        this.pmBuy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.miBuy});
        this.pmBuy.Name = "pmBuy";
        this.pmBuy.Size = new System.Drawing.Size(125, 26);
        // 
        // miBuy
        // 
        this.miBuy.Name = "miBuy";
        this.miBuy.Size = new System.Drawing.Size(124, 22);
        this.miBuy.Text = "自助开通";
        this.miBuy.Click += new System.EventHandler(this.miBuy_Click);
        // 
        // RegisterForm
        // 
        this.AcceptButton = this.btnRegister;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(429, 188);
        this.Controls.Add(this.btnDropDown);
        this.Controls.Add(this.btnRegCode);
        this.Controls.Add(this.btnBuy);
        this.Controls.Add(this.lblRegCode);
        this.Controls.Add(this.txtRegCode);
        this.Controls.Add(this.lblEmail);
        this.Controls.Add(this.imgIcon);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnRegister);
        this.Controls.Add(this.txtEmail);
        this.Controls.Add(this.lblTrialHint);
        this.Controls.Add(this.lblInfo);
        this.Name = "RegisterForm";
        this.Text = "注册";
        ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
        this.pmBuy.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
