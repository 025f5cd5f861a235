/*
 * Holds the video bitrate option and turns it into a -b:v argument, using either a fixed kb/s
 * value or the source file's bitrate multiplied by Range.Value.
 */
namespace SymeFen
{
    /// <summary>
    /// 码率参数类
    /// </summary>
    public class Bitrate : OptionBase
    {
        /// <summary>
        /// 倍率/定值
        /// </summary>
        public BitrateKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 定值 (kb/s)，“保持原值”时不改码率
        /// </summary>
        public string SolidValue
        {
            get;
            set;
        }

        /// <summary>
        /// 原码率的倍率范围
        /// </summary>
        public Range Range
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
            this.Kind = BitrateKind.Multiple;
            this.SolidValue = "3000";
            this.Range = new Range(1.05, 1.95);
        }

        /// <summary>
        /// 获取输出参数：倍率时为源视频码率（data 为源文件）乘以范围内的随机倍率，定值时为其值
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            // The base output is kept so that a disabled option or a non-positive bitrate returns
            // it unchanged.
            string param = base.Build();
            if (!Enabled)
            {
                return param;
            }
            // In Solid mode the kb/s text is multiplied by 1000, so "3000" becomes 3000000;
            // otherwise data is treated as the source path (null becomes an empty string), and the
            // source bitrate times Range.Value is truncated to an int.
            int bitrate = Kind == BitrateKind.Solid ? NumberParser.ParseInt(SolidValue, 0) * 1000 : (int)(MediaFileHelper.GetVideoBitRate(data == null ? string.Empty : data.ToString()) * Range.Value);
            // A result of zero or less, for example when the source bitrate reads as zero, falls
            // back to the base parameter rather than writing -b:v 0.
            return bitrate > 0 ? string.Format("-b:v {0}", bitrate) : param;
        }
    }
}
