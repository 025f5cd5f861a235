/*
 * A modal dialog that runs a chain of asynchronous jobs over each media file. A bundled ffmpeg run
 * detects scene cuts, and its output is split into time ranges. Each range is handed to an
 * AudioExtractor job as a temporary .ts segment, the segments are joined, and the joined file is
 * combined with the source into the final output. Every job except detection reports back through
 * HandleJobCallback, and the Completed case in OnTaskStateChanged starts the next step, the next
 * file, or the finished state. The phase flags and indexes are fields that these handlers share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using SymeFen;

/// <summary>
/// 镜像重组器
/// </summary>
public class FlipConcatForm : BaseForm
{
    private IContainer components;
    private Label lblTotal;
    private ProgressBar pbTotal;
    private Button btnCancel;
    private Button btnOpenFolder;
    private Button btnStart;
    private Panel pnlSplit;
    private Panel pnlProgress;
    private ProgressBar progress;
    private Label lblState;
    private ToolTip toolTip;
    private Label lblSceneValue;
    private WheelNumericUpDown nudSceneValue;
    private PictureBox imgScene;
    private Label lblDesc;
    private DpiRadioButton rbAll;
    private DpiRadioButton rbRandom;
    private DpiRadioButton rbEven;
    private DpiRadioButton rbOdd;
    private Label lblFlipKind;
    private DpiCheckBox cbRandomConcat;
    private WheelNumericUpDown nudMinScene;
    private Label lblMinScene;

    private MediaFile[] mediaFiles; // 要处理的媒体

    private FfmpegProcess ffmpegProcess = null;
    /// <summary>
    /// outputFile changes meaning as the steps advance: the last scene segment path, then the
    /// joined file, then the final output that the open-folder button selects.
    /// </summary>
    private AudioExtractor extractor; private string outputFile; private int mediaIndex; // 任务、输出文件、当前媒体序号

    private int sceneCount; // 当前媒体的场景数量
    /// <summary>
    /// This indexes into scenes. After the last segment it stays at sceneCount - 1, so later
    /// Completed events fall through to the phase flags.
    /// </summary>
    private int sceneIndex = 0; // 当前场景索引

    /// <summary>
    /// Zero means the length is still unknown, and OnFfmpegOutput then tries to read it from
    /// ffmpeg's Duration line.
    /// </summary>
    private double duration = 0; // 视频时长

    private string sceneCacheDir = string.Empty; // 当前处理的媒体的场景化缓存目录
    private List<LabeledRange> scenes = new List<LabeledRange>(); // 要处理的场景

    /// <summary>
    /// When both this flag and isConcatenating are false after the scene loop, the final merge is
    /// the running step.
    /// </summary>
    private bool isProcessingScenes; // 正在处理场景的标记
    private bool isConcatenating; // 正在连接场景的标记

    #region Windows 窗体设计器生成的代码
    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary> 
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblTotal = new System.Windows.Forms.Label();
        this.pbTotal = new System.Windows.Forms.ProgressBar();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOpenFolder = new System.Windows.Forms.Button();
        this.btnStart = new System.Windows.Forms.Button();
        this.pnlSplit = new System.Windows.Forms.Panel();
        this.nudMinScene = new WheelNumericUpDown();
        this.lblMinScene = new System.Windows.Forms.Label();
        this.cbRandomConcat = new DpiCheckBox();
        this.rbAll = new DpiRadioButton();
        this.rbRandom = new DpiRadioButton();
        this.rbEven = new DpiRadioButton();
        this.rbOdd = new DpiRadioButton();
        this.lblFlipKind = new System.Windows.Forms.Label();
        this.lblDesc = new System.Windows.Forms.Label();
        this.imgScene = new System.Windows.Forms.PictureBox();
        this.nudSceneValue = new WheelNumericUpDown();
        this.lblSceneValue = new System.Windows.Forms.Label();
        this.pnlProgress = new System.Windows.Forms.Panel();
        this.progress = new System.Windows.Forms.ProgressBar();
        this.lblState = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.pnlSplit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudMinScene)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgScene)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSceneValue)).BeginInit();
        this.pnlProgress.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblTotal
        // 
        this.lblTotal.AutoSize = true;
        this.lblTotal.BackColor = System.Drawing.Color.Transparent;
        this.lblTotal.Location = new System.Drawing.Point(0, 0);
        this.lblTotal.Name = "lblTotal";
        this.lblTotal.Size = new System.Drawing.Size(51, 14);
        this.lblTotal.TabIndex = 3;
        this.lblTotal.Text = "总进度..";
        // 
        // pbTotal
        // 
        this.pbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.pbTotal.Location = new System.Drawing.Point(3, 19);
        this.pbTotal.Name = "pbTotal";
        this.pbTotal.Size = new System.Drawing.Size(399, 10);
        this.pbTotal.TabIndex = 2;
        this.pbTotal.Value = 50;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.BackColor = System.Drawing.Color.Transparent;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(336, 102);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        // 
        // btnOpenFolder
        // 
        this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
        this.btnOpenFolder.Location = new System.Drawing.Point(240, 102);
        this.btnOpenFolder.Name = "btnOpenFolder";
        this.btnOpenFolder.Size = new System.Drawing.Size(90, 23);
        this.btnOpenFolder.TabIndex = 2;
        this.btnOpenFolder.Text = "打开文件夹";
        this.btnOpenFolder.UseVisualStyleBackColor = false;
        this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
        // 
        // btnStart
        // 
        this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnStart.BackColor = System.Drawing.Color.Transparent;
        this.btnStart.Location = new System.Drawing.Point(159, 102);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new System.Drawing.Size(75, 23);
        this.btnStart.TabIndex = 1;
        this.btnStart.Text = "开始";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
        // 
        // pnlSplit
        // 
        this.pnlSplit.Controls.Add(this.nudMinScene);
        this.pnlSplit.Controls.Add(this.lblMinScene);
        this.pnlSplit.Controls.Add(this.cbRandomConcat);
        this.pnlSplit.Controls.Add(this.rbAll);
        this.pnlSplit.Controls.Add(this.rbRandom);
        this.pnlSplit.Controls.Add(this.rbEven);
        this.pnlSplit.Controls.Add(this.rbOdd);
        this.pnlSplit.Controls.Add(this.lblFlipKind);
        this.pnlSplit.Controls.Add(this.lblDesc);
        this.pnlSplit.Controls.Add(this.imgScene);
        this.pnlSplit.Controls.Add(this.nudSceneValue);
        this.pnlSplit.Controls.Add(this.lblSceneValue);
        this.pnlSplit.Location = new System.Drawing.Point(9, 9);
        this.pnlSplit.Name = "pnlSplit";
        this.pnlSplit.Size = new System.Drawing.Size(402, 86);
        this.pnlSplit.TabIndex = 0;
        // 
        // nudMinScene
        // 
        this.nudMinScene.DecimalPlaces = 1;
        this.nudMinScene.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudMinScene.Location = new System.Drawing.Point(247, 36);
        this.nudMinScene.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
        this.nudMinScene.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
        this.nudMinScene.Name = "nudMinScene";
        this.nudMinScene.Size = new System.Drawing.Size(53, 22);
        this.nudMinScene.TabIndex = 1;
        this.nudMinScene.WriteValue(new decimal(new int[] {
            3,
            0,
            0,
            0}));
        // 
        // lblMinScene
        // 
        this.lblMinScene.AutoSize = true;
        this.lblMinScene.Location = new System.Drawing.Point(165, 40);
        this.lblMinScene.Name = "lblMinScene";
        this.lblMinScene.Size = new System.Drawing.Size(159, 14);
        this.lblMinScene.TabIndex = 137;
        this.lblMinScene.Text = "最短场景时长                 秒";
        // 
        // cbRandomConcat
        // 
        this.cbRandomConcat.AutoSize = true;
        this.cbRandomConcat.Location = new System.Drawing.Point(330, 38);
        this.cbRandomConcat.Name = "cbRandomConcat";
        this.cbRandomConcat.Size = new System.Drawing.Size(74, 18);
        this.cbRandomConcat.TabIndex = 2;
        this.cbRandomConcat.Text = "随机组合";
        this.cbRandomConcat.UseVisualStyleBackColor = true;
        // 
        // rbAll
        // 
        this.rbAll.AutoSize = true;
        this.rbAll.Location = new System.Drawing.Point(307, 64);
        this.rbAll.Name = "rbAll";
        this.rbAll.Size = new System.Drawing.Size(73, 18);
        this.rbAll.TabIndex = 6;
        this.rbAll.Text = "全部镜像";
        this.rbAll.UseVisualStyleBackColor = true;
        // 
        // rbRandom
        // 
        this.rbRandom.AutoSize = true;
        this.rbRandom.Checked = true;
        this.rbRandom.Location = new System.Drawing.Point(228, 64);
        this.rbRandom.Name = "rbRandom";
        this.rbRandom.Size = new System.Drawing.Size(73, 18);
        this.rbRandom.TabIndex = 5;
        this.rbRandom.TabStop = true;
        this.rbRandom.Text = "随机镜像";
        this.rbRandom.UseVisualStyleBackColor = true;
        // 
        // rbEven
        // 
        this.rbEven.AutoSize = true;
        this.rbEven.Location = new System.Drawing.Point(149, 64);
        this.rbEven.Name = "rbEven";
        this.rbEven.Size = new System.Drawing.Size(73, 18);
        this.rbEven.TabIndex = 4;
        this.rbEven.Text = "偶数镜像";
        this.rbEven.UseVisualStyleBackColor = true;
        // 
        // rbOdd
        // 
        this.rbOdd.AutoSize = true;
        this.rbOdd.Location = new System.Drawing.Point(70, 64);
        this.rbOdd.Name = "rbOdd";
        this.rbOdd.Size = new System.Drawing.Size(73, 18);
        this.rbOdd.TabIndex = 3;
        this.rbOdd.Text = "奇数镜像";
        this.rbOdd.UseVisualStyleBackColor = true;
        // 
        // lblFlipKind
        // 
        this.lblFlipKind.AutoSize = true;
        this.lblFlipKind.BackColor = System.Drawing.Color.Transparent;
        this.lblFlipKind.Location = new System.Drawing.Point(3, 66);
        this.lblFlipKind.Name = "lblFlipKind";
        this.lblFlipKind.Size = new System.Drawing.Size(67, 14);
        this.lblFlipKind.TabIndex = 132;
        this.lblFlipKind.Text = "镜像模式：";
        // 
        // lblDesc
        // 
        this.lblDesc.AutoSize = true;
        this.lblDesc.BackColor = System.Drawing.Color.Transparent;
        this.lblDesc.ForeColor = System.Drawing.Color.DodgerBlue;
        this.lblDesc.Location = new System.Drawing.Point(3, 3);
        this.lblDesc.Name = "lblDesc";
        this.lblDesc.Size = new System.Drawing.Size(391, 28);
        this.lblDesc.TabIndex = 105;
        this.lblDesc.Tag = "9";
        this.lblDesc.Text = "此处对视频以场景做去声分割，然后片段以所设定镜像方式做水平翻转，\r\n与原声音组成新的视频，以达到消重之" +
"目的。用户之需求，奇特之甚也！";
        // 
        // imgScene
        // 
        this.imgScene.Image = global::ImageResources.GetHelp();
        this.imgScene.Location = new System.Drawing.Point(143, 39);
        this.imgScene.Name = "imgScene";
        this.imgScene.Size = new System.Drawing.Size(16, 16);
        this.imgScene.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.imgScene.TabIndex = 104;
        this.imgScene.TabStop = false;
        this.toolTip.SetToolTip(this.imgScene, "阈值在0.01至0.99之间，默认0.3，值越小分割越细。\r\n若当前场景时长小于最小场景时长，则合入其前场景中");
        // 
        // nudSceneValue
        // 
        this.nudSceneValue.DecimalPlaces = 2;
        this.nudSceneValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
        this.nudSceneValue.Location = new System.Drawing.Point(85, 36);
        this.nudSceneValue.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            131072});
        this.nudSceneValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
        this.nudSceneValue.Name = "nudSceneValue";
        this.nudSceneValue.Size = new System.Drawing.Size(53, 22);
        this.nudSceneValue.TabIndex = 0;
        this.nudSceneValue.WriteValue(new decimal(new int[] {
            3,
            0,
            0,
            65536}));
        // 
        // lblSceneValue
        // 
        this.lblSceneValue.AutoSize = true;
        this.lblSceneValue.Location = new System.Drawing.Point(3, 40);
        this.lblSceneValue.Name = "lblSceneValue";
        this.lblSceneValue.Size = new System.Drawing.Size(79, 14);
        this.lblSceneValue.TabIndex = 11;
        this.lblSceneValue.Text = "场景分割阈值";
        // 
        // pnlProgress
        // 
        this.pnlProgress.Controls.Add(this.progress);
        this.pnlProgress.Controls.Add(this.lblState);
        this.pnlProgress.Controls.Add(this.pbTotal);
        this.pnlProgress.Controls.Add(this.lblTotal);
        this.pnlProgress.Location = new System.Drawing.Point(9, 9);
        this.pnlProgress.Name = "pnlProgress";
        this.pnlProgress.Size = new System.Drawing.Size(402, 65);
        this.pnlProgress.TabIndex = 7;
        // 
        // progress
        // 
        this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.progress.Location = new System.Drawing.Point(3, 53);
        this.progress.Name = "progress";
        this.progress.Size = new System.Drawing.Size(399, 10);
        this.progress.TabIndex = 4;
        this.progress.Value = 50;
        // 
        // lblState
        // 
        this.lblState.AutoSize = true;
        this.lblState.BackColor = System.Drawing.Color.Transparent;
        this.lblState.Location = new System.Drawing.Point(0, 34);
        this.lblState.Name = "lblState";
        this.lblState.Size = new System.Drawing.Size(67, 14);
        this.lblState.TabIndex = 5;
        this.lblState.Text = "当前进度...";
        // 
        // FlipConcatForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(423, 137);
        this.Controls.Add(this.btnStart);
        this.Controls.Add(this.btnOpenFolder);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.pnlSplit);
        this.Controls.Add(this.pnlProgress);
        this.Name = "FlipConcatForm";
        this.Text = "镜像重组";
        this.pnlSplit.ResumeLayout(false);
        this.pnlSplit.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudMinScene)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgScene)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSceneValue)).EndInit();
        this.pnlProgress.ResumeLayout(false);
        this.pnlProgress.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// 显示对话框
    /// </summary>
    /// <param name="owner"></param>
    public static bool ConfigureAndShow(IWin32Window owner, MediaFile[] files)
    {
        // The using block disposes the form once the modal dialog returns.
        using (FlipConcatForm concatForm = new FlipConcatForm())
        {
            concatForm.mediaFiles = files;
            // The result is true only when the dialog closes with DialogResult.OK; the cancel
            // button is wired to Cancel.
            return concatForm.ShowDialog(owner) == DialogResult.OK;
        }
    }
    public FlipConcatForm()
    {
        InitializeComponent();
        var config = AppSettings.GetFlipConcat();
        // The saved threshold, minimum scene length, shuffle flag and flip mode are restored from
        // the settings store.
        this.nudSceneValue.WriteValue((decimal)config.SceneThreshold);
        this.nudMinScene.WriteValue((decimal)config.MinScene);
        this.cbRandomConcat.Checked = config.RandomConcat;
        this.rbOdd.Checked = (config.FlipKind == FlipKind.Odd);
        this.rbEven.Checked = (config.FlipKind == FlipKind.Even);
        this.rbRandom.Checked = (config.FlipKind == FlipKind.Random);
        this.rbAll.Checked = (config.FlipKind == FlipKind.All);
        // A Tag of 0 marks the batch as unfinished, which makes OnClosing ask before closing. It
        // is set to 1 when the batch ends.
        btnCancel.Tag = 0;
        pnlSplit.Visible = true;
        progress.Value = pbTotal.Value = 0;
        // The progress panel, the open-folder button and the cancel button stay hidden until Start
        // is pressed.
        pnlProgress.Visible = btnOpenFolder.Visible = btnCancel.Visible = false;
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.AcceptButton = this.btnStart;
        // The cancel button is hidden before start, so Start takes its spot at the right edge.
        this.btnStart.Location = this.btnCancel.Location;
    }
    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // A hidden Start button means processing has begun.
        if (btnStart.Visible == false)
        {
            if ((int)btnCancel.Tag == 0) // 还没有完成任务
            {
                var dlgRslt = MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRslt != System.Windows.Forms.DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }
    }
    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        // Stopping the running extractor job and killing the detection process keeps them from
        // running after the window is gone.
        if (this.extractor != null)
        {
            this.extractor.Stop(true);
        }
        if (this.ffmpegProcess != null)
        {
            this.ffmpegProcess.Kill();
        }
        SaveSettings(); // 配置信息储存起来
    }
    /// <summary>
    /// 开始处理视频
    /// </summary>
    private void btnStart_Click(object sender, EventArgs e)
    {
        // The form shrinks to fit the progress panel, plus a DPI-scaled 75 px band for the
        // buttons.
        Height = pnlProgress.Top + pnlProgress.Height + DpiHelper.Scale(75);
        btnStart.Visible = pnlSplit.Visible = false;
        btnCancel.Visible = pnlProgress.Visible = true;
        this.AcceptButton = this.btnCancel;
        // Pumping messages lets the new layout paint before the first job starts.
        Application.DoEvents();
        SaveSettings();
        LoadCurrentMedia();
    }
    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        // outputFile only points at the final result after a merge, so the check guards against
        // clicking before the file exists.
        if (File.Exists(this.outputFile))
        {
            MediaFileHelper.OpenFolderAndSelect(this.outputFile);
        }
    }
    /// <summary>
    ///  将对话框上的设置储存起来，下次打开时使用
    /// </summary>
    private void SaveSettings()
    {
        var config = AppSettings.GetFlipConcat();
        config.SceneThreshold = (double)this.nudSceneValue.ReadValue();
        config.MinScene = (double)this.nudMinScene.ReadValue();
        config.RandomConcat = this.cbRandomConcat.Checked;
        // Radio buttons are tested in order, and All is the fallback when none of the first three
        // is checked.
        if (this.rbOdd.Checked)
        {
            config.FlipKind = FlipKind.Odd;
        }
        else if (this.rbEven.Checked)
        {
            config.FlipKind = FlipKind.Even;
        }
        else if (this.rbRandom.Checked)
        {
            config.FlipKind = FlipKind.Random;
        }
        else
        {
            config.FlipKind = FlipKind.All;
        }
        config.Save();
    }
    /// <summary>
    /// 加载当前要处理的视频
    /// </summary>
    private void LoadCurrentMedia(bool resume = false)
    {
        var mediaFile = mediaFiles[mediaIndex].GetSourcePath();
        SetStatus(string.Format("镜像重组[{0}]...", mediaFile));
        lblTotal.Text = string.Format("总进度... {0}/{1}", mediaIndex + 1, mediaFiles.Length);
        // Integer math counts the current file as done. For example, with 3 files and mediaIndex 0
        // the bar shows 33.
        pbTotal.Value = (mediaIndex + 1) * 100 / mediaFiles.Length;
        duration = MediaFileHelper.GetDurationSeconds(mediaFile, 0.0);
        // Per-file state is reset here because this method also runs when moving on to the next
        // file.
        sceneIndex = 0;
        // 开始对视频做场景化
        scenes.Clear();
        lblState.Text = "场景检测中...";
        this.UseWaitCursor = true;
        // The select filter keeps only frames whose scene-change score exceeds the threshold, and
        // metadata=print writes their details into ffmpeg's log. Output goes to the null muxer, so
        // nothing is encoded to disk.
        string text = string.Format("-hide_banner -i \"{0}\" -vf \"select='gt(scene\\,{1})',metadata=print\" -f null -", new object[]
        {
            mediaFile, nudSceneValue.ReadValue()
        });
        var ffmpegPath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
        // An earlier detection process is killed and dropped first, so ffmpegProcess only ever
        // tracks one run.
        if (ffmpegProcess != null)
        {
            this.ffmpegProcess.Kill();
            this.ffmpegProcess = null;
        }
        ffmpegProcess = new FfmpegProcess(ffmpegPath, text, true, "");
        ffmpegProcess.AddOutputHandler(this.OnFfmpegOutput);
        ffmpegProcess.AddExitedHandler(this.OnFfmpegExited);
        ffmpegProcess.Start();
    }
    private void OnFfmpegOutput(object sender, DataReceivedEventArgs e)
    {
        Process process = sender as Process;
        if (!process.HasExited)
        {
            if (string.IsNullOrEmpty(e.Data))
            {
                return;
            }
            var text = e.Data;
            string pattern = string.Empty;
            // If the duration probe returned 0, the length is taken from ffmpeg's own Duration
            // header line.
            if (this.duration == 0.0) // 进程运行一段时界之后，这里才有处理
            {
                pattern = "Duration:\\s+(\\d+:\\d+:\\d+(?:\\.\\d+)?)";
                if (Regex.IsMatch(text, pattern))
                {
                    this.duration = MediaFileHelper.ParseIsoDuration(MediaFileHelper.GetRegexGroupValue(text, pattern, ""));
                }
            }
            // Only ffmpeg's periodic status lines carry both size= and time=. Their time value
            // divided by the duration gives detection progress.
            if (text.Contains("size=") && text.Contains("time="))
            {
                double percent = -1.0;
                pattern = "size=(?<converted>.+)\\s+time=(?<time>[^\\s]+).*?speed=(?<speed_x>[^x]+)";
                Match match = Regex.Match(text, pattern);
                if (match != null)
                {
                    var groups = match.Groups;
                    var s = groups["time"].Value.Trim();
                    double seconds = MediaFileHelper.ParseIsoDuration(s);
                    // For example, time 00:00:30 with a duration of 120 seconds gives 25, clamped
                    // to the 0–100 range.
                    percent = seconds * 100.0 / this.duration;
                    percent = Math.Max(percent, 0.0);
                    percent = Math.Min(percent, 100.0);
                    HandleJobCallback(TaskState.SceneDetecting, new NamedValue(string.Empty, percent));
                }
                return;
            }
        }
    }
    private void OnFfmpegExited(object sender, EventArgs e)
    {
        // Detection can end after the form is closed; the controls are no longer usable then.
        if (this.IsDisposed)
        {
            return;
        }
        // This is the whole detection log, which holds one frame/pts/pts_time block for each frame
        // selected as a scene cut.
        string output = this.ffmpegProcess.GetOutput(); // 获取到输出的场景信息
        double sceneStart = 0.0;
        var mediaFile = mediaFiles[mediaIndex].GetSourcePath();
        string fileName = Path.GetFileNameWithoutExtension(mediaFile);
        // A fresh GUID folder per media file keeps segment names from colliding across files. The
        // folder is deleted before moving to the next file.
        this.sceneCacheDir = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString()); // 场景化缓存目录
        Directory.CreateDirectory(this.sceneCacheDir);
        // In this pattern, (?is) makes matching case-insensitive and lets .*? cross line breaks
        // between frame, pts and pts_time.
        string pattern = "(?is)frame:(?<frame>\\d+).*?pts:(?<pts>\\d+).*?pts_time:(?<end>[^\\s]+)";
        if (MediaFileHelper.IsRegexMatch(output, pattern, true))
        {
            var matchs = Regex.Matches(output, pattern);
            int sceneNumber = 0;
            foreach (Match match in matchs)
            {
                var groups2 = match.Groups;
                double cut = NumberParser.ParseDouble(groups2["end"].Value, 0.0);
                // A cut closes a scene only when the scene would last at least the minimum length;
                // shorter gaps extend into the next scene. With a minimum of 3 and cuts at 1.2,
                // 4.0, 5.5 and 9.0, the scenes are [0,4) and [4,9).
                if (cut - sceneStart >= (double)this.nudMinScene.ReadValue())
                {
                    this.outputFile = Path.Combine(this.sceneCacheDir, string.Format("{0}_{1}{2}", fileName, sceneNumber, ".ts"));
                    this.scenes.Add(new LabeledRange(sceneStart, cut - sceneStart, this.outputFile));
                    sceneStart = cut;
                    sceneNumber++;
                }
            }
            // The remainder after the last accepted cut becomes the final scene. In the example
            // above, with a duration of 12 that adds [9,12) of length 3.
            if (sceneStart < this.duration)
            {
                this.outputFile = Path.Combine(this.sceneCacheDir, string.Format("{0}_{1}{2}", fileName, sceneNumber, ".ts"));
                this.scenes.Add(new LabeledRange(sceneStart, this.duration - sceneStart, this.outputFile));
            }
        }
        // When the log holds no cut at all, the whole file becomes a single range, so later steps
        // always have at least one scene.
        if (this.scenes.Count == 0)
        {
            this.outputFile = Path.Combine(this.sceneCacheDir, Path.ChangeExtension(fileName, ".ts")); // 把整个文件当做一块处理吧
            this.scenes.Add(new LabeledRange(sceneStart, this.duration - sceneStart, this.outputFile));
        }
        this.sceneIndex = 0;
        this.sceneCount = this.scenes.Count;
        // Setting this flag before the first segment starts lets OnTaskStateChanged scale segment
        // progress and send the last Completed to ConcatScenes.
        this.isProcessingScenes = true;
        ProcessCurrentScene();
    }
    /// <summary>
    /// 处理当前场景
    /// </summary>
    private void ProcessCurrentScene()
    {
        LabeledRange scene = this.scenes[this.sceneIndex];
        var mediaFile = mediaFiles[mediaIndex].GetSourcePath();
        // LabeledRange stores the start in Minimum and, as built in OnFfmpegExited, the length in
        // Maximum, not an end time. Label holds the segment's .ts path.
        var outputPath = scene.Label;
        var startTime = scene.Minimum;
        var sceneDuration = scene.Maximum;
        // A new extractor replaces the previous one, so OnClosed only stops the job started most
        // recently.
        this.extractor = new AudioExtractor(mediaFile, outputPath, startTime, sceneDuration, new AudioExtractor.JobCallback(HandleJobCallback), this.sceneIndex, false);
        this.extractor.Start();
    }
    private void ConcatScenes()
    {
        if (this.IsDisposed)
        {
            return;
        }
        progress.Value = 0;
        var mediaFile = mediaFiles[mediaIndex].GetSourcePath();
        string fileName = Path.GetFileNameWithoutExtension(mediaFile);
        // 场景对比完毕，开始连接场景
        this.outputFile = Path.Combine(this.sceneCacheDir, string.Format("{0}_concat.mp4", fileName));
        var list = new List<string>();
        // Files whose length reads as zero are left out, because a scene can yield no data.
        foreach (var item in scenes) // 有部分场景可能时长是0
        {
            if (MediaFileHelper.GetFileLength(item.Label) != 0L)
            {
                list.Add(item.Label);
            }
        }
        if (list.Count > 0)
        {
            if (cbRandomConcat.Checked)
            {
                // When random order is chosen, the segment list is shuffled in place before
                // joining.
                NumberParser.Shuffle<string>(list);
            }
            // 开始连接场景文件
            this.extractor = new AudioExtractor(list.ToArray(), this.outputFile, new AudioExtractor.JobCallback(HandleJobCallback), true, false, false);
            this.extractor.Start();
        }
        else
        {
            // Reporting Failed sends the batch on to the next file, or ends it if this was the
            // last one.
            HandleJobCallback(TaskState.Failed, "没有可连接的场景片段"); // 所有场景片段都为空，此文件按失败跳过
        }
    }
    /// <summary>
    /// 1. 对资源做水平翻转, 并且保留音频
    /// </summary>
    private void MergeWithAudio()
    {
        if (this.IsDisposed)
        {
            return;
        }
        progress.Value = 0;
        var mediaFile = mediaFiles[mediaIndex].GetSourcePath();
        // 场景连接完毕，开始制作视频
        var mixMediaFile = outputFile; // 这个变量换了含义
        string outputPath = MediaFileHelper.BuildOutputFilePath(this.mediaFiles[mediaIndex], false, "");
        // outputFile is updated here so the open-folder button selects the final file rather than
        // a temporary one.
        this.outputFile = outputPath;
        this.extractor = new AudioExtractor(mediaFile, mixMediaFile, outputPath, new AudioExtractor.JobCallback(HandleJobCallback), true);
        this.extractor.Start();
    }
    /// <summary>
    /// 计算当前媒体的总进度。
    /// </summary>
    /// <param name="sceneProgress"> 当前场景进度</param>
    private double GetSceneProgress(double sceneProgress)
    {
        // Each scene gets an equal share of 100. For example, 4 scenes with sceneIndex 1 at 50%
        // gives 25 + 12.5 = 37.5.
        var scene = 100.0 / sceneCount; // 每个场景所占的比例
        // 已完成场景进度 + 当前场景进度
        return sceneIndex * scene + sceneProgress / sceneCount;
    }
    protected override void OnTaskStateChanged(TaskState state, object data)
    {
        // Clearing the wait cursor set at detection start happens on every callback.
        this.UseWaitCursor = false;
        string text = string.Empty;
        string buttonText = string.Empty;
        double num = 0.0;
        switch (state)
        {
            case TaskState.Idle:
                break;
            case TaskState.Started:
            {
                // Only the first scene's start resets the status text, so later segments keep
                // their per-scene progress message.
                if (this.sceneIndex != 0)
                {
                    break;
                }
                text = ("开始处理...");
                buttonText = "取消";
                btnOpenFolder.Visible = false;
                num = 0.0;
                break;
            }
            case TaskState.Stopped:
            {
                break;
            }
            case TaskState.Progressing:
            {
                if (data is NamedValue)
                {
                    var value = (NamedValue)data;
                    // During the scene loop, a job's percent is mapped into the file's overall
                    // share. For joining and merging, the job's own percent is shown as-is.
                    num = isProcessingScenes ? GetSceneProgress(value.Value) : value.Value;
                    if (isProcessingScenes)
                    {
                        text = string.Format("处理中({0}/{1})... {2}", this.sceneIndex + 1, this.sceneCount, NumberParser.FormatPercent(num));
                    }
                    else if (isConcatenating)
                    {
                        text = string.Format("连接中... {0}", NumberParser.FormatPercent(num));
                    }
                    else
                    {
                        text = string.Format("合成中... {0}", NumberParser.FormatPercent(num));
                    }
                }
                else
                {
                    // Without a value, num is 0 here, so this shows the share of scenes already
                    // finished and keeps the current label.
                    num = GetSceneProgress(num);
                    text = this.lblState.Text;
                }
                SetProgress((int)num);
                break;
            }
            case TaskState.SceneDetecting: // 场景化进度
            {
                if (data is NamedValue)
                {
                    var value = (NamedValue)data;
                    num = (double)value.Value; // 场景切分，有时候得不到数据，只能一直等待
                    text = string.Format("场景检测中... {0}", NumberParser.FormatPercent(num));
                }
                else
                {
                    text = this.lblState.Text;
                }
                break;
            }
            case TaskState.Completed: // ffmpeg 进程执行完毕
            {
                // The checks run in pipeline order: next segment, then join, then merge, then next
                // file or finish. Each Completed moves exactly one step.
                if (this.sceneIndex < this.sceneCount - 1) // 当前场景已处理完毕
                {
                    this.sceneIndex++;
                    ProcessCurrentScene();
                }
                else if (this.isProcessingScenes)
                {
                    this.isProcessingScenes = false;
                    this.isConcatenating = true;
                    ConcatScenes();
                }
                else if (this.isConcatenating)
                {
                    this.isConcatenating = false;
                    MergeWithAudio();
                }
                else
                {
                    // The temp folder of the last file is not cleared here, and usage is recorded
                    // after every finished file.
                    if (this.mediaIndex < this.mediaFiles.Length - 1)
                    {
                        MediaFileHelper.DeleteDirectory(this.sceneCacheDir); // 清除临时文件
                        this.mediaIndex++;
                        LoadCurrentMedia();
                    }
                    else
                    {
                        text = "任务完成";
                        SetStatus(text);
                        num = 100.0;
                        SetProgress(100);
                        pbTotal.Value = progress.Value = 100;
                        btnOpenFolder.Visible = true;
                        btnOpenFolder.Focus();
                        // A Tag of 1 lets the window close without asking, and the cancel button
                        // turns into a close button.
                        btnCancel.Tag = 1;
                        buttonText = "关闭";
                    }
                    LicenseManager.UpdateUsage();
                }
                break;
            }
            case TaskState.Failed:
            {
                Trace.WriteLine(string.Format("!!! FlipConcat [{0}] fail: {1}, mediaIndex: {2}", mediaFiles[mediaIndex].GetSourcePath(), data, mediaIndex));
                // A failed file is logged and skipped while more files remain; only a failure on
                // the last file ends the batch.
                bool flag = this.mediaIndex < this.mediaFiles.Length - 1;
                if (flag)
                {
                    text = string.Format("处理失败：{0}", data.ToString());
                    SetStatus(text);
                    this.mediaIndex++;
                    LoadCurrentMedia();
                }
                else
                {
                    num = 0.0;
                    btnCancel.Tag = 1;
                    buttonText = "关闭";
                }
                break;
            }
        }
        if (!string.IsNullOrEmpty(text))
        {
            this.lblState.Text = text;
        }
        if (!string.IsNullOrEmpty(buttonText) && this.btnCancel.Text != buttonText)
        {
            this.btnCancel.Text = buttonText;
        }
        // The bar is only driven by states that carry a percent; other states leave it as it was.
        if (state == TaskState.SceneDetecting || state == TaskState.Progressing)
        {
            this.progress.Value = (int)num;
        }
    }
}
/// <summary>
/// 场景文件。
/// </summary>
public struct ConcatInput
{
    public List<string> Files; // 文件列表
    public string OutputPath; // 生成的目标文件
    public ConcatInput(List<string> files, string outputPath)
    {
        // Assigning default first gives every field a value before the constructor body runs, as a
        // struct constructor requires.
        this = default(ConcatInput);
        Files = files;
        OutputPath = outputPath;
    }
}
