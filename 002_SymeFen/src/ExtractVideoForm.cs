/*
 * Runs a video extraction over a list of media files one at a time, in a small dialog with a start
 * button, a status label, a progress bar and a cancel/close button. Clicking start calls
 * ExtractCurrentFile, which starts an AudioExtractor for the file at fileIndex. OnTaskStateChanged
 * advances fileIndex and starts the next file on each Completed or Failed report until the last
 * file is reached. btnCancel.Tag records whether the run has finished (1) or not (0); OnClosing
 * reads it to decide whether closing needs confirmation. The dialog returns OK only after the last
 * file completes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class ExtractVideoForm : BaseForm
{
  private AudioExtractor extractor;
  private string outputPath;
  private int fileIndex;
  private MediaFile[] mediaFiles;
  private IContainer components;
  private Label lblState;
  private ProgressBar progress;
  private Button btnCancel;
  private Button btnOpenFolder;
  private Button btnStart;
  private Label lblDesc;

  /// <summary>
  /// The file array is assigned before ShowDialog, so it is already set when the user clicks start.
  /// </summary>
  public static bool ShowExtractDialog(IWin32Window owner, MediaFile[] mediaFiles)
  {
    using (ExtractVideoForm extractVideoForm = new ExtractVideoForm())
    {
      extractVideoForm.mediaFiles = mediaFiles;
      return extractVideoForm.ShowDialog(owner) == DialogResult.OK;
    }
  }

  public ExtractVideoForm()
  {
    this.InitializeComponent_1();
    // Tag holds a boxed int that OnClosing unboxes with an int cast, so it must always be set to
    // an int.
    this.btnCancel.Tag = 0;
    this.progress.Value = 0;
    this.lblState.Visible = this.progress.Visible = this.btnOpenFolder.Visible = this.btnCancel.Visible = false;
  }

  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);
    this.AcceptButton = this.btnStart;
    // Start and Cancel share one spot; only one of them is visible at a time.
    this.btnStart.Location = this.btnCancel.Location;
  }

  protected override void OnClosing(CancelEventArgs e)
  {
    base.OnClosing(e);
    // Closing goes ahead with no prompt if extraction never started (start still visible) or has
    // ended (Tag 1); otherwise only a Yes answer lets it close.
    if (this.btnStart.Visible || (int) this.btnCancel.Tag == 1 || MessageHelper.ShowMessage(this, "视频文件正在提取中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      return;
    e.Cancel = true;
  }

  protected override void OnClosed(EventArgs e)
  {
    base.OnClosed(e);
    if (this.extractor == null)
      return;
    // Stops any extraction still running once the window is gone.
    this.extractor.Stop(true);
  }

  private void btnStart_Click(object sender, EventArgs e)
  {
    this.lblDesc.Visible = this.btnStart.Visible = false;
    this.lblState.Visible = this.progress.Visible = this.btnCancel.Visible = true;
    this.AcceptButton = this.btnCancel;
    // Lets the newly shown label, bar and button paint before the extraction starts.
    Application.DoEvents();
    this.ExtractCurrentFile();
  }

  private void btnOpenFolder_Click(object sender, EventArgs e)
  {
    if (!Directory.Exists(AppSettings.GetOutputFolder()))
      return;
    Process.Start("explorer", AppSettings.GetOutputFolder());
  }

  private void btnCancel_Click(object sender, EventArgs e)
  {
    this.Close();
  }

  private void ExtractCurrentFile()
  {
    string sourcePath = this.mediaFiles[this.fileIndex].GetSourcePath();
    this.Text = string.Format("视频提取 - {0}", sourcePath);
    // The output keeps the source's extension with the dot stripped, e.g. ".mp4" gives "mp4".
    this.outputPath = MediaFileHelper.BuildOutputFilePath(this.mediaFiles[this.fileIndex], false, Path.GetExtension(sourcePath).Trim('.'));
    this.SetStatus(string.Format("抽取中... {0}", this.outputPath));
    // Stops the previous file's extractor before replacing the field, so only one job runs at a
    // time.
    if (this.extractor != null)
      this.extractor.Stop(true);
    this.extractor = new AudioExtractor(sourcePath, this.outputPath, new AudioExtractor.JobCallback(this.HandleJobCallback), "extractVideo");
    this.extractor.Start();
  }

  /// <summary>
  /// Maps one file's 0–100 percent onto the whole batch. For example, with 4 files, fileIndex 1 and
  /// fileProgress 50, the result is 1 * 25 + 50 / 4 = 37.5.
  /// </summary>
  private double GetOverallProgress(double fileProgress)
  {
    return (double) this.fileIndex * (100.0 / (double) this.mediaFiles.Length) + fileProgress / (double) this.mediaFiles.Length;
  }

  protected override void OnTaskStateChanged(TaskState state, object data)
  {
    // text starts as the current label and str as empty; the checks after the switch use them to
    // decide whether the label and the button text change.
    string text = this.lblState.Text;
    string str = string.Empty;
    double percent = 0.0;
    switch (state)
    {
      case TaskState.Idle:
        break;
      case TaskState.Started:
        // Only the first file's start resets the label and button; later files continue the same
        // run.
        if (this.fileIndex == 0)
        {
          text = "开始抽取...";
          str = "取消";
          this.btnOpenFolder.Visible = false;
          percent = 0.0;
          break;
        }
        break;
      case TaskState.Stopped:
        break;
      case TaskState.Progressing:
        if (data is NamedValue)
        {
          NamedValue namedValue = (NamedValue) data;
          percent = this.GetOverallProgress(namedValue.Value);
          text = string.Format("抽取中({0}/{1})... {2}", this.fileIndex + 1, this.mediaFiles.Length, NumberParser.FormatPercent(percent));
        }
        else
        {
          // With no NamedValue, percent is 0, so the bar shows the start of the current file's
          // share.
          percent = this.GetOverallProgress(percent);
          text = this.lblState.Text;
        }
        this.SetProgress((int) percent);
        break;
      case TaskState.Completed:
        // Files before the last one move straight on to the next file; the finishing UI is shown
        // only after the last file.
        if (this.fileIndex < this.mediaFiles.Length - 1)
        {
          ++this.fileIndex;
          this.ExtractCurrentFile();
          break;
        }
        text = "任务完成";
        this.SetStatus(text);
        percent = 100.0;
        this.SetProgress(100);
        this.progress.Value = 100;
        this.btnOpenFolder.Visible = true;
        this.btnOpenFolder.Focus();
        // Tag 1 lets the window close without a prompt, and DialogResult OK on the button makes
        // ShowExtractDialog return true.
        this.btnCancel.Tag = 1;
        this.btnCancel.DialogResult = DialogResult.OK;
        str = "关闭";
        break;
      case TaskState.Failed:
        // A failure on a file that is not the last also moves on, so the failure message is shown
        // only for the last file.
        if (this.fileIndex < this.mediaFiles.Length - 1)
        {
          ++this.fileIndex;
          this.ExtractCurrentFile();
          break;
        }
        text = string.Format("处理失败：{0}", data.ToString());
        this.SetStatus(text);
        percent = 0.0;
        // No DialogResult is set here, so closing after a failure makes ShowExtractDialog return
        // false.
        this.btnCancel.Tag = 1;
        str = "关闭";
        break;
    }
    if (this.fileIndex == 0 || !string.IsNullOrEmpty(text))
      this.lblState.Text = text;
    if (!string.IsNullOrEmpty(str) && this.btnCancel.Text != str)
      this.btnCancel.Text = str;
    if (state != TaskState.Progressing)
      return;
    // Clamped to Maximum because the overall percent can exceed it, and the bar throws on values
    // out of range.
    this.progress.Value = Math.Min((int) percent, this.progress.Maximum);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent_1()
  {
    this.lblState = new Label();
    this.progress = new ProgressBar();
    this.btnCancel = new Button();
    this.btnOpenFolder = new Button();
    this.btnStart = new Button();
    this.lblDesc = new Label();
    this.SuspendLayout();
    this.lblState.AutoSize = true;
    this.lblState.BackColor = Color.Transparent;
    this.lblState.Location = new Point(9, 9);
    this.lblState.Name = "lblState";
    this.lblState.Size = new Size(67, 14);
    this.lblState.TabIndex = 3;
    this.lblState.Text = "开始处理...";
    this.progress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.progress.Location = new Point(12, 28);
    this.progress.Name = "progress";
    this.progress.Size = new Size(399, 10);
    this.progress.TabIndex = 2;
    // The constructor resets this designer value to 0.
    this.progress.Value = 50;
    this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCancel.BackColor = Color.Transparent;
    this.btnCancel.Location = new Point(336, 51);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 2;
    this.btnCancel.Text = "取消";
    this.btnCancel.UseVisualStyleBackColor = false;
    this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
    this.btnOpenFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnOpenFolder.BackColor = Color.Transparent;
    this.btnOpenFolder.Location = new Point(240, 51);
    this.btnOpenFolder.Name = "btnOpenFolder";
    this.btnOpenFolder.Size = new Size(90, 23);
    this.btnOpenFolder.TabIndex = 1;
    this.btnOpenFolder.Text = "打开文件夹";
    this.btnOpenFolder.UseVisualStyleBackColor = false;
    this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
    this.btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnStart.BackColor = Color.Transparent;
    this.btnStart.Location = new Point(159, 51);
    this.btnStart.Name = "btnStart";
    this.btnStart.Size = new Size(75, 23);
    this.btnStart.TabIndex = 0;
    this.btnStart.Text = "开始";
    this.btnStart.UseVisualStyleBackColor = false;
    this.btnStart.Click += new EventHandler(this.btnStart_Click);
    this.lblDesc.AutoSize = true;
    this.lblDesc.BackColor = Color.Transparent;
    this.lblDesc.Location = new Point(9, 18);
    this.lblDesc.Name = "lblDesc";
    this.lblDesc.Size = new Size(113, 14);
    this.lblDesc.TabIndex = 16;
    this.lblDesc.Text = "点击[开始]提取视频";
    this.AutoScaleDimensions = new SizeF(96f, 96f);
    this.AutoScaleMode = AutoScaleMode.Dpi;
    this.ClientSize = new Size(423, 86);
    this.Controls.Add(this.lblDesc);
    this.Controls.Add(this.btnStart);
    this.Controls.Add(this.btnOpenFolder);
    this.Controls.Add(this.btnCancel);
    this.Controls.Add(this.lblState);
    this.Controls.Add(this.progress);
    this.Name = nameof (ExtractVideoForm);
    this.Text = "视频提取";
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
