namespace SymeFen;

#region UI相关

/// <summary>
/// 背景样式
/// </summary>
public enum BackStyle
{
    Default,
    Fill,
}

/// <summary>
/// 背景类型
/// </summary>
public enum BackType
{
    Default,
    Dark,
}

/// <summary>
/// 任务完成后操作
/// </summary>
public enum TaskCompleteOperation
{
    /// <summary>
    /// Nothing is 0, the value an unset field of this type holds.
    /// </summary>
    Nothing,
    Shutdown,
    Sleep,
    QuitApp,
}

#endregion UI相关

#region 视频处理

/// <summary>
/// 画中画类型
/// </summary>
public enum PipKind
{
    Video,
    Picture
}

/// <summary>
/// 分辨率类型
/// </summary>
public enum ResolutionKind
{
    /// <summary>
    /// 源
    /// </summary>
    Default,

    /// <summary>
    /// 互换宽高
    /// </summary>
    whSwap,

    /// <summary>
    /// 640x360
    /// </summary>
    Resolution360p,

    /// <summary>
    /// 640x480
    /// </summary>
    Resolution480p,

    /// <summary>
    /// 1280x720
    /// </summary>
    Resolution720p,

    /// <summary>
    /// 1920x1080
    /// </summary>
    Resolution1080p,
}

/// <summary>
/// 区域选择类型
/// </summary>
public enum CropKind
{
    /// <summary>
    /// 缩放
    /// </summary>
    Zoom,

    /// <summary>
    /// 裁剪
    /// </summary>
    Crop,

    /// <summary>
    /// 比例
    /// </summary>
    Scale,
}

/// <summary>
/// 旋转类型
/// </summary>
public enum RotateFlipKind
{
    /// <summary>
    /// rk90Left is 0, the default value of this type.
    /// </summary>
    rk90Left,

    rk90Right,
    FlipHorizontal,
    FlipVertical,
    fkCustom,
}

/// <summary>
/// 截取类型
/// </summary>
public enum TrimType
{
    OpenEnd,
    Length,
}

/// <summary>
/// 水印类型
/// </summary>
public enum WatermarkKind
{
    /// <summary>
    /// None is 0, so a new field of this type holds None.
    /// </summary>
    None,
    OneArea,
    TwoArea,
    Custom,
}

#endregion 视频处理

#region 参数选择

// 选择项 输出格式
public enum OutputFormat
{
    /// <summary>
    /// Keep is 1 here but 2 in VideoFormat, so convert between the two by name, not by casting.
    /// </summary>
    Mp4,
    Keep,
}

public enum ResourceType
{
    File,
    Folder
}

public enum StreamType
{
    Video,
    Audio,
    Subtitle
}

/// <summary>
/// 字幕格式
/// </summary>
public enum SubtitleFormat
{
    Default,
    Srt,
    Vtt,
    Ass,
    Ssa,
}

/// <summary>
/// 音频格式
/// </summary>
public enum AudioFormat
{
    /// <summary>
    /// Default is 0, as in SubtitleFormat, so unset fields hold it.
    /// </summary>
    Default,
    Mp3,
    M4a,
    Wav
}

/// <summary>
/// 视频格式
/// </summary>
public enum VideoFormat
{
    Mp4,
    Mkv,
    Keep,
}

/// <summary>
/// 封面格式
/// </summary>
public enum CoverFormat
{
    Jpg,
    Png,
}

/// <summary>
/// 位置（与界面中 左上/右上/左下/右下/居中/随机 的顺序一致）
/// </summary>
public enum WatermarkPosition
{
    LeftTop,
    RightTop,
    LeftBottom,
    RightBottom,
    Center,
    Random,
}

/// <summary>
/// 字幕位置：底部/顶部
/// </summary>
public enum SubtitlePosition
{
    Bottom,
    Top,
}

/// <summary>
/// 文字位置：左上/上边/右上/左边/中间/右边/左下/下边/右下
/// </summary>
public enum TextPosition
{
    LeftTop,
    Top,
    RightTop,
    Left,
    Center,
    Right,
    LeftBottom,
    Bottom,
    RightBottom,
}

/// <summary>
/// 滚动方向：向左/向右/向上/向下
/// </summary>
public enum ScrollDirection
{
    Horizontal,
    ToRight,
    ToTop,
    ToBottom,
}

/// <summary>
/// 图片视频分辨率：原图片/自定义/480p/720p/1080p
/// </summary>
public enum PictureResolutionKind
{
    Keep,
    Default,
    rt480p,
    rt720p,
    rt1080p,
}

/// <summary>
/// 分屏方向：自动/上下/左右
/// </summary>
public enum PadDirection
{
    Auto,
    TopBottom,
    LeftRight,
}

/// <summary>
/// 时长取法
/// </summary>
public enum LengthKind
{
    Longest,
}

/// <summary>
/// 合并规则
/// </summary>
public enum ConcatRules
{
    Sequence,
}

/// <summary>
/// 数量取法
/// </summary>
public enum NumberKind
{
    Most,
}

/// <summary>
/// 背景色：自动识别/纯色
/// </summary>
public enum ColorKind
{
    AutoDetect,
    SolidColor,
}

/// <summary>
/// 边框：四周/上下/左右
/// </summary>
public enum BorderKind
{
    Around,
    TopBottom,
    LeftRight,
}

/// <summary>
/// 码率：倍数/固定值
/// </summary>
public enum BitrateKind
{
    Multiple,
    Solid,
}

/// <summary>
/// 封面截取方式：时间/帧/位置/随机
/// </summary>
public enum CoverType
{
    Time,
    Frame,
    Position,
    Random,
}

/// <summary>
/// 分割方式：平均/时长/随机时长/大小/场景/曲目时间/去头尾/截取
/// </summary>
public enum SplitType
{
    Count,
    Period,
    Range,
    FileSize,
    Scene,
    TrackTime,
    OpenEnd,
    Trim,
}

/// <summary>
/// 镜像方式：奇数段/偶数段/随机/全部
/// </summary>
public enum FlipKind
{
    Odd,
    Even,
    Random,
    All,
}

#endregion 参数选择
