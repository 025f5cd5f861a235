/*
 * A modal dialog that cuts each file in a list of media files into pieces using one of eight
 * modes: equal count, fixed period, random length range, file size, ffmpeg scene detection, a
 * per-file track list, trimming head and tail, or a single excerpt. On start, SplitCurrentFile
 * turns the checked mode into a list of start/length ranges, and StartNextSegment hands one range
 * at a time to an AudioExtractor. OnTaskStateChanged chains the work: each Completed state starts
 * the next range, then the next file, until every file is done, while a Failed state skips to the
 * next file. Scene mode is asynchronous: an ffmpeg process reports progress through OnSceneOutput
 * and builds the ranges in OnSceneDetectionExited. Settings are loaded when the form loads and
 * saved both on start and on close.
 */
using SymeFen;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

public class SplitForm : BaseForm
{
    /// <summary>
    /// Extractor for the range being written; a new one is created per range, and any that remains
    /// is stopped when the dialog closes.
    /// </summary>
    private AudioExtractor extractor;
    /// <summary>
    /// Path of the most recently started output; the open-folder button selects it if the file
    /// exists.
    /// </summary>
    private string outputFilePath;
    /// <summary>
    /// Index into mediaFiles of the file being split; it only moves forward during a run.
    /// </summary>
    private int currentIndex;
    private IContainer components;
    private Label lblTotal;
    private ProgressBar pbTotal;
    private Button btnCancel;
    private Button btnOpenFolder;
    private DpiCheckBox cbLossless;
    private Button btnStart;
    private Panel pnlSplit;
    private DpiRadioButton rbByRange;
    private DpiRadioButton rbByPeriod;
    private DpiRadioButton rbByCount;
    private WheelNumericUpDown nudCount;
    private WheelNumericUpDown nudEnd;
    private WheelNumericUpDown nudStart;
    private WheelNumericUpDown nudPeriod;
    private DpiCheckBox cbSeparateFolder;
    private Panel pnlProgress;
    private ProgressBar progress;
    private Label lblState;
    private WheelNumericUpDown nudSize;
    private DpiRadioButton rbBySize;
    private DpiRadioButton rbByTime;
    private PictureBox imgConfgFileDesc;
    private ToolTip toolTip;
    private WheelNumericUpDown nudSpace;
    private DpiRadioButton rbByScene;
    private WheelNumericUpDown nudScene;
    private PictureBox imgScene;
    private DpiRadioButton rbTrim;
    private DpiRadioButton rbOpenEnd;
    private WheelNumericUpDown nudTrimStart;
    private WheelNumericUpDown nudTrimLength;
    private WheelNumericUpDown nudOpenPosition;
    private WheelNumericUpDown nudEndPosition;
    private PictureBox imgLossLess;
    private DpiCheckBox cbRemoveAudio;
    private WheelNumericUpDown nudSliceNumber;
    private DpiCheckBox cbMaxSlice;
    private PictureBox imgSliceNumber;
    private WheelNumericUpDown nudMinScene;
    private Label lblMinScene;
    /// <summary>
    /// Files to split. They must be set before the form loads, because LoadSettings scans them for
    /// track lists. In track mode, btnStart_Click narrows the array to files that have one.
    /// </summary>
    private string[] mediaFiles;
    /// <summary>
    /// Length of the current file in seconds, from MediaFileHelper, or from ffmpeg's Duration line
    /// when that gives 0.
    /// </summary>
    private double duration;
    /// <summary>
    /// ffmpeg process for scene detection; a previous one is killed before a new one starts, and
    /// again when the dialog closes.
    /// </summary>
    private FfmpegProcess sceneDetector;
    /// <summary>
    /// Number of ranges for the current file; together with segmentIndex it sets each range's share
    /// of the progress bar.
    /// </summary>
    private int segmentCount;
    private int segmentIndex;
    private string outputFolder;
    /// <summary>
    /// Last checked mode other than track time, restored when track time is chosen but no track
    /// list exists.
    /// </summary>
    private RadioButton lastSplitMode;
    /// <summary>
    /// Ranges for the current file: Minimum is the start and Maximum the length, both in seconds,
    /// as passed to AudioExtractor. Label becomes the output name only in track mode.
    /// </summary>
    private List<LabeledRange> segments = new List<LabeledRange>();
    /// <summary>
    /// Matches one track entry: a timestamp of m:ss or h:mm:ss with optional fraction, then the
    /// rest of the line after whitespace. For "[00:04:06] 2. Song", start is "00:04:06" and
    /// file_name is "2. Song".
    /// </summary>
    private static string TrackListPattern = @"(?<start>(?:\d+:)?\d+:\d+(?:\.\d+)?).*?\s+(?<file_name>[^\r\n]+)";

    /// <summary>
    /// Releases the designer container, which holds the tooltip, before the base form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. pnlSplit and pnlProgress occupy the same spot and are shown alternately.
    /// Decimal values use the int[] bits form, where a fourth element of 0x10000 means one decimal
    /// place and 0x20000 two: nudScene runs from 0.01 to 0.99 with default 0.3, and nudMinScene
    /// from 0.5 to 99 with default 3.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.lblTotal = new Label();
        this.pbTotal = new ProgressBar();
        this.btnCancel = new Button();
        this.btnOpenFolder = new Button();
        this.cbLossless = new DpiCheckBox();
        this.btnStart = new Button();
        this.pnlSplit = new Panel();
        this.nudMinScene = new WheelNumericUpDown();
        this.lblMinScene = new Label();
        this.imgSliceNumber = new PictureBox();
        this.nudSliceNumber = new WheelNumericUpDown();
        this.cbMaxSlice = new DpiCheckBox();
        this.nudTrimStart = new WheelNumericUpDown();
        this.nudTrimLength = new WheelNumericUpDown();
        this.nudOpenPosition = new WheelNumericUpDown();
        this.nudEndPosition = new WheelNumericUpDown();
        this.imgScene = new PictureBox();
        this.nudScene = new WheelNumericUpDown();
        this.rbByScene = new DpiRadioButton();
        this.nudSpace = new WheelNumericUpDown();
        this.imgConfgFileDesc = new PictureBox();
        this.rbByTime = new DpiRadioButton();
        this.nudSize = new WheelNumericUpDown();
        this.rbBySize = new DpiRadioButton();
        this.nudEnd = new WheelNumericUpDown();
        this.nudStart = new WheelNumericUpDown();
        this.nudPeriod = new WheelNumericUpDown();
        this.nudCount = new WheelNumericUpDown();
        this.rbByRange = new DpiRadioButton();
        this.rbByPeriod = new DpiRadioButton();
        this.rbByCount = new DpiRadioButton();
        this.rbOpenEnd = new DpiRadioButton();
        this.rbTrim = new DpiRadioButton();
        this.cbSeparateFolder = new DpiCheckBox();
        this.pnlProgress = new Panel();
        this.progress = new ProgressBar();
        this.lblState = new Label();
        this.toolTip = new ToolTip(this.components);
        this.imgLossLess = new PictureBox();
        this.cbRemoveAudio = new DpiCheckBox();
        this.pnlSplit.SuspendLayout();
        this.nudMinScene.BeginInit();
        ((ISupportInitialize)(this.imgSliceNumber)).BeginInit();
        this.nudSliceNumber.BeginInit();
        this.nudTrimStart.BeginInit();
        this.nudTrimLength.BeginInit();
        this.nudOpenPosition.BeginInit();
        this.nudEndPosition.BeginInit();
        ((ISupportInitialize)(this.imgScene)).BeginInit();
        this.nudScene.BeginInit();
        this.nudSpace.BeginInit();
        ((ISupportInitialize)(this.imgConfgFileDesc)).BeginInit();
        this.nudSize.BeginInit();
        this.nudEnd.BeginInit();
        this.nudStart.BeginInit();
        this.nudPeriod.BeginInit();
        this.nudCount.BeginInit();
        this.pnlProgress.SuspendLayout();
        ((ISupportInitialize)(this.imgLossLess)).BeginInit();
        base.SuspendLayout();
        this.lblTotal.AutoSize = true;
        this.lblTotal.BackColor = Color.Transparent;
        this.lblTotal.Location = new Point(0, 0);
        this.lblTotal.Name = "lblTotal";
        this.lblTotal.Size = new Size(0x33, 14);
        this.lblTotal.TabIndex = 3;
        this.lblTotal.Text = "总进度..";
        this.pbTotal.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.pbTotal.Location = new Point(3, 0x13);
        this.pbTotal.Name = "pbTotal";
        this.pbTotal.Size = new Size(0x18f, 10);
        this.pbTotal.TabIndex = 2;
        this.pbTotal.Value = 50;
        this.btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnCancel.BackColor = Color.Transparent;
        this.btnCancel.Location = new Point(0x150, 0xc9);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(0x4b, 0x17);
        this.btnCancel.TabIndex = 6;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        this.btnOpenFolder.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnOpenFolder.BackColor = Color.Transparent;
        this.btnOpenFolder.Location = new Point(240, 0xc9);
        this.btnOpenFolder.Name = "btnOpenFolder";
        this.btnOpenFolder.Size = new Size(90, 0x17);
        this.btnOpenFolder.TabIndex = 5;
        this.btnOpenFolder.Text = "打开文件夹";
        this.btnOpenFolder.UseVisualStyleBackColor = false;
        this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
        this.cbLossless.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.cbLossless.AutoSize = true;
        this.cbLossless.Location = new Point(12, 0xcc);
        this.cbLossless.Name = "cbLossless";
        this.cbLossless.Size = new Size(0x4a, 0x12);
        this.cbLossless.TabIndex = 1;
        this.cbLossless.Text = "无损分割";
        this.cbLossless.UseVisualStyleBackColor = true;
        this.btnStart.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnStart.BackColor = Color.Transparent;
        this.btnStart.Location = new Point(159, 0xc9);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new Size(0x4b, 0x17);
        this.btnStart.TabIndex = 4;
        this.btnStart.Text = "开始";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new EventHandler(this.btnStart_Click);
        this.pnlSplit.Controls.Add(this.nudMinScene);
        this.pnlSplit.Controls.Add(this.lblMinScene);
        this.pnlSplit.Controls.Add(this.imgSliceNumber);
        this.pnlSplit.Controls.Add(this.nudSliceNumber);
        this.pnlSplit.Controls.Add(this.cbMaxSlice);
        this.pnlSplit.Controls.Add(this.nudTrimStart);
        this.pnlSplit.Controls.Add(this.nudTrimLength);
        this.pnlSplit.Controls.Add(this.nudOpenPosition);
        this.pnlSplit.Controls.Add(this.nudEndPosition);
        this.pnlSplit.Controls.Add(this.imgScene);
        this.pnlSplit.Controls.Add(this.nudScene);
        this.pnlSplit.Controls.Add(this.rbByScene);
        this.pnlSplit.Controls.Add(this.nudSpace);
        this.pnlSplit.Controls.Add(this.imgConfgFileDesc);
        this.pnlSplit.Controls.Add(this.rbByTime);
        this.pnlSplit.Controls.Add(this.nudSize);
        this.pnlSplit.Controls.Add(this.rbBySize);
        this.pnlSplit.Controls.Add(this.nudEnd);
        this.pnlSplit.Controls.Add(this.nudStart);
        this.pnlSplit.Controls.Add(this.nudPeriod);
        this.pnlSplit.Controls.Add(this.nudCount);
        this.pnlSplit.Controls.Add(this.rbByRange);
        this.pnlSplit.Controls.Add(this.rbByPeriod);
        this.pnlSplit.Controls.Add(this.rbByCount);
        this.pnlSplit.Controls.Add(this.rbOpenEnd);
        this.pnlSplit.Controls.Add(this.rbTrim);
        this.pnlSplit.Location = new Point(9, 9);
        this.pnlSplit.Name = "pnlSplit";
        this.pnlSplit.Size = new Size(0x192, 0xb5);
        this.pnlSplit.TabIndex = 0;
        this.nudMinScene.DecimalPlaces = 1;
        this.nudMinScene.Increment = new decimal(new int[] { 1, 0, 0, 0x10000 });
        this.nudMinScene.Location = new Point(300, 0x4f);
        this.nudMinScene.Maximum = new decimal(new int[] { 0x63, 0, 0, 0 });
        this.nudMinScene.Minimum = new decimal(new int[] { 5, 0, 0, 0x10000 });
        this.nudMinScene.Name = "nudMinScene";
        this.nudMinScene.Size = new Size(0x35, 0x16);
        this.nudMinScene.TabIndex = 13;
        this.nudMinScene.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
        this.lblMinScene.AutoSize = true;
        this.lblMinScene.Location = new Point(220, 0x53);
        this.lblMinScene.Name = "lblMinScene";
        this.lblMinScene.Size = new Size(0x9b, 14);
        this.lblMinScene.TabIndex = 0x8a;
        this.lblMinScene.Text = "最小场景时长                秒";
        this.imgSliceNumber.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.imgSliceNumber.Image = ImageResources.GetHelp();
        this.imgSliceNumber.Location = new Point(0x155, 0x37);
        this.imgSliceNumber.Name = "imgSliceNumber";
        this.imgSliceNumber.Size = new Size(0x10, 0x10);
        this.imgSliceNumber.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgSliceNumber.TabIndex = 0x69;
        this.imgSliceNumber.TabStop = false;
        this.toolTip.SetToolTip(this.imgSliceNumber, "在按片数、时段、大小分割模式下，\r\n生成指定的数量之后，即停止分割。");
        this.nudSliceNumber.Location = new Point(0x10b, 0x35);
        this.nudSliceNumber.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudSliceNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudSliceNumber.Name = "nudSliceNumber";
        this.nudSliceNumber.Size = new Size(0x31, 0x16);
        this.nudSliceNumber.TabIndex = 10;
        this.nudSliceNumber.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
        this.cbMaxSlice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbMaxSlice.AutoSize = true;
        this.cbMaxSlice.Location = new Point(0xdb, 0x36);
        this.cbMaxSlice.Name = "cbMaxSlice";
        this.cbMaxSlice.Size = new Size(0x7a, 0x12);
        this.cbMaxSlice.TabIndex = 9;
        this.cbMaxSlice.Text = "最多               片";
        this.cbMaxSlice.UseVisualStyleBackColor = true;
        this.cbMaxSlice.CheckedChanged += new EventHandler(this.cbMaxSlice_CheckedChanged);
        this.nudTrimStart.DecimalPlaces = 1;
        this.nudTrimStart.Location = new Point(0x6b, 0x9d);
        this.nudTrimStart.Maximum = new decimal(new int[] { 0x270f, 0, 0, 0 });
        this.nudTrimStart.Name = "nudTrimStart";
        this.nudTrimStart.Size = new Size(0x35, 0x16);
        this.nudTrimStart.TabIndex = 20;
        this.nudTrimStart.WriteValue(new decimal(new int[] { 30, 0, 0, 0x10000 }));
        this.nudTrimLength.Location = new Point(0xd7, 0x9d);
        this.nudTrimLength.Maximum = new decimal(new int[] { 0x270f, 0, 0, 0 });
        this.nudTrimLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudTrimLength.Name = "nudTrimLength";
        this.nudTrimLength.Size = new Size(0x35, 0x16);
        this.nudTrimLength.TabIndex = 0x15;
        this.nudTrimLength.WriteValue(new decimal(new int[] { 100, 0, 0, 0x10000 }));
        this.nudOpenPosition.DecimalPlaces = 1;
        this.nudOpenPosition.Location = new Point(0x6b, 0x83);
        this.nudOpenPosition.Maximum = new decimal(new int[] { 0x270f, 0, 0, 0 });
        this.nudOpenPosition.Name = "nudOpenPosition";
        this.nudOpenPosition.Size = new Size(0x35, 0x16);
        this.nudOpenPosition.TabIndex = 0x11;
        this.nudOpenPosition.WriteValue(new decimal(new int[] { 30, 0, 0, 0x10000 }));
        this.nudEndPosition.DecimalPlaces = 1;
        this.nudEndPosition.Location = new Point(0xd7, 0x83);
        this.nudEndPosition.Maximum = new decimal(new int[] { 0x270f, 0, 0, 0 });
        this.nudEndPosition.Name = "nudEndPosition";
        this.nudEndPosition.Size = new Size(0x35, 0x16);
        this.nudEndPosition.TabIndex = 0x12;
        this.nudEndPosition.WriteValue(new decimal(new int[] { 30, 0, 0, 0x10000 }));
        this.imgScene.Image = ImageResources.GetHelp();
        this.imgScene.Location = new Point(0xc6, 0x53);
        this.imgScene.Name = "imgScene";
        this.imgScene.Size = new Size(0x10, 0x10);
        this.imgScene.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgScene.TabIndex = 0x68;
        this.imgScene.TabStop = false;
        this.toolTip.SetToolTip(this.imgScene, "阈值在0.01至0.99之间，默认0.3，值越小分割越细。\r\n若当前场景时长小于最小场景时长，则合入其前场景中");
        this.nudScene.DecimalPlaces = 2;
        this.nudScene.Increment = new decimal(new int[] { 1, 0, 0, 0x10000 });
        this.nudScene.Location = new Point(0x8b, 0x4f);
        this.nudScene.Maximum = new decimal(new int[] { 0x63, 0, 0, 0x20000 });
        this.nudScene.Minimum = new decimal(new int[] { 1, 0, 0, 0x20000 });
        this.nudScene.Name = "nudScene";
        this.nudScene.Size = new Size(0x35, 0x16);
        this.nudScene.TabIndex = 12;
        this.nudScene.WriteValue(new decimal(new int[] { 3, 0, 0, 0x10000 }));
        this.rbByScene.AutoSize = true;
        this.rbByScene.Location = new Point(3, 0x51);
        this.rbByScene.Name = "rbByScene";
        this.rbByScene.Size = new Size(0x89, 0x12);
        this.rbByScene.TabIndex = 11;
        this.rbByScene.Text = "视频按场景分割 阈值";
        this.rbByScene.UseVisualStyleBackColor = true;
        this.rbByScene.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.nudSpace.Location = new Point(0xd7, 0x69);
        this.nudSpace.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
        this.nudSpace.Name = "nudSpace";
        this.nudSpace.Size = new Size(0x24, 0x16);
        this.nudSpace.TabIndex = 15;
        this.nudSpace.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        this.imgConfgFileDesc.Image = ImageResources.GetHelp();
        this.imgConfgFileDesc.Location = new Point(0x114, 0x6c);
        this.imgConfgFileDesc.Name = "imgConfgFileDesc";
        this.imgConfgFileDesc.Size = new Size(0x10, 0x10);
        this.imgConfgFileDesc.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgConfgFileDesc.TabIndex = 0x67;
        this.imgConfgFileDesc.TabStop = false;
        this.toolTip.SetToolTip(this.imgConfgFileDesc, "此功能为分割音乐类音视频而设。\r\n\r\n配置文件是与音视频文件同名的.txt文件，内容格式：\r\n[开始时间] 名字。比如：\r\n[00:00:00] 1. 阿拉斯加海灣-菲道尔\r\n[00:04:06] 2. 飞鸟和蝉-任然\r\n[00:09:07] 3. 拾贰！-醒不来的梦\r\n...\r\n[02:53:38] 45. 你的酒馆对我打了烊");
        this.rbByTime.AutoSize = true;
        this.rbByTime.Location = new Point(3, 0x6b);
        this.rbByTime.Name = "rbByTime";
        this.rbByTime.Size = new Size(0x111, 0x12);
        this.rbByTime.TabIndex = 14;
        this.rbByTime.Text = "视频按曲目时长文件进行分割  间隔            秒";
        this.rbByTime.UseVisualStyleBackColor = true;
        this.rbByTime.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.nudSize.Location = new Point(0x3f, 0x35);
        this.nudSize.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudSize.Name = "nudSize";
        this.nudSize.Size = new Size(0x31, 0x16);
        this.nudSize.TabIndex = 8;
        this.nudSize.WriteValue(new decimal(new int[] { 10, 0, 0, 0 }));
        this.rbBySize.AutoSize = true;
        this.rbBySize.Location = new Point(3, 0x37);
        this.rbBySize.Name = "rbBySize";
        this.rbBySize.Size = new Size(0xca, 0x12);
        this.rbBySize.TabIndex = 7;
        this.rbBySize.Text = "视频按               M大小平均分割";
        this.rbBySize.UseVisualStyleBackColor = true;
        this.rbBySize.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.nudEnd.Location = new Point(0x93, 0x1b);
        this.nudEnd.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudEnd.Name = "nudEnd";
        this.nudEnd.Size = new Size(0x31, 0x16);
        this.nudEnd.TabIndex = 6;
        this.nudEnd.WriteValue(new decimal(new int[] { 15, 0, 0, 0 }));
        this.nudStart.Location = new Point(0x3f, 0x1b);
        this.nudStart.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudStart.Name = "nudStart";
        this.nudStart.Size = new Size(0x31, 0x16);
        this.nudStart.TabIndex = 5;
        this.nudStart.WriteValue(new decimal(new int[] { 10, 0, 0, 0 }));
        this.nudPeriod.Location = new Point(0x10b, 1);
        this.nudPeriod.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudPeriod.Name = "nudPeriod";
        this.nudPeriod.Size = new Size(0x31, 0x16);
        this.nudPeriod.TabIndex = 3;
        this.nudPeriod.WriteValue(new decimal(new int[] { 10, 0, 0, 0 }));
        this.nudCount.Location = new Point(0x7b, 1);
        this.nudCount.Maximum = new decimal(new int[] { 0x3e7, 0, 0, 0 });
        this.nudCount.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
        this.nudCount.Name = "nudCount";
        this.nudCount.Size = new Size(0x31, 0x16);
        this.nudCount.TabIndex = 1;
        this.nudCount.WriteValue(new decimal(new int[] { 2, 0, 0, 0 }));
        this.rbByRange.AutoSize = true;
        this.rbByRange.Location = new Point(3, 0x1d);
        this.rbByRange.Name = "rbByRange";
        this.rbByRange.Size = new Size(0x109, 0x12);
        this.rbByRange.TabIndex = 4;
        this.rbByRange.Text = "视频以               秒到               秒随机分割";
        this.rbByRange.UseVisualStyleBackColor = true;
        this.rbByRange.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.rbByPeriod.AutoSize = true;
        this.rbByPeriod.Location = new Point(0xcf, 3);
        this.rbByPeriod.Name = "rbByPeriod";
        this.rbByPeriod.Size = new Size(0xb5, 0x12);
        this.rbByPeriod.TabIndex = 2;
        this.rbByPeriod.Text = "视频按               秒平均分割";
        this.rbByPeriod.UseVisualStyleBackColor = true;
        this.rbByPeriod.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.rbByCount.AutoSize = true;
        this.rbByCount.Checked = true;
        this.rbByCount.Location = new Point(3, 3);
        this.rbByCount.Name = "rbByCount";
        this.rbByCount.Size = new Size(0xc1, 0x12);
        this.rbByCount.TabIndex = 0;
        this.rbByCount.TabStop = true;
        this.rbByCount.Text = "每个视频平均分为               片";
        this.rbByCount.UseVisualStyleBackColor = true;
        this.rbByCount.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.rbOpenEnd.AutoSize = true;
        this.rbOpenEnd.Location = new Point(3, 0x85);
        this.rbOpenEnd.Name = "rbOpenEnd";
        this.rbOpenEnd.Size = new Size(0x121, 0x12);
        this.rbOpenEnd.TabIndex = 0x10;
        this.rbOpenEnd.Text = "去头尾     开头   \u3000\u3000       秒  结尾           \u3000  秒";
        this.rbOpenEnd.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.rbTrim.AutoSize = true;
        this.rbTrim.Location = new Point(3, 0x9f);
        this.rbTrim.Name = "rbTrim";
        this.rbTrim.Size = new Size(0x121, 0x12);
        this.rbTrim.TabIndex = 0x13;
        this.rbTrim.Text = "片段截取  开始    \u3000         秒  长度     \u3000        秒";
        this.rbTrim.CheckedChanged += new EventHandler(this.rbTrim_CheckedChanged);
        this.cbSeparateFolder.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.cbSeparateFolder.AutoSize = true;
        this.cbSeparateFolder.Checked = true;
        this.cbSeparateFolder.CheckState = CheckState.Checked;
        this.cbSeparateFolder.Location = new Point(0x70, 0xcc);
        this.cbSeparateFolder.Name = "cbSeparateFolder";
        this.cbSeparateFolder.Size = new Size(0x86, 0x12);
        this.cbSeparateFolder.TabIndex = 2;
        this.cbSeparateFolder.Text = "输出到独立的文件夹";
        this.cbSeparateFolder.UseVisualStyleBackColor = true;
        this.pnlProgress.Controls.Add(this.progress);
        this.pnlProgress.Controls.Add(this.lblState);
        this.pnlProgress.Controls.Add(this.pbTotal);
        this.pnlProgress.Controls.Add(this.lblTotal);
        this.pnlProgress.Location = new Point(9, 9);
        this.pnlProgress.Name = "pnlProgress";
        this.pnlProgress.Size = new Size(0x192, 0x41);
        this.pnlProgress.TabIndex = 7;
        this.progress.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.progress.Location = new Point(3, 0x35);
        this.progress.Name = "progress";
        this.progress.Size = new Size(0x18f, 10);
        this.progress.TabIndex = 4;
        this.progress.Value = 50;
        this.lblState.AutoSize = true;
        this.lblState.BackColor = Color.Transparent;
        this.lblState.Location = new Point(0, 0x22);
        this.lblState.Name = "lblState";
        this.lblState.Size = new Size(0x43, 14);
        this.lblState.TabIndex = 5;
        this.lblState.Text = "当前进度...";
        this.imgLossLess.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.imgLossLess.Image = ImageResources.GetHelp();
        this.imgLossLess.Location = new Point(0x56, 205);
        this.imgLossLess.Name = "imgLossLess";
        this.imgLossLess.Size = new Size(0x10, 0x10);
        this.imgLossLess.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgLossLess.TabIndex = 0x68;
        this.imgLossLess.TabStop = false;
        this.toolTip.SetToolTip(this.imgLossLess, "无损分割速度极快，不重新编码，不改变视频画质，但有可能时间点不准");
        this.cbRemoveAudio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbRemoveAudio.AutoSize = true;
        this.cbRemoveAudio.Location = new Point(0xfc, 0xcc);
        this.cbRemoveAudio.Name = "cbRemoveAudio";
        this.cbRemoveAudio.Size = new Size(0x4a, 0x12);
        this.cbRemoveAudio.TabIndex = 3;
        this.cbRemoveAudio.Text = "去除音频";
        this.cbRemoveAudio.UseVisualStyleBackColor = true;
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        base.ClientSize = new Size(0x1a7, 0xec);
        base.Controls.Add(this.pnlSplit);
        base.Controls.Add(this.cbRemoveAudio);
        base.Controls.Add(this.imgLossLess);
        base.Controls.Add(this.cbSeparateFolder);
        base.Controls.Add(this.btnStart);
        base.Controls.Add(this.cbLossless);
        base.Controls.Add(this.btnOpenFolder);
        base.Controls.Add(this.btnCancel);
        base.Controls.Add(this.pnlProgress);
        base.Name = "SplitForm";
        this.Text = "视频分割";
        this.pnlSplit.ResumeLayout(false);
        this.pnlSplit.PerformLayout();
        this.nudMinScene.EndInit();
        ((ISupportInitialize)(this.imgSliceNumber)).EndInit();
        this.nudSliceNumber.EndInit();
        this.nudTrimStart.EndInit();
        this.nudTrimLength.EndInit();
        this.nudOpenPosition.EndInit();
        this.nudEndPosition.EndInit();
        ((ISupportInitialize)(this.imgScene)).EndInit();
        this.nudScene.EndInit();
        this.nudSpace.EndInit();
        ((ISupportInitialize)(this.imgConfgFileDesc)).EndInit();
        this.nudSize.EndInit();
        this.nudEnd.EndInit();
        this.nudStart.EndInit();
        this.nudPeriod.EndInit();
        this.nudCount.EndInit();
        this.pnlProgress.ResumeLayout(false);
        this.pnlProgress.PerformLayout();
        ((ISupportInitialize)(this.imgLossLess)).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// The file list is assigned before ShowDialog because OnLoad reads it. Returns true only when
    /// the dialog result is OK.
    /// </summary>
    public static bool ShowSplitDialog(IWin32Window owner, string[] files)
    {
        using (SplitForm form = new SplitForm())
        {
            form.mediaFiles = files;
            return (form.ShowDialog(owner) == DialogResult.OK);
        }
    }

    public SplitForm()
    {
        this.InitializeComponent();
    }

    private void LoadSettings()
    {
        // Set first, because checking the radio buttons below raises rbTrim_CheckedChanged, which
        // may fall back to this field.
        this.lastSplitMode = this.rbByCount;
        SymeFen.Split settings = AppSettings.GetSplitSettings();
        // A saved track-time mode is kept only if at least one file has a track list; otherwise
        // Count is used.
        if ((settings.Type == SymeFen.SplitType.TrackTime) && !this.HasAnyTrackFile())
        {
            settings.Type = SymeFen.SplitType.Count;
        }
        this.rbByCount.Checked = settings.Type == SymeFen.SplitType.Count;
        this.rbByPeriod.Checked = settings.Type == SymeFen.SplitType.Period;
        this.rbByRange.Checked = settings.Type == SymeFen.SplitType.Range;
        this.rbBySize.Checked = settings.Type == SymeFen.SplitType.FileSize;
        this.rbByScene.Checked = settings.Type == SymeFen.SplitType.Scene;
        this.rbByTime.Checked = settings.Type == SymeFen.SplitType.TrackTime;
        this.rbOpenEnd.Checked = settings.Type == SymeFen.SplitType.OpenEnd;
        this.rbTrim.Checked = settings.Type == SymeFen.SplitType.Trim;
        // Refreshes the enabled states once for the final selection. Passing rbByCount means
        // lastSplitMode changes only if Count is the checked mode.
        this.rbTrim_CheckedChanged(this.rbByCount, EventArgs.Empty);
        this.nudCount.WriteValue((decimal)settings.Count);
        this.nudPeriod.WriteValue((decimal)settings.Period);
        this.nudStart.WriteValue((decimal)settings.Start);
        this.nudEnd.WriteValue((decimal)settings.End);
        this.cbMaxSlice.Checked = settings.MaxSlice;
        // Brings nudSliceNumber's enabled state in line with the restored checkbox.
        this.cbMaxSlice_CheckedChanged(this.cbMaxSlice, EventArgs.Empty);
        this.nudSliceNumber.WriteValue((decimal)settings.SliceNumber);
        this.nudSize.WriteValue((decimal)settings.FileSize);
        this.nudScene.WriteValue((decimal)settings.SceneThreshold);
        this.nudMinScene.WriteValue((decimal)settings.MinScene);
        this.nudSpace.WriteValue((decimal)settings.TrackSpace);
        this.nudOpenPosition.WriteValue((decimal)settings.OpenPosition);
        this.nudEndPosition.WriteValue((decimal)settings.EndPosition);
        this.nudTrimStart.WriteValue((decimal)settings.TrimStart);
        this.nudTrimLength.WriteValue((decimal)settings.TrimLength);
        this.cbLossless.Checked = settings.Lossless;
        this.cbSeparateFolder.Checked = settings.SeparateFolder;
        this.cbRemoveAudio.Checked = settings.RemoveAudio;
        // Tag holds 0 while a run may be in progress and 1 once it has ended; OnClosing casts it
        // to int.
        this.btnCancel.Tag = 0;
        // Starts in the setup layout: options visible, progress panel and run-time buttons hidden.
        this.pnlSplit.Visible = true;
        this.progress.Value = 0;
        this.pbTotal.Value = 0;
        this.btnCancel.Visible = false;
        this.btnOpenFolder.Visible = false;
        this.pnlProgress.Visible = false;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Settings are read once the files are known: the track-time mode checks them for track lists.
        this.LoadSettings();
        // btnStart takes btnCancel's place. The two are never visible together: LoadSettings hides
        // cancel, and btnStart_Click hides start and shows cancel.
        base.AcceptButton = this.btnStart;
        this.btnStart.Location = this.btnCancel.Location;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // Asks only while a run is active: a hidden btnStart means a run has started, and Tag 1
        // means it has ended. Any answer but Yes keeps the dialog open.
        if (!this.btnStart.Visible && ((int)this.btnCancel.Tag != 1))
        {
            if (MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        // Ends any extraction or scene detection still running, then stores the options as shown.
        if (this.extractor != null)
        {
            this.extractor.Stop(true);
        }
        if (this.sceneDetector != null)
        {
            this.sceneDetector.Kill();
        }
        this.SaveSettings();
    }

    /// <summary>
    /// Returns true at the first file with a usable track list. A null mediaFiles throws here.
    /// </summary>
    private bool HasAnyTrackFile()
    {
        foreach (string file in this.mediaFiles)
        {
            if (this.HasTrackFile(file))
            {
                return true;
            }
        }
        return false;
    }

    private bool HasTrackFile(string mediaFile)
    {
        // The track list is the media path with its extension replaced, e.g. show.mp4 becomes
        // show.txt. It counts only if the file is non-empty UTF-8 text that TrackListPattern
        // matches.
        string path = Path.ChangeExtension(mediaFile, ".txt");
        if (!File.Exists(path))
        {
            return false;
        }
        string text = File.ReadAllText(path, Encoding.UTF8);
        return (!string.IsNullOrEmpty(text) && MediaFileHelper.IsRegexMatch(text, TrackListPattern, true));
    }

    /// <summary>
    /// Shared CheckedChanged handler for all eight mode buttons. It runs for the button being
    /// cleared as well as the one being checked.
    /// </summary>
    private void rbTrim_CheckedChanged(object sender, EventArgs e)
    {
        this.nudCount.Enabled = this.rbByCount.Checked;
        this.nudPeriod.Enabled = this.rbByPeriod.Checked;
        this.nudEnd.Enabled = this.nudStart.Enabled = this.rbByRange.Checked;
        this.nudSize.Enabled = this.rbBySize.Checked;
        // The slice cap applies only to the count, period, range and size modes.
        this.cbMaxSlice.Enabled = this.rbByCount.Checked || this.rbByPeriod.Checked || this.rbByRange.Checked || this.rbBySize.Checked;
        this.cbMaxSlice_CheckedChanged(this.cbMaxSlice, e);
        this.nudMinScene.Enabled = this.lblMinScene.Enabled = this.nudScene.Enabled = this.rbByScene.Checked;
        this.nudEndPosition.Enabled = this.nudOpenPosition.Enabled = this.rbOpenEnd.Checked;
        this.nudTrimLength.Enabled = this.nudTrimStart.Enabled = this.rbTrim.Checked;
        // Remembers the newly checked mode so a rejected track-time choice can return to it.
        if ((sender != this.rbByTime) && (sender as RadioButton).Checked)
        {
            this.lastSplitMode = sender as RadioButton;
        }
        // Choosing track time with no track list shows a warning and reverts to the previous mode.
        // Both assignments re-enter this handler.
        if (((sender == this.rbByTime) && this.rbByTime.Checked) && !this.HasAnyTrackFile())
        {
            MessageHelper.ShowWarning(this, "没有找到与视频同名的曲目时间文件（.txt），不能按曲目时间分割。");
            this.rbByTime.Checked = false;
            this.lastSplitMode.Checked = true;
        }
        this.nudSpace.Enabled = this.rbByTime.Checked;
        // Open-end and trim write one file named after the source, so the separate-folder option
        // is disabled; SplitCurrentFile ignores it while disabled.
        this.cbSeparateFolder.Enabled = !this.rbOpenEnd.Checked && !this.rbTrim.Checked;
    }

    private void cbMaxSlice_CheckedChanged(object sender, EventArgs e)
    {
        this.nudSliceNumber.Enabled = this.cbMaxSlice.Enabled && this.cbMaxSlice.Checked;
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
        // Shrinks the window to the progress panel plus room for the buttons, scaled for DPI.
        this.Height = ((this.pnlProgress.Top + this.pnlProgress.Height) + DpiHelper.Scale(0x4b));
        this.cbRemoveAudio.Visible = false;
        this.cbSeparateFolder.Visible = false;
        this.imgLossLess.Visible = false;
        this.cbLossless.Visible = false;
        this.btnStart.Visible = false;
        this.pnlSplit.Visible = false;
        this.btnCancel.Visible = true;
        this.pnlProgress.Visible = true;
        base.AcceptButton = this.btnCancel;
        // Lets the new layout paint before the synchronous setup work below.
        Application.DoEvents();
        // Drops files without a track list. The loop runs backwards so RemoveAt does not shift
        // items not yet visited.
        if (this.rbByTime.Checked)
        {
            List<string> list = new List<string>(this.mediaFiles);
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!this.HasTrackFile(list[i]))
                {
                    list.RemoveAt(i);
                }
            }
            this.mediaFiles = list.ToArray();
        }

        // Saved before splitting because track mode reads TrackSpace back from the stored
        // settings, not from nudSpace.
        this.SaveSettings();
        this.SplitCurrentFile(false);
    }

    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        // Does nothing if no output has been started or the file is missing.
        if (File.Exists(this.outputFilePath))
        {
            MediaFileHelper.OpenFolderAndSelect(this.outputFilePath);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    private void SaveSettings()
    {
        // Maps the checked button to a SplitType, with Trim as the fall-through, then copies every
        // input into the settings object. Integer settings truncate the decimal inputs.
        Split settings = AppSettings.GetSplitSettings();
        if (this.rbByCount.Checked)
        {
            settings.Type = SymeFen.SplitType.Count;
        }
        else if (this.rbByPeriod.Checked)
        {
            settings.Type = SymeFen.SplitType.Period;
        }
        else if (this.rbByRange.Checked)
        {
            settings.Type = SymeFen.SplitType.Range;
        }
        else if (this.rbBySize.Checked)
        {
            settings.Type = SymeFen.SplitType.FileSize;
        }
        else if (this.rbByScene.Checked)
        {
            settings.Type = SymeFen.SplitType.Scene;
        }
        else if (this.rbByTime.Checked)
        {
            settings.Type = SymeFen.SplitType.TrackTime;
        }
        else if (this.rbOpenEnd.Checked)
        {
            settings.Type = SymeFen.SplitType.OpenEnd;
        }
        else
        {
            settings.Type = SymeFen.SplitType.Trim;
        }
        settings.Count = (int)this.nudCount.ReadValue();
        settings.Period = (int)this.nudPeriod.ReadValue();
        settings.Start = (int)this.nudStart.ReadValue();
        settings.End = (int)this.nudEnd.ReadValue();
        settings.MaxSlice = this.cbMaxSlice.Checked;
        settings.SliceNumber = (int)this.nudSliceNumber.ReadValue();
        settings.FileSize = (int)this.nudSize.ReadValue();
        settings.SceneThreshold = (double)this.nudScene.ReadValue();
        settings.MinScene = (double)this.nudMinScene.ReadValue();
        settings.TrackSpace = (int)this.nudSpace.ReadValue();
        settings.Lossless = this.cbLossless.Checked;
        settings.SeparateFolder = this.cbSeparateFolder.Checked;
        settings.RemoveAudio = this.cbRemoveAudio.Checked;
        settings.OpenPosition = (double)this.nudOpenPosition.ReadValue();
        settings.EndPosition = (double)this.nudEndPosition.ReadValue();
        settings.TrimStart = (double)this.nudTrimStart.ReadValue();
        settings.TrimLength = (double)this.nudTrimLength.ReadValue();
        settings.Save();
    }

    /// <summary>
    /// Handles each ffmpeg output line during scene detection. Duration is parsed only while it is
    /// still 0. Progress lines report time= as a percentage of duration, clamped to 0–100:
    /// time=00:01:30 in a 600 s file gives 15.
    /// </summary>
    private void OnSceneOutput(object sender, DataReceivedEventArgs e)
    {
        Process process = sender as Process;
        if (!process.HasExited && !string.IsNullOrEmpty(e.Data))
        {
            string data = e.Data;
            string pattern = string.Empty;
            if (this.duration == 0.0)
            {
                pattern = @"Duration:\s+(\d+:\d+:\d+(?:\.\d+)?)";
                if (Regex.IsMatch(data, pattern))
                {
                    this.duration = MediaFileHelper.ParseIsoDuration(MediaFileHelper.GetRegexGroupValue(data, pattern, ""));
                }
            }

            if (data.Contains("size=") && data.Contains("time="))
            {
                double percent = -1.0;
                pattern = @"size=(?<converted>.+)\s+time=(?<time>[^\s]+).*?speed=(?<speed_x>[^x]+)";
                Match match = Regex.Match(data, pattern);
                if (match != null)
                {
                    GroupCollection groups = match.Groups;
                    string timeText = groups["time"].Value.Trim();
                    double time = MediaFileHelper.ParseIsoDuration(timeText);
                    percent = (time * 100.0) / this.duration;
                    percent = Math.Max(percent, 0.0);
                    percent = Math.Min(percent, 100.0);
                    this.HandleJobCallback(TaskState.Analyzing, new NamedValue(string.Empty, percent));
                }
            }
        }
    }

    /// <summary>
    /// Turns ffmpeg's metadata print output into scene ranges once the detector exits.
    /// </summary>
    private void OnSceneDetectionExited(object sender, EventArgs e)
    {
        // Detection can end after the form is closed; the controls are no longer usable then.
        if (this.IsDisposed)
        {
            return;
        }
        string input = this.sceneDetector.GetOutput();
        double position = 0.0;
        // Each detected frame yields a pts_time in seconds, used as a candidate cut.
        string pattern = @"(?is)frame:(?<frame>\d+).*?pts:(?<pts>\d+).*?pts_time:(?<end>[^\s]+)";
        if (!string.IsNullOrEmpty(input) && MediaFileHelper.IsRegexMatch(input, pattern, true))
        {
            foreach (Match match in Regex.Matches(input, pattern))
            {
                double end = NumberParser.ParseDouble(match.Groups["end"].Value, 0.0);
                // A cut is accepted only if it lies at least the minimum scene length after the
                // previous accepted cut, so shorter spans join the following range. With a minimum
                // of 3 and cuts at 2, 5, 6.5 and 12: 2 is skipped, 0–5 is added, 6.5 is skipped,
                // 5–12 is added, and 12 to the end follows.
                if ((end - position) >= ((double)this.nudMinScene.ReadValue()))
                {
                    this.segments.Add(new LabeledRange(position, end - position, (this.mediaFiles.Length - 1).ToString()));
                    position = end;
                }
            }
            if (position < this.duration)
            {
                this.segments.Add(new LabeledRange(position, this.duration - position, (this.mediaFiles.Length).ToString()));
            }
        }
        else
        {
            // When no scene is detected, the whole file becomes one range.
            this.segments.Add(new LabeledRange(position, this.duration - position, (this.mediaFiles.Length).ToString()));
        }
        this.segmentCount = this.segments.Count;
        // Invoke runs the finish step on the UI thread and waits for it. A single range means
        // there is nothing to split; that step then skips the file or ends the run, and extraction
        // starts only when there is more than one range.
        base.Invoke(new MethodInvoker(this.OnSceneDetectionFinished));
        if (this.segmentCount != 1)
        {
            this.StartNextSegment();
        }
    }

    /// <summary>
    /// Builds the ranges for mediaFiles[currentIndex] from the checked mode and starts the first
    /// one. Scene mode returns early and finishes in OnSceneDetectionExited.
    /// </summary>
    private void SplitCurrentFile(bool reset = false)
    {
        string file = this.mediaFiles[this.currentIndex];
        this.outputFolder = AppSettings.GetOutputFolder();
        // A unique subfolder named after the source file is used only while the option is enabled
        // and checked.
        if (this.cbSeparateFolder.Enabled && this.cbSeparateFolder.Checked)
        {
            this.outputFolder = MediaFileHelper.GetUniqueFolderPath(this.outputFolder, Path.GetFileName(file));
        }
        this.Text = string.Format("视频分割 - {0}", file);
        this.SetStatus(string.Format("分割[{0}]...", file));
        this.lblTotal.Text = string.Format("总进度... {0}/{1}", this.currentIndex + 1, this.mediaFiles.Length);
        this.duration = MediaFileHelper.GetDurationSeconds(file, 0.0);
        this.segmentIndex = 0;
        int sliceNumber = 1;
        double position = 0.0;
        double length = 0.0;
        this.segments.Clear();
        if (this.rbByCount.Checked)
        {
            // Each piece is the duration divided by the count, rounded up to whole seconds, so the
            // last piece may run past the end: 125 s in 3 gives 42 s pieces at 0, 42 and 84.
            length = Math.Ceiling((this.duration / ((double)(int)this.nudCount.ReadValue())));
            for (int i = 0; i <= ((int)this.nudCount.ReadValue() - 1); i++)
            {
                // sliceNumber starts at 1, so the cap yields at most nudSliceNumber pieces.
                if (this.cbMaxSlice.Checked && (sliceNumber > this.nudSliceNumber.ReadValue()))
                {
                    break;
                }
                this.segments.Add(new LabeledRange(position, length, i.ToString()));
                position += length;
                sliceNumber++;
            }
        }
        else if (this.rbByPeriod.Checked)
        {
            length = (double)this.nudPeriod.ReadValue();
            while (position < this.duration)
            {
                if (this.cbMaxSlice.Checked && (sliceNumber > this.nudSliceNumber.ReadValue()))
                {
                    break;
                }
                if ((position + length) < this.duration)
                {
                    this.segments.Add(new LabeledRange(position, length, (this.mediaFiles.Length - 1).ToString()));
                    position += length;
                    sliceNumber++;
                }
                else
                {
                    // A remainder shorter than a second is added to the previous piece rather than
                    // becoming its own. For example, 60.5 s split by 20 s gives 0–20, 20–40 and
                    // 40–60.5.
                    if ((this.duration - position < 1.0) && (this.segments.Count > 0))
                    {
                        LabeledRange last = this.segments[this.segments.Count - 1];
                        last.Maximum = last.Maximum + (this.duration - position);
                    }
                    else
                    {
                        this.segments.Add(new LabeledRange(position, this.duration - position, (this.mediaFiles.Length - 1).ToString()));
                    }
                    break;
                }
            }
        }
        else if (this.rbByRange.Checked)
        {
            while (position < this.duration)
            {
                if (this.cbMaxSlice.Checked && (sliceNumber > this.nudSliceNumber.ReadValue()))
                {
                    break;
                }
                // Each piece gets a new random whole-second length between the start and end
                // inputs; the last piece takes whatever remains.
                length = MediaFileHelper.GetRandomIntInRange((int)this.nudStart.ReadValue(), (int)this.nudEnd.ReadValue());
                if ((position + length) < this.duration)
                {
                    this.segments.Add(new LabeledRange(position, length, (this.mediaFiles.Length - 1).ToString()));
                    position += length;
                    sliceNumber++;
                }
                else
                {
                    this.segments.Add(new LabeledRange(position, this.duration - position, (this.mediaFiles.Length - 1).ToString()));
                    break;
                }
            }
        }
        else if (this.rbBySize.Checked)
        {
            long fileLength = MediaFileHelper.GetFileLength(file);
            // Seconds per kilobyte, where the kilobyte count comes from integer division: a 102400
            // KB file of 1000 s gives about 0.00977, so 10 MB pieces are about 100 s long.
            double secondsPerKb = this.duration / ((double)(fileLength / ((long)0x400)));
            length = ((double)this.nudSize.ReadValue()) * 1024.0 * secondsPerKb;
            while (position < this.duration)
            {
                if (this.cbMaxSlice.Checked && (sliceNumber > this.nudSliceNumber.ReadValue()))
                {
                    break;
                }
                // Unlike the period and range modes, a piece ending exactly at the end counts as a
                // full piece; the loop then exits because position reaches duration.
                if ((position + length) <= this.duration)
                {
                    this.segments.Add(new LabeledRange(position, length, (this.mediaFiles.Length - 1).ToString()));
                    position += length;
                    sliceNumber++;
                }
                else
                {
                    this.segments.Add(new LabeledRange(position, this.duration - position, (this.mediaFiles.Length - 1).ToString()));
                    break;
                }
            }
        }
        else if (this.rbByScene.Checked)
        {
            this.lblState.Text = "场景检测中...";
            base.UseWaitCursor = true;
            // ffmpeg keeps frames whose scene-change score exceeds the threshold and prints their
            // metadata; the null muxer discards the decoded output. The escaped comma stays inside
            // the select expression.
            string args = string.Format("-hide_banner -i \"{0}\" -vf \"select='gt(scene\\,{1})',metadata=print\" -f null -", file, this.nudScene.ReadValue());
            string path = Path.Combine(AppSettings.GetAppDirectory(), @"ffmpeg\ffmpeg.exe");
            // Kills any detector left from an earlier file before starting a new one.
            if (this.sceneDetector != null)
            {
                this.sceneDetector.Kill();
                this.sceneDetector = null;
            }
            this.sceneDetector = new FfmpegProcess(path, args, true, "");
            this.sceneDetector.AddOutputHandler(new DataReceivedEventHandler(this.OnSceneOutput));
            this.sceneDetector.AddExitedHandler(new EventHandler(this.OnSceneDetectionExited));
            this.sceneDetector.Start();
            // Returns before segmentCount is set and extraction starts; OnSceneDetectionExited
            // does both.
            return;
        }
        else if (this.rbByTime.Checked)
        {
            string path = Path.ChangeExtension(file, ".txt");
            string input = File.ReadAllText(path, Encoding.UTF8);
            MatchCollection matches = Regex.Matches(input, TrackListPattern);

            for (int i = 0; i <= (matches.Count - 1); i++)
            {
                GroupCollection groups = matches[i].Groups;
                position = MediaFileHelper.ParseIsoDuration(groups["start"].Value);
                // The first entry at or past the file's duration ends the list.
                if (position >= this.duration)
                {
                    break;
                }
                // Each track runs to the next track's start; the last track runs to the end of the
                // file.
                length = (i < (matches.Count - 1)) ? (MediaFileHelper.ParseIsoDuration(matches[i + 1].Groups["start"].Value) - position) : (this.duration - position);
                // Trims brackets, then leading and trailing dots and dashes, then spaces from the
                // name.
                string name = groups["file_name"].Value.Trim(new char[] { '[', ']' }).Trim(new char[] { '.', '-' }).Trim();
                this.segments.Add(new LabeledRange(position, length, name));
                // When the current entry is neither the first nor the last, the previous track is
                // shortened to end TrackSpace seconds before it: starts at 0 and 246 with spacing
                // 1 give the first track 245 s. Index i-1 matches because every earlier entry
                // added exactly one range.
                if ((i > 0) && (i < (matches.Count - 1)))
                {
                    this.segments[i - 1].Maximum = (position - this.segments[i - 1].Minimum) - AppSettings.GetSplitSettings().TrackSpace;
                }
            }
        }
        else if (this.rbOpenEnd.Checked)
        {
            // The start is clamped to one second before the end and the length to at least one
            // second: a 100 s file with a 3 s head and a 5 s tail gives 3–95.
            position = Math.Min((double)this.nudOpenPosition.ReadValue(), (this.duration - 1.0));
            length = Math.Max(
                ((this.duration - ((double)this.nudEndPosition.ReadValue())) - ((double)this.nudOpenPosition.ReadValue())),
                1.0);
            this.segments.Add(new LabeledRange(position, length, ""));
        }
        else
        {
            // The start is clamped as in open-end mode; the length is used as entered.
            position = Math.Min((double)this.nudTrimStart.ReadValue(), (this.duration - 1.0));
            length = (double)this.nudTrimLength.ReadValue();
            this.segments.Add(new LabeledRange(position, length, ""));
        }
        this.segmentCount = this.segments.Count;
        this.StartNextSegment();
    }

    private void StartNextSegment()
    {
        string file = this.mediaFiles[this.currentIndex];
        string name;
        if (this.rbByTime.Checked)
        {
            name = ToFileName(this.segments[this.segmentIndex].Label);
        }
        else
        {
            // Numbered names are zero-padded to the digit count of the range total: 12 ranges give
            // movie_00 to movie_11.
            string format = "{0}_{1:d" + this.segments.Count.ToString().Length + "}";
            string baseName = Path.GetFileNameWithoutExtension(file).Trim(new char[] { '.' });
            name = string.Format(format, baseName, this.segmentIndex);
        }
        string outputName = name;
        if (this.rbOpenEnd.Checked || this.rbTrim.Checked)
        {
            // Open-end and trim keep the source's own name.
            outputName = Path.GetFileNameWithoutExtension(file);
        }
        // A configured output format supplies its extension; Keep reuses the source's extension
        // without the dot.
        string extension = (AppSettings.GetOutputFormat() != OutputFormat.Keep) ? AppSettings.OutputExtension : Path.GetExtension(file).Trim(new char[] { '.' });
        outputName = string.Format("{0}.{1}", outputName, extension);
        // The plain path is used when overwriting is allowed and the folder path does not begin
        // with the source's directory, or when the folder does not exist. Otherwise a unique name
        // is chosen inside the folder.
        if ((AppSettings.GetOverwriteExisting() && !this.outputFolder.StartsWith(Path.GetDirectoryName(file))) || !Directory.Exists(this.outputFolder))
        {
            this.outputFilePath = Path.Combine(this.outputFolder, outputName);
        }
        else
        {
            this.outputFilePath = MediaFileHelper.GetUniqueFilePath(this.outputFolder, Path.GetFileNameWithoutExtension(outputName), extension);
        }
        LabeledRange segment = this.segments[this.segmentIndex];
        // Minimum and Maximum are passed as start and length; the callback reports this range's
        // states.
        this.extractor = new AudioExtractor(file, this.outputFilePath, segment.Minimum, segment.Maximum, new AudioExtractor.JobCallback(this.HandleJobCallback), false);
        this.extractor.Start();
    }

    /// <summary>
    /// Replaces each character not allowed in file names with '_', so A/B becomes A_B.
    /// </summary>
    private static string ToFileName(string name)
    {
        char[] invalid = Path.GetInvalidFileNameChars();
        StringBuilder builder = new StringBuilder(name.Length);
        foreach (char c in name)
        {
            builder.Append((Array.IndexOf(invalid, c) >= 0) ? '_' : c);
        }
        return builder.ToString();
    }

    private double GetOverallProgress(double percent)
    {
        // Each range owns an equal share of 100: with 4 ranges, range index 2 at 50% gives 50 +
        // 12.5 = 62.5.
        double share = 100.0 / this.segmentCount;
        return ((this.segmentIndex * share) + (percent / this.segmentCount));
    }

    /// <summary>
    /// Drives the run from reported task states and updates the labels, the button and both bars.
    /// </summary>
    protected override void OnTaskStateChanged(TaskState state, object data)
    {
        string text = string.Empty;
        string buttonText = string.Empty;
        double percent = 0.0;
        switch (state)
        {
            case TaskState.Idle:
            case TaskState.Stopped:
                break;

            case TaskState.Started:
                // Only the first range of a file resets the label and hides the open-folder
                // button.
                if (this.segmentIndex == 0)
                {
                    text = "开始分割...";
                    buttonText = "取消";
                    this.btnOpenFolder.Visible = false;
                    percent = 0.0;
                }
                break;

            case TaskState.Progressing:
                if (data is NamedValue)
                {
                    NamedValue value = (NamedValue)data;
                    percent = this.GetOverallProgress(value.Value);
                    text = string.Format("分割中({0}/{1})... {2}", this.segmentIndex + 1, this.segmentCount, NumberParser.FormatPercent(percent));
                }
                else
                {
                    // Without a value, the bar shows the start of the current range.
                    percent = this.GetOverallProgress(percent);
                    text = this.lblState.Text;
                }
                base.SetProgress((int)percent);
                break;

            case TaskState.Analyzing:
                if (data is NamedValue)
                {
                    NamedValue value = (NamedValue)data;
                    percent = value.Value;
                    text = string.Format("场景检测中... {0}", NumberParser.FormatPercent(percent));
                }
                else
                {
                    text = this.lblState.Text;
                }
                break;

            case TaskState.Completed:
                // Completion starts the next range, then the next file, and after the last file
                // marks the run as finished.
                if (this.segmentIndex < (this.segmentCount - 1))
                {
                    this.segmentIndex++;
                    this.StartNextSegment();
                }
                else
                {
                    if (this.currentIndex < (this.mediaFiles.Length - 1))
                    {
                        this.currentIndex++;
                        this.SplitCurrentFile(false);
                    }
                    else
                    {
                        text = "任务完成";
                        this.SetStatus(text);
                        percent = 100.0;
                        this.SetProgress(100);
                        this.progress.Value = this.pbTotal.Value = 100;
                        this.btnOpenFolder.Visible = true;
                        this.btnOpenFolder.Focus();
                        // Tag 1 lets the dialog close without the cancel prompt.
                        this.btnCancel.Tag = 1;
                        buttonText = "关闭";
                    }
                    // Usage is updated once per file, after its last range, whether or not more
                    // files follow.
                    LicenseManager.UpdateUsage();
                }
                break;

            case TaskState.Failed:
                Trace.WriteLine(string.Format("!!! Split [{0}] fail: {1}, mediaIndex: {2}", this.mediaFiles[this.currentIndex], data, this.currentIndex));
                // A failure abandons the rest of the current file and moves on. On the last file
                // the run simply ends, and the button becomes Close.
                if (this.currentIndex < (this.mediaFiles.Length - 1))
                {
                    text = string.Format("处理失败：{0}", data.ToString());
                    this.SetStatus(text);
                    this.currentIndex++;
                    this.SplitCurrentFile(false);
                }
                else
                {
                    percent = 0.0;
                    this.btnCancel.Tag = 1;
                    buttonText = "关闭";
                }
                break;
        }
        if (!string.IsNullOrEmpty(text))
        {
            this.lblState.Text = text;
        }
        // The button text changes only when a new, different text was set.
        if (!(string.IsNullOrEmpty(buttonText) || (this.btnCancel.Text == buttonText)))
        {
            this.btnCancel.Text = buttonText;
        }
        if (state == TaskState.Analyzing || state == TaskState.Progressing)
        {
            this.progress.Value = (int)percent;
            if (state == TaskState.Progressing)
            {
                // Overall progress counts finished files plus the current file's share: with 4
                // files, index 1 at 60% gives 25 + 15 = 40.
                this.pbTotal.Value = (int)((this.currentIndex * 100.0) / ((double)this.mediaFiles.Length) + this.progress.Value * 1.0 / ((double)this.mediaFiles.Length));
            }
        }
    }

    /// <summary>
    /// Runs on the UI thread after scene detection. Only a single-range result needs handling here:
    /// the file is skipped, or on the last file the run ends, with a message chosen by whether
    /// lblState.Tag is set.
    /// </summary>
    private void OnSceneDetectionFinished()
    {
        this.UseWaitCursor = false;
        this.progress.Style = ProgressBarStyle.Blocks;
        if (this.segmentCount == 1)
        {
            if (this.currentIndex >= (this.mediaFiles.Length - 1))
            {
                this.lblState.Text = (this.lblState.Tag != null) ? "任务完成" : "未检测到符合条件的场景片段，请减小阈值再试。";
                this.progress.Style = ProgressBarStyle.Blocks;
                this.progress.Value = this.pbTotal.Value = 100;
                this.btnCancel.Tag = 1;
                this.btnCancel.Text = "关闭";
            }
            else
            {
                this.currentIndex++;
                this.SplitCurrentFile(false);
            }
        }
    }
}
