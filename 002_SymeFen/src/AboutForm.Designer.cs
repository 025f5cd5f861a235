partial class AboutForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox imgLogo;
    private TextLabel lblProduct;
    private TextLabel lblAuthor;
    private TextLabel lblHomepage;
    private TextLabel lblCopyRight;
    private System.Windows.Forms.Button btnClose;
    private TextLabel lblQQGroup;
    private TextLabel lblRegInfo;
    private TextLabel lblTrialHint;
    private TextLabel lblUnregister;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.btnClose = new System.Windows.Forms.Button();
        this.lblUnregister = new TextLabel();
        this.lblRegInfo = new TextLabel();
        this.lblQQGroup = new TextLabel();
        this.lblCopyRight = new TextLabel();
        this.lblHomepage = new TextLabel();
        this.lblAuthor = new TextLabel();
        this.lblProduct = new TextLabel();
        this.imgLogo = new System.Windows.Forms.PictureBox();
        this.lblTrialHint = new TextLabel();
        ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
        this.SuspendLayout();
        // 
        // btnClose
        // 
        this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnClose.Location = new System.Drawing.Point(303, 162);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(75, 23);
        this.btnClose.TabIndex = 0;
        this.btnClose.Text = "关闭";
        // 
        // lblUnregister
        // 
        this.lblUnregister.EnableDpiScaling(true);
        this.lblUnregister.AutoSize = true;
        this.lblUnregister.BackColor = System.Drawing.Color.Transparent;
        this.lblUnregister.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lblUnregister.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
        this.lblUnregister.ForeColor = System.Drawing.Color.SteelBlue;
        this.lblUnregister.Location = new System.Drawing.Point(12, 145);
        this.lblUnregister.Name = "lblUnregister";
        this.lblUnregister.Size = new System.Drawing.Size(55, 14);
        this.lblUnregister.TabIndex = 14;
        this.lblUnregister.Tag = "9";
        this.lblUnregister.Text = "解除注册";
        this.lblUnregister.Click += new System.EventHandler(this.lblUnregister_Click);
        // 
        // lblRegInfo
        // 
        this.lblRegInfo.EnableDpiScaling(true);
        this.lblRegInfo.AutoSize = true;
        this.lblRegInfo.BackColor = System.Drawing.Color.Transparent;
        this.lblRegInfo.ForeColor = System.Drawing.Color.Green;
        this.lblRegInfo.Location = new System.Drawing.Point(12, 115);
        this.lblRegInfo.Name = "lblRegInfo";
        this.lblRegInfo.Size = new System.Drawing.Size(74, 28);
        this.lblRegInfo.TabIndex = 11;
        this.lblRegInfo.Tag = "9";
        this.lblRegInfo.Text = "许可给：{0}\r\n有效期：{1}";
        this.lblRegInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // lblQQGroup
        // 
        this.lblQQGroup.EnableDpiScaling(true);
        this.lblQQGroup.AutoSize = true;
        this.lblQQGroup.BackColor = System.Drawing.Color.Transparent;
        this.lblQQGroup.ForeColor = System.Drawing.Color.ForestGreen;
        this.lblQQGroup.Location = new System.Drawing.Point(87, 70);
        this.lblQQGroup.Name = "lblQQGroup";
        this.lblQQGroup.Size = new System.Drawing.Size(136, 14);
        this.lblQQGroup.TabIndex = 10;
        this.lblQQGroup.Tag = "9";
        this.lblQQGroup.Text = "QQ交流群：123456789";
        this.lblQQGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // lblCopyRight
        // 
        this.lblCopyRight.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lblCopyRight.EnableDpiScaling(true);
        this.lblCopyRight.AutoSize = true;
        this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
        this.lblCopyRight.Font = new System.Drawing.Font("Tahoma", 9F);
        this.lblCopyRight.ForeColor = System.Drawing.Color.SteelBlue;
        this.lblCopyRight.Location = new System.Drawing.Point(12, 166);
        this.lblCopyRight.Name = "lblCopyRight";
        this.lblCopyRight.Size = new System.Drawing.Size(151, 14);
        this.lblCopyRight.TabIndex = 7;
        this.lblCopyRight.Tag = "9";
        this.lblCopyRight.Text = "Copyright © 2020 DalraTra";
        this.lblCopyRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // lblHomepage
        // 
        this.lblHomepage.EnableDpiScaling(true);
        this.lblHomepage.AutoSize = true;
        this.lblHomepage.BackColor = System.Drawing.Color.Transparent;
        this.lblHomepage.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lblHomepage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
        this.lblHomepage.ForeColor = System.Drawing.Color.SteelBlue;
        this.lblHomepage.Location = new System.Drawing.Point(86, 48);
        this.lblHomepage.Name = "lblHomepage";
        this.lblHomepage.Size = new System.Drawing.Size(242, 14);
        this.lblHomepage.TabIndex = 1;
        this.lblHomepage.Tag = "9";
        this.lblHomepage.Text = "https://www.videomate.example/download.html";
        this.lblHomepage.Click += new System.EventHandler(this.lblHomepage_Click);
        // 
        // lblAuthor
        // 
        this.lblAuthor.EnableDpiScaling(true);
        this.lblAuthor.AutoSize = true;
        this.lblAuthor.BackColor = System.Drawing.Color.Transparent;
        this.lblAuthor.Font = new System.Drawing.Font("Tahoma", 9F);
        this.lblAuthor.Location = new System.Drawing.Point(86, 30);
        this.lblAuthor.Name = "lblAuthor";
        this.lblAuthor.Size = new System.Drawing.Size(55, 14);
        this.lblAuthor.TabIndex = 3;
        this.lblAuthor.Text = "caltadex";
        this.lblAuthor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // lblProduct
        // 
        this.lblProduct.EnableDpiScaling(true);
        this.lblProduct.AutoSize = true;
        this.lblProduct.BackColor = System.Drawing.Color.Transparent;
        this.lblProduct.Font = new System.Drawing.Font("Tahoma", 9F);
        this.lblProduct.Location = new System.Drawing.Point(86, 12);
        this.lblProduct.Name = "lblProduct";
        this.lblProduct.Size = new System.Drawing.Size(122, 14);
        this.lblProduct.TabIndex = 2;
        this.lblProduct.Text = "SymeFen v1.0.0";
        this.lblProduct.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // imgLogo
        // 
        this.imgLogo.BackColor = System.Drawing.Color.Transparent;
        this.imgLogo.Image = ImageResources.GetAppLogo();
        this.imgLogo.Location = new System.Drawing.Point(12, 12);
        this.imgLogo.Name = "imgLogo";
        this.imgLogo.Size = new System.Drawing.Size(64, 64);
        this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgLogo.TabIndex = 1;
        this.imgLogo.TabStop = false;
        this.imgLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // lblTrialHint
        // 
        this.lblTrialHint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lblTrialHint.EnableDpiScaling(true);
        this.lblTrialHint.AutoSize = true;
        this.lblTrialHint.BackColor = System.Drawing.Color.Transparent;
        this.lblTrialHint.ForeColor = System.Drawing.Color.OrangeRed;
        this.lblTrialHint.Location = new System.Drawing.Point(12, 117);
        this.lblTrialHint.Name = "lblTrialHint";
        this.lblTrialHint.Size = new System.Drawing.Size(140, 42);
        this.lblTrialHint.TabIndex = 12;
        this.lblTrialHint.Tag = "9";
        this.lblTrialHint.Text = "未注册版本：\r\n您总共可以处理0}个视频\r\n您已处理了{1}个";
        this.lblTrialHint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        // 
        // AboutForm
        // 
        this.AcceptButton = this.btnClose;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(390, 197);
        this.KeyPreview = true;
        this.Controls.Add(this.lblUnregister);
        this.Controls.Add(this.lblRegInfo);
        this.Controls.Add(this.lblQQGroup);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.lblCopyRight);
        this.Controls.Add(this.lblHomepage);
        this.Controls.Add(this.lblAuthor);
        this.Controls.Add(this.lblProduct);
        this.Controls.Add(this.imgLogo);
        this.Controls.Add(this.lblTrialHint);
        this.Name = "AboutForm";
        this.Text = "关于...";
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseDown);
        ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
