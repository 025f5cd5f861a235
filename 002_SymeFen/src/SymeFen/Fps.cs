/*
 * Frame-rate option: when enabled, Build appends an ffmpeg fps filter whose rate is Range.Value.
 * The range defaults to 24 to 30.
 */
namespace SymeFen
{
    /// <summary>
    /// 帧率参数类
    /// </summary>
    public class Fps : OptionBase
    {
        /// <summary>
        /// 帧率范围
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
            this.Range = new Range(24.0, 30.0);
        }

        /// <summary>
        /// 获取视频滤镜参数：帧率取范围内的随机值
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            // The base returns an empty string, so a disabled option yields "" and JoinFilters
            // skips it.
            string param = base.Build();
            if (Enabled)
            {
                param += string.Format("fps={0}", Range.Value);
            }
            return param;
        }
    }
}
