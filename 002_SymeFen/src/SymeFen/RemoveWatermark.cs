/*
 * Turns watermark-removal settings into ffmpeg delogo filters for a video whose size arrives in
 * data as a WxH string. OneArea and TwoArea use the stored rectangles. Custom reads a position, a
 * reference height and a rectangle from an .ini file named after KindName, and scales that
 * rectangle to the video height. Each rectangle goes through BuildWatermarkArgs, which turns a
 * corner-relative offset into absolute coordinates and clamps it inside the frame; an optional
 * time window is then attached. The option counts as enabled only while Kind is not None.
 */
using System.Drawing;
using System.IO;
using System.Windows;

namespace SymeFen
{
    public class RemoveWatermark : OptionBase
    {
        public WatermarkKind Kind { get; set; }

        public string KindName { get; set; }

        public WatermarkPosition Position1 { get; set; }

        public Rectangle Area1 { get; set; }

        public WatermarkPosition Position2 { get; set; }

        public Rectangle Area2 { get; set; }

        public bool Period { get; set; }

        public double Start { get; set; }

        public double Length { get; set; }

        /// <summary>
        /// Enabled is derived from Kind. The setter still passes the value to the base class, but
        /// the getter ignores it.
        /// </summary>
        public override bool Enabled
        {
            get { return Kind != WatermarkKind.None; }
            set { base.Enabled = value; }
        }

        public override void InitData()
        {
            base.InitData();

            Kind = WatermarkKind.None;
            Area1 = System.Drawing.Rectangle.Empty;
            Area2 = System.Drawing.Rectangle.Empty;
            Period = false;
            Start = 0;
            Length = 3;
        }

        public override string Build(object data = null, bool preview = false)
        {
            var args = base.Build();
            // With Kind None, or without a resolution containing x, the base result is returned
            // unchanged.
            if (Kind != WatermarkKind.None && data != null && data.ToString().Contains("x"))
            {
                var resolutions = data.ToString().Split('x');
                var width = NumberParser.ParseInt(resolutions[0], 0);
                var height = NumberParser.ParseInt(resolutions[1], 0);

                if (Kind == WatermarkKind.OneArea || Kind == WatermarkKind.TwoArea)
                {
                    if (Area1 != System.Drawing.Rectangle.Empty)
                    {
                        args += BuildWatermarkArgs(width, height, Area1, Position1);
                    }
                    if (Kind == WatermarkKind.TwoArea && Area2 != System.Drawing.Rectangle.Empty)
                    {
                        // The second area is joined with a comma when the first area was added.
                        args += (Area1 != System.Drawing.Rectangle.Empty ? "," : "") + BuildWatermarkArgs(width, height, Area2, Position2);
                    }
                }
                else if (Kind == WatermarkKind.Custom)
                {
                    var fileName = Path.Combine(AppSettings.GetListFolder(), KindName + ".ini");
                    if (File.Exists(fileName))
                    {
                        var position = IniFile.ReadString(fileName, "Watermark", "P", "RT");

                        var watermarkPos = WatermarkPosition.RightTop;
                        switch (position)
                        {
                            case "LT": watermarkPos = WatermarkPosition.LeftTop; break;
                            case "RT": watermarkPos = WatermarkPosition.RightTop; break;
                            case "LB": watermarkPos = WatermarkPosition.LeftBottom; break;
                            case "RB": watermarkPos = WatermarkPosition.RightBottom; break;
                            default: watermarkPos = WatermarkPosition.RightTop; break;
                        }

                        // R is the video height the stored coordinates refer to, read as 720 when
                        // absent.
                        var ryg = NumberParser.ParseInt(IniFile.ReadString(fileName, "Watermark", "R", "720"), 0);

                        // Coordinates scale by the height ratio: a 1080-high video against R=720
                        // gives 1.5, so X=300 becomes 450 and W=262 becomes 393.
                        var ratio = height * 1.0 / ryg;

                        var x = NumberParser.ParseInt(IniFile.ReadString(fileName, "Watermark", "X", "300"), 0);
                        var y = NumberParser.ParseInt(IniFile.ReadString(fileName, "Watermark", "Y", "28"), 0);
                        var w = NumberParser.ParseInt(IniFile.ReadString(fileName, "Watermark", "W", "262"), 0);
                        var h = NumberParser.ParseInt(IniFile.ReadString(fileName, "Watermark", "H", "80"), 0);

                        var area = new Rectangle((int)(x * ratio), (int)(y * ratio), (int)(w * ratio), (int)(h * ratio));

                        args += BuildWatermarkArgs(width, height, area, watermarkPos);
                    }
                }

                // The time window is attached to each delogo filter, so it is on screen
                // for Length seconds starting at Start.
                if (!string.IsNullOrEmpty(args) && Period && Length != 0)
                {
                    var enable = $":enable=between(t\\,{Start}\\,{Start}+{Length})";
                    // Each delogo after the first is preceded by a comma. Inserting enable before
                    // every ",delogo=" and appending it once more at the end therefore covers
                    // every filter: two areas become delogo=...:enable=...,delogo=...:enable=....
                    args = args.Replace(",delogo=", $"{enable},delogo=") + enable;
                }

                return args;
            }
            return args;
        }

        /// <summary>
        /// Offsets are measured from the named corner. For right-side positions x becomes width -
        /// X, so X=300 in a 1280-wide frame puts the left edge at 980. Bottom positions do the same
        /// for y with the height.
        /// </summary>
        private string BuildWatermarkArgs(int width, int height, Rectangle area, WatermarkPosition watermarkPosition)
        {
            var x = area.X;
            var y = area.Y;
            var w = area.Width;
            var h = area.Height;

            if (watermarkPosition == WatermarkPosition.RightTop || watermarkPosition == WatermarkPosition.RightBottom)
            {
                x = width - x;
            }
            if (watermarkPosition == WatermarkPosition.LeftBottom || watermarkPosition == WatermarkPosition.RightBottom)
            {
                y = height - y;
            }

            // The rectangle is pushed back inside the frame with a one-pixel margin. x and y are
            // capped at the frame size minus w or h minus 1, then raised to at least 1. After
            // that, w and h shrink so the far edge stays one pixel short of the border.
            x = x < width - w ? x : width - w - 1;
            x = x > 0 ? x : 1;
            y = y < height - h ? y : height - h - 1;
            y = y > 0 ? y : 1;
            if (w > width - x - 1)
            {
                w = width - x - 1;
            }
            if (h > height - y - 1)
            {
                h = height - y - 1;
            }

            // show=0 leaves out the outline that delogo can draw around the area.
            return $"delogo=x={x}:y={y}:w={w}:h={h}:show={0}";
        }
    }
}
