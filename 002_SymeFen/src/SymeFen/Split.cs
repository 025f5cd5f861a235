namespace SymeFen
{
    /// <summary>
    /// 分割参数类
    /// </summary>
    public class Split : OptionBase
    {
        /// <summary>
        /// 分割方式
        /// </summary>
        public SplitType Type
        {
            get;
            set;
        }

        /// <summary>
        /// 平均分割的份数
        /// </summary>
        public int Count
        {
            get;
            set;
        }

        /// <summary>
        /// 每段时长 (s)
        /// </summary>
        public int Period
        {
            get;
            set;
        }

        /// <summary>
        /// 随机时长的最小值 (s)
        /// </summary>
        public int Start
        {
            get;
            set;
        }

        /// <summary>
        /// 随机时长的最大值 (s)
        /// </summary>
        public int End
        {
            get;
            set;
        }

        /// <summary>
        /// 限制片段数量
        /// </summary>
        public bool MaxSlice
        {
            get;
            set;
        }

        /// <summary>
        /// 最多片段数
        /// </summary>
        public int SliceNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 每段大小 (MB)
        /// </summary>
        public int FileSize
        {
            get;
            set;
        }

        /// <summary>
        /// 场景检测阈值
        /// </summary>
        public double SceneThreshold
        {
            get;
            set;
        }

        /// <summary>
        /// 最短场景时长 (s)
        /// </summary>
        public double MinScene
        {
            get;
            set;
        }

        /// <summary>
        /// 曲目间隔 (s)
        /// </summary>
        public int TrackSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 去片头 (s)
        /// </summary>
        public double OpenPosition
        {
            get;
            set;
        }

        /// <summary>
        /// 去片尾 (s)
        /// </summary>
        public double EndPosition
        {
            get;
            set;
        }

        /// <summary>
        /// 截取开始 (s)
        /// </summary>
        public double TrimStart
        {
            get;
            set;
        }

        /// <summary>
        /// 截取长度 (s)
        /// </summary>
        public double TrimLength
        {
            get;
            set;
        }

        /// <summary>
        /// 无损分割
        /// </summary>
        public bool Lossless
        {
            get;
            set;
        }

        /// <summary>
        /// 输出到独立的文件夹
        /// </summary>
        public bool SeparateFolder
        {
            get;
            set;
        }

        /// <summary>
        /// 去除音频
        /// </summary>
        public bool RemoveAudio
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
            this.Type = SplitType.Count;
            this.Count = 2;
            this.Period = 10;
            this.Start = 10;
            this.End = 15;
            this.MaxSlice = false;
            this.SliceNumber = 3;
            this.FileSize = 10;
            this.SceneThreshold = 0.3;
            this.MinScene = 3;
            this.TrackSpace = 1;
            this.OpenPosition = 3;
            this.EndPosition = 3;
            this.TrimStart = 3;
            this.TrimLength = 10;
            this.Lossless = false;
            this.SeparateFolder = true;
            this.RemoveAudio = false;
        }
    }
}
