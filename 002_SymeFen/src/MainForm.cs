/*
 * The main window keeps the list of media files, runs the batch over the checked ones, and opens
 * the preview and tool dialogs. Each list item maps to at most one running VideoTask. Tasks report
 * state through a callback that BeginInvoke moves onto the UI thread. There OnTaskStateChanged
 * updates the item, counts usage and calls Schedule to fill the freed slot. The batch ends when no
 * task runs and the list reports every item resolved, and then the completion actions run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using SymeFen;

/// <summary>
/// 主窗口：待处理的文件列表
/// </summary>
public class MainForm : Form
{
    private IContainer components;
    private ToolStrip toolStrip;
    private ToolStripButton btnAddFiles;
    private ToolStripButton btnAddFolder;
    private ToolStripButton btnRemove;
    private ToolStripButton btnClear;
    private ToolStripButton btnStart;
    private ToolStripButton btnStop;
    private ToolStripStatusLabel lblLicense;
    private ToolStripDropDownButton btnTools;
    private ToolStripMenuItem miConcat;
    private ToolStripMenuItem miSplit;
    private ToolStripMenuItem miExtractAudio;
    private ToolStripMenuItem miExtractVideo;
    private ToolStripMenuItem miExportGif;
    private ToolStripMenuItem miCover;
    private ToolStripMenuItem miPictureVideo;
    private ToolStripDropDownButton btnSettings;
    private ToolStripMenuItem miOptions;
    private ToolStripMenuItem miSubtitleStyle;
    private ToolStripMenuItem miSaveParameters;
    private ToolStripMenuItem miLoadParameters;
    private ToolStripMenuItem miRemoveSilence;
    private ToolStripMenuItem miFillFrame;
    private ToolStripMenuItem miFlipConcat;
    private ToolStripMenuItem miTransConcat;
    private ToolStripMenuItem miGuideBar;
    private ToolStripDropDownButton btnHelp;
    private ToolStripMenuItem miRegister;
    private ToolStripMenuItem miUpdate;
    private ToolStripMenuItem miAbout;
    private Parameters parameters;
    /// <summary>
    /// An item is present from Schedule until its final state arrives. This stops the same item
    /// from being started twice and lets late callbacks be ignored.
    /// </summary>
    private Dictionary<EntryItem, VideoTask> tasks = new Dictionary<EntryItem, VideoTask>();
    /// <summary>
    /// StopBatch clears this, so tasks that finish afterwards no longer trigger Schedule or the
    /// completion actions.
    /// </summary>
    private bool batchRunning;
    private ReorderableListView lvFiles;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel lblCount;

    public MainForm()
    {
        AppHost.SetMainForm(this);
        // ffmpeg 的参数中有相对于程序目录的路径（字体、字幕）
        Directory.SetCurrentDirectory(AppSettings.GetAppDirectory());
        InitializeComponent();
        UpdateLicenseLabel();
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        if (AppSettings.GetAutoUpdate())
        {
            MediaFileHelper.StartUpdater(Handle, 0);
        }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        // Stops the batch first so no finishing task starts new work while the form closes. Only
        // then are the parameters and settings saved.
        StopBatch();
        parameters.SaveAllControls();
        AppSettings.Save(true);
    }

    #region 文件列表
    /// <summary>
    /// 加入文件，outputPath 为其输出子目录
    /// </summary>
    public void AddFiles(string[] files, string outputPath = "")
    {
        foreach (string file in files)
        {
            // 不存在的路径不加入
            if (!File.Exists(file))
            {
                continue;
            }
            // The media file gets OnMediaUpdated as its callback, so the list redraws once its
            // information has been read.
            EntryItem item = new EntryItem(new MediaFile(file, OnMediaUpdated, outputPath));
            item.ItemChanged = OnItemChanged;
            lvFiles.AddItem(item);
        }
        // Numbers are reassigned once after all files are added, not once per file.
        lvFiles.RenumberItems();
    }

    /// <summary>
    /// 加入目录中的视频，目录名为输出子目录；“目录模式支持子级”时包括子目录
    /// </summary>
    public void AddFolder(string folder)
    {
        // The search takes every file; video extensions are filtered below.
        SearchOption option = AppSettings.GetLoadSubFolder() ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        List<string> videoExtensions = new List<string>(AppSettings.VideoExtensions.Split(';'));
        List<string> files = new List<string>();
        foreach (string file in MediaFileHelper.GetFilesSafe(folder, "*.*", option))
        {
            // The list entries have the form "*.ext", so the lowercased extension gets a '*'
            // prefix. Example: a.MP4 becomes *.mp4. Entries must be lowercase to match.
            if (videoExtensions.Contains("*" + Path.GetExtension(file).ToLower()))
            {
                files.Add(file);
            }
        }
        // Sorted by full path, so files are added in the same order each time.
        files.Sort();
        TaskLoader loader = TaskLoader.AttachTo(lvFiles);
        // Trailing separators are trimmed first; otherwise GetFileName would return an empty
        // subfolder name. Example: Clips\ gives Clips.
        AddFiles(files.ToArray(), Path.GetFileName(folder.TrimEnd('\\', '/')));
        loader.Detach();
    }

    /// <summary>
    /// 移除列表项，“移除任务弹出确认提示”时先询问
    /// </summary>
    public void RemoveItems(EntryItem[] items)
    {
        if (items.Length == 0)
        {
            return;
        }
        // With the tip on, only an explicit Yes goes ahead; closing the box cancels.
        if (AppSettings.GetShowRemoveTip() && MessageHelper.ShowMessage(this, string.Format("确定要移除这{0}个任务吗？", items.Length), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
            return;
        }
        foreach (EntryItem item in items)
        {
            lvFiles.RemoveItem(item);
        }
        lvFiles.RenumberItems();
    }

    /// <summary>
    /// Returns a copy, so callers can change the list while looping over the result.
    /// </summary>
    public EntryItem[] GetItems()
    {
        EntryItem[] items = new EntryItem[lvFiles.Items.Count];
        lvFiles.Items.CopyTo(items, 0);
        return items;
    }

    /// <summary>
    /// 选中的（没有选中时为第一个）视频
    /// </summary>
    public MediaFile GetCurrentMedia()
    {
        // Uses the first item when nothing is selected, and gives null for an empty list.
        ListViewItem item = lvFiles.SelectedItems.Count != 0 ? lvFiles.SelectedItems[0] : lvFiles.Items.Count != 0 ? lvFiles.Items[0] : null;
        return item == null ? null : ((EntryItem)item).GetMediaFile();
    }

    /// <summary>
    /// 列表项数（输出文件名编号的位数按它补零）
    /// </summary>
    public int GetItemCount()
    {
        return lvFiles.Items.Count;
    }

    /// <summary>
    /// 源文件被删除后刷新列表
    /// </summary>
    public void RefreshList()
    {
        // BeginInvoke lets any thread call this; the redraw happens later on the UI thread.
        BeginInvoke(new MethodInvoker(lvFiles.Invalidate));
    }

    /// <summary>
    /// 媒体信息读取完成（在后台线程上调用）
    /// </summary>
    private void OnMediaUpdated()
    {
        // Skips the refresh before the window handle exists or after disposal, because BeginInvoke
        // needs a live handle.
        if (IsHandleCreated && !IsDisposed)
        {
            BeginInvoke(new MethodInvoker(lvFiles.RefreshItems));
        }
    }

    private void OnItemChanged(EntryItem item, TaskState state)
    {
        // The state is not used here; any change only updates the file count.
        lblCount.Text = string.Format("共{0}个文件", lvFiles.Items.Count);
    }

    private void btnAddFiles_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Filter = string.Format("视频文件|{0}|全部文件|*.*", AppSettings.VideoExtensions);
            dialog.Multiselect = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                AddFiles(dialog.FileNames);
            }
        }
    }

    private void btnAddFolder_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.Description = "选择视频所在的文件夹";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                AddFolder(dialog.SelectedPath);
            }
        }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        EntryItem[] items = new EntryItem[lvFiles.SelectedItems.Count];
        lvFiles.SelectedItems.CopyTo(items, 0);
        // RemoveItems returns at once when nothing is selected.
        RemoveItems(items);
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
        // Clearing asks for the same confirmation as removing.
        RemoveItems(GetItems());
    }
    #endregion

    #region 批处理
    /// <summary>
    /// 开始：处理勾选的视频（“重新处理忽略已完成的任务”时跳过已完成的），同时处理的数量不超过并行任务数量
    /// </summary>
    public void StartBatch()
    {
        // Saved from the controls first, so the check and the tasks use what is on screen.
        parameters.SaveAllControls();
        if (parameters.HasNoActiveOptions())
        {
            MessageHelper.ShowWarning(this, "没有启用任何处理参数，请先在右侧设置要对视频做的处理。");
            return;
        }
        bool queued = false;
        foreach (EntryItem item in GetItems())
        {
            // Skips items that are unchecked, already running, or whose source file is gone. When
            // the ignore-completed setting is on, it also skips items already completed.
            if (!item.Checked || tasks.ContainsKey(item) || !File.Exists(item.GetMediaFile().GetSourcePath())
                || (AppSettings.GetIgnoreDealed() && item.GetState() == TaskState.Completed))
            {
                continue;
            }
            // Only marks items as Queued; Schedule starts them as slots become free.
            item.SetState(TaskState.Queued, "等待处理");
            queued = true;
        }
        // Start is still accepted with nothing new to queue while tasks run, so pressing it again
        // just resumes scheduling.
        if (!queued && tasks.Count == 0)
        {
            MessageHelper.ShowWarning(this, "请勾选要处理的视频。");
            return;
        }
        batchRunning = true;
        Schedule();
    }

    /// <summary>
    /// 停止：结束正在处理的视频，其余的保持等待
    /// </summary>
    public void StopBatch()
    {
        // Cleared first, so the Stopped reports from these tasks do not schedule new ones.
        batchRunning = false;
        // Loops over a copy, so the dictionary can change during the loop.
        foreach (VideoTask task in new List<VideoTask>(tasks.Values))
        {
            task.Stop();
        }
    }

    // 占用处理位的视频开始处理
    private void Schedule()
    {
        lvFiles.AdjustChecked(AppSettings.GetMaxTasks());
        foreach (EntryItem item in GetItems())
        {
            // Starts only checked items whose state is at or below Queued and that have no task
            // yet. This relies on the order of the TaskState values.
            if (item.IsChecked() && item.GetState() <= TaskState.Queued && !tasks.ContainsKey(item))
            {
                // Each callback captures this local, so it reports for the item it was created
                // for.
                EntryItem entry = item;
                // The second argument is the number of running tasks before this one is added, so
                // tasks started in one pass get 0, 1, 2 and so on.
                VideoTask task = new VideoTask(item.GetMediaFile(), tasks.Count, delegate (TaskState state, object data)
                {
                    // Reports may come from other threads. BeginInvoke moves them to the UI thread
                    // without blocking the task.
                    BeginInvoke(new MethodInvoker(delegate { OnTaskStateChanged(entry, state, data); }));
                }, this);
                tasks[item] = task;
                item.SetState(TaskState.Started, "开始处理");
                task.Start();
            }
        }
        // Stop is enabled only while some task is running.
        btnStop.Enabled = tasks.Count != 0;
    }

    private void OnTaskStateChanged(EntryItem item, TaskState state, object data)
    {
        // Ignores reports for items without a running task, such as items that already sent a
        // final state.
        if (!tasks.ContainsKey(item))
        {
            return;
        }
        switch (state)
        {
            case TaskState.Progressing:
                // data holds a NamedValue whose Value is a percentage, shown without decimals:
                // 42.7 shows as 43.
                item.SetState(state, string.Format("处理中 {0:F0}%", ((NamedValue)data).Value));
                return;
            case TaskState.Completed:
                item.SetState(state, "处理完成");
                // Only completed videos raise the processed count, and that count drives the trial
                // watermark.
                LicenseManager.UpdateUsage();
                UpdateLicenseLabel();
                if (AppSettings.GetDeleteOriginalMedia())
                {
                    // The source is deleted only after a successful result.
                    MediaFileHelper.DeleteFileWithRetry(item.GetMediaFile().GetSourcePath());
                }
                break;
            case TaskState.Failed:
                item.SetState(state, "处理失败：" + data);
                break;
            case TaskState.Stopped:
                item.SetState(state, "已停止");
                break;
            // Any other state keeps the task in the table and leaves the item checked.
            default:
                return;
        }
        // A final state frees the slot and unchecks the item, so the next Schedule does not start
        // it again.
        tasks.Remove(item);
        item.Uncheck();
        if (batchRunning)
        {
            Schedule();
        }
        btnStop.Enabled = tasks.Count != 0;
        // batchRunning is cleared before OnBatchCompleted, so the completion actions run once per
        // batch.
        if (batchRunning && tasks.Count == 0 && lvFiles.AreAllResolved())
        {
            batchRunning = false;
            OnBatchCompleted();
        }
    }

    // 全部完成：声音提示、打开输出文件夹、完成后的操作
    private void OnBatchCompleted()
    {
        if (AppSettings.GetSoundTip())
        {
            // Play returns at once, so the actions below are not delayed by the sound.
            new SoundPlayer(ImageResources.GetTaskCompleteSound()).Play();
        }
        if (AppSettings.GetOpenFolder())
        {
            parameters.OpenOutputFolder();
        }
        // Shutdown and exit go through a dialog; sleep happens at once.
        switch (AppSettings.GetTaskCompleteOperation())
        {
            case TaskCompleteOperation.Shutdown:
                TaskOperationForm.ShowShutdownDialog(this, ShutdownAction.Shutdown);
                break;
            case TaskCompleteOperation.Sleep:
                TaskOperationForm.SuspendSystem();
                break;
            case TaskCompleteOperation.QuitApp:
                TaskOperationForm.ShowShutdownDialog(this, ShutdownAction.Exit);
                break;
        }
    }

    /// <summary>
    /// 显示注册状态与已处理的视频数
    /// </summary>
    public void UpdateLicenseLabel()
    {
        // Example: unregistered with 3 videos processed, the label shows the limit 10 and the
        // count 3.
        lblLicense.Text = LicenseManager.IsRegistered() ? "已注册" : string.Format("未注册版本：可处理{0}个视频，已处理{1}个", LicenseManager.GetVideoLimit(), LicenseManager.GetProcessedVideoCount());
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
        StartBatch();
    }

    private void btnStop_Click(object sender, EventArgs e)
    {
        StopBatch();
    }
    #endregion

    #region 预览
    public void RunEffects(Effect effect, bool flag)
    {
        PreviewOption(effect);
    }

    public void PreviewPip(Pip pip, bool flag)
    {
        PreviewOption(pip);
    }

    /// <summary>
    /// 预览文字，文件名模式的文字取视频的文件名
    /// </summary>
    public void RFPreview(SymeFen.Text text, bool flag)
    {
        MediaFile mediaFile = GetCurrentMedia();
        // In title mode the text content is replaced by the video's file name without extension
        // before the preview. The option itself keeps that value afterwards.
        if (text.Mode == TextMode.Title && mediaFile != null)
        {
            text.Content = Path.GetFileNameWithoutExtension(mediaFile.GetSourcePath());
        }
        PreviewOption(text);
    }

    /// <summary>
    /// 在选中视频的一帧上应用选项，显示得到的图片
    /// </summary>
    public void PreviewOption(OptionBase option)
    {
        MediaFile mediaFile = GetCurrentMedia();
        // null means the list is empty.
        if (mediaFile == null)
        {
            MessageHelper.ShowWarning(this, "请先添加视频文件。");
            return;
        }
        string image = Path.Combine(AppSettings.GetTempFolder(), "preview.png");
        UseWaitCursor = true;
        // Deleted before the run, so an image from an earlier preview is not shown if this run
        // writes nothing.
        File.Delete(image);
        bool done = MediaFileHelper.ConvertWithFfmpeg(GetPreviewArguments(option, mediaFile, image), image, 60000);
        UseWaitCursor = false;
        if (!done)
        {
            MessageHelper.ShowWarning(this, "预览失败，请检查参数设置。");
            return;
        }
        Form form = new Form();
        form.BackgroundImage = MediaFileHelper.LoadImageFromFile(image);
        form.BackgroundImageLayout = ImageLayout.Zoom;
        // The window takes the image size but is at most 1280 by 720. Zoom keeps the aspect ratio
        // when the image is larger.
        form.ClientSize = new Size(Math.Min(form.BackgroundImage.Width, 1280), Math.Min(form.BackgroundImage.Height, 720));
        form.StartPosition = FormStartPosition.CenterParent;
        form.Text = "预览";
        form.Show(this);
    }

    /// <summary>
    /// 预览的 ffmpeg 参数：选项的滤镜作用于视频中间一帧（最多第 5 秒）；去头尾作用于输入，取其第一帧
    /// </summary>
    public static string GetPreviewArguments(OptionBase option, MediaFile mediaFile, string image)
    {
        string source = mediaFile.GetSourcePath();
        bool enabled = option.Enabled;
        // Turned on for the moment so Build produces the filter even when the option is off. The
        // finally block restores the flag even if Build throws.
        option.Enabled = true;
        option.MediaInfo = mediaFile;
        try
        {
            if (option is Trim)
            {
                // -update 1 lets ffmpeg write the single frame to this fixed image name.
                return string.Format("-hide_banner -y {0} -i \"{1}\" -frames:v 1 -update 1 \"{2}\"", option.Build(source, true), source, image);
            }
            // Effect options are built from the duration, and all other options from the
            // resolution.
            string filter = option.Build(option is Effect ? mediaFile.GetDuration() : mediaFile.GetResolution(), true);
            // Half the duration, capped at 5 seconds. Example: a 4-second video gives 2, and a
            // 60-second one gives 5.
            double seconds = Math.Min(5, MediaFileHelper.ParseIsoDuration(mediaFile.GetDuration()) / 2);
            // Example: with a Value of 2, a 5-second seek becomes 10.
            if (option is Speed && filter.Length != 0)
            {
                // The seek is made after the filter, on the sped-up timeline.
                seconds *= ((Speed)option).Value;
            }
            // The invariant culture keeps a dot as the decimal separator in the seek time whatever
            // the system locale. -vf is added only when the filter is not empty.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "-hide_banner -y -i \"{0}\"{1} -ss {2} -frames:v 1 -update 1 \"{3}\"", source, filter.Length == 0 ? "" : " -vf \"" + filter + "\"", seconds, image);
        }
        finally
        {
            option.Enabled = enabled;
        }
    }
    #endregion

    #region 工具
    /// <summary>
    /// 工具窗体处理的视频：勾选的，没有勾选时为全部
    /// </summary>
    private MediaFile[] GetToolMedia()
    {
        List<MediaFile> checkedFiles = new List<MediaFile>();
        List<MediaFile> allFiles = new List<MediaFile>();
        foreach (EntryItem item in GetItems())
        {
            allFiles.Add(item.GetMediaFile());
            if (item.Checked)
            {
                checkedFiles.Add(item.GetMediaFile());
            }
        }
        // Checked items take priority; with none checked, every item is used.
        MediaFile[] files = (checkedFiles.Count != 0 ? checkedFiles : allFiles).ToArray();
        // The warning is shown here, and callers stop when they get an empty array.
        if (files.Length == 0)
        {
            MessageHelper.ShowWarning(this, "请先添加视频文件。");
        }
        return files;
    }

    private string[] GetToolFiles()
    {
        return Array.ConvertAll(GetToolMedia(), m => m.GetSourcePath());
    }

    private void miConcat_Click(object sender, EventArgs e)
    {
        string[] files = GetToolFiles();
        if (files.Length != 0)
        {
            // The default output uses the first file's name plus a suffix, made unique within the
            // output folder, with the extension mp4.
            ConcatForm.ShowConcatDialog(this, files, MediaFileHelper.GetUniqueFilePath(AppSettings.GetOutputFolder(), Path.GetFileNameWithoutExtension(files[0]) + "_合并", "mp4"));
            UpdateLicenseLabel();
        }
    }

    private void miSplit_Click(object sender, EventArgs e)
    {
        string[] files = GetToolFiles();
        if (files.Length != 0)
        {
            SplitForm.ShowSplitDialog(this, files);
            UpdateLicenseLabel();
        }
    }

    private void miExtractAudio_Click(object sender, EventArgs e)
    {
        MediaFile[] media = GetToolMedia();
        // Only files with at least one audio stream go to the dialog. The warning appears only
        // when there were files but none had audio, because GetToolMedia already warned about an
        // empty list.
        MediaFile[] files = Array.FindAll(media, m => m.AudioStreams.Count != 0);
        if (files.Length != 0)
        {
            SymeFen.ExtractAudioForm.ShowExtractDialog(this, files);
        }
        else if (media.Length != 0)
        {
            MessageHelper.ShowWarning(this, "所选视频都没有音频，请先添加有音频的视频文件。");
        }
    }

    private void miExtractVideo_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            ExtractVideoForm.ShowExtractDialog(this, files);
        }
    }

    private void miExportGif_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            ExportGifForm.ShowExportDialog(this, files);
        }
    }

    private void miCover_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            CoverForm.ShowCoverDialog(this, files);
        }
    }

    private void miPictureVideo_Click(object sender, EventArgs e)
    {
        // This tool does not use the file list, so it opens even when the list is empty.
        PictureVideoForm.ShowPictureVideoDialog(this);
    }

    private void miRemoveSilence_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            RemoveSilenceForm.ShowDialog(this, files);
        }
    }

    private void miFillFrame_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            FillFrameForm.ShowFillFrame(this, files);
        }
    }

    private void miFlipConcat_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            FlipConcatForm.ConfigureAndShow(this, files);
            UpdateLicenseLabel();
        }
    }

    private void miTransConcat_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            TransConcatForm.ShowTransConcatDialog(this, files);
            UpdateLicenseLabel();
        }
    }

    private void miGuideBar_Click(object sender, EventArgs e)
    {
        MediaFile[] files = GetToolMedia();
        if (files.Length != 0)
        {
            GuideBarForm.ShowGuideBar(this, files);
        }
    }
    #endregion

    #region 设置
    private void miOptions_Click(object sender, EventArgs e)
    {
        OptionForm.ConfirmOptions(this);
    }

    private void miSubtitleStyle_Click(object sender, EventArgs e)
    {
        SubtitleStyleFrom.ShowStyleDialog(this);
    }

    private void miSaveParameters_Click(object sender, EventArgs e)
    {
        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Filter = "参数文件|*.ini";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                parameters.SaveParameterFile(dialog.FileName);
            }
        }
    }

    private void miRegister_Click(object sender, EventArgs e)
    {
        RegisterForm.ShowRegisterDialog(this);
        // Read again after the dialog, because registering can change the state.
        UpdateLicenseLabel();
    }

    private void miUpdate_Click(object sender, EventArgs e)
    {
        MediaFileHelper.StartUpdater(Handle, 1);
    }

    private void miAbout_Click(object sender, EventArgs e)
    {
        AboutForm.ShowAbout(this);
    }

    private void miLoadParameters_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Filter = "参数文件|*.ini";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                parameters.LoadParameterFile(dialog.FileName);
            }
        }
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
    /// Builds every control in code. lvFiles is added first, so it is laid out last and its Fill
    /// takes the space left by the parameters panel and the two strips.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        toolStrip = new ToolStrip();
        btnAddFiles = new ToolStripButton();
        btnAddFolder = new ToolStripButton();
        btnRemove = new ToolStripButton();
        btnClear = new ToolStripButton();
        btnStart = new ToolStripButton();
        btnStop = new ToolStripButton();
        lblLicense = new ToolStripStatusLabel();
        btnTools = new ToolStripDropDownButton();
        miConcat = new ToolStripMenuItem();
        miSplit = new ToolStripMenuItem();
        miExtractAudio = new ToolStripMenuItem();
        miExtractVideo = new ToolStripMenuItem();
        miExportGif = new ToolStripMenuItem();
        miCover = new ToolStripMenuItem();
        miPictureVideo = new ToolStripMenuItem();
        btnSettings = new ToolStripDropDownButton();
        btnHelp = new ToolStripDropDownButton();
        miRegister = new ToolStripMenuItem();
        miUpdate = new ToolStripMenuItem();
        miAbout = new ToolStripMenuItem();
        miOptions = new ToolStripMenuItem();
        miSubtitleStyle = new ToolStripMenuItem();
        miSaveParameters = new ToolStripMenuItem();
        miLoadParameters = new ToolStripMenuItem();
        miRemoveSilence = new ToolStripMenuItem();
        miFillFrame = new ToolStripMenuItem();
        miFlipConcat = new ToolStripMenuItem();
        miTransConcat = new ToolStripMenuItem();
        miGuideBar = new ToolStripMenuItem();
        parameters = new Parameters();
        lvFiles = new ReorderableListView();
        statusStrip = new StatusStrip();
        lblCount = new ToolStripStatusLabel();
        toolStrip.SuspendLayout();
        statusStrip.SuspendLayout();
        SuspendLayout();
        toolStrip.Items.AddRange(new ToolStripItem[] { btnAddFiles, btnAddFolder, btnRemove, btnClear, btnStart, btnStop, btnTools, btnSettings, btnHelp });
        toolStrip.Name = "toolStrip";
        btnAddFiles.Name = "btnAddFiles";
        btnAddFiles.Text = "添加文件";
        btnAddFiles.Click += new EventHandler(btnAddFiles_Click);
        btnAddFolder.Name = "btnAddFolder";
        btnAddFolder.Text = "添加目录";
        btnAddFolder.Click += new EventHandler(btnAddFolder_Click);
        btnRemove.Name = "btnRemove";
        btnRemove.Text = "移除";
        btnRemove.Click += new EventHandler(btnRemove_Click);
        btnClear.Name = "btnClear";
        btnClear.Text = "清空";
        btnClear.Click += new EventHandler(btnClear_Click);
        btnStart.Name = "btnStart";
        btnStart.Text = "开始";
        btnStart.Click += new EventHandler(btnStart_Click);
        btnStop.Enabled = false;
        btnStop.Name = "btnStop";
        btnStop.Text = "停止";
        btnStop.Click += new EventHandler(btnStop_Click);
        btnTools.DropDownItems.AddRange(new ToolStripItem[] { miConcat, miSplit, miExtractAudio, miExtractVideo, miExportGif, miCover, miPictureVideo, miRemoveSilence, miFillFrame, miFlipConcat, miTransConcat, miGuideBar });
        btnTools.Name = "btnTools";
        btnTools.Text = "工具";
        miConcat.Name = "miConcat";
        miConcat.Text = "视频合并...";
        miConcat.Click += new EventHandler(miConcat_Click);
        miSplit.Name = "miSplit";
        miSplit.Text = "视频分割...";
        miSplit.Click += new EventHandler(miSplit_Click);
        miExtractAudio.Name = "miExtractAudio";
        miExtractAudio.Text = "抽取音频...";
        miExtractAudio.Click += new EventHandler(miExtractAudio_Click);
        miExtractVideo.Name = "miExtractVideo";
        miExtractVideo.Text = "提取视频...";
        miExtractVideo.Click += new EventHandler(miExtractVideo_Click);
        miExportGif.Name = "miExportGif";
        miExportGif.Text = "导出GIF...";
        miExportGif.Click += new EventHandler(miExportGif_Click);
        miCover.Name = "miCover";
        miCover.Text = "封面截图...";
        miCover.Click += new EventHandler(miCover_Click);
        miPictureVideo.Name = "miPictureVideo";
        miPictureVideo.Text = "图片转视频...";
        miPictureVideo.Click += new EventHandler(miPictureVideo_Click);
        btnSettings.DropDownItems.AddRange(new ToolStripItem[] { miOptions, miSubtitleStyle, miSaveParameters, miLoadParameters });
        btnSettings.Name = "btnSettings";
        btnSettings.Text = "设置";
        miOptions.Name = "miOptions";
        miOptions.Text = "选项...";
        miOptions.Click += new EventHandler(miOptions_Click);
        miSubtitleStyle.Name = "miSubtitleStyle";
        miSubtitleStyle.Text = "字幕样式...";
        miSubtitleStyle.Click += new EventHandler(miSubtitleStyle_Click);
        miSaveParameters.Name = "miSaveParameters";
        miSaveParameters.Text = "保存参数文件...";
        miSaveParameters.Click += new EventHandler(miSaveParameters_Click);
        miLoadParameters.Name = "miLoadParameters";
        miLoadParameters.Text = "载入参数文件...";
        miLoadParameters.Click += new EventHandler(miLoadParameters_Click);
        miRemoveSilence.Name = "miRemoveSilence";
        miRemoveSilence.Text = "静音片段去除...";
        miRemoveSilence.Click += new EventHandler(miRemoveSilence_Click);
        miFillFrame.Name = "miFillFrame";
        miFillFrame.Text = "补帧...";
        miFillFrame.Click += new EventHandler(miFillFrame_Click);
        miFlipConcat.Name = "miFlipConcat";
        miFlipConcat.Text = "镜像重组...";
        miFlipConcat.Click += new EventHandler(miFlipConcat_Click);
        miTransConcat.Name = "miTransConcat";
        miTransConcat.Text = "转场重组...";
        miTransConcat.Click += new EventHandler(miTransConcat_Click);
        miGuideBar.Name = "miGuideBar";
        miGuideBar.Text = "进度条...";
        miGuideBar.Click += new EventHandler(miGuideBar_Click);
        btnHelp.DropDownItems.AddRange(new ToolStripItem[] { miRegister, miUpdate, miAbout });
        btnHelp.Name = "btnHelp";
        btnHelp.Text = "帮助";
        miRegister.Name = "miRegister";
        miRegister.Text = "注册...";
        miRegister.Click += new EventHandler(miRegister_Click);
        miUpdate.Name = "miUpdate";
        miUpdate.Text = "检查更新";
        miUpdate.Click += new EventHandler(miUpdate_Click);
        miAbout.Name = "miAbout";
        miAbout.Text = "关于...";
        miAbout.Click += new EventHandler(miAbout_Click);
        parameters.Dock = DockStyle.Right;
        parameters.Name = "parameters";
        lvFiles.CheckBoxes = true;
        lvFiles.Columns.Add("序号", 50);
        lvFiles.Columns.Add("文件名", 260);
        lvFiles.Columns.Add("时长", 100);
        lvFiles.Columns.Add("状态", 120);
        lvFiles.Columns.Add("分辨率", 90);
        lvFiles.Dock = DockStyle.Fill;
        lvFiles.FullRowSelect = true;
        lvFiles.HideSelection = false;
        lvFiles.Name = "lvFiles";
        lvFiles.OwnerDraw = true;
        lvFiles.ReorderEnabled = true;
        lvFiles.View = View.Details;
        statusStrip.Items.AddRange(new ToolStripItem[] { lblCount, lblLicense });
        statusStrip.Name = "statusStrip";
        lblCount.Name = "lblCount";
        lblCount.Text = "共0个文件";
        lblLicense.Name = "lblLicense";
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(1100, 600);
        Controls.Add(lvFiles);
        Controls.Add(parameters);
        Controls.Add(toolStrip);
        Controls.Add(statusStrip);
        Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
        Name = "MainForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "视频批量处理";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
