/*
 * Lays a border picture over the video: either one file or a random pick from a folder of PNG and
 * GIF images. Build expects data shaped like "1280x720". It scales the incoming video to that
 * size, optionally shrinking it and padding it back to leave an edge. It then loads the border
 * through the movie source, scales the border to the full size, optionally lowers its opacity, and
 * overlays it at 0:0. GetLoop and GetShortest receive the escaped path and supply the text placed
 * after it and at the end of the graph. The folder list is not cached: FRFiles rescans and
 * reshuffles it on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;


namespace SymeFen
{
    /// <summary>
    /// 边框视频类
    /// </summary>
    public class Frame : ResourceBase
    {
        /// <summary>
        /// 循环播放的边框视频文件夹或资源库
        /// </summary>
        public string Folder
        {
            get;
            set;
        }

        /// <summary>
        /// 边框视频来源类型
        /// </summary>
        public ResourceType Type
        {
            get;
            set;
        }

        /// <summary>
        /// 边框透明度
        /// </summary>
        public bool Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// 透明度范围
        /// </summary>
        public Range AlphaValue
        {
            get;
            set;
        }

        /// <summary>
        /// 扩展边缘
        /// </summary>
        public bool Space
        {
            get;
            set;
        }

        /// <summary>
        /// 水平间距
        /// </summary>
        public int SpaceX
        {
            get;
            set;
        }

        /// <summary>
        /// 垂直间距
        /// </summary>
        public int SpaceY
        {
            get;
            set;
        }


        /// <summary>
        /// File mode defers to the base check. Folder mode is empty when the folder is missing or
        /// holds no PNG or GIF files.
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
                    return !Directory.Exists(Folder) || FRFiles.Length == 0;
                }
            }
        }

        /// <summary>
        /// 得到寿命边框文件列表
        /// </summary>
        public string[] FRFiles
        {
            get
            {
                // A missing folder yields an empty array. Otherwise each read rescans the folder
                // and reshuffles the result, so two reads can return different orders.
                if (!Directory.Exists(Folder))
                {
                    return new string[0];
                }

                List<string> list = new List<string>();
                if (Directory.Exists(Folder))
                {
                    list.AddRange(MediaFileHelper.GetFilesSafe(Folder, "*.png", SearchOption.TopDirectoryOnly));
                    list.AddRange(MediaFileHelper.GetFilesSafe(Folder, "*.gif", SearchOption.TopDirectoryOnly));

                    // Only one level of subfolders is read: each direct child folder is scanned
                    // top-level for both patterns.
                    if (AppSettings.GetLoadSubFolder())
                    {
                        string[] folders = Directory.GetDirectories(Folder);
                        foreach (string f in folders)
                        {
                            foreach (string p in ("*.png;*.gif").Split(';'))
                            {
                                list.AddRange(MediaFileHelper.GetFilesSafe(f, p, System.IO.SearchOption.TopDirectoryOnly));
                            }
                        }
                    }
                }

                NumberParser.Shuffle(list);

                return list.ToArray();
            }
        }

        /// <summary>
        /// 获取边框图片
        /// </summary>
        private string GetFRFile()
        {
            // File mode returns FileName as is. Folder mode picks an entry from a fresh listing by
            // the number GetRandomInt returns for its length, and an empty folder gives an empty
            // path.
            if (Type == ResourceType.File)
            {
                return FileName;
            }
            else
            {
                if (FRFiles.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    string[] files = FRFiles;
                    return files[MediaFileHelper.GetRandomInt(files.Length)];
                }
            }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.Type = ResourceType.File;
            this.Folder = string.Empty;
            // By default the border is fully opaque with no edge gap. When Alpha is enabled,
            // AlphaValue supplies opacity between 0.1 and 1.
            this.Alpha = false;
            this.AlphaValue = new Range(0.1, 1);
            this.Space = false;
            this.SpaceX = 0;
            this.SpaceY = 0;
        }

        /// <summary>
        /// 生成视频滤镜参数
        /// </summary>
        /// <param name="preview">仅预览使用</param>
        public override string Build(object data = null, bool preview = false)
        {
            string param = base.Build();
            // Nothing is added unless data contains an "x" size such as "1280x720". Other data, a
            // disabled border, or an empty source leaves only the base text.
            if (Enabled && !IsEmpty && data != null && data.ToString().Contains("x"))
            {
                string[] s = data.ToString().Split('x');
                // Unparsable width or height parts become 0, the default passed to ParseInt.
                int width = NumberParser.ParseInt(s[0], 0);
                int height = NumberParser.ParseInt(s[1], 0);
                // With Alpha on, the border is converted to a pixel format that has an alpha
                // plane, and colorchannelmixer aa multiplies that alpha by AlphaValue.Value. For
                // example, 0.5 halves the border's opacity.
                string alphaString = Alpha ? string.Format(",format=yuva420p,colorchannelmixer=aa={0}", AlphaValue.Value) : string.Empty;
                // With Space on and a non-zero gap, the video is shrunk by twice each gap and
                // padded back to full size at the gap offsets. For example, 1280x720 with SpaceX
                // 20 and SpaceY 10 gives scale=1240:700,pad=1280:720:20:10. In every other case
                // the video is scaled to full size. The result is labelled [fm].
                string scale = Space ? (SpaceX != 0 || SpaceY != 0 ? string.Format("[in]scale={0}:{1},pad={2}:{3}:{4}:{5}[fm]", width - SpaceX * 2, height - SpaceY * 2, width, height, SpaceX, SpaceY) : string.Format("[in]scale={0}:{1}[fm]", width, height)) : string.Format("[in]scale={0}:{1}[fm]", width, height);

                // The path is escaped for filter syntax before GetLoop and GetShortest see it.
                string path = MediaFileHelper.EscapeFilterPath(GetFRFile());
                string loop = GetLoop(path);
                string shortest = GetShortest(path);


                // The border stream becomes [frame], scaled to the same size as [fm]. Overlaying
                // at 0:0 therefore makes both cover exactly the same area.
                param = param + string.Format("movie={0}{1},scale={2}:{3}{4}[frame];{5};[fm][frame]overlay=0:0{6}", path, loop, width,
                        height, alphaString, scale, shortest);
            }
            return param;
        }
    }
}
