/*
 * Describes one on-screen text layer and turns it into FFmpeg drawtext filters, one per displayed
 * line, optionally preceded by a drawbox band behind the block. Build takes the frame size as data
 * shaped like "1280x720" and gets lines from GetLines. It rewraps any line wider than the frame
 * width minus 32 by measuring text with the chosen font. It then computes x and y expressions from
 * Position, Scroll and Direction, and enable windows from the delay settings. Each line is escaped
 * for filter syntax, and the font is resolved to a file by family name. Text1, Text2 and Text3 are
 * the same layer with Top, Center and Bottom as their starting positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Linq;


namespace SymeFen
{
    /// <summary>
    /// 类型
    /// </summary>
    public enum TextMode
    {
        /// <summary>
        /// 标题：文字取自文件名
        /// </summary>
        Title,
        /// <summary>
        /// 文本
        /// </summary>
        [Description("文本")]
        Text,
        /// <summary>
        /// 时间
        /// </summary>
        [Description("时间")]
        DateTime,
        /// <summary>
        /// 特效文本
        /// </summary>
        [Description("特效文本")]
        FX
    }


    /// <summary>
    /// 文本参数类
    /// </summary>
    public partial class Text : OptionBase
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// 文本类型
        /// </summary>
        public TextMode Mode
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
        /// 参考分隔符
        /// </summary>
        public string BrokenChars
        {
            get;
            set;
        }

        /// <summary>
        /// 保留当前分隔符
        /// </summary>
        public bool IncludeChars
        {
            get;
            set;
        }

        /// <summary>
        /// 删除分隔符
        /// </summary>
        public string DeleteChars
        {
            get;
            set;
        }

        /// <summary>
        /// 删除分隔符前面的文字
        /// </summary>
        public bool DeleteBefore
        {
            get;
            set;
        }


        /// <summary>
        /// 位置
        /// </summary>
        public TextPosition Position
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
        /// 文本水平间距
        /// </summary>
        public int OffsetX
        {
            get;
            set;
        }

        /// <summary>
        /// 文本垂直间距
        /// </summary>
        public int OffsetY
        {
            get;
            set;
        }

        /// <summary>
        /// 行间距
        /// </summary>
        public int LineSpace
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
        /// 前置文字
        /// </summary>
        public bool Foreground
        {
            get;
            set;
        }

        /// <summary>
        /// 前景文本颜色
        /// </summary>
        public string ForeColor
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
        /// 边框
        /// </summary>
        public bool Border
        {
            get;
            set;
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public string BorderColor
        {
            get;
            set;
        }

        /// <summary>
        /// 边框尺寸
        /// </summary>
        public int BorderSize
        {
            get;
            set;
        }

        /// <summary>
        /// 背景
        /// </summary>
        public bool Background
        {
            get;
            set;
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public string BackColor
        {
            get;
            set;
        }

        /// <summary>
        /// 背景风格
        /// </summary>
        public BackStyle BackStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 背景透明
        /// </summary>
        public double BackAlpha
        {
            get;
            set;
        }

        /// <summary>
        /// 紧贴文字
        /// </summary>
        public bool AroundText
        {
            get;
            set;
        }


        /// <summary>
        /// 滚动文字
        /// </summary>
        public bool Scroll
        {
            get;
            set;
        }

        /// <summary>
        /// 滚动方向
        /// </summary>
        public ScrollDirection Direction
        {
            get;
            set;
        }

        /// <summary>
        /// 速度
        /// </summary>
        public double Speed
        {
            get;
            set;
        }


        /// <summary>
        /// 延时显示 (推荐用于滚动字条)
        /// </summary>
        public bool DelayShow
        {
            get;
            set;
        }

        /// <summary>
        /// 起始 (s)
        /// </summary>
        public double DelayStart
        {
            get;
            set;
        }

        /// <summary>
        /// 间隔 (s)
        /// </summary>
        public double Interval
        {
            get;
            set;
        }

        /// <summary>
        /// 持续 (s)
        /// </summary>
        public double Duration
        {
            get;
            set;
        }

        /// <summary>
        /// 逐行显示
        /// </summary>
        public bool LineShow
        {
            get;
            set;
        }

        /// <summary>
        /// 循环播放
        /// </summary>
        public bool DelayLoop
        {
            get;
            set;
        }


        /// <summary>
        /// Whitespace-only Content counts as empty. Trim needs a non-null Content, which InitData
        /// provides by setting it to an empty string.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Content.Trim());
            }
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            Mode = TextMode.Text;
            BrokenTitle = true;
            // The default break characters are full-width punctuation: comma, full stop,
            // semicolon, colon, question mark and exclamation mark.
            BrokenChars = "，。；：？！";
            IncludeChars = false;
            DeleteChars = string.Empty;
            DeleteBefore = true;

            Content = string.Empty;
            Position = TextPosition.Center;
            UseFont = false;
            Font = new Font(DefaultFontName, 32);
            Foreground = false;
            // Colors are kept as names of Color values, such as "Black", and are passed quoted
            // into drawtext and drawbox.
            ForeColor = Color.Black.Name;
            Alpha = 1;
            OffsetX = 6;
            OffsetY = 6;
            LineSpace = 0;
            Shadow = false;
            ShadowColor = Color.Black.Name;
            ShadowSize = 1;
            Border = false;
            BorderColor = Color.Black.Name;
            BorderSize = 1;
            Background = false;
            BackColor = Color.Gray.Name;
            this.BackStyle = BackStyle.Default;
            this.BackAlpha = 1;


            Scroll = false;
            Direction = ScrollDirection.ToRight;
            Speed = 3;
            DelayShow = false;
            DelayStart = 1;
            Interval = 1;
            Duration = 3;
            LineShow = true;
            DelayLoop = true;
        }

        /// <summary>
        /// 载入选项
        /// </summary>
        public override void Load()
        {
            // After saved options load, empty break characters and a missing font are restored so
            // line splitting and text measuring have values to use.
            base.Load();

            if (string.IsNullOrEmpty(BrokenChars))
            {
                BrokenChars = "，。；：？！";
            }


            if (Font == null)
            {
                Font = new System.Drawing.Font("幼圆", 32);
            }
        }

        /// <summary>
        /// 获取视频滤镜参数
        /// </summary>
        /// <param name="preview">仅预览使用</param>
        public override string Build(object data = null, bool preview = false)
        {

            string param = base.Build();
            // Only Text mode requires non-blank Content. Other modes pass this check whatever
            // Content holds.
            if (Enabled && (Mode != TextMode.Text || !string.IsNullOrEmpty(Content.Trim())))
            {
                // Without a size string, nothing beyond the base text is produced. Only the width
                // part is used below.
                if (data != null && data.ToString().Contains("x"))
                {
                    string[] s = data.ToString().Split('x');

                    // Without UseFont, the default family at size 32 is used both to measure the
                    // text and to draw it.
                    Font font = UseFont ? Font : new Font(DefaultFontName, 32);
                    string fontcolor = Foreground && !string.IsNullOrEmpty(ForeColor) ? string.Format(":fontcolor='{0}'", ForeColor) : string.Empty;
                    // An Alpha of exactly 1 adds nothing, leaving drawtext fully opaque.
                    string alpha = Alpha != 1 ? string.Format(":alpha={0}", Alpha) : string.Empty;
                    string shadow = Shadow && !string.IsNullOrEmpty(ShadowColor) ? string.Format(":shadowx={0}:shadowy={0}:shadowcolor='{1}'", ShadowSize, ShadowColor) : string.Empty;
                    string border = Border && !string.IsNullOrEmpty(BorderColor) ? string.Format(":borderw={0}:bordercolor='{1}'", BorderSize, BorderColor) : string.Empty;
                    string box = Background && BackStyle == BackStyle.Default && !string.IsNullOrEmpty(BackColor) ? string.Format(":box=1:boxcolor='{0}@{1}'", BackColor, BackAlpha) : string.Empty;
                    // Left-side positions keep x at OffsetX unless a branch below replaces it.
                    string px = OffsetX.ToString();


                    // Horizontal scrolling replaces x, where n is the frame number. At Speed 3 the
                    // text moves 3 pixels per frame and wraps after w+tw pixels. Horizontal starts
                    // at the right edge and moves left; ToRight starts just off the left edge and
                    // moves right.
                    if (Scroll && Direction != ScrollDirection.ToTop && Direction != ScrollDirection.ToBottom)
                    {
                        if (Direction == ScrollDirection.Horizontal)
                        {
                            px = string.Format("w-mod({0}*n\\,w+tw)", Speed);
                        }
                        else if (Direction == ScrollDirection.ToRight)
                        {
                            px = string.Format("mod({0}*n\\,w+tw)-tw", Speed);
                        }
                    }
                    else
                    {
                        // Without horizontal scrolling, top, center and bottom center the text
                        // horizontally. Positions whose name contains "right" sit OffsetX from the
                        // right edge.
                        if (Position == TextPosition.Top || Position == TextPosition.Center)
                        {
                            px = "(main_w-text_w)/2";
                        }
                        else if (Position == TextPosition.Bottom)
                        {
                            px = "(main_w-text_w)/2";
                        }
                        else if (Position.ToString().ToLower().Contains("right"))
                        {
                            px = string.Format("main_w-text_w-{0}", OffsetX);
                        }
                    }


                    // The wrapping limit is the frame width minus 32, so 1280 gives 1248.
                    // stringWidth tracks the widest original line, which later sizes the Fill box.
                    int maxWidth = NumberParser.ParseInt(s[0].Split('x')[0], 0) - 32;
                    int stringWidth = 0;
                    string[] lines = GetLines();
                    List<string> list = new List<string>();


                    foreach (string line in lines)
                    {
                        int width = DpiHelper.GetTextWidth(line, font);
                        stringWidth = Math.Max(stringWidth, width);
                        if (width <= maxWidth)
                        {
                            list.Add(line);
                        }
                        else
                        {
                            // A too-wide line is cut character by character. The piece gathered so
                            // far is measured before each character is appended. When it reaches
                            // maxWidth, up to 12 following positions are searched for a space. If
                            // one is found, the characters before it join the piece and the space
                            // is skipped, so a word isn't split.
                            string tline = string.Empty;
                            for (int length = 0; length <= line.Length - 1; length++)
                            {
                                width = DpiHelper.GetTextWidth(tline, font);
                                tline += line[length];
                                if (width >= maxWidth)
                                {
                                    int i2 = length + 1;
                                    int end = length + 12;
                                    for (int index2 = i2; index2 <= end; index2++)
                                    {
                                        if (index2 >= line.Length - 1)
                                        {
                                            break;
                                        }
                                        if (line[index2] == ' ')
                                        {

                                            tline += line.Substring(length + 1, index2 - (length + 1));
                                            length = index2;
                                            break;
                                        }
                                    }
                                    list.Add(tline);
                                    tline = string.Empty;
                                }
                                else
                                {
                                    // When the last character is reached without hitting the
                                    // limit, the shorter remainder is kept as the final piece.
                                    if (length == line.Length - 1)
                                    {
                                        list.Add(tline);
                                    }
                                }
                            }
                        }
                    }

                    // The wrapped list replaces the lines only when wrapping changed the line
                    // count.
                    if (lines.Length != list.Count)
                    {
                        lines = list.ToArray();
                    }




                    string bgs = string.Empty;
                    // The Fill style draws one drawbox band behind the whole block. It isn't drawn
                    // for ToTop or ToBottom scrolling.
                    if (Background && BackStyle == BackStyle.Fill && !string.IsNullOrEmpty(BackColor))
                    {
                        if (!Scroll || Direction == ScrollDirection.Horizontal || Direction == ScrollDirection.ToRight)
                        {
                            // With delayed line-by-line display only one line shows at a time, so
                            // the box is sized for one line.
                            int l = DelayShow && LineShow ? 1 : lines.Length;

                            // The box height is lines × font size plus 6 + LineSpace per gap. For
                            // example, 3 lines at size 32 with LineSpace 0 give 96 + 12 = 108.
                            int bheight = (int)(l * font.Size) + (l - 1) * (6 + LineSpace);
                            // For top positions, the box starts 12 pixels above OffsetY. Left,
                            // center and right rows are centered and raised 6 pixels. Bottom
                            // positions end 12 pixels below the OffsetY line.
                            string y = (OffsetY - 12).ToString();
                            if (Position == TextPosition.Left || Position == TextPosition.Center || Position == TextPosition.Right)
                            {
                                y = string.Format("(ih-{0})/2-6", bheight);
                            }
                            else if (Position.ToString().ToLower().Contains("bottom"))
                            {
                                y = string.Format("ih-{0}-{1}+12", OffsetY, bheight);
                            }


                            // Clamping writes back into BackAlpha, so values outside 0–1 are
                            // corrected on the option itself.
                            BackAlpha = Math.Min(1, BackAlpha);
                            BackAlpha = Math.Max(0, BackAlpha);


                            string x = "0";
                            string width = "iw";
                            // The widest line is reduced by 1.5 × font size, so size 32 takes off
                            // 48 pixels.
                            stringWidth -= (int)(font.Size * 1.0 / 16 * 24);
                            // Only AroundText without scrolling narrows the band to the text,
                            // placing it left, right or centered according to Position. Otherwise
                            // the band spans the full width from x=0.
                            if (AroundText && !Scroll)
                            {

                                if (Position.ToString().ToLower().Contains("left"))
                                {
                                    x = OffsetX.ToString();
                                }
                                else if (Position.ToString().ToLower().Contains("right"))
                                {
                                    x = string.Format("iw-{0}-{1}", stringWidth, OffsetX);
                                }
                                else
                                {
                                    x = string.Format("(iw-{0})/2", stringWidth);
                                }
                                width = stringWidth.ToString();
                            }


                            // The trailing comma lets the drawtext filters follow. The band is put
                            // in front of them at the end of Build.
                            bgs = string.Format("drawbox=x={0}:"
                            + "y={1}:"
                            + "width={2}:"
                            + "height={3}:"
                            + "color={4}@{5}:t=fill,", x, y, width, bheight, BackColor, BackAlpha);


                        }
                    }


                    for (int v = 0; v <= lines.Length - 1; v++)
                    {
                        // Escapes the characters that are special inside a drawtext value within a
                        // filter graph: backslash, colon, percent (which starts a drawtext
                        // expansion) and the single quote.
                        string content = lines[v].Replace("\\", @"\\\\").Replace(":", @"\:").Replace("%", @"\\%").Replace("'", @"\\'\\\'\\'");

                        // Blank lines emit no filter but still count in v, so they keep their slot
                        // in the line positions.
                        if (!string.IsNullOrEmpty(content.Trim()))
                        {
                            // The line step uses 70% of the measured text height.
                            int height = (int)(DpiHelper.GetTextHeight(content, font) * 0.7);

                            string state = string.Empty;
                            string posy = string.Empty;
                            string delayParam = string.Empty;
                            // In line-by-line mode each line gets its own time window, and because
                            // only one line shows at a time, all lines share the same position.
                            if (DelayShow && LineShow)
                            {
                                // Each later line starts Interval seconds later than the one
                                // before, on top of the Duration slots.
                                double value = v == 0 ? 0 : v * Interval;
                                if (DelayLoop)
                                {
                                    state = string.Format(":enable=between(t\\,{4}+floor(max(t-{4}\\,0)/{0})*{0}+{1}*{2}+{3}\\,{4}+floor(max(t-{4}\\,0)/{0})*{0}+({1}+1)*{2}+{3})", lines.Length * (Interval + Duration), v, Duration, value, DelayStart);
                                }
                                else
                                {
                                    state = string.Format(":enable=between(t\\,{0}*{1}+{2}\\,({0}+1)*{1}+{2})", v, Duration, DelayStart + value);
                                }
                                // Top positions use OffsetY. Left, center and right rows are
                                // centered vertically, but never above 0. Bottom positions sit
                                // OffsetY above the bottom edge.
                                posy = OffsetY.ToString();
                                if (!Scroll || Direction == ScrollDirection.Horizontal || Direction == ScrollDirection.ToRight)
                                {
                                    if (Position == TextPosition.Left || Position == TextPosition.Center || Position == TextPosition.Right)
                                    {
                                        posy = string.Format("max(0\\,(main_h-text_h)/2)");
                                    }
                                    else if (Position.ToString().ToLower().Contains("bottom"))
                                    {
                                        posy = string.Format("main_h-text_h-{0}", OffsetY);
                                    }
                                }


                                // Vertical scrolling moves y by Speed pixels per frame, shifted by
                                // the base position. ToTop starts below the frame and rises;
                                // ToBottom starts above it and falls.
                                if (Scroll)
                                {
                                    if (Direction == ScrollDirection.ToTop)
                                    {
                                        posy = string.Format("h-mod({0}*n\\,h+th)+{1}", Speed, posy);
                                    }
                                    else if (Direction == ScrollDirection.ToBottom)
                                    {
                                        posy = string.Format("mod({0}*n\\,h+th)-th+{1}", Speed, posy);
                                    }
                                }
                                delayParam = string.Format(":x={0}:y={1}", px, posy);
                            }
                            else
                            {
                                posy = string.Format("{0}*({1}+{2})+{3}", v, height, 2 + LineSpace, OffsetY);
                                if (!Scroll || Direction == ScrollDirection.Horizontal || Direction == ScrollDirection.ToRight)
                                {
                                    if (Position == TextPosition.Left || Position == TextPosition.Center || Position == TextPosition.Right)
                                    {
                                        // The whole block is centered vertically. With 3 lines, a
                                        // step of 32 and main_h 720, the lines land at 312, 344
                                        // and 376.
                                        posy = string.Format("(main_h-{0}*{1})/2+{2}*{1}", lines.Length, height + 2 + LineSpace, v);
                                    }
                                    else if (Position.ToString().ToLower().Contains("bottom"))
                                    {
                                        // The block is stacked upward so the last line ends
                                        // OffsetY above the bottom edge. Each line above it moves
                                        // up one step of height + 2 + LineSpace.
                                        posy = string.Format("main_h-{1}-{0}*({1}+{2})-{3}", lines.Length - 1 - v, height, 2 + LineSpace, OffsetY);
                                    }
                                }

                                if (Scroll)
                                {
                                    if (Direction == ScrollDirection.ToTop)
                                    {
                                        posy = string.Format("h-mod({0}*n\\,h+th)+{1}", Speed, posy);
                                    }
                                    else if (Direction == ScrollDirection.ToBottom)
                                    {
                                        posy = string.Format("mod({0}*n\\,h+th)-th+{1}", Speed, posy);
                                    }
                                }
                                delayParam = string.Format(":x={0}:y={1}", px, posy);

                                // All lines share one window here. With looping, the period is
                                // Interval + Duration, so DelayStart 1, Interval 1 and Duration 3
                                // show the text at 1–4, 5–8, 9–12 and so on. Without looping it
                                // shows once, from DelayStart for Duration seconds.
                                if (DelayShow)
                                {
                                    if (DelayLoop)
                                    {
                                        state = string.Format(":enable=between(t\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}+{2})", DelayStart, Interval + Duration, Duration);
                                    }
                                    else
                                    {
                                        state = string.Format(":enable=between(t\\,{0}\\,{0}+{1})", DelayStart, Duration);
                                    }
                                }
                            }



                            // When a font file is found, its path is written relative, as the temp
                            // folder's name joined to fontFile. Otherwise drawtext gets the family
                            // name through font=.
                            string fontFile = MediaFileHelper.FindFontFileByFamily(font.Name);
                            string typeface = string.IsNullOrEmpty(fontFile) ? string.Format("font='{0}'", font.Name) : string.Format("fontfile='{0}//{1}'", Path.GetFileName(AppSettings.GetTempFolder()), fontFile);
                            string fontParam = string.Format(":{0}:fontsize={1}", typeface, font.Size);

                            param += string.Format("drawtext=text='{0}'{1}{2}{3}{4}{5}{6}{7}{8}", content, fontParam,
                                        fontcolor, alpha, shadow, box, border, delayParam, state);

                            // Commas separate the drawtext filters. A trailing comma left by a
                            // skipped blank line is trimmed below.
                            if (v != lines.Length - 1)
                            {
                                param += ",";
                            }
                        }
                    }

                    // The Fill band is placed before everything else, so it is drawn under the
                    // text. A trailing comma is removed so the caller can chain filters cleanly.
                    string text = string.Format("{0}{1}", bgs, param).TrimEnd(',');

                    return text;
                }
                else
                {
                    return param;
                }
            }
            else
            {
                return param;
            }
        }

    }




    /// <summary>
    /// 上层文字
    /// </summary>
    public class Text1 : Text
    {
        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Same defaults as Text, except the layer starts at the top.
            this.Position = TextPosition.Top;
        }
    }


    /// <summary>
    /// 中间文字
    /// </summary>
    public class Text2 : Text
    {
        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Sets Center again, the same position Text.InitData already gives.
            this.Position = TextPosition.Center;
        }
    }


    /// <summary>
    /// 底层文字
    /// </summary>
    public class Text3 : Text
    {
        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // Same defaults as Text, except the layer starts at the bottom.
            this.Position = TextPosition.Bottom;
        }
    }
}
