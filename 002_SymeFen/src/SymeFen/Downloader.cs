namespace SymeFen
{
    /// <summary>
    /// 下载参数类：没有启用时没有可做的处理
    /// </summary>
    public class Downloader : OptionBase
    {
    }
}
