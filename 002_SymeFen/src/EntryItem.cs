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

    public ItemChangedHandler ItemChanged;

    private MediaFile mediaFile;
    private TaskState state = TaskState.Idle;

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

    public bool IsChecked()
    {
        return Checked;
    }

    /// <summary>
    /// 源文件存在才能处理
    /// </summary>
    public bool IsEnabled()
    {
        return File.Exists(mediaFile.GetSourcePath());
    }

    public void Check()
    {
        Checked = true;
    }

    public void Uncheck()
    {
        Checked = false;
    }

    /// <summary>
    /// 按媒体信息刷新各列；同时读取信息的进程数已满而未读取的，再次读取
    /// </summary>
    public void RefreshState()
    {
        if (!mediaFile.GetIsDone())
        {
            mediaFile.ProbeMedia();
        }
        SubItems[1].Text = Path.GetFileName(mediaFile.GetSourcePath());
        SubItems[2].Text = mediaFile.GetDuration();
        SubItems[4].Text = mediaFile.GetResolution();
    }
}
