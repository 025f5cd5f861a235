namespace SymeFen
{
    /// <summary>
    /// 镜像重组参数类
    /// </summary>
    public class FlipConcat : OptionBase
    {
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
        /// 随机重组
        /// </summary>
        public bool RandomConcat
        {
            get;
            set;
        }

        /// <summary>
        /// 镜像方式
        /// </summary>
        public FlipKind FlipKind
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
            this.SceneThreshold = 0.3;
            this.MinScene = 3;
            this.RandomConcat = false;
            this.FlipKind = FlipKind.Random;
        }
    }
}
