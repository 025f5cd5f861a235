/*
 * Builds the FFmpeg filter that places the source video over a background. In Video kind, the
 * source itself is split, enlarged and blurred to form a padded background. In the other kinds, a
 * background image or video from a file or folder is loaded with movie=, and the source is scaled
 * and overlaid on it at the center or at a corner. Build picks the background into bgFileName
 * before calling UpdateResolution, which reads that file's size, so that order is required.
 * UpdateResolution also reports the frame size after this step.
 */
using System;
using System.IO;

namespace SymeFen
{
    public class Pip : ResourceBase
    {
        /// <summary>
        /// Background chosen by the latest Build. UpdateResolution reads its size, and it stays
        /// unset until Build runs in a non-Video kind.
        /// </summary>
        private string bgFileName;

        public int VSpace { get; set; }
        public int HSpace { get; set; }
        public PipKind Kind { get; set; }
        public bool BGBokeh { get; set; }
        public double BokehValue { get; set; }
        public ResourceType BGType { get; set; }
        public string Folder { get; set; }
        public WatermarkPosition VideoPosition { get; set; }
        public int Space { get; set; }
        public int Offset { get; set; }
        public bool UseBGSize { get; set; }
        public int SSpace { get; set; }
        public int LSpace { get; set; }
        public bool EraseBG { get; set; }
        public ColorKind ColorKind { get; set; }
        public int PixX { get; set; }
        public int PixY { get; set; }
        public double Seconds { get; set; }
        public string BGColor { get; set; }
        public double Similarity { get; set; }
        public double Blend { get; set; }
        public int StartFrames { get; set; }

        public override bool IsEmpty
        {
            get
            {
                // Video kind has an effect only with some spacing. The other kinds need an
                // existing background file or an image in the folder.
                if (Kind == PipKind.Video) return (VSpace == 0 && HSpace == 0);
                else if (BGType == ResourceType.File) return base.IsEmpty;
                else return (!Directory.Exists(Folder) || BGFiles.Length == 0);
            }
        }

        public string BGFileName { get { return bgFileName; } }        

        /// <summary>
        /// Rescanned on each read: images matching AppSettings.ImageFileFilter in Folder and, if
        /// enabled, in its direct subfolders, then shuffled.
        /// </summary>
        public string[] BGFiles
        {
            get
            {
                if (!Directory.Exists(Folder)) return new string[0];
                var list = new System.Collections.Generic.List<string>();

                if (Directory.Exists(Folder))
                {
                    string filter = AppSettings.ImageFileFilter;
                    foreach (string extension in filter.Split(';'))
                    {
                        list.AddRange(MediaFileHelper.GetFilesSafe(Folder, extension, SearchOption.TopDirectoryOnly));
                    }
                    if (AppSettings.GetLoadSubFolder())
                    {
                        string[] Folders = Directory.GetDirectories(Folder);
                        foreach (string _folder in Folders)
                        {
                            filter = AppSettings.ImageFileFilter;
                            foreach (string extension in filter.Split(';'))
                            {
                                list.AddRange(MediaFileHelper.GetFilesSafe(_folder, extension, SearchOption.TopDirectoryOnly));
                            }
                        }
                    }
                }
                NumberParser.Shuffle(list);
                return list.ToArray();
            }
        }

        /// <summary>
        /// Prefers a folder image whose base name matches the source video's, such as clip.png for
        /// clip.mp4; otherwise it picks one at random.
        /// </summary>
        private string GetBGFile()
        {
            if (BGType == ResourceType.File) return FileName;

            var files = BGFiles;
            if (files.Length == 0) return String.Empty;

            string mediaName = Path.GetFileNameWithoutExtension(MediaInfo.GetSourcePath());
            foreach (var file in files)
            {
                if (Path.GetFileNameWithoutExtension(file) == mediaName)
                {
                    return file;
                }
            }
            return files[MediaFileHelper.GetRandomInt(files.Length)];
        }

        public override void InitData()
        {
            base.InitData();
            VSpace = 0;
            HSpace = 20;
            BGBokeh = true;
            BokehValue = 0.5;
            BGType = ResourceType.File;
            Folder = String.Empty;
            VideoPosition = WatermarkPosition.Center;
            Space = 0;
            Offset = 0;
            UseBGSize = false;
            SSpace = 0;
            LSpace = 90;
            EraseBG = false;
            ColorKind = ColorKind.AutoDetect;
            PixX = 10;
            PixY = 10;
            Seconds = 0;
            BGColor = "Lime";
            Similarity = 0.1;
            Blend = 0.3;
            StartFrames = 0;
        }

        /// <summary>
        /// Returns the frame size after this step as WxH. The input is returned unchanged when the
        /// option is disabled or empty, or the string is blank.
        /// </summary>
        public string UpdateResolution(string resolution)
        {
            if (Enabled && !IsEmpty && !String.IsNullOrEmpty(resolution))
            {
                string[] xRes = resolution.Split('x');
                int w = NumberParser.ParseInt(xRes[0], 0);
                int h = NumberParser.ParseInt(xRes[1], 0);

                if (Kind == PipKind.Video)
                {
                    // Spacing is added on both sides: 1280x720 with HSpace 20 and VSpace 0 gives
                    // 1320x720. With negative spacing, the size is instead raised to at least the
                    // screen size from AppSettings.
                    w += HSpace * 2;
                    h += VSpace * 2;
                    if (HSpace < 0 || VSpace < 0)
                    {
                        w = Math.Max(w, AppSettings.Screen_Width);
                        h = Math.Max(h, AppSettings.Screen_Height);
                    }
                }
                else
                {
                    // The length check leaves the source size in place when the background's
                    // resolution is not a WxH pair.
                    xRes = MediaFileHelper.GetVideoResolution(bgFileName).Split('x');
                    if (xRes.Length == 2)
                    {
                        if (!UseBGSize && VideoPosition == WatermarkPosition.Center)
                        {
                            int w1 = NumberParser.ParseInt(xRes[0], 0);
                            int h1 = NumberParser.ParseInt(xRes[1], 0);
                            // At Center without UseBGSize, the background is scaled to cover the
                            // source frame. For a 720x720 source, a 1920x1080 background is wider,
                            // so it becomes 1280x720, and Space is then added on each side.
                            if ((double)w1 / (double)h1 > (double)w / (double)h)
                            {
                                w1 = (int)(w1 * h / (double)h1);
                                h1 = h;
                            }
                            else
                            {
                                h1 = (int)(h1 * w / (double)w1);
                                w1 = w;
                            }
                            w = w1 + Space * 2;
                            h = h1 + Space * 2;
                        }
                        else
                        {
                            // Otherwise the output takes the background's own size.
                            w = NumberParser.ParseInt(xRes[0], 0);
                            h = NumberParser.ParseInt(xRes[1], 0);
                        }
                    }
                }
                return String.Format("{0}x{1}", NumberParser.Fix(w, 0), NumberParser.Fix(h, 0));
            } 
            return resolution;
        }

        public override string Build(object data = null, bool preview = false)
        {
            string result = base.Build();
            if (Enabled && !IsEmpty && data != null && data.ToString().Contains("x"))
            {
                string[] sourceRes = data.ToString().Split('x');
                int sW = NumberParser.ParseInt(sourceRes[0], 0);
                int sH = NumberParser.ParseInt(sourceRes[1], 0);
                double persent = (double)sW / (double)sH;

                // This must run before UpdateResolution, which reads bgFileName.
                if (Kind != PipKind.Video) bgFileName = GetBGFile();

                string res = UpdateResolution(data.ToString());
                string[] destRes = res.Split('x');

                int dW = NumberParser.ParseInt(destRes[0], 0);
                int dH = NumberParser.ParseInt(destRes[1], 0);
                // BokehValue 0.5 gives boxblur=5*2:5; FFmpeg evaluates the expression.
                string bokehString = !BGBokeh ? String.Empty : String.Format(",format=pix_fmts=yuv420p,boxblur={0}*2:{0}", BokehValue * 10);

                if (Kind == PipKind.Video)
                {
                    string fitOverlay = String.Empty;
                    // Negative spacing can make the output narrower or shorter than the source, so
                    // the pip is scaled to fit the limiting side. The -2 keeps the aspect ratio
                    // with an even size.
                    if (HSpace < 0 || VSpace < 0)
                    {
                        if ((double)dW / (double)dH > persent)
                            fitOverlay = String.Format("[pip]scale=-2:{0}[pip],", dH);
                        else
                            fitOverlay = String.Format("[pip]scale={0}:-2[pip],", dW);
                    }

                    // w1 and h1 cut the background copy to the output's aspect before scaling. A
                    // 1280x720 source going into 1320x720 keeps width 1280 and has its height cut
                    // to 698.
                    int w1 = (double)dW / (double)dH > persent ? sW : (int)(sH * dW / (double)dH);
                    int h1 = (double)dW / (double)dH > persent ? (int)(sW * dH / (double)dW) : sH;
                    string crop = AppSettings.GetBokehCut() ? String.Format("crop=min(iw\\,{0}):min(ih\\,{1}),", NumberParser.Fix(w1, 0), NumberParser.Fix(h1, 0)) : String.Empty;

                    // The stream is split in two. One copy becomes the blurred background, at
                    // least 320x240 with square pixels, and the other is overlaid at its center.
                    result += String.Format("split[bk][pip],[bk]{0}scale=max({1}\\,320):max({2}\\,240){3},setsar=1:1[bk],{4}[bk][pip]overlay=(main_w-overlay_w)/2:(main_h-overlay_h)/2",
                        crop, dW, dH, bokehString, fitOverlay);
                }
                else
                {
                    string overlayPath = MediaFileHelper.EscapeFilterPath(bgFileName);
                    string doEraseBG = string.Empty;
                    if (EraseBG)
                    {
                        // In AutoDetect mode the key colour is sampled from the source at PixX,
                        // PixY; otherwise BGColor is used, such as the default Lime.
                        string color = ColorKind == ColorKind.AutoDetect ? GetBGColor(MediaInfo.GetSourcePath(), PixX, PixY) : BGColor;
                        if (!String.IsNullOrEmpty(color)) doEraseBG = String.Format(",chromakey={0}:{1}:{2}", color, Math.Max(0.01, Similarity), Blend);
                    }
                    string bgLoop = GetLoop(overlayPath);
                    // Offset moves the video along the output's relatively wider axis: sideways
                    // when the output is wider than the source's aspect, otherwise up or down.
                    int offsetX = (double)dW / (double)dH > persent ? Offset : 0;
                    int offsetY = (double)dW / (double)dH > persent ? 0 : Offset;

                    if (VideoPosition == WatermarkPosition.Center && !UseBGSize)
                    {
                        if (String.IsNullOrEmpty(doEraseBG))
                        {
                            // The background is stretched to exactly the output size, and the
                            // unscaled source is centered on it.
                            result += String.Format("movie={0}{1}{2},scale={3}:{4}[bk];[bk][in]overlay=(main_w-overlay_w)/2+{5}:(main_h-overlay_h)/2+{6}",
                                overlayPath, bgLoop, bokehString, dW, dH, offsetX, offsetY);
                        }
                        else
                        {
                            // When erasing, chromakey runs on the source first, and its result
                            // [pv] is overlaid instead of [in].
                            result += String.Format("movie={0}{1}{2},scale={3}:{4}[bk];[in]{5}[pv];[bk][pv]overlay=(main_w-overlay_w)/2+{6}:(main_h-overlay_h)/2+{7}",
                                overlayPath, bgLoop, bokehString, dW, dH, doEraseBG.Trim(','), offsetX, offsetY);
                        }
                    }
                    else if (VideoPosition == WatermarkPosition.Center)
                    {
                        int w1, h1;
                        // With UseBGSize at Center, the source is fitted inside the background
                        // minus Space on each side, but not below the screen size. In a wider
                        // 1080-high background with Space 60 and a screen under 960 high, a 16:9
                        // source becomes 1706x960.
                        if ((double)dW / (double)dH > persent)
                        {
                            h1 = Math.Max(AppSettings.Screen_Height, (dH - Space * 2));
                            w1 = (int)(h1 * persent);
                        }
                        else
                        {
                            w1 = Math.Max(AppSettings.Screen_Width, (dW - Space * 2));
                            h1 = (int)(w1 / persent);
                        }
                        result += String.Format("movie={0}{1}{2}[bk];[in]scale={3}:{4}{5}[pv];[bk][pv]overlay=(main_w-overlay_w)/2+{6}:(main_h-overlay_h)/2+{7}",
                            overlayPath, bgLoop, bokehString, NumberParser.Fix(w1, 0), NumberParser.Fix(h1, 0), doEraseBG, offsetX, offsetY);
                    }
                    else
                    {
                        int w1, h1;
                        if ((double)dW / (double)dH > persent)
                        {
                            h1 = Math.Max(AppSettings.Screen_Height, (dH - SSpace - LSpace));
                            w1 = (int)(h1 * persent);
                        }
                        else
                        {
                            w1 = Math.Max(AppSettings.Screen_Width, (dW - SSpace - LSpace));
                            h1 = (int)(w1 / persent);
                        }

                        // Corners keep SSpace from the two near edges, while LSpace only adds to
                        // the amount the video shrinks. Position names starting with Left or
                        // ending with Top select those edges.
                        int x = VideoPosition.ToString().StartsWith("Left") ? SSpace : dW - SSpace - w1;
                        int y = VideoPosition.ToString().EndsWith("Top") ? SSpace : dH - SSpace - h1;

                        result += String.Format("movie={0}{1}{2}[bk];[in]scale={3}:{4}{5}[pv];[bk][pv]overlay={6}:{7}",
                            overlayPath, bgLoop, bokehString, NumberParser.Fix(w1, 0), NumberParser.Fix(h1, 0), doEraseBG, x, y);
                    }
                    // GetShortest and the optional enable are appended to the last overlay. A
                    // nonzero StartFrames hides it until that frame number; 25, for example,
                    // starts it at frame 25.
                    result += GetShortest(overlayPath);
                    if (StartFrames != 0) result += String.Format(":enable=gte(n\\,{0})", StartFrames);
                }
                return result;
            }
            return result;
        }
    }
}
