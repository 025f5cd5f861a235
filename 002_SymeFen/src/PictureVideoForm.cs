/*
 * Turns each picture in a chosen folder, and optionally in its immediate subfolders, into its own
 * video, one at a time, and can then join finished videos in groups using ffmpeg's concat demuxer.
 * The constructor loads saved choices from AppSettings, and they are saved back when Start is
 * pressed and when the dialog closes. Start checks the folder, collects (picture, output folder)
 * pairs into pictureTasks, and StartNext runs an AudioExtractor for the entry at taskIndex.
 * OnTaskStateChanged moves taskIndex forward after each success or failure and calls StartNext
 * again, so the jobs run strictly one after another. Joining runs on a thread-pool worker while
 * the next picture is being processed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.VisualStyles;
using System.Collections.Generic;
using System.ComponentModel;

using SymeFen;

public class PictureVideoForm : BaseForm
{
	/// <summary>
	/// The job that is running now; it is stopped before it is replaced and again when the dialog
	/// closes.
	/// </summary>
	private AudioExtractor extractor;
	private string outputPath;
	/// <summary>
	/// Position in pictureTasks of the current job; it starts at 0, only grows, and also drives
	/// concat grouping and progress.
	/// </summary>
	private int taskIndex;
	/// <summary>
	/// First holds the picture path and Second holds the folder its video is written to.
	/// </summary>
	private List<TextPair> pictureTasks;

	private int taskCount;

	private IContainer components;

	private Label lblState;

	private ProgressBar progress;

	private Button btnCancel;

	private Button btnOpenFolder;

	private Label lblPictureFolder;

	private Button btnStart;

	private ToolTip toolTip;

	private Button btnPictureFolder;

	private TextBox txtPictureFolder;

	private Label lblDesc;

	private Panel pnlPicture;

	private PictureBox imgSwap;

	private ComboBox cbResoType;

	private NumericTextBox txtWidth;

	private NumericTextBox txtHeight;

	private TextLabel lblX;

	private Label lblFps;

	private WheelNumericUpDown nudFps;

	private Label lblResolution;

	private DpiCheckBox cbFps;

	private DpiCheckBox cbBitrate;

	private Label lblBitrate;

	protected internal ComboBox cbBitrateValue;

	private Panel pnlResolution;

	private DpiCheckBox cbBGBokeh;

	private TextLabel lblMode;

	private DpiRadioButton rbScale;

	private DpiRadioButton rbCrop;

	private DpiRadioButton rbZoom;

	private Label lblSeconds;

	private WheelNumericUpDown nudDuration;

	private Label lblDuration;

	private Label label1;

	private WheelNumericUpDown nudMotionDuration;

	private DpiCheckBox cbMotion;

	private DpiCheckBox cbSubFolder;

	private WheelNumericUpDown nudNumber;

	private DpiCheckBox cbConcat;

	private PictureBox imgConcat;

	private DpiCheckBox cbRandom;

	/// <summary>
	/// The three predicates are created on first use and cached in static fields, so every instance
	/// of the form shares them.
	/// </summary>
	private static Predicate<string> excludeFilter;

	private static Predicate<string> subFolderExcludeFilter;

	private static Predicate<string> fileExcludeFilter;

	public static bool ShowPictureVideoDialog(IWin32Window owner)
	{
		using (PictureVideoForm form = new PictureVideoForm())
		{
			return form.ShowDialog(owner) == DialogResult.OK;
		}
	}

	/// <summary>
	/// Output paths of completed videos that have not yet been handed to a concat batch; the list
	/// is cleared each time a batch is queued.
	/// </summary>
	private List<string> finishedVideos = new List<string>();

	public PictureVideoForm()
	{
		this.InitializeComponent();
		PictureVideo current = AppSettings.GetPictureVideo();
		this.txtPictureFolder.Text = current.PictureFolder;
		this.cbSubFolder.Checked = current.SubFolder;
		// The saved enum value is used directly as the combo index: 0 is the original picture size
		// and 1 is a custom width and height.
		this.cbResoType.SelectedIndex = (int)current.ResolutionKind;
		// The handlers are called directly so that dependent controls match the loaded values even
		// when no change event fires.
		this.cbResoType_SelectedIndexChanged(this.cbResoType, EventArgs.Empty);
		// A stored size of zero means no size was saved, so the fields fall back to 1920 x 1080.
		this.txtWidth.Text = ((current.Width != 0) ? current.Width.ToString() : "1920");
		this.txtHeight.Text = ((current.Height != 0) ? current.Height.ToString() : "1080");
		this.rbZoom.Checked = (current.FillMode == CropKind.Zoom);
		this.rbCrop.Checked = (current.FillMode == CropKind.Crop);
		this.rbScale.Checked = (current.FillMode == CropKind.Scale);
		this.rbZoom_CheckedChanged(this.rbZoom, EventArgs.Empty);
		this.cbBGBokeh.Checked = current.BGBokeh;
		this.cbFps.Checked = current.FpsEnabled;
		this.cbFps_CheckedChanged(this.cbFps, EventArgs.Empty);
		this.nudFps.WriteValue((decimal)(double)current.Fps);
		this.cbBitrate.Checked = current.BitrateEnabled;
		this.cbBitrateValue.Text = current.Bitrate;
		this.nudDuration.WriteValue((decimal)(double)current.Duration);
		this.cbMotion.Checked = current.Motion;
		this.cbMotion_CheckedChanged(this.cbMotion, EventArgs.Empty);
		this.nudMotionDuration.WriteValue((decimal)(double)current.MotionDuration);
		this.cbConcat.Checked = current.Concat;
		this.cbConcat_CheckedChanged(this.cbConcat, EventArgs.Empty);
		this.nudNumber.WriteValue((decimal)current.ConcatNumber);
		this.cbRandom.Checked = current.Random;
		// Tag 0 means work may still be pending, and 1 means everything has finished or the last
		// job failed; OnClosing asks for confirmation only while the Tag is 0.
		this.btnCancel.Tag = 0;
		this.progress.Value = 0;
		Label stateLabel = this.lblState;
		ProgressBar progressBar = this.progress;
		Button openFolderButton = this.btnOpenFolder;
		this.btnCancel.Visible = false;
		openFolderButton.Visible = false;
		progressBar.Visible = false;
		stateLabel.Visible = false;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		base.AcceptButton = this.btnStart;
		// The Start button takes the Cancel button's place, because Cancel stays hidden until
		// processing begins.
		this.btnStart.Location = this.btnCancel.Location;
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);
		// A hidden Start button means processing has begun, so closing at that point asks the user
		// to confirm.
		if (!this.btnStart.Visible && (int)this.btnCancel.Tag != 1 && MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			e.Cancel = true;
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

	private void btnPictureFolder_Click(object sender, EventArgs e)
	{
		MediaFileHelper.BrowseFolder(this, this.txtPictureFolder, "请选择图片文件夹：", false);
	}

	private void cbResoType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Width, height and the swap icon appear only for custom size (index 1); the fill-mode
		// panel is disabled for the original size (index 0).
		this.txtWidth.Visible = (this.lblX.Visible = (this.txtHeight.Visible = (this.imgSwap.Visible = (this.cbResoType.SelectedIndex == 1))));
		this.pnlResolution.Enabled = (this.cbResoType.SelectedIndex != 0);
	}

	private void rbZoom_CheckedChanged(object sender, EventArgs e)
	{
		// All three radio buttons share this handler; the background option is enabled only in
		// Scale mode.
		this.cbBGBokeh.Enabled = this.rbScale.Checked;
	}

	private void cbFps_CheckedChanged(object sender, EventArgs e)
	{
		this.nudFps.Enabled = this.cbFps.Checked;
	}

	private void cbMotion_CheckedChanged(object sender, EventArgs e)
	{
		this.nudMotionDuration.Enabled = this.cbMotion.Checked;
	}

	private void cbBitrate_CheckedChanged(object sender, EventArgs e)
	{
		this.cbBitrateValue.Enabled = this.cbBitrate.Checked;
	}

	private void cbConcat_CheckedChanged(object sender, EventArgs e)
	{
		// The group size and the shuffle option only apply when joining is enabled.
		this.nudNumber.Enabled = (this.cbRandom.Enabled = this.cbConcat.Checked);
	}

	/// <summary>
	/// Returns true as soon as a picture is found, first at the top level and then, if subfolders
	/// are enabled, in each immediate subfolder; deeper levels are never scanned.
	/// </summary>
	private bool HasPictureFiles(string folder)
	{
		bool result;
		if (!Directory.Exists(folder))
		{
			result = false;
		}
		else
		{
			List<string> files = new List<string>(MediaFileHelper.GetFilesSafe(folder, "*.*", SearchOption.TopDirectoryOnly));
			if (PictureVideoForm.excludeFilter == null)
			{
				PictureVideoForm.excludeFilter = new Predicate<string>(IsNotPicture);
			}
			// A file counts as a picture when its lowercased extension appears in
			// AppSettings.ImageFileFilter.
			files.RemoveAll(PictureVideoForm.excludeFilter);
			if (files.Count <= 0)
			{
				if (this.cbSubFolder.Checked)
				{
					string[] directories = Directory.GetDirectories(folder);
					for (int i = 0; i < directories.Length; i++)
					{
						string subFolder = directories[i];
						files = new List<string>(MediaFileHelper.GetFilesSafe(subFolder, "*.*", SearchOption.TopDirectoryOnly));
						if (PictureVideoForm.subFolderExcludeFilter == null)
						{
							PictureVideoForm.subFolderExcludeFilter = new Predicate<string>(IsNotPictureInSubFolder);
						}
						files.RemoveAll(PictureVideoForm.subFolderExcludeFilter);
						if (files.Count >= 1)
						{
							return true;
						}
					}
				}
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	private void btnStart_Click(object sender, EventArgs e)
	{
		if (!Directory.Exists(this.txtPictureFolder.Text))
		{
			MessageHelper.ShowWarning(this, "请选择已经存在的文件夹。");
			this.btnPictureFolder.Focus();
		}
		else if (!this.HasPictureFiles(this.txtPictureFolder.Text))
		{
			MessageHelper.ShowWarning(this, string.Format("所选的文件夹中有没需要的图片文件({0})，请重新选择。", AppSettings.ImageFileFilter));
			this.btnPictureFolder.Focus();
		}
		else
		{
			// Saves the current choices before the work list is built.
			this.SaveSettings();
			this.CollectPictureFiles();
			// Shrinks the form to the progress-only layout by hiding the settings and showing the
			// status, progress and cancel controls.
			this.Height = DpiHelper.Scale(115);
			Panel picturePanel = this.pnlPicture;
			Button startButton = this.btnStart;
			DpiCheckBox concatCheckBox = this.cbConcat;
			WheelNumericUpDown numberUpDown = this.nudNumber;
			this.imgConcat.Visible = false;
			numberUpDown.Visible = false;
			concatCheckBox.Visible = false;
			startButton.Visible = false;
			picturePanel.Visible = false;
			Label stateLabel = this.lblState;
			ProgressBar progressBar = this.progress;
			Button cancelButton = this.btnCancel;
			cancelButton.Visible = true;
			progressBar.Visible = true;
			stateLabel.Visible = true;
			base.AcceptButton = this.btnCancel;
			// Lets the new layout paint before the first job starts.
			Application.DoEvents();
			this.StartNext();
		}
	}

	private void btnOpenFolder_Click(object sender, EventArgs e)
	{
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
		PictureVideo current = AppSettings.GetPictureVideo();
		current.PictureFolder = this.txtPictureFolder.Text;
		current.SubFolder = this.cbSubFolder.Checked;
		current.ResolutionKind = (PictureResolutionKind)this.cbResoType.SelectedIndex;
		current.Width = NumberParser.ParseInt(this.txtWidth.Text, 0);
		current.Height = NumberParser.ParseInt(this.txtHeight.Text, 0);
		if (this.rbZoom.Checked)
		{
			current.FillMode = CropKind.Zoom;
		}
		else if (this.rbCrop.Checked)
		{
			current.FillMode = CropKind.Crop;
		}
		else
		{
			current.FillMode = CropKind.Scale;
		}
		current.BGBokeh = this.cbBGBokeh.Checked;
		current.FpsEnabled = this.cbFps.Checked;
		current.Fps = (double)this.nudFps.ReadValue();
		current.BitrateEnabled = this.cbBitrate.Checked;
		current.Bitrate = this.cbBitrateValue.Text;
		current.Duration = (double)this.nudDuration.ReadValue();
		current.Motion = this.cbMotion.Checked;
		current.MotionDuration = (double)this.nudMotionDuration.ReadValue();
		current.Concat = this.cbConcat.Checked;
		current.ConcatNumber = (int)this.nudNumber.ReadValue();
		current.Random = this.cbRandom.Checked;
		current.Save();
	}

	/// <summary>
	/// Files in the root folder go straight to the output folder; files in a subfolder go into a
	/// matching subfolder of it. For example, with root C:\Pics and file C:\Pics\Trip\a.jpg,
	/// removing the root from C:\Pics\Trip leaves \Trip, trimming gives Trip, and the target is
	/// output\Trip.
	/// </summary>
	private void AddPictureFiles(string folder, bool isRootFolder = false)
	{
		List<string> files = new List<string>(MediaFileHelper.GetFilesSafe(folder, "*.*", SearchOption.TopDirectoryOnly));
		if (PictureVideoForm.fileExcludeFilter == null)
		{
			PictureVideoForm.fileExcludeFilter = new Predicate<string>(IsNotPictureFile);
		}
		files.RemoveAll(PictureVideoForm.fileExcludeFilter);
		IEnumerator<string> enumerator = files.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				string file = enumerator.Current;
				string outputFolder = AppSettings.GetOutputFolder();
				if (!isRootFolder)
				{
					outputFolder = Path.Combine(outputFolder, Path.GetDirectoryName(file).Replace(this.txtPictureFolder.Text, string.Empty).Trim(new char[]
					{
						'\\'
					}));
				}
				this.pictureTasks.Add(new TextPair(file, outputFolder));
			}
		}
		finally
		{
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
		// Shuffles the whole list built so far, including entries from folders added earlier, and
		// does so after each folder is added.
		if (this.cbConcat.Checked && this.cbRandom.Checked)
		{
			NumberParser.Shuffle<TextPair>(this.pictureTasks);
		}
	}

	private void CollectPictureFiles()
	{
		this.pictureTasks = new List<TextPair>();
		string rootFolder = this.txtPictureFolder.Text;
		this.AddPictureFiles(rootFolder, true);
		if (this.cbSubFolder.Checked)
		{
			string[] directories = Directory.GetDirectories(rootFolder);
			for (int i = 0; i < directories.Length; i++)
			{
				string subFolder = directories[i];
				this.AddPictureFiles(subFolder, false);
			}
		}
		// The earlier HasPictureFiles check uses the same filter, so this count is at least 1 when
		// reached from Start; GetOverallProgress divides by it.
		this.taskCount = this.pictureTasks.Count;
	}

	private void StartNext()
	{
		TextPair task = this.pictureTasks[this.taskIndex];
		string outputFolder = task.Second;
		string fileName = Path.GetFileNameWithoutExtension(task.First);
		string ext = AppSettings.OutputExtension;
		fileName = fileName + "." + ext;
		// The plain name is used when overwriting is on and the output folder is not inside the
		// picture's own folder, or when the output folder does not exist yet. Otherwise
		// MediaFileHelper picks a unique name so existing files are kept.
		if ((AppSettings.GetOverwriteExisting() && !outputFolder.StartsWith(Path.GetDirectoryName(task.First))) || !Directory.Exists(outputFolder))
		{
			this.outputPath = Path.Combine(outputFolder, Path.ChangeExtension(fileName, ext));
		}
		else
		{
			this.outputPath = MediaFileHelper.GetUniqueFilePath(outputFolder, Path.GetFileNameWithoutExtension(fileName), ext);
		}
		this.SetStatus(string.Format("生成中... {0}", this.outputPath));
		if (this.extractor != null)
		{
			this.extractor.Stop(true);
		}
		// The extractor gets the picture, the target path and a callback; its state changes come
		// back to the state handler.
		this.extractor = new AudioExtractor(task.First, this.outputPath, new AudioExtractor.JobCallback(this.HandleJobCallback));
		this.extractor.Start();
	}

	/// <summary>
	/// Runs ConcatVideos on the thread pool; ConcatWorker carries the form and the array of files
	/// to join.
	/// </summary>
	private void QueueConcat(string[] files)
	{
		ConcatWorker worker = new ConcatWorker();
		worker.files = files;
		worker.owner = this;
		ThreadPool.QueueUserWorkItem(new WaitCallback(worker.Execute));
	}

	private void ConcatVideos(string[] files)
	{
		if (files.Length != 0)
		{
			Thread.Sleep(500);
			string outputFile = string.Empty;
			// The list file is named using taskIndex as it stands when the worker runs.
			string listPath = Path.Combine(AppSettings.GetOutputFolder(), string.Format("concat_{0}.txt", this.taskIndex));
			StreamWriter streamWriter = new StreamWriter(listPath);
			try
			{
				for (int i = 0; i < files.Length; i++)
				{
					string file = files[i];
					// Each entry follows ffmpeg concat list syntax, with a single quote written as
					// close-quote, escaped quote, reopen. For example, it's becomes 'it'\''s'.
					streamWriter.WriteLine(string.Format("file '{0}'", file.Replace("'", "'\\''")));
					// The output name joins the input base names with '+'; for example, a and b
					// give "a+b+", which is trimmed to "a+b" below.
					outputFile = outputFile + Path.GetFileNameWithoutExtension(file) + "+";
				}
				streamWriter.Flush();
				streamWriter.Close();
			}
			finally
			{
				if (streamWriter != null)
				{
					((IDisposable)streamWriter).Dispose();
				}
			}
			string outputFolder = AppSettings.GetOutputFolder();
			string joinedNames = outputFile;
			char[] trimChars = new char[]
			{
				'+'
			};
			outputFile = MediaFileHelper.GetUniqueFilePath(outputFolder, joinedNames.Trim(trimChars), AppSettings.OutputExtension);
			this.SetStatus(string.Format("合成中... {0}", outputFile));
			// -f concat reads the list, -safe 0 allows absolute paths in it, -c:v copy joins the
			// video without re-encoding, and -y overwrites without asking.
			string arguments = string.Format("-hide_banner -y -f concat -safe 0 -i \"{0}\" -c:v copy -strict -2 \"{1}\"", listPath, outputFile);
			// The single-picture videos are deleted only when the join succeeds; the list file is
			// deleted in every case.
			if (MediaFileHelper.ConvertWithFfmpeg(arguments, outputFile, 0))
			{
				for (int i = 0; i < files.Length; i++)
				{
					MediaFileHelper.DeleteFileWithRetry(files[i], true);
				}
			}
			MediaFileHelper.DeleteFileWithRetry(listPath, true);
		}
	}

	private double GetOverallProgress(double currentProgress)
	{
		// Each task is worth an equal share of 100. With 4 tasks, taskIndex 2 and the current job
		// at 50%, the result is 2*25 + 50/4 = 62.5.
		double step = 100.0 / (double)this.taskCount;
		return (double)this.taskIndex * step + currentProgress / (double)this.taskCount;
	}

	protected override void OnTaskStateChanged(TaskState state, object data)
	{
		string stateText = string.Empty;
		string buttonText = string.Empty;
		double percent = 0.0;
		switch (state)
		{
		case TaskState.Completed:
			this.finishedVideos.Add(this.outputPath);
			if (this.cbConcat.Checked && this.finishedVideos.Count >= 2)
			{
				// A batch is sent when taskIndex+1 is a multiple of the group size, or when this
				// was the last task. With 7 tasks and a group of 3, batches go after indexes 2 and
				// 5; at index 6 only one video is waiting, so the Count >= 2 check skips it.
				// Failed jobs add nothing, so their slot leaves a batch shorter.
				if ((decimal)(this.taskIndex + 1) % this.nudNumber.ReadValue() == 0m || this.taskIndex >= this.taskCount - 1)
				{
					this.QueueConcat(this.finishedVideos.ToArray());
					this.finishedVideos.Clear();
				}
			}
			if (this.taskIndex >= this.taskCount - 1)
			{
				stateText = "任务完成";
				this.SetStatus(stateText);
				percent = 100.0;
				this.SetProgress(100);
				this.progress.Value = 100;
				this.btnOpenFolder.Visible = true;
				this.btnOpenFolder.Focus();
				this.btnCancel.Tag = 1;
				buttonText = "关闭";
			}
			else
			{
				this.taskIndex++;
				this.StartNext();
			}
			break;
		case TaskState.Failed:
		{
			// A failure before the last task silently moves on to the next one; only a failure of
			// the last task is shown.
			if (this.taskIndex < this.taskCount - 1)
			{
				this.taskIndex++;
				this.StartNext();
				break;
			}
			stateText = string.Format("生成失败：{0}", data.ToString());
			this.SetStatus(stateText);
			percent = 0.0;
			this.btnCancel.Tag = 1;
			buttonText = "关闭";
			break;
		}
		case TaskState.Started:
			// Only the first job's start sets the label and button text.
			if (this.taskIndex == 0)
			{
				stateText = "开始生成...";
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
				// When joining, the counter counts groups rather than pictures. With group size 3,
				// taskIndex 4 and 7 tasks, it shows ceil(5/3)=2 of ceil(7/3)=3.
				int current = this.cbConcat.Checked ? ((int)Math.Ceiling((decimal)(this.taskIndex + 1) / this.nudNumber.ReadValue())) : (this.taskIndex + 1);
				int total = this.cbConcat.Checked ? ((int)Math.Ceiling((decimal)this.taskCount / this.nudNumber.ReadValue())) : this.taskCount;
				stateText = string.Format("生成中({0}/{1})... {2}", current, total, NumberParser.FormatPercent(percent));
			}
			else
			{
				// Without a NamedValue, percent is 0, so the bar shows the start of the current
				// task.
				percent = this.GetOverallProgress(percent);
				stateText = this.lblState.Text;
			}
			this.SetProgress((int)percent);
			break;
		case TaskState.Idle:
			stateText = string.Empty;
			break;
		case TaskState.Stopped:
			break;
		}
		// During the first task the label is always overwritten, so Idle can clear it; later it
		// changes only when there is new text.
		if (this.taskIndex == 0 || !string.IsNullOrEmpty(stateText))
		{
			this.lblState.Text = stateText;
		}
		if (!string.IsNullOrEmpty(buttonText) && !(this.btnCancel.Text == buttonText))
		{
			this.btnCancel.Text = buttonText;
		}
		if (state == TaskState.Progressing)
		{
			// Clamps the value because ProgressBar rejects values above Maximum.
			this.progress.Value = Math.Min((int)percent, this.progress.Maximum);
		}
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
	/// Creates and places every control and wires up the change handlers; the defaults set here are
	/// overwritten by the constructor from saved settings.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		this.toolTip = new ToolTip(this.components);
		this.imgSwap = new PictureBox();
		this.imgConcat = new PictureBox();
		this.lblDesc = new Label();
		this.btnPictureFolder = new Button();
		this.txtPictureFolder = new TextBox();
		this.btnStart = new Button();
		this.lblPictureFolder = new Label();
		this.btnOpenFolder = new Button();
		this.btnCancel = new Button();
		this.lblState = new Label();
		this.progress = new ProgressBar();
		this.pnlPicture = new Panel();
		this.cbSubFolder = new DpiCheckBox();
		this.label1 = new Label();
		this.lblSeconds = new Label();
		this.pnlResolution = new Panel();
		this.cbBGBokeh = new DpiCheckBox();
		this.lblMode = new TextLabel();
		this.rbScale = new DpiRadioButton();
		this.rbCrop = new DpiRadioButton();
		this.rbZoom = new DpiRadioButton();
		this.nudMotionDuration = new WheelNumericUpDown();
		this.cbMotion = new DpiCheckBox();
		this.nudDuration = new WheelNumericUpDown();
		this.lblDuration = new Label();
		this.cbBitrate = new DpiCheckBox();
		this.lblBitrate = new Label();
		this.cbBitrateValue = new ComboBox();
		this.lblFps = new Label();
		this.nudFps = new WheelNumericUpDown();
		this.lblResolution = new Label();
		this.cbFps = new DpiCheckBox();
		this.cbResoType = new ComboBox();
		this.txtWidth = new NumericTextBox();
		this.txtHeight = new NumericTextBox();
		this.lblX = new TextLabel();
		this.nudNumber = new WheelNumericUpDown();
		this.cbConcat = new DpiCheckBox();
		this.cbRandom = new DpiCheckBox();
		((ISupportInitialize)this.imgSwap).BeginInit();
		((ISupportInitialize)this.imgConcat).BeginInit();
		this.pnlPicture.SuspendLayout();
		this.pnlResolution.SuspendLayout();
		((ISupportInitialize)this.nudMotionDuration).BeginInit();
		((ISupportInitialize)this.nudDuration).BeginInit();
		((ISupportInitialize)this.nudFps).BeginInit();
		((ISupportInitialize)this.nudNumber).BeginInit();
		base.SuspendLayout();
		this.imgSwap.Cursor = Cursors.Hand;
		this.imgSwap.Image = ImageResources.GetSwap();
		this.imgSwap.Location = new Point(300, 51);
		this.imgSwap.Name = "imgSwap";
		this.imgSwap.Size = new System.Drawing.Size(16, 16);
		this.imgSwap.SizeMode = PictureBoxSizeMode.AutoSize;
		this.imgSwap.TabIndex = 132;
		this.imgSwap.TabStop = false;
		this.toolTip.SetToolTip(this.imgSwap, "宽高互换");
		this.imgConcat.Image = ImageResources.GetHelp();
		this.imgConcat.Location = new Point(211, 171);
		this.imgConcat.Name = "imgConcat";
		this.imgConcat.Size = new System.Drawing.Size(16, 16);
		this.imgConcat.SizeMode = PictureBoxSizeMode.AutoSize;
		this.imgConcat.TabIndex = 125;
		this.imgConcat.TabStop = false;
		this.toolTip.SetToolTip(this.imgConcat, "单图生成对应的视频之后，再根据设定数量每几个合成一个视频，并删除单图视频");
		this.lblDesc.AutoSize = true;
		this.lblDesc.BackColor = Color.Transparent;
		this.lblDesc.ForeColor = Color.DodgerBlue;
		this.lblDesc.Location = new Point(3, 3);
		this.lblDesc.Name = "lblDesc";
		this.lblDesc.Size = new System.Drawing.Size(427, 14);
		this.lblDesc.TabIndex = 33;
		this.lblDesc.Tag = "9";
		this.lblDesc.Text = "若勾选加载二级文件夹，亦取其中图片生成视频，输出至对应的独立文件夹中。";
		this.btnPictureFolder.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.btnPictureFolder.Location = new Point(395, 22);
		this.btnPictureFolder.Name = "btnPictureFolder";
		this.btnPictureFolder.Size = new System.Drawing.Size(29, 23);
		this.btnPictureFolder.TabIndex = 1;
		this.btnPictureFolder.Text = "...";
		this.btnPictureFolder.UseVisualStyleBackColor = true;
		this.btnPictureFolder.Click += new EventHandler(this.btnPictureFolder_Click);
		this.txtPictureFolder.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.txtPictureFolder.BackColor = SystemColors.Window;
		this.txtPictureFolder.Location = new Point(85, 22);
		this.txtPictureFolder.Name = "txtPictureFolder";
		this.txtPictureFolder.Size = new System.Drawing.Size(304, 22);
		this.txtPictureFolder.TabIndex = 0;
		this.btnStart.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnStart.BackColor = Color.Transparent;
		this.btnStart.Location = new Point(178, 167);
		this.btnStart.Name = "btnStart";
		this.btnStart.Size = new System.Drawing.Size(75, 23);
		this.btnStart.TabIndex = 1;
		this.btnStart.Text = "开始";
		this.btnStart.UseVisualStyleBackColor = false;
		this.btnStart.Click += new EventHandler(this.btnStart_Click);
		this.lblPictureFolder.AutoSize = true;
		this.lblPictureFolder.BackColor = Color.Transparent;
		this.lblPictureFolder.Location = new Point(3, 26);
		this.lblPictureFolder.Name = "lblPictureFolder";
		this.lblPictureFolder.Size = new System.Drawing.Size(79, 14);
		this.lblPictureFolder.TabIndex = 10;
		this.lblPictureFolder.Text = "图片文件夹：";
		this.btnOpenFolder.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnOpenFolder.BackColor = Color.Transparent;
		this.btnOpenFolder.Location = new Point(259, 167);
		this.btnOpenFolder.Name = "btnOpenFolder";
		this.btnOpenFolder.Size = new System.Drawing.Size(90, 23);
		this.btnOpenFolder.TabIndex = 2;
		this.btnOpenFolder.Text = "打开文件夹";
		this.btnOpenFolder.UseVisualStyleBackColor = false;
		this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
		this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.btnCancel.BackColor = Color.Transparent;
		this.btnCancel.Location = new Point(355, 167);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 3;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		this.lblState.AutoSize = true;
		this.lblState.BackColor = Color.Transparent;
		this.lblState.Location = new Point(9, 9);
		this.lblState.Name = "lblState";
		this.lblState.Size = new System.Drawing.Size(67, 14);
		this.lblState.TabIndex = 30;
		this.lblState.Text = "开始处理...";
		this.progress.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.progress.Location = new Point(12, 28);
		this.progress.Name = "progress";
		this.progress.Size = new System.Drawing.Size(418, 10);
		this.progress.TabIndex = 2;
		this.progress.Value = 50;
		this.pnlPicture.Controls.Add(this.cbSubFolder);
		this.pnlPicture.Controls.Add(this.label1);
		this.pnlPicture.Controls.Add(this.lblSeconds);
		this.pnlPicture.Controls.Add(this.pnlResolution);
		this.pnlPicture.Controls.Add(this.nudMotionDuration);
		this.pnlPicture.Controls.Add(this.cbMotion);
		this.pnlPicture.Controls.Add(this.nudDuration);
		this.pnlPicture.Controls.Add(this.lblDuration);
		this.pnlPicture.Controls.Add(this.cbBitrate);
		this.pnlPicture.Controls.Add(this.lblBitrate);
		this.pnlPicture.Controls.Add(this.cbBitrateValue);
		this.pnlPicture.Controls.Add(this.lblFps);
		this.pnlPicture.Controls.Add(this.nudFps);
		this.pnlPicture.Controls.Add(this.lblResolution);
		this.pnlPicture.Controls.Add(this.cbFps);
		this.pnlPicture.Controls.Add(this.imgSwap);
		this.pnlPicture.Controls.Add(this.cbResoType);
		this.pnlPicture.Controls.Add(this.txtWidth);
		this.pnlPicture.Controls.Add(this.txtHeight);
		this.pnlPicture.Controls.Add(this.lblX);
		this.pnlPicture.Controls.Add(this.lblDesc);
		this.pnlPicture.Controls.Add(this.lblPictureFolder);
		this.pnlPicture.Controls.Add(this.txtPictureFolder);
		this.pnlPicture.Controls.Add(this.btnPictureFolder);
		this.pnlPicture.Location = new Point(6, 6);
		this.pnlPicture.Name = "pnlPicture";
		this.pnlPicture.Size = new System.Drawing.Size(430, 150);
		this.pnlPicture.TabIndex = 0;
		this.cbSubFolder.AutoSize = true;
		this.cbSubFolder.Checked = true;
		this.cbSubFolder.CheckState = CheckState.Checked;
		this.cbSubFolder.Location = new Point(322, 50);
		this.cbSubFolder.Name = "cbSubFolder";
		this.cbSubFolder.Size = new System.Drawing.Size(110, 18);
		this.cbSubFolder.TabIndex = 5;
		this.cbSubFolder.Tag = "9";
		this.cbSubFolder.Text = "加载二级文件夹";
		this.cbSubFolder.UseVisualStyleBackColor = true;
		this.label1.AutoSize = true;
		this.label1.BackColor = Color.Transparent;
		this.label1.Location = new Point(377, 130);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(19, 14);
		this.label1.TabIndex = 142;
		this.label1.Text = "秒";
		this.lblSeconds.AutoSize = true;
		this.lblSeconds.BackColor = Color.Transparent;
		this.lblSeconds.Location = new Point(200, 130);
		this.lblSeconds.Name = "lblSeconds";
		this.lblSeconds.Size = new System.Drawing.Size(19, 14);
		this.lblSeconds.TabIndex = 139;
		this.lblSeconds.Text = "秒";
		this.pnlResolution.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.pnlResolution.Controls.Add(this.cbBGBokeh);
		this.pnlResolution.Controls.Add(this.lblMode);
		this.pnlResolution.Controls.Add(this.rbScale);
		this.pnlResolution.Controls.Add(this.rbCrop);
		this.pnlResolution.Controls.Add(this.rbZoom);
		this.pnlResolution.ForeColor = Color.DimGray;
		this.pnlResolution.Location = new Point(88, 73);
		this.pnlResolution.Name = "pnlResolution";
		this.pnlResolution.Size = new System.Drawing.Size(336, 24);
		this.pnlResolution.TabIndex = 6;
		this.cbBGBokeh.AutoSize = true;
		this.cbBGBokeh.Location = new Point(226, 4);
		this.cbBGBokeh.Name = "cbBGBokeh";
		this.cbBGBokeh.Size = new System.Drawing.Size(74, 18);
		this.cbBGBokeh.TabIndex = 3;
		this.cbBGBokeh.Text = "背景虚化";
		this.cbBGBokeh.UseVisualStyleBackColor = true;
		this.lblMode.AutoSize = true;
		this.lblMode.Location = new Point(3, 5);
		this.lblMode.Name = "lblMode";
		this.lblMode.Size = new System.Drawing.Size(43, 14);
		this.lblMode.TabIndex = 52;
		this.lblMode.Text = "模式：";
		this.rbScale.AutoSize = true;
		this.rbScale.Location = new Point(159, 3);
		this.rbScale.Name = "rbScale";
		this.rbScale.Size = new System.Drawing.Size(61, 18);
		this.rbScale.TabIndex = 2;
		this.rbScale.Text = "原比例";
		this.rbScale.UseVisualStyleBackColor = true;
		this.rbScale.CheckedChanged += new EventHandler(this.rbZoom_CheckedChanged);
		this.rbCrop.AutoSize = true;
		this.rbCrop.Location = new Point(104, 3);
		this.rbCrop.Name = "rbCrop";
		this.rbCrop.Size = new System.Drawing.Size(49, 18);
		this.rbCrop.TabIndex = 1;
		this.rbCrop.Text = "裁切";
		this.rbCrop.UseVisualStyleBackColor = true;
		this.rbCrop.CheckedChanged += new EventHandler(this.rbZoom_CheckedChanged);
		this.rbZoom.AutoSize = true;
		this.rbZoom.Checked = true;
		this.rbZoom.Location = new Point(49, 3);
		this.rbZoom.Name = "rbZoom";
		this.rbZoom.Size = new System.Drawing.Size(49, 18);
		this.rbZoom.TabIndex = 0;
		this.rbZoom.TabStop = true;
		this.rbZoom.Text = "拉伸";
		this.rbZoom.UseVisualStyleBackColor = true;
		this.rbZoom.CheckedChanged += new EventHandler(this.rbZoom_CheckedChanged);
		this.nudMotionDuration.DecimalPlaces = 1;
		this.nudMotionDuration.Location = new Point(328, 126);
		this.nudMotionDuration.Maximum = new decimal(new int[]
		{
			9999,
			0,
			0,
			0
		});
		this.nudMotionDuration.Minimum = new decimal(new int[]
		{
			5,
			0,
			0,
			65536
		});
		this.nudMotionDuration.Name = "nudMotionDuration";
		this.nudMotionDuration.Size = new System.Drawing.Size(46, 22);
		this.nudMotionDuration.TabIndex = 13;
		this.nudMotionDuration.WriteValue(new decimal(new int[]
		{
			6,
			0,
			0,
			0
		}));
		this.cbMotion.AutoSize = true;
		this.cbMotion.Location = new Point(242, 128);
		this.cbMotion.Name = "cbMotion";
		this.cbMotion.Size = new System.Drawing.Size(86, 18);
		this.cbMotion.TabIndex = 12;
		this.cbMotion.Text = "入场动画：";
		this.cbMotion.UseVisualStyleBackColor = true;
		this.cbMotion.CheckedChanged += new EventHandler(this.cbMotion_CheckedChanged);
		this.nudDuration.DecimalPlaces = 1;
		this.nudDuration.Location = new Point(137, 126);
		this.nudDuration.Maximum = new decimal(new int[]
		{
			9999,
			0,
			0,
			0
		});
		this.nudDuration.Minimum = new decimal(new int[]
		{
			5,
			0,
			0,
			65536
		});
		this.nudDuration.Name = "nudDuration";
		this.nudDuration.Size = new System.Drawing.Size(60, 22);
		this.nudDuration.TabIndex = 11;
		this.nudDuration.WriteValue(new decimal(new int[]
		{
			9,
			0,
			0,
			0
		}));
		this.lblDuration.AutoSize = true;
		this.lblDuration.BackColor = Color.Transparent;
		this.lblDuration.Location = new Point(91, 130);
		this.lblDuration.Name = "lblDuration";
		this.lblDuration.Size = new System.Drawing.Size(43, 14);
		this.lblDuration.TabIndex = 138;
		this.lblDuration.Text = "时长：";
		this.cbBitrate.AutoSize = true;
		this.cbBitrate.Checked = true;
		this.cbBitrate.CheckState = CheckState.Checked;
		this.cbBitrate.Location = new Point(242, 102);
		this.cbBitrate.Name = "cbBitrate";
		this.cbBitrate.Size = new System.Drawing.Size(62, 18);
		this.cbBitrate.TabIndex = 9;
		this.cbBitrate.Text = "码率：";
		this.cbBitrate.UseVisualStyleBackColor = true;
		this.cbBitrate.CheckedChanged += new EventHandler(this.cbBitrate_CheckedChanged);
		this.lblBitrate.AutoSize = true;
		this.lblBitrate.BackColor = Color.Transparent;
		this.lblBitrate.Location = new Point(377, 104);
		this.lblBitrate.Name = "lblBitrate";
		this.lblBitrate.Size = new System.Drawing.Size(37, 14);
		this.lblBitrate.TabIndex = 138;
		this.lblBitrate.Text = "kb/秒";
		this.cbBitrateValue.Items.AddRange(new object[]
		{
			"默认",
			"512",
			"768",
			"1000",
			"1500",
			"2000",
			"3000",
			"4000"
		});
		this.cbBitrateValue.Location = new Point(304, 100);
		this.cbBitrateValue.Name = "cbBitrateValue";
		this.cbBitrateValue.Size = new System.Drawing.Size(70, 22);
		this.cbBitrateValue.TabIndex = 10;
		this.cbBitrateValue.Text = "默认";
		this.lblFps.AutoSize = true;
		this.lblFps.BackColor = Color.Transparent;
		this.lblFps.Location = new Point(200, 103);
		this.lblFps.Name = "lblFps";
		this.lblFps.Size = new System.Drawing.Size(36, 14);
		this.lblFps.TabIndex = 136;
		this.lblFps.Text = "帧/秒";
		this.nudFps.DecimalPlaces = 2;
		this.nudFps.Location = new Point(137, 100);
		this.nudFps.Maximum = new decimal(new int[]
		{
			120,
			0,
			0,
			0
		});
		this.nudFps.Minimum = new decimal(new int[]
		{
			12,
			0,
			0,
			0
		});
		this.nudFps.Name = "nudFps";
		this.nudFps.Size = new System.Drawing.Size(60, 22);
		this.nudFps.TabIndex = 8;
		this.nudFps.WriteValue(new decimal(new int[]
		{
			2500,
			0,
			0,
			131072
		}));
		this.lblResolution.AutoSize = true;
		this.lblResolution.BackColor = Color.Transparent;
		this.lblResolution.Location = new Point(79, 52);
		this.lblResolution.Name = "lblResolution";
		this.lblResolution.Size = new System.Drawing.Size(55, 14);
		this.lblResolution.TabIndex = 134;
		this.lblResolution.Text = "分辨率：";
		this.cbFps.AutoSize = true;
		this.cbFps.Checked = true;
		this.cbFps.CheckState = CheckState.Checked;
		this.cbFps.Location = new Point(75, 102);
		this.cbFps.Name = "cbFps";
		this.cbFps.Size = new System.Drawing.Size(62, 18);
		this.cbFps.TabIndex = 7;
		this.cbFps.Tag = "9";
		this.cbFps.Text = "帧率：";
		this.cbFps.UseVisualStyleBackColor = true;
		this.cbFps.CheckedChanged += new EventHandler(this.cbFps_CheckedChanged);
		this.cbResoType.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbResoType.FormattingEnabled = true;
		this.cbResoType.Items.AddRange(new object[]
		{
			"原图片",
			"自定义",
			"480p",
			"720p",
			"1080p"
		});
		this.cbResoType.Location = new Point(137, 48);
		this.cbResoType.Name = "cbResoType";
		this.cbResoType.Size = new System.Drawing.Size(60, 22);
		this.cbResoType.TabIndex = 2;
		this.cbResoType.SelectedIndexChanged += new EventHandler(this.cbResoType_SelectedIndexChanged);
		this.txtWidth.SetAllowDecimal(false);
		this.txtWidth.Location = new Point(203, 48);
		this.txtWidth.MaxLength = 4;
		this.txtWidth.Name = "txtWidth";
		this.txtWidth.SetRequired(true);
		this.txtWidth.SetHint(null);
		this.txtWidth.Size = new System.Drawing.Size(36, 22);
		this.txtWidth.TabIndex = 3;
		this.txtWidth.Text = "1280";
		this.txtHeight.SetAllowDecimal(false);
		this.txtHeight.Location = new Point(258, 48);
		this.txtHeight.MaxLength = 4;
		this.txtHeight.Name = "txtHeight";
		this.txtHeight.SetRequired(true);
		this.txtHeight.SetHint(null);
		this.txtHeight.Size = new System.Drawing.Size(36, 22);
		this.txtHeight.TabIndex = 4;
		this.txtHeight.Text = "720";
		this.lblX.AutoSize = true;
		this.lblX.Location = new Point(242, 52);
		this.lblX.Name = "lblX";
		this.lblX.Size = new System.Drawing.Size(13, 14);
		this.lblX.TabIndex = 131;
		this.lblX.Text = "x";
		this.nudNumber.Location = new Point(50, 168);
		this.nudNumber.Maximum = new decimal(new int[]
		{
			99,
			0,
			0,
			0
		});
		this.nudNumber.Minimum = new decimal(new int[]
		{
			2,
			0,
			0,
			0
		});
		this.nudNumber.Name = "nudNumber";
		this.nudNumber.Size = new System.Drawing.Size(42, 22);
		this.nudNumber.TabIndex = 5;
		this.nudNumber.WriteValue(new decimal(new int[]
		{
			3,
			0,
			0,
			0
		}));
		this.cbConcat.AutoSize = true;
		this.cbConcat.BackColor = Color.Transparent;
		this.cbConcat.Checked = true;
		this.cbConcat.CheckState = CheckState.Checked;
		this.cbConcat.Location = new Point(12, 170);
		this.cbConcat.Name = "cbConcat";
		this.cbConcat.Size = new System.Drawing.Size(198, 18);
		this.cbConcat.TabIndex = 4;
		this.cbConcat.Text = "每             个图片合成一个视频";
		this.cbConcat.UseVisualStyleBackColor = false;
		this.cbConcat.CheckedChanged += new EventHandler(this.cbConcat_CheckedChanged);
		this.cbRandom.AutoSize = true;
		this.cbRandom.BackColor = Color.Transparent;
		this.cbRandom.Checked = true;
		this.cbRandom.CheckState = CheckState.Checked;
		this.cbRandom.Location = new Point(233, 170);
		this.cbRandom.Name = "cbRandom";
		this.cbRandom.Size = new System.Drawing.Size(74, 18);
		this.cbRandom.TabIndex = 6;
		this.cbRandom.Text = "随机合并";
		this.cbRandom.UseVisualStyleBackColor = false;
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.ClientSize = new System.Drawing.Size(442, 202);
		base.Controls.Add(this.cbRandom);
		base.Controls.Add(this.imgConcat);
		base.Controls.Add(this.nudNumber);
		base.Controls.Add(this.cbConcat);
		base.Controls.Add(this.pnlPicture);
		base.Controls.Add(this.btnStart);
		base.Controls.Add(this.btnOpenFolder);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.lblState);
		base.Controls.Add(this.progress);
		base.Name = "PictureVideoForm";
		this.Text = "图片生成mp4视频";
		((ISupportInitialize)this.imgSwap).EndInit();
		((ISupportInitialize)this.imgConcat).EndInit();
		this.pnlPicture.ResumeLayout(false);
		this.pnlPicture.PerformLayout();
		this.pnlResolution.ResumeLayout(false);
		this.pnlResolution.PerformLayout();
		((ISupportInitialize)this.nudMotionDuration).EndInit();
		((ISupportInitialize)this.nudDuration).EndInit();
		((ISupportInitialize)this.nudFps).EndInit();
		((ISupportInitialize)this.nudNumber).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// This check is a substring search for the lowercased extension in the filter string; the two
	/// methods below perform the same check.
	/// </summary>
	private static bool IsNotPicture(string file)
	{
		return AppSettings.ImageFileFilter.IndexOf(Path.GetExtension(file).ToLower()) == -1;
	}

	private static bool IsNotPictureInSubFolder(string file)
	{
		return AppSettings.ImageFileFilter.IndexOf(Path.GetExtension(file).ToLower()) == -1;
	}

	private static bool IsNotPictureFile(string file)
	{
		return AppSettings.ImageFileFilter.IndexOf(Path.GetExtension(file).ToLower()) == -1;
	}

	/// <summary>
	/// Holds the arguments for one thread-pool concat job, because WaitCallback passes only a
	/// single state object.
	/// </summary>
	private sealed class ConcatWorker
	{
		public PictureVideoForm owner;

		public string[] files;

		public void Execute(object state)
		{
			this.owner.ConcatVideos(this.files);
		}
	}
}
