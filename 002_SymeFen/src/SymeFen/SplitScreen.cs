namespace SymeFen
{
    /// <summary>
    /// 宫格分屏参数类
    /// </summary>
    public class SplitScreen : OptionBase
    {
        /// <summary>
        /// 分屏数量
        /// </summary>
        public int Number
        {
            get;
            set;
        }

        /// <summary>
        /// 方向
        /// </summary>
        public PadDirection Direction
        {
            get;
            set;
        }

        /// <summary>
        /// 两端虚化
        /// </summary>
        public bool TSBokeh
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
            this.Number = 3;
            this.Direction = PadDirection.Auto;
            this.TSBokeh = false;
        }
    }
}
