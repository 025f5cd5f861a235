/*
 * Shows a dialog that grabs one cover image per video with ffmpeg, using a rule picked on the
 * form: a second, a frame number, a percent position or a random frame, with an option to snap to
 * keyframes. The settings are loaded from AppSettings.GetCover in the constructor and written back
 * by SaveSettings on start and on close. BuildArguments turns the controls into an ffmpeg command
 * line, and BuildTextFilter adds drawtext filters when the file name is embedded. StartCapture and
 * CaptureNext then run the videos one at a time: each ffmpeg exit posts the next step back to the
 * UI thread. The shared fields processIndex and outputPath track which video is being done and
 * where its image goes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// 视频封面生成
/// </summary>
public partial class CoverForm : BaseForm
{
    #region ==========变量==========
    //视频列表
    private MediaFile[] videos;
    #endregion

    #region ==========静态方法==========
    /// <summary>
    /// 视频封面生成
    /// </summary>
    public static bool ShowCoverDialog(IWin32Window owner, MediaFile[] videos)
    {
        using (CoverForm coverForm = new CoverForm(videos))
        {
            // The form is disposed as soon as the dialog returns, so only the DialogResult is
            // handed back.
            return coverForm.ShowDialog(owner) == DialogResult.OK;
        }
    }
    #endregion

    #region ==========构造方法==========
    /// <summary>
    /// 视频封面生成
    /// </summary>
    public CoverForm(MediaFile[] videos)
    {
        InitializeComponent();

        this.videos = videos;

        //读取截取规则
        SymeFen.Cover cover = AppSettings.GetCover();
        // Only the radio button that matches the saved type is checked, so the group keeps a
        // single selection.
        rbTime.Checked = cover.Type == SymeFen.CoverType.Time;
        rbFrames.Checked = cover.Type == SymeFen.CoverType.Frame;
        rbPosition.Checked = cover.Type == SymeFen.CoverType.Position;
        rbRandom.Checked = cover.Type == SymeFen.CoverType.Random;
        // Called directly because setting Checked to its current value raises no event, and rbTime
        // starts checked from the designer, so the up-down enabled states could otherwise stay
        // stale.
        rbTime_CheckedChanged(rbTime, EventArgs.Empty);

        //读取截取值
        nudSeconds.WriteValue((Decimal)cover.Seconds);
        nudFrames.WriteValue((Decimal)cover.Frames);
        nudPosition.WriteValue((Decimal)cover.Position);

        //读取规则2
        cbGetKeyFrame.Checked = cover.GetKeyFrame;

        //读取截取大小
        cbCustomSize.Checked = cover.CustomSize;
        // Same reason as above: the size boxes must follow the saved checkbox state even when
        // Checked did not change.
        cbCustomSize_CheckedChanged(cbCustomSize, EventArgs.Empty);
        txtWidth.Text = cover.Width.ToString();
        txtHeight.Text = cover.Height.ToString();

        //读取格式
        cbCoverFormat.SelectedIndex = cover.Format == SymeFen.CoverFormat.Jpg ? 0 : 1;

        //读取是否嵌入文字
        cbEmbedTitle.Checked = cover.EmbedTitle;
        cbEmbedTitle_CheckedChanged(cbEmbedTitle, EventArgs.Empty);

        //读取是否输出到源视频文件夹
        cbSourceFolder.Checked = cover.SourceFolder;

        //读取是否加载到批量处理
        cbAttachCover.Checked = cover.AttachCover;

        //初始状态
        btnCancel.Tag = 0;
        pnlSplit.Visible = true;
        progress.Value = 0;
        // Cancel and open-folder stay hidden until a run starts; btnStart takes Cancel's spot in
        // OnLoad.
        pnlProgress.Visible = btnCancel.Visible = btnOpenFolder.Visible = false;
    }
    #endregion

    #region ==========事件绑定==========
    /// <summary>
    /// 窗口加载
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        //默认按钮
        AcceptButton = btnStart;

        //设置坐标
        btnStart.Location = btnCancel.Location;
    }
    /// <summary>
    /// 窗口关闭时
    /// </summary>
    protected override void OnClosing(CancelEventArgs cancelEventArgs_0)
    {
        base.OnClosing(cancelEventArgs_0);

        //如果正在显示第二个面板
        if (!btnStart.Visible)
        {
            //尚未完成
            if ((int)btnCancel.Tag != 1)
            {
                if (MessageHelper.ShowMessage(this, "封面图片正在生成中，确定要取消吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Answering anything other than Yes keeps the form open and the capture chain
                    // going.
                    cancelEventArgs_0.Cancel = true;
                }
            }
        }
    }
    /// <summary>
    /// 窗口关闭后
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);

        //保存设置
        SaveSettings();

        //根据状态设置返回结果
        DialogResult = pnlProgress.Visible ? DialogResult.OK : DialogResult.Cancel;
    }

    private void rbTime_CheckedChanged(object sender, EventArgs e)
    {
        nudSeconds.Enabled = rbTime.Checked;
        nudFrames.Enabled = rbFrames.Checked;
        nudPosition.Enabled = rbPosition.Checked;
    }
    private void cbCustomSize_CheckedChanged(object sender, EventArgs e)
    {
        txtWidth.Enabled = lblX.Enabled = txtHeight.Enabled = imgSwap.Enabled = cbCustomSize.Checked;
    }
    private void txtWidth_Leave(object sender, EventArgs e)
    {
        // Text that does not parse becomes 0, which the first check raises to the minimum.
        double width = NumberParser.ParseInt(txtWidth.Text, 0);
        // Below AppSettings.Screen_Width the text is raised to that value; above 7680 it is
        // capped; both checks test the value parsed before either change.
        if (width < AppSettings.Screen_Width)
        {
            //按最小范围停止
            txtWidth.Text = AppSettings.Screen_Width.ToString();
        }
        if (width > 7680)
        {
            //按最大范围停止
            txtWidth.Text = 7680.ToString();
        }
    }
    private void txtHeight_Leave(object sender, EventArgs e)
    {
        // Same clamping for the height, between AppSettings.Screen_Height and 4320.
        double height = NumberParser.ParseInt(txtHeight.Text, 0);
        if (height < AppSettings.Screen_Height)
        {
            //按最小范围停止
            txtHeight.Text = AppSettings.Screen_Height.ToString();
        }
        if (height > 4320)
        {
            //按最大范围停止
            txtHeight.Text = 4320.ToString();
        }
    }
    private void imgSwap_Click(object sender, EventArgs e)
    {
        //大小交换
        string width = txtWidth.Text;
        txtWidth.Text = txtHeight.Text;
        txtHeight.Text = width;
    }
    private void cbEmbedTitle_CheckedChanged(object sender, EventArgs e)
    {
        //封面样式有效或无效
        lblCoverStyle.Enabled = cbEmbedTitle.Checked;
    }
    private void lblCoverStyle_Click(object sender, EventArgs e)
    {
        //封面文字样式设置
        CoverStyleForm.EditCover(this, AppSettings.GetCover());
    }
    private void lblPreview_Click(object sender, EventArgs e)
    {
        //忙碌
        this.UseWaitCursor = true;
        // Lets the wait cursor paint before the blocking ffmpeg call below.
        Application.DoEvents();

        //文件后缀和全路径
        string extension = cbCoverFormat.SelectedIndex == (int)SymeFen.CoverFormat.Jpg ? ".jpg" : ".png";
        // The preview always uses the first video in the list.
        string tempFile = videos[0].GetSourcePath();

        //删除已存在的预览文件
        outputPath = Path.Combine(AppSettings.GetTempFolder(), Path.ChangeExtension(Path.GetFileName(tempFile), extension));
        if (File.Exists(outputPath))
        {
            MediaFileHelper.DeleteFileWithRetry(outputPath, true);
        }

        //开始截取图片
        string arguments = BuildArguments(videos[0]);
        // Runs the command and waits for it, unlike the batch path, which uses FfmpegProcess and
        // an exit handler.
        if (MediaFileHelper.ConvertWithFfmpeg(arguments, outputPath, 9500))
        {
            Process.Start("explorer", "\"" + outputPath + "\"");
        }
        else
        {
            MessageHelper.ShowError(this, "封面图片生成失败，请检查截取参数。");
        }

        //恢复
        this.UseWaitCursor = false;
    }
    private void btnStart_Click(object sender, EventArgs e)
    {
        //窗口高调整
        this.Height = pnlProgress.Top + pnlProgress.Height + DpiHelper.Scale(75);

        //状态面板有效
        pnlSplit.Visible = btnStart.Visible = cbSourceFolder.Visible = cbAttachCover.Visible = cbEmbedTitle.Visible = lblCoverStyle.Visible = false;
        pnlProgress.Visible = btnCancel.Visible = true;
        AcceptButton = btnCancel;
        // Repaints the swapped panels before the first ffmpeg process starts.
        Application.DoEvents();

        //保存设置
        SaveSettings();

        //开始视频封面生成流水线
        StartCapture();
    }
    private void btnOpenFolder_Click(object sender, EventArgs e)
    {
        //是否存在文件
        if (File.Exists(outputPath))
        {
            //弹出资源管理器并定位该文件
            MediaFileHelper.OpenFolderAndSelect(outputPath);
        }
    }
    /// <summary>
    /// Close goes through OnClosing, which asks for confirmation while the run is unfinished.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        //窗口状态
        Close();
    }
    #endregion

    #region ==========类方法==========
    /// <summary>
    /// 保存设置
    /// </summary>
    private void SaveSettings()
    {
        SymeFen.Cover cover = AppSettings.GetCover();
        // Any state where none of the first three radios is checked is saved as Random.
        if (rbTime.Checked)
        {
            cover.Type = SymeFen.CoverType.Time;
        }
        else if (rbFrames.Checked)
        {
            cover.Type = SymeFen.CoverType.Frame;
        }
        else if (rbPosition.Checked)
        {
            cover.Type = SymeFen.CoverType.Position;
        }
        else
        {
            cover.Type = SymeFen.CoverType.Random;
        }
        cover.Seconds = (int)nudSeconds.ReadValue();
        cover.Frames = (int)nudFrames.ReadValue();
        cover.Position = (int)nudPosition.ReadValue();
        cover.GetKeyFrame = cbGetKeyFrame.Checked;
        cover.CustomSize = cbCustomSize.Checked;
        // Empty or unparseable size text is saved as 0.
        cover.Width = NumberParser.ParseInt(txtWidth.Text, 0);
        cover.Height = NumberParser.ParseInt(txtHeight.Text, 0);
        cover.Format = cbCoverFormat.SelectedIndex == 0 ? SymeFen.CoverFormat.Jpg : SymeFen.CoverFormat.Png;
        cover.EmbedTitle = cbEmbedTitle.Checked;
        cover.SourceFolder = cbSourceFolder.Checked;
        cover.AttachCover = cbAttachCover.Checked;
        cover.Save();
    }
    /// <summary>
    /// 开始视频封面生成流水线
    /// </summary>
    private void StartCapture()
    {
        //命令中的局部对象
        MediaFile video;

        //第一个视频时输出开始信息
        if (processIndex == 0)
        {
            // The start message goes out once, for the first video only.
            SetStatus("封面开始截取...");
        }

        //ffmpeg路径
        string ffmpeg = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");

        //文件后缀
        string extension = cbCoverFormat.SelectedIndex == (int)SymeFen.CoverFormat.Jpg ? ".jpg" : ".png";

        //更新状态
        video = videos[processIndex];
        lblState.Text = string.Format("生成中... {0}/{1}", processIndex + 1, videos.Length);
        // Progress counts the video being started, e.g. with 3 videos, index 0 shows 33 and index
        // 2 shows 100.
        progress.Value = (int)((processIndex + 1) * 100.0 / videos.Length);

        //输出到源视频文件夹或临时目录
        string tempFile = video.GetSourcePath();
        string tempFolder = cbSourceFolder.Checked ? Path.GetDirectoryName(tempFile) : AppSettings.GetOutputFolder();
        // The image keeps the video's file name with the new extension, e.g. clip.mp4 becomes
        // clip.jpg in the chosen folder.
        this.outputPath = Path.Combine(tempFolder, Path.ChangeExtension(Path.GetFileName(tempFile), extension));

        //开始截取图片
        string arguments = BuildArguments(video);
        FfmpegProcess ffmpegProcess = new FfmpegProcess(ffmpeg, arguments, false, "");
        // The handler runs when ffmpeg exits; it captures this call's video, so each cover path is
        // set on the right item.
        ffmpegProcess.AddExitedHandler(delegate (object sender, EventArgs e)
        {
            // Once the form is hidden or disposed the handler does nothing, so closing the dialog
            // ends the chain without starting further videos.
            if (base.Visible && !base.Disposing && !base.IsDisposed)
            {
                //判断命令是否执行成功，成功则载入图片
                Process process = sender as Process;
                // The cover is attached only when ffmpeg returned 0, the image exists and
                // auto-load is checked; a failed video is skipped and the chain still moves on.
                if (process.ExitCode == 0 && File.Exists(this.outputPath) && this.cbAttachCover.Checked)
                {
                    video.SetCoverPath(this.outputPath);
                }

                //处理下一个
                BeginInvoke(new MethodInvoker(this.CaptureNext));
            }
        });
        ffmpegProcess.Start();
    }

    /// <summary>
    /// 流水线中的一步
    /// </summary>
    private void CaptureNext()
    {
        // Either starts the next video or, after the last one, marks the run as done.
        if (processIndex < videos.Length - 1)
        {
            processIndex++;
            StartCapture();
        }
        else
        {
            //变更状态
            lblState.Text = "任务完成";
            SetStatus(lblState.Text);
            progress.Value = 100;
            btnOpenFolder.Visible = true;
            btnOpenFolder.Focus();
            // Tag 1 lets OnClosing close without asking, and the button now reads as Close.
            btnCancel.Tag = 1;
            btnCancel.Text = "关闭";
        }
    }
    /// <summary>
    /// 嵌入文字
    /// </summary>
    private string BuildTextFilter(string title, string resolution)
    {
        //获取封面选项
        SymeFen.Cover cover = AppSettings.GetCover();
        Font font = cover.Font;

        //颜色、透明度、阴影和描边
        string color = cover.Foreground ? string.Format(":fontcolor='{0}'", cover.ForeColor) : string.Empty;
        // Alpha is written only when it differs from 1, so fully opaque text adds no option.
        string alpha = cover.Alpha != 1d ? string.Format(":alpha={0}", cover.Alpha) : string.Empty;
        string shadow = cover.Shadow ? string.Format(":shadowx={0}:shadowy={0}:shadowcolor='{1}'", cover.ShadowSize, cover.ShadowColor) : string.Empty;
        string border = cover.Border ? string.Format(":borderw={0}:bordercolor='{1}'", cover.BorderSize, cover.BorderColor) : string.Empty;

        //水平位置
        SymeFen.TextPosition textPosition = cover.TextPosition;
        // The default centers the text; the Left and Right positions match on the enum name and
        // use OffsetX as a margin from that edge.
        string x = string.Format("(main_w-text_w)/2+{0}", cover.OffsetX);
        if (textPosition.ToString().Contains("Left"))
        {
            x = string.Format("{0}", cover.OffsetX);
        }
        else if (textPosition.ToString().Contains("Right"))
        {
            x = string.Format("main_w-text_w-{0}", cover.OffsetX);
        }

        //按视频宽度拆分过长的行
        string[] lines = SplitLines(title);
        List<string> wrapped = new List<string>();
        // The wrap width is the video width from a string like 1920x1080 minus 32, e.g. 1888.
        int maxWidth = NumberParser.ParseInt(resolution.Split('x')[0], 0) - 32;
        foreach (string line in lines)
        {
            if (DpiHelper.GetTextWidth(line, font) <= maxWidth)
            {
                wrapped.Add(line);
                continue;
            }

            string current = string.Empty;
            for (int i = 0; i <= line.Length - 1; i++)
            {
                // The width is measured before adding the current character, so a piece is cut
                // only after its text already reached maxWidth.
                int width = DpiHelper.GetTextWidth(current, font);
                current += line[i];
                if (width >= maxWidth)
                {
                    //尽量在后面12个字符内的空格处断行
                    int space = -1;
                    // Looks up to 12 characters ahead for a space, stopping before the last
                    // character, and if found extends the piece up to that space and resumes after
                    // it, so words are less often cut.
                    for (int j = i + 1; j <= i + 12 && j < line.Length - 1; j++)
                    {
                        if (line[j] == ' ')
                        {
                            space = j;
                            break;
                        }
                    }
                    if (space != -1)
                    {
                        current += line.Substring(i + 1, space - (i + 1));
                        i = space;
                    }
                    wrapped.Add(current);
                    current = string.Empty;
                }
                else if (i == line.Length - 1)
                {
                    wrapped.Add(current);
                }
            }
        }
        // Wrapping only ever adds pieces, so a changed count means at least one line was split.
        if (lines.Length != wrapped.Count)
        {
            lines = wrapped.ToArray();
        }

        //作为一个完整的滤镜命令
        string filter = string.Empty;

        //遍历所有行
        for (int i = 0; i <= lines.Length - 1; i++)
        {
            //转义%、引号等滤镜文本中的特殊字符
            string text = EscapeDrawText(lines[i]);
            // A blank line is skipped, but its index and lines.Length still count, so it leaves an
            // empty slot in the vertical layout.
            if (string.IsNullOrEmpty(text.Trim()))
            {
                continue;
            }

            //垂直位置
            int lineHeight = (int)(DpiHelper.GetTextHeight(text, font) * 0.7);
            string y = string.Format("(main_h-({0}+2+{1})*{2})/2+{3}+({0}+2+{1})*{4}", lineHeight, cover.LineSpace, lines.Length, cover.OffsetY, i);
            if (textPosition.ToString().Contains("Top"))
            {
                y = string.Format("{0}+({1}+2+{2})*{3}", cover.OffsetY, lineHeight, cover.LineSpace, i);
            }
            else if (textPosition.ToString().Contains("Bottom"))
            {
                y = string.Format("main_h-{0}-{1}*({0}+2+{2})-{3}", lineHeight, lines.Length - 1 - i, cover.LineSpace, cover.OffsetY);
            }
            string location = string.Format(":x={0}:y={1}", x, y);

            //是否启用自定义字体文件
            string fontFile = cover.UseFont ? MediaFileHelper.FindFontFileByFamily(font.Name) : string.Empty;

            //字体
            string fontName = string.IsNullOrEmpty(fontFile) ? string.Format("font='{0}'", font.Name) : string.Format("fontfile='{0}//{1}'", Path.GetFileName(AppSettings.GetTempFolder()), fontFile);
            string parameter = string.Format(":{0}:fontsize={1}", fontName, font.Size);

            // Each line becomes its own drawtext filter; the trailing comma is removed when
            // returning.
            filter += string.Format("drawtext=text='{0}'{1}{2}{3}{4}{5}{6},", text, parameter, color, alpha, shadow, border, location);
        }

        //返回参数
        return filter.TrimEnd(',');
    }
    /// <summary>
    /// 转义drawtext文本（文本展开、选项、滤镜图三级）
    /// </summary>
    internal static string EscapeDrawText(string value)
    {
        // Three passes for the three parsing levels: doubling backslashes and escaping % for text
        // expansion, then escaping backslashes, quotes and colons for the option, then closing and
        // reopening the quote for each single quote. E.g. 50% becomes 50\% and then 50\\%.
        string text = value.Replace("\\", "\\\\").Replace("%", "\\%");
        text = text.Replace("\\", "\\\\").Replace("'", "\\'").Replace(":", "\\:");
        return text.Replace("'", "'\\''");
    }
    /// <summary>
    /// 得到视频封面图截取参数
    /// </summary>
    /// <param name="video">视频信息</param>
    private string BuildArguments(MediaFile video)
    {
        //文件路径
        string format = string.Empty;
        string select = string.Empty;
        string inFile = video.GetSourcePath();

        //获取视频时长
        double duration = MediaFileHelper.ParseIsoDuration(video.GetDuration());

        //截取位置
        if (!cbGetKeyFrame.Checked)
        {
            //截取时间
            if (rbTime.Checked)
            {
                // Seeks before -i and clamps to the whole seconds of the video, e.g. 3 seconds on
                // a 2.5 second video gives -ss 2.
                format = string.Format("-ss {0}", Math.Min((int)nudSeconds.ReadValue(), (int)duration));
            }
            //截取帧数
            else if (rbFrames.Checked)
            {
                // The comma inside eq is escaped with a backslash because the filtergraph uses
                // commas to separate filters.
                select = string.Format(@"select=eq(n\,{0})", Math.Min((int)nudFrames.ReadValue(), (int)(duration * video.GetFrameRate())));
            }
            //截取位置
            else if (rbPosition.Checked)
            {
                // Invariant culture keeps a decimal point in the seek value; e.g. 120 seconds at
                // 10 percent gives -ss 12.
                format = string.Format(System.Globalization.CultureInfo.InvariantCulture, "-ss {0}", duration * (int)nudPosition.ReadValue() / 100);
            }
            //截取随机
            else
            {
                select = string.Format(@"select=eq(n\,{0})", MediaFileHelper.GetRandomInt((int)(duration * video.GetFrameRate())));
            }
        }
        else
        {
            //截取时间
            if (rbTime.Checked)
            {
                // With keyframes on, the select passes only I-frames at or after the target, and
                // -frames:v 1 keeps the first of them.
                select = string.Format(@"select=gte(t\,{0})*eq(pict_type\,I)", Math.Min((int)nudSeconds.ReadValue(), (int)duration));
            }
            //截取帧数
            else if (rbFrames.Checked)
            {
                select = string.Format(@"select=gte(n\,{0})*eq(pict_type\,I)", Math.Min((int)nudFrames.ReadValue(), (int)(duration * video.GetFrameRate())));
            }
            //截取位置
            else if (rbPosition.Checked)
            {
                select = string.Format(@"select=gte(t\,{0})*eq(pict_type\,I)", duration * (int)nudPosition.ReadValue() / 100);
            }
            //截取随机
            else
            {
                select = string.Format(@"select=gte(n\,{0})*eq(pict_type\,I)", MediaFileHelper.GetRandomInt((int)(duration * video.GetFrameRate())));
            }
        }

        //嵌入文字
        if (cbEmbedTitle.Checked)
        {
            if (!string.IsNullOrEmpty(select))
            {
                // A comma chains the drawtext filters after the select filter in one -vf.
                select += ",";
            }
            select += BuildTextFilter(Path.GetFileNameWithoutExtension(Path.GetFileName(inFile)), video.GetResolution());
        }

        //滤镜
        if (!string.IsNullOrEmpty(select))
        {
            select = string.Format(@"-vf ""{0}""", select);
        }

        //图片大小
        string size = cbCustomSize.Checked ? string.Format("-s {0}x{1}", txtWidth.Text, txtHeight.Text) : string.Empty;

        //返回
        return string.Format(@"-hide_banner -y {0} -i ""{1}"" {2} {3} -frames:v 1 -qscale:v 2 -f image2 ""{4}""", format, inFile, select, size, this.outputPath.Replace("%", "%%"));
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: nudSeconds allows up to 999, nudFrames 1 to 999, and the size boxes take at
    /// most four digits; the constructor overwrites the default values shown here with the saved
    /// ones.
    /// </summary>
    private void InitializeComponent()
    {
        this.imgSwap = new PictureBox();
        this.cbAttachCover = new DpiCheckBox();
        this.cbSourceFolder = new DpiCheckBox();
        this.btnStart = new Button();
        this.btnCancel = new Button();
        this.btnOpenFolder = new Button();
        this.pnlSplit = new Panel();
        this.cbGetKeyFrame = new DpiCheckBox();
        this.lblCovers = new Label();
        this.rbRandom = new DpiRadioButton();
        this.txtWidth = new NumericTextBox();
        this.txtHeight = new NumericTextBox();
        this.lblX = new TextLabel();
        this.cbCustomSize = new DpiCheckBox();
        this.lblPreview = new TextLabel();
        this.cbCoverFormat = new ComboBox();
        this.lblCoverFormat = new TextLabel();
        this.nudPosition = new WheelNumericUpDown();
        this.rbPosition = new DpiRadioButton();
        this.nudFrames = new WheelNumericUpDown();
        this.nudSeconds = new WheelNumericUpDown();
        this.rbFrames = new DpiRadioButton();
        this.lblCoverStyle = new TextLabel();
        this.rbTime = new DpiRadioButton();
        this.cbEmbedTitle = new DpiCheckBox();
        this.pnlProgress = new Panel();
        this.progress = new ProgressBar();
        this.lblState = new Label();
        ((ISupportInitialize)this.imgSwap).BeginInit();
        this.pnlSplit.SuspendLayout();
        ((ISupportInitialize)this.nudPosition).BeginInit();
        ((ISupportInitialize)this.nudFrames).BeginInit();
        ((ISupportInitialize)this.nudSeconds).BeginInit();
        this.pnlProgress.SuspendLayout();
        base.SuspendLayout();

        // 
        // imgSwap
        // 
        this.imgSwap.Cursor = Cursors.Hand;
        this.imgSwap.Image = ImageResources.GetSwap();
        this.imgSwap.Location = new Point(185, 126);
        this.imgSwap.Name = "imgSwap";
        this.imgSwap.Size = new Size(16, 16);
        this.imgSwap.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgSwap.TabIndex = 100;
        this.imgSwap.TabStop = false;
        this.imgSwap.Click += new EventHandler(this.imgSwap_Click);

        // 
        // cbAttachCover
        // 
        this.cbAttachCover.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbAttachCover.AutoSize = true;
        this.cbAttachCover.Location = new Point(152, 189);
        this.cbAttachCover.Name = "cbAttachCover";
        this.cbAttachCover.Size = new Size(134, 18);
        this.cbAttachCover.TabIndex = 2;
        this.cbAttachCover.Text = "封面生成后自动加载";
        this.cbAttachCover.UseVisualStyleBackColor = true;

        // 
        // cbSourceFolder
        // 
        this.cbSourceFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbSourceFolder.AutoSize = true;
        this.cbSourceFolder.Location = new Point(12, 189);
        this.cbSourceFolder.Name = "cbSourceFolder";
        this.cbSourceFolder.Size = new Size(134, 18);
        this.cbSourceFolder.TabIndex = 1;
        this.cbSourceFolder.Text = "输出到源视频文件夹";
        this.cbSourceFolder.UseVisualStyleBackColor = true;

        // 
        // btnStart
        // 
        this.btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnStart.BackColor = Color.Transparent;
        this.btnStart.Location = new Point(159, 186);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new Size(75, 23);
        this.btnStart.TabIndex = 3;
        this.btnStart.Text = "开始";
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new EventHandler(this.btnStart_Click);

        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.BackColor = Color.Transparent;
        this.btnCancel.Location = new Point(336, 186);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(75, 23);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

        // 
        // btnOpenFolder
        // 
        this.btnOpenFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOpenFolder.BackColor = Color.Transparent;
        this.btnOpenFolder.Location = new Point(240, 186);
        this.btnOpenFolder.Name = "btnOpenFolder";
        this.btnOpenFolder.Size = new Size(90, 23);
        this.btnOpenFolder.TabIndex = 4;
        this.btnOpenFolder.Text = "打开文件夹";
        this.btnOpenFolder.UseVisualStyleBackColor = false;
        this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);

        // 
        // pnlSplit
        // 
        this.pnlSplit.Controls.Add(this.cbGetKeyFrame);
        this.pnlSplit.Controls.Add(this.lblCovers);
        this.pnlSplit.Controls.Add(this.rbRandom);
        this.pnlSplit.Controls.Add(this.imgSwap);
        this.pnlSplit.Controls.Add(this.txtWidth);
        this.pnlSplit.Controls.Add(this.txtHeight);
        this.pnlSplit.Controls.Add(this.lblX);
        this.pnlSplit.Controls.Add(this.cbCustomSize);
        this.pnlSplit.Controls.Add(this.lblPreview);
        this.pnlSplit.Controls.Add(this.cbCoverFormat);
        this.pnlSplit.Controls.Add(this.lblCoverFormat);
        this.pnlSplit.Controls.Add(this.nudPosition);
        this.pnlSplit.Controls.Add(this.rbPosition);
        this.pnlSplit.Controls.Add(this.nudFrames);
        this.pnlSplit.Controls.Add(this.nudSeconds);
        this.pnlSplit.Controls.Add(this.rbFrames);
        this.pnlSplit.Controls.Add(this.lblCoverStyle);
        this.pnlSplit.Controls.Add(this.rbTime);
        this.pnlSplit.Controls.Add(this.cbEmbedTitle);
        this.pnlSplit.Location = new Point(9, 9);
        this.pnlSplit.Name = "pnlSplit";
        this.pnlSplit.Size = new Size(402, 171);
        this.pnlSplit.TabIndex = 0;

        // 
        // cbGetKeyFrame
        // 
        this.cbGetKeyFrame.AutoSize = true;
        this.cbGetKeyFrame.Checked = true;
        this.cbGetKeyFrame.CheckState = CheckState.Checked;
        this.cbGetKeyFrame.Location = new Point(17, 73);
        this.cbGetKeyFrame.Name = "cbGetKeyFrame";
        this.cbGetKeyFrame.Size = new Size(170, 18);
        this.cbGetKeyFrame.TabIndex = 7;
        this.cbGetKeyFrame.Text = "截取符合条件的关键帧图片";
        this.cbGetKeyFrame.UseVisualStyleBackColor = true;

        // 
        // lblCovers
        // 
        this.lblCovers.AutoSize = true;
        this.lblCovers.BackColor = Color.Transparent;
        this.lblCovers.Location = new Point(3, 3);
        this.lblCovers.Name = "lblCovers";
        this.lblCovers.Size = new Size(67, 14);
        this.lblCovers.TabIndex = 102;
        this.lblCovers.Text = "截取规则：";

        // 
        // rbRandom
        // 
        this.rbRandom.AutoSize = true;
        this.rbRandom.Location = new Point(204, 49);
        this.rbRandom.Name = "rbRandom";
        this.rbRandom.Size = new Size(121, 18);
        this.rbRandom.TabIndex = 6;
        this.rbRandom.Text = "随机截取其中一帧";
        this.rbRandom.UseVisualStyleBackColor = true;

        // 
        // txtWidth
        // 
        this.txtWidth.SetAllowDecimal(false);
        this.txtWidth.Location = new Point(88, 123);
        this.txtWidth.MaxLength = 4;
        this.txtWidth.Name = "txtWidth";
        this.txtWidth.SetRequired(true);
        this.txtWidth.SetHint(null);
        this.txtWidth.Size = new Size(36, 22);
        this.txtWidth.TabIndex = 10;
        this.txtWidth.Text = "1280";
        this.txtWidth.Leave += new EventHandler(this.txtWidth_Leave);

        // 
        // txtHeight
        // 
        this.txtHeight.SetAllowDecimal(false);
        this.txtHeight.Location = new Point(143, 123);
        this.txtHeight.MaxLength = 4;
        this.txtHeight.Name = "txtHeight";
        this.txtHeight.SetRequired(true);
        this.txtHeight.SetHint(null);
        this.txtHeight.Size = new Size(36, 22);
        this.txtHeight.TabIndex = 11;
        this.txtHeight.Text = "720";
        this.txtHeight.Leave += new EventHandler(this.txtHeight_Leave);

        // 
        // lblX
        // 
        this.lblX.AutoSize = true;
        this.lblX.Location = new Point(127, 127);
        this.lblX.Name = "lblX";
        this.lblX.Size = new Size(13, 14);
        this.lblX.TabIndex = 99;
        this.lblX.Text = "x";

        // 
        // cbCustomSize
        // 
        this.cbCustomSize.AutoSize = true;
        this.cbCustomSize.Location = new Point(2, 125);
        this.cbCustomSize.Name = "cbCustomSize";
        this.cbCustomSize.Size = new Size(86, 18);
        this.cbCustomSize.TabIndex = 9;
        this.cbCustomSize.Tag = "9";
        this.cbCustomSize.Text = "封面大小：";
        this.cbCustomSize.UseVisualStyleBackColor = true;
        this.cbCustomSize.CheckedChanged += new EventHandler(this.cbCustomSize_CheckedChanged);

        // 
        // lblPreview
        // 
        this.lblPreview.AutoSize = true;
        this.lblPreview.Cursor = Cursors.Hand;
        this.lblPreview.Font = new Font("Tahoma", 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
        this.lblPreview.ForeColor = Color.DodgerBlue;
        this.lblPreview.Location = new Point(123, 151);
        this.lblPreview.Name = "lblPreview";
        this.lblPreview.Size = new Size(35, 14);
        this.lblPreview.TabIndex = 75;
        this.lblPreview.Tag = "9";
        this.lblPreview.Text = "预览 ";
        this.lblPreview.Click += new EventHandler(this.lblPreview_Click);

        // 
        // cbCoverFormat
        // 
        this.cbCoverFormat.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbCoverFormat.FormattingEnabled = true;
        this.cbCoverFormat.Items.AddRange(new object[2] {
            "Jpg",
            "Png"});
        this.cbCoverFormat.Location = new Point(88, 97);
        this.cbCoverFormat.Name = "cbCoverFormat";
        this.cbCoverFormat.Size = new Size(49, 22);
        this.cbCoverFormat.TabIndex = 8;

        // 
        // lblCoverFormat
        // 
        this.lblCoverFormat.AutoSize = true;
        this.lblCoverFormat.Location = new Point(6, 101);
        this.lblCoverFormat.Name = "lblCoverFormat";
        this.lblCoverFormat.Size = new Size(79, 14);
        this.lblCoverFormat.TabIndex = 74;
        this.lblCoverFormat.Text = "封面图格式：";

        // 
        // nudPosition
        // 
        this.nudPosition.Location = new Point(103, 47);
        this.nudPosition.Name = "nudPosition";
        this.nudPosition.Size = new Size(48, 22);
        this.nudPosition.TabIndex = 5;
        this.nudPosition.WriteValue(new decimal(new int[4] {
            10,
            0,
            0,
            0}));

        // 
        // rbPosition
        // 
        this.rbPosition.AutoSize = true;
        this.rbPosition.Location = new Point(17, 49);
        this.rbPosition.Name = "rbPosition";
        this.rbPosition.Size = new Size(181, 18);
        this.rbPosition.TabIndex = 4;
        this.rbPosition.Text = "截取视频之               %位置";
        this.rbPosition.UseVisualStyleBackColor = true;
        this.rbPosition.CheckedChanged += new EventHandler(this.rbTime_CheckedChanged);

        // 
        // nudFrames
        // 
        this.nudFrames.Location = new Point(290, 21);
        this.nudFrames.Maximum = new decimal(new int[4] {
            999,
            0,
            0,
            0});
        this.nudFrames.Minimum = new decimal(new int[4] {
            1,
            0,
            0,
            0});
        this.nudFrames.Name = "nudFrames";
        this.nudFrames.Size = new Size(48, 22);
        this.nudFrames.TabIndex = 3;
        this.nudFrames.WriteValue(new decimal(new int[4] {
            1,
            0,
            0,
            0}));

        // 
        // nudSeconds
        // 
        this.nudSeconds.Location = new Point(103, 21);
        this.nudSeconds.Maximum = new decimal(new int[4] {
            999,
            0,
            0,
            0});
        this.nudSeconds.Name = "nudSeconds";
        this.nudSeconds.Size = new Size(48, 22);
        this.nudSeconds.TabIndex = 1;
        this.nudSeconds.WriteValue(new decimal(new int[4] {
            3,
            0,
            0,
            0}));

        // 
        // rbFrames
        // 
        this.rbFrames.AutoSize = true;
        this.rbFrames.Location = new Point(204, 23);
        this.rbFrames.Name = "rbFrames";
        this.rbFrames.Size = new Size(157, 18);
        this.rbFrames.TabIndex = 2;
        this.rbFrames.Text = "截取视频第               帧";
        this.rbFrames.UseVisualStyleBackColor = true;
        this.rbFrames.CheckedChanged += new EventHandler(this.rbTime_CheckedChanged);

        // 
        // lblCoverStyle
        // 
        this.lblCoverStyle.AutoSize = true;
        this.lblCoverStyle.Cursor = Cursors.Hand;
        this.lblCoverStyle.Font = new Font("Tahoma", 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
        this.lblCoverStyle.ForeColor = Color.DodgerBlue;
        this.lblCoverStyle.Location = new Point(88, 151);
        this.lblCoverStyle.Name = "lblCoverStyle";
        this.lblCoverStyle.Size = new Size(35, 14);
        this.lblCoverStyle.TabIndex = 13;
        this.lblCoverStyle.Tag = "9";
        this.lblCoverStyle.Text = "设置 ";
        this.lblCoverStyle.Click += new EventHandler(this.lblCoverStyle_Click);

        // 
        // rbTime
        // 
        this.rbTime.AutoSize = true;
        this.rbTime.Checked = true;
        this.rbTime.Location = new Point(17, 23);
        this.rbTime.Name = "rbTime";
        this.rbTime.Size = new Size(157, 18);
        this.rbTime.TabIndex = 0;
        this.rbTime.TabStop = true;
        this.rbTime.Text = "截取视频第               秒";
        this.rbTime.UseVisualStyleBackColor = true;
        this.rbTime.CheckedChanged += new EventHandler(this.rbTime_CheckedChanged);

        // 
        // cbEmbedTitle
        // 
        this.cbEmbedTitle.AutoSize = true;
        this.cbEmbedTitle.Location = new Point(2, 149);
        this.cbEmbedTitle.Name = "cbEmbedTitle";
        this.cbEmbedTitle.Size = new Size(86, 18);
        this.cbEmbedTitle.TabIndex = 12;
        this.cbEmbedTitle.Text = "嵌入文件名";
        this.cbEmbedTitle.UseVisualStyleBackColor = true;
        this.cbEmbedTitle.CheckedChanged += new EventHandler(this.cbEmbedTitle_CheckedChanged);

        // 
        // pnlProgress
        // 
        this.pnlProgress.Controls.Add(this.progress);
        this.pnlProgress.Controls.Add(this.lblState);
        this.pnlProgress.Location = new Point(9, 9);
        this.pnlProgress.Name = "pnlProgress";
        this.pnlProgress.Size = new Size(402, 31);
        this.pnlProgress.TabIndex = 7;

        // 
        // progress
        // 
        this.progress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.progress.Location = new Point(3, 19);
        this.progress.Name = "progress";
        this.progress.Size = new Size(399, 10);
        this.progress.TabIndex = 4;
        this.progress.Value = 50;

        // 
        // lblState
        // 
        this.lblState.AutoSize = true;
        this.lblState.BackColor = Color.Transparent;
        this.lblState.Location = new Point(0, 0);
        this.lblState.Name = "lblState";
        this.lblState.Size = new Size(39, 14);
        this.lblState.TabIndex = 3;
        this.lblState.Text = "进度..";

        // 
        // CoverForm
        // 
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(423, 221);
        this.Controls.Add(this.cbSourceFolder);
        this.Controls.Add(this.btnStart);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOpenFolder);
        this.Controls.Add(this.pnlSplit);
        this.Controls.Add(this.pnlProgress);
        this.Controls.Add(this.cbAttachCover);
        this.Name = "CoverForm";
        this.Text = "封面截取";
        ((ISupportInitialize)this.imgSwap).EndInit();
        this.pnlSplit.ResumeLayout(false);
        this.pnlSplit.PerformLayout();
        ((ISupportInitialize)this.nudPosition).EndInit();
        ((ISupportInitialize)this.nudFrames).EndInit();
        ((ISupportInitialize)this.nudSeconds).EndInit();
        this.pnlProgress.ResumeLayout(false);
        this.pnlProgress.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    #region ==========控件变量==========
    private IContainer components;
    private Label lblState;
    private Button btnCancel;
    private Button btnOpenFolder;
    private Button btnStart;
    /// <summary>
    /// pnlSplit holds all capture settings and shares its location with pnlProgress; only one of
    /// the two is visible at a time.
    /// </summary>
    private Panel pnlSplit;
    private DpiRadioButton rbFrames;
    private DpiRadioButton rbTime;
    private WheelNumericUpDown nudSeconds;
    private WheelNumericUpDown nudFrames;
    private DpiCheckBox cbSourceFolder;
    /// <summary>
    /// Shown in place of pnlSplit once Start is clicked; its visibility also decides the dialog
    /// result in OnClosed.
    /// </summary>
    private Panel pnlProgress;
    private ProgressBar progress;
    private WheelNumericUpDown nudPosition;
    private DpiRadioButton rbPosition;
    private DpiCheckBox cbEmbedTitle;
    private TextLabel lblCoverStyle;
    private ComboBox cbCoverFormat;
    private TextLabel lblCoverFormat;
    private TextLabel lblPreview;
    private DpiCheckBox cbAttachCover;
    private PictureBox imgSwap;
    private NumericTextBox txtWidth;
    private NumericTextBox txtHeight;
    private TextLabel lblX;
    private DpiCheckBox cbCustomSize;
    private DpiRadioButton rbRandom;
    private Label lblCovers;
    private DpiCheckBox cbGetKeyFrame;
    #endregion
}
