/*
 * Grid-split option. Build duplicates the picture Number times with split and stacks the copies
 * vertically or horizontally, optionally blurring the two end copies. UpdateResolution reports the
 * stacked size so later options and the cover scaling use it. Both go through IsVertical, so the
 * stack direction and the reported size agree.
 */
using System;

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

        /// <summary>
        /// 分屏后的分辨率：横屏（或“上下”）时上下排列，高度乘以数量；否则左右排列
        /// </summary>
        public string UpdateResolution(string resolution)
        {
            if (Enabled && !String.IsNullOrEmpty(resolution) && resolution.Contains("x"))
            {
                string[] s = resolution.Split('x');
                int w = NumberParser.ParseInt(s[0], 0);
                int h = NumberParser.ParseInt(s[1], 0);
                // With Number 3 and Auto, 1280x720 becomes "1280x2160" and 720x1280 becomes
                // "2160x1280".
                return IsVertical(w, h) ? String.Format("{0}x{1}", w, h * Number) : String.Format("{0}x{1}", w * Number, h);
            }
            return resolution;
        }

        private bool IsVertical(int width, int height)
        {
            // TopBottom always stacks vertically, and Auto stacks vertically for landscape or
            // square sources. Every other direction stacks side by side.
            return Direction == PadDirection.TopBottom || (Direction == PadDirection.Auto && width >= height);
        }

        /// <summary>
        /// 获取视频滤镜参数：画面复制 Number 份排列，两端虚化时首尾两份模糊
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            if (Enabled && data != null && data.ToString().Contains("x"))
            {
                string[] s = data.ToString().Split('x');
                string pads = String.Empty;
                string stack = String.Empty;
                for (int i = 0; i < Number; i++)
                {
                    pads += String.Format("[s{0}]", i);
                    // Only the first and last copies are blurred. With Number 1 the single copy is
                    // both.
                    bool bokeh = TSBokeh && (i == 0 || i == Number - 1);
                    stack += bokeh ? String.Format("[b{0}]", i) : String.Format("[s{0}]", i);
                    if (bokeh)
                    {
                        param += String.Format("[s{0}]boxblur=10:2[b{0}];", i);
                    }
                }
                string direction = IsVertical(NumberParser.ParseInt(s[0], 0), NumberParser.ParseInt(s[1], 0)) ? "vstack" : "hstack";
                // With Number 3 and TSBokeh on, the result is
                // split=3[s0][s1][s2];[s0]boxblur=10:2[b0];[s2]boxblur=10:2[b2];[b0][s1][b2]vstack=inputs=3
                // for a landscape source. It has no [in], so JoinFilters feeds the previous output
                // into split.
                param = String.Format("split={0}{1};{2}{3}{4}=inputs={0}", Number, pads, param, stack, direction);
            }
            return param;
        }
    }
}
