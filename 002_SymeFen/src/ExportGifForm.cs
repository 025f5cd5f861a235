/*
 * Collects GIF export options, restoring and saving them through AppSettings.GetGif, then converts
 * the given MediaFile array one file at a time with an AudioExtractor. btnStart_Click swaps the
 * options panel for a progress view, saves settings and starts the first file. OnTaskStateChanged
 * starts the next file after a completion or a failure until the last one, and updates the label,
 * bar and cancel button. btnCancel.Tag is a finished flag, 0 while running and 1 once the last
 * file ends, which OnClosing reads to decide whether to ask before closing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using SymeFen;

public class ExportGifForm : BaseForm
{
	/// <summary>
	/// Current conversion job; it is stopped before it is replaced and again when the form closes.
	/// </summary>
	private AudioExtractor extractor;
	private string outputPath;
	/// <summary>
	/// Index into files of the file being converted; it only moves forward, in OnTaskStateChanged.
	/// </summary>
	private int fileIndex;
	/// <summary>
	/// Set by ShowExportDialog after construction, so it is null while the constructor runs.
	/// </summary>
	private MediaFile[] files;

	private IContainer components;

	private Label lblState;

	private ProgressBar progress;

	private Button btnCancel;

	private Button btnOpenFolder;

	private Button btnStart;

	private DpiCheckBox cbResolution;

	private Panel pnlOptions;

	private WheelNumericUpDown nudStart;

	private WheelNumericUpDown nudLength;

	private DpiCheckBox cbCustomLength;

	private DpiCheckBox cbLoopPlay;

	private PictureBox imgSwap;

	private ComboBox cbResoType;

	private NumericTextBox txtWidth;

	private NumericTextBox txtHeight;

	private TextLabel lblX;

	private WheelNumericUpDown nudInterval;

	private DpiCheckBox cbLoopInterval;

	private DpiCheckBox cbHighQuality;

	private ToolTip toolTip;

	private PictureBox LoopInterval;

	/// <summary>
	/// Shows the form modally over owner and disposes it afterwards; the result is true only when
	/// the dialog closes with DialogResult.OK.
	/// </summary>
	public static bool ShowExportDialog(IWin32Window owner, MediaFile[] mediaFiles)
	{
		bool result;
		using (ExportGifForm c = new ExportGifForm())
		{
			c.files = mediaFiles;
			result = (c.ShowDialog(owner) == DialogResult.OK);
		}
		return result;
	}

	/// <summary>
	/// Setting Checked raises CheckedChanged only when the value changes, so each handler is also
	/// called directly; otherwise a saved value equal to the designer default would leave dependent
	/// controls out of sync.
	/// </summary>
	public ExportGifForm()
	{
		this.InitializeComponent();
		SymeFen.Gif gif = AppSettings.GetGif();
		this.cbResolution.Checked = gif.CustomSize;
		this.cbResolution_CheckedChanged(this.cbResolution, EventArgs.Empty);
		// Kind is used as a list position, so it must be in 0 to 5, the item range of cbResoType.
		this.cbResoType.SelectedIndex = (int)gif.Kind;
		// A saved size of 0, which SaveSettings writes for text that does not parse, falls back to
		// 640 x 480.
		if (gif.Width == 0)
		{
			gif.Width = 640;
		}
		this.txtWidth.Text = gif.Width.ToString();
		if (gif.Height == 0)
		{
			gif.Height = 480;
		}
		this.txtHeight.Text = gif.Height.ToString();
		this.cbCustomLength.Checked = gif.CustomLength;
		this.cbCustomLength_CheckedChanged(this.cbCustomLength, EventArgs.Empty);
		this.nudStart.WriteValue((decimal)gif.Start);
		this.nudLength.WriteValue((decimal)gif.Length);
		this.cbHighQuality.Checked = gif.HighQuality;
		this.cbLoopPlay.Checked = gif.LoopPlay;
		this.cbLoopPlay_CheckedChanged(this.cbLoopPlay, EventArgs.Empty);
		this.cbLoopInterval.Checked = gif.LoopInterval;
		this.nudInterval.WriteValue((decimal)gif.Interval);
		this.btnCancel.Tag = 0;
		this.progress.Value = 0;
		this.btnCancel.Visible = false;
		this.btnOpenFolder.Visible = false;
		this.progress.Visible = false;
		this.lblState.Visible = false;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.AcceptButton = this.btnStart;
		// Start takes Cancel's slot; the two buttons are never visible together.
		this.btnStart.Location = this.btnCancel.Location;
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);
		// A hidden Start button means an export was launched; until Tag holds the finished flag
		// the user must confirm, and any answer but Yes keeps the form open.
		if (!this.btnStart.Visible)
		{
			if ((int)this.btnCancel.Tag != 1)
			{
				if (MessageHelper.ShowMessage(this, "Gif文件正在生成中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}
	}

	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		if (this.extractor != null)
		{
			this.extractor.Stop(true);
		}
		this.SaveSettings();
	}

	private void cbResolution_CheckedChanged(object sender, EventArgs e)
	{
		this.cbResoType.Enabled = this.cbResolution.Checked;
		this.cbResoType_SelectedIndexChanged(this.cbResoType, e);
	}

	private void cbResoType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// The size boxes and the swap icon show only for the first list item and are enabled only
		// while custom size is checked.
		this.txtWidth.Visible = (this.txtHeight.Visible = (this.lblX.Visible = (this.imgSwap.Visible = (this.cbResoType.SelectedIndex == 0))));
		this.txtWidth.Enabled = (this.txtHeight.Enabled = (this.lblX.Enabled = (this.imgSwap.Enabled = this.cbResolution.Checked)));
	}

	/// <summary>
	/// Empty text becomes range.Start; a value outside the range is replaced by the nearer bound,
	/// e.g. width 20000 becomes 7680 and height 5 becomes 9.
	/// </summary>
	private void ClampTextValue(TextBox textBox, SymeFen.Range range)
	{
		if (string.IsNullOrEmpty(textBox.Text))
		{
			textBox.Text = range.Start.ToString();
		}
		double num = NumberParser.ParseDouble(textBox.Text, 0.0);
		if (num < range.Start)
		{
			textBox.Text = range.Start.ToString();
			return;
		}
		if (num > range.End)
		{
			textBox.Text = range.End.ToString();
		}
	}

	private void txtWidth_Leave(object sender, EventArgs e)
	{
		this.ClampTextValue(sender as TextBox, new SymeFen.Range(16.0, 7680.0));
	}

	private void txtHeight_Leave(object sender, EventArgs e)
	{
		this.ClampTextValue(sender as TextBox, new SymeFen.Range(9.0, 4320.0));
	}

	private void imgSwap_Click(object sender, EventArgs e)
	{
		string text = this.txtWidth.Text;
		this.txtWidth.Text = this.txtHeight.Text;
		this.txtHeight.Text = text;
	}

	private void cbCustomLength_CheckedChanged(object sender, EventArgs e)
	{
		this.nudStart.Enabled = (this.nudLength.Enabled = this.cbCustomLength.Checked);
	}

	private void cbLoopPlay_CheckedChanged(object sender, EventArgs e)
	{
		this.cbLoopInterval.Enabled = this.cbLoopPlay.Checked;
		// Cascades so that nudInterval is enabled only when both loop play and loop interval are
		// checked.
		this.cbLoopInterval_CheckedChanged(this.cbLoopInterval, e);
	}

	private void cbLoopInterval_CheckedChanged(object sender, EventArgs e)
	{
		this.nudInterval.Enabled = (this.cbLoopInterval.Enabled && this.cbLoopInterval.Checked);
	}

	private void btnStart_Click(object sender, EventArgs e)
	{
		// Shrinks the form to the progress layout; DoEvents lets it repaint before settings are
		// saved and the first export starts.
		this.Height = DpiHelper.Scale(115);
		this.pnlOptions.Visible = false;
		this.btnStart.Visible = false;
		this.btnCancel.Visible = true;
		this.progress.Visible = true;
		this.lblState.Visible = true;
		this.AcceptButton = this.btnCancel;
		Application.DoEvents();
		this.SaveSettings();
		this.StartNextExport();
	}

	private void btnOpenFolder_Click(object sender, EventArgs e)
	{
		// Opens Explorer on the output folder only if that folder exists.
		if (Directory.Exists(AppSettings.GetOutputFolder()))
		{
			Process.Start("explorer", AppSettings.GetOutputFolder());
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void SaveSettings()
	{
		SymeFen.Gif gif = AppSettings.GetGif();
		gif.CustomSize = this.cbResolution.Checked;
		// Stores the combo position as ResolutionKind, the reverse of the constructor's cast.
		gif.Kind = (ResolutionKind)this.cbResoType.SelectedIndex;
		gif.Width = NumberParser.ParseInt(this.txtWidth.Text, 0);
		gif.Height = NumberParser.ParseInt(this.txtHeight.Text, 0);
		gif.CustomLength = this.cbCustomLength.Checked;
		gif.Start = (double)this.nudStart.ReadValue();
		gif.Length = (double)this.nudLength.ReadValue();
		gif.HighQuality = this.cbHighQuality.Checked;
		gif.LoopPlay = this.cbLoopPlay.Checked;
		gif.LoopInterval = this.cbLoopInterval.Checked;
		gif.Interval = (double)this.nudInterval.ReadValue();
		gif.Save();
	}

	/// <summary>
	/// Converts files[fileIndex]; the index is advanced only by OnTaskStateChanged, so files must be
	/// non-empty.
	/// </summary>
	private void StartNextExport()
	{
		string text = this.files[this.fileIndex].GetSourcePath();
		base.Text = string.Format("生成Gif - {0}", text);
		this.outputPath = MediaFileHelper.BuildOutputFilePath(this.files[this.fileIndex], false, ".gif");
		this.SetStatus(string.Format("生成中... {0}", this.outputPath));
		// Stops the previous job before the reference to it is replaced.
		if (this.extractor != null)
		{
			this.extractor.Stop(true);
		}
		this.extractor = new AudioExtractor(text, this.outputPath, new AudioExtractor.JobCallback(this.HandleJobCallback), "exportGif");
		this.extractor.Start();
	}

	/// <summary>
	/// Each file gets an equal share of 100, e.g. 4 files, second file (fileIndex = 1) at 50% gives 25
	/// + 12.5 = 37.5.
	/// </summary>
	private double GetOverallProgress(double fileProgress)
	{
		double num = 100.0 / (double)this.files.Length;
		return (double)this.fileIndex * num + fileProgress / (double)this.files.Length;
	}

	/// <summary>
	/// Started resets the view only for the first file, and a failure before the last file moves on
	/// without a message, so only the last file's failure is shown.
	/// </summary>
	protected override void OnTaskStateChanged(TaskState state, object data)
	{
		string text = this.lblState.Text;
		string buttonText = string.Empty;
		double num = 0.0;
		switch (state)
		{
		case TaskState.Completed:
			if (this.fileIndex < this.files.Length - 1)
			{
				this.fileIndex++;
				this.StartNextExport();
			}
			else
			{
				text = "任务完成";
				this.SetStatus(text);
				num = 100.0;
				this.SetProgress(100);
				this.progress.Value = 100;
				this.btnOpenFolder.Visible = true;
				this.btnOpenFolder.Focus();
				// Sets the finished flag so OnClosing no longer asks for confirmation, and the
				// Cancel button gets its close label.
				this.btnCancel.Tag = 1;
				buttonText = "关闭";
			}
			break;
		case TaskState.Failed:
			if (this.fileIndex < this.files.Length - 1)
			{
				this.fileIndex++;
				this.StartNextExport();
			}
			else
			{
				text = string.Format("处理失败：{0}", data.ToString());
				this.SetStatus(text);
				num = 0.0;
				this.btnCancel.Tag = 1;
				buttonText = "关闭";
			}
			break;
		case TaskState.Started:
			if (this.fileIndex == 0)
			{
				text = "开始生成...";
				buttonText = "取消";
				this.btnOpenFolder.Visible = false;
				num = 0.0;
			}
			break;
		case TaskState.Progressing:
			// Progress without a NamedValue keeps the label and puts the bar at the start of the
			// current file's share.
			if (data is NamedValue)
			{
				NamedValue namedValue = (NamedValue)data;
				num = this.GetOverallProgress(namedValue.Value);
				text = string.Format("生成中({0}/{1})... {2}", this.fileIndex + 1, this.files.Length, NumberParser.FormatPercent(num));
			}
			else
			{
				num = this.GetOverallProgress(num);
				text = this.lblState.Text;
			}
			this.SetProgress((int)num);
			break;
		case TaskState.Idle:
		case TaskState.Stopped:
			break;
		}
		// text starts as the label's own value, so the label stays unchanged unless a case sets
		// new text.
		if (this.fileIndex == 0 || !string.IsNullOrEmpty(text))
		{
			this.lblState.Text = text;
		}
		if (!string.IsNullOrEmpty(buttonText) && this.btnCancel.Text != buttonText)
		{
			this.btnCancel.Text = buttonText;
		}
		if (state == TaskState.Progressing)
		{
			// The value is truncated by the int cast and then capped at Maximum, because
			// ProgressBar.Value rejects larger values.
			this.progress.Value = Math.Min((int)num, this.progress.Maximum);
		}
	}

	private void pnlOptions_Paint(object sender, PaintEventArgs e)
	{
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The order of cbResoType's items matters: the constructor and SaveSettings map list positions
	/// to ResolutionKind values by cast.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		this.lblState = new Label();
		this.progress = new ProgressBar();
		this.btnCancel = new Button();
		this.btnOpenFolder = new Button();
		this.btnStart = new Button();
		this.cbResolution = new DpiCheckBox();
		this.pnlOptions = new Panel();
		this.LoopInterval = new PictureBox();
		this.cbHighQuality = new DpiCheckBox();
		this.nudInterval = new WheelNumericUpDown();
		this.cbLoopInterval = new DpiCheckBox();
		this.imgSwap = new PictureBox();
		this.cbResoType = new ComboBox();
		this.txtWidth = new NumericTextBox();
		this.txtHeight = new NumericTextBox();
		this.lblX = new TextLabel();
		this.cbLoopPlay = new DpiCheckBox();
		this.nudStart = new WheelNumericUpDown();
		this.nudLength = new WheelNumericUpDown();
		this.cbCustomLength = new DpiCheckBox();
		this.toolTip = new ToolTip(this.components);
		this.pnlOptions.SuspendLayout();
		((ISupportInitialize)this.LoopInterval).BeginInit();
		((ISupportInitialize)this.nudInterval).BeginInit();
		((ISupportInitialize)this.imgSwap).BeginInit();
		((ISupportInitialize)this.nudStart).BeginInit();
		((ISupportInitialize)this.nudLength).BeginInit();
		base.SuspendLayout();
		this.lblState.AutoSize = true;
		this.lblState.BackColor = System.Drawing.Color.Transparent;
		this.lblState.Location = new System.Drawing.Point(9, 9);
		this.lblState.Name = "lblState";
		this.lblState.Size = new System.Drawing.Size(67, 14);
		this.lblState.TabIndex = 3;
		this.lblState.Text = "开始处理...";
		this.progress.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.progress.Location = new System.Drawing.Point(12, 28);
		this.progress.Name = "progress";
		this.progress.Size = new System.Drawing.Size(399, 10);
		this.progress.TabIndex = 2;
		this.progress.Value = 50;
		this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.Location = new System.Drawing.Point(336, 120);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 3;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		this.btnOpenFolder.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
		this.btnOpenFolder.Location = new System.Drawing.Point(240, 120);
		this.btnOpenFolder.Name = "btnOpenFolder";
		this.btnOpenFolder.Size = new System.Drawing.Size(90, 23);
		this.btnOpenFolder.TabIndex = 2;
		this.btnOpenFolder.Text = "打开文件夹";
		this.btnOpenFolder.UseVisualStyleBackColor = false;
		this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
		this.btnStart.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnStart.BackColor = System.Drawing.Color.Transparent;
		this.btnStart.Location = new System.Drawing.Point(159, 120);
		this.btnStart.Name = "btnStart";
		this.btnStart.Size = new System.Drawing.Size(75, 23);
		this.btnStart.TabIndex = 1;
		this.btnStart.Text = "开始";
		this.btnStart.UseVisualStyleBackColor = false;
		this.btnStart.Click += new EventHandler(this.btnStart_Click);
		this.cbResolution.AutoSize = true;
		this.cbResolution.BackColor = System.Drawing.Color.Transparent;
		this.cbResolution.Location = new System.Drawing.Point(3, 3);
		this.cbResolution.Name = "cbResolution";
		this.cbResolution.Size = new System.Drawing.Size(110, 18);
		this.cbResolution.TabIndex = 0;
		this.cbResolution.Text = "自定义分辨率：";
		this.cbResolution.UseVisualStyleBackColor = false;
		this.cbResolution.CheckedChanged += new EventHandler(this.cbResolution_CheckedChanged);
		this.pnlOptions.Controls.Add(this.LoopInterval);
		this.pnlOptions.Controls.Add(this.cbHighQuality);
		this.pnlOptions.Controls.Add(this.nudInterval);
		this.pnlOptions.Controls.Add(this.cbLoopInterval);
		this.pnlOptions.Controls.Add(this.imgSwap);
		this.pnlOptions.Controls.Add(this.cbResoType);
		this.pnlOptions.Controls.Add(this.txtWidth);
		this.pnlOptions.Controls.Add(this.txtHeight);
		this.pnlOptions.Controls.Add(this.lblX);
		this.pnlOptions.Controls.Add(this.cbLoopPlay);
		this.pnlOptions.Controls.Add(this.nudStart);
		this.pnlOptions.Controls.Add(this.nudLength);
		this.pnlOptions.Controls.Add(this.cbCustomLength);
		this.pnlOptions.Controls.Add(this.cbResolution);
		this.pnlOptions.Location = new System.Drawing.Point(6, 6);
		this.pnlOptions.Name = "pnlOptions";
		this.pnlOptions.Size = new System.Drawing.Size(411, 103);
		this.pnlOptions.TabIndex = 0;
		this.pnlOptions.Paint += new PaintEventHandler(this.pnlOptions_Paint);
		this.LoopInterval.Image = ImageResources.GetHelp();
		this.LoopInterval.Location = new System.Drawing.Point(241, 82);
		this.LoopInterval.Name = "LoopInterval";
		this.LoopInterval.Size = new System.Drawing.Size(16, 16);
		this.LoopInterval.SizeMode = PictureBoxSizeMode.AutoSize;
		this.LoopInterval.TabIndex = 124;
		this.LoopInterval.TabStop = false;
		this.toolTip.SetToolTip(this.LoopInterval, "循环播放模式下，每次播放之间的间隔时间");
		this.cbHighQuality.AutoSize = true;
		this.cbHighQuality.BackColor = System.Drawing.Color.Transparent;
		this.cbHighQuality.Location = new System.Drawing.Point(3, 55);
		this.cbHighQuality.Name = "cbHighQuality";
		this.cbHighQuality.Size = new System.Drawing.Size(204, 18);
		this.cbHighQuality.TabIndex = 7;
		this.cbHighQuality.Text = "画面高质量(生成速度慢且耗内存)";
		this.cbHighQuality.UseVisualStyleBackColor = false;
		this.nudInterval.DecimalPlaces = 1;
		this.nudInterval.Location = new System.Drawing.Point(161, 79);
		this.nudInterval.Maximum = new decimal(new int[]
		{
			9999,
			0,
			0,
			0
		});
		this.nudInterval.Name = "nudInterval";
		this.nudInterval.Size = new System.Drawing.Size(53, 22);
		this.nudInterval.TabIndex = 10;
		this.nudInterval.WriteValue(new decimal(new int[]
		{
			0,
			0,
			0,
			0
		}));
		this.cbLoopInterval.AutoSize = true;
		this.cbLoopInterval.Location = new System.Drawing.Point(107, 81);
		this.cbLoopInterval.Name = "cbLoopInterval";
		this.cbLoopInterval.Size = new System.Drawing.Size(134, 18);
		this.cbLoopInterval.TabIndex = 9;
		this.cbLoopInterval.Text = "间隔    \u3000           秒";
		this.cbLoopInterval.CheckedChanged += new EventHandler(this.cbLoopInterval_CheckedChanged);
		this.imgSwap.Cursor = Cursors.Hand;
		this.imgSwap.Image = ImageResources.GetSwap();
		this.imgSwap.Location = new System.Drawing.Point(291, 4);
		this.imgSwap.Name = "imgSwap";
		this.imgSwap.Size = new System.Drawing.Size(16, 16);
		this.imgSwap.SizeMode = PictureBoxSizeMode.AutoSize;
		this.imgSwap.TabIndex = 108;
		this.imgSwap.TabStop = false;
		this.imgSwap.Click += new EventHandler(this.imgSwap_Click);
		this.cbResoType.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbResoType.FormattingEnabled = true;
		this.cbResoType.Items.AddRange(new object[]
		{
			"自定义",
			"宽高互换",
			"360p",
			"480p",
			"720p",
			"1080p"
		});
		this.cbResoType.Location = new System.Drawing.Point(113, 1);
		this.cbResoType.Name = "cbResoType";
		this.cbResoType.Size = new System.Drawing.Size(73, 22);
		this.cbResoType.TabIndex = 1;
		this.cbResoType.SelectedIndexChanged += new EventHandler(this.cbResoType_SelectedIndexChanged);
		this.txtWidth.SetAllowDecimal(false);
		this.txtWidth.Location = new System.Drawing.Point(194, 1);
		this.txtWidth.MaxLength = 4;
		this.txtWidth.Name = "txtWidth";
		this.txtWidth.SetRequired(true);
		this.txtWidth.SetHint(null);
		this.txtWidth.Size = new System.Drawing.Size(36, 22);
		this.txtWidth.TabIndex = 2;
		this.txtWidth.Text = "1280";
		this.txtWidth.Leave += new EventHandler(this.txtWidth_Leave);
		this.txtHeight.SetAllowDecimal(false);
		this.txtHeight.Location = new System.Drawing.Point(249, 1);
		this.txtHeight.MaxLength = 4;
		this.txtHeight.Name = "txtHeight";
		this.txtHeight.SetRequired(true);
		this.txtHeight.SetHint(null);
		this.txtHeight.Size = new System.Drawing.Size(36, 22);
		this.txtHeight.TabIndex = 3;
		this.txtHeight.Text = "720";
		this.txtHeight.Leave += new EventHandler(this.txtHeight_Leave);
		this.lblX.AutoSize = true;
		this.lblX.Location = new System.Drawing.Point(233, 5);
		this.lblX.Name = "lblX";
		this.lblX.Size = new System.Drawing.Size(13, 14);
		this.lblX.TabIndex = 107;
		this.lblX.Text = "x";
		this.cbLoopPlay.AutoSize = true;
		this.cbLoopPlay.BackColor = System.Drawing.Color.Transparent;
		this.cbLoopPlay.Checked = true;
		this.cbLoopPlay.CheckState = CheckState.Checked;
		this.cbLoopPlay.Location = new System.Drawing.Point(3, 81);
		this.cbLoopPlay.Name = "cbLoopPlay";
		this.cbLoopPlay.Size = new System.Drawing.Size(98, 18);
		this.cbLoopPlay.TabIndex = 8;
		this.cbLoopPlay.Text = "画面循环播放";
		this.cbLoopPlay.UseVisualStyleBackColor = false;
		this.cbLoopPlay.CheckedChanged += new EventHandler(this.cbLoopPlay_CheckedChanged);
		this.nudStart.DecimalPlaces = 1;
		this.nudStart.Location = new System.Drawing.Point(113, 27);
		this.nudStart.Maximum = new decimal(new int[]
		{
			9999,
			0,
			0,
			0
		});
		this.nudStart.Name = "nudStart";
		this.nudStart.Size = new System.Drawing.Size(53, 22);
		this.nudStart.TabIndex = 5;
		this.nudStart.WriteValue(new decimal(new int[]
		{
			30,
			0,
			0,
			65536
		}));
		this.nudLength.Location = new System.Drawing.Point(229, 27);
		this.nudLength.Maximum = new decimal(new int[]
		{
			9999,
			0,
			0,
			0
		});
		this.nudLength.Minimum = new decimal(new int[]
		{
			1,
			0,
			0,
			0
		});
		this.nudLength.Name = "nudLength";
		this.nudLength.Size = new System.Drawing.Size(53, 22);
		this.nudLength.TabIndex = 6;
		this.nudLength.WriteValue(new decimal(new int[]
		{
			100,
			0,
			0,
			65536
		}));
		this.cbCustomLength.AutoSize = true;
		this.cbCustomLength.Location = new System.Drawing.Point(3, 29);
		this.cbCustomLength.Name = "cbCustomLength";
		this.cbCustomLength.Size = new System.Drawing.Size(306, 18);
		this.cbCustomLength.TabIndex = 4;
		this.cbCustomLength.Text = "片段截取  开始    \u3000           秒  长度    \u3000           秒";
		this.cbCustomLength.CheckedChanged += new EventHandler(this.cbCustomLength_CheckedChanged);
		this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(423, 155);
		base.Controls.Add(this.pnlOptions);
		base.Controls.Add(this.btnStart);
		base.Controls.Add(this.btnOpenFolder);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.lblState);
		base.Controls.Add(this.progress);
		base.Name = "ExportGifForm";
		this.Text = "视频生成Gif";
		this.pnlOptions.ResumeLayout(false);
		this.pnlOptions.PerformLayout();
		((ISupportInitialize)this.LoopInterval).EndInit();
		((ISupportInitialize)this.nudInterval).EndInit();
		((ISupportInitialize)this.imgSwap).EndInit();
		((ISupportInitialize)this.nudStart).EndInit();
		((ISupportInitialize)this.nudLength).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
