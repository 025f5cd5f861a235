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

        /// <summary>
        /// 获取视频滤镜参数：画面在原大小与放大 (1+倍率) 之间周期缩放，保持原分辨率
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            if (Enabled && data != null && data.ToString().Contains("x"))
            {
                string zoom = string.Format("(1+{0}*(0.5-0.5*cos(2*PI*t/4)))", Range.Value);
                // crop's own iw/ih stay at the first frame's size, so the centre is worked out from the zoom.
                string[] size = data.ToString().Split('x');
                param += string.Format("scale=w='2*trunc(iw*{0}/2)':h='2*trunc(ih*{0}/2)':eval=frame,crop={1}:{2}:'trunc({1}*{0}/2)-{1}/2':'trunc({2}*{0}/2)-{2}/2'", zoom, size[0], size[1]);
            }
            return param;
        }
    }
}
