namespace SymeFen
{
    /// <summary>
    /// 旋转翻转参数类
    /// </summary>
    public class RotateFlip : OptionBase
    {
        /// <summary>
        /// 旋转翻转方式
        /// </summary>
        public RotateFlipKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 随机旋转角度范围
        /// </summary>
        public Range Range
        {
            get;
            set;
        }

        /// <summary>
        /// 完全显示
        /// </summary>
        public bool FullShow
        {
            get;
            set;
        }

        /// <summary>
        /// 黑边去除
        /// </summary>
        public bool RemoveBlack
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
            this.Kind = RotateFlipKind.rk90Left;
            this.Range = new Range(-1.0, 1.0);
            this.FullShow = false;
            this.RemoveBlack = true;
        }
    }
}
