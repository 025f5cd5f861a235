/*
 * Holds the option for inserting image frames into the video. The image source is either a single
 * file, which ResourceBase handles, or a folder scanned for images. IsEmpty picks its check by
 * Type. In folder mode it requires the folder to exist and GetImageFiles to find at least one
 * matching file.
 */
using System.IO;

namespace SymeFen
{
    /// <summary>
    /// 补帧参数类
    /// </summary>
    public class FillFrame : ResourceBase
    {
        /// <summary>
        /// 图片来源类型
        /// </summary>
        public ResourceType Type
        {
            get;
            set;
        }

        /// <summary>
        /// 图片文件夹
        /// </summary>
        public string Folder
        {
            get;
            set;
        }

        /// <summary>
        /// 间隔帧数
        /// </summary>
        public int Interval
        {
            get;
            set;
        }

        /// <summary>
        /// 显示帧数
        /// </summary>
        public int Duration
        {
            get;
            set;
        }

        /// <summary>
        /// 透明度
        /// </summary>
        public double Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// 文件夹模式下文件夹中没有图片时为空
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // File mode uses the base resource check unchanged.
                if (Type == ResourceType.File)
                {
                    return base.IsEmpty;
                }
                // Directory.Exists is checked first, so a missing folder is reported empty without
                // scanning it; an empty Folder string also counts as missing.
                return !Directory.Exists(Folder) || GetImageFiles().Length == 0;
            }
        }

        /// <summary>
        /// 文件夹中的图片
        /// </summary>
        public string[] GetImageFiles()
        {
            System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
            // ImageFileFilter is split on semicolons, and each pattern is searched only in the
            // folder's top level; a file matching more than one pattern is added once per pattern.
            foreach (string pattern in AppSettings.ImageFileFilter.Split(';'))
            {
                files.AddRange(MediaFileHelper.GetFilesSafe(Folder, pattern, SearchOption.TopDirectoryOnly));
            }
            return files.ToArray();
        }

        /// <summary>
        /// 初始化选项
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            this.Type = ResourceType.File;
            this.Folder = string.Empty;
            // Interval and Duration are frame counts, defaulting to 99 frames apart and 1 frame
            // shown.
            this.Interval = 99;
            this.Duration = 1;
            this.Alpha = 1;
        }
    }
}
