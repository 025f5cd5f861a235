namespace SymeFen
{
    /// <summary>
    /// 去静音参数类
    /// </summary>
    public class Silence : OptionBase
    {
        /// <summary>
        /// 静音音量（最大音量的百分比）
        /// </summary>
        public int Volume
        {
            get;
            set;
        }

        /// <summary>
        /// 最短静音时长 (s)
        /// </summary>
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// 保留的过渡时长 (s)
        /// </summary>
        public double Fade
        {
            get;
            set;
        }

        /// <summary>
        /// 保存片段
        /// </summary>
        public bool SaveParts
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
            this.Volume = 15;
            this.Length = 2;
            this.Fade = 0.3;
            this.SaveParts = false;
        }
    }
}
