namespace SymeFen
{
    /// <summary>
    /// 合并参数类
    /// </summary>
    public class Concat : OptionBase
    {
        /// <summary>
        /// 无损合并
        /// </summary>
        public bool Lossless
        {
            get;
            set;
        }

        /// <summary>
        /// 转场效果
        /// </summary>
        public bool TransEffect
        {
            get;
            set;
        }

        /// <summary>
        /// 连接文件名
        /// </summary>
        public bool LinkFileName
        {
            get;
            set;
        }

        /// <summary>
        /// 转场时长 (s)
        /// </summary>
        public double TransDuration
        {
            get;
            set;
        }

        /// <summary>
        /// 转场效果名（逗号分隔）
        /// </summary>
        public string TransValue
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
            this.Lossless = false;
            this.TransEffect = false;
            this.LinkFileName = true;
            this.TransDuration = 1;
            this.TransValue = "fade";
        }
    }
}
