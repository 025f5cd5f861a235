/*
 * Builds an ffmpeg filter chain that draws a progress bar across the top or bottom of a video,
 * with optional chapter marks and labels. Build takes the video path in data and reads the video's
 * duration and width. Once the file exists, the base result is replaced by a filled background
 * box, a tiny colour source scaled each frame to the elapsed share of the width, and an overlay of
 * the two. When a .txt file with the same base name lies next to the video, each timestamped line
 * in it adds a separator and a text label at its place on the bar. Load restores the font when the
 * stored settings had none.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SymeFen
{
    public class GuideBar : OptionBase
    {
        public SubtitlePosition Position { get; set; }

        public int Height { get; set; }

        public Font Font { get; set; }

        public string FontColor { get; set; }

        public bool FontAlpha { get; set; }

        public string ForeColor { get; set; }

        public double ForeAlpha { get; set; }

        public string BackColor { get; set; }

        public double BackAlpha { get; set; }

        public override void InitData()
        {
            base.InitData();

            Position = SubtitlePosition.Bottom;
            Height = 24;
            Font = new Font(DefaultFontName, 16);
            FontColor = "black";
            FontAlpha = true;
            ForeColor = "green";
            ForeAlpha = 0.5;
            BackColor = "gray";
            BackAlpha = 0.75;
        }

        public override void Load()
        {
            base.Load();

            if (Font == null)
            {
                Font = new Font(DefaultFontName, 16);
            }
        }

        public override string Build(object data = null, bool preview = false)
        {
            string args = base.Build(data, preview);

            var fileName = data.ToString();
            if (!File.Exists(fileName))
                return args;

            var length = MediaFileHelper.GetDurationSeconds(fileName, 0d);
            var resolution = MediaFileHelper.GetVideoResolution(fileName);

            var resolutions = resolution.Split('x');
            var width = NumberParser.ParseInt(resolutions[0], 0);

            // The bar sits one pixel in from the edge: y=1 at the top, or Height+1 up from the
            // bottom. x=1 with width iw-2 leaves a one-pixel margin at both sides.
            var y = Position == SubtitlePosition.Top ? "1" : $"ih-{Height}-1";
            var height = Height;
            args = $"drawbox=x=1:y={y}:width=iw-2:height={height}:color={BackColor}@{BackAlpha}:t=fill[bk]";
            // The scale width grows with t: for a 1280-pixel video of 60 s, at t=15 the fill is
            // ceil(1280*15/60)=320 pixels wide. The 2x2 source is made translucent by ForeAlpha
            // before it is scaled.
            args += $";color={ForeColor}:s=2x2[c];[c]format=yuva420p,colorchannelmixer=aa={ForeAlpha}[a];[a]scale=ceil({width}*t/{length}):{height + 2}:eval=frame[p]";
            y = Position == SubtitlePosition.Top ? "0" : $"main_h-{Height}-1";
            // shortest=1 ends the overlay with the video, since a colour source given no duration
            // runs without end.
            args += $";[bk][p]overlay=1:{y}:shortest=1";

            //用于进度条打点
            var txts = Path.ChangeExtension(fileName, ".txt");
            if (File.Exists(txts))
            {
                var content = File.ReadAllText(txts, Encoding.UTF8);

                // Matches a time such as 1:23, 01:02:03 or 4:05.5, then whitespace, then the label
                // text up to the end of the line.
                var matches = Regex.Matches(content, @"(?<start>(?:\d+:)?\d+:\d+(?:\.\d+)?).*?\s+(?<clip_name>[^\r\n]+)");
                var start = 0d;

                if (matches.Count != 0)
                {
                    // The overlay output is labelled v and fed straight into the marker filters
                    // joined below.
                    args += "[v];[v]";
                    y = Position == SubtitlePosition.Top ? "1" : $"ih-{Height}-1";
                    var textY = Position == SubtitlePosition.Top ? "1" : $"h-{Height}-1";
                    var font = Font;
                    var fontPath = MediaFileHelper.FindFontFileByFamily(font.Name);
                    var fontArgs = string.IsNullOrEmpty(fontPath)
                        ? $"font='{font.Name}'"
                        : $"fontfile='{Path.GetFileName(AppSettings.GetTempFolder())}//{fontPath}'";

                    var textArgs = $":{fontArgs}:fontsize={font.Size}:fontcolor='{FontColor}'";

                    // With FontAlpha, separators and labels take BackAlpha; otherwise separators
                    // are opaque and labels get no alpha option.
                    var alpha = FontAlpha ? BackAlpha : 1.0;

                    var alphaArgs = FontAlpha ? $":alpha={BackAlpha}" : string.Empty;

                    for (int index = 0; index <= matches.Count - 1; index++)
                    {
                        var match = matches[index];
                        var groups = match.Groups;
                        start = MediaFileHelper.ParseIsoDuration(groups["start"].Value);
                        // Lines are taken in file order, so the first time at or past the video
                        // length ends the loop.
                        if (start >= length)
                        {
                            break;
                        }
                        var clipName = CoverForm.EscapeDrawText(groups["clip_name"].Value);
                        // The marker's x is the same fraction of the width as its start is of the
                        // duration: 30 s into a 60 s, 1280-pixel video gives 640.
                        var x = (int)(width * start / length);

                        // The first entry gets no separator, only its label.
                        if (index != 0)
                        {
                            args = args + $"drawbox=x={x}:y={y}+2:width=2:height={height}-4:color={FontColor}@{alpha}:t=fill,";
                        }

                        // The label starts one font size to the right of the marker and is centred
                        // vertically in the bar.
                        var textX = $":x={x + font.Size}:y={textY}+({height}-line_h)/2";

                        args += $"drawtext=text='{clipName}'{textArgs}{alphaArgs}{textX}";
                        if (index < matches.Count - 1)
                        {
                            args += ",";
                        }
                    }
                    // A loop stopped early leaves a trailing comma, which ffmpeg reads as an empty filter.
                    args = args.TrimEnd(',');
                }
            }

            return args;
        }
    }
}
