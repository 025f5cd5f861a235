/*
 * Runs one batch job over a list of media files, processing them one at a time with AudioExtractor
 * under the "fillFrame" key and the fill-frame settings (an image file or folder, interval,
 * duration and alpha) edited on this dialog. The form has two stages: before Start the settings
 * panel is shown, and after Start it shrinks to a status label, a progress bar and the
 * Cancel/Close and Open Folder buttons. ProcessCurrentFile starts a job for
 * mediaFiles[currentIndex]. OnTaskStateChanged moves currentIndex forward on Completed or Failed
 * until the last file, and maps per-file progress onto one overall bar. btnCancel.Tag holds 0
 * while work may still be running and 1 once the batch has ended; OnClosing reads this flag.
 */
using SymeFen;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class FillFrameForm : BaseForm
{
	private MediaFile[] mediaFiles;
	/// <summary>
	/// currentIndex starts at 0 and only grows. outputFilePath always refers to the file being
	/// processed, or the last one once the batch ends.
	/// </summary>
	private AudioExtractor audioExtractor; private string outputFilePath; private int currentIndex; // 任务、输出文件、当前文件序号

	private IContainer components;

	private System.Windows.Forms.Button btnCancel;

	private System.Windows.Forms.Button btnOpenFolder;

	private System.Windows.Forms.Button btnStart;

	private Panel pnlSplit;

	private ToolTip toolTip;

	private Label lblDesc;

	private System.Windows.Forms.Button btnSelect;

	private System.Windows.Forms.TextBox txtImage;

	private DpiCheckBox cbImageType;

	private Label lblImage;

	private WheelNumericUpDown nudInterval;

	private WheelNumericUpDown nudDuration;

	private TextLabel lblDuration;

	private TextLabel lblInterval;

	private TextLabel lblAlpha;

	private WheelNumericUpDown nudAlpha;

	private Label lblState;

	private ProgressBar progress;

	/// <summary>
	/// Shows the dialog modally for the given files and returns true only if it closed with
	/// DialogResult.OK. files must hold at least one entry, because ProcessCurrentFile reads index
	/// 0 once Start is pressed.
	/// </summary>
	public static bool ShowFillFrame(IWin32Window owner, MediaFile[] files)
	{
		using (FillFrameForm fillFrameForm = new FillFrameForm())
		{
			fillFrameForm.mediaFiles = files;
			bool result = fillFrameForm.ShowDialog(owner) == DialogResult.OK;
			return result;
		}
	}

	/// <summary>
	/// Loads the saved settings into the controls and hides the controls that belong to the running
	/// stage. The CheckedChanged handler is called directly because setting Checked to its current
	/// value raises no event, and the icon and tooltip still need to match the loaded mode.
	/// </summary>
	public FillFrameForm()
	{
		InitializeComponent_1();
		SymeFen.FillFrame fillFrame = AppSettings.GetFillFrame();
		txtImage.Text = ((fillFrame.Type == ResourceType.File) ? fillFrame.FileName : fillFrame.Folder);
		cbImageType.Checked = (fillFrame.Type == ResourceType.Folder);
		cbImageType_CheckedChanged(cbImageType, EventArgs.Empty);
		nudInterval.WriteValue(fillFrame.Interval);
		nudDuration.WriteValue(fillFrame.Duration);
		nudAlpha.WriteValue((decimal)fillFrame.Alpha);
		btnCancel.Tag = 0;
		pnlSplit.Visible = true;
		progress.Value = 0;
		System.Windows.Forms.Button button = btnOpenFolder;
		btnCancel.Visible = false;
		button.Visible = false;
	}

	/// <summary>
	/// btnCancel is hidden until Start, so btnStart moves into its spot at the bottom-right corner.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		base.AcceptButton = btnStart;
		btnStart.Location = btnCancel.Location;
	}

	/// <summary>
	/// The close is never blocked before Start (btnStart is still visible) or after the batch has
	/// ended (Tag is 1). While work may be running, the user must confirm with Yes or the close is
	/// cancelled.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);
		if (btnStart.Visible)
		{
			return;
		}
		if ((int)btnCancel.Tag != 1 && MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			e.Cancel = true;
		}
	}

	/// <summary>
	/// The running extractor is stopped and the settings are saved on every close, including a
	/// cancel partway through the batch.
	/// </summary>
	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		if (audioExtractor != null)
		{
			audioExtractor.Stop(true);
		}
		SaveSettings();
	}

	/// <summary>
	/// Writes the browsed path into the fill-frame settings object but does not persist it.
	/// SaveSettings later copies txtImage.Text into the same field and calls Save. In folder mode
	/// the field is only assigned when the picked folder differs from the stored one.
	/// </summary>
	private void btnSelect_Click(object sender, EventArgs e)
	{
		SymeFen.FillFrame fillFrame = AppSettings.GetFillFrame();
		if (cbImageType.Checked)
		{
			if (MediaFileHelper.BrowseFolder(this, txtImage, "请选择图片文件夹：", false) && fillFrame.Folder != txtImage.Text)
			{
				fillFrame.Folder = txtImage.Text;
			}
		}
		else if (MediaFileHelper.BrowseOpenFile(this, txtImage, $"图片文件 ({AppSettings.ImageFileFilter})|{AppSettings.ImageFileFilter}"))
		{
			fillFrame.FileName = txtImage.Text;
		}
	}

	/// <summary>
	/// Switching modes replaces the text box with the path stored for the new mode. A path that was
	/// typed but not saved is therefore lost when the mode is toggled.
	/// </summary>
	private void cbImageType_CheckedChanged(object sender, EventArgs e)
	{
		txtImage.Text = (cbImageType.Checked ? AppSettings.GetFillFrame().Folder : AppSettings.GetFillFrame().FileName);
		cbImageType.Image = (cbImageType.Checked ? ImageResources.GetFolder() : ImageResources.GetFile());
		toolTip.SetToolTip(cbImageType, cbImageType.Checked ? "目录模式：设置图片文件夹，随机选取图片" : "文件模式：设置图片文件");
	}

	/// <summary>
	/// Settings are saved first so that the IsEmpty check sees what is currently on screen. On an
	/// empty selection the dialog stays in its settings stage.
	/// </summary>
	private void btnStart_Click(object sender, EventArgs e)
	{
		SaveSettings();
		if (AppSettings.GetFillFrame().IsEmpty)
		{
			MessageHelper.ShowError(this, "请选择已经存在的图片文件，或含有图片的文件夹。");
			return;
		}
		// Shrinks the window to the status area. DoEvents lets the layout change repaint before
		// the first job starts.
		Height = DpiHelper.Scale(115);
		Panel panel = pnlSplit;
		btnStart.Visible = false;
		panel.Visible = false;
		btnCancel.Visible = true;
		AcceptButton = btnCancel;
		System.Windows.Forms.Application.DoEvents();
		ProcessCurrentFile();
	}

	/// <summary>
	/// Selects the output file in Explorer if it exists, otherwise opens the configured output
	/// folder. The quotes keep paths that contain spaces as one argument.
	/// </summary>
	private void btnOpenFolder_Click(object sender, EventArgs e)
	{
		if (File.Exists(outputFilePath))
		{
			MediaFileHelper.OpenFolderAndSelect(outputFilePath);
		}
		else
		{
			Process.Start("explorer", "\"" + AppSettings.GetOutputFolder() + "\"");
		}
	}

	/// <summary>
	/// Only the field for the active mode takes the text box value, so the path stored for the
	/// other mode is kept.
	/// </summary>
	private void SaveSettings()
	{
		SymeFen.FillFrame fillFrame = AppSettings.GetFillFrame();
		if (cbImageType.Checked)
		{
			fillFrame.Folder = txtImage.Text;
		}
		else
		{
			fillFrame.FileName = txtImage.Text;
		}
		fillFrame.Type = (cbImageType.Checked ? ResourceType.Folder : ResourceType.File);
		fillFrame.Interval = (int)nudInterval.ReadValue();
		fillFrame.Duration = (int)nudDuration.ReadValue();
		fillFrame.Alpha = (double)nudAlpha.ReadValue();
		fillFrame.Save();
	}

	/// <summary>
	/// Any previous extractor is stopped before the next one is created, so only one job runs at a
	/// time. This is the only place a job is started, both for the first file and after each
	/// Completed or Failed state.
	/// </summary>
	private void ProcessCurrentFile()
	{
		string text = mediaFiles[currentIndex].GetSourcePath();
		base.Text = $"补帧 - {text}";
		outputFilePath = MediaFileHelper.BuildOutputFilePath(mediaFiles[currentIndex], false, "");
		SetStatus($"处理中... {outputFilePath}");
		if (audioExtractor != null)
		{
			audioExtractor.Stop(true);
		}
		audioExtractor = new AudioExtractor(text, outputFilePath, HandleJobCallback, "fillFrame");
		audioExtractor.Start();
	}

	/// <summary>
	/// Each file owns an equal share of 0–100, and fileProgress (on a 0–100 scale) fills the
	/// current file's share. For example, with 4 files, currentIndex 2 and fileProgress 50: 2 × 25
	/// + 50 / 4 = 62.5.
	/// </summary>
	private double GetOverallProgress(double fileProgress)
	{
		double num = 100.0 / (double)mediaFiles.Length;
		return ((double)currentIndex * num) + (fileProgress / (double)mediaFiles.Length);
	}

	protected override void OnTaskStateChanged(TaskState state, object data)
	{
		string text = string.Empty;
		string buttonText = string.Empty;
		double num = 0.0;
		switch (state)
		{
		// Completion of a file before the last one starts the next file and leaves the label and
		// button unchanged.
		case TaskState.Completed:
			if (currentIndex >= mediaFiles.Length - 1)
			{
				text = "任务完成";
				SetStatus(text);
				num = 100.0;
				SetProgress(100);
				// The bar is set directly here because the clamped update at the end of this
				// method runs only for Progressing.
				progress.Value = 100;
				btnOpenFolder.Visible = true;
				btnOpenFolder.Focus();
				// Marks the batch as finished, so closing no longer asks for confirmation, and the
				// cancel button is relabelled "Close".
				btnCancel.Tag = 1;
				buttonText = "关闭";
				break;
			}
			currentIndex++;
			ProcessCurrentFile();
			break;
		case TaskState.Failed:
			// A failure on any file but the last skips to the next file without a message. Only a
			// failure on the last file ends the batch and shows the error data.
			if (currentIndex < mediaFiles.Length - 1)
			{
				currentIndex++;
				ProcessCurrentFile();
				break;
			}
			text = $"处理失败：{data}";
			SetStatus(text);
			num = 0.0;
			btnCancel.Tag = 1;
			buttonText = "关闭";
			break;
		case TaskState.Started:
			// Only the first file's start resets the label and button, so later files keep the
			// running status text.
			if (currentIndex == 0)
			{
				text = "开始处理...";
				buttonText = "取消";
				btnOpenFolder.Visible = false;
				num = 0.0;
			}
			break;
		case TaskState.Progressing:
			if (data is NamedValue)
			{
				NamedValue namedValue = (NamedValue)data;
				num = GetOverallProgress(namedValue.Value);
				text = $"处理中({currentIndex + 1}/{mediaFiles.Length})... {NumberParser.FormatPercent(num)}";
			}
			else
			{
				// Without a NamedValue, num is still 0, so the bar shows the start of the current
				// file's share and the label keeps its old text.
				num = GetOverallProgress(num);
				text = lblState.Text;
			}
			SetProgress((int)num);
			break;
		case TaskState.Idle:
			text = string.Empty;
			break;
		case TaskState.Stopped:
			break;
		}
		// For files after the first, an empty text leaves the label unchanged instead of clearing
		// it.
		if (currentIndex == 0 || !string.IsNullOrEmpty(text))
		{
			lblState.Text = text;
		}
		if (!string.IsNullOrEmpty(buttonText) && btnCancel.Text != buttonText)
		{
			btnCancel.Text = buttonText;
		}
		if (state == TaskState.Progressing)
		{
			// The value is truncated to an int and clamped to 0..Maximum, because ProgressBar
			// rejects values outside its range.
			progress.Value = Math.Max(0, Math.Min((int)num, progress.Maximum));
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout in 96-DPI units with DPI auto-scaling. pnlSplit is added to Controls
	/// before lblState and progress, so it sits on top of them at the same origin until
	/// btnStart_Click hides it.
	/// </summary>
	private void InitializeComponent_1()
	{
		this.components = new Container();
		this.btnCancel = new System.Windows.Forms.Button();
		this.btnOpenFolder = new System.Windows.Forms.Button();
		this.btnStart = new System.Windows.Forms.Button();
		this.pnlSplit = new Panel();
		this.lblAlpha = new TextLabel();
		this.nudAlpha = new WheelNumericUpDown();
		this.nudInterval = new WheelNumericUpDown();
		this.nudDuration = new WheelNumericUpDown();
		this.lblDuration = new TextLabel();
		this.lblInterval = new TextLabel();
		this.lblImage = new Label();
		this.btnSelect = new System.Windows.Forms.Button();
		this.txtImage = new System.Windows.Forms.TextBox();
		this.cbImageType = new DpiCheckBox();
		this.lblDesc = new Label();
		this.toolTip = new ToolTip(this.components);
		this.lblState = new Label();
		this.progress = new ProgressBar();
		this.pnlSplit.SuspendLayout();
		((ISupportInitialize)this.nudAlpha).BeginInit();
		((ISupportInitialize)this.nudInterval).BeginInit();
		((ISupportInitialize)this.nudDuration).BeginInit();
		base.SuspendLayout();
		this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnCancel.BackColor = Color.Transparent;
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.Location = new Point(336, 92);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(75, 23);
		this.btnCancel.TabIndex = 3;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.btnOpenFolder.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnOpenFolder.BackColor = Color.Transparent;
		this.btnOpenFolder.Location = new Point(240, 92);
		this.btnOpenFolder.Name = "btnOpenFolder";
		this.btnOpenFolder.Size = new Size(90, 23);
		this.btnOpenFolder.TabIndex = 2;
		this.btnOpenFolder.Text = "打开文件夹";
		this.btnOpenFolder.UseVisualStyleBackColor = false;
		this.btnOpenFolder.Click += new EventHandler(btnOpenFolder_Click);
		this.btnStart.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnStart.BackColor = Color.Transparent;
		this.btnStart.Location = new Point(159, 92);
		this.btnStart.Name = "btnStart";
		this.btnStart.Size = new Size(75, 23);
		this.btnStart.TabIndex = 1;
		this.btnStart.Text = "开始";
		this.btnStart.UseVisualStyleBackColor = false;
		this.btnStart.Click += new EventHandler(btnStart_Click);
		this.pnlSplit.Controls.Add(this.lblAlpha);
		this.pnlSplit.Controls.Add(this.nudAlpha);
		this.pnlSplit.Controls.Add(this.nudInterval);
		this.pnlSplit.Controls.Add(this.nudDuration);
		this.pnlSplit.Controls.Add(this.lblDuration);
		this.pnlSplit.Controls.Add(this.lblInterval);
		this.pnlSplit.Controls.Add(this.lblImage);
		this.pnlSplit.Controls.Add(this.btnSelect);
		this.pnlSplit.Controls.Add(this.txtImage);
		this.pnlSplit.Controls.Add(this.cbImageType);
		this.pnlSplit.Controls.Add(this.lblDesc);
		this.pnlSplit.Location = new Point(9, 9);
		this.pnlSplit.Name = "pnlSplit";
		this.pnlSplit.Size = new Size(402, 72);
		this.pnlSplit.TabIndex = 0;
		this.lblAlpha.AutoSize = true;
		this.lblAlpha.Location = new Point(245, 52);
		this.lblAlpha.Name = "lblAlpha";
		this.lblAlpha.Size = new Size(43, 14);
		this.lblAlpha.TabIndex = 128;
		this.lblAlpha.Text = "透明：";
		this.nudAlpha.DecimalPlaces = 2;
		// The decimal scale word sets the places: scale 1 gives an increment of 0.1, the maximum
		// is 1, and scale 2 gives a minimum of 0.01.
		this.nudAlpha.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudAlpha.Location = new Point(288, 48);
		this.nudAlpha.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudAlpha.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
		this.nudAlpha.Name = "nudAlpha";
		this.nudAlpha.Size = new Size(53, 22);
		this.nudAlpha.TabIndex = 5;
		// Scale 1 on 10 gives an initial alpha of 1.0. The constructor then overwrites it with the
		// saved value.
		this.nudAlpha.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudInterval.Location = new Point(49, 48);
		this.nudInterval.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
		this.nudInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudInterval.Name = "nudInterval";
		this.nudInterval.Size = new Size(49, 22);
		this.nudInterval.TabIndex = 3;
		this.nudInterval.WriteValue(new decimal(new int[] { 99, 0, 0, 0 }));
		this.nudDuration.Location = new Point(171, 48);
		this.nudDuration.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		this.nudDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudDuration.Name = "nudDuration";
		this.nudDuration.Size = new Size(42, 22);
		this.nudDuration.TabIndex = 4;
		this.nudDuration.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
		this.lblDuration.AutoSize = true;
		this.lblDuration.Location = new Point(128, 52);
		this.lblDuration.Name = "lblDuration";
		this.lblDuration.Size = new Size(111, 14);
		this.lblDuration.TabIndex = 122;
		this.lblDuration.Text = "持续：              帧";
		this.lblInterval.AutoSize = true;
		this.lblInterval.Location = new Point(3, 52);
		this.lblInterval.Name = "lblInterval";
		this.lblInterval.Size = new Size(119, 14);
		this.lblInterval.TabIndex = 121;
		this.lblInterval.Text = "间隔：                帧";
		this.lblImage.AutoSize = true;
		this.lblImage.BackColor = Color.Transparent;
		this.lblImage.Location = new Point(3, 26);
		this.lblImage.Name = "lblImage";
		this.lblImage.Size = new Size(43, 14);
		this.lblImage.TabIndex = 109;
		this.lblImage.Text = "图片：";
		this.btnSelect.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.btnSelect.Location = new Point(347, 22);
		this.btnSelect.Name = "btnSelect";
		this.btnSelect.Size = new Size(29, 23);
		this.btnSelect.TabIndex = 1;
		this.btnSelect.Text = "...";
		this.btnSelect.UseVisualStyleBackColor = true;
		this.btnSelect.Click += new EventHandler(btnSelect_Click);
		this.txtImage.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.txtImage.Location = new Point(49, 22);
		this.txtImage.Name = "txtImage";
		this.txtImage.Size = new Size(292, 22);
		this.txtImage.TabIndex = 0;
		this.cbImageType.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.cbImageType.Appearance = Appearance.Button;
		this.cbImageType.AutoSize = true;
		this.cbImageType.FlatAppearance.BorderSize = 0;
		this.cbImageType.FlatStyle = FlatStyle.Flat;
		this.cbImageType.Image = ImageResources.GetFolder();
		this.cbImageType.Location = new Point(377, 22);
		this.cbImageType.Name = "cbImageType";
		this.cbImageType.Size = new Size(22, 22);
		this.cbImageType.TabIndex = 2;
		this.cbImageType.Tag = "9";
		// This tooltip is replaced by cbImageType_CheckedChanged, which the constructor calls once
		// the mode is loaded.
		this.toolTip.SetToolTip(this.cbImageType, "设置片头文件夹，随机选取片头");
		this.cbImageType.UseVisualStyleBackColor = true;
		this.cbImageType.CheckedChanged += new EventHandler(cbImageType_CheckedChanged);
		this.lblDesc.AutoSize = true;
		this.lblDesc.BackColor = Color.Transparent;
		this.lblDesc.ForeColor = Color.DodgerBlue;
		this.lblDesc.Location = new Point(3, 3);
		this.lblDesc.Name = "lblDesc";
		this.lblDesc.Size = new Size(391, 14);
		this.lblDesc.TabIndex = 105;
		this.lblDesc.Tag = "9";
		this.lblDesc.Text = "此功能以指定图片嵌入视频某处位置，以实现消重目的。用户需求，吊！";
		this.lblState.AutoSize = true;
		this.lblState.BackColor = Color.Transparent;
		this.lblState.Location = new Point(9, 9);
		this.lblState.Name = "lblState";
		this.lblState.Size = new Size(67, 14);
		this.lblState.TabIndex = 5;
		this.lblState.Text = "开始处理...";
		this.progress.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.progress.Location = new Point(12, 28);
		this.progress.Name = "progress";
		this.progress.Size = new Size(399, 10);
		this.progress.TabIndex = 4;
		this.progress.Value = 50;
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		// Escape maps to btnCancel, which also carries DialogResult.Cancel. Closing through it
		// goes through the OnClosing confirmation.
		base.CancelButton = this.btnCancel;
		base.ClientSize = new Size(423, 127);
		base.Controls.Add(this.pnlSplit);
		base.Controls.Add(this.lblState);
		base.Controls.Add(this.progress);
		base.Controls.Add(this.btnStart);
		base.Controls.Add(this.btnOpenFolder);
		base.Controls.Add(this.btnCancel);
		base.Name = "FillFrameForm";
		this.Text = "补帧";
		this.pnlSplit.ResumeLayout(false);
		this.pnlSplit.PerformLayout();
		((ISupportInitialize)this.nudAlpha).EndInit();
		((ISupportInitialize)this.nudInterval).EndInit();
		((ISupportInitialize)this.nudDuration).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
