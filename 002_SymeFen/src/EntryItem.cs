/*
 * List view row for one media file, holding its task state and a running flag set through Check
 * and Uncheck. SetState writes the state column and notifies ItemChanged. RefreshState probes
 * media that is not yet done, then rewrites the name, duration, state and resolution columns.
 * IsEnabled requires the row to be checked, not failed, and its source file to exist.
 */
using System.IO;
using System.Windows.Forms;

/// <summary>
/// 文件列表中的一项：一个媒体文件及其处理状态。
/// 列：0 序号，1 文件名，2 时长，3 状态，4 分辨率
/// </summary>
public class EntryItem : ListViewItem, IEntry
{
    /// <summary>
    /// 置位表示未注册
    /// </summary>
    public static bool LicenseFlag;

    /// <summary>
    /// Public delegate field; SetState calls it with this item and the new state.
    /// </summary>
    public ItemChangedHandler ItemChanged;

    private MediaFile mediaFile;
    private TaskState state = TaskState.Idle;
    private string stateText = string.Empty;
    private bool running;

    /// <summary>
    /// Five empty sub-items are created up front so columns 1 to 4 can be written by index, and
    /// every row starts checked.
    /// </summary>
    public EntryItem(MediaFile mediaFile) : base(new string[] { "", "", "", "", "" })
    {
        this.mediaFile = mediaFile;
        Checked = true;
        RefreshState();
    }

    public MediaFile GetMediaFile()
    {
        return mediaFile;
    }

    public TaskState GetState()
    {
        return state;
    }

    /// <summary>
    /// 设置状态及状态列的文字
    /// </summary>
    public void SetState(TaskState value, string text)
    {
        state = value;
        stateText = text;
        SubItems[3].Text = text;
        // Copying the handler to a local first means it cannot become null between the check and
        // the call.
        ItemChangedHandler handler = ItemChanged;
        if (handler != null)
        {
            handler(this, value);
        }
    }

    /// <summary>
    /// 是否占用一个处理位（同时处理的数量不超过并行任务数量）
    /// </summary>
    public bool IsChecked()
    {
        // Returns the running flag, not the list view's check box.
        return running;
    }

    /// <summary>
    /// 勾选、源文件存在且未失败的才处理
    /// </summary>
    public bool IsEnabled()
    {
        return Checked && state != TaskState.Failed && File.Exists(mediaFile.GetSourcePath());
    }

    public void Check()
    {
        running = true;
    }

    public void Uncheck()
    {
        running = false;
    }

    /// <summary>
    /// 按媒体信息和状态刷新各列；同时读取信息的进程数已满而未读取的，再次读取
    /// </summary>
    public void RefreshState()
    {
        if (!mediaFile.GetIsDone())
        {
            mediaFile.ProbeMedia();
        }
        SubItems[1].Text = Path.GetFileName(mediaFile.GetSourcePath());
        SubItems[2].Text = mediaFile.GetDuration();
        // stateText is written back so a refresh keeps the last state text.
        SubItems[3].Text = stateText;
        SubItems[4].Text = mediaFile.GetResolution();
    }
}
