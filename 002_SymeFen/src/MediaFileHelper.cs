/*
 * Wraps the bundled ffprobe and ffmpeg executables and adds regex, file-system, hashing, DES text
 * encryption, dialog and shell helpers for a media conversion app. The probing methods first call
 * CanProbeFile, then build an ffprobe command line and pass it to RunProcessAndReadOutput, which
 * captures stdout and stderr together under a timeout and returns trimmed text, or empty text on
 * any failure; the caller then parses the first line with NumberParser or a regex. Only two fields
 * are shared: FolderLock serializes TryCleanEmptyFolder, and DefaultKey feeds EncryptText and
 * DecryptText. The output path builders read AppSettings and the main form's item count to derive
 * names that don't collide with existing files. Deletion falls back from a direct delete to one
 * timed retry and then to self-deleting batch scripts.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public static class MediaFileHelper
{
    /// <summary>
    /// These are shell item-ID list functions. The list ILCreateFromPathW returns for a path must
    /// be released with ILFree once SHOpenFolderAndSelectItems has used it, as OpenFolderAndSelect
    /// does.
    /// </summary>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr ILCreateFromPathW(string path);

    [DllImport("shell32.dll")]
    private static extern int SHOpenFolderAndSelectItems(IntPtr folderItem, uint count, IntPtr items, uint flags);

    [DllImport("shell32.dll")]
    private static extern void ILFree(IntPtr itemList);

    /// <summary>
    /// This backs IsInternetConnected; the reserved argument must be 0.
    /// </summary>
    [DllImport("wininet")]
    private static extern bool InternetGetConnectedState(out int flags, int reserved);

    /// <summary>
    /// Returns false when input or pattern is null or empty, and also when the pattern is invalid
    /// or matching throws, because the exception is swallowed. Matching is case-insensitive unless
    /// ignoreCase is false.
    /// </summary>
    public static bool IsRegexMatch(string input, string pattern, bool ignoreCase = true)
    {
        try
        {
            if (!string.IsNullOrEmpty(input) && !string.IsNullOrEmpty(pattern))
            {
                RegexOptions options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
                return Regex.IsMatch(input, pattern, options);
            }
        }
        catch
        {
        }
        return false;
    }

    public static string GetRegexGroupValue(string input, string pattern, string defaultValue = "")
    {
        // A miss, an empty input or an unusable pattern all yield defaultValue; this check is
        // always case-insensitive, matching the IgnoreCase option used for the real match below.
        if (!MediaFileHelper.IsRegexMatch(input, pattern, true))
        {
            return defaultValue;
        }
        bool rightToLeft = pattern.Contains("(?r)");
        if (rightToLeft)
        {
            pattern = pattern.Replace("(?r)", string.Empty);
        }
        RegexOptions regexOptions = RegexOptions.IgnoreCase;
        if (rightToLeft)
        {
            regexOptions |= RegexOptions.RightToLeft;
        }
        Match match = Regex.Match(input, pattern, regexOptions);
        if (match == null)
        {
            return defaultValue;
        }
        // When the pattern defines any capture group, group 1 is returned, so callers put the
        // wanted part inside the first parentheses. Without groups the whole matched text is
        // returned.
        if (match.Groups.Count > 1)
        {
            return match.Groups[1].Value;
        }
        return match.Value;
    }

    public static bool CanProbeFile(string filePath)
    {
        // Every ffprobe-based getter calls this first, so that when the media file or
        // ffmpeg\ffprobe.exe under the app directory is missing, the getter returns its zero or
        // empty default without starting a process.
        return File.Exists(filePath) && File.Exists(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe"));
    }

    /// <summary>
    /// Searches the per-user font folder first and falls back to the system Fonts folder when the
    /// per-user folder is missing or has no files. Each file is loaded into a PrivateFontCollection
    /// and its family name is compared with familyName; on a match the font is copied into the temp
    /// folder. The method returns only the bare file name, relative to the temp folder, and returns
    /// empty when nothing matches.
    /// </summary>
    public static string FindFontFileByFamily(string familyName)
    {
        string fontFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft\\Windows\\Fonts");
        if (!Directory.Exists(fontFolder) || MediaFileHelper.GetFilesSafe(fontFolder, "*.*", SearchOption.TopDirectoryOnly).Length == 0)
        {
            fontFolder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
        }
        if (!Directory.Exists(fontFolder) || MediaFileHelper.GetFilesSafe(fontFolder, "*.*", SearchOption.TopDirectoryOnly).Length == 0)
        {
            return string.Empty;
        }
        string[] fontFiles = MediaFileHelper.GetFilesSafe(fontFolder, "*.*", SearchOption.TopDirectoryOnly);
        string result;
        foreach (string fontFile in fontFiles)
        {
            try
            {
                if (File.Exists(fontFile))
                {
                    PrivateFontCollection privateFontCollection = new PrivateFontCollection();
                    privateFontCollection.AddFontFile(fontFile);
                    // Only the first family in each file is compared, and the comparison is
                    // ordinal and case-sensitive, so "Arial" does not match "arial".
                    if (privateFontCollection.Families.Length != 0 && privateFontCollection.Families[0].Name == familyName)
                    {
                        string fileName = Path.GetFileName(fontFile);
                        // The copy's name drops non-ASCII characters and is lowercased. An
                        // existing target is never overwritten, so two fonts whose names reduce to
                        // the same string share whichever copy came first.
                        fileName = fileName.RemoveNonAscii().ToLower();
                        string targetPath = Path.Combine(AppSettings.GetTempFolder(), fileName);
                        if (!File.Exists(targetPath))
                        {
                            File.Copy(fontFile, targetPath);
                        }
                        // Returns empty if the copy did not end up at the target path.
                        result = (File.Exists(targetPath) ? fileName : string.Empty);
                        return result;
                    }
                }
            }
            catch
            {
                // A file that isn't a font is skipped.
                continue;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Runs ffprobe with only -hide_banner so that it prints its readable stream summary, and looks
    /// for an audio line that carries a kb figure, such as "Audio: aac, 44100 Hz, stereo, fltp, 128
    /// kb/s". CanProbeFile is not called here; a missing ffprobe makes RunProcessAndReadOutput
    /// return empty text, which gives false.
    /// </summary>
    public static bool HasAudioBitrateInfo(string filePath)
    {
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-hide_banner \"{0}\"", filePath);
        string output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500);
        return MediaFileHelper.IsRegexMatch(output, "Audio:.*?\\d+\\s*kb", true);
    }

    public static bool HasSubtitleStreams(string filePath)
    {
        return MediaFileHelper.CountStreamsOfType(filePath, "subtitle") != 0;
    }

    /// <summary>
    /// With csv=p=0, ffprobe prints one codec_type per stream on its own line, for example "video",
    /// "audio", "subtitle". The result is the number of regex matches of streamType in that text,
    /// so streamType acts as a pattern and also counts substrings. Empty output gives 0.
    /// </summary>
    public static int CountStreamsOfType(string filePath, string streamType)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return 0;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -show_entries stream=codec_type -of csv=p=0 \"{0}\"", filePath);
        string output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500);
        return Regex.Matches(output, streamType, RegexOptions.Compiled).Count;
    }

    public static string GetVideoCodecName(string filePath)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return string.Empty;
        }
        // Returns the trimmed ffprobe output for the first video stream's codec_name, such as
        // "h264". Any error text ffprobe writes is merged into the result, because
        // RunProcessAndReadOutput captures stderr as well.
        return MediaFileHelper.RunProcessAndReadOutput(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe"), string.Format("-v error -select_streams v:0 -show_entries stream=codec_name -of csv=s=x:p=0 \"{0}\"", filePath), 4500);
    }

    public static string GetSubtitleCodecName(string filePath, int streamIndex = 0)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return string.Empty;
        }
        // streamIndex counts subtitle streams only ("s:N"), so 0 means the first subtitle stream,
        // whatever its overall stream number.
        return MediaFileHelper.RunProcessAndReadOutput(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe"), string.Format("-v error -select_streams s:{0} -show_entries stream=codec_name -of csv=s=x:p=0 \"{1}\"", streamIndex, filePath), 4500);
    }

    /// <summary>
    /// Tries three sources in turn: ffprobe's width and height for the first video stream, then the
    /// summary ffmpeg prints for its input, then AppSettings.GetDefaultResolution().Value. The
    /// result has the form "1920x1080" when either probe succeeds.
    /// </summary>
    public static string GetVideoResolution(string filePath)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return string.Empty;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -select_streams v:0 -show_entries stream=width,height -of csv=s=x:p=0 \"{0}\"", filePath);
        // Only the first line of the output is checked. The "x" between width and height comes
        // from the csv separator s=x.
        string resolution = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500).Split(new char[] { '\r', '\n' })[0];
        if (MediaFileHelper.IsRegexMatch(resolution, "\\d+x\\d+", true))
        {
            return resolution;
        }
        // ffmpeg given only -i prints the input summary, including a line like "Stream #0:0:
        // Video: h264, yuv420p, 1280x720, ...". Its exit status is not checked; only the printed
        // text is used.
        string ffmpegArguments = string.Format("-hide_banner -i \"{0}\"", filePath);
        string ffmpegPath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
        string ffmpegOutput = MediaFileHelper.RunProcessAndReadOutput(ffmpegPath, ffmpegArguments, 4500);
        if (MediaFileHelper.IsRegexMatch(ffmpegOutput, "Video.*?\\d+x\\d+", true))
        {
            // The group takes the first width-x-height figure that follows a comma and whitespace
            // on a Video line.
            return MediaFileHelper.GetRegexGroupValue(ffmpegOutput, "Video.*?,\\s+(\\d+x\\d+)", "");
        }
        return AppSettings.GetDefaultResolution().Value;
    }

    /// <summary>
    /// Reads the first video stream's bit_rate in bits per second as ffprobe reports it. When that
    /// is empty or exactly "N/A", the container-level format bit_rate is read instead.
    /// </summary>
    public static int GetVideoBitRate(string filePath)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return 0;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -select_streams v:0 -show_entries stream=bit_rate -of csv=s=x:p=0 \"{0}\"", filePath);
        string output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500);
        if (string.IsNullOrEmpty(output) || output == "N/A")
        {
            arguments = string.Format("-v error -show_entries format=bit_rate -of default=noprint_wrappers=1:nokey=1 \"{0}\"", filePath);
            output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500);
        }
        // Only the first line is parsed, with 0 passed to NumberParser.ParseInt as the default.
        return NumberParser.ParseInt(output.Split(new char[] { '\r', '\n' })[0], 0);
    }

    /// <summary>
    /// r_frame_rate is printed as a fraction such as "30000/1001", which divides in double
    /// arithmetic to about 29.97. Output without a slash is parsed as a plain number, with 25.0
    /// passed as the default.
    /// </summary>
    public static double GetFrameRate(string filePath)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return 0.0;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -select_streams v:0 -show_entries stream=r_frame_rate -of default=nokey=1:noprint_wrappers=1 \"{0}\"", filePath);
        string frameRate = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500).Split(new char[] { '\r', '\n' })[0];
        if (frameRate.Contains("/"))
        {
            string[] parts = frameRate.Split(new char[] { '/' });
            double numerator = NumberParser.ParseInt(parts[0], 0) * 1.0;
            // The division is double by int, so a denominator of 0 yields infinity or NaN rather
            // than an exception.
            return numerator / NumberParser.ParseInt(parts[1], 0);
        }
        return NumberParser.ParseDouble(frameRate, 25.0);
    }

    /// <summary>
    /// -count_frames decodes the whole stream to count frames, which takes far longer than reading
    /// a header field; that is why the timeout is 45000 ms here instead of 4500. On a timeout the
    /// output is empty and the parse receives the default 0.
    /// </summary>
    public static int CountVideoFrames(string filePath)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return 0;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -count_frames -select_streams v:0 -show_entries stream=nb_read_frames -of default=nokey=1:noprint_wrappers=1 \"{0}\"", filePath);
        string output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 45000);
        return NumberParser.ParseInt(output.Split(new char[] { '\r', '\n' })[0], 0);
    }

    /// <summary>
    /// Reads the container duration in seconds, for example "123.456000". A parsed value of 0,
    /// whether unparsable or truly zero, is replaced by defaultValue, so callers can't tell the two
    /// cases apart.
    /// </summary>
    public static double GetDurationSeconds(string filePath, double defaultValue = 0.0)
    {
        if (!MediaFileHelper.CanProbeFile(filePath))
        {
            return defaultValue;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
        string arguments = string.Format("-v error -show_entries format=duration -of default=noprint_wrappers=1:nokey=1 \"{0}\"", filePath);
        string duration = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500).Split(new char[] { '\r', '\n' })[0];
        if (NumberParser.ParseDouble(duration, 0.0) == 0.0)
        {
            return defaultValue;
        }
        return NumberParser.ParseDouble(duration, 0.0);
    }

    /// <summary>
    /// Runs the volumedetect audio filter over the input, copying video instead of decoding it and
    /// discarding the result through the null muxer ("-f null -"). It then reads the "max_volume: X
    /// dB" log line.
    /// </summary>
    public static double GetMaxVolumeRatio(string filePath, double defaultValue = 1.0)
    {
        double result = defaultValue;
        if (!File.Exists(filePath))
        {
            return result;
        }
        string path = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
        if (!File.Exists(path))
        {
            return result;
        }
        string arguments = string.Format("-hide_banner -i \"{0}\" -af \"volumedetect\" -c:v copy -f null -", filePath);
        // The 4500 ms timeout applies to the full analysis, so longer inputs yield empty output
        // and the method returns defaultValue.
        string output = MediaFileHelper.RunProcessAndReadOutput(path, arguments, 4500);
        string pattern = "max_volume:\\s+(.*?)\\s+dB";
        if (MediaFileHelper.IsRegexMatch(output, pattern, true))
        {
            double maxVolume = NumberParser.ParseDouble(MediaFileHelper.GetRegexGroupValue(output, pattern, ""), 0.0);
            // Converts the peak in dB to a linear amplitude ratio, 10^(dB/20). For example, -6.0
            // dB gives about 0.501 and 0 dB gives 1.0.
            return Math.Pow(10.0, maxVolume * 1.0 / 20.0);
        }
        return defaultValue;
    }

    /// <summary>
    /// Expects "WxH". A K label is chosen only when the width is not 1920 and the height exceeds
    /// 1080: 8K from a height of 4320, 4K from 2026, and 2K below that. Any other size gives the
    /// height followed by "P". Examples: "3840x2160" gives 4K, "2560x1440" gives 2K, "1280x720"
    /// gives 720P, and "1920x1200" gives 1200P, because a width of 1920 skips the K branch.
    /// </summary>
    public static string GetResolutionLabel(string resolution)
    {
        if (string.IsNullOrEmpty(resolution))
        {
            return string.Empty;
        }
        string[] parts = resolution.Split(new char[] { 'x' });
        if (parts.Length != 2)
        {
            return string.Empty;
        }
        int width = NumberParser.ParseInt(parts[0], 0);
        int height = NumberParser.ParseInt(parts[1], 0);
        if (width != 1920 && height > 1080)
        {
            if (height >= 4320)
            {
                return "8K";
            }
            if (height >= 2026)
            {
                return "4K";
            }
            return "2K";
        }
        else
        {
            return string.Format("{0}P", height);
        }
    }

    /// <summary>
    /// The int cast drops fractional seconds, and TimeSpan.Hours excludes whole days. So 3725.9
    /// gives "1:02:05", 65 gives "1:05", and 90000 (one day and one hour) gives "1:00:00". Hours
    /// have no padding, while minutes and seconds always have two digits.
    /// </summary>
    public static string FormatDuration(double seconds)
    {
        TimeSpan timeSpan = new TimeSpan(0, 0, (int)seconds);
        int hours = timeSpan.Hours;
        int minutes = timeSpan.Minutes;
        int secondsPart = timeSpan.Seconds;
        if (hours > 0)
        {
            return string.Format("{0}:{1:d2}:{2:d2}", hours, minutes, secondsPart);
        }
        return string.Format("{0}:{1:d2}", minutes, secondsPart);
    }

    /// <summary>
    /// Accepts plain seconds ("90.5"), clock strings ("H:M:S" or "M:S") and forms such as
    /// "PT1H2M3S", "5MIN" or "T30S", and returns the total in seconds. Empty or unparsable input
    /// returns 0, because every exception is caught.
    /// </summary>
    public static double ParseIsoDuration(string duration)
    {
        if (string.IsNullOrEmpty(duration))
        {
            return 0.0;
        }
        duration = duration.Trim();
        if (NumberParser.IsNumber(duration))
        {
            return NumberParser.ParseDouble(duration, 0.0);
        }
        // Whitespace-only input passes the first check and becomes empty only after Trim.
        if (string.IsNullOrEmpty(duration))
        {
            return 0.0;
        }
        double result;
        try
        {
            duration = duration.Replace(" ", string.Empty);
            duration = duration.ToUpper();
            duration = duration.TrimStart(new char[] { 'T' });
            // Unit letters are padded and then turned into colons, giving an "H:M:S" string. For
            // example, "PT1H2M3S" becomes "1:2:3", which is 3723; "PT5M" becomes "0H5M0S" and then
            // "0:5:0", which is 300; "PT45S" becomes "0H0M45S", which is 45.
            if (!duration.Contains(":"))
            {
                duration = duration.Replace("MIN", "M").Replace("SEC", "S");
                if (duration.Contains("PT"))
                {
                    duration = duration.Replace("PT", string.Empty);
                }
                if (!duration.Contains("M"))
                {
                    duration = "0M" + duration;
                }
                if (!duration.Contains("H"))
                {
                    duration = "0H" + duration;
                }
                if (!duration.Contains("S"))
                {
                    duration += "0S";
                }
                // After H and M become colons, the trailing S is trimmed off so the last field
                // parses as seconds.
                duration = duration.Replace('H', ':').Replace('M', ':').Trim(new char[] { 'S' });
            }
            string[] parts = duration.Split(new char[] { ':' });
            if (parts.Length < 2)
            {
                result = 0.0;
            }
            else
            {
                // A two-field clock string gets "0:" prepended for hours, so "12:30" becomes
                // "0:12:30", which is 750. When there are more than three fields, only the first
                // three are used.
                if (parts.Length < 3)
                {
                    duration = "0:" + duration;
                }
                parts = duration.Split(new char[] { ':' });
                // Hours and minutes are parsed as integers and seconds as a double, so "1:02:03.5"
                // gives 3723.5.
                result = NumberParser.ParseInt(parts[0], 0) * 3600 + NumberParser.ParseInt(parts[1], 0) * 60 + NumberParser.ParseDouble(parts[2], 0.0);
            }
        }
        catch
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Prepares a Windows path for use inside an ffmpeg filter option. Backslashes become forward
    /// slashes; commas and brackets get one backslash, quotes get three and colons get two. For
    /// example, C:\a\b.srt becomes C\\:/a/b.srt.
    /// </summary>
    public static string EscapeFilterPath(string path)
    {
        return path.Replace('\\', '/').Replace(",", "\\,").Replace("[", "\\[").Replace("]", "\\]").Replace("'", "\\\\\\'").Replace(":", "\\\\:");
    }

    public static long GetFileLength(string filePath)
    {
        // A missing file reports 0, the same as an empty file.
        if (!File.Exists(filePath))
        {
            return 0L;
        }
        return new FileInfo(filePath).Length;
    }

    public static string GetFileSizeText(string filePath)
    {
        return MediaFileHelper.FormatByteSize(MediaFileHelper.GetFileLength(filePath));
    }

    /// <summary>
    /// Uses binary units (1 KB = 1024 bytes) and the "f" format, which gives two decimals in the
    /// current culture. Examples: 1536 gives "1.50 KB", 5368709120 gives "5.00 GB" and 512 gives
    /// "512 B"; negative sizes give empty text.
    /// </summary>
    public static string FormatByteSize(long size)
    {
        if (size < 0L)
        {
            return string.Empty;
        }
        if (size >= 1073741824L)
        {
            return string.Format("{0:f} GB", (double)size / 1073741824.0);
        }
        if (size >= 1048576L)
        {
            return string.Format("{0:f} MB", (double)size / 1048576.0);
        }
        if (size >= 1024L)
        {
            return string.Format("{0:f} KB", (double)size / 1024.0);
        }
        return string.Format("{0} B", size);
    }

    /// <summary>
    /// Reads a number followed by the first letter after optional spaces. The letters G, M and K,
    /// in either case, scale by 1024 cubed, squared or once; any other letter, such as the B in
    /// "700 B", returns the number truncated to a whole value. Example: "1.5 MB" gives 1.5 ×
    /// 1048576 = 1572864. Text with no letter after the number, such as "1024", returns 0.
    /// </summary>
    public static long ParseSizeToBytes(string sizeText)
    {
        string pattern = "(?<file_size>\\d+(?:\\.\\d+)?)\\s*(?<unit>[[A-Za-z])";
        if (!MediaFileHelper.IsRegexMatch(sizeText, pattern, true))
        {
            return 0L;
        }
        long result;
        try
        {
            Match match = Regex.Match(sizeText, pattern);
            if (match != null)
            {
                GroupCollection groups = match.Groups;
                double value = NumberParser.ParseDouble(groups["file_size"].Value, 0.0);
                string unit = groups["unit"].Value.ToUpper();
                if (unit != null)
                {
                    if (!(unit == "G"))
                    {
                        if (!(unit == "M"))
                        {
                            if (unit == "K")
                            {
                                return (long)(value * 1024.0);
                            }
                        }
                        else
                        {
                            return (long)(value * 1048576.0);
                        }
                    }
                    else
                    {
                        return (long)(value * 1073741824.0);
                    }
                }
                result = (long)value;
            }
            else
            {
                result = 0L;
            }
        }
        catch
        {
            result = 0L;
        }
        return result;
    }

    public static string FormatFileSize(long size)
    {
        return MediaFileHelper.FormatByteSize(size);
    }

    public static long ParseFileSize(string sizeText)
    {
        return MediaFileHelper.ParseSizeToBytes(sizeText);
    }

    /// <summary>
    /// Streams the file through SHA-256 and returns 64 lowercase hex characters. A missing file
    /// gives empty text; errors while opening or reading propagate.
    /// </summary>
    public static string ComputeFileSha256(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return string.Empty;
        }
        string result;
        using (FileStream fileStream = File.OpenRead(filePath))
        {
            using (SHA256Managed sha256Managed = new SHA256Managed())
            {
                byte[] hash = sha256Managed.ComputeHash(fileStream);
                result = BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
            }
        }
        return result;
    }

    public static string ComputeFileHash(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return string.Empty;
        }
        string result;
        using (FileStream fileStream = File.OpenRead(filePath))
        {
            // ComputeStreamMd5 disposes the stream itself; the second dispose by the using block
            // is harmless for a FileStream.
            result = MediaFileHelper.ComputeStreamMd5(fileStream);
        }
        return result;
    }

    /// <summary>
    /// Looks for an MD5 stored inside the file at AppSettings.smethod_6(). The bytes are read as
    /// ASCII, the last occurrence of marker is located, and the hash is taken from the first "$$$"
    /// followed by 32 word characters and "$". When the marker lies past offset, only the bytes
    /// from offset up to the marker are hashed; otherwise the whole file is. For example, with
    /// offset 512 and the marker at 10000, bytes 512 to 9999 are hashed.
    /// </summary>
    public static bool VerifyFileSignature(int offset = 512, string marker = "$$$")
    {
        // Returns true without checking when marker is empty or when the file at
        // AppSettings.smethod_17() exists.
        if (string.IsNullOrEmpty(marker) || File.Exists(AppSettings.smethod_17()))
        {
            return true;
        }
        bool result;
        try
        {
            string expectedHash = string.Empty;
            byte[] fileBytes = File.ReadAllBytes(AppSettings.smethod_6());
            MemoryStream memoryStream = new MemoryStream(fileBytes);
            string fileText = Encoding.ASCII.GetString(fileBytes);
            int markerIndex = fileText.LastIndexOf(marker);
            if (markerIndex != -1)
            {
                // This pattern always looks for a literal "$$$", whatever marker holds, while
                // markerIndex above follows the marker argument.
                expectedHash = MediaFileHelper.GetRegexGroupValue(fileText, "\\$\\$\\$(\\w{32})\\$", "");
                if (markerIndex > offset)
                {
                    memoryStream.Dispose();
                    memoryStream = new MemoryStream(fileBytes, offset, markerIndex - offset);
                }
            }
            // The result is false only when a hash was found and differs from the computed one. No
            // hash in the file counts as a pass, and ComputeStreamMd5 disposes memoryStream.
            result = (string.IsNullOrEmpty(expectedHash) || MediaFileHelper.ComputeStreamMd5(memoryStream) == expectedHash);
        }
        catch
        {
            // Any exception, including a failed read, is reported as a pass.
            result = true;
        }
        return result;
    }

    public static string ComputeStringMd5(string text)
    {
        // The text is hashed as UTF-8 bytes; a null text throws from GetBytes.
        MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(text));
        return MediaFileHelper.ComputeStreamMd5(memoryStream);
    }

    /// <summary>
    /// Takes ownership of the stream and disposes it after hashing, so callers must not use it
    /// afterwards. Each hash byte becomes two lowercase hex digits, giving 32 characters.
    /// </summary>
    private static string ComputeStreamMd5(Stream stream)
    {
        string result;
        using (MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider())
        {
            byte[] hash = md5CryptoServiceProvider.ComputeHash(stream);
            stream.Dispose();
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                stringBuilder.Append(hash[i].ToString("x2"));
            }
            result = stringBuilder.ToString();
        }
        return result;
    }

    /// <summary>
    /// The arguments must name outputPath themselves; outputPath is used only to judge the result.
    /// Output is not redirected, so nothing has to drain ffmpeg's log while it runs. A timeout of 0
    /// waits without limit. Success needs exit code 0 and a non-empty output file.
    /// </summary>
    public static bool ConvertWithFfmpeg(string arguments, string outputPath, int timeout = 0)
    {
        string filename = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
        ProcessStartInfo processStartInfo = MediaFileHelper.CreateHiddenProcessInfo(filename, arguments, false);
        bool result;
        using (Process process = new Process())
        {
            process.StartInfo = processStartInfo;
            process.Start();
            if (timeout != 0)
            {
                if (!process.WaitForExit(timeout))
                {
                    // Past the timeout ffmpeg is stopped, and its partial output counts as a failure.
                    process.Kill();
                    process.WaitForExit();
                }
            }
            else
            {
                process.WaitForExit();
            }
            // If ExitCode cannot be read, the error goes to Trace and success is judged by the
            // output file alone.
            try
            {
                result = (process.ExitCode == 0 && File.Exists(outputPath) && MediaFileHelper.GetFileLength(outputPath) != 0L);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("!!! convert args[{0}]->[{1}] error: {2}", arguments, outputPath, ex));
                result = (File.Exists(outputPath) && MediaFileHelper.GetFileLength(outputPath) != 0L);
            }
        }
        return result;
    }

    /// <summary>
    /// UseShellExecute must be false for the redirection and CreateNoWindow settings to take
    /// effect; redirectOutput switches stdout and stderr together.
    /// </summary>
    public static ProcessStartInfo CreateHiddenProcessInfo(string fileName, string arguments = "", bool redirectOutput = true)
    {
        return new ProcessStartInfo(fileName, arguments)
        {
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden,
            UseShellExecute = false,
            RedirectStandardOutput = redirectOutput,
            RedirectStandardError = redirectOutput
        };
    }

    /// <summary>
    /// Collects stdout and stderr into one trimmed string. Any exception, such as a missing
    /// executable, gives empty text, and so does any wait in the timed path that runs out.
    /// </summary>
    public static string RunProcessAndReadOutput(string fileName, string arguments = "", int timeout = 4500)
    {
        string result;
        try
        {
            string output;
            using (Process process = new Process())
            {
                MediaFileHelper.ProcessOutputCollector collector = new MediaFileHelper.ProcessOutputCollector();
                ProcessStartInfo startInfo = MediaFileHelper.CreateHiddenProcessInfo(fileName, arguments, true);
                process.StartInfo = startInfo;
                process.EnableRaisingEvents = true;
                collector.Output = string.Empty;
                // With a timeout of 0, stdout is read to its end and then stderr, joined by a line
                // break.
                if (timeout == 0)
                {
                    process.Start();
                    collector.Output = process.StandardOutput.ReadToEnd() + "\r\n" + process.StandardError.ReadToEnd();
                    process.WaitForExit(timeout);
                    return collector.Output.Trim();
                }
                // Each event is set when its stream's handler receives the null Data that marks
                // the end of that stream.
                collector.OutputDone = new AutoResetEvent(false);
                collector.ErrorDone = new AutoResetEvent(false);
                process.OutputDataReceived += collector.OnOutputDataReceived;
                process.ErrorDataReceived += collector.OnErrorDataReceived;
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // A true return from WaitForExit does not mean the asynchronous handlers have
                // delivered every line, so both end-of-stream events are also awaited. Each wait
                // may take up to timeout, so the total can reach three times that value.
                if (process.WaitForExit(timeout) && collector.OutputDone.WaitOne(timeout) && collector.ErrorDone.WaitOne(timeout))
                {
                    output = collector.Output.Trim();
                }
                else
                {
                    output = string.Empty;
                }
            }
            result = output;
        }
        catch
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// Copies the decoded bitmap so that the returned image no longer depends on the stream. The
    /// first bitmap and the stream are then released, leaving the file unlocked. The caller owns
    /// the returned Image; a missing or undecodable file gives null.
    /// </summary>
    public static Image LoadImageFromFile(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return null;
        }
        try
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            Bitmap loaded = new Bitmap(fileStream);
            Bitmap result = new Bitmap(loaded);
            loaded.Dispose();
            fileStream.Close();
            return result;
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Returns full paths, or an empty array instead of throwing when the folder is missing or
    /// listing fails.
    /// </summary>
    public static string[] GetFilesSafe(string folder, string searchPattern = "*.*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        string[] result = new string[0];
        if (!Directory.Exists(folder))
        {
            return result;
        }
        try
        {
            result = Directory.GetFiles(folder, searchPattern, searchOption);
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Runs under the shared FolderLock. A missing folder, or one with no subfolders and no files,
    /// returns true. A folder whose only content is a single hidden file has that file deleted and
    /// also returns true. Anything else returns false. The folder itself is never removed, and
    /// errors from reading attributes or deleting propagate out.
    /// </summary>
    public static bool TryCleanEmptyFolder(string folder)
    {
        object folderLock = MediaFileHelper.FolderLock;
        bool result;
        lock (folderLock)
        {
            if (!Directory.Exists(folder))
            {
                result = true;
            }
            else
            {
                if (Directory.GetDirectories(folder).Length != 0)
                {
                    result = false;
                }
                else
                {
                    string[] files = MediaFileHelper.GetFilesSafe(folder, "*.*", SearchOption.TopDirectoryOnly);
                    if (files.Length == 0)
                    {
                        result = true;
                    }
                    else
                    {
                        if (files.Length == 1)
                        {
                            FileAttributes attributes = File.GetAttributes(files[0]);
                            if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            {
                                File.Delete(files[0]);
                                return true;
                            }
                        }
                        result = false;
                    }
                }
            }
        }
        return result;
    }

    public static bool IsAudioFileExtension(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return false;
        }
        string[] audioExtensions = new string[]
        {
            ".aac",
            ".flac",
            ".mp3",
            ".m4a",
            ".opus",
            ".vorbis",
            ".wav"
        };
        // The extension is compared in lower case with its dot, so "Song.MP3" matches; a path
        // without an extension gives "" and false.
        string extension = Path.GetExtension(filePath).ToLower();
        return Array.IndexOf<string>(audioExtensions, extension) != -1;
    }

    public static bool IsGuidString(string text)
    {
        // Checks only the 8-4-4-4-12 shape. \w also accepts non-hex letters, digits and
        // underscores.
        string pattern = "^[\\w]{8}(?:-[\\w]{4}){3}-[\\w]{12}$";
        return MediaFileHelper.IsRegexMatch(text, pattern, true);
    }

    public static bool IsEmailAddress(string text)
    {
        if (!string.IsNullOrEmpty(text) && text.Contains("@"))
        {
            // The quick "@" check skips the regex for most non-addresses; the address must end in
            // a dot and 2 to 6 word characters.
            string pattern = "^\\w+([-_.]?\\w+)*@\\w+([\\.-]?\\w+)*(\\.\\w{2,6})+$";
            return MediaFileHelper.IsRegexMatch(text, pattern, true);
        }
        return false;
    }

    public static bool IsSerialKeyFormat(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        // Four groups of four word characters, for example "AB12-CD34-EF56-GH78".
        string pattern = "^\\w{4}-\\w{4}-\\w{4}-\\w{4}$";
        return MediaFileHelper.IsRegexMatch(text, pattern, true);
    }

    /// <summary>
    /// Uses the name without its extension, trims dots and replaces invalid path characters with
    /// '_'. It then appends " (1)", " (2)" and so on until no folder has that name; for example,
    /// "clip.mp4" with "clip" taken gives "clip (1)". The folder is not created, so two callers can
    /// receive the same path.
    /// </summary>
    public static string GetUniqueFolderPath(string parentFolder, string name)
    {
        string folderName = Path.GetFileNameWithoutExtension(name).Trim(new char[] { '.' });
        char[] invalidPathChars = Path.GetInvalidPathChars();
        foreach (char invalidChar in invalidPathChars)
        {
            folderName = folderName.Replace(invalidChar, '_');
        }
        string folderPath = Path.Combine(parentFolder, folderName);
        if (!Directory.Exists(folderPath))
        {
            return folderPath;
        }
        int index = 1;
        while (Directory.Exists(folderPath))
        {
            folderPath = Path.Combine(parentFolder, string.Format("{0} ({1})", folderName, index));
            index++;
        }
        return folderPath;
    }

    /// <summary>
    /// Creates folder if it is missing and replaces invalid file-name characters with '_'. The name
    /// is then cut one character at a time until "folder\name.ext" is under 200 characters. A "
    /// (n)" suffix is added only while a file with that path exists.
    /// </summary>
    public static string GetUniqueFilePath(string folder, string fileName, string extension)
    {
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        foreach (char invalidChar in invalidFileNameChars)
        {
            fileName = fileName.Replace(invalidChar, '_');
        }
        extension = extension.Trim(new char[] { '.' });
        while (string.Format("{0}\\{1}.{2}", folder, fileName, extension).Length >= 200)
        {
            fileName = fileName.Remove(fileName.Length - 1);
        }
        string filePath = Path.Combine(folder, string.Format("{0}.{1}", fileName, extension));
        int index = 1;
        while (File.Exists(filePath))
        {
            filePath = Path.Combine(folder, string.Format("{0} ({1}).{2}", fileName, index, extension));
            index++;
        }
        return filePath;
    }

    /// <summary>
    /// mediaFile is dereferenced when the source path is read, so it must not be null even though
    /// some branches test it. The folder may gain a subfolder from mediaFile.GetOutputPath() when
    /// separate folders are on, and another named after the source file when fission folders are on
    /// and useSubfolder is set.
    /// </summary>
    public static string BuildOutputFilePath(MediaFile mediaFile, bool useSubfolder = false, string extension = "")
    {
        string outputFolder = AppSettings.GetOutputFolder();
        if (AppSettings.GetSeparateFolder() && mediaFile != null && !string.IsNullOrEmpty(mediaFile.GetOutputPath()))
        {
            outputFolder = Path.Combine(outputFolder, mediaFile.GetOutputPath());
        }
        if (AppSettings.GetFissionFolder() && useSubfolder)
        {
            outputFolder = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(mediaFile.GetSourcePath()));
        }
        string sourcePath = mediaFile.GetSourcePath();
        string fileName = Path.GetFileNameWithoutExtension(sourcePath);
        string outputExtension = extension.Trim(new char[] { '.' });
        if (string.IsNullOrEmpty(outputExtension))
        {
            // An explicit extension wins. Otherwise AppSettings.OutputExtension is used when
            // GetOutputFormat() is 0, and the source file's own extension for any other format.
            outputExtension = ((AppSettings.GetOutputFormat() != 0) ? Path.GetExtension(sourcePath).Trim(new char[] { '.' }) : AppSettings.OutputExtension);
        }
        if (AppSettings.GetAddNumberIndex() && mediaFile != null)
        {
            // The index is padded to the number of digits in the list's item count, and
            // GetPriority is zero-based. So with 120 items and priority 4 the name becomes "005.
            // name".
            fileName = string.Format("{0:d" + AppHost.GetMainForm().GetItemCount().ToString().Length + "}. {1}", mediaFile.GetPriority() + 1, fileName);
        }
        // Keeps the whole "folder\name.ext" string below MaxPathLength by dropping the last
        // character of the name on each pass.
        while (string.Format("{0}\\{1}.{2}", outputFolder, fileName, outputExtension).Length >= MediaFileHelper.MaxPathLength)
        {
            fileName = fileName.Remove(fileName.Length - 1);
        }
        // Numbering is applied when overwriting is off, or when subfolder output runs with a
        // fission count other than 1. It is skipped when the folder doesn't exist yet, since no
        // file there can collide.
        if ((!AppSettings.GetOverwriteExisting() || (useSubfolder && AppSettings.GetFissionCount() != 1)) && Directory.Exists(outputFolder))
        {
            string filePath = Path.Combine(outputFolder, string.Format("{0}.{1}", fileName, outputExtension));
            int index = 1;
            while (File.Exists(filePath))
            {
                filePath = Path.Combine(outputFolder, string.Format("{0} ({1}).{2}", fileName, index, outputExtension));
                index++;
            }
            return filePath;
        }
        return string.Format("{0}\\{1}.{2}", outputFolder, fileName, outputExtension);
    }

    public static string GetDirectoryNameSafe(string path, string defaultValue = "")
    {
        if (string.IsNullOrEmpty(path))
        {
            return defaultValue;
        }
        try
        {
            // Path.GetDirectoryName returns null for a root such as "C:\", and that null is passed
            // back rather than defaultValue; only exceptions give defaultValue.
            return Path.GetDirectoryName(path);
        }
        catch
        {
        }
        return defaultValue;
    }

    /// <summary>
    /// Cuts the extension at "?" and then at "@", and reduces any extension that contains ".jpg" or
    /// ".jpeg" plus extra text to exactly that. For example, "photo.png?w=10" gives ".png" and
    /// "pic.jpg_large" gives ".jpg". The dot and the original case are kept.
    /// </summary>
    public static string GetFileExtensionClean(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }
        string extension = Path.GetExtension(path);
        if (extension.Contains("?"))
        {
            extension = extension.Substring(0, extension.IndexOf('?'));
        }
        if (extension.Contains("@"))
        {
            extension = extension.Substring(0, extension.IndexOf('@'));
        }
        if (extension.Contains(".jpg") && extension != ".jpg")
        {
            extension = ".jpg";
        }
        if (extension.Contains(".jpeg") && extension != ".jpeg")
        {
            extension = ".jpeg";
        }
        return extension;
    }

    /// <summary>
    /// Tests writability by creating and deleting a file named cr_temp_file; a file of that name
    /// already in the folder is truncated and then deleted. Any exception gives false.
    /// </summary>
    public static bool IsFolderWritable(string folder)
    {
        if (!Directory.Exists(folder))
        {
            return false;
        }
        bool result;
        try
        {
            string path = Path.Combine(folder, "cr_temp_file");
            using (FileStream fileStream = File.Create(path))
            {
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            result = true;
        }
        catch
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Reads two bytes for a byte order mark: EF BB gives UTF-8, FE FF big-endian UTF-16 and FF FE
    /// little-endian UTF-16. A first byte of 239 or more without one of those marks gives
    /// Encoding.Default. Otherwise, including files shorter than two bytes, the whole file is
    /// scanned by IsUtf8Content. A missing file also gives Encoding.Default.
    /// </summary>
    public static Encoding DetectFileEncoding(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return Encoding.Default;
        }
        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        BinaryReader binaryReader = new BinaryReader(fileStream);
        byte[] header = binaryReader.ReadBytes(2);
        fileStream.Close();
        if (header.Length == 2 && header[0] >= 239)
        {
            if (header[0] == 239 && header[1] == 187)
            {
                return Encoding.UTF8;
            }
            if (header[0] == 254 && header[1] == 255)
            {
                return Encoding.BigEndianUnicode;
            }
            if (header[0] == 255 && header[1] == 254)
            {
                return Encoding.Unicode;
            }
            return Encoding.Default;
        }
        else
        {
            if (MediaFileHelper.IsUtf8Content(filePath))
            {
                return Encoding.UTF8;
            }
            return Encoding.Default;
        }
    }

    /// <summary>
    /// remaining is 1 outside a multi-byte sequence, and otherwise 1 plus the number of
    /// continuation bytes still expected. Each continuation byte must have the form 10xxxxxx. Pure
    /// ASCII and empty files pass; a sequence cut off at the end of the file fails.
    /// </summary>
    private static bool IsUtf8Content(string filePath)
    {
        byte[] bytes = File.ReadAllBytes(filePath);
        int remaining = 1;
        for (int i = 0; i < bytes.Length; i++)
        {
            byte b = bytes[i];
            if (remaining != 1)
            {
                if ((b & 192) != 128)
                {
                    return false;
                }
                remaining--;
            }
            else
            {
                if (b < 128)
                {
                    continue;
                }
                // Counts the lead byte's leading one bits by shifting. For 0xE4 (11100100) the
                // shifts give 0xC8 and 0x90, both 128 or more, so remaining becomes 3 and two
                // continuation bytes are expected. A stray 0x80 shifts to 0, leaving remaining at
                // 1, which fails. Lead bytes up to 0xFC, announcing six-byte sequences, are
                // accepted, while 0xFE reaches 7 and fails.
                while ((b = (byte)(b << 1)) >= 128)
                {
                    remaining++;
                }
                if (remaining == 1)
                {
                    return false;
                }
                if (remaining <= 6)
                {
                    continue;
                }
                return false;
            }
        }
        return remaining <= 1;
    }

    public static string EncryptText(string text)
    {
        return MediaFileHelper.EncryptWithKey(text, MediaFileHelper.DefaultKey);
    }

    /// <summary>
    /// A key shorter than 8 characters returns the text unchanged. Otherwise the first 8
    /// characters, as ASCII, serve as both the DES key and the IV, so keys with the same first
    /// eight characters are equivalent. The text is encoded with Encoding.Default and the cipher
    /// bytes are returned as Base64.
    /// </summary>
    public static string EncryptWithKey(string text, string key)
    {
        if (key.Length < 8)
        {
            return text;
        }
        key = key.Substring(0, 8);
        DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
        byte[] bytes = Encoding.Default.GetBytes(text);
        descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
        descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(key);
        MemoryStream memoryStream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        cryptoStream.FlushFinalBlock();
        return Convert.ToBase64String(memoryStream.ToArray());
    }

    public static string DecryptText(string text)
    {
        return MediaFileHelper.DecryptWithKey(text, MediaFileHelper.DefaultKey);
    }

    /// <summary>
    /// Reverses EncryptWithKey and needs the same first 8 key characters. Invalid Base64 throws
    /// FormatException, and a wrong key usually fails padding with a CryptographicException. Only
    /// characters that Encoding.Default can represent survive the round trip.
    /// </summary>
    public static string DecryptWithKey(string text, string key)
    {
        if (key.Length < 8)
        {
            return text;
        }
        key = key.Substring(0, 8);
        DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
        byte[] bytes = Convert.FromBase64String(text);
        descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
        descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(key);
        MemoryStream memoryStream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        cryptoStream.FlushFinalBlock();
        return Encoding.Default.GetString(memoryStream.ToArray());
    }

    /// <summary>
    /// maxValue is exclusive, so GetRandomInt(10) returns 0 to 9.
    /// </summary>
    public static int GetRandomInt(int maxValue)
    {
        return MediaFileHelper.GetRandomIntInRange(0, maxValue);
    }

    public static int GetRandomIntInRange(int minValue, int maxValue)
    {
        // Each call makes a new Random seeded from a fresh Guid's hash, so calls in quick
        // succession do not share a clock-based seed. A minValue greater than maxValue throws.
        return new Random(Guid.NewGuid().GetHashCode()).Next(minValue, maxValue);
    }

    public static double GetRandomDouble()
    {
        return new Random(Guid.NewGuid().GetHashCode()).NextDouble();
    }

    public static bool BrowseOpenFile(IWin32Window owner, TextBox textBox, string filter)
    {
        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
            openFileDialog.Filter = filter;
            // The dialog starts in the folder of the text box's current path only when that path
            // names an existing file. The text box is updated, and true returned, only when the
            // user presses OK.
            if (File.Exists(textBox.Text))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(textBox.Text);
            }
            if (openFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                textBox.Text = openFileDialog.FileName;
                return true;
            }
        }
        return false;
    }

    public static bool BrowseFolder(IWin32Window owner, TextBox textBox, string description, bool requireWritable = false)
    {
        bool result;
        using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
        {
            folderBrowserDialog.Description = description;
            if (Directory.Exists(textBox.Text))
            {
                folderBrowserDialog.SelectedPath = textBox.Text;
            }
            if (folderBrowserDialog.ShowDialog(owner) == DialogResult.OK)
            {
                // When a writable folder is required and the chosen one fails IsFolderWritable, a
                // warning is shown, the text box stays unchanged and false is returned.
                if (requireWritable && !MediaFileHelper.IsFolderWritable(folderBrowserDialog.SelectedPath))
                {
                    MessageHelper.ShowWarning(owner, "所选的文件夹不能写入文件，请选择其他文件夹。");
                    result = false;
                }
                else
                {
                    textBox.Text = folderBrowserDialog.SelectedPath;
                    result = true;
                }
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// A missing file does nothing. After a successful delete the main form's list is refreshed. If
    /// deleting throws and retry is true, one retry runs 1.5 seconds later on a timer thread with
    /// retry false; a failure then, or a first failure with retry false, hands the file to
    /// DeleteFileWithBatch.
    /// </summary>
    public static void DeleteFileWithRetry(string filePath, bool retry = true)
    {
        MediaFileHelper.DeleteRetryState state = new MediaFileHelper.DeleteRetryState();
        state.FilePath = filePath;
        if (!File.Exists(state.FilePath))
        {
            return;
        }
        try
        {
            File.Delete(state.FilePath);
            AppHost.GetMainForm().RefreshList();
        }
        catch
        {
            if (retry)
            {
                System.Timers.Timer timer = new System.Timers.Timer(1500.0);
                // AutoReset false makes the timer fire exactly once.
                timer.AutoReset = false;
                timer.Elapsed += state.OnRetryElapsed;
                timer.Start();
            }
            else
            {
                MediaFileHelper.DeleteFileWithBatch(state.FilePath);
            }
        }
    }

    /// <summary>
    /// Writes a batch file into the batch folder that repeats del until the file is gone and then
    /// deletes itself through "del %0". It starts the file hidden and ignores every error. The loop
    /// has no pause between attempts. Each '%' in the path is doubled so that cmd does not expand
    /// it.
    /// </summary>
    private static void DeleteFileWithBatch(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return;
        }
        try
        {
            string batchPath = Path.Combine(AppSettings.GetBatchFolder(), string.Format("del_{0}.bat", Guid.NewGuid().ToString()));
            string escapedPath = filePath.Replace("%", "%%");
            using (StreamWriter streamWriter = new StreamWriter(batchPath, false, Encoding.Default))
            {
                streamWriter.WriteLine("@echo off");
                streamWriter.WriteLine(":try");
                streamWriter.WriteLine(string.Format("del \"{0}\" /Q", escapedPath));
                // This WriteLine overload formats its arguments, so {0} is filled in just as in
                // the line above.
                streamWriter.WriteLine("if exist \"{0}\" goto try", escapedPath);
                streamWriter.WriteLine("del %0");
                streamWriter.Flush();
                streamWriter.Close();
            }
            Trace.WriteLine("cmd " + batchPath + " delete: " + filePath);
            Process.Start(MediaFileHelper.CreateHiddenProcessInfo(batchPath, "", true));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Deletes recursively and falls back to DeleteDirectoryWithBatch when that throws.
    /// </summary>
    public static void DeleteDirectory(string folder)
    {
        if (!Directory.Exists(folder))
        {
            return;
        }
        try
        {
            Directory.Delete(folder, true);
        }
        catch
        {
            MediaFileHelper.DeleteDirectoryWithBatch(folder);
        }
    }

    private static void DeleteDirectoryWithBatch(string folder)
    {
        if (!Directory.Exists(folder))
        {
            return;
        }
        try
        {
            // Trailing backslashes are removed so that GetFileNameWithoutExtension returns the
            // last folder name rather than an empty string. Folders with the same last name share
            // one batch file name, and a new script overwrites the old one.
            folder = folder.TrimEnd(new char[] { '\\' });
            string batchPath = Path.Combine(AppSettings.GetBatchFolder(), string.Format("remove_{0}.bat", Path.GetFileNameWithoutExtension(folder)));
            using (StreamWriter streamWriter = new StreamWriter(batchPath))
            {
                folder = Encoding.Default.GetString(Encoding.ASCII.GetBytes(folder));
                string escapedFolder = folder.Replace("%", "%%");
                streamWriter.WriteLine("@echo off");
                streamWriter.WriteLine(":try");
                streamWriter.WriteLine(string.Format("rmdir \"{0}\" /S /Q", escapedFolder));
                // choice waits 2 seconds and then picks its default, which gives a pause between
                // rmdir attempts.
                streamWriter.WriteLine("choice /c:q /t 2 /d q /m \"\" /n >nul");
                streamWriter.WriteLine("if exist \"{0}\" goto try", escapedFolder);
                streamWriter.WriteLine("del %0");
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (File.Exists(batchPath))
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(batchPath);
                processStartInfo.CreateNoWindow = true;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(processStartInfo);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Does nothing when the updater executable is missing. When offline, a warning is shown only
    /// if mode is not 0. The updater receives the owner handle, AppSettings.smethod_2(), the quoted
    /// restart path, FullVersion and mode as positional, space-separated arguments.
    /// </summary>
    public static void StartUpdater(IntPtr ownerHandle, int mode = 0)
    {
        if (!File.Exists(AppSettings.GetUpdaterPath()))
        {
            return;
        }
        if (!MediaFileHelper.IsInternetConnected())
        {
            if (mode != 0)
            {
                MessageHelper.ShowWarning(AppHost.GetMainForm(), "无法连接网络，请检查网络连接后再检查更新。");
            }
            return;
        }
        string arguments = string.Format("{0} {1} \"{2}\" {3} {4}", new object[]
        {
            ownerHandle,
            AppSettings.smethod_2(),
            AppSettings.GetRestartPath(),
            AppSettings.FullVersion,
            mode
        });
        Process.Start(AppSettings.GetUpdaterPath(), arguments);
    }

    public static bool IsInternetConnected()
    {
        int flags = 0;
        // Only the return value is used; the connection flags are ignored.
        return MediaFileHelper.InternetGetConnectedState(out flags, 0);
    }

    public static void OpenFolderAndSelect(string path)
    {
        if (!File.Exists(path) && !Directory.Exists(path))
        {
            return;
        }
        // Folders are highlighted in their parent by explorer's /select switch.
        if (Directory.Exists(path))
        {
            Process.Start("explorer.exe", "/select,\"" + path + "\"");
            return;
        }
        IntPtr itemList = MediaFileHelper.ILCreateFromPathW(path);
        if (itemList != IntPtr.Zero)
        {
            try
            {
                // With a count of 0 and no child items, the shell opens the parent folder and
                // selects the item the list names. A failure HRESULT is thrown as an exception,
                // and the finally block still frees the list.
                Marshal.ThrowExceptionForHR(MediaFileHelper.SHOpenFolderAndSelectItems(itemList, 0U, IntPtr.Zero, 0U));
            }
            finally
            {
                MediaFileHelper.ILFree(itemList);
            }
        }
    }

    /// <summary>
    /// Key passed by EncryptText and DecryptText; only its first 8 characters take part.
    /// </summary>
    private static readonly string DefaultKey = "CHANGEME";

    /// <summary>
    /// Lock object shared by every call to TryCleanEmptyFolder.
    /// </summary>
    private static object FolderLock = new object();

    /// <summary>
    /// Limit for the full "folder\name.ext" string in BuildOutputFilePath.
    /// </summary>
    private const int MaxPathLength = 250;

    private const long BytesPerGigabyte = 1073741824L;

    private const long BytesPerMegabyte = 1048576L;

    private const long BytesPerKilobyte = 1024L;

    /// <summary>
    /// Shared state for the two asynchronous output handlers, which can run on different threads.
    /// Both append to Output, and each stream signals its own end through a separate event.
    /// </summary>
    private sealed class ProcessOutputCollector
    {
        public void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                // Each line is prefixed with a line break, so Output begins with one, which the
                // caller's Trim removes. Lines from stdout and stderr appear in arrival order.
                this.Output = this.Output + "\r\n" + e.Data;
                return;
            }
            this.OutputDone.Set();
        }

        public void OnErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                this.Output = this.Output + "\r\n" + e.Data;
                return;
            }
            this.ErrorDone.Set();
        }

        public string Output;

        public AutoResetEvent OutputDone;

        public AutoResetEvent ErrorDone;
    }

    /// <summary>
    /// Holds the path for the timer callback.
    /// </summary>
    private sealed class DeleteRetryState
    {
        public void OnRetryElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Passing false allows at most one timed retry before the batch fallback.
            MediaFileHelper.DeleteFileWithRetry(this.FilePath, false);
        }

        public string FilePath;
    }
}
