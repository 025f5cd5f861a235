/*
 * Resolution option: it resizes the picture to a target chosen by Kind. The target is the custom
 * Width×Height, the source with its sides swapped, or a 16:9 preset oriented like the source.
 * UpdateResolution computes that target, and Build uses it in one of three modes: stretch, fill
 * and centre-crop, or fit inside with either padding or a background made from the picture itself.
 * The background can be blurred, and a reflection can be added when landscape becomes portrait.
 * VideoTask also calls UpdateResolution, so later options see the new size.
 */
using System;

namespace SymeFen
{
    /// <summary>
    /// 分辨率参数类
    /// </summary>
    public class Resolution : OptionBase
    {
        /// <summary>
        /// 分辨率类型
        /// </summary>
        public ResolutionKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义宽度
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义高度
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// 模式：拉伸/裁切/原比例
        /// </summary>
        public CropKind CropKind
        {
            get;
            set;
        }

        /// <summary>
        /// 背景（原比例模式）
        /// </summary>
        public bool Background
        {
            get;
            set;
        }

        /// <summary>
        /// 背景虚化
        /// </summary>
        public bool BGBokeh
        {
            get;
            set;
        }

        /// <summary>
        /// 虚化程度
        /// </summary>
        public double BokenValue
        {
            get;
            set;
        }

        /// <summary>
        /// 倒影
        /// </summary>
        public bool Shadow
        {
            get;
            set;
        }

        /// <summary>
        /// 倒影透明度
        /// </summary>
        public double ShadowValue
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.Kind = ResolutionKind.Default;
            this.Width = 1280;
            this.Height = 720;
            this.CropKind = CropKind.Zoom;
            this.Background = false;
            this.BGBokeh = false;
            this.BokenValue = 0.5;
            this.Shadow = false;
            this.ShadowValue = 0.5;
        }

        /// <summary>
        /// 目标分辨率：自定义宽高、宽高互换，或按横竖屏取 16:9 的预设分辨率
        /// </summary>
        public string UpdateResolution(string resolution)
        {
            // Input without an "x", or a disabled option, passes through unchanged, so later
            // options keep the size they were given.
            if (!Enabled || String.IsNullOrEmpty(resolution) || !resolution.Contains("x"))
            {
                return resolution;
            }
            string[] s = resolution.Split('x');
            int w = NumberParser.ParseInt(s[0], 0);
            // For "1920x1080", w is 1920 and h is 1080. Unparsable parts become 0.
            int h = NumberParser.ParseInt(s[1], 0);
            if (Kind == ResolutionKind.Default)
            {
                return String.Format("{0}x{1}", NumberParser.Fix(Width, 0), NumberParser.Fix(Height, 0));
            }
            if (Kind == ResolutionKind.whSwap)
            {
                return String.Format("{0}x{1}", h, w);
            }
            // The preset's short side is the enum name with "Resolution" and "p" removed; a name
            // that does not parse after that gives 720.
            int size = NumberParser.ParseInt(Kind.ToString().Replace("Resolution", String.Empty).Replace("p", String.Empty), 720);
            // The long side is short × 16/9: 720 gives 1280 and 1080 gives 1920.
            int other = NumberParser.Fix(size * 16 / 9.0, 1);
            // A landscape or square source gets long×short, and a portrait source gets short×long.
            // For example, a 1080x1920 source with a 720 preset becomes "720x1280".
            return w >= h ? String.Format("{0}x{1}", other, size) : String.Format("{0}x{1}", size, other);
        }

        /// <summary>
        /// 获取视频滤镜参数：拉伸、裁切，或原比例（可加背景、虚化，横屏转竖屏时可加倒影）
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            // data must be the current "WxH" string. Without it no filter is produced, because the
            // target cannot be computed.
            if (!Enabled || data == null || !data.ToString().Contains("x"))
            {
                return param;
            }
            string[] source = data.ToString().Split('x');
            string[] target = UpdateResolution(data.ToString()).Split('x');
            int w = NumberParser.ParseInt(target[0], 0);
            int h = NumberParser.ParseInt(target[1], 0);
            if (CropKind == CropKind.Zoom)
            {
                return param + String.Format("scale={0}:{1},setsar=1", w, h);
            }
            if (CropKind == CropKind.Crop)
            {
                // Scales up until both sides cover the target, then crops the centre, so no bars
                // remain.
                return param + String.Format("scale={0}:{1}:force_original_aspect_ratio=increase,crop={0}:{1},setsar=1", w, h);
            }
            // Scales down to fit inside the target, then rounds each side down to an even number.
            string fit = String.Format("scale={0}:{1}:force_original_aspect_ratio=decrease,scale=trunc(iw/2)*2:trunc(ih/2)*2", w, h);
            if (!Background)
            {
                // Pads the fitted picture to the full target, centred.
                return param + String.Format("{0},pad={1}:{2}:(ow-iw)/2:(oh-ih)/2,setsar=1", fit, w, h);
            }
            // 背景为放大铺满并（可选）虚化的画面本身
            string bokeh = BGBokeh ? String.Format(",boxblur={0}:2", Math.Max(1, (int)(BokenValue * 20))) : String.Empty;
            // The bg and fg labels have no [in], so JoinFilters prefixes the previous output and
            // appends the option index to these labels.
            param += String.Format("split[bg][fg];[bg]scale={0}:{1}:force_original_aspect_ratio=increase,crop={0}:{1}{2}[bg];[fg]{3}[fg];", w, h, bokeh, fit);
            // A reflection is only considered when a landscape source ends up in a portrait
            // target.
            bool toPortrait = NumberParser.ParseInt(source[0], 0) > NumberParser.ParseInt(source[1], 0) && h > w;
            if (Shadow && toPortrait)
            {
                // 倒影：画面下方接一份上下翻转、按 ShadowValue 透明的画面
                return param + String.Format("[fg]split[fg][rf];[rf]vflip,format=yuva420p,colorchannelmixer=aa={0}[rf];[bg][fg]overlay=(W-w)/2:(H-h)/2[bg];[bg][rf]overlay=(W-w)/2:(H+h)/2,setsar=1", ShadowValue);
            }
            // The fitted picture is overlaid centred on the filled background.
            return param + "[bg][fg]overlay=(W-w)/2:(H-h)/2,setsar=1";
        }
    }
}
