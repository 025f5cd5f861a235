/*
 * Holds the output path and the index of the video being captured for the cover, and splits a
 * title into lines using the cover's line-break settings from AppSettings, with no characters
 * deleted.
 */
using SymeFen;

public partial class CoverForm : BaseForm
{
    // 当前封面图片的输出文件
    private string outputPath;

    // 正在截取的视频序号
    private int processIndex;

    /// <summary>
    /// 按封面的断行设置把标题拆成多行
    /// </summary>
    private string[] SplitLines(string title)
    {
        SymeFen.Cover cover = AppSettings.GetCover();
        SymeFen.Text text = new SymeFen.Text { Mode = TextMode.Title, Content = title, BrokenTitle = cover.BrokenTitle, BrokenChars = cover.BrokenChars, IncludeChars = cover.IncludeChars, DeleteChars = string.Empty };
        return text.GetLines();
    }
}
