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
    }
}
