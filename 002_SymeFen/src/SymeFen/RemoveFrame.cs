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
    }
}
