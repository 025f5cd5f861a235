namespace SymeFen
{
    /// <summary>
    /// 动态缩放参数类
    /// </summary>
    public class Zoom : OptionBase
    {
        /// <summary>
        /// 缩放比例范围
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
            this.Range = new Range(0.01, 0.1);
        }
    }
}
