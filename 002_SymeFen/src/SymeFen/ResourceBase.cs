/*
 * Base for options that overlay a file. It keeps the file's path and reports itself empty while no
 * file exists there. Helpers classify the file as GIF or video by extension, then supply the
 * looping and shortest options needed for moving inputs. Other helpers return the path escaped for
 * a filter graph and sample a pixel to pick a background colour, grabbing a frame to a temporary
 * PNG first when the file is moving.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SymeFen
{
    public class ResourceBase : OptionBase
    {
        public static int index = 0;

        public string FileName { get; set; }

        public string FileNameEx
        {
            get { return GetFileNameEx(FileName); }
        }

        public override bool IsEmpty
        {
            get { return !File.Exists(FileName); }
        }

        protected bool IsGifOrVideo(string fileName)
        {
            var extension = Path.GetExtension(fileName).ToLower();

            // The extension is lower-cased before the comparison, so .GIF and .Gif count as GIF
            // too.
            return extension.Contains(".gif") || AppSettings.VideoExtensions.Contains(extension);
        }

        protected string GetLoop(string fileName)
        {
            if (!IsGifOrVideo(fileName))
            {
                return string.Empty;
            }
            // The text starts with a colon, so it extends the preceding filter's options with
            // loop=0. It then chains setpts, which renumbers timestamps from the frame count.
            return $":loop=0,setpts=N/FRAME_RATE/TB";
        }

        protected string GetShortest(string fileName)
        {
            if (!IsGifOrVideo(fileName))
            {
                return string.Empty;
            }
            return $":shortest=1";
        }

        protected string GetFileNameEx(string fileName)
        {
            return MediaFileHelper.EscapeFilterPath(fileName);
        }

        public override void InitData()
        {
            base.InitData();

            FileName = string.Empty;
        }

        protected string GetBGColor(string fileName, int xPos = 3, int yPos = 3)
        {
            var input = fileName;
            if (IsGifOrVideo(fileName))
            {
                input = Path.Combine(AppSettings.GetTempFolder(), Path.ChangeExtension(Path.GetFileName(fileName), ".png"));

                // The frame is grabbed at 1 s, or at 0 s when the media is no longer than that
                // (a seek to its very end gives no frame) or its length can't be read.
                var duration = MediaFileHelper.GetDurationSeconds(fileName);

                var pts = $"-ss {(duration > 1 ? 1 : 0)}";

                var args = $"-hide_banner -y {pts} -i \"{fileName}\" -vframes 1 -qscale:v 2 -f image2 \"{input}\"";

                // When ffmpeg does not write the frame there is nothing to sample, so the colour
                // is reported as empty.
                if (!MediaFileHelper.ConvertWithFfmpeg(args, input, 0))
                {
                    return string.Empty;
                }
            }

            var color = Color.Lime;

            using (var bmp = new Bitmap(input))
            {
                color = bmp.GetPixel(xPos, yPos);
            }
            if (input != fileName)
            {
                MediaFileHelper.DeleteFileWithRetry(input, true);
            }

            // For a sampled pixel, Color.Name is its ARGB value in hex. "0" is fully transparent
            // black, which maps to lime.
            if (color.Name == "0")
            {
                return "lime";
            }
            // Opaque pixels drop their ff alpha byte and get the 0x prefix ffmpeg accepts for
            // colours, so ff336699 becomes 0x336699. Translucent pixels return the raw hex name.
            if (color.Name.ToLower().StartsWith("ff"))
            {
                var hex = color.Name;

                if (hex.Length > 6)
                {
                    hex = hex.Substring(2);
                }
                else if (hex.Length < 6)
                {
                    hex = new string('0', 6 - hex.Length) + hex;
                }

                return "0x" + hex;
            }

            return color.Name;
        }
    }
}
