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
    }
}
