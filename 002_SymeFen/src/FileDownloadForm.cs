/*
 * Shows a modal dialog that downloads a remote file to a local path, reports the percentage and
 * offers cancel or retry. ShowDownloadDialog starts the transfer through FileDownloader before the
 * dialog is shown. Progress events reach the UI thread through ProgressUpdater. The completion
 * handler either closes the dialog with OK or switches it to a failed state. btnCancel.Tag carries
 * the mode: 0 while downloading and 1 after a failure, and both the button click and OnClosing
 * branch on it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

public class FileDownloadForm : BaseForm
{
	/// <summary>
	/// 必需的设计器变量。
	/// </summary>
	private IContainer components = null;
	TextLabel lblState;
	ProgressBar progress;
	Button btnCancel;
	string filePath, saveFilePath;
	public static bool ShowDownloadDialog(IWin32Window parent, string filePath, string saveFilePath)
	{
		using (FileDownloadForm frm = new FileDownloadForm())
		{
            frm.StartDownload(filePath, saveFilePath);
			// True only when the completion handler set DialogResult to OK, so a cancelled or
			// failed download returns false.
			return frm.ShowDialog(parent) == DialogResult.OK;
		}
	}
	FileDownloader downloadHelper = new FileDownloader();
	public FileDownloadForm()
	{
		this.InitializeComponent();
		lblState.Text = "开始下载...";
		progress.Value = 0;

		downloadHelper.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(downloadHelper_OnDownload);
		downloadHelper.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(downloadHelper_OnComplete);
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);

		if (this.DialogResult != DialogResult.OK)
		{
			// Tag 1 means the download already failed, so the form closes without asking for
			// confirmation.
			if ((int)btnCancel.Tag != 1)
			{
				if (MessageHelper.ShowMessage(this, "组件下载中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
                    downloadHelper.CancelAsync();
					return;
				}
				// The user answered No, so the form stays open and the download keeps running.
				e.Cancel = true;
				return;
			}
		}
	}
	void StartDownload(string filePath, string saveFilePath)
	{
		this.filePath = filePath;
		this.saveFilePath = saveFilePath;

		lblState.ForeColor = ForeColor;
		lblState.Text = "开始下载...";
		progress.Value = 0;
		// Puts the button back into cancel mode; retries also come through here, so this undoes
		// the failed-state label and button.
		btnCancel.Tag = 0;
		btnCancel.Text = "取消";
        downloadHelper.DownloadFileAsync(new Uri(filePath), saveFilePath);
	}

	void downloadHelper_OnComplete(object sender, AsyncCompletedEventArgs e)
	{
		// A cancelled download arrives here only after the user confirmed closing, so the form is
		// left alone.
		if (!this.IsDisposed && !e.Cancelled)
        {
			if (e.Error != null)
			{
				Clear();
				Trace.TraceError(string.Format("Download file {0} error: {1}", this.saveFilePath, e.Error));
				return;
			}
			// Setting DialogResult ends the modal ShowDialog loop.
			this.DialogResult = DialogResult.OK;
			return;
		}
	}

	void downloadHelper_OnDownload(object sender, DownloadProgressChangedEventArgs e)
	{
		FileDownloadForm.ProgressUpdater updater = new FileDownloadForm.ProgressUpdater();
		updater.ProgressArgs = e;
		updater.Owner = this;
		if (IsDisposed)
		{
			return;
		}
		// The event may arrive off the UI thread, so the label and bar are updated through Invoke.
		Invoke(new System.Windows.Forms.MethodInvoker(updater.UpdateProgress));
	}
	private void Clear()
	{
		Invoke(new System.Windows.Forms.MethodInvoker(ShowFailedState));
	}

	void btnCancel_Click(object sender, System.EventArgs e)
	{
        // In the failed state the button reads 重试 and restarts the same URI and target path
        // instead of closing.
        if ((int)btnCancel.Tag == 1)
		{
			StartDownload(this.filePath, this.saveFilePath);
			return;
		}
		this.Close();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	#region Windows 窗体设计器生成的代码
	/// <summary>
	/// 设计器支持所需的方法 - 不要
	/// 使用代码编辑器修改此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{
		this.lblState = new TextLabel();
		this.progress = new System.Windows.Forms.ProgressBar();
		this.btnCancel = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// lblState
		// 
		this.lblState.AutoSize = true;
		this.lblState.BackColor = System.Drawing.Color.Transparent;
		this.lblState.Location = new System.Drawing.Point(9, 9);
		this.lblState.Name = "lblState";
		this.lblState.Size = new System.Drawing.Size(67, 14);
		this.lblState.TabIndex = 10;
		this.lblState.Text = "开始下载...";
        // 
        // progress
        // 
        this.progress.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
		this.progress.Location = new System.Drawing.Point(12, 30);
		this.progress.Name = "progress";
		this.progress.Size = new System.Drawing.Size(340, 10);
		this.progress.TabIndex = 9;
		this.progress.Value = 50;
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.Location = new System.Drawing.Point(278, 53);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 11;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// FileDownloadForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(365, 88);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.lblState);
		this.Controls.Add(this.progress);
		this.Name = "FileDownloadForm";
		this.Text = "组件下载";
		this.ResumeLayout(false);
		this.PerformLayout();

	}
    #endregion

    void ShowFailedState()
	{
		lblState.ForeColor = Color.OrangeRed;
		lblState.Text = "组件下载失败，请重试";
		btnCancel.Tag = 1;
		btnCancel.Text = "重试";
	}
    private sealed class ProgressUpdater
    {
        public FileDownloadForm Owner;
        public DownloadProgressChangedEventArgs ProgressArgs;
        public ProgressUpdater()
        {
        }
        public void UpdateProgress()
        {
            this.Owner.lblState.Text = string.Format("下载中：{0}%", this.ProgressArgs.ProgressPercentage);
            this.Owner.progress.Value = this.ProgressArgs.ProgressPercentage;
        }
    }
}
