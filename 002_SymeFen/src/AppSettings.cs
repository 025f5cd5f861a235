using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SymeFen;

/// <summary>
/// 程序设置，保存在 INI 配置文件中（选项在 [Options] 节）
/// </summary>
public static class AppSettings
{
    private const string OptionsSection = "Options";

    private static IniFile iniFile;

    /// <summary>
    /// 视频文件扩展名（同时用作打开文件对话框的过滤器）
    /// </summary>
    public static string VideoExtensions = "*.mp4;*.mkv;*.avi;*.mov;*.wmv;*.flv;*.f4v;*.m4v;*.mpg;*.mpeg;*.ts;*.mts;*.m2ts;*.3gp;*.webm;*.rmvb;*.rm;*.vob";

    /// <summary>
    /// 图片文件扩展名
    /// </summary>
    public static string ImageFileFilter = "*.jpg;*.jpeg;*.png;*.bmp;*.gif";

    /// <summary>
    /// 字幕文件扩展名
    /// </summary>
    public static string SubtitleExtensions = ".srt;.ass;.ssa;.vtt;.sub";

    /// <summary>
    /// 默认输出格式的扩展名
    /// </summary>
    public static string OutputExtension = "mp4";

    /// <summary>
    /// 程序版本（升级程序参数）
    /// </summary>
    public static string string_1 = Assembly.GetExecutingAssembly().GetName().Version.ToString();

    #region 配置文件
    public static void SetIniFile(IniFile value)
    {
        iniFile = value;
    }

    private static IniFile GetIniFile()
    {
        if (iniFile == null)
        {
            iniFile = new IniFile(GetIniFilePath());
        }
        return iniFile;
    }

    public static string GetIniFilePath()
    {
        return Path.Combine(GetAppDirectory(), "SymeFen.ini");
    }

    private static string ReadOption(string key, string defaultValue)
    {
        return GetIniFile().Read(OptionsSection, key, defaultValue);
    }

    private static bool ReadOption(string key, bool defaultValue)
    {
        return ReadOption(key, defaultValue ? "1" : "0") == "1";
    }

    private static int ReadOption(string key, int defaultValue)
    {
        return NumberParser.ParseInt(ReadOption(key, defaultValue.ToString()), defaultValue);
    }
    #endregion

    #region 程序目录
    /// <summary>
    /// 程序所在目录（其下 ffmpeg\ffmpeg.exe、ffmpeg\ffprobe.exe）
    /// </summary>
    public static string GetAppDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
    }

    /// <summary>
    /// 临时目录，为程序目录的直接子目录（ffmpeg 以程序目录为工作目录引用其中的字体）
    /// </summary>
    public static string GetTempFolder()
    {
        string folder = Path.Combine(GetAppDirectory(), "temp");
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        return folder;
    }

    /// <summary>
    /// 批处理删除文件所用的目录
    /// </summary>
    public static string smethod_8()
    {
        return Path.GetTempPath();
    }

    public static string GetOutputFolder()
    {
        return ReadOption("OutputFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SymeFen"));
    }
    #endregion

    #region 程序文件
    /// <summary>
    /// 产品标识
    /// </summary>
    public static string smethod_2()
    {
        return "SymeFen";
    }

    /// <summary>
    /// 校验签名的文件：程序自身
    /// </summary>
    public static string smethod_6()
    {
        return typeof(AppSettings).Assembly.Location;
    }

    /// <summary>
    /// 升级程序
    /// </summary>
    public static string smethod_12()
    {
        return Path.Combine(GetAppDirectory(), "Updater.exe");
    }

    /// <summary>
    /// 升级完成后重新启动的程序
    /// </summary>
    public static string smethod_16()
    {
        return typeof(AppSettings).Assembly.Location;
    }

    /// <summary>
    /// 该文件存在时不校验程序签名：本程序不设这样的文件，签名总是校验
    /// </summary>
    public static string smethod_17()
    {
        return string.Empty;
    }
    #endregion

    #region 选项
    public static OutputFormat GetOutputFormat()
    {
        return (OutputFormat)ReadOption("OutputFormat", (int)OutputFormat.Mp4);
    }

    public static bool GetOverwriteExisting()
    {
        return ReadOption("OverwriteExisting", false);
    }

    public static bool GetAutoLoadSubtitle()
    {
        return ReadOption("AutoLoadSubtitle", true);
    }

    public static bool GetAutoLoadCover()
    {
        return ReadOption("AutoLoadCover", false);
    }

    public static bool GetAddNumberIndex()
    {
        return ReadOption("AddNumberIndex", false);
    }

    public static bool GetLoadSubFolder()
    {
        return ReadOption("LoadSubFolder", false);
    }

    public static bool GetSeparateFolder()
    {
        return ReadOption("SeparateFolder", true);
    }

    public static bool GetFissionFolder()
    {
        return ReadOption("FissionFolder", false);
    }

    public static bool GetShowRemoveTip()
    {
        return ReadOption("ShowRemoveTip", true);
    }

    /// <summary>
    /// 裂变数量：每个视频输出的文件数
    /// </summary>
    public static int smethod_88()
    {
        return ReadOption("FissionCount", 1);
    }

    /// <summary>
    /// 分离的内置字幕流序号
    /// </summary>
    public static int smethod_100()
    {
        return ReadOption("SubtitleIndex", 0);
    }

    /// <summary>
    /// 默认分辨率
    /// </summary>
    public static KeyValuePair<string, string> smethod_135()
    {
        return new KeyValuePair<string, string>("720P", "1280x720");
    }
    #endregion
}
