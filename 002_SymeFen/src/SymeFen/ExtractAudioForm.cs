/*
 * Shows a modal dialog that extracts every audio stream of a set of media files, one stream at a
 * time, into the configured output folder. ShowExtractDialog assigns mediaFiles before the form is
 * shown, OnLoad counts the streams, and the Start button saves the chosen format and bitrate and
 * launches the first job through StartNextExtraction. Task-state notifications arriving in
 * OnTaskStateChanged advance the shared currentFileIndex and streamIndex cursors and start the
 * next job, until the last stream completes or the last file fails. completedCount and totalCount
 * together turn per-stream progress into one overall percentage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace SymeFen
{
    public class ExtractAudioForm : BaseForm
    {
        /// <summary>
        /// The single running job; it is replaced for every stream and stopped again when the
        /// dialog closes.
        /// </summary>
        private AudioExtractor extractor;
        private string outputFilePath;
        /// <summary>
        /// Position in mediaFiles of the file being processed; it only moves forward.
        /// </summary>
        private int currentFileIndex;
        MediaFile[] mediaFiles;
        MediaFile currentFile;
        /// <summary>
        /// Position within currentFile.AudioStreams, reset to 0 whenever processing moves to the
        /// next file.
        /// </summary>
        int streamIndex = 0;
        /// <summary>
        /// Number of streams reported Completed across all files; failed streams are not counted.
        /// </summary>
        int completedCount = 0;
        /// <summary>
        /// Sum of AudioStreams.Count over all files, filled in OnLoad and used as the divisor for
        /// overall progress.
        /// </summary>
        int totalCount = 0;
        System.ComponentModel.IContainer components;
        Label lblState;
        ProgressBar progress;
        Button btnCancel;
        Button btnOpenFolder;
        Button btnStart;
        Label lblFormat;
        DpiRadioButton rbMp3;
        DpiRadioButton rbM4a;
        DpiRadioButton rbWav;
        Label lblBitrate;
        ComboBox cbBitrate;
        DpiRadioButton rbDefault;
        
        /// <summary>
        /// Returns true only when the dialog closes with DialogResult.OK, which is set on btnCancel
        /// once the last stream has completed; closing earlier or after a final failure returns
        /// false.
        /// </summary>
        public static bool ShowExtractDialog(IWin32Window owner, MediaFile[] files)
        {
            using (ExtractAudioForm extractAudioForm = new ExtractAudioForm())
            {
                extractAudioForm.mediaFiles = files;
                return extractAudioForm.ShowDialog(owner) == DialogResult.OK;
            }
        }
        /// <summary>
        /// The four assignments leave checked only the radio button matching the saved format. The
        /// explicit handler call syncs bitrate visibility even when no Checked value changed, for
        /// example when Default stays checked. Tag 0 on btnCancel marks the run as not finished,
        /// and the progress controls stay hidden until Start is pressed.
        /// </summary>
        public ExtractAudioForm()
        {
            this.InitializeComponent_1();
            AudioFormat audioFormat = AppSettings.GetAudioFormat();
            this.rbDefault.Checked = (audioFormat == AudioFormat.Default);
            this.rbMp3.Checked = audioFormat == AudioFormat.Mp3;
            this.rbM4a.Checked = audioFormat == AudioFormat.M4a;
            this.rbWav.Checked = audioFormat == AudioFormat.Wav;
            rbDefault_CheckedChanged(rbDefault, EventArgs.Empty);
            cbBitrate.Text = AppSettings.GetAudioBitrate();
            this.btnCancel.Tag = 0;
            this.progress.Value = 0;
            Label label = this.lblState;
            ProgressBar progressBar = this.progress;
            Button button = this.btnOpenFolder;
            this.btnCancel.Visible = false;
            button.Visible = false;
            progressBar.Visible = false;
            label.Visible = false;
        }
        /// <summary>
        /// totalCount is computed here, so mediaFiles must already be assigned when the form loads.
        /// btnStart takes the hidden Cancel button's place until extraction begins.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (MediaFile current in this.mediaFiles)
            {
                this.totalCount += current.AudioStreams.Count;
            }
            this.AcceptButton = this.btnStart;
            this.btnStart.Location = this.btnCancel.Location;
        }
        /// <summary>
        /// A visible Start button means nothing has started, so the form closes freely. Tag 1 marks
        /// a finished or failed run. Otherwise the user is asked to confirm, and any answer other
        /// than Yes keeps the form open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (this.btnStart.Visible)
            {
                return;
            }
            if ((int)this.btnCancel.Tag != 1 && MessageHelper.ShowMessage(this, "音频文件正在抽取中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Stops whatever extractor exists, finished or not, and saves the format and bitrate
        /// choices again.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.extractor != null)
            {
                this.extractor.Stop(true);
            }
            this.SaveSettings();
        }
        /// <summary>
        /// Shared CheckedChanged handler for all four format buttons: the bitrate controls are
        /// hidden only when Wav is selected.
        /// </summary>
        void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            this.lblBitrate.Visible = (this.cbBitrate.Visible = !this.rbWav.Checked);
        }
        /// <summary>
        /// Settings are saved before the first job because StartNextExtraction reads the audio
        /// format from AppSettings, not from the radio buttons. DoEvents lets the swapped layout
        /// repaint before work starts on the UI thread.
        /// </summary>
        void btnStart_Click(object sender, EventArgs e)
        {
            this.lblFormat.Visible = (this.rbDefault.Visible = (this.rbMp3.Visible = (this.rbM4a.Visible = (this.rbWav.Visible = (this.lblBitrate.Visible = (this.cbBitrate.Visible = (this.btnStart.Visible = false)))))));
            this.lblState.Visible = (this.progress.Visible = (this.btnCancel.Visible = true));
            this.AcceptButton = this.btnCancel;
            Application.DoEvents();
            this.SaveSettings();
            this.StartNextExtraction();
        }
        /// <summary>
        /// Opens Explorer on the base output folder, not on a per-file subfolder. The path is
        /// quoted so folders with spaces reach Explorer as one argument.
        /// </summary>
        void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(AppSettings.GetOutputFolder()))
            {
                Process.Start("explorer", "\"" + AppSettings.GetOutputFolder() + "\"");
            }
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The final else branch stores Wav whenever none of the other three buttons is checked.
        /// </summary>
        void SaveSettings()
        {
            if (this.rbDefault.Checked)
            {
                AppSettings.SetAudioFormat(AudioFormat.Default);
            }
            else if (this.rbMp3.Checked)
            {
                AppSettings.SetAudioFormat(AudioFormat.Mp3);
            }
            else if (this.rbM4a.Checked)
            {
                AppSettings.SetAudioFormat(AudioFormat.M4a);
            }
            else
            {
                AppSettings.SetAudioFormat(AudioFormat.Wav);
            }
            AppSettings.SetAudioBitrate(this.cbBitrate.Text);
        }
        /// <summary>
        /// Builds the output path for the stream at currentFileIndex and streamIndex, then starts a
        /// new extractor for it.
        /// </summary>
        void StartNextExtraction()
        {
            this.currentFile = this.mediaFiles[this.currentFileIndex];
            StreamInfo streamInfo = this.currentFile.AudioStreams[this.streamIndex];
            string sourcePath = this.currentFile.GetSourcePath();
            base.Text = string.Format("音频抽取 - {0}", sourcePath);
            string outputFolder = AppSettings.GetOutputFolder();
            // A per-file subfolder is used only when the separate-folder setting is on and the
            // file supplies a non-empty output path.
            if (AppSettings.GetSeparateFolder() && !string.IsNullOrEmpty(this.currentFile.GetOutputPath()))
            {
                outputFolder = Path.Combine(outputFolder, this.currentFile.GetOutputPath());
            }
            string baseName = Path.GetFileNameWithoutExtension(sourcePath);
            // Files with several audio streams get a suffix so their outputs do not collide. For
            // "movie.mkv", the second stream without a title becomes "movie_2". A title such as
            // "Eng/Dir" has invalid file-name characters replaced and becomes "movie_Eng/Dir" with
            // the slash turned into an underscore, "movie_Eng_Dir".
            if (this.currentFile.AudioStreams.Count > 1)
            {
                string format = "{0}_{1}";
                string name = baseName;
                string suffix;
                if (string.IsNullOrEmpty(streamInfo.Title))
                {
                    int number = this.streamIndex + 1;
                    suffix = number.ToString();
                }
                else
                {
                    suffix = streamInfo.Title;
                    foreach (char c in Path.GetInvalidFileNameChars())
                    {
                        suffix = suffix.Replace(c, '_');
                    }
                }
                baseName = string.Format(format, name, suffix);
            }
            // With the Default format the stream's own Format string is the extension. Otherwise
            // the enum name is lowercased, so Mp3 gives "mp3".
            string extension = (AppSettings.GetAudioFormat() == AudioFormat.Default) ? streamInfo.Format : AppSettings.GetAudioFormat().ToString().ToLower();
            // The plain path, possibly overwriting an existing file, is used when overwriting is
            // enabled and the output folder does not start with the source path, or when the
            // folder does not exist yet. Every other case asks MediaFileHelper for a unique name.
            if ((AppSettings.GetOverwriteExisting() && !outputFolder.StartsWith(sourcePath)) || !Directory.Exists(outputFolder))
            {
                this.outputFilePath = Path.Combine(outputFolder, baseName + "." + extension);
            }
            else
            {
                this.outputFilePath = MediaFileHelper.GetUniqueFilePath(outputFolder, baseName, extension);
            }
            this.SetStatus(string.Format("抽取中... {0}", this.outputFilePath));
            // Any previous job is stopped before its reference is replaced.
            if (this.extractor != null)
            {
                this.extractor.Stop(true);
            }
            // streamInfo.Index, the stream's own index, is passed here, not the position
            // streamIndex.
            this.extractor = new AudioExtractor(sourcePath, this.outputFilePath, streamInfo.Index, new AudioExtractor.JobCallback(this.HandleJobCallback), "extractAudio");
            this.extractor.Start();
        }
        
        /// <summary>
        /// Each stream is worth 100/totalCount percent, and fileProgress (0 to 100 for the current
        /// stream) is scaled by the same share. For example, with 4 streams, 1 completed and the
        /// current one at 50, the result is 1 × 25 + 50 / 4 = 37.5.
        /// </summary>
        double GetOverallProgress(double fileProgress)
        {
            double num = 100.0 / (double)this.totalCount;
            return (double)this.completedCount * num + fileProgress / (double)this.totalCount;
        }
        /// <summary>
        /// state starts as the current label text and buttonText as empty. An empty buttonText
        /// leaves the button caption untouched.
        /// </summary>
        protected override void OnTaskStateChanged(TaskState taskState, object data)
        {
            string state = this.lblState.Text;
            string buttonText = string.Empty;
            double percent = 0.0;
            switch (taskState)
            {
                case TaskState.Started:
                    // Only the first file's start resets the label and button. Later starts keep
                    // the running progress text.
                    if (this.currentFileIndex == 0)
                    {
                        state = "开始抽取...";
                        buttonText = "取消";
                        this.btnOpenFolder.Visible = false;
                        percent = 0.0;
                    }
                    break;
                case TaskState.Stopped:
                    break;
                case TaskState.Progressing:
                    // NamedValue.Value is the current stream's percentage. The counter shows the
                    // 1-based file number out of the file count, not the stream count.
                    if (data is NamedValue)
                    {
                        NamedValue value = (NamedValue)data;
                        percent = this.GetOverallProgress(value.Value);
                        state = string.Format("抽取中({0}/{1})... {2}", this.currentFileIndex + 1, this.mediaFiles.Length, NumberParser.FormatPercent(percent));
                    }
                    else
                    {
                        // Without a value, only the completed streams' share is shown.
                        percent = this.GetOverallProgress(percent);
                        state = this.lblState.Text;
                    }
                    this.SetProgress((int)percent);
                    break;
                case TaskState.Completed:
                    // The count is raised before choosing what runs next, so the following job's
                    // progress starts from the updated base.
                    this.completedCount++;
                    // Remaining streams of the same file run first, then the first stream of the
                    // next file, and only after the last stream of the last file is the run
                    // finished.
                    if (this.streamIndex < this.currentFile.AudioStreams.Count - 1)
                    {
                        this.streamIndex++;
                        this.StartNextExtraction();
                    }
                    else if (this.currentFileIndex < this.mediaFiles.Length - 1)
                    {
                        this.currentFileIndex++;
                        this.streamIndex = 0;
                        this.StartNextExtraction();
                    }
                    else
                    {
                        state = "任务完成";
                        this.SetStatus(state);
                        percent = 100.0;
                        this.SetProgress(100);
                        this.progress.Value = 100;
                        this.btnOpenFolder.Visible = true;
                        this.btnOpenFolder.Focus();
                        // Tag 1 lets OnClosing skip the confirmation prompt. DialogResult.OK on
                        // the button makes ShowExtractDialog return true when the user closes with
                        // it.
                        this.btnCancel.Tag = 1;
                        this.btnCancel.DialogResult = DialogResult.OK;
                        buttonText = "关闭";
                    }
                    break;
                case TaskState.Failed:
                    // A failure skips the rest of the current file's streams and moves on to the
                    // next file without counting anything as completed. Only a failure on the last
                    // file ends the run, showing the failure data.
                    if (this.currentFileIndex < this.mediaFiles.Length - 1)
                    {
                        this.currentFileIndex++;
                        this.streamIndex = 0;
                        this.StartNextExtraction();
                    }
                    else
                    {
                        state = string.Format("处理失败：{0}", data.ToString());
                        this.SetStatus(state);
                        percent = 0.0;
                        this.btnCancel.Tag = 1;
                        buttonText = "关闭";
                    }
                    break;
            }
            // The label is always written for the first file. For later files it changes only when
            // state is non-empty.
            if (this.currentFileIndex == 0 || !string.IsNullOrEmpty(state))
            {
                this.lblState.Text = state;
            }
            if (!string.IsNullOrEmpty(buttonText) && this.btnCancel.Text != buttonText)
            {
                this.btnCancel.Text = buttonText;
            }
            // The bar is updated here only while progressing, clamped to its Maximum. The
            // completion branch sets 100 itself.
            if (taskState == TaskState.Progressing)
            {
                this.progress.Value = Math.Min((int)percent, this.progress.Maximum);
            }
        }
        /// <summary>
        /// Disposes the components container only when disposing managed resources, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out every control. The constructor later resets the progress value and
        /// hides the progress controls, so the values set here are not what the user first sees.
        /// </summary>
        void InitializeComponent_1()
        {
            this.lblState = new Label();
            this.progress = new ProgressBar();
            this.btnCancel = new Button();
            this.btnOpenFolder = new Button();
            this.btnStart = new Button();
            this.lblFormat = new Label();
            this.rbMp3 = new DpiRadioButton();
            this.rbM4a = new DpiRadioButton();
            this.rbWav = new DpiRadioButton();
            this.lblBitrate = new Label();
            this.cbBitrate = new ComboBox();
            this.rbDefault = new DpiRadioButton();
            base.SuspendLayout();
            this.lblState.AutoSize = true;
            this.lblState.BackColor = Color.Transparent;
            this.lblState.Location = new Point(9, 9);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(67, 14);
            this.lblState.TabIndex = 3;
            this.lblState.Text = "开始处理...";
            this.progress.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.progress.Location = new Point(12, 28);
            this.progress.Name = "progress";
            this.progress.Size = new Size(399, 10);
            this.progress.TabIndex = 2;
            this.progress.Value = 50;
            this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Location = new Point(336, 51);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOpenFolder.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnOpenFolder.BackColor = Color.Transparent;
            this.btnOpenFolder.Location = new Point(240, 51);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new Size(90, 23);
            this.btnOpenFolder.TabIndex = 6;
            this.btnOpenFolder.Text = "打开文件夹";
            this.btnOpenFolder.UseVisualStyleBackColor = false;
            this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
            this.btnStart.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnStart.BackColor = Color.Transparent;
            this.btnStart.Location = new Point(159, 51);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(75, 23);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.lblFormat.AutoSize = true;
            this.lblFormat.BackColor = Color.Transparent;
            this.lblFormat.Location = new Point(9, 18);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(67, 14);
            this.lblFormat.TabIndex = 16;
            this.lblFormat.Text = "声音格式：";
            this.rbMp3.AutoSize = true;
            this.rbMp3.Location = new Point(137, 16);
            this.rbMp3.Name = "rbMp3";
            this.rbMp3.Size = new Size(48, 18);
            this.rbMp3.TabIndex = 1;
            this.rbMp3.Text = "Mp3";
            this.rbMp3.UseVisualStyleBackColor = true;
            // All four format radio buttons share rbDefault_CheckedChanged, so selecting any of
            // them re-evaluates bitrate visibility.
            this.rbMp3.CheckedChanged += new EventHandler(this.rbDefault_CheckedChanged);
            this.rbM4a.AutoSize = true;
            this.rbM4a.Location = new Point(191, 16);
            this.rbM4a.Name = "rbM4a";
            this.rbM4a.Size = new Size(47, 18);
            this.rbM4a.TabIndex = 2;
            this.rbM4a.Text = "M4a";
            this.rbM4a.UseVisualStyleBackColor = true;
            this.rbM4a.CheckedChanged += new EventHandler(this.rbDefault_CheckedChanged);
            this.rbWav.AutoSize = true;
            this.rbWav.Location = new Point(244, 16);
            this.rbWav.Name = "rbWav";
            this.rbWav.Size = new Size(49, 18);
            this.rbWav.TabIndex = 3;
            this.rbWav.Text = "Wav";
            this.rbWav.UseVisualStyleBackColor = true;
            this.rbWav.CheckedChanged += new EventHandler(this.rbDefault_CheckedChanged);
            this.lblBitrate.AutoSize = true;
            this.lblBitrate.BackColor = Color.Transparent;
            this.lblBitrate.Location = new Point(21, 43);
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Size = new Size(55, 14);
            this.lblBitrate.TabIndex = 17;
            this.lblBitrate.Text = "比特率：";
            // DropDownList restricts the bitrate to the listed items. The first item is the
            // default option, and the text of the chosen item is what SaveSettings stores.
            this.cbBitrate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBitrate.Items.AddRange(new object[]
            {
                "默认",
                "320k",
                "256k",
                "192k",
                "128k",
                "96k",
                "48k",
                "32k"
            });
            this.cbBitrate.Location = new Point(82, 40);
            this.cbBitrate.Name = "cbBitrate";
            this.cbBitrate.Size = new Size(60, 22);
            this.cbBitrate.TabIndex = 4;
            this.rbDefault.AutoSize = true;
            this.rbDefault.Checked = true;
            this.rbDefault.Location = new Point(82, 16);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new Size(49, 18);
            this.rbDefault.TabIndex = 0;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "默认";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new EventHandler(this.rbDefault_CheckedChanged);
            // Dpi scaling with a 96 baseline lets the layout coordinates grow with the screen DPI.
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(423, 86);
            base.Controls.Add(this.rbDefault);
            base.Controls.Add(this.cbBitrate);
            base.Controls.Add(this.lblBitrate);
            base.Controls.Add(this.rbWav);
            base.Controls.Add(this.rbM4a);
            base.Controls.Add(this.rbMp3);
            base.Controls.Add(this.lblFormat);
            base.Controls.Add(this.btnStart);
            base.Controls.Add(this.btnOpenFolder);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.lblState);
            base.Controls.Add(this.progress);
            base.Name = "ExtractAudioForm";
            this.Text = "音频抽取";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
