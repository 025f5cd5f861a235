using System.Net;

/// <summary>
/// 文件下载
/// </summary>
public class FileDownloader : WebClient
{
}
