/*
 * Stores the settings for taking a cover image from a video and optionally drawing the title on
 * it. These cover where to grab the frame, the output size and format, the title line breaks,
 * position and margins, and the font, color, shadow and border. InitData resets every property to
 * a default. Colors are kept as color-name strings rather than Color values.
 */
using System.Drawing;

namespace SymeFen
{
    /// <summary>
    /// 封面截图参数类
    /// </summary>
    public class Cover : OptionBase
    {
        /// <summary>
        /// 截取方式
        /// </summary>
        public CoverType Type
        {
            get;
            set;
        }

        /// <summary>
        /// 截取时间 (s)
        /// </summary>
        public int Seconds
        {
            get;
            set;
        }

        /// <summary>
        /// 截取帧
        /// </summary>
        public int Frames
        {
            get;
            set;
        }

        /// <summary>
        /// 截取位置 (%)
        /// </summary>
        public int Position
        {
            get;
            set;
        }

        /// <summary>
        /// 取关键帧
        /// </summary>
        public bool GetKeyFrame
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义大小
        /// </summary>
        public bool CustomSize
        {
            get;
            set;
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// 图片格式
        /// </summary>
        public CoverFormat Format
        {
            get;
            set;
        }

        /// <summary>
        /// 嵌入标题文字
        /// </summary>
        public bool EmbedTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 输出到源视频文件夹
        /// </summary>
        public bool SourceFolder
        {
            get;
            set;
        }

        /// <summary>
        /// 封面生成后自动加载
        /// </summary>
        public bool AttachCover
        {
            get;
            set;
        }

        /// <summary>
        /// 在分隔符处换行
        /// </summary>
        public bool BrokenTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 分隔符
        /// </summary>
        public string BrokenChars
        {
            get;
            set;
        }

        /// <summary>
        /// 保留分隔符
        /// </summary>
        public bool IncludeChars
        {
            get;
            set;
        }

        /// <summary>
        /// 文字位置
        /// </summary>
        public TextPosition TextPosition
        {
            get;
            set;
        }

        /// <summary>
        /// 水平边距
        /// </summary>
        public int OffsetX
        {
            get;
            set;
        }

        /// <summary>
        /// 垂直边距
        /// </summary>
        public int OffsetY
        {
            get;
            set;
        }

        /// <summary>
        /// 行距
        /// </summary>
        public int LineSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 使用自定义字体
        /// </summary>
        public bool UseFont
        {
            get;
            set;
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get;
            set;
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public bool Foreground
        {
            get;
            set;
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public string ForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// 透明度
        /// </summary>
        public double Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// 阴影
        /// </summary>
        public bool Shadow
        {
            get;
            set;
        }

        /// <summary>
        /// 阴影颜色
        /// </summary>
        public string ShadowColor
        {
            get;
            set;
        }

        /// <summary>
        /// 阴影尺寸
        /// </summary>
        public int ShadowSize
        {
            get;
            set;
        }

        /// <summary>
        /// 描边
        /// </summary>
        public bool Border
        {
            get;
            set;
        }

        /// <summary>
        /// 描边颜色
        /// </summary>
        public string BorderColor
        {
            get;
            set;
        }

        /// <summary>
        /// 描边宽度
        /// </summary>
        public int BorderSize
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            // Runs the base reset first, then assigns every cover-specific default below.
            base.InitData();
            // Seconds, Frames and Position each serve a different grab mode, and all three get
            // defaults so that switching Type never leaves one unset.
            this.Type = CoverType.Time;
            this.Seconds = 3;
            this.Frames = 1;
            // Position is a percentage of the video, so 10 points a tenth of the way through.
            this.Position = 10;
            this.GetKeyFrame = true;
            // Width and Height hold 1280x720 even while CustomSize is false.
            this.CustomSize = false;
            this.Width = 1280;
            this.Height = 720;
            this.Format = CoverFormat.Jpg;
            this.EmbedTitle = false;
            this.SourceFolder = false;
            this.AttachCover = false;
            // Title breaking is on, with the full-width punctuation in BrokenChars as break
            // points; IncludeChars false means the separator is dropped from the broken lines.
            this.BrokenTitle = true;
            this.BrokenChars = "，。；：？！";
            this.IncludeChars = false;
            this.TextPosition = TextPosition.Center;
            // The horizontal and vertical margins start at 6, and LineSpace 0 adds no extra gap
            // between lines.
            this.OffsetX = 6;
            this.OffsetY = 6;
            this.LineSpace = 0;
            this.UseFont = false;
            // A new Font is created on each reset from the base class's DefaultFontName at size
            // 32, which the Font constructor takes in points.
            this.Font = new Font(DefaultFontName, 32);
            // Foreground is a separate on/off switch; ForeColor only holds the color name.
            this.Foreground = false;
            // Color.White.Name yields "White", so colors are stored and compared as plain strings.
            this.ForeColor = Color.White.Name;
            this.Alpha = 1;
            // Shadow and Border both start off, with black and size 1 already set for when they
            // are turned on.
            this.Shadow = false;
            this.ShadowColor = Color.Black.Name;
            this.ShadowSize = 1;
            this.Border = false;
            this.BorderColor = Color.Black.Name;
            this.BorderSize = 1;
        }
    }
}
