/*
 * Frame-drop option: when enabled, Build picks a drop interval from Range and stores it in Value.
 * It then returns a select filter that discards one frame in every Value and retimes the kept
 * frames so the video shortens.
 */
namespace SymeFen
{
    /// <summary>
    /// 抽帧参数类
    /// </summary>
    public class RemoveFrame : OptionBase
    {
        /// <summary>
        /// 每几帧抽一帧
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
            this.Range = new Range(3.0, 9.0);
        }

        /// <summary>
        /// 本次抽帧的间隔（每 N 帧抽一帧）
        /// </summary>
        public int Value
        {
            get;
            set;
        }

        /// <summary>
        /// 获取视频滤镜参数：每 Value 帧去掉一帧，时长随之缩短（音频由处理者按同一比例加速）
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            if (Enabled)
            {
                // The floor of 2 keeps Value - 1 above zero in the audio tempo ratio VideoTask
                // computes afterwards. With Value 4, mod(n+1,4) is 0 at n = 3, 7 and so on, so one
                // frame in four is dropped.
                Value = System.Math.Max(2, (int)Range.Value);
                param += string.Format("select='mod(n+1\\,{0})',setpts=N/FRAME_RATE/TB", Value);
            }
            return param;
        }
    }
}
