/*
 * Shows a modal dialog with an embedded browser that loads a payment URL and closes itself with OK
 * once a loaded page's address contains "success.html". ShowPayment sets payUrl before showing,
 * and OnLoad navigates to it.
 */
#region

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

public class PayBox : BaseForm {
    private System.ComponentModel.IContainer components;
    private WebBrowser browser;
    private string payUrl;

    [DllImport("urlmon.dll")]
    [return: MarshalAs(UnmanagedType.Error)]
    private static extern int CoInternetSetFeatureEnabled(int feature, [MarshalAs(UnmanagedType.U4)] int flags,
        bool enable);

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        browser = new System.Windows.Forms.WebBrowser();
        this.SuspendLayout();
        browser.Dock = System.Windows.Forms.DockStyle.Fill;
        browser.IsWebBrowserContextMenuEnabled = false;
        browser.Location = new System.Drawing.Point(0, 0);
        browser.MinimumSize = new System.Drawing.Size(20, 20);
        browser.Name = "browser";
        browser.ScrollBarsEnabled = false;
        browser.Size = new System.Drawing.Size(644, 547);
        browser.TabIndex = 0;
        browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(644, 547);
        this.Controls.Add(this.browser);
        this.Name = "PayBox";
        this.Text = "支付（支付成功后，此页面自动关闭）";
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Returns true only if a success page loaded; closing the window otherwise gives false.
    /// </summary>
    public static bool ShowPayment(IWin32Window owner, string url) {
        using (PayBox c = new PayBox()) {
            c.payUrl = url;
            return c.ShowDialog(owner) == DialogResult.OK;
        }
    }

    public PayBox() {
        InitializeComponent();
        CoInternetSetFeatureEnabled(21, 2, true);
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        browser.Navigate(payUrl);
    }

    private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
        // Setting DialogResult on a modal form closes it.
        if (e.Url.ToString().Contains("success.html")) {
            DialogResult = DialogResult.OK;
        }
    }
}
