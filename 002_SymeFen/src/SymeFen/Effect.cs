/*
 * Holds a set of optional video effect switches with their parameters, and turns the enabled ones
 * into an ffmpeg filter-graph string. InitData sets the defaults. Load puts back the default color
 * when a color is empty. IsEmpty reports whether any effect switch is on. Build starts from the
 * base class's text and appends each enabled filter in a fixed order, each with a leading comma,
 * then trims stray commas from both ends.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SymeFen
{
    /// <summary>
    /// 视频效果处理
    /// </summary>
    public class Effect : OptionBase
    {
        /// <summary>
        /// 暗角檫效
        /// </summary>
        public bool Halo { get; set; }

        /// <summary>
        /// 黑白
        /// </summary>
        public bool BandW { get; set; }

        /// <summary>
        /// 淡入
        /// </summary>
        public bool FadeIn { get; set; }

        /// <summary>
        /// 淡入值
        /// </summary>
        public double FadeInValue { get; set; }

        /// <summary>
        /// 淡出
        /// </summary>
        public bool FadeOut { get; set; }

        /// <summary>
        /// 淡出值
        /// </summary>
        public double FadeOutValue { get; set; }

        /// <summary>
        /// 边框
        /// </summary>
        public bool Border { get; set; }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public string BorderColor { get; set; }

        /// <summary>
        /// Opacity written after the @ in the drawbox color; InitData sets it to 1.
        /// </summary>
        public double BorderAlpha { get; set; }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public double BorderSize { get; set; }

        /// <summary>
        /// 边框类型
        /// </summary>
        public BorderKind BorderKind { get; set; }

        /// <summary>
        /// 网格
        /// </summary>
        public bool Grid { get; set; }

        /// <summary>
        /// 网格颜色
        /// </summary>
        public string GridColor { get; set; }

        /// <summary>
        /// 网格透明度
        /// </summary>
        public double GridAlpha { get; set; }

        /// <summary>
        /// 网格宽度
        /// </summary>
        public double GridWidth { get; set; }

        /// <summary>
        /// 网格高度
        /// </summary>
        public double GridHeight { get; set; }

        /// <summary>
        /// 网格厚度
        /// </summary>
        public double GridThickness { get; set; }

        /// <summary>
        /// 渐进显示
        /// </summary>
        public bool DelayShow { get; set; }

        /// <summary>
        /// 开始秒数
        /// </summary>
        public double GridStart { get; set; }

        /// <summary>
        /// 间隔秒数
        /// </summary>
        public double GridInterval { get; set; }

        /// <summary>
        /// 持续秒数
        /// </summary>
        public double GridDuration { get; set; }

        /// <summary>
        /// 遮罩
        /// </summary>
        public bool Mask { get; set; }

        /// <summary>
        /// 遮罩透明度
        /// </summary>
        public double MaskValue { get; set; }

        /// <summary>
        /// Appends the negate filter, which inverts the picture's colors.
        /// </summary>
        public bool Negate { get; set; }

        public bool Emboss { get; set; }

        /// <summary>
        /// Appends the smartblur filter with its default settings.
        /// </summary>
        public bool Smartblur { get; set; }

        /// <summary>
        /// 是否空值
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // Only the switch flags count. Values such as FadeInValue or MaskValue, and
                // DelayShow, which only changes how the grid is shown, never make an effect
                // non-empty.
                return !FadeIn && !FadeOut && !Border && !Grid && !Mask && !Halo && !BandW && !Negate && !Emboss && !Smartblur;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            FadeIn = false;
            FadeInValue = 1.5;
            FadeOut = false;
            FadeOutValue = 1.5;
            Border = false;
            BorderColor = "black";
            BorderAlpha = 1;
            BorderSize = 3;
            BorderKind = BorderKind.Around;
            Grid = false;
            GridColor = "black";
            GridAlpha = 1;
            GridWidth = 100;
            GridHeight = 100;
            GridThickness = 1;
            DelayShow = false;
            GridStart = 0;
            GridInterval = 1;
            GridDuration = 3;
            Mask = false;
            // Build scales this by 0.1, so the default gives the mirrored layer an alpha of 0.005.
            MaskValue = 0.05;

            Halo = false;
            BandW = false;
            Negate = false;
            Emboss = false;
            Smartblur = false;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public override void Load()
        {
            base.Load();
            // Build skips the border or grid when its color is empty, even if the switch is on, so
            // empty colors go back to black.
            if (string.IsNullOrEmpty(BorderColor))
            {
                BorderColor = "black";
            }
            if (string.IsNullOrEmpty(GridColor))
            {
                GridColor = "black";
            }
        }

        /// <summary>
        /// 构建命令
        /// </summary>
        /// <returns></returns>
        public override string Build(object data=null, bool preview = false)
        {
            string text = base.Build();
            if (BandW)
            {
                text += "lutyuv=u=128:v=128";
            }
            if(Halo)
            {
                text += ",vignette";
            }
            if (FadeIn)
            {
                text += string.Format(",fade=t=in:st=0:d={0}", FadeInValue);
            }
            if (FadeOut)
            {
                // When FadeOut is on, data must be non-null and its text must be the clip length
                // as an ISO duration.
                double totalSeconds = MediaFileHelper.ParseIsoDuration(data.ToString());
                // When background music is enabled, its length is taken off the total, so the fade
                // ends that many seconds earlier.
                if (AppSettings.GetBGMusic().Enabled)
                {
                    totalSeconds -= AppSettings.GetBGMusic().Length;
                }
                // For example, a 60 s clip with no background music and FadeOutValue 1.5 gives
                // st=58.5. A clip shorter than the fade starts fading at 0.
                double st = Math.Max(0, totalSeconds - FadeOutValue);
                text += string.Format(",fade=t=out:st={0}:d={1}", st, FadeOutValue);
            }
            if (Border && !string.IsNullOrEmpty(BorderColor))
            {
                // The box is pushed outward on the side where no border is wanted, so those edges
                // fall outside the frame. With BorderSize 3 and TopBottom the result is
                // drawbox=-3:-0:in_w+3*2:in_h+0*2:black@1:t=3, which leaves only the top and
                // bottom edges visible. Around keeps both offsets 0.
                double borderX = BorderKind == BorderKind.TopBottom ? BorderSize : 0;
                double borderY = BorderKind == BorderKind.LeftRight ? BorderSize : 0;
                var color = BorderColor;
                // The color value "随机" is replaced by the Name of the color that
                // DpiHelper.NewColor returns.
                if (color == "随机")
                {
                    color = DpiHelper.NewColor().Name;
                }
                var borderColor = color;
                text += string.Format(",drawbox=-{0}:-{1}:in_w+{0}*2:in_h+{1}*2:{2}@{3}:t={4}", borderX, borderY, borderColor, BorderAlpha, BorderSize);
            }
            if (Grid && !string.IsNullOrEmpty(GridColor))
            {
                var color = GridColor;
                if (color == "随机")
                {
                    color = DpiHelper.NewColor().Name;
                }
                var gridColor = color;
                text += string.Format(",drawgrid=width={0}:height={1}:thickness={2}:color={3}@{4}", GridWidth, GridHeight, GridThickness, gridColor, GridAlpha);
                if (DelayShow)
                {
                    // The grid repeats in cycles of GridDuration+GridInterval seconds and is shown
                    // for the first GridDuration seconds of each cycle, starting at GridStart.
                    // With the defaults 0, 1 and 3, it is visible during 0–3 s, 4–7 s and so on.
                    // The commas are escaped so they stay inside the expression. Before GridStart,
                    // max keeps the window at its first cycle.
                    text += string.Format(":enable=between(t\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}+{2})", GridStart, (GridDuration + GridInterval), GridDuration);
                }
            }
            if (Mask && (MaskValue > 0))
            {
                // Splits the input and flips one copy both ways. That copy gets an alpha channel
                // of MaskValue*0.1 and is overlaid on the other copy, and the result is labelled
                // [mask].
                var mask = string.Format("split[bk][mk],[mk]hflip,vflip,format=yuva420p,colorchannelmixer=aa={0}[mk],[bk][mk]overlay=0:0[mask]", MaskValue*0.1);
                // Filters built so far are moved behind a [mask] input, so they act on the masked
                // picture. When nothing was built yet, the label is dropped and the chain ends at
                // the overlay.
                text = (!string.IsNullOrEmpty(text) ? string.Format("{0};[mask]{1}", mask, text.Trim(new char[] { ',' })) : mask.Replace("[mask]", string.Empty));
            }
            if (Negate)
            {
                text += ",negate";
            }
            if (Emboss)
            {
                // Converts to gray and averages each pixel with the inverse of the pixel 4 steps
                // up and to the left, which gives a raised look.
                text += ",format=gray,geq=lum_expr='(p(X,Y)+(256-p(X-4,Y-4)))/2'";
            }
            if (Smartblur)
            {
                text += ",smartblur";
            }
            // Removes the leading comma left when the first appended filter began with one, for
            // example ",vignette" on an empty base.
            return text.Trim(new char[] { ',' });
        }
    }
}
