/*
 * Prepares a subtitle file for burning in and returns an ffmpeg subtitles filter with a
 * force_style built from the font, position and colour settings. Build takes the subtitle path in
 * data and works on a temporary copy named with a new GUID. It repairs SRT arrows that lack
 * spaces, shifts the timing through an ffmpeg run when Delay is set, and adds a title tag to LRC
 * files. The path is then escaped for the filter graph, and the style options are joined into one
 * list. Load restores the font when the stored settings had none.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace SymeFen
{
    public class Subtitle : OptionBase
    {
        public SubtitlePosition Position { get; set; }

        public bool UseOffset { get; set; }

        public int Offset { get; set; }

        public double Delay { get; set; }

        public bool UseFont { get; set; }

        public Font Font { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Fore { get; set; }

        public string ForeColor { get; set; }

        public double ForeAlpha { get; set; }

        public bool Shadow { get; set; }

        public string ShadowColor { get; set; }

        public double ShadowSize { get; set; }

        public bool Border { get; set; }

        public string BorderColor { get; set; }

        public double BorderSize { get; set; }

        public bool Background { get; set; }

        public string BackColor { get; set; }

        public double BackAlpha { get; set; }

        public override void InitData()
        {
            base.InitData();

            Position = SubtitlePosition.Bottom;
            UseFont = false;
            Font = new Font(DefaultFontName, 16);
            Bold = false;
            Italic = false;
            UseOffset = false;
            Offset = 0;
            Delay = 0;
            Fore = false;
            ForeColor = Color.Black.Name;
            ForeAlpha = 1.0;
            Shadow = false;
            ShadowColor = Color.Black.Name;
            ShadowSize = 1.0;
            Border = false;
            BorderColor = Color.Black.Name;
            BorderSize = 1.0;
            Background = false;
            BackColor = Color.Gray.Name;
            BackAlpha = 1.0;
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
            var args = base.Build();
            if (data != null && File.Exists(data.ToString()))
            {
                var fileName = data.ToString();
                // An empty file yields the base result with no subtitles filter.
                if (MediaFileHelper.GetFileLength(fileName) == 0)
                {
                    return args;
                }

                var style = string.Empty;

                var destPath = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid() + Path.GetExtension(fileName));
                if (Path.GetExtension(fileName).ToLower() == ".srt")
                {
                    var content = File.ReadAllText(fileName);

                    // Timing lines written as 00:00:01,000-->00:00:02,000 get spaces around the
                    // arrow. The fixed text goes to the temporary path, which then becomes the
                    // source.
                    if (MediaFileHelper.IsRegexMatch(content, @"\d-->\d", true))
                    {
                        content = content.Replace("-->", " --> ");

                        File.WriteAllText(destPath, content);

                        fileName = destPath;

                        // A second temporary path is needed here so the delayed copy is not
                        // written over its own input.
                        if (Delay != 0)
                        {
                            destPath = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid() + Path.GetExtension(fileName));
                        }
                    }
                }

                if (Delay == 0)
                {
                    // With no delay, the file is copied to the temporary path unless the SRT
                    // repair already wrote it there.
                    if (fileName != destPath)
                        File.Copy(fileName, destPath);
                }
                else
                {
                    // -itsoffset shifts the input timestamps by Delay seconds, and -c copy writes
                    // them out without re-encoding. The wait is capped at 4.5 s, and a missing
                    // output leaves the previous file in use.
                    var margs = $"-itsoffset {Delay} -i \"{fileName}\" -c copy \"{destPath}\"";
                    var ffpath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
                    var info = MediaFileHelper.CreateHiddenProcessInfo(ffpath, margs, false);
                    using (var process = new Process())
                    {
                        process.StartInfo = info;
                        process.Start();
                        process.WaitForExit(4500);
                    }
                }
                if (File.Exists(destPath))
                {
                    if (Path.GetExtension(destPath).ToLower() == ".lrc")
                    {
                        var content = File.ReadAllText(destPath);
                        // LRC files without a [ti: tag get one built from the current file name.
                        if (!content.Contains("[ti:"))
                        {
                            content = $"[ti:{Path.GetFileNameWithoutExtension(fileName)}]\r\n{content}";
                            File.WriteAllText(destPath, content);
                        }
                    }
                    fileName = destPath;
                }

                // Strips the app directory so the path becomes relative and turns backslashes into
                // slashes. It also escapes commas, quotes and colons so the filter parser does not
                // split the path.
                fileName = fileName.Replace(AppSettings.GetAppDirectory(), string.Empty).Replace('\\', '/').Replace(",", "\\,").Replace("'", "\\'\\'\\'").Replace(":", "\\:");

                if (Position == SubtitlePosition.Top)
                {
                    // Alignment is the only entry written without a leading comma. When it is
                    // absent, the Trim below removes the stray leading comma.
                    style += "Alignment=6";
                }
                if (UseOffset)
                {
                    style += $",MarginV={Offset}";
                }
                if (UseFont)
                {
                    style += $",Fontname={Font.Name},Fontsize={Font.Size}";
                }
                if (Bold)
                {
                    // -1 is the true value for ASS Bold and Italic.
                    style += $",Bold=-1";
                }
                if (Italic)
                {
                    style += $",Italic=-1";
                }
                if (Fore)
                {
                    style += $",PrimaryColour={ColorToHGBR(ForeColor, ForeAlpha)}";
                }
                if (Background)
                {
                    // BorderStyle=3 draws an opaque box behind the text, coloured by
                    // OutlineColour. In this branch the shadow and border settings are not
                    // written.
                    style += $",BorderStyle=3";
                    style += $",OutlineColour={ColorToHGBR(BackColor, BackAlpha)}";
                }
                else
                {
                    if (Shadow || Border)
                    {
                        // BorderStyle=1 is outline plus drop shadow, and each of the two enabled
                        // options adds its own size and colour.
                        style += $",BorderStyle=1";
                        if (Shadow)
                        {
                            style += $",Shadow={ShadowSize},BackColour={ColorToHGBR(ShadowColor, 1.0)}";
                        }
                        if (Border)
                        {
                            style += $",Outline={BorderSize},OutlineColour={ColorToHGBR(BorderColor, 1.0)}";
                        }
                    }
                    else if (!Border)
                    {
                        // With neither shadow nor border, the outline is turned off explicitly.
                        style += $",Outline=0";
                    }
                }

                style = style.Trim(',');

                // A style list that ends up empty adds no force_style at all.
                if (!string.IsNullOrEmpty(style))
                {
                    style = $":force_style='{style}'";
                }

                return $"subtitles='{fileName}'{style}";
            }
            return args;
        }
    }
}
