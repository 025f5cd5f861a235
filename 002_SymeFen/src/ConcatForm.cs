/*
 * Lets the user choose one .mp4 output path for a list of input files and runs an AudioExtractor
 * job that writes them to it, showing the job's state in the same dialog. ShowConcatDialog passes
 * in the inputs and a suggested path. OnLoad derives the path that is shown, and btnStart_Click
 * swaps the settings controls for the progress controls before StartTask creates the extractor.
 * The OnTaskStateChanged override then drives the label, the bar and the cancel button's text and
 * Tag. That Tag is shared state: 0 until the job completes or fails, then 1, and OnClosing asks
 * for confirmation only while it is not 1.
 */
using SymeFen;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class ConcatForm : BaseForm
{
    /// <summary>
    /// Created only by StartTask, so it stays null if the dialog closes before Start; OnClosed
    /// checks for that.
    /// </summary>
    private AudioExtractor audioExtractor;
    /// <summary>
    /// Holds the caller's suggested path until btnStart_Click replaces it with the final path,
    /// which StartTask, the status text and btnOpenFolder then use.
    /// </summary>
    private string outputFile;
    /// <summary>
    /// Assigned by ShowConcatDialog after construction, so the constructor must not read it;
    /// UpdateOutputPath first uses it from OnLoad.
    /// </summary>
    private string[] inputFiles;
    private IContainer components;
    private Label lblState;
    private ProgressBar progress;
    private Button btnCancel;
    private Button btnOpenFolder;
    private DpiCheckBox cbLossless;
    private Button btnOutput;
    private TextBox txtOutput;
    private Label lblOutput;
    private Button btnStart;
    private DpiCheckBox cbLinkFileName;
    private TextLabel lblTransEffect;
    private DpiCheckBox cbTransEffect;

    /// <summary>
    /// Shows the form modally with the given inputs, disposes it afterwards and returns true only
    /// when the dialog result is OK.
    /// </summary>
    public static bool ShowConcatDialog(IWin32Window owner, string[] files, string outputFile)
    {
        using (ConcatForm form = new ConcatForm())
        {
            form.inputFiles = files;
            form.outputFile = outputFile;
            return (form.ShowDialog(owner) == DialogResult.OK);
        }
    }

    public ConcatForm()
    {
        this.BuildLayout();
        // The Checked assignments below raise the CheckedChanged handlers wired in BuildLayout
        // whenever a value differs from the designer default, so a saved Lossless of true already
        // disables cbTransEffect here.
        Concat concat = AppSettings.GetConcat();
        this.cbLossless.Checked = concat.Lossless;
        this.cbTransEffect.Checked = concat.TransEffect;
        // Called directly because the label's enabled state must also be right when the assignment
        // above raised no event.
        this.cbTransEffect_CheckedChanged(this.cbTransEffect, EventArgs.Empty);
        // The designer default is checked, so this raises UpdateOutputPath only when the saved
        // value is false, and that branch just copies outputFile, which is still null at this
        // point.
        this.cbLinkFileName.Checked = concat.LinkFileName;
        // Tag 0 means the job has not finished, so closing after Start asks first;
        // OnTaskStateChanged sets it to 1.
        this.btnCancel.Tag = 0;
        this.progress.Value = 0;
        // The progress controls stay hidden until btnStart_Click swaps them in for the settings
        // controls that occupy the same area.
        this.lblState.Visible = this.progress.Visible = this.btnOpenFolder.Visible = this.btnCancel.Visible = false;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Runs here rather than in the constructor because inputFiles and outputFile are set only
        // after ShowConcatDialog has created the form.
        this.UpdateOutputPath();
        this.AcceptButton = this.btnStart;
        // Start and Cancel share one slot; btnStart_Click hides Start and shows Cancel, so only
        // one is visible at a time and Enter then triggers Cancel.
        this.btnStart.Location = this.btnCancel.Location;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // A hidden Start button means the job was started; before that the form closes without
        // asking.
        if (!this.btnStart.Visible)
        {
            object tag = this.btnCancel.Tag;
            // Convert covers a Tag that is not a boxed int.
            int num = (tag is int) ? ((int)tag) : Convert.ToInt32(tag);
            // After completion or failure (Tag 1) no prompt appears; otherwise any answer but Yes
            // cancels the close and keeps the form open.
            if ((num != 1) && (MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
            {
                e.Cancel = true;
            }
        }
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        if (this.audioExtractor != null)
        {
            // Reached for every started job, finished or not, because the field is never cleared.
            this.audioExtractor.Stop(true);
        }
        // Settings are saved on every close, including closes before Start.
        this.SaveSettings();
    }

    private void btnOutput_Click(object sender, EventArgs e)
    {
        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Title = "保存视频";
            dialog.Filter = "Mp4文件 (*.mp4)|*.mp4";
            dialog.InitialDirectory = AppSettings.GetOutputFolder();
            dialog.DefaultExt = "mp4";
            dialog.RestoreDirectory = true;
            // The dialog starts from the caller's path, not from the text box, so a name derived
            // by UpdateOutputPath is not offered here.
            dialog.FileName = this.outputFile;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The text box is read-only, so this dialog and UpdateOutputPath are the only ways
                // its path changes; toggling cbLinkFileName later overwrites this choice.
                this.txtOutput.Text = dialog.FileName;
                this.btnStart.Focus();
            }
        }
    }

    private void cbLossless_CheckedChanged(object sender, EventArgs e)
    {
        // Transition effects are unavailable in lossless mode, and the settings link follows
        // through the call below.
        this.cbTransEffect.Enabled = !this.cbLossless.Checked;
        this.cbTransEffect_CheckedChanged(this.cbTransEffect, e);
    }

    private void cbTransEffect_CheckedChanged(object sender, EventArgs e)
    {
        // The settings link is usable only while the effect box is both enabled and checked.
        this.lblTransEffect.Enabled = this.cbTransEffect.Enabled && this.cbTransEffect.Checked;
    }

    private void lblTransEffect_Click(object sender, EventArgs e)
    {
        TransEffectForm.ShowTransDialog(this, true);
    }

    private void cbLinkFileName_CheckedChanged(object sender, EventArgs e)
    {
        this.UpdateOutputPath();
    }

    /// <summary>
    /// With linking off, shows the caller's path; with it on, joins the inputs' base names with
    /// spaces and lets MediaFileHelper.GetUniqueFilePath make the name unique in the output folder.
    /// </summary>
    private void UpdateOutputPath()
    {
        if (!this.cbLinkFileName.Checked)
        {
            this.txtOutput.Text = this.outputFile;
        }
        else
        {
            string path = string.Empty;
            // For inputs C:\v\a.avi and C:\v\b.mov, path grows from empty to "a" to "a b", and "a
            // b" with ".mp4" goes to GetUniqueFilePath; with no inputs the name part stays empty.
            foreach (string str2 in this.inputFiles)
            {
                string str3 = Path.GetFileNameWithoutExtension(str2) + ".mp4";
                // The length is checked before a name is appended; once it exceeds 256 characters
                // this file and every later one are left out, so even the first is dropped only if
                // it alone is too long.
                if (Path.Combine(AppSettings.GetOutputFolder(), string.Format("{0} {1}.mp4", path, str3)).Length > 0x100)
                {
                    break;
                }
                // Trim removes the leading space that the format adds for the first file.
                path = string.Format("{0} {1}", path, Path.GetFileNameWithoutExtension(str2)).Trim();
            }
            this.txtOutput.Text = MediaFileHelper.GetUniqueFilePath(AppSettings.GetOutputFolder(), path, ".mp4");
        }
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
        // Only an empty or blank path is rejected; its validity is not checked.
        if (string.IsNullOrEmpty(this.txtOutput.Text.Trim()))
        {
            MessageHelper.ShowWarning(this, "请先设置合并后的输出文件。");
            this.txtOutput.Focus();
        }
        else
        {
            this.SaveSettings();
            // Hides every settings control and shows the progress controls in their place; the
            // hidden btnStart also tells OnClosing that the job was started.
            this.cbLinkFileName.Visible = false;
            this.lblTransEffect.Visible = false;
            this.cbTransEffect.Visible = false;
            this.cbLossless.Visible = false;
            this.btnStart.Visible = false;
            this.btnOutput.Visible = false;
            this.txtOutput.Visible = false;
            this.lblOutput.Visible = false;
            this.btnCancel.Visible = true;
            this.progress.Visible = true;
            this.lblState.Visible = true;
            this.AcceptButton = this.btnCancel;
            // Lets the form repaint in its new layout before StartTask begins the job.
            Application.DoEvents();
            AppSettings.GetConcat().Lossless = this.cbLossless.Checked;
            this.outputFile = this.txtOutput.Text;
            // A path without an extension gets .mp4 here; the text box keeps the path as it was.
            if (string.IsNullOrEmpty(Path.GetExtension(this.outputFile)))
            {
                this.outputFile = this.outputFile + ".mp4";
            }
            this.StartTask();
        }
    }

    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        // Does nothing when the output file does not exist.
        if (File.Exists(this.outputFile))
        {
            MediaFileHelper.OpenFolderAndSelect(this.outputFile);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Closing runs through OnClosing, which asks for confirmation while the job is unfinished.
        this.Close();
    }

    /// <summary>
    /// Writes the three checkbox states into the shared Concat settings and saves them; called on
    /// Start and again on close.
    /// </summary>
    private void SaveSettings()
    {
        Concat concat = AppSettings.GetConcat();
        concat.Lossless = this.cbLossless.Checked;
        concat.TransEffect = this.cbTransEffect.Checked;
        concat.LinkFileName = this.cbLinkFileName.Checked;
        concat.Save();
    }

    private void StartTask()
    {
        // Must run after btnStart_Click has finalised outputFile, since the path is fixed when the
        // extractor is constructed.
        this.audioExtractor = new AudioExtractor(this.inputFiles, this.outputFile, new AudioExtractor.JobCallback(this.HandleJobCallback), false, false, false);
        this.audioExtractor.Start();
    }

    /// <summary>
    /// Every call ends by writing the status label and the bar from the locals below, so Stopped,
    /// Idle and unmatched states clear the label and reset the bar to 0.
    /// </summary>
    protected override void OnTaskStateChanged(TaskState state, object data)
    {
        string text = string.Empty;
        string str2 = string.Empty;
        double num = 0.0;
        switch (state)
        {
            case TaskState.Started:
                // The wording depends on whether the bar has already moved, so a Started state
                // that arrives after progress shows the second message.
                text = (this.progress.Value == 0) ? "开始处理..." : "开始合并...";
                this.SetStatus(text + " " + this.outputFile);
                str2 = "取消";
                this.btnOpenFolder.Visible = false;
                num = 0.0;
                break;

            case TaskState.Stopped:
                break;

            case TaskState.Progressing:
                // NamedValue.Value is used as a percentage; values outside the bar's 0 to 100
                // range make the assignment at the end throw.
                if (data is NamedValue)
                {
                    NamedValue value = (NamedValue)data;
                    num = value.Value;
                    text = string.Format("合并中... {0}", NumberParser.FormatPercent(num));
                }
                else
                {
                    text = "合并中...";
                }
                this.SetProgress((int)num);
                break;

            case TaskState.Idle:
                text = string.Empty;
                break;

            case TaskState.Completed:
                text = "任务完成";
                this.SetStatus(text);
                num = 100.0;
                this.SetProgress(100);
                this.btnOpenFolder.Visible = true;
                // Tag 1 lets the form close without the prompt; the Failed case below sets the
                // same value.
                this.btnCancel.Tag = 1;
                str2 = "关闭";
                LicenseManager.UpdateUsage();
                break;

            case TaskState.Failed:
                text = string.Format("处理失败：{0}", data);
                this.SetStatus(text);
                num = 0.0;
                this.btnCancel.Tag = 1;
                str2 = "关闭";
                break;

            default:
                // ItemProgressing with a NamedValue shows the item's label and uses its Value for
                // the bar; any other state leaves the label empty and the bar at 0.
                if ((state == TaskState.ItemProgressing) && (data is NamedValue))
                {
                    NamedValue itemValue = (NamedValue)data;
                    num = itemValue.Value;
                    text = string.Format("处理中... {0}", itemValue.Label);
                }
                break;
        }
        this.lblState.Text = text;
        // The button text changes only for Started, Completed and Failed, the three states that
        // set str2.
        if (!string.IsNullOrEmpty(str2) && (this.btnCancel.Text != str2))
        {
            this.btnCancel.Text = str2;
        }
        this.progress.Value = (int)num;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out two overlapping groups, the output and settings controls and the state label with
    /// the bar, which works because only one group is visible at a time.
    /// </summary>
    private void BuildLayout()
    {
        this.btnStart = new Button();
        this.lblOutput = new Label();
        this.btnOutput = new Button();
        this.txtOutput = new TextBox();
        this.cbLossless = new DpiCheckBox();
        this.btnOpenFolder = new Button();
        this.btnCancel = new Button();
        this.lblState = new Label();
        this.progress = new ProgressBar();
        this.cbLinkFileName = new DpiCheckBox();
        this.lblTransEffect = new TextLabel();
        this.cbTransEffect = new DpiCheckBox();
        base.SuspendLayout();
        this.btnStart.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnStart.BackColor = Color.Transparent;
        this.btnStart.Location = new Point(0x9f, 0x33);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new Size(0x4b, 0x17);
        this.btnStart.TabIndex = 5;
        this.btnStart.Text = "开始";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new EventHandler(this.btnStart_Click);
        this.lblOutput.AutoSize = true;
        this.lblOutput.BackColor = Color.Transparent;
        this.lblOutput.Location = new Point(9, 20);
        this.lblOutput.Name = "lblOutput";
        this.lblOutput.Size = new Size(0x43, 14);
        this.lblOutput.TabIndex = 10;
        this.lblOutput.Text = "输出视频：";
        this.btnOutput.Location = new Point(0x17e, 0x10);
        this.btnOutput.Name = "btnOutput";
        this.btnOutput.Size = new Size(0x1d, 0x17);
        this.btnOutput.TabIndex = 1;
        this.btnOutput.Text = "...";
        this.btnOutput.UseVisualStyleBackColor = true;
        this.btnOutput.Click += new EventHandler(this.btnOutput_Click);
        this.txtOutput.BackColor = SystemColors.Window;
        this.txtOutput.Location = new Point(0x4f, 0x10);
        this.txtOutput.Name = "txtOutput";
        this.txtOutput.ReadOnly = true;
        this.txtOutput.Size = new Size(0x129, 0x16);
        this.txtOutput.TabIndex = 0;
        this.cbLossless.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.cbLossless.AutoSize = true;
        this.cbLossless.Location = new Point(12, 0x36);
        this.cbLossless.Name = "cbLossless";
        this.cbLossless.Size = new Size(0x4a, 0x12);
        this.cbLossless.TabIndex = 2;
        this.cbLossless.Text = "无损合并";
        this.cbLossless.UseVisualStyleBackColor = true;
        this.cbLossless.CheckedChanged += new EventHandler(this.cbLossless_CheckedChanged);
        this.btnOpenFolder.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnOpenFolder.BackColor = Color.Transparent;
        this.btnOpenFolder.Location = new Point(240, 0x33);
        this.btnOpenFolder.Name = "btnOpenFolder";
        this.btnOpenFolder.Size = new Size(90, 0x17);
        this.btnOpenFolder.TabIndex = 6;
        this.btnOpenFolder.Text = "打开文件夹";
        this.btnOpenFolder.UseVisualStyleBackColor = false;
        this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
        this.btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.btnCancel.BackColor = Color.Transparent;
        this.btnCancel.Location = new Point(0x150, 0x33);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(0x4b, 0x17);
        this.btnCancel.TabIndex = 7;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        this.lblState.AutoSize = true;
        this.lblState.BackColor = Color.Transparent;
        this.lblState.Location = new Point(9, 9);
        this.lblState.Name = "lblState";
        this.lblState.Size = new Size(0x43, 14);
        this.lblState.TabIndex = 3;
        this.lblState.Text = "开始处理...";
        this.progress.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.progress.Location = new Point(12, 0x1c);
        this.progress.Name = "progress";
        this.progress.Size = new Size(0x18f, 10);
        this.progress.TabIndex = 2;
        // The design-time value 50 is replaced by 0 in the constructor.
        this.progress.Value = 50;
        this.cbLinkFileName.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.cbLinkFileName.AutoSize = true;
        this.cbLinkFileName.Checked = true;
        this.cbLinkFileName.CheckState = CheckState.Checked;
        this.cbLinkFileName.Location = new Point(0xc5, 0x36);
        this.cbLinkFileName.Name = "cbLinkFileName";
        this.cbLinkFileName.Size = new Size(0x56, 0x12);
        this.cbLinkFileName.TabIndex = 4;
        this.cbLinkFileName.Text = "连接文件名";
        this.cbLinkFileName.UseVisualStyleBackColor = true;
        this.cbLinkFileName.CheckedChanged += new EventHandler(this.cbLinkFileName_CheckedChanged);
        this.lblTransEffect.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.lblTransEffect.AutoSize = true;
        this.lblTransEffect.Cursor = Cursors.Hand;
        this.lblTransEffect.Font = new Font("Tahoma", 9f, FontStyle.Underline, GraphicsUnit.Point, 0x86);
        this.lblTransEffect.ForeColor = Color.DodgerBlue;
        this.lblTransEffect.Location = new Point(160, 0x37);
        this.lblTransEffect.Name = "lblTransEffect";
        this.lblTransEffect.Size = new Size(0x1f, 14);
        this.lblTransEffect.TabIndex = 0x7b;
        this.lblTransEffect.Tag = "9";
        this.lblTransEffect.Text = "设置";
        this.lblTransEffect.Click += new EventHandler(this.lblTransEffect_Click);
        this.cbTransEffect.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.cbTransEffect.AutoSize = true;
        this.cbTransEffect.Location = new Point(0x56, 0x36);
        this.cbTransEffect.Name = "cbTransEffect";
        this.cbTransEffect.Size = new Size(0x4a, 0x12);
        this.cbTransEffect.TabIndex = 3;
        this.cbTransEffect.Text = "转场效果";
        this.cbTransEffect.UseVisualStyleBackColor = true;
        this.cbTransEffect.CheckedChanged += new EventHandler(this.cbTransEffect_CheckedChanged);
        // Scales the layout by screen DPI relative to the 96 DPI it was laid out at.
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        base.ClientSize = new Size(0x1a7, 0x56);
        base.Controls.Add(this.lblTransEffect);
        base.Controls.Add(this.cbTransEffect);
        base.Controls.Add(this.cbLinkFileName);
        base.Controls.Add(this.btnStart);
        base.Controls.Add(this.lblOutput);
        base.Controls.Add(this.btnOutput);
        base.Controls.Add(this.txtOutput);
        base.Controls.Add(this.cbLossless);
        base.Controls.Add(this.btnOpenFolder);
        base.Controls.Add(this.btnCancel);
        base.Controls.Add(this.lblState);
        base.Controls.Add(this.progress);
        base.Name = "ConcatForm";
        this.Text = "视频合并";
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
