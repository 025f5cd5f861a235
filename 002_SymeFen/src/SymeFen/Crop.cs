/*
 * Turns four edge margins into an FFmpeg crop filter, and reports the resolution left after
 * cropping so that later steps can size themselves to it.
 */
using System;

namespace SymeFen
{
    public class Crop : OptionBase
    {
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }

        public override bool IsEmpty { get { return (Top + Bottom + Left + Right == 0); } }

        public override void InitData()
        {
            base.InitData();
            Top = 2;
            Bottom = 2;
            Left = 2;
            Right = 2;
        }

        /// <summary>
        /// Subtracts the margins from a WxH string while keeping at least 16x9: 1920x1080 with 2 on
        /// each side gives 1916x1076. The input is returned unchanged when the option is disabled
        /// or empty, or the string is blank.
        /// </summary>
        public string UpdateResolution(string resolution)
        {
            const int Wmin = 16;
            const int Hmin = 9;

            if (Enabled && !IsEmpty && !String.IsNullOrEmpty(resolution))
            {
                string[] strResolution = resolution.Split('x');
                int w = NumberParser.ParseInt(strResolution[0], 0);
                int h = NumberParser.ParseInt(strResolution[1], 0);                
                w = w - Left - Right;
                if (w < Wmin) w = Wmin;
                h = h - Top - Bottom;
                if (h < Hmin) h = Hmin;
                return String.Format("{0}x{1}", NumberParser.Fix(w, 0), NumberParser.Fix(h, 0));
            }
            return resolution;
        }

        public override string Build(object data = null, bool preview = false)
        {
            string result = base.Build();
            if (Enabled && !IsEmpty && data != null && data.ToString().Contains("x"))
            {
                string[] strResolution = data.ToString().Split('x');
                int w = NumberParser.ParseInt(strResolution[0], 0);
                int h = NumberParser.ParseInt(strResolution[1], 0);                
                // The left and top offsets are clamped so that at least 16 by 9 pixels remain to
                // the right and below.
                int left = Left > w - 16 ? w - 16 : Left;
                int top = Top > h - 9 ? h - 9 : Top;

                strResolution = UpdateResolution(data.ToString()).Split('x');
                int cropW = NumberParser.ParseInt(strResolution[0], 0);
                int cropH = NumberParser.ParseInt(strResolution[1], 0);
                // min(iw,...) and min(ih,...) keep the crop no larger than the frame that actually
                // arrives.
                result += String.Format("crop=min(iw\\,{0}):min(ih\\,{1}):{2}:{3}", cropW, cropH, left, top);

                return result;
            }
            return result;
        }
    }
}
