/*
 * Runs a modal batch job that removes silent stretches from each selected media file in turn. For
 * every file, ffmpeg's silencedetect filter runs first, with a threshold scaled from the file's
 * maximum volume ratio. Its output is turned into a list of sound segments, and AudioExtractor
 * cuts one segment at a time. A last AudioExtractor run joins the cut parts into the output file.
 * OnTaskStateChanged acts as a state machine on the shared fields index, total, isResizeVideo and
 * m_nMedIndex: each Completed state starts the next slice, then the join, then the next file, and
 * finally the finished view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using SymeFen;

/// <summary>
/// 静音片段去除
/// </summary>
public class RemoveSilenceForm : BaseForm
{
    /// <summary>
    /// Container for designer components; it is disposed in Dispose only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOpenFolder;
    private System.Windows.Forms.Label lblVolume;
    private System.Windows.Forms.Button btnStart;
    private WheelNumericUpDown nudVolume;
    private System.Windows.Forms.Label lblCount;
    private System.Windows.Forms.Panel pnlOptions;
    private WheelNumericUpDown nudFade;
    private WheelNumericUpDown nudLength;
    private System.Windows.Forms.Label lblRules;
    private System.Windows.Forms.Panel pnlProgress;
    private System.Windows.Forms.ProgressBar progress;
    private System.Windows.Forms.Label lblState;
    private System.Windows.Forms.ProgressBar pbTotal;
    private System.Windows.Forms.Label lblTotal;
    private System.Windows.Forms.Label lblDuration;
    private DpiCheckBox cbSaveParts;
    private System.Windows.Forms.Label lblDesc;

    /// <summary>
    /// Files to process, set by the static ShowDialog before the form is shown. m_nMedIndex indexes
    /// into this array.
    /// </summary>
    private MediaFile[] mediaItems;
    /// <summary>
    /// The running ffmpeg silencedetect process. It is replaced for each file and killed in
    /// OnClosed if the form closes mid-detection.
    /// </summary>
    private FfmpegProcess detectSilence;
    private AudioExtractor m_ITask; private string outputFile; private int m_nMedIndex; // 任务、输出文件、当前媒体序号
    /// <summary>
    /// Number of sound segments found for the current file. CalculateCurrentProgress divides each
    /// step's share of the bar by this.
    /// </summary>
    private int total;
    /// <summary>
    /// Position of the slice being cut. It stays at total - 1 during the join, because Completed
    /// only increments it while it is below total - 1.
    /// </summary>
    private int index;
    /// <summary>
    /// Length of the current file in seconds, parsed from ffmpeg's "Duration:" line. It is the end
    /// time of the last sound segment.
    /// </summary>
    private double totalDur;
    /// <summary>
    /// Sum of the segment lengths (including fade padding) that will be kept. It is shown against
    /// totalDur as the removed silence.
    /// </summary>
    private double keptDur;
    /// <summary>
    /// Per-file folder under the temp folder, named by a new Guid. Part files go here unless
    /// cbSaveParts is checked, and the folder is deleted when the file finishes or fails.
    /// </summary>
    private string workPath;
    /// <summary>
    /// True while slices are being cut and false during the join step. This tells the Completed
    /// branch which phase just ended and selects the progress text.
    /// </summary>
    private bool isResizeVideo;
    /// <summary>
    /// One entry per kept sound segment, holding its start, length and part file path. It is
    /// cleared and refilled for each file.
    /// </summary>
    private List<LabeledRange> silenceDataList = new List<LabeledRange>();

    /// <summary>
    /// Standard designer disposal: releases the component container only on an explicit Dispose,
    /// then defers to the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and layout. The options panel and the progress panel share the top of
    /// the form; the constructor and btnStart_Click toggle which one is visible.
    /// </summary>
    private void InitializeComponent_1()
    {
            this.btnStart = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.nudFade = new WheelNumericUpDown();
            this.nudLength = new WheelNumericUpDown();
            this.nudVolume = new WheelNumericUpDown();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblRules = new System.Windows.Forms.Label();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lblState = new System.Windows.Forms.Label();
            this.pbTotal = new System.Windows.Forms.ProgressBar();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.cbSaveParts = new DpiCheckBox();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.Location = new System.Drawing.Point(149, 115);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenFolder.Location = new System.Drawing.Point(230, 115);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(90, 23);
            this.btnOpenFolder.TabIndex = 5;
            this.btnOpenFolder.Text = "打开文件夹";
            this.btnOpenFolder.UseVisualStyleBackColor = false;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(326, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.lblDesc);
            this.pnlOptions.Controls.Add(this.nudFade);
            this.pnlOptions.Controls.Add(this.nudLength);
            this.pnlOptions.Controls.Add(this.nudVolume);
            this.pnlOptions.Controls.Add(this.lblVolume);
            this.pnlOptions.Controls.Add(this.lblCount);
            this.pnlOptions.Controls.Add(this.lblRules);
            this.pnlOptions.Location = new System.Drawing.Point(6, 6);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(401, 98);
            this.pnlOptions.TabIndex = 0;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblDesc.Location = new System.Drawing.Point(3, 3);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(391, 14);
            this.lblDesc.TabIndex = 34;
            this.lblDesc.Tag = "9";
            this.lblDesc.Text = "此功能移除视频中的静音部分，适合于去除解说类视频中间的静音间隙。";
            // 
            // nudFade
            // 
            this.nudFade.DecimalPlaces = 1;
            // The decimal int[] constructor keeps the scale in bits 16 to 23 of the fourth
            // element. So 65536 means scale 1, and {1,0,0,65536} is 0.1.
            this.nudFade.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudFade.Location = new System.Drawing.Point(59, 74);
            // The fade padding ranges from the default minimum of 0 up to 3 seconds, with a
            // starting value of {3,0,0,65536}, which is 0.3.
            this.nudFade.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudFade.Name = "nudFade";
            this.nudFade.Size = new System.Drawing.Size(53, 22);
            this.nudFade.TabIndex = 2;
            this.nudFade.WriteValue(new decimal(new int[] {
            3,
            0,
            0,
            65536}));
            // 
            // nudLength
            // 
            this.nudLength.DecimalPlaces = 1;
            this.nudLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLength.Location = new System.Drawing.Point(59, 48);
            // The minimum silence length ranges from 0.1 to 999 seconds, with a starting value of
            // {20,0,0,65536}, which is 2.0.
            this.nudLength.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLength.Name = "nudLength";
            this.nudLength.Size = new System.Drawing.Size(53, 22);
            this.nudLength.TabIndex = 1;
            this.nudLength.WriteValue(new decimal(new int[] {
            20,
            0,
            0,
            65536}));
            // 
            // nudVolume
            // 
            this.nudVolume.Location = new System.Drawing.Point(59, 22);
            // The volume percent ranges from 5 to 95 with a starting value of 15. The constructor
            // overwrites it with the saved default.
            this.nudVolume.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.nudVolume.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new System.Drawing.Size(53, 22);
            this.nudVolume.TabIndex = 0;
            this.nudVolume.WriteValue(new decimal(new int[] {
            15,
            0,
            0,
            0}));
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.BackColor = System.Drawing.Color.Transparent;
            this.lblVolume.Location = new System.Drawing.Point(3, 26);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(295, 14);
            this.lblVolume.TabIndex = 10;
            // The run of spaces leaves room for nudVolume, which is placed over the label at the
            // same row. lblRules and lblCount use the same layout for nudLength and nudFade.
            this.lblVolume.Text = "音量小于                %  音量小于此视频最大音量比率";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Location = new System.Drawing.Point(3, 78);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(307, 14);
            this.lblCount.TabIndex = 15;
            this.lblCount.Text = "两边缓冲                秒  片段两边缩减值以避免声音突兀";
            // 
            // lblRules
            // 
            this.lblRules.AutoSize = true;
            this.lblRules.BackColor = System.Drawing.Color.Transparent;
            this.lblRules.Location = new System.Drawing.Point(3, 52);
            this.lblRules.Name = "lblRules";
            this.lblRules.Size = new System.Drawing.Size(319, 14);
            this.lblRules.TabIndex = 16;
            this.lblRules.Text = "长度大于                秒  长度大于此值的静音片段将被移除";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.progress);
            this.pnlProgress.Controls.Add(this.lblState);
            this.pnlProgress.Controls.Add(this.pbTotal);
            this.pnlProgress.Controls.Add(this.lblTotal);
            this.pnlProgress.Location = new System.Drawing.Point(9, 9);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(393, 65);
            this.pnlProgress.TabIndex = 18;
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progress.Location = new System.Drawing.Point(3, 53);
            this.progress.MarqueeAnimationSpeed = 25;
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(390, 10);
            this.progress.TabIndex = 4;
            // These designer values of 50 are reset to 0 in the constructor before anything is
            // shown.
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
            // pbTotal
            // 
            this.pbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbTotal.Location = new System.Drawing.Point(3, 19);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(390, 10);
            this.pbTotal.TabIndex = 2;
            this.pbTotal.Value = 50;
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
            // lblDuration
            // 
            this.lblDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDuration.AutoSize = true;
            this.lblDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblDuration.Location = new System.Drawing.Point(6, 119);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(86, 14);
            this.lblDuration.TabIndex = 19;
            this.lblDuration.Text = "处理后长度：0";
            // 
            // cbSaveParts
            // 
            this.cbSaveParts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSaveParts.AutoSize = true;
            this.cbSaveParts.Location = new System.Drawing.Point(12, 118);
            this.cbSaveParts.Name = "cbSaveParts";
            this.cbSaveParts.Size = new System.Drawing.Size(98, 18);
            this.cbSaveParts.TabIndex = 7;
            this.cbSaveParts.Text = "保留视频片段";
            this.cbSaveParts.UseVisualStyleBackColor = true;
            // 
            // RemoveSilenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(413, 150);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.cbSaveParts);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlProgress);
            this.Name = "RemoveSilenceForm";
            this.Text = "静音片段去除";
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    /// <summary>
    /// 显示对话框处理指定的媒体文件
    /// </summary>
    public static bool ShowDialog(IWin32Window ownerWin, MediaFile[] mediaItems)
    {
        // The using block disposes the form once the modal loop ends. The return value is true
        // only when the dialog closed with DialogResult.OK.
        using (RemoveSilenceForm frm = new RemoveSilenceForm())
        {
            frm.mediaItems = mediaItems;
            return frm.ShowDialog(ownerWin) == DialogResult.OK;
        }
    }

    #region 窗体事件
    /// <summary>
    /// 构造函数
    /// </summary>
    public RemoveSilenceForm()
    {
        // Loads the saved silence settings over the designer defaults. The form starts in the
        // options view: the progress panel and the cancel and open-folder buttons are hidden.
        InitializeComponent_1();

        Silence silence = AppSettings.GetDefaultSilence();

        this.nudVolume.WriteValue((decimal)silence.Volume);
        this.nudLength.WriteValue((decimal)silence.Length);
        this.nudFade.WriteValue((decimal)silence.Fade);
        this.cbSaveParts.Checked = silence.SaveParts;

        // btnCancel.Tag is 0 while work may still be running and is set to 1 once the batch has
        // finished or failed. OnClosing reads it to decide whether to ask before closing.
        btnCancel.Tag = 0;

        pnlOptions.Visible = true;
        pbTotal.Value = progress.Value = 0;
        pnlProgress.Visible = lblDuration.Visible = btnOpenFolder.Visible = btnCancel.Visible = false;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    
        AcceptButton = btnStart;
        // btnStart takes btnCancel's place, which is free while cancel is hidden. After starting,
        // start is hidden and cancel appears in the same spot.
        btnStart.Location = btnCancel.Location;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);

        // No confirmation is needed before processing starts (start button still visible) or after
        // the batch ends (Tag 1). Otherwise the user must answer Yes, or the close is cancelled.
        if (btnStart.Visible)
            return;
        if ((int)btnCancel.Tag == 1)
            return;
        if (MessageHelper.ShowMessage(
            this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            return;
        }
        e.Cancel = true;
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        // Stops any extraction task and kills any detection process left running by a mid-batch
        // close, then stores the current option values.
        if (m_ITask != null)
        {
            m_ITask.Stop(true);
        }
        if (detectSilence != null)
        {
            detectSilence.Kill();
        }
        SaveOptions();
    }
    #endregion

    private void btnStart_Click(object sender, EventArgs e)
    {
        // Shrinks the form to the progress panel plus 75 DPI-scaled pixels for the bottom buttons,
        // and switches to the progress view.
        Height = pnlProgress.Top + pnlProgress.Height + DpiHelper.Scale(75);

        pnlOptions.Visible = btnStart.Visible = cbSaveParts.Visible = false;
        pnlProgress.Visible = btnCancel.Visible = true;

        // While running, Enter triggers cancel, which closes the form through the OnClosing
        // confirmation.
        AcceptButton = btnCancel;

        // Processes pending window messages so the resized, switched layout is painted before
        // detection starts.
        Application.DoEvents();

        SaveOptions();
        // Options are saved first, so the values used by the batch are the ones persisted.
        // Processing always begins at m_nMedIndex, which is 0 on a fresh form.
        RunSilenceDetection();
    }

    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        // Only opens Explorer when the output folder exists.
        if (Directory.Exists(AppSettings.GetOutputFolder()))
        {
            Process.Start("explorer", AppSettings.GetOutputFolder());
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    #region 处理方法
    /// <summary>
    /// 保存到本地
    /// </summary>
    void SaveOptions()
    {
        // Writes the control values back into the default Silence settings object and saves it.
        // The volume is truncated to an int.
        Silence silence = AppSettings.GetDefaultSilence();
        silence.Volume = (int)this.nudVolume.ReadValue();
        silence.Length = (double)this.nudLength.ReadValue();
        silence.Fade = (double)this.nudFade.ReadValue();
        silence.SaveParts = this.cbSaveParts.Checked;
        silence.Save();
    }

    /// <summary>
    /// Starts detection for mediaItems[m_nMedIndex]. It is reached from btnStart_Click, from
    /// NextTask, and from the Completed and Failed branches when another file remains. Only the
    /// process start happens here; everything else runs in DetectSilence_Exited.
    /// </summary>
    void RunSilenceDetection()
    {
        string path = mediaItems[m_nMedIndex].GetSourcePath();

        this.Text = string.Format("静音去除 - {0}", path);
        SetStatus(string.Format("静音去除[{0}]...", path));
        lblTotal.Text = string.Format("总进度... {0}/{1}", m_nMedIndex + 1, mediaItems.Length);
        // Integer arithmetic gives the whole-batch bar the share of finished files. For example,
        // file 3 of 5 (m_nMedIndex 2) shows 2 * 100 / 5 = 40.
        pbTotal.Value = m_nMedIndex * 100 / mediaItems.Length;

        #region 运行 FFmpeg.exe silencedetect 获取静音列表
        lblState.Text = "检测中...";
        // The bar runs as a marquee and the wait cursor is shown because detection reports no
        // progress. VideoContinueDecode and NextTask switch back to Blocks.
        progress.Style = ProgressBarStyle.Marquee;
        UseWaitCursor = true;
        lblDuration.Visible = false;

        double dur = MediaFileHelper.GetMaxVolumeRatio(path, 1);

        // The silencedetect noise level is the chosen percent of the value returned by
        // GetMaxVolumeRatio. For example, 15 and 0.8 give n=0.12, and d is the minimum silence
        // length in seconds. "-f null -" discards the decoded output, so only the log text
        // matters.
        string args = string.Format("-hide_banner -i \"{0}\" -af \"silencedetect=n={1}:d={2}\" -c:v copy -f null -", path, (double)this.nudVolume.ReadValue() * dur / 100, this.nudLength.ReadValue());
        string ffmpeg = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");

        // The previous file's detection process is disposed before a new one is created, so only
        // one is ever held.
        if (detectSilence != null)
        {
            detectSilence.Dispose();
            detectSilence = null;
        }
        detectSilence = new FfmpegProcess(ffmpeg, args, true, "");
        detectSilence.AddExitedHandler(new EventHandler(DetectSilence_Exited));
        detectSilence.Start();
        #endregion
    }

    /// <summary>
    /// 静音检测任务结束
    /// </summary>
    private void DetectSilence_Exited(object sender, EventArgs e)
    {
        // Detection can end after the form is closed; the controls are no longer usable then.
        if (IsDisposed)
        {
            return;
        }
        // The full ffmpeg log text. The first check only confirms that at least one
        // silence_end/silence_duration pair was printed; otherwise the file is skipped through
        // NextTask.
        string text = detectSilence.GetOutput();
        string regFilter = @"(?is)silence_end:\s+(?<end>[^\s]+).*?silence_duration:\s+(?<duration>[^\s]+)";

        // 如果存在匹配结果，开始启动任务
        if (!string.IsNullOrEmpty(text) && MediaFileHelper.IsRegexMatch(text, regFilter, true))
        {
            regFilter = @"Duration:\s+(\d+:\d+:\d+(?:\.\d+)?)";
            // 视频总长度 
            totalDur = System.Text.RegularExpressions.Regex.IsMatch(text, regFilter) ? MediaFileHelper.ParseIsoDuration(MediaFileHelper.GetRegexGroupValue(text, regFilter, "")) : 0;
            string f = mediaItems[m_nMedIndex].GetSourcePath();
            // Each file gets a fresh, uniquely named temp folder, so parts from different files
            // never collide.
            workPath = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(workPath);
            #region 移除无效数据
            silenceDataList.Clear();
            // 过滤得到只关于静音的数据
            text = text.Substring(text.IndexOf("[silencedetect")).Trim();
            // 去除内容尾部无关数据
            // The cut is after the last silence line: progress lines come between silence lines
            // in a long file, and an audio file has no "frame=" line.
            text = text.Substring(0, text.IndexOf('\n', text.LastIndexOf("[silencedetect"))).Trim();
            // This variable holds the value of the first silence_start in the log, which is where
            // the opening sound segment ends.
            string end = MediaFileHelper.GetRegexGroupValue(text, @"silence_start:\s+([^\s]+)", "");

            // Synthetic lines turn the log into end/duration/start triples, where each triple is
            // one sound segment. For example, silences 5–8 and 20–23 in a 30 s file give the
            // sequence end 0, start 5, end 8, start 20, end 23, start 30. That yields segments
            // 0–5, 8–20 and 23–30.
            text = string.Format("{0}\r\n{1}\r\n{2}", string.Format("[silencedetect @ 0405fb40] silence_end: 0 | silence_duration: {0}", end), text, string.Format("[silencedetect @ 0405fb40] silence_start: {0}\r\n", totalDur));
            #endregion

            // Each match takes a silence_end, its duration, and the next silence_start. Lazy
            // matching with Singleline makes every match stop at the nearest following start, and
            // Matches returns non-overlapping results, so triples do not share lines.
            regFilter = @"(?is)silence_end:\s+(?<end>[^\s]+).*?silence_duration:\s+(?<duration>[^\s]+).*?silence_start:\s+(?<start>[^\s]+)";
            var matches = System.Text.RegularExpressions.Regex.Matches(text, regFilter);   // 开始提取有用数据
            index = 0;
            keptDur = 0;
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                var gp = match.Groups;
                // End time specified at which silence start in another terms normal sound play start again
                double endValue = NumberParser.ParseDouble(gp["end"].Value, 0);
                // Length of the sound segment until the next silence starts
                double length = NumberParser.ParseDouble(gp["start"].Value, 0) - NumberParser.ParseDouble(gp["end"].Value, 0);

                // A zero-length segment appears when silence begins at 0 or runs to the very end.
                // Such segments are dropped, and no part file or index number is used for them.
                if (length != 0)
                {
                    if (this.nudFade.ReadValue() != 0)
                    {
                        double fade = (double)this.nudFade.ReadValue();

                        // The fade value pads both sides of the segment, and the start is clamped
                        // at 0. For example, segment 8–20 with fade 0.3 becomes start 7.7, length
                        // 12.6. For 0–5 it becomes start 0, length 5.6.
                        endValue = Math.Max(endValue - fade, 0);
                        length += fade * 2;
                    }
                    keptDur += length;

                    if (!this.cbSaveParts.Checked)
                    {
                        // Without saving parts, each segment goes to a .ts file in workPath, which
                        // is deleted later. With saving parts, it goes to an .mp4 in a subfolder
                        // of the output folder named after the source, which survives the
                        // deletion.
                        outputFile = Path.Combine(workPath, string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(f).Trim('.'), index, ".ts"));
                    }
                    else
                    {
                        string strPath = AppSettings.GetOutputFolder();
                        
                        strPath = Path.Combine(strPath, Path.GetFileNameWithoutExtension(f).Trim('.'));
                        outputFile = Path.Combine(strPath, string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(f).Trim('.'), index, ".mp4"));
                    }

                    // Incremented only for kept segments, so part file names run 0, 1, 2 without
                    // gaps.
                    index += 1;

                    silenceDataList.Add(new LabeledRange(endValue, length, outputFile));
                }
            }
            // index is reused from file naming as the slice cursor. Resetting it and setting
            // isResizeVideo puts the OnTaskStateChanged state machine into the cutting phase for
            // this file.
            index = 0;      // 当前处理片段序号
            total = silenceDataList.Count;      // 片段总数
            isResizeVideo = true;
            VideoContinueDecode();
        }
        else
        {
            // No qualifying silence was found: NextTask runs through Invoke, on the thread that
            // owns the form's handle.
            Invoke(new MethodInvoker(NextTask));
        }
    }

    /// <summary>
    /// 依次解码视频片段
    /// </summary>
    void VideoContinueDecode()
    {
        // Starts the cut of silenceDataList[index]. It is called once from DetectSilence_Exited
        // and again from the Completed branch for each further slice.
        if (IsDisposed)
            return;

        #region 启动读取任务
        Invoke(new MethodInvoker(()=> 
        {
            // Any non-null Tag marks that at least one file reached the cutting phase. NextTask
            // uses this to choose between a completion message and the "no silence found" message.
            lblState.Tag = 9;
            UseWaitCursor = false;
            progress.Style = ProgressBarStyle.Blocks;
            lblDuration.Visible = true;
            // The label shows the kept length and totalDur minus keptDur as the removed amount.
            // Because of the fade padding, the kept figure can exceed the pure sound time.
            lblDuration.Text = string.Format("处理后长度：{0}，静音移除：{1}", MediaFileHelper.FormatDuration(keptDur), MediaFileHelper.FormatDuration(totalDur - keptDur));

        }));

        LabeledRange slice = silenceDataList[index];

        // The extractor receives the source path, the part output path (the label), and the
        // segment's stored range. OnTaskStateChanged picks up the next slice when this task
        // completes.
        m_ITask = new AudioExtractor(mediaItems[m_nMedIndex].GetSourcePath(), slice.Label, slice.Minimum, slice.Maximum, new AudioExtractor.JobCallback(HandleJobCallback), true);
        m_ITask.Start();
        #endregion
    }

    /// <summary>
    /// 当全部片段结束后，执行合成任务
    /// </summary>
    void CompositeVideoParts()
    {
        if (IsDisposed)
            return;

        // Runs once after the last slice of a file. The final output path is built from the media
        // item, and the parts are joined into it.
        outputFile = MediaFileHelper.BuildOutputFilePath(mediaItems[m_nMedIndex], false, "");

        List<string> sourceFiles = new List<string>();

        foreach (var item in silenceDataList)
        {
            // Only part files with a non-zero length are joined, so a slice that produced no data
            // drops out instead of entering the join.
            if (MediaFileHelper.GetFileLength(item.Label) != 0)
            {
                sourceFiles.Add(item.Label);
            }
        }

        m_ITask = new AudioExtractor(sourceFiles.ToArray(), outputFile, new AudioExtractor.JobCallback(HandleJobCallback), true, false, false);
        m_ITask.Start();
    }

    /// <summary>
    /// Maps one task's percent into the whole file's bar, where each slice owns 100 / total. For
    /// example, total 4, index 1 and perPrg 50 give 25 + 12.5 = 37.5. During the join, index is
    /// total - 1, so the join fills the last slice's share.
    /// </summary>
    double CalculateCurrentProgress(double perPrg)
    {
        double val = 100.0 / total;

        return index * val + (perPrg / total);
    }

    /// <summary>
    /// 处理回调
    /// </summary>
    protected override void OnTaskStateChanged(TaskState type, object context)
    {
        #region 定义变量
        string state = string.Empty;
        string btnState = string.Empty;
        double val1 = 0;
        #endregion

        switch (type)
        {
            default:
            case TaskState.Idle:
                state = string.Empty;
                break;

            case TaskState.Started:
                // The starting text and the cancel caption are set only for the first slice, so
                // later slices keep the progress text already shown.
                if (this.index == 0)
                {
                    state = "开始处理...";
                    btnState = "取消";
                    btnOpenFolder.Visible = false;

                    val1 = 0;
                }
                break;

            case TaskState.Progressing:
                if (context is NamedValue)
                {
                    var vdp = (NamedValue)context;      // 解码进度 
                    val1 = CalculateCurrentProgress(vdp.Value);
                    if (isResizeVideo)
                        state = string.Format("处理中({0}/{1})... {2}", (this.index + 1), this.total, NumberParser.FormatPercent(val1));
                    else
                        state = string.Format("合成中... {0}", NumberParser.FormatPercent(val1));
                }
                else
                {
                    // A progress event without a NamedValue keeps the current label text. It moves
                    // the bar to the start of the current slice's share.
                    val1 = CalculateCurrentProgress(val1);
                    state = this.lblState.Text;
                }
                SetProgress((int)val1);
                break;

            case TaskState.Completed:
                // Order matters: first advance to the next slice, then (once the slices are done)
                // switch to the join, then move to the next file, and only then finish. The join
                // runs only while isResizeVideo is true, which keeps it from repeating after it
                // completes.
                if (this.index < this.total - 1)
                {
                    ++this.index;
                    VideoContinueDecode();
                }
                else if (this.isResizeVideo)
                {
                    this.isResizeVideo = false;
                    this.CompositeVideoParts();
                }
                else if (m_nMedIndex < mediaItems.Length - 1)
                {
                    // The temp folder is removed before moving on. The next file's detection
                    // creates a new one and resets index, total and the segment list.
                    MediaFileHelper.DeleteDirectory(workPath);
                    m_nMedIndex++;
                    RunSilenceDetection();
                }
                else
                {
                    MediaFileHelper.DeleteDirectory(workPath);
                    state = "任务完成";
                    SetStatus(state);

                    val1 = 100;
                    SetProgress(100);  // 主要进度条
                    pbTotal.Value = progress.Value = 100;
                    lblDuration.Visible = false;

                    btnOpenFolder.Visible = true;
                    btnOpenFolder.Focus();
                    // Tag 1 lets OnClosing close without asking, and the cancel button becomes a
                    // close button.
                    btnCancel.Tag = 1;
                    btnState = "关闭";
                }
                break;

            case TaskState.Failed:
                // A failed slice or join abandons the rest of the current file. Its temp folder is
                // deleted, and the batch goes on with the next file if there is one.
                Trace.WriteLine(string.Format("!!! RemoveSilence [{0}] fail: {1}, mediaIndex: {2}", mediaItems[m_nMedIndex].GetSourcePath(), context, m_nMedIndex));
                if (m_nMedIndex < mediaItems.Length - 1)
                {
                    MediaFileHelper.DeleteDirectory(workPath);
                    SetStatus(string.Format("[{0}] 处理失败：{1}", mediaItems[m_nMedIndex].GetSourcePath(), context.ToString()));
                    m_nMedIndex++;
                    RunSilenceDetection();
                }
                else
                {
                    state = string.Format("处理失败：{0}", context.ToString());
                    SetStatus(state);

                    val1 = 0;
                    lblDuration.Visible = false;

                    // On the last file, the failure ends the batch: the form can close without
                    // confirmation.
                    btnCancel.Tag = 1;
                    btnState = "关闭";
                }
                break;

            case TaskState.Stopped:
                break;
        }
        #region subsidiary work
        // The label is cleared or replaced on first-slice events even when state is empty. For
        // later slices it changes only when a new text was built.
        if (index == 0 || !string.IsNullOrEmpty(state))
        {
            this.lblState.Text = state;
        }
        if (!string.IsNullOrEmpty(btnState))
        {
            if (btnCancel.Text != btnState)
                btnCancel.Text = btnState;
        }

        if (type == TaskState.Progressing)
        {
            // The per-file bar is clamped to its maximum. The whole-batch bar moves only during
            // cutting: m_nMedIndex * 100 / n plus this file's progress / n. For example, with 3
            // files, file 2 at 40 gives 33.3 + 13.3 = 46.
            progress.Value = Math.Min((int)val1, progress.Maximum);
            if (isResizeVideo)
                pbTotal.Value = (int)((m_nMedIndex * 100.0) / mediaItems.Length + (progress.Value * 1.0) / mediaItems.Length);
        }
        #endregion
    }

    /// <summary>
    /// 未检测到静音时处理下一个文件或结束任务
    /// </summary>
    void NextTask()
    {
        // Detection found nothing in this file, so the next file is started, or the batch is
        // closed out when this was the last one.
        if (m_nMedIndex < mediaItems.Length - 1)
        {
            ++m_nMedIndex;
            RunSilenceDetection();
            return;
        }
        // The text reports completion if any earlier file was cut (lblState.Tag was set in
        // VideoContinueDecode). Otherwise it reports that no qualifying silence was found in any
        // file.
        this.lblState.Text = (this.lblState.Tag != null) ? "任务完成" : "未检测到符合条件的静音片段";
        SetStatus(this.lblState.Text);

        UseWaitCursor = false;
        progress.Style = ProgressBarStyle.Blocks;
        pbTotal.Value = progress.Value = 100;
        SetProgress(100);
        // Allows closing without confirmation and turns the cancel button into a close button, as
        // at the end of a successful batch.
        btnCancel.Tag = 1;
        btnCancel.Text = "关闭";
    }
    #endregion
}
