/*
 * Rotate and flip option. Fixed kinds become a single transpose or flip filter. Any other kind
 * rotates by a small angle in degrees taken from Range.Value (default -1 to 1). For such an angle,
 * FullShow shrinks the turned picture back into the original size with padding, and RemoveBlack
 * enlarges before turning and crops back so no corners show. Otherwise the plain rotate filter is
 * used. UpdateResolution swaps the sides only for the two 90-degree kinds, matching transpose.
 */
using System;

namespace SymeFen
{
    /// <summary>
    /// 旋转翻转参数类
    /// </summary>
    public class RotateFlip : OptionBase
    {
        /// <summary>
        /// 旋转翻转方式
        /// </summary>
        public RotateFlipKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 随机旋转角度范围
        /// </summary>
        public Range Range
        {
            get;
            set;
        }

        /// <summary>
        /// 完全显示
        /// </summary>
        public bool FullShow
        {
            get;
            set;
        }

        /// <summary>
        /// 黑边去除
        /// </summary>
        public bool RemoveBlack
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
            this.Kind = RotateFlipKind.rk90Left;
            this.Range = new Range(-1.0, 1.0);
            this.FullShow = false;
            this.RemoveBlack = true;
        }

        /// <summary>
        /// 左转、右转 90 度时宽高互换
        /// </summary>
        public string UpdateResolution(string resolution)
        {
            // "1920x1080" becomes "1080x1920". Angle rotation and flips keep the size.
            if (Enabled && (Kind == RotateFlipKind.rk90Left || Kind == RotateFlipKind.rk90Right) && !String.IsNullOrEmpty(resolution) && resolution.Contains("x"))
            {
                string[] s = resolution.Split('x');
                return String.Format("{0}x{1}", s[1], s[0]);
            }
            return resolution;
        }

        /// <summary>
        /// 获取视频滤镜参数；随机角度旋转时，完全显示则缩小整个画面，黑边去除则放大画面去掉四角黑边
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            if (!Enabled)
            {
                return param;
            }
            // These kinds need no source size. In ffmpeg, transpose=2 turns 90° counterclockwise
            // and transpose=1 turns it clockwise.
            switch (Kind)
            {
                case RotateFlipKind.rk90Left:
                    return param + "transpose=2";
                case RotateFlipKind.rk90Right:
                    return param + "transpose=1";
                case RotateFlipKind.FlipHorizontal:
                    return param + "hflip";
                case RotateFlipKind.FlipVertical:
                    return param + "vflip";
            }
            if (data == null || !data.ToString().Contains("x"))
            {
                return param;
            }
            string[] s = data.ToString().Split('x');
            int w = NumberParser.ParseInt(s[0], 0);
            int h = NumberParser.ParseInt(s[1], 0);
            // Degrees are converted to radians: 1° gives about 0.01745, written in invariant
            // culture so the filter sees a dot.
            double angle = Range.Value * Math.PI / 180;
            string radians = angle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (FullShow)
            {
                // Rotates onto a canvas sized to the turned bounding box, then fits that back
                // inside w×h and pads it centred.
                return param + String.Format("rotate={0}:ow=rotw({0}):oh=roth({0}),scale={1}:{2}:force_original_aspect_ratio=decrease,pad={1}:{2}:(ow-iw)/2:(oh-ih)/2", radians, w, h);
            }
            if (RemoveBlack)
            {
                // For 1920x1080 at 1°, zoom is about 0.99985 + 1.778 × 0.01745 ≈ 1.031. The
                // picture is scaled to about 1979x1113, rotated, and cropped back to 1920x1080.
                double zoom = Math.Abs(Math.Cos(angle)) + Math.Max(w * 1.0 / h, h * 1.0 / w) * Math.Abs(Math.Sin(angle));
                return param + String.Format("scale={0}:{1},rotate={2},crop={3}:{4}", NumberParser.Fix(w * zoom, 1), NumberParser.Fix(h * zoom, 1), radians, w, h);
            }
            // Without either mode, rotate keeps the size and fills the uncovered corners.
            return param + String.Format("rotate={0}", radians);
        }
    }
}
