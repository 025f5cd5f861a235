/*
 * A modal dialog that collects guide-bar drawing settings (colours, alphas, position, height,
 * font), stores them through AppSettings, and then runs one AudioExtractor job per media file in
 * turn. ShowGuideBar supplies the file array before the dialog opens. The Start click saves the
 * settings, collapses the form to a progress view and starts the file at currentIndex 0.
 * OnTaskStateChanged moves currentIndex forward on each Completed or Failed result and starts the
 * next file, so only the last file's outcome ends the run. Setting btnCancel.Tag to 1 marks the
 * run finished, which lets the form close without a confirmation prompt.
 */
using SymeFen;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class GuideBarForm : BaseForm
{
    /// <summary>
    /// mediaFiles must be assigned before ShowDialog because the Start handler indexes into it. The
    /// result is true only if the dialog ends with DialogResult.OK, and the using block disposes
    /// the form afterwards.
    /// </summary>
    public static bool ShowGuideBar(IWin32Window owner, MediaFile[] files)
    {
        using (GuideBarForm c = new GuideBarForm())
        {
            c.mediaFiles = files;
            return (c.ShowDialog(owner) == DialogResult.OK);
        }
    }

    /// <summary>
    /// Colours are stored by name, so Color.FromName reverses the Name written in SaveSettings. The
    /// font size is truncated to a whole number before display. Tag 0 marks a run that has not
    /// finished.
    /// </summary>
    public GuideBarForm()
    {
        this.InitializeComponent();
        GuideBar bar = AppSettings.GetGuideBar();
        this.cbForeColor.SetSelectedColor(Color.FromName(bar.ForeColor));
        this.nudForeAlpha.WriteValue((decimal) bar.ForeAlpha);
        // The enum value is used directly as the list index, so the order of cbPosition items must
        // match SubtitlePosition.
        this.cbPosition.SelectedIndex = (int) bar.Position;
        this.cbBackColor.SetSelectedColor(Color.FromName(bar.BackColor));
        this.nudBackAlpha.WriteValue((decimal) bar.BackAlpha);
        this.nudHeight.WriteValue((decimal) bar.Height);
        this.cbFontName.Text = bar.Font.Name;
        this.nudFontSize.WriteValue((decimal) ((int) bar.Font.Size));
        this.cbFontColor.SetSelectedColor(Color.FromName(bar.FontColor));
        this.cbFontAlpha.Checked = bar.FontAlpha;
        this.btnCancel.Tag = 0;
        this.pnlSplit.Visible = true;
        this.progress.Value = 0;
        Button btnOpenFolder = this.btnOpenFolder;
        this.btnCancel.Visible = false;
        btnOpenFolder.Visible = false;
    }

    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        // If the last output file exists, it is selected in Explorer. Otherwise the configured
        // output folder is opened.
        if (File.Exists(this.outputPath))
        {
            MediaFileHelper.OpenFolderAndSelect(this.outputPath);
        }
        else
        {
            System.Diagnostics.Process.Start("explorer", "\"" + AppSettings.GetOutputFolder() + "\"");
        }
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
        // 0x73 (115) is scaled for DPI and shrinks the form to the progress area once the settings
        // panel is hidden. DoEvents repaints that layout before work starts.
        this.Height = DpiHelper.Scale(0x73);
        Panel pnlSplit = this.pnlSplit;
        this.btnStart.Visible = false;
        pnlSplit.Visible = false;
        this.btnCancel.Visible = true;
        base.AcceptButton = this.btnCancel;
        Application.DoEvents();
        this.SaveSettings();
        this.StartCurrentFile();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.toolTip = new ToolTip(this.components);
        this.imgScene = new PictureBox();
        this.cbFontAlpha = new DpiCheckBox();
        this.btnCancel = new Button();
        this.pnlSplit = new Panel();
        this.nudHeight = new WheelNumericUpDown();
        this.lblHeight = new TextLabel();
        this.lblBackAlpha = new TextLabel();
        this.nudBackAlpha = new WheelNumericUpDown();
        this.cbBackColor = new ColorComboBox();
        this.lblBackgroud = new Label();
        this.lblFontColor = new TextLabel();
        this.lblFontName = new TextLabel();
        this.cbFontColor = new ColorComboBox();
        this.nudFontSize = new WheelNumericUpDown();
        this.lblFontSize = new TextLabel();
        this.cbFontName = new FontComboBox();
        this.cbPosition = new ComboBox();
        this.lblPosition = new TextLabel();
        this.lblForeAlpha = new TextLabel();
        this.nudForeAlpha = new WheelNumericUpDown();
        this.cbForeColor = new ColorComboBox();
        this.lblForeColor = new Label();
        this.lblDesc = new Label();
        this.lblState = new Label();
        this.progress = new ProgressBar();
        this.btnStart = new Button();
        this.btnOpenFolder = new Button();
        ((ISupportInitialize) this.imgScene).BeginInit();
        this.pnlSplit.SuspendLayout();
        ((ISupportInitialize) this.nudHeight).BeginInit();
        ((ISupportInitialize) this.nudBackAlpha).BeginInit();
        ((ISupportInitialize) this.nudFontSize).BeginInit();
        ((ISupportInitialize) this.nudForeAlpha).BeginInit();
        base.SuspendLayout();
        this.imgScene.Image = ImageResources.GetHelp();
        this.imgScene.Location = new Point(0x17e, 2);
        this.imgScene.Name = "imgScene";
        this.imgScene.Size = new Size(0x10, 0x10);
        this.imgScene.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgScene.TabIndex = 0x81;
        this.imgScene.TabStop = false;
        this.toolTip.SetToolTip(this.imgScene, "配置文件是与视频文件同名的.txt文件。\r\n若无配置文件，则只显示进度条。\r\n内容格式：[开始时间] 名字。比如：\r\n[00:00] 中英双语\r\n[01:25] 知识讲解\r\n[03:52] 无字幕复习\r\n...\r\n[05:03] 结束");
        this.cbFontAlpha.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbFontAlpha.AutoSize = true;
        this.cbFontAlpha.Checked = true;
        this.cbFontAlpha.CheckState = CheckState.Checked;
        this.cbFontAlpha.Location = new Point(0x158, 0x4c);
        this.cbFontAlpha.Name = "cbFontAlpha";
        this.cbFontAlpha.Size = new Size(50, 0x12);
        this.cbFontAlpha.TabIndex = 9;
        this.cbFontAlpha.Text = "透明";
        this.toolTip.SetToolTip(this.cbFontAlpha, "此项决定文本是否应用背景之透明度设置");
        this.cbFontAlpha.UseVisualStyleBackColor = true;
        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.BackColor = Color.Transparent;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(0x150, 0x76);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(0x4b, 0x17);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.pnlSplit.Controls.Add(this.cbFontAlpha);
        this.pnlSplit.Controls.Add(this.nudHeight);
        this.pnlSplit.Controls.Add(this.lblHeight);
        this.pnlSplit.Controls.Add(this.lblBackAlpha);
        this.pnlSplit.Controls.Add(this.nudBackAlpha);
        this.pnlSplit.Controls.Add(this.cbBackColor);
        this.pnlSplit.Controls.Add(this.lblBackgroud);
        this.pnlSplit.Controls.Add(this.lblFontColor);
        this.pnlSplit.Controls.Add(this.lblFontName);
        this.pnlSplit.Controls.Add(this.cbFontColor);
        this.pnlSplit.Controls.Add(this.nudFontSize);
        this.pnlSplit.Controls.Add(this.lblFontSize);
        this.pnlSplit.Controls.Add(this.cbFontName);
        this.pnlSplit.Controls.Add(this.cbPosition);
        this.pnlSplit.Controls.Add(this.lblPosition);
        this.pnlSplit.Controls.Add(this.lblForeAlpha);
        this.pnlSplit.Controls.Add(this.nudForeAlpha);
        this.pnlSplit.Controls.Add(this.cbForeColor);
        this.pnlSplit.Controls.Add(this.imgScene);
        this.pnlSplit.Controls.Add(this.lblForeColor);
        this.pnlSplit.Controls.Add(this.lblDesc);
        this.pnlSplit.Location = new Point(9, 9);
        this.pnlSplit.Name = "pnlSplit";
        this.pnlSplit.Size = new Size(0x192, 0x62);
        this.pnlSplit.TabIndex = 0;
        this.nudHeight.Location = new Point(290, 0x30);
        NumericUpDown nudHeight = this.nudHeight;
        int[] bits = new int[4];
        bits[0] = 0xc7;
        nudHeight.Maximum = new decimal(bits);
        NumericUpDown numericUpDown2 = this.nudHeight;
        int[] numArray2 = new int[4];
        numArray2[0] = 8;
        numericUpDown2.Minimum = new decimal(numArray2);
        this.nudHeight.Name = "nudHeight";
        this.nudHeight.Size = new Size(0x30, 0x16);
        this.nudHeight.TabIndex = 5;
        WheelNumericUpDown numericUpDown3 = this.nudHeight;
        int[] numArray3 = new int[4];
        numArray3[0] = 0x18;
        numericUpDown3.WriteValue(new decimal(numArray3));
        this.lblHeight.AutoSize = true;
        this.lblHeight.Location = new Point(0xf4, 0x34);
        this.lblHeight.Name = "lblHeight";
        this.lblHeight.Size = new Size(0x2b, 14);
        this.lblHeight.TabIndex = 0x9c;
        this.lblHeight.Text = "高度：";
        this.lblBackAlpha.AutoSize = true;
        this.lblBackAlpha.Location = new Point(0x85, 0x34);
        this.lblBackAlpha.Name = "lblBackAlpha";
        this.lblBackAlpha.Size = new Size(0x2b, 14);
        this.lblBackAlpha.TabIndex = 0x9a;
        this.lblBackAlpha.Text = "透明：";
        this.nudBackAlpha.DecimalPlaces = 2;
        NumericUpDown nudBackAlpha = this.nudBackAlpha;
        int[] numArray4 = new int[4];
        numArray4[0] = 1;
        numArray4[3] = 0x10000;
        nudBackAlpha.Increment = new decimal(numArray4);
        this.nudBackAlpha.Location = new Point(0xb3, 0x30);
        NumericUpDown numericUpDown6 = this.nudBackAlpha;
        int[] numArray5 = new int[4];
        numArray5[0] = 1;
        numericUpDown6.Maximum = new decimal(numArray5);
        this.nudBackAlpha.Name = "nudBackAlpha";
        this.nudBackAlpha.Size = new Size(0x35, 0x16);
        this.nudBackAlpha.TabIndex = 4;
        WheelNumericUpDown numericUpDown7 = this.nudBackAlpha;
        int[] numArray6 = new int[4];
        numArray6[0] = 0x4b;
        numArray6[3] = 0x20000;
        numericUpDown7.WriteValue(new decimal(numArray6));
        this.cbBackColor.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbBackColor.FormattingEnabled = true;
        this.cbBackColor.ItemHeight = 0x10;
        this.cbBackColor.Location = new Point(0x31, 0x30);
        this.cbBackColor.Name = "cbBackColor";
        this.cbBackColor.SetSelectedColor(Color.FromArgb(0, 0, 0, 0));
        this.cbBackColor.Size = new Size(0x48, 0x16);
        this.cbBackColor.TabIndex = 3;
        this.lblBackgroud.AutoSize = true;
        this.lblBackgroud.BackColor = Color.Transparent;
        this.lblBackgroud.Location = new Point(3, 0x34);
        this.lblBackgroud.Name = "lblBackgroud";
        this.lblBackgroud.Size = new Size(0x2b, 14);
        this.lblBackgroud.TabIndex = 0x97;
        this.lblBackgroud.Text = "背景：";
        this.lblFontColor.AutoSize = true;
        this.lblFontColor.Location = new Point(0xf4, 0x4e);
        this.lblFontColor.Name = "lblFontColor";
        this.lblFontColor.Size = new Size(0x2b, 14);
        this.lblFontColor.TabIndex = 150;
        this.lblFontColor.Text = "字色：";
        this.lblFontName.AutoSize = true;
        this.lblFontName.Location = new Point(3, 0x4e);
        this.lblFontName.Name = "lblFontName";
        this.lblFontName.Size = new Size(0x2b, 14);
        this.lblFontName.TabIndex = 0x95;
        this.lblFontName.Text = "字体：";
        this.cbFontColor.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbFontColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbFontColor.FormattingEnabled = true;
        this.cbFontColor.ItemHeight = 0x10;
        this.cbFontColor.Location = new Point(290, 0x4a);
        this.cbFontColor.Name = "cbFontColor";
        this.cbFontColor.SetSelectedColor(Color.FromArgb(0, 0, 0, 0));
        this.cbFontColor.Size = new Size(0x30, 0x16);
        this.cbFontColor.TabIndex = 8;
        this.nudFontSize.Location = new Point(0xb3, 0x4a);
        NumericUpDown nudFontSize = this.nudFontSize;
        int[] numArray7 = new int[4];
        numArray7[0] = 0xc7;
        nudFontSize.Maximum = new decimal(numArray7);
        NumericUpDown numericUpDown9 = this.nudFontSize;
        int[] numArray8 = new int[4];
        numArray8[0] = 8;
        numericUpDown9.Minimum = new decimal(numArray8);
        this.nudFontSize.Name = "nudFontSize";
        this.nudFontSize.Size = new Size(0x35, 0x16);
        this.nudFontSize.TabIndex = 7;
        WheelNumericUpDown numericUpDown10 = this.nudFontSize;
        int[] numArray9 = new int[4];
        numArray9[0] = 0x10;
        numericUpDown10.WriteValue(new decimal(numArray9));
        this.lblFontSize.AutoSize = true;
        this.lblFontSize.Location = new Point(0x85, 0x4e);
        this.lblFontSize.Name = "lblFontSize";
        this.lblFontSize.Size = new Size(0x2b, 14);
        this.lblFontSize.TabIndex = 0x93;
        this.lblFontSize.Text = "字号：";
        this.cbFontName.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbFontName.FormattingEnabled = true;
        this.cbFontName.ItemHeight = 0x10;
        this.cbFontName.Location = new Point(0x31, 0x4a);
        this.cbFontName.Name = "cbFontName";
        this.cbFontName.SetPreviewFonts(true);
        this.cbFontName.Size = new Size(0x48, 0x16);
        this.cbFontName.TabIndex = 6;
        this.cbPosition.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbPosition.FormattingEnabled = true;
        object[] items = new object[] { "底部", "顶部" };
        this.cbPosition.Items.AddRange(items);
        this.cbPosition.Location = new Point(290, 0x16);
        this.cbPosition.Name = "cbPosition";
        this.cbPosition.Size = new Size(0x48, 0x16);
        this.cbPosition.TabIndex = 2;
        this.lblPosition.AutoSize = true;
        this.lblPosition.Location = new Point(0xf4, 0x1a);
        this.lblPosition.Name = "lblPosition";
        this.lblPosition.Size = new Size(0x2b, 14);
        this.lblPosition.TabIndex = 0x86;
        this.lblPosition.Text = "位置：";
        this.lblForeAlpha.AutoSize = true;
        this.lblForeAlpha.Location = new Point(0x85, 0x1a);
        this.lblForeAlpha.Name = "lblForeAlpha";
        this.lblForeAlpha.Size = new Size(0x2b, 14);
        this.lblForeAlpha.TabIndex = 0x84;
        this.lblForeAlpha.Text = "透明：";
        this.nudForeAlpha.DecimalPlaces = 2;
        NumericUpDown nudForeAlpha = this.nudForeAlpha;
        int[] numArray10 = new int[4];
        numArray10[0] = 1;
        numArray10[3] = 0x10000;
        nudForeAlpha.Increment = new decimal(numArray10);
        this.nudForeAlpha.Location = new Point(0xb3, 0x16);
        NumericUpDown numericUpDown12 = this.nudForeAlpha;
        int[] numArray11 = new int[4];
        numArray11[0] = 1;
        numericUpDown12.Maximum = new decimal(numArray11);
        NumericUpDown numericUpDown13 = this.nudForeAlpha;
        int[] numArray12 = new int[4];
        numArray12[0] = 5;
        numArray12[3] = 0x20000;
        numericUpDown13.Minimum = new decimal(numArray12);
        this.nudForeAlpha.Name = "nudForeAlpha";
        this.nudForeAlpha.Size = new Size(0x35, 0x16);
        this.nudForeAlpha.TabIndex = 1;
        WheelNumericUpDown numericUpDown14 = this.nudForeAlpha;
        int[] numArray13 = new int[4];
        numArray13[0] = 5;
        numArray13[3] = 0x10000;
        numericUpDown14.WriteValue(new decimal(numArray13));
        this.cbForeColor.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbForeColor.FormattingEnabled = true;
        this.cbForeColor.ItemHeight = 0x10;
        this.cbForeColor.Location = new Point(0x31, 0x16);
        this.cbForeColor.Name = "cbForeColor";
        this.cbForeColor.SetSelectedColor(Color.FromArgb(0, 0, 0, 0));
        this.cbForeColor.Size = new Size(0x48, 0x16);
        this.cbForeColor.TabIndex = 0;
        this.lblForeColor.AutoSize = true;
        this.lblForeColor.BackColor = Color.Transparent;
        this.lblForeColor.Location = new Point(3, 0x1a);
        this.lblForeColor.Name = "lblForeColor";
        this.lblForeColor.Size = new Size(0x2b, 14);
        this.lblForeColor.TabIndex = 0x6d;
        this.lblForeColor.Text = "颜色：";
        this.lblDesc.AutoSize = true;
        this.lblDesc.BackColor = Color.Transparent;
        this.lblDesc.ForeColor = Color.DodgerBlue;
        this.lblDesc.Location = new Point(3, 3);
        this.lblDesc.Name = "lblDesc";
        this.lblDesc.Size = new Size(0x17b, 14);
        this.lblDesc.TabIndex = 0x69;
        this.lblDesc.Tag = "9";
        this.lblDesc.Text = "在视频上绘制内容进度条，适合学习类视频，配置文件格式参看提示：";
        this.lblState.AutoSize = true;
        this.lblState.BackColor = Color.Transparent;
        this.lblState.Location = new Point(9, 9);
        this.lblState.Name = "lblState";
        this.lblState.Size = new Size(0x43, 14);
        this.lblState.TabIndex = 5;
        this.lblState.Text = "开始处理...";
        this.progress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.progress.Location = new Point(12, 0x1c);
        this.progress.Name = "progress";
        this.progress.Size = new Size(0x18f, 10);
        this.progress.TabIndex = 4;
        this.progress.Value = 50;
        this.btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnStart.BackColor = Color.Transparent;
        this.btnStart.Location = new Point(0x9f, 0x76);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new Size(0x4b, 0x17);
        this.btnStart.TabIndex = 1;
        this.btnStart.Text = "开始";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new EventHandler(this.btnStart_Click);
        this.btnOpenFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOpenFolder.BackColor = Color.Transparent;
        this.btnOpenFolder.Location = new Point(240, 0x76);
        this.btnOpenFolder.Name = "btnOpenFolder";
        this.btnOpenFolder.Size = new Size(90, 0x17);
        this.btnOpenFolder.TabIndex = 2;
        this.btnOpenFolder.Text = "打开文件夹";
        this.btnOpenFolder.UseVisualStyleBackColor = false;
        this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        base.CancelButton = this.btnCancel;
        base.ClientSize = new Size(0x1a7, 0x99);
        base.Controls.Add(this.pnlSplit);
        base.Controls.Add(this.lblState);
        base.Controls.Add(this.progress);
        base.Controls.Add(this.btnStart);
        base.Controls.Add(this.btnOpenFolder);
        base.Controls.Add(this.btnCancel);
        base.Name = "GuideBarForm";
        this.Text = "进度条";
        ((ISupportInitialize) this.imgScene).EndInit();
        this.pnlSplit.ResumeLayout(false);
        this.pnlSplit.PerformLayout();
        ((ISupportInitialize) this.nudHeight).EndInit();
        ((ISupportInitialize) this.nudBackAlpha).EndInit();
        ((ISupportInitialize) this.nudFontSize).EndInit();
        ((ISupportInitialize) this.nudForeAlpha).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Each file carries an equal share of 100, and fileProgress is scaled into the current file's
    /// share. For example, with 4 files, currentIndex 2 and fileProgress 50, the result is 2*25 +
    /// 50/4 = 62.5.
    /// </summary>
    private double GetOverallProgress(double fileProgress)
    {
        double num = 100.0 / ((double) this.mediaFiles.Length);
        return ((((double) this.currentIndex) * num) + (fileProgress / ((double) this.mediaFiles.Length)));
    }

    /// <summary>
    /// A still-running extractor is stopped after the window closes, and the settings are saved a
    /// second time so edits made without starting are kept.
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

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // Confirmation is asked only when Start has been pressed and the run has not finished (Tag
        // not 1). Any answer other than Yes keeps the form open.
        if ((!this.btnStart.Visible && ((int) this.btnCancel.Tag) != 1) && (MessageHelper.ShowMessage(this, "媒体文件正在处理中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
        {
            e.Cancel = true;
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Start and Cancel share one slot. Cancel is hidden until Start is pressed, and then Start
        // is hidden.
        base.AcceptButton = this.btnStart;
        this.btnStart.Location = this.btnCancel.Location;
    }

    private void SaveSettings()
    {
        GuideBar local1 = AppSettings.GetGuideBar();
        local1.ForeColor = this.cbForeColor.GetSelectedColor().Name;
        local1.ForeAlpha = (double) this.nudForeAlpha.ReadValue();
        local1.Position = (SubtitlePosition) this.cbPosition.SelectedIndex;
        local1.BackColor = this.cbBackColor.GetSelectedColor().Name;
        local1.BackAlpha = (double) this.nudBackAlpha.ReadValue();
        local1.Height = (int) this.nudHeight.ReadValue();
        local1.Font = new Font(this.cbFontName.GetFontName(), (float) this.nudFontSize.ReadValue());
        local1.FontColor = this.cbFontColor.GetSelectedColor().Name;
        local1.FontAlpha = this.cbFontAlpha.Checked;
        local1.Save();
    }

    private void StartCurrentFile()
    {
        // The caption and status show the current file, and outputPath is kept for the Open Folder
        // button.
        string s = this.mediaFiles[this.currentIndex].GetSourcePath();
        this.Text = $"进度条 - {s}";
        this.outputPath = MediaFileHelper.BuildOutputFilePath(this.mediaFiles[this.currentIndex], false, "");
        base.SetStatus($"处理中... {this.outputPath}");
        // Any earlier job is stopped before it is replaced, so only one extractor reports back to
        // this form.
        if (this.extractor != null)
        {
            this.extractor.Stop(true);
        }
        this.extractor = new AudioExtractor(s, this.outputPath, new AudioExtractor.JobCallback(this.HandleJobCallback), "guideBar");
        this.extractor.Start();
    }

    protected override void OnTaskStateChanged(TaskState state, object data)
    {
        string format = string.Empty;
        string str2 = string.Empty;
        double val = 0.0;
        switch (state)
        {
            case TaskState.Completed:
                // Only the last file produces the final UI state. Earlier files hand off to the
                // next file, and their result is not shown.
                if (this.currentIndex >= (this.mediaFiles.Length - 1))
                {
                    format = "任务完成";
                    base.SetStatus(format);
                    val = 100.0;
                    base.SetProgress(100);
                    this.progress.Value = 100;
                    this.btnOpenFolder.Visible = true;
                    this.btnOpenFolder.Focus();
                    this.btnCancel.Tag = 1;
                    str2 = "关闭";
                }
                else
                {
                    this.currentIndex++;
                    this.StartCurrentFile();
                }
                break;

            case TaskState.Failed:
                // A failure before the last file is skipped, and processing continues with the
                // next file. Only a failure on the last file shows the error text.
                if (this.currentIndex < (this.mediaFiles.Length - 1))
                {
                    this.currentIndex++;
                    this.StartCurrentFile();
                }
                else
                {
                    format = string.Format("处理失败：{0}", data.ToString());
                    base.SetStatus(format);
                    val = 0.0;
                    this.btnCancel.Tag = 1;
                    str2 = "关闭";
                }
                break;

            case TaskState.Started:
                // The start message and the hidden Open Folder button apply only to the first
                // file. Later starts leave the label as it was.
                if (this.currentIndex == 0)
                {
                    format = "开始处理...";
                    str2 = "取消";
                    this.btnOpenFolder.Visible = false;
                    val = 0.0;
                }
                break;

            case TaskState.Progressing:
                if (data is NamedValue)
                {
                    NamedValue namedValue = (NamedValue) data;
                    val = this.GetOverallProgress(namedValue.Value);
                    format = string.Format("处理中({0}/{1})... {2}", (this.currentIndex + 1), this.mediaFiles.Length, NumberParser.FormatPercent(val));
                }
                else
                {
                    // When no NamedValue arrives, the value used is 0, which gives the point where
                    // the current file's share begins.
                    val = this.GetOverallProgress(val);
                    format = this.lblState.Text;
                }
                base.SetProgress((int) val);
                break;

            case TaskState.Idle:
                format = string.Empty;
                break;

            case TaskState.Stopped:
                break;
        }
        // On the first file an empty format also clears the label. On later files an empty format
        // keeps the previous text.
        if ((this.currentIndex == 0) || !string.IsNullOrEmpty(format))
        {
            this.lblState.Text = format;
        }
        if (!string.IsNullOrEmpty(str2) && (this.btnCancel.Text != str2))
        {
            this.btnCancel.Text = str2;
        }
        if (state == TaskState.Progressing)
        {
            // The value is clamped to Maximum because a per-file value above 100 would push the
            // total past the bar's range and cause an exception.
            this.progress.Value = Math.Min((int)val, this.progress.Maximum);
        }
    }

    private DpiCheckBox cbFontAlpha;
    private ColorComboBox cbForeColor;
    private IContainer components;
    private Button btnCancel;
    private Button btnOpenFolder;
    private Button btnStart;
    private ComboBox cbPosition;
    private FontComboBox cbFontName;
    private ColorComboBox cbBackColor;
    private ColorComboBox cbFontColor;
    private MediaFile[] mediaFiles;
    /// <summary>
    /// These fields are shared between StartCurrentFile, the state handler and the close handlers.
    /// </summary>
    private AudioExtractor extractor; private string outputPath; private int currentIndex; // 任务、输出文件、当前文件序号
    private PictureBox imgScene;
    private TextLabel lblBackAlpha;
    private Label lblBackgroud;
    private TextLabel lblFontColor;
    private TextLabel lblFontName;
    private TextLabel lblFontSize;
    private TextLabel lblForeAlpha;
    private Label lblForeColor;
    private TextLabel lblHeight;
    private Label lblDesc;
    private Label lblState;
    private TextLabel lblPosition;
    private WheelNumericUpDown nudBackAlpha;
    private WheelNumericUpDown nudFontSize;
    private WheelNumericUpDown nudForeAlpha;
    private WheelNumericUpDown nudHeight;
    private Panel pnlSplit;
    private ProgressBar progress;
    private ToolTip toolTip;
}
