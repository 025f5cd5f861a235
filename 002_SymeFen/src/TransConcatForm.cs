/*
 * Cuts each selected video into scenes and rejoins the pieces, one file after another, with ffmpeg
 * doing the scene detection. The work is asynchronous. DetectScenes starts ffmpeg, and
 * OnDetectExited turns the printed cut times into segments in a temporary folder. ProcessSegment
 * then cuts one segment at a time. OnTaskStateChanged reacts to each Completed state by starting
 * the next segment, then ConcatSegments, then the next file, using mediaIndex, segmentIndex,
 * segmentCount and isSplitting to remember where the job is between callbacks. Settings are loaded
 * in the constructor and saved on start and on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class TransConcatForm : BaseForm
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

	private DpiCheckBox cbRandomConcat;
	private TextLabel lblTransEffect;
	private DpiCheckBox cbTransEffect;
	private DpiCheckBox cbRemoveAudio;
	private WheelNumericUpDown nudMinScene;
	private Label lblMinScene;

	/// <summary>
	/// Assigned by ShowTransConcatDialog before the dialog is shown and read through mediaIndex
	/// once the job starts.
	/// </summary>
	private MediaFile[] mediaFiles;

	private FfmpegProcess ffmpegProcess;
	private AudioExtractor audioExtractor; private string outputPath; private int mediaIndex; // 任务、输出文件、当前媒体序号

	/// <summary>
	/// Set from segments.Count only when cutting begins; DetectScenes resets it to 0 for each file.
	/// </summary>
	private int segmentCount;

	private int segmentIndex;

	/// <summary>
	/// Source length in seconds. A value of 0.0 lets OnDetectOutput take it from ffmpeg's Duration
	/// line instead.
	/// </summary>
	private double duration;

	/// <summary>
	/// A per-file folder under the temp folder with a fresh GUID name, so segment files of
	/// different files never collide.
	/// </summary>
	private string segmentDirectory;

	/// <summary>
	/// True from the end of detection until the last segment is cut; it tells OnTaskStateChanged
	/// whether a Completed or Progressing report belongs to cutting or joining.
	/// </summary>
	private bool isSplitting;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		lblTotal = new Label();
		pbTotal = new ProgressBar();
		btnCancel = new Button();
		btnOpenFolder = new Button();
		btnStart = new Button();
		pnlSplit = new Panel();
		nudMinScene = new WheelNumericUpDown();
		lblMinScene = new Label();
		cbRandomConcat = new DpiCheckBox();
		lblDesc = new Label();
		imgScene = new PictureBox();
		nudSceneValue = new WheelNumericUpDown();
		lblSceneValue = new Label();
		pnlProgress = new Panel();
		progress = new ProgressBar();
		lblState = new Label();
		toolTip = new ToolTip(components);
		cbTransEffect = new DpiCheckBox();
		lblTransEffect = new TextLabel();
		cbRemoveAudio = new DpiCheckBox();
		pnlSplit.SuspendLayout();
		((ISupportInitialize)nudMinScene).BeginInit();
		((ISupportInitialize)imgScene).BeginInit();
		((ISupportInitialize)nudSceneValue).BeginInit();
		pnlProgress.SuspendLayout();
		SuspendLayout();
		lblTotal.AutoSize = true;
		lblTotal.BackColor = Color.Transparent;
		lblTotal.Location = new Point(0, 0);
		lblTotal.Name = "lblTotal";
		lblTotal.Size = new Size(51, 14);
		lblTotal.TabIndex = 3;
		lblTotal.Text = "总进度..";
		pbTotal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		pbTotal.Location = new Point(3, 19);
		pbTotal.Name = "pbTotal";
		pbTotal.Size = new Size(399, 10);
		pbTotal.TabIndex = 2;
		pbTotal.Value = 50;
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.BackColor = Color.Transparent;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(336, 87);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 3;
		btnCancel.Text = "取消";
		btnCancel.UseVisualStyleBackColor = false;
		btnOpenFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOpenFolder.BackColor = Color.Transparent;
		btnOpenFolder.Location = new Point(240, 87);
		btnOpenFolder.Name = "btnOpenFolder";
		btnOpenFolder.Size = new Size(90, 23);
		btnOpenFolder.TabIndex = 2;
		btnOpenFolder.Text = "打开文件夹";
		btnOpenFolder.UseVisualStyleBackColor = false;
		btnOpenFolder.Click += btnOpenFolder_Click;
		btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnStart.BackColor = Color.Transparent;
		btnStart.Location = new Point(159, 87);
		btnStart.Name = "btnStart";
		btnStart.Size = new Size(75, 23);
		btnStart.TabIndex = 1;
		btnStart.Text = "开始";
		btnStart.UseVisualStyleBackColor = false;
		btnStart.Click += btnStart_Click;
		pnlSplit.Controls.Add(nudMinScene);
		pnlSplit.Controls.Add(lblMinScene);
		pnlSplit.Controls.Add(cbRandomConcat);
		pnlSplit.Controls.Add(lblDesc);
		pnlSplit.Controls.Add(imgScene);
		pnlSplit.Controls.Add(nudSceneValue);
		pnlSplit.Controls.Add(lblSceneValue);
		pnlSplit.Location = new Point(9, 9);
		pnlSplit.Name = "pnlSplit";
		pnlSplit.Size = new Size(402, 72);
		pnlSplit.TabIndex = 0;
		nudMinScene.DecimalPlaces = 1;
		nudMinScene.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		nudMinScene.Location = new Point(247, 22);
		nudMinScene.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		nudMinScene.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
		nudMinScene.Name = "nudMinScene";
		nudMinScene.Size = new Size(53, 22);
		nudMinScene.TabIndex = 1;
		nudMinScene.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		lblMinScene.AutoSize = true;
		lblMinScene.Location = new Point(165, 26);
		lblMinScene.Name = "lblMinScene";
		lblMinScene.Size = new Size(159, 14);
		lblMinScene.TabIndex = 135;
		lblMinScene.Text = "最短场景时长                 秒";
		cbRandomConcat.AutoSize = true;
		cbRandomConcat.Location = new Point(6, 50);
		cbRandomConcat.Name = "cbRandomConcat";
		cbRandomConcat.Size = new Size(146, 18);
		cbRandomConcat.TabIndex = 2;
		cbRandomConcat.Text = "随机组合场景视频片段";
		cbRandomConcat.UseVisualStyleBackColor = true;
		lblDesc.AutoSize = true;
		lblDesc.BackColor = Color.Transparent;
		lblDesc.ForeColor = Color.DodgerBlue;
		lblDesc.Location = new Point(3, 3);
		lblDesc.Name = "lblDesc";
		lblDesc.Size = new Size(391, 14);
		lblDesc.TabIndex = 105;
		lblDesc.Tag = "9";
		lblDesc.Text = "此处对视频以场景做片段分割，然后片段间加入转场再重组成新的视频。";
		imgScene.Image = ImageResources.GetHelp();
		imgScene.Location = new Point(143, 25);
		imgScene.Name = "imgScene";
		imgScene.Size = new Size(16, 16);
		imgScene.SizeMode = PictureBoxSizeMode.AutoSize;
		imgScene.TabIndex = 104;
		imgScene.TabStop = false;
		toolTip.SetToolTip(imgScene, "阈值在0.01至0.99之间，默认0.3，值越小分割越细。\r\n若当前场景时长小于最小场景时长，则合入其前场景中");
		nudSceneValue.DecimalPlaces = 2;
		nudSceneValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		nudSceneValue.Location = new Point(85, 22);
		nudSceneValue.Maximum = new decimal(new int[] { 99, 0, 0, 131072 });
		nudSceneValue.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
		nudSceneValue.Name = "nudSceneValue";
		nudSceneValue.Size = new Size(53, 22);
		nudSceneValue.TabIndex = 0;
		nudSceneValue.WriteValue(new decimal(new int[] { 3, 0, 0, 65536 }));
		lblSceneValue.AutoSize = true;
		lblSceneValue.Location = new Point(3, 26);
		lblSceneValue.Name = "lblSceneValue";
		lblSceneValue.Size = new Size(79, 14);
		lblSceneValue.TabIndex = 11;
		lblSceneValue.Text = "场景分割阈值";
		pnlProgress.Controls.Add(progress);
		pnlProgress.Controls.Add(lblState);
		pnlProgress.Controls.Add(pbTotal);
		pnlProgress.Controls.Add(lblTotal);
		pnlProgress.Location = new Point(9, 9);
		pnlProgress.Name = "pnlProgress";
		pnlProgress.Size = new Size(402, 65);
		pnlProgress.TabIndex = 7;
		progress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		progress.Location = new Point(3, 53);
		progress.Name = "progress";
		progress.Size = new Size(399, 10);
		progress.TabIndex = 4;
		progress.Value = 50;
		lblState.AutoSize = true;
		lblState.BackColor = Color.Transparent;
		lblState.Location = new Point(0, 34);
		lblState.Name = "lblState";
		lblState.Size = new Size(67, 14);
		lblState.TabIndex = 5;
		lblState.Text = "当前进度...";
		cbTransEffect.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		cbTransEffect.AutoSize = true;
		cbTransEffect.Checked = true;
		cbTransEffect.CheckState = CheckState.Checked;
		cbTransEffect.Location = new Point(12, 90);
		cbTransEffect.Name = "cbTransEffect";
		cbTransEffect.Size = new Size(74, 18);
		cbTransEffect.TabIndex = 4;
		cbTransEffect.Text = "转场效果";
		toolTip.SetToolTip(cbTransEffect, "此为实验功能。\r\n此功能可能导致合并进步缓慢且占用大量内存，\r\n也可能导致生成后的视频卡顿、音视频异步。\r\n因此请慎勾。若合并视频数量较少，可以尝试");
		cbTransEffect.UseVisualStyleBackColor = true;
		cbTransEffect.CheckedChanged += cbTransEffect_CheckedChanged;
		lblTransEffect.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		lblTransEffect.AutoSize = true;
		lblTransEffect.Cursor = Cursors.Hand;
		lblTransEffect.Font = new Font("Tahoma", 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
		lblTransEffect.ForeColor = Color.DodgerBlue;
		lblTransEffect.Location = new Point(86, 92);
		lblTransEffect.Name = "lblTransEffect";
		lblTransEffect.Size = new Size(31, 14);
		lblTransEffect.TabIndex = 9;
		lblTransEffect.Tag = "9";
		lblTransEffect.Text = "设置";
		lblTransEffect.Click += lblTransEffect_Click;
		cbRemoveAudio.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		cbRemoveAudio.AutoSize = true;
		cbRemoveAudio.Location = new Point(123, 91);
		cbRemoveAudio.Name = "cbRemoveAudio";
		cbRemoveAudio.Size = new Size(74, 18);
		cbRemoveAudio.TabIndex = 5;
		cbRemoveAudio.Text = "去除音频";
		cbRemoveAudio.UseVisualStyleBackColor = true;
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		CancelButton = btnCancel;
		ClientSize = new Size(423, 122);
		Controls.Add(cbRemoveAudio);
		Controls.Add(lblTransEffect);
		Controls.Add(cbTransEffect);
		Controls.Add(btnStart);
		Controls.Add(btnOpenFolder);
		Controls.Add(btnCancel);
		Controls.Add(pnlSplit);
		Controls.Add(pnlProgress);
		Name = "TransConcatForm";
		Text = "转场重组";
		pnlSplit.ResumeLayout(false);
		pnlSplit.PerformLayout();
		((ISupportInitialize)nudMinScene).EndInit();
		((ISupportInitialize)imgScene).EndInit();
		((ISupportInitialize)nudSceneValue).EndInit();
		pnlProgress.ResumeLayout(false);
		pnlProgress.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// The form is disposed by the using block as soon as the modal loop returns, so only the
	/// result survives.
	/// </summary>
	public static bool ShowTransConcatDialog(IWin32Window owner, MediaFile[] files)
	{
		DialogResult result;
		using (TransConcatForm transConcatForm = new TransConcatForm())
		{
			transConcatForm.mediaFiles = files;
			result = transConcatForm.ShowDialog(owner);
		}
		return result == DialogResult.OK;
	}


	/// <summary>
	/// Each entry holds a scene's start time, its length and, in Label, the .ts file it is cut
	/// into.
	/// </summary>
	private List<LabeledRange> segments = new List<LabeledRange>();

	public TransConcatForm()
	{
		InitializeComponent();
		SymeFen.TransConcat transConcat = AppSettings.GetTransConcat();
		nudSceneValue.WriteValue((decimal)transConcat.SceneThreshold);
		nudMinScene.WriteValue((decimal)transConcat.MinLength);
		cbRandomConcat.Checked = transConcat.RandomConcat;
		cbTransEffect.Checked = transConcat.TransEffect;
		cbRemoveAudio.Checked = transConcat.RemoveAudio;
		// Tag is an int flag where 1 means no work is left, so OnClosing closes without asking. It
		// must start as 0 because OnClosing unboxes it with (int), which would throw on a null
		// Tag.
		btnCancel.Tag = 0;
		pnlSplit.Visible = true;
		pbTotal.Value = progress.Value = 0;
		pnlProgress.Visible = btnOpenFolder.Visible = btnCancel.Visible = false;
	}
	protected override void OnLoad(EventArgs eventArgs)
	{
		base.OnLoad(eventArgs);
		AcceptButton = btnStart;
		// Cancel stays hidden until the job starts, so Start takes its place at the bottom right.
		btnStart.Location = btnCancel.Location;
	}

	protected override void OnClosing(CancelEventArgs cancelEventArgs)
	{
		base.OnClosing(cancelEventArgs);
		// Confirmation is asked only while a job is running, which is while Start is hidden, and
		// before the flag marks it finished.
		if (!btnStart.Visible && (int)btnCancel.Tag != 1 && MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			cancelEventArgs.Cancel = true;
		}
	}

	protected override void OnClosed(EventArgs eventArgs)
	{
		base.OnClosed(eventArgs);
		// Stopping both workers here keeps them from reporting into a closed form.
		if (audioExtractor != null)
		{
			audioExtractor.Stop(true);
		}
		if (ffmpegProcess != null)
		{
			ffmpegProcess.Kill();
		}
		SaveSettings();
	}

	private void cbTransEffect_CheckedChanged(object sender, EventArgs e)
	{
		lblTransEffect.Enabled = cbTransEffect.Checked;
	}

	private void lblTransEffect_Click(object sender, EventArgs e)
	{
		TransEffectForm.ShowTransDialog(this, false);
	}

	private void btnStart_Click(object sender, EventArgs e)
	{
		// Shrinks the window to the progress panel plus a DPI-scaled 75 px strip for the buttons.
		Height = pnlProgress.Top + pnlProgress.Height + DpiHelper.Scale(75);
		cbRemoveAudio.Visible = false;
		lblTransEffect.Visible = false;
		cbTransEffect.Visible = false;
		btnStart.Visible = false;
		pnlSplit.Visible = false;
		btnCancel.Visible = true;
		pnlProgress.Visible = true;
		AcceptButton = btnCancel;
		// Lets the switched layout paint before the first file's duration is read and ffmpeg
		// starts.
		Application.DoEvents();
		SaveSettings();
		DetectScenes(false);
	}

	private void btnOpenFolder_Click(object sender, EventArgs e)
	{
		// After a run outputPath names the final file; otherwise the output folder itself is
		// opened.
		if (File.Exists(outputPath))
		{
			MediaFileHelper.OpenFolderAndSelect(outputPath);
			return;
		}
		Process.Start("explorer", "\"" + AppSettings.GetOutputFolder() + "\"");
	}

	private void SaveSettings()
	{
		SymeFen.TransConcat transConcat = AppSettings.GetTransConcat();
		transConcat.SceneThreshold = (double)nudSceneValue.ReadValue();
		transConcat.MinLength = (double)nudMinScene.ReadValue();
		transConcat.RandomConcat = cbRandomConcat.Checked;
		transConcat.TransEffect = cbTransEffect.Checked;
		transConcat.RemoveAudio = cbRemoveAudio.Checked;
		transConcat.Save();
	}

	private void DetectScenes(bool restart = false)
	{
		string text = mediaFiles[mediaIndex].GetSourcePath();
		SetStatus(string.Format("转场重组[{0}]...", text));
		lblTotal.Text = string.Format("总进度... {0}/{1}", mediaIndex + 1, mediaFiles.Length);
		// The total bar counts the current file as done. For example, the 2nd of 4 files gives
		// (1+1)*100/4 = 50.
		pbTotal.Value = (mediaIndex + 1) * 100 / mediaFiles.Length;
		duration = MediaFileHelper.GetDurationSeconds(text, 0.0);
		segmentIndex = 0;
		segmentCount = 0;
		segments.Clear();
		lblState.Text = "场景检测中...";
		UseWaitCursor = true;
		// The select filter keeps only frames whose scene score exceeds the threshold, and
		// metadata=print writes their pts_time. The comma is escaped inside the filter expression,
		// and the encoded output goes to the null muxer.
		string arguments = string.Format("-hide_banner -i \"{0}\" -vf \"select='gt(scene\\,{1})',metadata=print\" -f null -", text, nudSceneValue.ReadValue());
		string ffmpegPath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
		// A detector still running for an earlier file is killed so that only one process feeds
		// the handlers.
		if (ffmpegProcess != null)
		{
			ffmpegProcess.Kill();
			ffmpegProcess = null;
		}
		ffmpegProcess = new FfmpegProcess(ffmpegPath, arguments, true, "");
		ffmpegProcess.AddOutputHandler(OnDetectOutput);
		ffmpegProcess.AddExitedHandler(OnDetectExited);
		ffmpegProcess.Start();
	}

	private void OnDetectOutput(object sender, DataReceivedEventArgs e)
	{
		Process process = sender as Process;
		if (!process.HasExited && !string.IsNullOrEmpty(e.Data))
		{
			string text = e.Data;
			string pattern = string.Empty;
			if (duration == 0.0)
			{
				pattern = "Duration:\\s+(\\d+:\\d+:\\d+(?:\\.\\d+)?)";
				if (Regex.IsMatch(text, pattern))
				{
					duration = MediaFileHelper.ParseIsoDuration(MediaFileHelper.GetRegexGroupValue(text, pattern, ""));
				}
			}
			if (text.Contains("size=") && text.Contains("time="))
			{
				// The percent is the time already read over the duration, clamped to 0–100. For
				// example, time=00:00:30.00 against 120 s gives 25.
				double percent = -1.0;
				pattern = "size=(?<converted>.+)\\s+time=(?<time>[^\\s]+).*?speed=(?<speed_x>[^x]+)";
				Match match = Regex.Match(text, pattern);
				if (match != null)
				{
					GroupCollection groups = match.Groups;
					string value = groups["time"].Value.Trim();
					double seconds = MediaFileHelper.ParseIsoDuration(value);
					percent = seconds * 100.0 / duration;
					percent = Math.Max(percent, 0.0);
					percent = Math.Min(percent, 100.0);
					HandleJobCallback(TaskState.Analyzing, new NamedValue(string.Empty, percent));
				}
			}
		}
	}

	private void OnDetectExited(object sender, EventArgs e)
	{
		// Detection can end after the form is closed; the controls are no longer usable then.
		if (base.IsDisposed)
		{
			return;
		}
		string text = ffmpegProcess.GetOutput();
		double sceneStart = 0.0;
		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(mediaFiles[mediaIndex].GetSourcePath());
		segmentDirectory = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(segmentDirectory);
		// Each match captures one printed frame's pts_time as a cut point. The (?is) flags let .*?
		// span the lines between frame and pts_time.
		string pattern = "(?is)frame:(?<frame>\\d+).*?pts:(?<pts>\\d+).*?pts_time:(?<end>[^\\s]+)";
		if (MediaFileHelper.IsRegexMatch(text, pattern, true))
		{
			MatchCollection matchCollection = Regex.Matches(text, pattern);
			int sceneNumber = 0;
			foreach (Match match in matchCollection)
			{
				GroupCollection groups = match.Groups;
				double cut = NumberParser.ParseDouble(groups["end"].Value, 0.0);
				// A cut closer than the minimum to the current scene start is skipped, which
				// merges it into the next scene. With a 3 s minimum and cuts at 1.2, 4.0 and 5.5,
				// only 4.0 is taken, and the tail runs from 4.0 to the end.
				if (cut - sceneStart >= (double)nudMinScene.ReadValue())
				{
					outputPath = Path.Combine(segmentDirectory, string.Format("{0}_{1}{2}", fileNameWithoutExtension, sceneNumber, ".ts"));
					segments.Add(new LabeledRange(sceneStart, cut - sceneStart, outputPath));
					sceneStart = cut;
					sceneNumber++;
				}
			}
			// The remainder after the last accepted cut always becomes a segment, however short it
			// is.
			if (sceneStart < duration)
			{
				outputPath = Path.Combine(segmentDirectory, string.Format("{0}_{1}{2}", fileNameWithoutExtension, sceneNumber, ".ts"));
				segments.Add(new LabeledRange(sceneStart, duration - sceneStart, outputPath));
			}
		}
		// With one segment or none there is nothing to rejoin. The folder is dropped and the job
		// goes on to the next file, or reports Completed after the last one.
		if (segments.Count <= 1)
		{
			SetStatus(string.Format("{0}：没有找到符合条件的视频片段，请减小场景分割阈值再试。", mediaFiles[mediaIndex].GetSourcePath()));
			MediaFileHelper.DeleteDirectory(segmentDirectory);
			if (mediaIndex < mediaFiles.Length - 1)
			{
				mediaIndex++;
				DetectScenes(false);
				return;
			}
			HandleJobCallback(TaskState.Completed, null);
			return;
		}
		else
		{
			segmentIndex = 0;
			segmentCount = segments.Count;
			isSplitting = true;
			ProcessSegment();
		}
	}

	private void ProcessSegment()
	{
		LabeledRange range = segments[segmentIndex];
		// Cuts one range into its .ts file; segmentIndex is passed along with the job callback.
		audioExtractor = new AudioExtractor(mediaFiles[mediaIndex].GetSourcePath(), range.Label, range.Minimum, range.Maximum, HandleJobCallback, segmentIndex, true);
		audioExtractor.Start();
	}

	private void ConcatSegments()
	{
		// This can run after the dialog has been closed.
		if (base.IsDisposed)
		{
			return;
		}
		progress.Value = 0;
		// outputPath switches from segment paths to the final output file here.
		outputPath = MediaFileHelper.BuildOutputFilePath(mediaFiles[mediaIndex], false, "");
		List<string> list = new List<string>();
		foreach (LabeledRange current in segments)
		{
			// Empty or missing segment files are left out of the join.
			if (MediaFileHelper.GetFileLength(current.Label) != 0L)
			{
				list.Add(current.Label);
			}
		}
		if (cbRandomConcat.Checked)
		{
			NumberParser.Shuffle<string>(list);
		}
		HandleJobCallback(TaskState.Progressing, new NamedValue(string.Empty, 0.0));
		audioExtractor = new AudioExtractor(list.ToArray(), outputPath, HandleJobCallback, false, false, true);
		audioExtractor.Start();
	}

	/// <summary>
	/// Maps one segment's percent into the whole cutting stage. With 4 segments, index 2 and 50%
	/// done, it gives 2*25 + 50/4 = 62.5.
	/// </summary>
	private double GetOverallProgress(double segmentProgress)
	{
		double num = 100.0 / (double)segmentCount;
		return (double)segmentIndex * num + segmentProgress / (double)segmentCount;
	}

	protected override void OnTaskStateChanged(TaskState state, object data)
	{
		UseWaitCursor = false;
		string text = string.Empty;
		string buttonText = string.Empty;
		double num = 0.0;
		switch (state)
		{
		case TaskState.Idle:
		case TaskState.Stopped:
			break;
		case TaskState.Progressing:
			if (data is NamedValue)
			{
				NamedValue namedValue = (NamedValue)data;
				num = (isSplitting ? GetOverallProgress(namedValue.Value) : namedValue.Value);
				if (isSplitting)
				{
					text = string.Format("处理中({0}/{1})... {2}", segmentIndex + 1, segmentCount, NumberParser.FormatPercent(num));
				}
				else
				{
					text = string.Format("连接中... {0}", NumberParser.FormatPercent(num));
				}
			}
			else
			{
				if (isSplitting)
				{
					num = GetOverallProgress(num);
				}
				// Reports without a value keep the current label text.
				text = lblState.Text;
			}
			SetProgress((int)num);
			break;
		case TaskState.Started:
			if (segmentIndex == 0)
			{
				text = "开始处理...";
				buttonText = "取消";
				btnOpenFolder.Visible = false;
				num = 0.0;
			}
			break;
		case TaskState.Completed:
			// Once the join finishes, segmentIndex still equals segmentCount-1, so this branch
			// does not fire again. The 0 count left after a file with no segments also falls
			// through to the file step.
			if (segmentIndex < segmentCount - 1)
			{
				segmentIndex++;
				ProcessSegment();
			}
			else if (isSplitting)
			{
				isSplitting = false;
				ConcatSegments();
			}
			else
			{
				if (mediaIndex < mediaFiles.Length - 1)
				{
					MediaFileHelper.DeleteDirectory(segmentDirectory);
					mediaIndex++;
					DetectScenes(false);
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
					btnCancel.Tag = 1;
					buttonText = "关闭";
				}
				// Runs once for each file whose join has completed.
				LicenseManager.UpdateUsage();
			}
			break;
		case TaskState.Failed:
			// A failure skips to the next file. On the last file, only Close is offered.
			Trace.WriteLine(string.Format("!!! FlipConcat [{0}] fail: {1}, mediaIndex: {2}", mediaFiles[mediaIndex].GetSourcePath(), data, mediaIndex));
			if (mediaIndex < mediaFiles.Length - 1)
			{
				text = string.Format("处理失败：{0}", data.ToString());
				SetStatus(text);
				mediaIndex++;
				DetectScenes(false);
			}
			else
			{
				num = 0.0;
				btnCancel.Tag = 1;
				buttonText = "关闭";
			}
			break;
		case TaskState.Analyzing:
			if (data is NamedValue)
			{
				NamedValue namedValue2 = (NamedValue)data;
				num = namedValue2.Value;
				text = string.Format("场景检测中... {0}", NumberParser.FormatPercent(num));
			}
			else
			{
				text = lblState.Text;
			}
			break;
		}
		if (!string.IsNullOrEmpty(text))
		{
			lblState.Text = text;
		}
		if (!string.IsNullOrEmpty(buttonText) && btnCancel.Text != buttonText)
		{
			btnCancel.Text = buttonText;
		}
		// Only these two states move the current bar. The cast truncates, so 62.5 shows as 62.
		if (state == TaskState.Analyzing || state == TaskState.Progressing)
		{
			progress.Value = (int)num;
		}
	}
}
