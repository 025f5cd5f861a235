/*
 * Stores program settings in an INI file and hands out the option objects behind the parameter
 * panel. Scalar options go through ReadOption, which caches each key's raw string on first read
 * (null when absent), and through WriteOption/WriteValue, which write to the file and update that
 * cache. GetOption creates each option type once by reflection, loads it and caches it, so every
 * Get* accessor shares one instance. LoadParameters points iniFile at a parameter file while the
 * options load and then restores it, and ApplyParameters saves them to the current file. The rest
 * are path, product and default-value helpers.
 */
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
    /// <summary>
    /// Writes to this section are mirrored into the optionValues cache by WriteValue, so later
    /// reads agree with what was written.
    /// </summary>
    private const string OptionsSection = "Options";

    /// <summary>
    /// Created lazily by GetIniFile from GetIniFilePath; SetIniFile and LoadParameters replace it.
    /// </summary>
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
    /// 音频文件扩展名
    /// </summary>
    public static string AudioFileFilter = "*.mp3;*.m4a;*.aac;*.wav;*.flac;*.ogg";

    /// <summary>
    /// 视频画面的最小宽度、高度
    /// </summary>
    public static int Screen_Width = 320;

    /// <summary>
    /// Paired with Screen_Width as the minimum frame size, 320x240.
    /// </summary>
    public static int Screen_Height = 240;

    /// <summary>
    /// 默认输出格式的扩展名
    /// </summary>
    public static string OutputExtension = "mp4";

    /// <summary>
    /// 程序版本（升级程序参数）
    /// </summary>
    public static string FullVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

    #region 配置文件
    /// <summary>
    /// Raw [Options] strings keyed by option name. A null value means the key was read and was
    /// absent, so the file is not read again for that key. Save writes back only non-null entries.
    /// </summary>
    private static Dictionary<string, string> optionValues = new Dictionary<string, string>();

    /// <summary>
    /// One instance per option type, filled by GetOption. Every caller gets the same object, so an
    /// edit made through one accessor is visible to all of them.
    /// </summary>
    private static Dictionary<Type, OptionBase> options = new Dictionary<Type, OptionBase>();

    /// <summary>
    /// 参数面板的全部选项（参数文件中的各节）
    /// </summary>
    private static readonly Type[] ParameterTypes =
    {
        typeof(RemoveWatermark), typeof(AddWatermark), typeof(Crop), typeof(Pip), typeof(Trim), typeof(Opening), typeof(Ending),
        typeof(Frame), typeof(Speed), typeof(Text1), typeof(Text2), typeof(Text3), typeof(BGMusic), typeof(Adjust), typeof(Effect),
        typeof(SplitScreen), typeof(Resolution), typeof(RotateFlip), typeof(RemoveFrame), typeof(Fps), typeof(Zoom), typeof(Bitrate),
        typeof(Subtitle), typeof(Downloader),
    };

    /// <summary>
    /// 设置保存到的配置文件，返回原来的配置文件
    /// </summary>
    public static IniFile SetIniFile(IniFile value)
    {
        // GetIniFile runs before the assignment, so the returned previous file is never null: if
        // none was set yet, the default file is created and returned.
        IniFile previous = GetIniFile();
        iniFile = value;
        return previous;
    }

    private static IniFile GetIniFile()
    {
        if (iniFile == null)
        {
            // First use creates the default SymeFen.ini next to the program.
            iniFile = new IniFile(GetIniFilePath());
        }
        return iniFile;
    }

    public static string GetIniFilePath()
    {
        return Path.Combine(GetAppDirectory(), "SymeFen.ini");
    }

    /// <summary>
    /// 读取配置值，没有时为 null
    /// </summary>
    public static string ReadValue(string section, string key)
    {
        // A null default lets ReadOption tell an absent key from one stored as an empty string.
        return GetIniFile().Read(section, key, null);
    }

    public static void WriteValue(string section, string key, string value)
    {
        GetIniFile().Write(section, key, value);
        // Keeps the read cache in step with the file, so a getter called after a setter returns
        // the new value without rereading the file.
        if (section == OptionsSection)
        {
            optionValues[key] = value;
        }
    }

    /// <summary>
    /// 保存选项；all 时包括尚未用到的选项
    /// </summary>
    public static void Save(bool all)
    {
        // The loop runs over a copy because WriteValue assigns optionValues[key] while it runs,
        // and changing the live dictionary could break the enumerator.
        foreach (KeyValuePair<string, string> pair in new List<KeyValuePair<string, string>>(optionValues))
        {
            if (pair.Value != null)
            {
                WriteValue(OptionsSection, pair.Key, pair.Value);
            }
        }
        // When all is true, every type in ParameterTypes goes through GetOption, so types not yet
        // used are created, loaded and saved. Types outside that array, such as Concat or Gif, are
        // skipped in this case even if cached. When all is false, only the cached instances are
        // saved, copied to an array first.
        foreach (OptionBase option in all ? Array.ConvertAll(ParameterTypes, GetOption) : new List<OptionBase>(options.Values).ToArray())
        {
            option.Save();
        }
    }

    /// <summary>
    /// 从参数文件载入参数面板的选项
    /// </summary>
    public static void LoadParameters(string fileName)
    {
        // The current file is kept so it can be put back after the parameter file has been read.
        IniFile current = GetIniFile();
        iniFile = new IniFile(fileName);
        try
        {
            foreach (Type type in ParameterTypes)
            {
                // An option not yet cached is created by GetOption and already loaded from the
                // parameter file, so Load runs on it twice. Cached options are reloaded in place,
                // which changes the objects every accessor returns.
                GetOption(type).Load();
            }
        }
        finally
        {
            // This runs in finally, so the settings file is restored even when a Load throws, and
            // later writes never go to the parameter file.
            iniFile = current;
        }
    }

    /// <summary>
    /// 把载入的参数保存为当前设置
    /// </summary>
    public static void ApplyParameters()
    {
        // Meant to follow LoadParameters: it writes the values just loaded into the current
        // settings file. Types outside ParameterTypes are untouched.
        foreach (Type type in ParameterTypes)
        {
            GetOption(type).Save();
        }
    }

    /// <summary>
    /// The type must have a public parameterless constructor and derive from OptionBase. Otherwise
    /// Activator.CreateInstance or the cast throws.
    /// </summary>
    private static OptionBase GetOption(Type type)
    {
        OptionBase option;
        if (!options.TryGetValue(type, out option))
        {
            option = (OptionBase)Activator.CreateInstance(type);
            // The option is loaded before it is cached, so no caller ever gets an instance that
            // has not been loaded.
            option.Load();
            options[type] = option;
        }
        return option;
    }

    private static string ReadOption(string key, string defaultValue)
    {
        string value;
        if (!optionValues.TryGetValue(key, out value))
        {
            // The cache is missed only once per key. After that the stored value, including null,
            // answers every read.
            value = ReadValue(OptionsSection, key);
            optionValues[key] = value;
        }
        // The default applies only when the key is absent (null). A stored empty string is
        // returned as is, for example an empty AudioBitrate.
        return value ?? defaultValue;
    }

    private static bool ReadOption(string key, bool defaultValue)
    {
        // Only the exact string "1" counts as true. With default true, an absent key yields "1"
        // and so true, but a stored "true" reads as false.
        return ReadOption(key, defaultValue ? "1" : "0") == "1";
    }

    private static int ReadOption(string key, int defaultValue)
    {
        // The int default serves twice: as the string used when the key is absent and as the
        // fallback handed to NumberParser.ParseInt.
        return NumberParser.ParseInt(ReadOption(key, defaultValue.ToString()), defaultValue);
    }

    private static void WriteOption(string key, object value)
    {
        // A bool is stored as 1 or 0 and an enum as its int value, for example AudioFormat by
        // number. Anything else uses ToString, so a null value throws NullReferenceException.
        WriteValue(OptionsSection, key, value is bool ? ((bool)value ? "1" : "0") : value is Enum ? ((int)value).ToString() : value.ToString());
    }
    #endregion

    #region 程序目录
    /// <summary>
    /// 程序所在目录（其下 ffmpeg\ffmpeg.exe、ffmpeg\ffprobe.exe）
    /// </summary>
    public static string GetAppDirectory()
    {
        // The base directory of the application domain, which holds the settings file, ffmpeg,
        // list and billing.
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>
    /// 临时目录，为程序目录的直接子目录（ffmpeg 以程序目录为工作目录引用其中的字体）
    /// </summary>
    public static string GetTempFolder()
    {
        // Created on demand at every call, so callers can write into it right away.
        // CreateDirectory also builds missing parent folders.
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
    public static string GetBatchFolder()
    {
        // The system temp folder, not the program's own temp folder above.
        return Path.GetTempPath();
    }

    /// <summary>
    /// 水印方案文件（方案名.ini）所在目录
    /// </summary>
    public static string GetListFolder()
    {
        // Only the path is returned; the folder is not created here.
        return Path.Combine(GetAppDirectory(), "list");
    }
    #endregion

    #region 程序文件
    /// <summary>
    /// 产品名称（试用水印的文字）
    /// </summary>
    public static string GetProductName()
    {
        return "SymeFen";
    }

    /// <summary>
    /// 程序版本
    /// </summary>
    public static string GetProductVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
    }

    /// <summary>
    /// 首次注册的购买页面（本机的支付替身页面）
    /// </summary>
    public static string GetFirstRegisterUrl()
    {
        return DesktopFeeCallbackURL;
    }

    /// <summary>
    /// 支付页面：指向本机的支付替身页面（stubs/billing/pay.html，复制在程序目录的 billing 下）
    /// </summary>
    public static string DesktopFeeCallbackURL = new Uri(Path.Combine(GetAppDirectory(), "billing", "pay.html")).AbsoluteUri;

    /// <summary>
    /// 该文件存在时不显示购买菜单
    /// </summary>
    public static string GetSpecialEmailPath()
    {
        // Only the path is returned; whether the file exists is checked by the caller.
        return Path.Combine(GetAppDirectory(), "special_email.txt");
    }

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
        // The location of this assembly on disk, the same path that GetRestartPath returns.
        return typeof(AppSettings).Assembly.Location;
    }

    /// <summary>
    /// 升级程序
    /// </summary>
    public static string GetUpdaterPath()
    {
        // Updater.exe is expected directly in the program directory.
        return Path.Combine(GetAppDirectory(), "Updater.exe");
    }

    /// <summary>
    /// 升级完成后重新启动的程序
    /// </summary>
    public static string GetRestartPath()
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

    #region 参数
    /// <summary>
    /// 去水印
    /// </summary>
    public static RemoveWatermark GetRemoveWatermark()
    {
        // Each accessor returns the shared cached instance from GetOption, so the cast must match
        // the type used as the key.
        return (RemoveWatermark)GetOption(typeof(RemoveWatermark));
    }

    /// <summary>
    /// 加水印
    /// </summary>
    public static AddWatermark GetAddWatermark()
    {
        return (AddWatermark)GetOption(typeof(AddWatermark));
    }

    /// <summary>
    /// 裁剪
    /// </summary>
    public static Crop GetCrop()
    {
        return (Crop)GetOption(typeof(Crop));
    }

    /// <summary>
    /// 画中画
    /// </summary>
    public static Pip GetPip()
    {
        return (Pip)GetOption(typeof(Pip));
    }

    /// <summary>
    /// 去头尾
    /// </summary>
    public static Trim GetTrim()
    {
        return (Trim)GetOption(typeof(Trim));
    }

    /// <summary>
    /// 片头
    /// </summary>
    public static Opening GetOpening()
    {
        return (Opening)GetOption(typeof(Opening));
    }

    /// <summary>
    /// 片尾
    /// </summary>
    public static Ending GetEnding()
    {
        return (Ending)GetOption(typeof(Ending));
    }

    /// <summary>
    /// 边框
    /// </summary>
    public static Frame GetFrame()
    {
        return (Frame)GetOption(typeof(Frame));
    }

    /// <summary>
    /// 变速
    /// </summary>
    public static Speed GetSpeed()
    {
        return (Speed)GetOption(typeof(Speed));
    }

    /// <summary>
    /// 文本1
    /// </summary>
    public static SymeFen.Text GetText1()
    {
        // Text1, Text2 and Text3 are separate cache keys with separate INI sections, and each is
        // returned as SymeFen.Text. The cast succeeds only because each of those types is or
        // derives from SymeFen.Text.
        return (SymeFen.Text)GetOption(typeof(Text1));
    }

    /// <summary>
    /// 文本2
    /// </summary>
    public static SymeFen.Text GetText2()
    {
        return (SymeFen.Text)GetOption(typeof(Text2));
    }

    /// <summary>
    /// 文本3
    /// </summary>
    public static SymeFen.Text GetText3()
    {
        return (SymeFen.Text)GetOption(typeof(Text3));
    }

    /// <summary>
    /// 背景音
    /// </summary>
    public static BGMusic GetBGMusic()
    {
        return (BGMusic)GetOption(typeof(BGMusic));
    }

    /// <summary>
    /// 画面调整
    /// </summary>
    public static Adjust GetAdjust()
    {
        return (Adjust)GetOption(typeof(Adjust));
    }

    /// <summary>
    /// 更多效果
    /// </summary>
    public static Effect GetEffect()
    {
        return (Effect)GetOption(typeof(Effect));
    }

    /// <summary>
    /// 宫格分屏
    /// </summary>
    public static SplitScreen GetSplitScreen()
    {
        return (SplitScreen)GetOption(typeof(SplitScreen));
    }

    /// <summary>
    /// 分辨率
    /// </summary>
    public static Resolution GetResolution()
    {
        return (Resolution)GetOption(typeof(Resolution));
    }

    /// <summary>
    /// 旋转翻转
    /// </summary>
    public static RotateFlip GetRotateFlip()
    {
        return (RotateFlip)GetOption(typeof(RotateFlip));
    }

    /// <summary>
    /// 抽帧
    /// </summary>
    public static RemoveFrame GetRemoveFrame()
    {
        return (RemoveFrame)GetOption(typeof(RemoveFrame));
    }

    /// <summary>
    /// 帧率
    /// </summary>
    public static Fps GetFps()
    {
        return (Fps)GetOption(typeof(Fps));
    }

    /// <summary>
    /// 动态缩放
    /// </summary>
    public static Zoom GetZoom()
    {
        return (Zoom)GetOption(typeof(Zoom));
    }

    /// <summary>
    /// 码率
    /// </summary>
    public static Bitrate GetBitrate()
    {
        return (Bitrate)GetOption(typeof(Bitrate));
    }

    /// <summary>
    /// 字幕样式
    /// </summary>
    public static Subtitle GetSubtitleConfig()
    {
        return (Subtitle)GetOption(typeof(Subtitle));
    }

    /// <summary>
    /// 下载
    /// </summary>
    public static Downloader GetDownloader()
    {
        return (Downloader)GetOption(typeof(Downloader));
    }

    /// <summary>
    /// 合并
    /// </summary>
    public static Concat GetConcat()
    {
        // Concat and the accessors after it use types that are not in ParameterTypes.
        // LoadParameters and ApplyParameters never touch them, and Save saves them only when
        // called with all set to false after they have been used.
        return (Concat)GetOption(typeof(Concat));
    }

    /// <summary>
    /// 转场重组
    /// </summary>
    public static TransConcat GetTransConcat()
    {
        return (TransConcat)GetOption(typeof(TransConcat));
    }

    /// <summary>
    /// 镜像重组
    /// </summary>
    public static FlipConcat GetFlipConcat()
    {
        return (FlipConcat)GetOption(typeof(FlipConcat));
    }

    /// <summary>
    /// 去静音
    /// </summary>
    public static Silence GetDefaultSilence()
    {
        return (Silence)GetOption(typeof(Silence));
    }

    /// <summary>
    /// 补帧
    /// </summary>
    public static FillFrame GetFillFrame()
    {
        return (FillFrame)GetOption(typeof(FillFrame));
    }

    /// <summary>
    /// 分割
    /// </summary>
    public static Split GetSplitSettings()
    {
        return (Split)GetOption(typeof(Split));
    }

    /// <summary>
    /// 进度条
    /// </summary>
    public static GuideBar GetGuideBar()
    {
        return (GuideBar)GetOption(typeof(GuideBar));
    }

    /// <summary>
    /// 封面截图
    /// </summary>
    public static Cover GetCover()
    {
        return (Cover)GetOption(typeof(Cover));
    }

    /// <summary>
    /// 导出动图
    /// </summary>
    public static Gif GetGif()
    {
        return (Gif)GetOption(typeof(Gif));
    }

    /// <summary>
    /// 图片转视频
    /// </summary>
    public static PictureVideo GetPictureVideo()
    {
        return (PictureVideo)GetOption(typeof(PictureVideo));
    }

    /// <summary>
    /// 抽取音频的格式
    /// </summary>
    public static AudioFormat GetAudioFormat()
    {
        // The stored number is cast straight to the enum, so a value with no matching member is
        // returned as is.
        return (AudioFormat)ReadOption("AudioFormat", (int)AudioFormat.Default);
    }

    public static void SetAudioFormat(AudioFormat value)
    {
        WriteOption("AudioFormat", value);
    }

    /// <summary>
    /// 抽取音频的码率，空为默认
    /// </summary>
    public static string GetAudioBitrate()
    {
        // The default is empty, and GetAudioCodec treats empty and 默认 alike as "let the encoder
        // choose".
        return ReadOption("AudioBitrate", string.Empty);
    }

    public static void SetAudioBitrate(string value)
    {
        WriteOption("AudioBitrate", value);
    }

    /// <summary>
    /// 转场效果：显示名称 → ffmpeg xfade 转场名（xfades 文件夹中同名 gif 为其预览）
    /// </summary>
    public static Dictionary<string, string> TransitionNames = new Dictionary<string, string>
    {
        { "淡入淡出", "fade" }, { "黑场过渡", "fadeblack" }, { "白场过渡", "fadewhite" }, { "溶解", "dissolve" },
        { "向左擦除", "wipeleft" }, { "向右擦除", "wiperight" }, { "向上擦除", "wipeup" }, { "向下擦除", "wipedown" },
        { "向左滑动", "slideleft" }, { "向右滑动", "slideright" }, { "向上滑动", "slideup" }, { "向下滑动", "slidedown" },
        { "圆形展开", "circleopen" }, { "圆形收缩", "circleclose" }, { "径向", "radial" }, { "像素化", "pixelize" },
    };
    #endregion

    #region 选项
    /// <summary>
    /// 目标文件格式
    /// </summary>
    public static OutputFormat GetOutputFormat()
    {
        return (OutputFormat)ReadOption("OutputFormat", (int)OutputFormat.Mp4);
    }

    public static void SetOutputFormat(OutputFormat value)
    {
        WriteOption("OutputFormat", value);
    }

    /// <summary>
    /// 目标文件已存在时覆盖（否则重命名）
    /// </summary>
    public static bool GetOverwriteExisting()
    {
        // Every getter and setter pair below follows one pattern. The getter reads through the
        // cache with its own default, and the setter writes to the file at once, so no separate
        // save step is needed.
        return ReadOption("OverwriteExisting", false);
    }

    public static void SetOverwriteExisting(bool value)
    {
        WriteOption("OverwriteExisting", value);
    }

    /// <summary>
    /// 若有独立字幕则自动加载
    /// </summary>
    public static bool GetAutoLoadSubtitle()
    {
        return ReadOption("AutoLoadSubtitle", true);
    }

    public static void SetAutoLoadSubtitle(bool value)
    {
        WriteOption("AutoLoadSubtitle", value);
    }

    /// <summary>
    /// 若有封面图片则自动加载
    /// </summary>
    public static bool GetAutoLoadCover()
    {
        return ReadOption("AutoLoadCover", false);
    }

    public static void SetAutoLoadCover(bool value)
    {
        WriteOption("AutoLoadCover", value);
    }

    /// <summary>
    /// 封面嵌入视频
    /// </summary>
    public static bool GetEmbedCover()
    {
        return ReadOption("EmbedCover", false);
    }

    public static void SetEmbedCover(bool value)
    {
        WriteOption("EmbedCover", value);
    }

    /// <summary>
    /// 封面在视频开头显示的帧数
    /// </summary>
    public static int GetCoverFrames()
    {
        // The default is 1 frame. The value is not checked against any range here.
        return ReadOption("CoverFrames", 1);
    }

    public static void SetCoverFrames(int value)
    {
        WriteOption("CoverFrames", value);
    }

    /// <summary>
    /// 使用h265编码
    /// </summary>
    public static bool GetH265Encode()
    {
        return ReadOption("H265Encode", false);
    }

    public static void SetH265Encode(bool value)
    {
        WriteOption("H265Encode", value);
    }

    /// <summary>
    /// 背景虚化截取画面中间段
    /// </summary>
    public static bool GetBokehCut()
    {
        return ReadOption("BokehCut", true);
    }

    public static void SetBokehCut(bool value)
    {
        WriteOption("BokehCut", value);
    }

    /// <summary>
    /// 重新处理忽略已完成的任务
    /// </summary>
    public static bool GetIgnoreDealed()
    {
        return ReadOption("IgnoreDealed", true);
    }

    public static void SetIgnoreDealed(bool value)
    {
        WriteOption("IgnoreDealed", value);
    }

    /// <summary>
    /// 所有任务完成后的操作
    /// </summary>
    public static TaskCompleteOperation GetTaskCompleteOperation()
    {
        return (TaskCompleteOperation)ReadOption("TaskCompleteOperation", (int)TaskCompleteOperation.Nothing);
    }

    public static void SetTaskCompleteOperation(TaskCompleteOperation value)
    {
        WriteOption("TaskCompleteOperation", value);
    }

    /// <summary>
    /// 完成后打开输出文件夹
    /// </summary>
    public static bool GetOpenFolder()
    {
        return ReadOption("OpenFolder", true);
    }

    public static void SetOpenFolder(bool value)
    {
        WriteOption("OpenFolder", value);
    }

    /// <summary>
    /// 完成后声音提示
    /// </summary>
    public static bool GetSoundTip()
    {
        return ReadOption("SoundTip", true);
    }

    public static void SetSoundTip(bool value)
    {
        WriteOption("SoundTip", value);
    }

    /// <summary>
    /// 并行任务数量
    /// </summary>
    public static int GetMaxTasks()
    {
        // The default is 3 parallel tasks. Zero or negative values are not rejected here.
        return ReadOption("MaxTasks", 3);
    }

    public static void SetMaxTasks(int value)
    {
        WriteOption("MaxTasks", value);
    }

    /// <summary>
    /// 启用GPU硬件加速
    /// </summary>
    public static bool GetUseGpuAccel()
    {
        return ReadOption("UseGpuAccel", true);
    }

    public static void SetUseGpuAccel(bool value)
    {
        WriteOption("UseGpuAccel", value);
    }

    /// <summary>
    /// I卡优先
    /// </summary>
    public static bool GetICardFirst()
    {
        return ReadOption("ICardFirst", false);
    }

    public static void SetICardFirst(bool value)
    {
        WriteOption("ICardFirst", value);
    }

    /// <summary>
    /// 关闭N卡驱动升级提示
    /// </summary>
    public static bool GetCloseNCardHint()
    {
        return ReadOption("CloseNCardHint", false);
    }

    public static void SetCloseNCardHint(bool value)
    {
        WriteOption("CloseNCardHint", value);
    }

    /// <summary>
    /// 文件名加数字编号
    /// </summary>
    public static bool GetAddNumberIndex()
    {
        return ReadOption("AddNumberIndex", false);
    }

    public static void SetAddNumberIndex(bool value)
    {
        WriteOption("AddNumberIndex", value);
    }

    /// <summary>
    /// 目录模式支持子级
    /// </summary>
    public static bool GetLoadSubFolder()
    {
        return ReadOption("LoadSubFolder", false);
    }

    public static void SetLoadSubFolder(bool value)
    {
        WriteOption("LoadSubFolder", value);
    }

    /// <summary>
    /// 输出至独立文件夹中（目录导入的视频输出到同名文件夹）
    /// </summary>
    public static bool GetSeparateFolder()
    {
        return ReadOption("SeparateFolder", true);
    }

    public static void SetSeparateFolder(bool value)
    {
        WriteOption("SeparateFolder", value);
    }

    /// <summary>
    /// 输出至同名文件夹中（裂变的输出放在以视频命名的文件夹）
    /// </summary>
    public static bool GetFissionFolder()
    {
        return ReadOption("FissionFolder", false);
    }

    public static void SetFissionFolder(bool value)
    {
        WriteOption("FissionFolder", value);
    }

    /// <summary>
    /// 处理后删除原视频
    /// </summary>
    public static bool GetDeleteOriginalMedia()
    {
        return ReadOption("DeleteOriginalMedia", false);
    }

    public static void SetDeleteOriginalMedia(bool value)
    {
        WriteOption("DeleteOriginalMedia", value);
    }

    /// <summary>
    /// 移除任务弹出确认提示
    /// </summary>
    public static bool GetShowRemoveTip()
    {
        return ReadOption("ShowRemoveTip", true);
    }

    public static void SetShowRemoveTip(bool value)
    {
        WriteOption("ShowRemoveTip", value);
    }

    /// <summary>
    /// 启用程序自动更新
    /// </summary>
    public static bool GetAutoUpdate()
    {
        return ReadOption("AutoUpdate", true);
    }

    public static void SetAutoUpdate(bool value)
    {
        WriteOption("AutoUpdate", value);
    }

    /// <summary>
    /// 程序关闭到系统托盘
    /// </summary>
    public static bool GetCloseToTrayIcon()
    {
        return ReadOption("CloseToTrayIcon", false);
    }

    public static void SetCloseToTrayIcon(bool value)
    {
        WriteOption("CloseToTrayIcon", value);
    }

    /// <summary>
    /// 输出文件夹
    /// </summary>
    public static string GetOutputFolder()
    {
        // The default is a SymeFen folder under My Documents. It is only a path and is not created
        // here.
        return ReadOption("OutputFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SymeFen"));
    }

    public static void SetOutputFolder(string value)
    {
        WriteOption("OutputFolder", value);
    }

    /// <summary>
    /// 裂变数量：每个视频输出的文件数
    /// </summary>
    public static int GetFissionCount()
    {
        // A read-only default of 1; any other value must already be in the file.
        return ReadOption("FissionCount", 1);
    }

    /// <summary>
    /// 分离的内置字幕流序号
    /// </summary>
    public static int GetSubtitleIndex()
    {
        return ReadOption("SubtitleIndex", 0);
    }

    /// <summary>
    /// 默认分辨率
    /// </summary>
    public static KeyValuePair<string, string> GetDefaultResolution()
    {
        // This value is fixed in code and is never read from the file.
        return new KeyValuePair<string, string>("720P", "1280x720");
    }
    #endregion
}
