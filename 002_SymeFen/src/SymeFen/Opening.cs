/*
 * Picks the clip to place before the main video: either one fixed file, or a random .mp4 or .m4v
 * from a folder. Ending inherits the same behaviour for the closing clip.
 */
using System.Collections.Generic;
using System.IO;

namespace SymeFen
{
    public class Opening : ResourceBase
    {
        public string TargetMp4 { get; set; }
        public string Folder { get; set; }
        public ResourceType Type { get; set; }

        public override bool IsEmpty
        {
            get
            {
                if (Type == ResourceType.File) return base.IsEmpty;
                return (!Directory.Exists(Folder) || BEFiles.Length == 0);
            }
        }

        /// <summary>
        /// Nothing is cached: each read rescans Folder, plus its direct subfolders when subfolder
        /// loading is on, for .mp4 and .m4v files and shuffles them.
        /// </summary>
        public string[] BEFiles
        {
            get
            {
                if (!Directory.Exists(Folder)) return new string[0];
                var list = new System.Collections.Generic.List<string>();

                if (Directory.Exists(Folder))
                {
                    list.AddRange(MediaFileHelper.GetFilesSafe(Folder, "*.mp4", SearchOption.TopDirectoryOnly));
                    list.AddRange(MediaFileHelper.GetFilesSafe(Folder, "*.m4v", SearchOption.TopDirectoryOnly));
                    if (AppSettings.GetLoadSubFolder())
                    {
                        string[] Folders = Directory.GetDirectories(Folder);
                        foreach (string _folder in Folders)
                        {
                            foreach (string extension in "*.mp4;*.m4v".Split(';'))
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
        /// File mode returns FileName without checking it. Folder mode returns a random entry, or
        /// an empty string when nothing is found. BEFiles is read twice here, so the folder is
        /// scanned twice.
        /// </summary>
        public string GetBEFile()
        {
            if (Type == ResourceType.File) return FileName;
            if (BEFiles.Length == 0) return string.Empty;
            var beFiles = BEFiles;
            return beFiles[MediaFileHelper.GetRandomInt(beFiles.Length)];
        }

        public override void InitData()
        {
            base.InitData();
            Type = ResourceType.File;
            Folder = string.Empty;
        }
    }

    /// <summary>
    /// Same selection as Opening, used for the clip at the end.
    /// </summary>
    public class Ending : Opening { }
}
