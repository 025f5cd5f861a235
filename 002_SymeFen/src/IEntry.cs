/// <summary>
/// 文件列表中的一项
/// </summary>
public interface IEntry
{
    /// <summary>
    /// The media file that this list entry stands for.
    /// </summary>
    MediaFile GetMediaFile();

    TaskState GetState();

    bool IsChecked();

    bool IsEnabled();

    void Check();

    void Uncheck();

    void RefreshState();
}
