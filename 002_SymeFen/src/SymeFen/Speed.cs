/*
 * Changes playback speed. Build picks a factor from Range and can lower it so the output keeps at
 * least MinLength seconds. It writes a setpts video filter and leaves the matching audio filter in
 * AFilter for the caller to read afterwards. AFilter and Value are side results of Build, so they
 * only hold meaningful values once Build has run, and AFilter is cleared at the start of every
 * call. With Variable on, only preview builds produce filters.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace SymeFen
{
    /// <summary>
    /// 变速参数类
    /// </summary>
    public class Speed : OptionBase
    {
        /// <summary>
        /// 速度设置
        /// </summary>
        public Range Range
        {
            get;
            set;
        }

        /// <summary>
        /// 变速周期
        /// </summary>
        public int Period
        {
            get;
            set;
        }

        /// <summary>
        /// 限制原视频时长
        /// </summary>
        public bool LimitLength
        {
            get;
            set;
        }

        /// <summary>
        /// 预计最短输出 (s)
        /// </summary>
        public int MinLength
        {
            get;
            set;
        }

        /// <summary>
        /// 变速合并随机化
        /// </summary>
        public bool Variable
        {
            get;
            set;
        }

        /// <summary>
        /// 随机变速合并
        /// </summary>
        public bool RandomMerge
        {
            get;
            set;
        }

        /// <summary>
        /// 修改音调
        /// </summary>
        public bool ChangeTone
        {
            get;
            set;
        }

        /// <summary>
        /// 音频滤镜字符串
        /// </summary>
        public string AFilter
        {
            get;
            set;
        }

        /// <summary>
        /// A range fixed at exactly 1 to 1 means no speed change, so Build adds nothing.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                return this.Range.Start == 1 && this.Range.End == 1;
            }
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.Range = new Range(0.95, 1.05);
            this.Period = 10;
            this.LimitLength = false;
            this.MinLength = 10;
            this.Variable = false;
            this.RandomMerge = false;
            this.ChangeTone = false;
        }

        /// <summary>
        /// Timestamp multiplier, equal to 1 divided by the speed, from the last Build that wrote a
        /// filter. A speed of 1.25 gives 0.8.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 获取视频滤镜参数
        /// </summary>
        /// <param name="preview">仅预览使用</param>
        public override string Build(object data = null, bool preview = false)
        {
            // Cleared first, so a build that adds no audio change leaves no filter from an earlier
            // call.
            this.AFilter = String.Empty;

            string param = base.Build();
            if (Enabled && !IsEmpty)
            {
                if (!Variable || preview)
                {
                    double value = this.Range.Value;
                    if (!Variable || preview)
                    {
                        value = ModifySpeedValue(value);
                        this.Value = 1 / value;
                        // setpts multiplies timestamps by 1/speed. Speed 1.25 gives
                        // setpts=0.8*PTS, so the video runs 25% faster and lasts 80% as long.
                        param += string.Format("setpts={0}*PTS", (1 / value));

                        // An audio filter is produced only when media info is present and reports
                        // a non-empty audio summary.
                        if (MediaInfo != null && !string.IsNullOrEmpty(MediaInfo.GetAudioSummary().ToString()))
                        {
                            // With ChangeTone, asetrate relabels the sample rate to rate × speed,
                            // which alone changes both tempo and pitch. The tempo factor is then
                            // divided by the same ratio. For example, 44100 Hz at speed 1.2 gives
                            // sampleRate 52920 and value 1.2 × 44100 / 52920 = 1, so asetrate does
                            // the whole change.
                            int sampleRate = ChangeTone ? (int)(MediaInfo.GetSampleRate() * value) : MediaInfo.GetSampleRate();
                            if (ChangeTone)
                            {
                                value = value * MediaInfo.GetSampleRate() / sampleRate;
                            }
                            // A factor above 2 is split into two equal atempo stages whose product
                            // is the factor. For example, 3 becomes two stages of about 1.732.
                            if (value <= 2)
                            {
                                AFilter = string.Format("atempo={0},", value);
                            }
                            else
                            {
                                AFilter = string.Format("atempo={0},atempo={0},", Math.Sqrt(value));
                            }
                            if (ChangeTone)
                            {
                                // asetrate goes in front of atempo, and the trailing comma lets
                                // the caller append further audio filters.
                                AFilter = string.Format("asetrate={0},{1}", sampleRate, AFilter);
                            }
                        }
                    }
                }
            }
            return param;
        }

        /// <summary>
        /// 对变速值进行进一步处理
        /// </summary>
        public double ModifySpeedValue(double value)
        {
            // Applies only when LimitLength is on and a duration is known. If length / speed would
            // fall under MinLength, the speed becomes length / MinLength, clamped to 0.5–4. For
            // example, an 8 s clip at 1.05 with MinLength 10 would last about 7.6 s, so the speed
            // becomes 0.8 and the output lasts 10 s. A 3 s clip is clamped to 0.5 and lasts 6 s.
            if (LimitLength && MediaInfo != null && !string.IsNullOrEmpty(MediaInfo.GetDuration()))
            {
                double length = MediaFileHelper.ParseIsoDuration(MediaInfo.GetDuration());

                if (length / value < MinLength)
                {
                    value = length / MinLength;
                    value = Math.Max(0.5, value);
                    value = Math.Min(value, 4);
                }

                return value;
            }
            else
            {
                return value;
            }
        }
    }
}
