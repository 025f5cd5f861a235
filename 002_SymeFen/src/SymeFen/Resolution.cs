namespace SymeFen
{
    /// <summary>
    /// 分辨率参数类
    /// </summary>
    public class Resolution : OptionBase
    {
        /// <summary>
        /// 分辨率类型
        /// </summary>
        public ResolutionKind Kind
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义宽度
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义高度
        /// </summary>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// 模式：拉伸/裁切/原比例
        /// </summary>
        public CropKind CropKind
        {
            get;
            set;
        }

        /// <summary>
        /// 背景（原比例模式）
        /// </summary>
        public bool Background
        {
            get;
            set;
        }

        /// <summary>
        /// 背景虚化
        /// </summary>
        public bool BGBokeh
        {
            get;
            set;
        }

        /// <summary>
        /// 虚化程度
        /// </summary>
        public double BokenValue
        {
            get;
            set;
        }

        /// <summary>
        /// 倒影
        /// </summary>
        public bool Shadow
        {
            get;
            set;
        }

        /// <summary>
        /// 倒影透明度
        /// </summary>
        public double ShadowValue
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
            this.Kind = ResolutionKind.Default;
            this.Width = 1280;
            this.Height = 720;
            this.CropKind = CropKind.Zoom;
            this.Background = false;
            this.BGBokeh = false;
            this.BokenValue = 0.5;
            this.Shadow = false;
            this.ShadowValue = 0.5;
        }
    }
}
