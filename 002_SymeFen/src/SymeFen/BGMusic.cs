/*
 * Chooses background music, either one file or the audio files in a folder, and builds the FFmpeg
 * audio filter graph that sets its volume, loops, fades and delays it, and can mix it with the
 * video's own audio. In folder mode, BGMFiles scans the folder lazily into the bgmFiles cache, and
 * ResetBGMFiles empties that cache. GetBGMFile walks the cached array with the index counter and
 * stores its pick in bgmFile. GetBGMFile reads the field rather than the property, so IsEmpty or
 * BGMFiles must fill the cache first. Build uses bgmFile when looping is off, so GetBGMFile should
 * run before Build.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SymeFen
{
    /// <summary>
    /// BGM音频文件
    /// </summary>
    public class BGMusic : ResourceBase
    {
        /// <summary>
        /// Path chosen by the last GetBGMFile call. Each call resets it to empty first.
        /// </summary>
        private string bgmFile;

        /// <summary>
        /// Cached folder listing. An empty array means "not loaded", so a folder with no matching
        /// audio is rescanned on every BGMFiles read.
        /// </summary>
        private string[] bgmFiles = new string[0];

        /// <summary>
        /// 循环播放的BGM文件夹或资源库
        /// </summary>
        public string Folder
        {
            get;
            set;
        }

        /// <summary>
        /// BGM来源类型
        /// </summary>
        public ResourceType Type
        {
            get;
            set;
        }

        /// <summary>
        /// BGM 音量
        /// </summary>
        public double BGMVolume
        {
            get;
            set;
        }


        /// <summary>
        /// 音量
        /// </summary>
        public double Volume
        {
            get;
            set;
        }

        /// <summary>
        /// 淡入淡出
        /// </summary>
        public bool Fade
        {
            get;
            set;
        }

        /// <summary>
        /// 淡入淡出效果时长(s)
        /// </summary>
        public double FadeValue
        {
            get;
            set;
        }

        /// <summary>
        /// 延时BGM
        /// </summary>
        public bool Delay
        {
            get;
            set;
        }

        /// <summary>
        /// 延时值 (s)
        /// </summary>
        public double DelayValue
        {
            get;
            set;
        }

        /// <summary>
        /// 循环递进播放
        /// </summary>
        public bool LoopPlay
        {
            get;
            set;
        }

        /// <summary>
        /// 随机播放
        /// </summary>
        public bool Random
        {
            get;
            set;
        }

        /// <summary>
        /// 时长 (s)：淡出效果的起点从视频时长中减去它
        /// </summary>
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// 音效播放间隔
        /// </summary>
        public double Interval
        {
            get;
            set;
        }

        /// <summary>
        /// File mode defers to the base check. Folder mode is empty when the folder is missing or
        /// has no matching audio. Reading BGMFiles here also fills the cache.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (Type == ResourceType.File)
                {
                    return base.IsEmpty;
                }
                else
                {
                    return !Directory.Exists(Folder) || BGMFiles.Length == 0;
                }
            }
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.Type = ResourceType.File;
            this.Folder = string.Empty;
            // Music plays at half volume against the original audio at full volume. An Interval of
            // 0 turns off the timed muting in Build.
            BGMVolume = 0.5;
            Volume = 1;
            Interval = 0;

            // Fade and delay both default to 3 s, but only the fade is switched on. Looping and
            // shuffling start on.
            Fade = true;
            FadeValue = 3;
            Delay = false;
            DelayValue = 3;
            LoopPlay = true;
            Random = true;
        }


        /// <summary>
        /// 得到BGM文件列表
        /// </summary>
        public string[] BGMFiles
        {
            get
            {
                // The folder is scanned only while the cache is empty. The filter setting is split
                // on ';' and each pattern runs through GetFilesSafe on its own.
                if (bgmFiles.Length == 0 && Directory.Exists(Folder))
                {
                    List<string> list = new List<string>();

                    foreach (string p in AppSettings.AudioFileFilter.Split(';'))
                    {
                        list.AddRange(MediaFileHelper.GetFilesSafe(Folder, p, SearchOption.TopDirectoryOnly));
                    }

                    // Only one level of subfolders is read: each direct child folder is scanned
                    // top-level only.
                    if (AppSettings.GetLoadSubFolder())
                    {
                        string[] folders = Directory.GetDirectories(Folder);
                        foreach (string f in folders)
                        {
                            foreach (string p in AppSettings.AudioFileFilter.Split(';'))
                            {
                                list.AddRange(MediaFileHelper.GetFilesSafe(f, p, SearchOption.TopDirectoryOnly));
                            }
                        }
                    }
                    // Sorting gives an alphabetical order when Random is off. With Random on, the
                    // shuffle replaces that order.
                    list.Sort();

                    if (Random)
                    {
                        NumberParser.Shuffle(list);
                    }

                    bgmFiles = list.ToArray();
                }
                return bgmFiles;
            }
        }

        /// <summary>
        /// Empties the cache so the next BGMFiles read rescans the folder. This is needed after
        /// Folder, Random or the audio filter changes, since the cache is otherwise kept.
        /// </summary>
        public void ResetBGMFiles()
        {
            Array.Resize(ref bgmFiles, 0);
        }


        /// <summary>
        /// 获取BGM文件
        /// </summary>
        public string GetBGMFile()
        {
            // Cleared up front, so folder mode with an empty cache returns and stores an empty
            // string.
            bgmFile = string.Empty;
            if (Type == ResourceType.File)
            {
                bgmFile = FileName;
            }
            else
            {
                if (bgmFiles.Length != 0)
                {
                    // Once index passes the end of a list of two or more files, it restarts at 0
                    // and the cached list is reshuffled, so each round plays in a new order. With
                    // a single file, index keeps growing and the modulo below always picks item 0.
                    if (index > bgmFiles.Length - 1 && bgmFiles.Length >= 2)
                    {
                        index = 0;
                        List<string> list = new List<string>(bgmFiles);
                        NumberParser.Shuffle(list);
                        bgmFiles = list.ToArray();
                    }

                    // Post-increment steps through the list. With 3 files, the calls return items
                    // 0, 1 and 2; on the fourth call index is 3, which triggers the reshuffle
                    // above and returns item 0 of the new order.
                    bgmFile = bgmFiles[index++ % bgmFiles.Length];
                }
            }

            return bgmFile;
        }

        /// <summary>
        /// 获取视频滤镜参数
        /// </summary>
        /// <param name="preview">仅预览使用</param>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            //音轨
            if (Enabled && !IsEmpty)
            {
                // When Interval is set, volume is evaluated per frame and the music is muted in
                // alternate Interval-second windows. With Interval 5 and BGMVolume 0.5: for t
                // below 6, trunc((t-1)/5) is 0, which is even, giving 0.5. For t from 6 to 11 it
                // is 1, which is odd, giving 0. Commas are backslash-escaped so they don't split
                // the filter chain.
                string bv = Interval != 0 ? string.Format("'if(mod(trunc((t-1)/{0})\\,2)\\,0\\,{1})':eval=frame", Interval, BGMVolume) : BGMVolume.ToString();
                // The fade window spans the video's duration. Without looping, it is capped at the
                // length of the track last picked into bgmFile.
                double total = MediaFileHelper.ParseIsoDuration(MediaInfo.GetDuration());
                if (!LoopPlay)
                {
                    total = Math.Min(MediaFileHelper.GetDurationSeconds(bgmFile, 0), total);
                }
                // Each fade lasts at most half the span, so the fade-in and fade-out never
                // overlap. A 4 s span with FadeValue 3 gives 2 s fades, with the fade-out starting
                // at 2.
                double value = Math.Min(total / 2, FadeValue);

                string fade = this.Fade && FadeValue != 0 ? string.Format(",afade=t=in:st=0:d={0},afade=t=out:st={1}:d={0}", value, total - value) : string.Empty;
                // aloop with loop=-1 repeats the music without end. In the mixing branch, amix
                // duration=first then stops at the end of the video's audio.
                string loopPlay = LoopPlay ? ",aloop=loop=-1:size=2e+09" : string.Empty;
                // all=1 applies the one delay to every channel.
                string delay = Delay && DelayValue != 0 ? string.Format(",adelay=delays={0}s:all=1", DelayValue) : string.Empty;

                // Non-blank data selects mixing. Input 0's audio is set to Volume and mixed with
                // the music from input 1, the mix ends with input 0, and dynaudnorm evens the
                // loudness. Otherwise the music alone becomes the [a] output.
                if (data != null && data.ToString().Trim() != string.Empty)
                {
                    param += string.Format("[0:a]volume={0}[0a];"
                    + "[1:a]volume={1}{2}{3}{4}[1a];"
                    + "[0a][1a]amix=inputs=2:duration=first:dropout_transition=0,dynaudnorm[a]",
                        Volume, bv, loopPlay, fade, delay);
                }
                else
                {
                    param += string.Format("[1:a]volume={0}{1}{2}{3}[a]", bv, loopPlay, fade, delay);
                }

                return param;
            }
            else
            {
                return param;
            }

        }


    }
}
