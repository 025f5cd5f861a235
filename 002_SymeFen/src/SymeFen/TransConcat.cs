/*
 * Settings for scene-based transition reassembly. It only sets defaults and keeps the base Build,
 * which returns an empty string. Its values are persisted by OptionBase's Load and Save under the
 * section named after the class.
 */
namespace SymeFen
{
    /// <summary>
    /// 转场重组参数类
    /// </summary>
    public class TransConcat : OptionBase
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
        public double MinLength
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
        /// 转场效果
        /// </summary>
        public bool TransEffect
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
            // base.InitData turns Enabled off, so a new instance stays disabled until Load reads a
            // saved value.
            base.InitData();
            this.SceneThreshold = 0.3;
            this.MinLength = 3;
            this.RandomConcat = false;
            this.TransEffect = true;
            this.RemoveAudio = false;
            this.TransDuration = 1;
            // As a string property, TransValue is saved with backslash and newline escaping, so it
            // always takes one line in the settings.
            this.TransValue = "fade";
        }
    }
}
