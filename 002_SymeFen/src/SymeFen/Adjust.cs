/*
 * Holds brightness, contrast, saturation, sharpening and denoise ranges, and turns their current
 * values into an FFmpeg eq, unsharp and hqdn3d chain appended to the base filter text. InitData
 * must run before Build, because Build reads Value from each Range and the ranges are created
 * there.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace SymeFen
{
    /// <summary>
    /// 视频微调参数类
    /// </summary>
    public class Adjust : OptionBase
    {
        /// <summary>
        /// 亮度
        /// </summary>
        public Range Brightness
        {
            get;
            set;
        }

        /// <summary>
        /// 对比度
        /// </summary>
        public Range Contrast
        {
            get;
            set;
        }

        /// <summary>
        /// 饱和度
        /// </summary>
        public Range Saturation
        {
            get;
            set;
        }

        /// <summary>
        /// 锐化
        /// </summary>
        public Range Sharpen
        {
            get;
            set;
        }

        /// <summary>
        /// 去噪
        /// </summary>
        public Range Denoise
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

            // Each default range sits around the neutral setting of its FFmpeg option: brightness
            // 0, contrast and saturation 1, unsharp amount 1. Denoise starts and ends at 4.0, so
            // its range has no spread.
            this.Brightness = new Range(-0.05, 0.05);
            this.Contrast = new Range(0.95, 1.05);
            this.Saturation = new Range(0.95, 1.05);
            this.Sharpen = new Range(0.95, 1.05);
            this.Denoise = new Range(4.0, 4.0);
        }

        /// <summary>
        /// 获取视频滤镜参数
        /// </summary>
        /// <param name="preview">仅预览使用</param>
        public override string Build(object data = null, bool preview = false)
        {

            string param = base.Build();

            // A disabled adjustment adds nothing, so the caller gets only the base text.
            if (!Enabled)
            {
                return param;
            }

            // Commas chain the three filters. For example, values 0.02, 1.01, 0.98, 1.03 and 4
            // give
            // eq=brightness=0.02:contrast=1.01:saturation=0.98,unsharp=luma_amount=1.03,hqdn3d=luma_spatial=4
            // after the base text.
            return param + string.Format("eq=brightness={0}:contrast={1}:saturation={2},"
                    + "unsharp=luma_amount={3},hqdn3d=luma_spatial={4}", Brightness.Value, Contrast.Value, Saturation.Value,
                    Sharpen.Value, Denoise.Value);
        }
    }
}
