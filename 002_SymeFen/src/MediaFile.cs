/*
 * Gathers a media file's details by running ffprobe on it and parsing the lines it prints, and
 * looks for a cover image and a subtitle file beside it. The constructor stores the path and
 * starts ProbeMedia, whose output handler fills the codec, bitrate, duration, resolution, frame
 * rate and stream lists line by line. When the probe process ends, the handler marks the file done
 * and may queue ExtractSubtitlesWorker on the thread pool to pull an embedded subtitle into a
 * temporary .ass file. It then runs the callback given to the constructor. A static counter shared
 * by all instances caps how many probes may be running at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SymeFen;

/// <summary>
/// 媒体文件信息采集归类封装
/// </summary>
public class MediaFile
{
    //获取媒体信息的进程计数
    private static int activeProbeCount;

    /// <summary>
    /// Invoked when the probe finishes and again after an embedded subtitle has been extracted; the
    /// extraction case runs on a thread-pool thread, so a handler that touches controls has to
    /// marshal to the UI thread.
    /// </summary>
    private MethodInvoker onUpdated;//外部回调
    /// <summary>
    /// Turns true at the first output line starting with "Input " and is never cleared; every line
    /// before it is skipped by the parser.
    /// </summary>
    private bool inputSectionStarted;

    private string sourcePath;//媒体文件地址
    private string outputPath;
    private int priority;
    private string baseName;
    private string displayName;
    private string encoder;
    private string duration;
    private string resolution;
    private double frameRate;
    private string bitrate;
    private string videoBitrate;
    /// <summary>
    /// Stays 0 until an audio stream line with a ", NNNN Hz" part is parsed; only the first such
    /// line sets it.
    /// </summary>
    private int sampleRate;//音频流采样频率
    private string subtitlePath;
    private string coverPath;
    private string coverCodec;
    private string videoCodec;
    /// <summary>
    /// Set when ProbeMedia starts a probe and never cleared here, so each instance starts at most
    /// one probe.
    /// </summary>
    private bool isRunning;
    /// <summary>
    /// Set by the output handler once ffprobe has exited; ProbeMedia refuses to run again after
    /// that.
    /// </summary>
    private bool isDone;
    private int retryCount;
    private string mediaTitle;


    /// <summary>
    /// 输入文件
    /// </summary>
    public string GetSourcePath()
    {
        return sourcePath;
    }

    /// <summary>
    /// 输入文件
    /// </summary>
    public void SetSourcePath(string value)
    {
        sourcePath = value;
    }

    public string GetOutputPath()
    {
        return outputPath;
    }

    public void SetOutputPath(string value)
    {
        outputPath = value;
    }

    public int GetPriority()
    {
        return priority;
    }

    public void SetPriority(int value)
    {
        priority = value;
    }

    public string GetBaseName()
    {
        return baseName;
    }

    public void SetBaseName(string value)
    {
        baseName = value;
    }

    public string GetDisplayName()
    {
        return displayName;
    }

    public void SetDisplayName(string value)
    {
        displayName = value;
    }

    public string GetEncoder()
    {
        return encoder;
    }

    public void SetEncoder(string value)
    {
        encoder = value;
    }

    public string GetDuration()
    {
        return duration;
    }

    public void SetDuration(string value)
    {
        duration = value;
    }

    public string GetResolution()
    {
        return resolution;
    }

    public void SetResolution(string value)
    {
        resolution = value;
    }

    public double GetFrameRate()
    {
        return frameRate;
    }

    public void SetFrameRate(double value)
    {
        frameRate = value;
    }

    public string GetBitrate()
    {
        return bitrate;
    }

    public void SetBitrate(string value)
    {
        bitrate = value;
    }

    public string GetVideoBitrate()
    {
        return videoBitrate;
    }

    public void SetVideoBitrate(string value)
    {
        videoBitrate = value;
    }

    /// <summary>
    /// 音频采样率
    /// </summary>
    public int GetSampleRate()
    {
        return sampleRate;
    }

    /// <summary>
    /// 音频采样率
    /// </summary>
    public void SetSampleRate(int value)
    {
        sampleRate = value;
    }

    public string GetSubtitlePath()
    {
        return subtitlePath;
    }

    public void SetSubtitlePath(string value)
    {
        subtitlePath = value;
    }

    public string GetCoverPath()
    {
        return coverPath;
    }

    public void SetCoverPath(string value)
    {
        coverPath = value;
    }

    public string GetCoverCodec()
    {
        return coverCodec;
    }

    public void SetCoverCodec(string value)
    {
        coverCodec = value;
    }

    public string GetVideoCodec()
    {
        return videoCodec;
    }

    public void SetVideoCodec(string value)
    {
        videoCodec = value;
    }

    public bool GetIsRunning()
    {
        return isRunning;
    }

    public void SetIsRunning(bool value)
    {
        isRunning = value;
    }

    public bool GetIsDone()
    {
        return isDone;
    }

    public void SetIsDone(bool value)
    {
        isDone = value;
    }

    public int GetRetryCount()
    {
        return retryCount;
    }

    public void SetRetryCount(int value)
    {
        retryCount = value;
    }

    public string GetMediaTitle()
    {
        return mediaTitle;
    }

    public void SetMediaTitle(string value)
    {
        mediaTitle = value;
    }

    /// <summary>
    /// Filled by the probe handler in the order ffprobe lists audio streams.
    /// </summary>
    public List<StreamInfo> AudioStreams = new List<StreamInfo>();
    /// <summary>
    /// 音频流集合
    /// </summary>
    public string GetAudioSummary()
    {
        bool flag = AudioStreams.Count == 0;
        string result;
        if (flag)
        {
            result = string.Empty;
        }
        else
        {
            string audiostreaminfo = string.Empty;
            // Each stream's text is prefixed with "\r\n" and the result trimmed, so the leading
            // break disappears: streams A and B give "A\r\nB". Only the first stream is formatted
            // with ToString(false), the rest with true.
            for (int i = 0; i <= AudioStreams.Count - 1; i++)
            {
                audiostreaminfo = audiostreaminfo + "\r\n" + AudioStreams[i].ToString(i != 0);
            }
            result = audiostreaminfo.Trim();
        }
        return result;
    }

    /// <summary>
    /// Each entry's Index is the stream number within the file, which ExtractSubtitlesWorker passes
    /// to ffmpeg as "-map 0:N".
    /// </summary>
    public List<StreamInfo> SubtitleStreams = new List<StreamInfo>();
    /// <summary>
    /// 字幕流集合
    /// </summary>
    public string GetSubtitleSummary()
    {
        bool flag = SubtitleStreams.Count == 0;
        string result;
        if (flag)
        {
            result = string.Empty;
        }
        else
        {
            string subtitlestreaminfo = string.Empty;
            // Built the same way as the audio summary: joined by "\r\n", with only the first entry
            // formatted with ToString(false).
            for (int i = 0; i <= SubtitleStreams.Count - 1; i++)
            {
                subtitlestreaminfo = subtitlestreaminfo + "\r\n" + SubtitleStreams[i].ToString(i != 0);
            }
            result = subtitlestreaminfo.Trim();
        }
        return result;
    }

    /// <summary>
    /// 判断是否待转换的ts视频流
    /// </summary>
    public bool IsTransportStream()
    {
        // Lowercasing lets "clip.TS" match; the test is a substring check on the extension
        // including its dot.
        return Path.GetExtension(GetSourcePath()).ToLower().Contains(".ts");
    }

    /// <summary>
    /// 构造实例实体
    /// </summary>
    public MediaFile(string path, MethodInvoker callback = null, string output = "")
    {
        SetSourcePath(path);
        SetBaseName(Path.GetFileNameWithoutExtension(path));
        SetDisplayName(MediaFileHelper.GetFileSizeText(path));
        onUpdated = callback;
        SetOutputPath(output);
        // Probing starts inside the constructor, so the callback may fire before the caller has
        // stored the new object; if 25 probes are already active, nothing starts here and
        // ProbeMedia has to be called again later.
        ProbeMedia();//初始化文件
    }

    /// <summary>
    /// 加载外挂字幕文件
    /// </summary>
    public bool TryImportSubtitleFile()
    {
        bool result2;
        try
        {
            string directoryname = Path.GetDirectoryName(GetSourcePath());
            // The pattern "base name*.*" also picks up names that extend the base name, such as
            // "movie.en.srt" for "movie.mp4"; files are tried in the order returned, and the first
            // non-empty one with a listed subtitle extension wins.
            string[] files = MediaFileHelper.GetFilesSafe(directoryname, Path.GetFileNameWithoutExtension(GetSourcePath()) + "*.*", SearchOption.TopDirectoryOnly);

            //找到字幕文件以后退出
            foreach (string text in files)
            {
                string value = text;
                bool flag = MediaFileHelper.GetFileLength(value) != 0L;
                if (flag)
                {
                    if (AppSettings.SubtitleExtensions.Contains(Path.GetExtension(value).ToLower()))
                    {
                        // A file whose detected encoding is not UTF-8 is rewritten in place before
                        // its path is stored.
                        if (MediaFileHelper.DetectFileEncoding(value) != Encoding.UTF8)
                        {
                            ConvertFileToUtf8(value);
                        }
                        SetSubtitlePath(value);
                        return true;
                    }
                }
            }
            result2 = false;
        }
        catch
        {
            result2 = false;
        }
        return result2;
    }

    /// <summary>
    /// 分离内置字幕
    /// </summary>
    public bool ExtractSubtitleTrack(int trackIndex)
    {
        bool bool2;
        if (SubtitleStreams.Count != 0) { 
            // The index comes from AppSettings, not from trackIndex, and must be below the number
            // of parsed subtitle streams; "-map s:N" counts only subtitle streams, so N=1 takes
            // the second subtitle even if it is stream 0:4.
            if (AppSettings.GetSubtitleIndex() < SubtitleStreams.Count)
            {
                //分离字幕存储目录
                string assFile = Path.Combine(AppSettings.GetTempFolder(), MediaFileHelper.ComputeStringMd5(GetSourcePath()) + ".ass");
                string arguments = string.Format("-hide_banner -y -i \"{0}\" -vn -an -map s:{1} \"{2}\"", GetSourcePath(), AppSettings.GetSubtitleIndex(), assFile);
                
                // Output goes to a ".ass" file named by the hash of the source's full path, so
                // same-named sources in other folders get their own, in the directory from
                // GetTempFolder, overwritten by "-y"; on success the subtitle path is set and the
                // callback runs.
                if (MediaFileHelper.ConvertWithFfmpeg(arguments, assFile, 0)) { 
                    SetSubtitlePath(assFile);

                    //存在内置字幕
                    MethodInvoker methodInvoker = onUpdated;
                    if (methodInvoker != null){
                        methodInvoker.Invoke();
                    }
                }
                bool2 = false;
            }else
            {
                bool2 = false;
            }
        }else
        {
            bool2 = false;
        }
        return bool2;
    }

    /// <summary>
    /// 分离内置字幕线程操作
    /// </summary>
    private void StartSubtitleExtraction()
    {
        bool flag = SubtitleStreams.Count == 0;
        // Extraction is skipped when the probe found no subtitle streams; otherwise it runs on a
        // thread-pool thread, so the output handler returns without waiting for ffmpeg.
        if (!flag)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(ExtractSubtitlesWorker));
        }
    }


    public bool TryFindCoverImage()
    {
        //获取视频当前目录
        string directoryname = Path.GetDirectoryName(GetSourcePath());
        // Unlike the subtitle search, "name.*" needs a dot right after the base name, so for
        // "movie.mp4" a file "movie.jpg" matches but "movie-cover.jpg" does not; the first file
        // with an extension in ImageFileFilter is taken.
        string[] files = MediaFileHelper.GetFilesSafe(directoryname, Path.GetFileNameWithoutExtension(GetSourcePath()) + ".*", SearchOption.TopDirectoryOnly);
        string image = string.Empty;
        foreach (string file in files)
        {
            if (AppSettings.ImageFileFilter.Contains(Path.GetExtension(file).ToLower()))
            {
                image = file;
                break;
            }
        }
        bool result;
        // Stays empty when no extension is in ImageFileFilter, and then no path is stored.
        if (image == string.Empty)
        {
            result = false;
        }
        else
        {
            SetCoverPath(image);
            result = true;
        }
        return result;
    }

    private void ConvertFileToUtf8(string path)
    {
        // On .NET Framework, Encoding.Default is the system ANSI code page, so the text is decoded
        // with it; the file is then overwritten as UTF-8 without a byte-order mark.
        string text = File.ReadAllText(path, Encoding.Default);
        UTF8Encoding utf8Encoding = new UTF8Encoding(false);
        File.WriteAllText(path, text, utf8Encoding);
    }

    public void ProbeMedia()
    {
        if (MediaFileHelper.CanProbeFile(GetSourcePath()))
        {
            //加载文件前25个进程数不大的情况下加载
            if (MediaFile.activeProbeCount < 25 && !GetIsRunning() && !GetIsDone())
            {
                // Decremented only in the handler's end-of-output branch, which frees the slot for
                // other instances.
                MediaFile.activeProbeCount++;
                SetIsRunning(true);
                //加载外部字幕
                if (AppSettings.GetAutoLoadSubtitle())
                {
                    // The local subtitle and cover are searched before ffprobe runs, so a subtitle
                    // file found here makes the later File.Exists check skip extraction.
                    TryImportSubtitleFile();
                }
                if (AppSettings.GetAutoLoadCover())
                {
                    TryFindCoverImage();
                }
                //执行FFmpeg命令
                string ffprobePath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffprobe.exe");
                // Given only the input, ffprobe prints its container and stream summary, which the
                // handler below receives line by line.
                string argument = string.Format("-hide_banner \"{0}\"", GetSourcePath());
                FfmpegProcess probe = new FfmpegProcess(ffprobePath, argument, true, "");
                // Holds "Audio" or "Subtitle" for the most recent stream line of those kinds, so
                // that a following title line is attached to that stream.
                string streamType = string.Empty;
                probe.AddOutputHandler(delegate (object sender, DataReceivedEventArgs e)
                {
                    bool hasExited = (sender as Process).HasExited;
                    // A null Data after the process has exited marks the end of output; this
                    // branch frees the probe slot, marks the file done and runs the callback.
                    if (hasExited && e.Data == null)
                    {
                        MediaFile.activeProbeCount--;
                        SetIsDone(true);
                        // File.Exists returns false for a null path, so extraction is queued
                        // whenever no subtitle file has been found or set yet.
                        if (AppSettings.GetAutoLoadSubtitle() && !File.Exists(GetSubtitlePath()))
                        {
                            StartSubtitleExtraction();
                        }
                        MethodInvoker methodInvoker2 = onUpdated;
                        if (methodInvoker2 != null)
                        {
                            methodInvoker2();
                        }
                    }
                    else
                    {
                        bool isAttached = Debugger.IsAttached;
                        if (isAttached)
                        {
                            Trace.WriteLine("............." + e.Data);
                        }
                        bool started = inputSectionStarted;
                        if (!started)
                        {
                            if (e.Data.StartsWith("Input "))
                            {
                                inputSectionStarted = true;
                            }
                        }
                        bool inInput = inputSectionStarted;
                        if (inInput)
                        {
                            string pattern = string.Empty;
                            // Encoder, the bitrates, video codec, duration and resolution keep
                            // their first match; frame rate and cover codec are overwritten by
                            // every matching line.
                            if (string.IsNullOrEmpty(GetEncoder()))
                            {
                                pattern = "encoder\\s*:\\s+([^\\r\\n]+)";
                                // For example, "    encoder         : Lavf58.29.100" gives
                                // "Lavf58.29.100".
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetEncoder(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                    UsageTracker.WriteLog(DataType.Medias, "Encoder", GetEncoder(), default(int?));
                                }
                            }
                            if (string.IsNullOrEmpty(GetBitrate()))
                            {
                                // On "  Duration: 00:01:30.05, start: 0.000000, bitrate: 1205
                                // kb/s" the group is "1205 kb/s", which is everything up to the
                                // end of the line.
                                pattern = "bitrate:\\s+([^\\r\\n]+)";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetBitrate(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                    UsageTracker.WriteLog(DataType.Medias, "Bitrate", GetBitrate(), default(int?));
                                }
                            }
                            if (string.IsNullOrEmpty(GetVideoBitrate()))
                            {
                                // Takes the first ", N kb/s" after "Video" on a stream line: "...,
                                // 1920x1080, 1050 kb/s, 25 fps" gives "1050 kb/s", because
                                // "1920x1080" is not followed by kb/s.
                                pattern = "Stream.*?Video.*?,\\s+(\\d+\\s+kb/s)";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetVideoBitrate(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                    UsageTracker.WriteLog(DataType.Medias, "VideoBitrate", GetVideoBitrate(), default(int?));
                                }
                            }
                            if (string.IsNullOrEmpty(GetVideoCodec()))
                            {
                                // Keeps the whole rest of the line after "Video: ", such as "h264
                                // (High), yuv420p, 1920x1080, 25 fps".
                                pattern = "Video:\\s+([^\\r\\n]+)";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetVideoCodec(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                }
                            }
                            pattern = "Audio:\\s+([^\\r\\n]+)";
                            if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                            {
                                streamType = "Audio";
                                // For "Stream #0:1(eng): Audio: aac (LC), 48000 Hz, stereo, fltp,
                                // 128 kb/s" this gives index 1 and info "aac (LC), 48000 Hz,
                                // stereo, fltp, 128 kb/s", and the sample rate becomes 48000 if it
                                // is still 0.
                                int audioIndex = NumberParser.ParseInt(MediaFileHelper.GetRegexGroupValue(e.Data, "Stream\\s+\\#\\d+:(\\d+)", ""), 0);
                                string audioInfo = MediaFileHelper.GetRegexGroupValue(e.Data, pattern, "");
                                AudioStreams.Add(new StreamInfo(StreamType.Audio, audioIndex, audioInfo));
                                if (GetSampleRate() == 0 && MediaFileHelper.IsRegexMatch(e.Data, ",\\s*(\\d+)\\s*Hz", true))
                                {
                                    SetSampleRate(NumberParser.ParseInt(MediaFileHelper.GetRegexGroupValue(e.Data, ",\\s*(\\d+)\\s*Hz", ""), 0));
                                }
                            }
                            pattern = "Subtitle:\\s+([^\\r\\n]+)";
                            if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                            {
                                streamType = "Subtitle";
                                int subtitleIndex = NumberParser.ParseInt(MediaFileHelper.GetRegexGroupValue(e.Data, "Stream\\s+\\#\\d+:(\\d+)", ""), 0);
                                string subtitleInfo = MediaFileHelper.GetRegexGroupValue(e.Data, pattern, "");
                                SubtitleStreams.Add(new StreamInfo(StreamType.Subtitle, subtitleIndex, subtitleInfo));
                            }
                            pattern = "\\s+title\\s*:\\s+([^\\r\\n]+)";
                            // A title line is given to the last stream of the kind held in
                            // streamType; before any audio or subtitle stream has been seen, it is
                            // ignored.
                            if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true) && !string.IsNullOrEmpty(streamType))
                            {
                                StreamInfo streaminfo = (streamType == "Audio") ? AudioStreams[AudioStreams.Count - 1] : SubtitleStreams[SubtitleStreams.Count - 1];
                                streaminfo.Title = MediaFileHelper.GetRegexGroupValue(e.Data, pattern, "");
                            }
                            // An embedded cover appears as a video stream marked "(attached pic)";
                            // its codec text is kept separately in coverCodec.
                            if (e.Data.Contains("(attached pic)"))
                            {
                                pattern = "Video:\\s+([^\\r\\n]+)";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetCoverCodec(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                }
                            }
                            // For example, ", 23.98 fps," gives 23.98.
                            pattern = "Video:.*?,\\s+([^\\s]+)\\s+fps";
                            if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                            {
                                SetFrameRate(NumberParser.ParseDouble(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""), 0.0));
                                UsageTracker.WriteLog(DataType.Medias, "FrameRate", GetFrameRate().ToString(), default(int?));
                            }
                            if (string.IsNullOrEmpty(GetDuration()))
                            {
                                // Accepts "00:01:30" or "00:01:30.05"; "Duration: N/A" does not
                                // match and leaves duration empty.
                                pattern = "Duration:\\s+(\\d+:\\d+:\\d+(?:\\.\\d+)?)";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetDuration(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                    UsageTracker.WriteLog(DataType.Medias, "Duration", GetDuration(), default(int?));
                                }
                            }
                            if (string.IsNullOrEmpty(GetResolution()))
                            {
                                // Takes the first WxH with 2 to 4 digits on each side that appears
                                // on a Video line, e.g. "1920x1080".
                                pattern = "Video:.*?(\\d{2,4}x\\d{2,4})";
                                if (MediaFileHelper.IsRegexMatch(e.Data, pattern, true))
                                {
                                    SetResolution(MediaFileHelper.GetRegexGroupValue(e.Data, pattern, ""));
                                    UsageTracker.WriteLog(DataType.Medias, "Resolution", GetResolution(), default(int?));
                                }
                            }
                        }
                    }
                });
                probe.Start();
            }
        }
    }

    /// <summary>
    /// 线程分离并加载内置字幕文件
    /// </summary>
    private void ExtractSubtitlesWorker(object state)
    {
        //如果指定了字幕流索引值
        if(AppSettings.GetSubtitleIndex() != 0 && AppSettings.GetSubtitleIndex() <= SubtitleStreams.Count - 1){
            // A configured index of 0 skips this step and goes straight to the loop, which starts
            // from the first stream; a nonzero in-range index is tried first through
            // ExtractSubtitleTrack.
            if (ExtractSubtitleTrack(AppSettings.GetSubtitleIndex()))
            {
                return;
            }
        }
        //存储到临时目录中
        string assFile = Path.Combine(AppSettings.GetTempFolder(), MediaFileHelper.ComputeStringMd5(GetSourcePath()) + ".ass");
        // The .ass name depends only on the source path, so a non-empty file from an earlier run
        // is reused without running ffmpeg.
        if (!File.Exists(assFile) || MediaFileHelper.GetFileLength(assFile) == 0L)
        {
            for (int i = 0; i <= SubtitleStreams.Count - 1; i++)
            {
                // Here the map uses each stream's absolute index from the probe, e.g. Index 3
                // gives "-map 0:3"; the loop stops at the first conversion that ConvertWithFfmpeg
                // reports as successful.
                string arguments = string.Format("-hide_banner -y -i \"{0}\" -vn -an -map 0:{1} \"{2}\"", GetSourcePath(), SubtitleStreams[i].Index, assFile);
                if (MediaFileHelper.ConvertWithFfmpeg(arguments, assFile, 0))
                {
                    break;
                }
            }
        }
        if (File.Exists(assFile))
        {
            // An empty file means no stream produced output, so the subtitle path and callback are
            // left alone.
            if (MediaFileHelper.GetFileLength(assFile) == 0L) { 
                return;
            }
            SetSubtitlePath(assFile);
            MethodInvoker methodInvoker = onUpdated;
            if (methodInvoker != null)
            {
                methodInvoker.Invoke();
            }
        }
    }
}
