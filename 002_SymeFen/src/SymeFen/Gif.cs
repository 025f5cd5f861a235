namespace SymeFen
{
    /// <summary>
    /// 动图参数类
    /// </summary>
    public class Gif : OptionBase
    {
        /// <summary>
        /// 自定义大小
        /// </summary>
        public bool CustomSize
        {
            get;
            set;
        }

        /// <summary>
        /// 分辨率类型
        /// </summary>
        public ResolutionKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义时段
        /// </summary>
        public bool CustomLength
        {
            get;
            set;
        }

        /// <summary>
        /// 开始 (s)
        /// </summary>
        public double Start
        {
            get;
            set;
        }

        /// <summary>
        /// 长度 (s)
        /// </summary>
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// 画面高质量
        /// </summary>
        public bool HighQuality
        {
            get;
            set;
        }

        /// <summary>
        /// 循环播放
        /// </summary>
        public bool LoopPlay
        {
            get;
            set;
        }

        /// <summary>
        /// 循环间隔
        /// </summary>
        public bool LoopInterval
        {
            get;
            set;
        }

        /// <summary>
        /// 循环间隔 (s)
        /// </summary>
        public double Interval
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
            this.CustomSize = false;
            this.Kind = ResolutionKind.Default;
            this.Width = 640;
            this.Height = 480;
            this.CustomLength = false;
            this.Start = 3;
            this.Length = 10;
            this.HighQuality = false;
            this.LoopPlay = true;
            this.LoopInterval = false;
            this.Interval = 0;
        }
    }
}
