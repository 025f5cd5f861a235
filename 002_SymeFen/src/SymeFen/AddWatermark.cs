/*
 * Builds the FFmpeg filter text that overlays one or more watermark images on the video, from
 * either a single file or a shuffled list of images in a folder. WMFiles scans the folder and
 * caches the list, GetWMFile hands out entries from that cache in turn, and Build calls GetWMFile
 * once per watermark, chaining each overlay onto the output label of the one before. With several
 * watermarks, each gets its own time slot, and delayed or looping display is expressed through
 * enable expressions. ResetWMFiles must be called before a changed Folder is scanned again.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SymeFen
{
    public class AddWatermark : ResourceBase
    {
        /// <summary>
        /// Cache of watermark paths. An empty array means no scan yet, or a scan that found
        /// nothing, so WMFiles scans again whenever it is empty.
        /// </summary>
        private string[] wmFiles = new string[] { };

        public WatermarkPosition Position { get; set; }
        public string Folder { get; set; }
        public ResourceType Type { get; set; }
        public double Alpha { get; set; }
        public bool Scroll { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public bool Fill { get; set; }
        public bool WMSize { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool DelayShow { get; set; }
        public double DelayStart { get; set; }
        public double Interval { get; set; }
        public double Duration { get; set; }
        public bool LoopShow { get; set; }
        public bool EraseBG { get; set; }
        public double Similarity { get; set; }
        public double Blend { get; set; }
        public bool MultiWM { get; set; }
        public bool MWByCount { get; set; }
        public int MWCount { get; set; }
        public double MWDuration { get; set; }

        /// <summary>
        /// In folder mode this is empty when the folder is missing or holds no matching images.
        /// Reading it fills the WMFiles cache.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (Type == ResourceType.File) return base.IsEmpty;                                
                else return (!Directory.Exists(Folder) || WMFiles.Length == 0);
            }
        }

        /// <summary>
        /// Collects images that match each ';'-separated pattern in AppSettings.ImageFileFilter,
        /// from Folder and, when subfolder loading is on, from its direct subfolders only. The list
        /// is then shuffled and cached. An empty result is not cached, so each read retries the
        /// scan.
        /// </summary>
        public string[] WMFiles
        {
            get
            {
                if (wmFiles.Length == 0 && Directory.Exists(Folder))
                {
                    List<string> list = new List<string>();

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
                    wmFiles = list.ToArray();
                }
                return wmFiles;
            }
        }

        /// <summary>
        /// Clears the cache so that the next WMFiles read scans Folder again.
        /// </summary>
        public void ResetWMFiles()
        {
            Array.Resize(ref wmFiles, 0);
        }

        /// <summary>
        /// Returns the next watermark path. If the chosen path no longer exists it returns an empty
        /// string, and Build then stops adding overlays.
        /// </summary>
        private string GetWMFile()
        {
            string wmFileName = string.Empty;

            if (Type == ResourceType.File) wmFileName = FileName;
            else if (WMFiles.Length > 0)
            {
                // Once every cached file has been used and there are at least two, the index
                // restarts at 0 with a fresh shuffle. With a single file, index keeps growing and
                // the modulo below keeps returning that file.
                if (index > wmFiles.Length - 1 && wmFiles.Length >= 2)
                {
                    index = 0;
                    List<string> list = new List<string>(wmFiles);
                    NumberParser.Shuffle(list);
                    wmFiles = list.ToArray();
                }
                wmFileName = wmFiles[index++ % wmFiles.Length];
            }

            if (!File.Exists(wmFileName)) return string.Empty;
            return wmFileName;
        }

        public override void InitData()
        {
            base.InitData();
            Type = ResourceType.File;
            Folder = string.Empty;
            Position = WatermarkPosition.RightTop;
            Alpha = 1;
            Scroll = false;
            Fill = false;
            OffsetX = 6;
            OffsetY = 6;
            WMSize = false;
            Width = 160;
            Height = 90;
            DelayShow = false;
            DelayStart = 1;
            Interval = 1;
            Duration = 3;            
            LoopShow = true;
            EraseBG = false;
            Similarity = 0.1;
            Blend = 0.3;
            MultiWM = false;
            MWByCount = true;
            MWCount = 2;
            MWDuration = 9;
        }

        /// <summary>
        /// Appends a chain of movie/overlay filters to the text from base.Build, one per watermark.
        /// data is read only for the Center Fill scale, and it must then hold a WxH resolution.
        /// </summary>
        public override string Build(object data = null, bool preview = false)
        {
            string result = base.Build();
            if (Enabled && !IsEmpty)
            {
                int count = 1;
                double mediaLength = MediaFileHelper.ParseIsoDuration(MediaInfo.GetDuration());
                // Folder mode with MultiWM shows several watermarks in turn: either MWCount of
                // them, or enough MWDuration-long slots to cover the media. For example, a 25 s
                // video with MWDuration 9 gives ceil(2.78) = 3.
                if (Type == ResourceType.Folder && MultiWM)
                    count = MWByCount ? MWCount : (int)Math.Ceiling(mediaLength / MWDuration);
                double start = 0;
                double duration = Duration;
                // Each slot's length is either the media length split evenly (30 s with MWCount 2
                // gives 15 s) or MWDuration.
                if (count > 1) duration = MWByCount ? mediaLength / MWCount : MWDuration;

                for (int i = 0; i < count; i++)
                {
                    string wmfile = GetWMFile();
                    if (String.IsNullOrEmpty(wmfile)) break;

                    string x = OffsetX.ToString();
                    string y = OffsetY.ToString();
                    const int Pad = 2;

                    // The four corner positions use offsets; Center and Random replace the
                    // overlay expression below.
                    if (Position <= WatermarkPosition.RightBottom)
                    {
                        if (Scroll)
                        {
                            // Scrolling moves the overlay 2 pixels per frame, where n is the frame
                            // number. The modulo over main_w+overlay_w wraps it around once it is
                            // fully off screen. It enters from the left for RightTop and
                            // LeftBottom, and from the right otherwise.
                            if (Position == WatermarkPosition.RightTop || Position == WatermarkPosition.LeftBottom) x = String.Format("mod({0}*n\\,main_w+overlay_w)-overlay_w", Pad);
                            else x = String.Format("main_w-mod({0}*n\\,main_w+overlay_w)", Pad);
                        }
                        else if (Position == WatermarkPosition.RightTop || Position == WatermarkPosition.RightBottom)
                            x = String.Format("main_w-overlay_w-{0}", x);
                        // Bottom corners measure OffsetY from the lower edge. Left and top offsets
                        // are used as plain pixel positions.
                        if (Position == WatermarkPosition.LeftBottom || Position == WatermarkPosition.RightBottom)
                            y = String.Format("main_h-overlay_h-{0}", y);
                    }
                    String overlay = String.Format("{0}:{1}", x, y);

                    string scale = String.Empty;
                    // Fill applies only at Center when no fixed size is set: a resolution in data
                    // such as 1280x720 becomes scale=1280:720.
                    if (WMSize) scale = String.Format(",scale={0}:{1}", NumberParser.Fix(Width, 0), NumberParser.Fix(Height, 0));
                    else if (Position == WatermarkPosition.Center && Fill) scale = String.Format(",scale={0}", data.ToString().Replace('x', ':'));

                    // Random places the watermark at a new random fraction of the free space on
                    // each Build.
                    if (Position == WatermarkPosition.Center)
                        overlay = "(main_w-overlay_w)/2:(main_h-overlay_h)/2";
                    else if (Position == WatermarkPosition.Random)
                        overlay = String.Format("(main_w-overlay_w)*{0}:(main_h-overlay_h)*{1}", MediaFileHelper.GetRandomDouble(), MediaFileHelper.GetRandomDouble());

                    string enable = String.Empty;
                    // Only the first watermark waits DelayStart; each later slot starts where the
                    // previous one ended.
                    double delayStart = (i == 0) ? DelayStart : 0;

                    if (DelayShow)
                    {
                        if (LoopShow)
                        {
                            if (count > 1)
                            {
                                // The window repeats every Interval plus the shown time, capped at
                                // the slot's end. With start 0, delayStart 1, Interval 1 and shown
                                // time 3, t=5.5 gives floor(4.5/4)=1, so the window is 5 to 8 and
                                // the watermark is visible. The backslash-escaped commas stop
                                // FFmpeg from reading them as filter separators.
                                enable = String.Format(":enable=between(t\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}\\,min({0}+floor(max(t-{0}\\,0)/{1})*{1}+{2}\\,{3}))", 
                                    start + delayStart, 
                                    Interval + Math.Min(Duration, duration), 
                                    Math.Min(Duration, duration),                                    
                                    start + delayStart + duration);
                            }
                            else
                            {
                                // A single watermark loops over the whole video: visible for
                                // Duration, hidden for Interval, repeating after the delay.
                                enable = String.Format(":enable=between(t\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}\\,{0}+floor(max(t-{0}\\,0)/{1})*{1}+{2})", delayStart, Interval + Duration, Duration);
                            }
                        }
                        else
                        {
                            // Without looping, the watermark shows once, after the delay.
                            enable = String.Format(":enable=between(t\\,{0}\\,{0}+{1})", start + delayStart, Math.Min(Duration, duration));
                        }
                    }
                    else if (count > 1)
                    {
                        // Several watermarks with no delay each show only inside their own slot,
                        // from start to start+duration.
                        enable = String.Format(":enable=between(t\\,{0}\\,{0}+{1})", start, duration);
                    }
                    // Alpha scales the overlay's alpha channel; converting to yuva420p gives it an
                    // alpha channel to scale.
                    string inOpacity = String.Format(",format=yuva420p,colorchannelmixer=aa={0}", Alpha);
                    string inColorKey = String.Empty;
                    if (EraseBG)
                    {
                        // The chromakey colour comes from GetBGColor with pixel arguments 3, 3.
                        // Similarity is kept at 0.01 or above.
                        string color = GetBGColor(wmfile, 3, 3);
                        if (!String.IsNullOrEmpty(color)) inColorKey = String.Format(",chromakey={0}:{1}:{2}", color, Math.Max(0.01, Similarity), Blend);
                    }
                    string loop = GetLoop(wmfile);
                    string shortest = GetShortest(wmfile);
                    // Animated or video watermarks fade in over the first half second.
                    string fade = IsGifOrVideo(wmfile) ? ",fade=in:st=0:d=0.5" : String.Empty;

                    // The first overlay reads the main [in] stream. Each later one reads the
                    // [wmNN] label written by the previous pass, such as [wm01], which links the
                    // overlays into a chain.
                    string overlayname = (i == 0) ? "in" : String.Format("wm{0:d2}", i);
                    result += String.Format("movie={0}{1}{2}{3}{4}{5}[wm];[{6}][wm]overlay={7}{8}{9}",
                        GetFileNameEx(wmfile), loop, scale, fade, inOpacity, inColorKey, overlayname, overlay, shortest, enable);
                    // Every overlay except the last gets an output label for the next one to read.
                    // The last stays unlabelled as the chain's output.
                    if (count > 1 && i < count - 1) result += String.Format("[wm{0:d2}];", (i + 1));
                    start += duration;
                    // The first slot also used up the delay, so all later slots are shifted by it.
                    if (DelayShow && i == 0) start += delayStart;
                }
                return result;
            }
            return result;
        }
    }
}
