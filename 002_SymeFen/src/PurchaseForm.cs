/*
 * Collects a license order (period, seat count, payment method, email) in a modal dialog and turns
 * it into a query string. ShowPurchaseDialog seeds the email and renewal flag, shows the form,
 * then reads the controls through BuildOrderQuery. The period combo and the seat spinner both
 * drive UpdateAmount, and the email box enables or disables Buy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class PurchaseForm : BaseForm
{
	private string defaultEmail;

	private bool isRenewal;

	private string amountFormat;

	private IContainer components;

	private NumericTextBox txtEmail;

	private Button btnCancel;

	private Button btnBuy;

	private PictureBox imgIcon;

	private TextLabel lblEmail;

	private TextLabel lblPayMode;

	private TextLabel lblDateType;

	private TextLabel lblNumber;

	private ComboBox cbDateType;

	private NumericUpDown nudNumber;

	private RadioButton rbAlipay;

	private RadioButton rbWxpay;

	private TextLabel lblAmount;

	private System.Windows.Forms.PictureBox imgNumber;

	private System.Windows.Forms.ToolTip toolTip;

	public static bool ShowPurchaseDialog(IWin32Window owner, string email, bool renew, out string query)
	{
		using (PurchaseForm purchaseForm = new PurchaseForm())
		{
			// A null or empty email argument falls back to the email from
			// LicenseManager.GetUserInfo().
			purchaseForm.defaultEmail = ((!string.IsNullOrEmpty(email)) ? email : LicenseManager.GetUserInfo().GetEmail());
			purchaseForm.isRenewal = renew;
			DialogResult dialogResult = purchaseForm.ShowDialog(owner);
			// The query is built before the using block disposes the form, and it is built even on
			// cancel, so callers must check the return value.
			query = purchaseForm.BuildOrderQuery();
			return dialogResult == DialogResult.OK;
		}
	}

	public PurchaseForm()
	{
		this.InitializeComponent();
		this.btnBuy.Enabled = false;
		this.nudNumber.MouseWheel += this.nudNumber_MouseWheel;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		if (this.isRenewal)
		{
			this.Text = "续订";
		}

		// The designer text holds a {0} placeholder. It must be captured before the next line,
		// because selecting a period fires UpdateAmount, which formats with this field.
		this.amountFormat = this.lblAmount.Text;
		this.cbDateType.SelectedIndex = 1;
		// Assigning the text raises TextChanged, so a valid default email enables Buy at once.
		this.txtEmail.Text = this.defaultEmail;
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
		this.txtEmail.Focus();
	}

	private void nudNumber_MouseWheel(object sender, MouseEventArgs e)
	{
		HandledMouseEventArgs handledMouseEventArgs = e as HandledMouseEventArgs;
		// Marking the event handled suppresses the built-in wheel step, so each wheel event moves
		// exactly one Increment. The result is clamped because assigning a Value outside
		// Minimum..Maximum throws.
		handledMouseEventArgs.Handled = true;
		NumericUpDown numericUpDown = sender as NumericUpDown;
		decimal num2 = numericUpDown.Value + ((handledMouseEventArgs.Delta > 0) ? numericUpDown.Increment : (-numericUpDown.Increment));

		if (num2 < numericUpDown.Minimum)
		{
			num2 = numericUpDown.Minimum;
		}

		if (num2 > numericUpDown.Maximum)
		{
			num2 = numericUpDown.Maximum;
		}

		numericUpDown.Value = num2;
	}

	private string BuildOrderQuery()
	{
		LicenseManager.GetUserInfo();
		var text = LicenseManager.smethod_34(this.txtEmail.Text, this.GetDurationCode());
		var str = this.rbAlipay.Checked ? "alipay" : "wechat";
		return string.Format("pid={0}&mail={1}&code={2}&dt={3}&num={4}&payment={5}", new object[]
		{
			AppSettings.smethod_2(),
			this.txtEmail.Text,
			text,
			this.GetDurationCode(),
			this.nudNumber.Value,
			str
		});
	}

	private int GetDurationCode()
	{
		int[] array = new int[4]
		{
			4,
			6,
			15,
			0
		};
		// The index must stay within the four combo items, or the lookup throws.
		return array[this.cbDateType.SelectedIndex];
	}

	private void UpdateAmount()
	{
		int[] array = new int[4]
		{
			39,
			79,
			199,
			399
		};
		int num = array[this.cbDateType.SelectedIndex];
		// Example: with index 1 (79) and 3 seats, the label shows ￥237.
		int num2 = (int)((decimal)num * this.nudNumber.Value);
		this.lblAmount.Text = string.Format(this.amountFormat, "￥" + num2.ToString());
	}

	private void cbDateType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Maximum is reset to 9 first; index 2 then caps it at 5 and the last item caps it at 2.
		// Lowering Maximum below the current value pulls the value down, which raises
		// ValueChanged.
		this.nudNumber.Maximum = new decimal(9);
		if (this.cbDateType.SelectedIndex == 2)
		{
			this.nudNumber.Maximum = new decimal(5);
		}
		else if (this.cbDateType.SelectedIndex == this.cbDateType.Items.Count - 1)
		{
			this.nudNumber.Maximum = new decimal(2);
		}

		this.UpdateAmount();
	}

	private void nudNumber_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateAmount();
	}

	private void txtEmail_TextChanged(object sender, EventArgs e)
	{
		var trim = this.txtEmail.Text.Trim();
		this.btnBuy.Enabled = MediaFileHelper.IsEmailAddress(trim);
	}

	private void btnBuy_Click(object sender, EventArgs e)
	{
		string text;

		// When smethod_39 returns false, the dialog closes with OK at once. Otherwise a Yes/No
		// prompt defaulting to No appears; only Yes closes with OK, and any other answer returns
		// focus to the email box.
		if (!LicenseManager.smethod_39(this.txtEmail.Text.Trim()))
		{
			DialogResult = DialogResult.OK;
			return;
		}

		text = string.Format("邮箱地址[{0}]已在使用中。" + Environment.NewLine + "再次使用将导致已有的注册信息被覆盖，确定使用此邮箱？", this.txtEmail.Text.Trim());

		if (MessageHelper.ShowMessage(this, text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
		{
			this.txtEmail.Focus();
			return;
		}

		DialogResult = DialogResult.OK;
	}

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
		this.btnBuy = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.lblAmount = new TextLabel();
		this.rbWxpay = new System.Windows.Forms.RadioButton();
		this.rbAlipay = new System.Windows.Forms.RadioButton();
		this.nudNumber = new System.Windows.Forms.NumericUpDown();
		this.cbDateType = new System.Windows.Forms.ComboBox();
		this.lblNumber = new TextLabel();
		this.lblDateType = new TextLabel();
		this.lblPayMode = new TextLabel();
		this.lblEmail = new TextLabel();
		this.imgIcon = new System.Windows.Forms.PictureBox();
		this.txtEmail = new NumericTextBox();
		this.imgNumber = new System.Windows.Forms.PictureBox();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgNumber)).BeginInit();
		this.SuspendLayout();
		// btnBuy
		this.btnBuy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnBuy.BackColor = System.Drawing.Color.Transparent;
		this.btnBuy.Location = new System.Drawing.Point(226, 98);
		this.btnBuy.Name = "btnBuy";
		this.btnBuy.Size = new System.Drawing.Size(75, 23);
		this.btnBuy.TabIndex = 5;
		this.btnBuy.Tag = "9";
		this.btnBuy.Text = "继续";
		this.btnBuy.UseVisualStyleBackColor = false;
		this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
		// btnCancel
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(307, 98);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 6;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		// lblAmount
		this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.lblAmount.AutoSize = true;
		this.lblAmount.BackColor = System.Drawing.Color.Transparent;
		this.lblAmount.ForeColor = System.Drawing.Color.OrangeRed;
		this.lblAmount.Location = new System.Drawing.Point(73, 102);
		this.lblAmount.Name = "lblAmount";
		this.lblAmount.Size = new System.Drawing.Size(62, 14);
		this.lblAmount.TabIndex = 18;
		this.lblAmount.Tag = "9";
		this.lblAmount.Text = "金额：{0}";
		// rbWxpay
		this.rbWxpay.AutoSize = true;
		this.rbWxpay.BackColor = System.Drawing.Color.Transparent;
		this.rbWxpay.Location = new System.Drawing.Point(231, 40);
		this.rbWxpay.Name = "rbWxpay";
		this.rbWxpay.Size = new System.Drawing.Size(73, 18);
		this.rbWxpay.TabIndex = 3;
		this.rbWxpay.Text = "微信支付";
		this.rbWxpay.UseVisualStyleBackColor = false;
		// rbAlipay
		this.rbAlipay.AutoSize = true;
		this.rbAlipay.BackColor = System.Drawing.Color.Transparent;
		this.rbAlipay.Checked = true;
		this.rbAlipay.Location = new System.Drawing.Point(146, 40);
		this.rbAlipay.Name = "rbAlipay";
		this.rbAlipay.Size = new System.Drawing.Size(61, 18);
		this.rbAlipay.TabIndex = 2;
		this.rbAlipay.TabStop = true;
		this.rbAlipay.Text = "支付宝";
		this.rbAlipay.UseVisualStyleBackColor = false;
		// nudNumber
		this.nudNumber.Location = new System.Drawing.Point(320, 12);
		this.nudNumber.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
		this.nudNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
		this.nudNumber.Name = "nudNumber";
		this.nudNumber.Size = new System.Drawing.Size(40, 22);
		this.nudNumber.TabIndex = 1;
		this.nudNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
		this.nudNumber.ValueChanged += new System.EventHandler(this.nudNumber_ValueChanged);
		// cbDateType
		this.cbDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbDateType.FormattingEnabled = true;
		this.cbDateType.Items.AddRange(new object[] {
            "月",
            "季度",
            "年",
            "终身"});
		this.cbDateType.Location = new System.Drawing.Point(146, 12);
		this.cbDateType.Name = "cbDateType";
		this.cbDateType.Size = new System.Drawing.Size(72, 22);
		this.cbDateType.TabIndex = 0;
		this.cbDateType.SelectedIndexChanged += new System.EventHandler(this.cbDateType_SelectedIndexChanged);
		// lblNumber
		this.lblNumber.AutoSize = true;
		this.lblNumber.BackColor = System.Drawing.Color.Transparent;
		this.lblNumber.Location = new System.Drawing.Point(247, 16);
		this.lblNumber.Name = "lblNumber";
		this.lblNumber.Size = new System.Drawing.Size(67, 14);
		this.lblNumber.TabIndex = 17;
		this.lblNumber.Text = "授权数量：";
		// lblDateType
		this.lblDateType.AutoSize = true;
		this.lblDateType.BackColor = System.Drawing.Color.Transparent;
		this.lblDateType.Location = new System.Drawing.Point(73, 16);
		this.lblDateType.Name = "lblDateType";
		this.lblDateType.Size = new System.Drawing.Size(67, 14);
		this.lblDateType.TabIndex = 16;
		this.lblDateType.Text = "日期区间：";
		// lblPayMode
		this.lblPayMode.AutoSize = true;
		this.lblPayMode.BackColor = System.Drawing.Color.Transparent;
		this.lblPayMode.Location = new System.Drawing.Point(73, 42);
		this.lblPayMode.Name = "lblPayMode";
		this.lblPayMode.Size = new System.Drawing.Size(67, 14);
		this.lblPayMode.TabIndex = 15;
		this.lblPayMode.Text = "支付方式：";
		// lblEmail
		this.lblEmail.AutoSize = true;
		this.lblEmail.BackColor = System.Drawing.Color.Transparent;
		this.lblEmail.Location = new System.Drawing.Point(66, 68);
		this.lblEmail.Name = "lblEmail";
		this.lblEmail.Size = new System.Drawing.Size(74, 14);
		this.lblEmail.TabIndex = 11;
		this.lblEmail.Text = "E-mail地址：";
		// imgIcon
		this.imgIcon.BackColor = System.Drawing.Color.Transparent;
		this.imgIcon.Image = ImageResources.GetPurchase();
		this.imgIcon.Location = new System.Drawing.Point(11, 12);
		this.imgIcon.Name = "imgIcon";
		this.imgIcon.Size = new System.Drawing.Size(48, 48);
		this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.imgIcon.TabIndex = 8;
		this.imgIcon.TabStop = false;
		// txtEmail
		this.txtEmail.Location = new System.Drawing.Point(146, 64);
		this.txtEmail.Name = "txtEmail";
		this.txtEmail.SetHint("请输入注册E-mail，以生成注册码");
		this.txtEmail.Size = new System.Drawing.Size(236, 22);
		this.txtEmail.TabIndex = 4;
		this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
		// imgNumber
		this.imgNumber.Image = ImageResources.GetHelp();
		this.imgNumber.Location = new System.Drawing.Point(366, 15);
		this.imgNumber.Name = "imgNumber";
		this.imgNumber.Size = new System.Drawing.Size(16, 16);
		this.imgNumber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgNumber.TabIndex = 21;
		this.imgNumber.TabStop = false;
		this.toolTip.SetToolTip(this.imgNumber, "可同时登录的设备数量");
		// PurchaseForm
		this.AcceptButton = this.btnBuy;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(394, 133);
		this.Controls.Add(this.imgNumber);
		this.Controls.Add(this.lblAmount);
		this.Controls.Add(this.rbWxpay);
		this.Controls.Add(this.rbAlipay);
		this.Controls.Add(this.nudNumber);
		this.Controls.Add(this.cbDateType);
		this.Controls.Add(this.lblNumber);
		this.Controls.Add(this.lblDateType);
		this.Controls.Add(this.lblPayMode);
		this.Controls.Add(this.lblEmail);
		this.Controls.Add(this.imgIcon);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnBuy);
		this.Controls.Add(this.txtEmail);
		this.Name = "PurchaseForm";
		this.Text = "购买";
		((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgNumber)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}
