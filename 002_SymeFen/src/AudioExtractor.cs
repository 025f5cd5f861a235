/*
 * Runs one ffmpeg job of the tool windows on a background thread. The constructor chosen sets
 * kind, and for some kinds the overloaded flag. Run creates the output folder, reports Started,
 * then builds a single command through BuildArguments or, for concat, picks one of three merge
 * strategies. It reports Completed, Stopped or Failed at the end. Options come from AppSettings
 * when the command is built. Stop may be called from another thread: it sets stopped and kills the
 * running process, and RunFfmpeg turns that into cancellation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using SymeFen;

/// <summary>
/// 工具窗体的任务：由构造方式与模式决定的 ffmpeg 处理（抽取、导出动图、图片转视频、补帧、进度条、
/// 截取片段、合并、配回原音），在后台线程上运行，经回调报告 Started、Progressing（NamedValue 百分比）、
/// Completed、Failed（错误信息）或 Stopped。选项取自窗体开始前保存的设置。
/// </summary>
public class AudioExtractor
{
    /// <summary>
    /// Called on the worker thread, so a UI handler must marshal to its own thread. data is null, a
    /// NamedValue of output file name and percent, or an error message.
    /// </summary>
    public delegate void JobCallback(TaskState state, object data);

    /// <summary>
    /// 重新编码的参数
    /// </summary>
    public const string EncodeArguments = "-c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac -b:a 128k";

    /// <summary>
    /// Single source file for every kind except concat.
    /// </summary>
    private string input;
    /// <summary>
    /// Used only by concat.
    /// </summary>
    private string[] inputs;
    /// <summary>
    /// The processed, silent video whose picture is used when kind is mix.
    /// </summary>
    private string mixInput;
    private string output;
    /// <summary>
    /// Start time in seconds for segment and scene cuts.
    /// </summary>
    private double start;
    /// <summary>
    /// Length in seconds; also the duration that progress is measured against for segment and
    /// scene.
    /// </summary>
    private double length;
    /// <summary>
    /// Position of the clip among the scene clips. It stays -1 unless kind is scene and drives the
    /// odd/even flip choice.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// Absolute stream number inside the input, used as -map 0:N.
    /// </summary>
    private int streamIndex = -1;
    /// <summary>
    /// Chooses the branch in Run and BuildArguments. The default value is replaced by every
    /// constructor.
    /// </summary>
    private string kind = string.Empty;
    /// <summary>
    /// Its meaning depends on the constructor: final for mix (adds the trial watermark), accurate
    /// for segment, keepAudio for scene, sameSource for concat.
    /// </summary>
    private bool flag;
    private bool transition;
    private JobCallback callback;
    /// <summary>
    /// Set only while ffmpeg runs and read by Stop from another thread to kill it.
    /// </summary>
    private FfmpegProcess process;
    /// <summary>
    /// Set by Stop; checked before and after each ffmpeg run so a stop is reported as Stopped, not
    /// Failed.
    /// </summary>
    private bool stopped;

    /// <summary>
    /// 图片转视频（图片视频的设置）
    /// </summary>
    public AudioExtractor(string input, string output, JobCallback callback)
    {
        this.input = input;
        this.output = output;
        this.callback = callback;
        // Picture-to-video is the base case. Every other constructor chains here or sets fields
        // itself, then overrides kind.
        this.kind = "pictureVideo";
    }

    /// <summary>
    /// kind：extractVideo 去掉音频，exportGif 导出动图，fillFrame 补帧，guideBar 进度条
    /// </summary>
    public AudioExtractor(string input, string output, JobCallback callback, string kind) : this(input, output, callback)
    {
        this.kind = kind;
    }

    /// <summary>
    /// 抽取一条音频流（extractAudio）
    /// </summary>
    public AudioExtractor(string input, string output, int streamIndex, JobCallback callback, string kind) : this(input, output, callback, kind)
    {
        this.streamIndex = streamIndex;
    }

    /// <summary>
    /// 给处理后的无声视频 mixInput 配回 input 的音频
    /// </summary>
    public AudioExtractor(string input, string mixInput, string output, JobCallback callback, bool final) : this(input, output, callback, "mix")
    {
        this.mixInput = mixInput;
        // When final is true, BuildArguments adds the trial watermark and must re-encode the video
        // instead of copying it.
        this.flag = final;
    }

    /// <summary>
    /// 截取一段：accurate 为真时重新编码（切点准确），否则按分割的设置（无损时直接复制）
    /// </summary>
    public AudioExtractor(string input, string output, double start, double length, JobCallback callback, bool accurate) : this(input, output, callback, "segment")
    {
        this.start = start;
        this.length = length;
        // The accurate flag decides between re-encoding and the Split settings, as
        // BuildSegmentArguments shows.
        this.flag = accurate;
    }

    /// <summary>
    /// 截取第 index 个场景片段：keepAudio 为假时（镜像重组）去掉音频并按镜像方式翻转，
    /// 为真时（转场重组）统一编码并按其设置保留音频
    /// </summary>
    public AudioExtractor(string input, string output, double start, double length, JobCallback callback, int index, bool keepAudio) : this(input, output, start, length, callback, keepAudio)
    {
        // Set after chaining, so the segment kind from the chained constructor becomes scene while
        // flag keeps the keepAudio value.
        this.kind = "scene";
        this.index = index;
    }

    /// <summary>
    /// 合并：sameSource 为真时是同一视频切出的片段，直接复制合并；transition 为真时按转场重组的设置加转场；
    /// 否则按合并的设置（无损合并、转场效果，或统一画面后合并）
    /// </summary>
    public AudioExtractor(string[] inputs, string output, JobCallback callback, bool sameSource, bool unused, bool transition)
    {
        this.inputs = inputs;
        this.output = output;
        this.callback = callback;
        this.kind = "concat";
        // Duration for progress is summed from inputs in Concat, so no start or length is kept.
        this.flag = sameSource;
        this.transition = transition;
    }

    public void Start()
    {
        Thread thread = new Thread(Run);
        // A background thread does not keep the process alive when the application exits.
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 结束 ffmpeg；deleteOutput 时删除未完成的输出
    /// </summary>
    public void Stop(bool deleteOutput)
    {
        // The flag is set before the kill, so the failure caused by the killed ffmpeg is reported
        // as Stopped.
        stopped = true;
        // Copied to a local because Run sets process to null on its own thread.
        FfmpegProcess current = process;
        if (current != null)
        {
            current.Kill();
        }
        // Output is deleted only when a process was running at that moment. A stop between two
        // runs leaves no partial file to remove.
        if (deleteOutput && current != null)
        {
            MediaFileHelper.DeleteFileWithRetry(output, true);
        }
    }

    private void Run()
    {
        try
        {
            callback(TaskState.Started, null);
            // 输出文件夹还不存在时输出路径以 \ 分隔，换成本系统的分隔符
            output = output.Replace('\\', Path.DirectorySeparatorChar);
            // GetFullPath resolves a relative output against the current directory, and
            // CreateDirectory builds every missing level and does nothing if the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(output)));
            // Concat chooses among several commands itself. Every other kind builds one command
            // and runs it against one duration.
            switch (kind)
            {
                case "concat":
                    Concat();
                    break;
                default:
                    RunFfmpeg(BuildArguments(), GetDuration());
                    break;
            }
            // stopped takes precedence, so a job stopped after ffmpeg finished is still reported
            // as Stopped.
            callback(stopped ? TaskState.Stopped : TaskState.Completed, null);
        }
        catch (Exception e)
        {
            // Every exception, including the OperationCanceledException from RunFfmpeg, ends here.
            // None escapes the thread, which would end the process.
            callback(stopped ? TaskState.Stopped : TaskState.Failed, e.Message);
        }
    }

    /// <summary>
    /// Seconds against which ffmpeg progress becomes a percent. Segment and scene use their cut
    /// length, for example 12.5 for a 12.5 s cut. Picture-to-video uses the configured length and a
    /// custom GIF range its own length. Everything else is probed from the input with 0 as the
    /// fallback.
    /// </summary>
    private double GetDuration()
    {
        if (kind == "segment" || kind == "scene")
        {
            return length;
        }
        if (kind == "pictureVideo")
        {
            return AppSettings.GetPictureVideo().Duration;
        }
        if (kind == "exportGif" && AppSettings.GetGif().CustomLength)
        {
            return AppSettings.GetGif().Length;
        }
        return MediaFileHelper.GetDurationSeconds(input, 0);
    }

    #region 命令
    private string BuildArguments()
    {
        string source = string.Format("-i \"{0}\"", input);
        switch (kind)
        {
            case "extractVideo":
                // Keeps only the first video stream with stream copy; -an drops the audio.
                return string.Format("-hide_banner -y {0} -map 0:v:0 -c copy -an \"{1}\"", source, output);
            case "extractAudio":
                // The index counts every stream, not only audio, so 2 selects the third stream of
                // any type; -vn drops video all the same.
                return string.Format("-hide_banner -y {0} -map 0:{1} -vn {2} \"{3}\"", source, streamIndex, GetAudioCodec(), output);
            case "exportGif":
                return BuildGifArguments();
            case "pictureVideo":
                return BuildPictureArguments();
            case "fillFrame":
                return BuildFillFrameArguments();
            case "guideBar":
                // The progress-bar filter is built for this input by the GuideBar option, then the
                // result is re-encoded with the shared arguments.
                return string.Format("-hide_banner -y {0} -vf \"{1}\" {2} \"{3}\"", source, AppSettings.GetGuideBar().Build(input), EncodeArguments, output);
            case "mix":
                // Only a final mix gets the trial watermark, which may still be empty.
                string watermark = flag ? VideoTask.GetTrialWatermark() : string.Empty;
                // Input 0 is the processed video and input 1 the original. 1:a? makes the audio
                // optional, so a silent source does not fail, and -shortest ends at the shorter
                // stream. With no watermark the video is copied; a watermark filter forces
                // re-encoding, because filters cannot act on copied streams.
                return string.Format("-hide_banner -y -i \"{0}\" -i \"{1}\" -map 0:v:0 -map 1:a? {2} -c:a aac -b:a 128k -shortest \"{3}\"",
                    mixInput, input, watermark.Length == 0 ? "-c:v copy" : "-vf \"" + watermark + "\" -c:v libx264 -preset veryfast -pix_fmt yuv420p", output);
            case "scene":
                return BuildSceneArguments();
            default:
                return BuildSegmentArguments();
        }
    }

    // 抽取音频：默认格式直接复制，否则按所选格式与码率编码
    private static string GetAudioCodec()
    {
        string bitrate = AppSettings.GetAudioBitrate();
        // 默认：编码器自己的码率
        bitrate = string.IsNullOrEmpty(bitrate) || bitrate == "默认" ? string.Empty : " -b:a " + bitrate;
        switch (AppSettings.GetAudioFormat())
        {
            case AudioFormat.Mp3:
                return "-c:a libmp3lame" + bitrate;
            case AudioFormat.M4a:
                return "-c:a aac" + bitrate;
            case AudioFormat.Wav:
                // WAV is 16-bit PCM, which has a fixed bitrate, so the chosen bitrate is ignored.
                return "-c:a pcm_s16le";
            default:
                // The default format copies the stream unchanged, so the output extension must
                // suit the source codec.
                return "-c:a copy";
        }
    }

    // 动图：自定义时段与大小，高质量时先生成调色板，循环播放（可设循环间隔）
    private string BuildGifArguments()
    {
        Gif gif = AppSettings.GetGif();
        // Invariant culture keeps a dot as the decimal point, for example -ss 3.5, whatever the
        // system locale.
        string range = gif.CustomLength ? string.Format(CultureInfo.InvariantCulture, "-ss {0} -t {1} ", gif.Start, gif.Length) : string.Empty;
        string size = "iw:ih";
        if (gif.CustomSize)
        {
            Resolution resolution = new Resolution { Enabled = true, Kind = gif.Kind, Width = gif.Width, Height = gif.Height };
            // Resolution returns "WxH"; replacing x with : gives the W:H form that scale expects.
            size = resolution.UpdateResolution(MediaFileHelper.GetVideoResolution(input)).Replace('x', ':');
        }
        // GIFs are always made at 10 fps with lanczos scaling. iw:ih keeps the source size.
        string filter = string.Format("fps=10,scale={0}:flags=lanczos", size);
        if (gif.HighQuality)
        {
            // Splits the stream so one copy builds a palette and the other is mapped through it,
            // all in one graph.
            filter += ",split[a][b];[a]palettegen[p];[b][p]paletteuse";
        }
        // In the GIF muxer, -loop 0 repeats forever and -1 plays once.
        string loop = gif.LoopPlay ? "-loop 0" : "-loop -1";
        if (gif.LoopPlay && gif.LoopInterval)
        {
            // final_delay is in hundredths of a second, so an Interval of 1.5 gives 150.
            loop += string.Format(" -final_delay {0}", (int)(gif.Interval * 100));
        }
        return string.Format("-hide_banner -y {0}-i \"{1}\" -vf \"{2}\" {3} \"{4}\"", range, input, filter, loop, output);
    }

    // 图片转视频：按图片视频的分辨率、填充方式、帧率、码率与时长，入场动画为由大到原大小的缩放
    private string BuildPictureArguments()
    {
        PictureVideo settings = AppSettings.GetPictureVideo();
        // Keep uses the picture's own size; otherwise the configured size string, such as
        // "1280x720", is used.
        string size = settings.ResolutionKind == PictureResolutionKind.Keep ? MediaFileHelper.GetVideoResolution(input) : settings.Resolution;
        string[] wh = size.Split('x');
        int width = NumberParser.Fix(NumberParser.ParseInt(wh[0], 1920), 0);
        // wh[wh.Length - 1] takes the last part, so a size with no x gives the same number for
        // width and height. 1920 and 1080 are the fallbacks passed to ParseInt.
        int height = NumberParser.Fix(NumberParser.ParseInt(wh[wh.Length - 1], 1080), 0);
        // Background and BGBokeh both take settings.BGBokeh.
        Resolution fit = new Resolution { Enabled = true, Kind = ResolutionKind.Default, Width = width, Height = height, CropKind = settings.FillMode, Background = settings.BGBokeh, BGBokeh = settings.BGBokeh, BokenValue = 0.5 };
        string filter = fit.Build(size);
        if (settings.Motion && settings.MotionDuration > 0)
        {
            // The scale factor is 1+0.2*max(0,1-t/D): 1.2 at t=0, 1.1 at t=D/2 and 1.0 from t=D
            // on. The formula is evaluated per frame, 2*trunc(x/2) keeps both sides even, and crop
            // cuts the result back to width x height.
            filter += string.Format(CultureInfo.InvariantCulture, ",scale=w='2*trunc(iw*(1+0.2*max(0,1-t/{0}))/2)':h='2*trunc(ih*(1+0.2*max(0,1-t/{0}))/2)':eval=frame,crop={1}:{2}", settings.MotionDuration, width, height);
        }
        double fps = settings.FpsEnabled ? settings.Fps : 25;
        // The value is read as kbit/s. Zero or an unparsable value leaves out -b:v.
        int bitrate = settings.BitrateEnabled ? NumberParser.ParseInt(settings.Bitrate, 0) : 0;
        // -loop 1 repeats the single picture and -t before -i caps the input at Duration seconds.
        // -an makes a silent video.
        return string.Format(CultureInfo.InvariantCulture, "-hide_banner -y -loop 1 -t {0} -i \"{1}\" -vf \"{2},fps={3},format=yuv420p\" -c:v libx264 -preset veryfast -pix_fmt yuv420p {4}-an \"{5}\"",
            settings.Duration, input, filter, fps, bitrate > 0 ? string.Format("-b:v {0}k ", bitrate) : string.Empty, output);
    }

    // 补帧：图片（文件夹中随机一张）每 Interval 帧显示 Duration 帧
    private string BuildFillFrameArguments()
    {
        FillFrame fillFrame = AppSettings.GetFillFrame();
        string picture = fillFrame.FileName;
        if (fillFrame.Type == ResourceType.Folder)
        {
            string[] pictures = fillFrame.GetImageFiles();
            // A new random picture is chosen for each job, so files in one batch can get different
            // pictures.
            picture = pictures[MediaFileHelper.GetRandomInt(pictures.Length)];
        }
        // scale2ref sizes the picture to the main frame and aa sets its opacity. overlay is on
        // while mod(n, Interval) < Duration: with Interval 30 and Duration 2, frames 0, 1, 30, 31
        // and so on show it. Math.Max keeps the modulus at least 1. \\, yields the \, that the
        // filter expression needs.
        string filter = string.Format(CultureInfo.InvariantCulture, "movie={0}[pic];[pic][0:v]scale2ref[pic][main];[pic]format=yuva420p,colorchannelmixer=aa={1}[pic];[main][pic]overlay=0:0:enable='lt(mod(n\\,{2})\\,{3})'",
            MediaFileHelper.EscapeFilterPath(picture), fillFrame.Alpha, Math.Max(1, fillFrame.Interval), fillFrame.Duration);
        // The video comes from the filter graph, and -map 0:a? keeps audio only when the input has
        // some.
        return string.Format("-hide_banner -y -i \"{0}\" -filter_complex \"{1}\" -map 0:a? {2} \"{3}\"", input, filter, EncodeArguments, output);
    }

    // 截取一段：分割的无损方式直接复制，其余重新编码；分割超出试用数量时加试用水印
    private string BuildSegmentArguments()
    {
        Split split = AppSettings.GetSplitSettings();
        // -ss placed before -i seeks the input, so -t counts from the cut point.
        string range = string.Format(CultureInfo.InvariantCulture, "-ss {0} -t {1}", start, length);
        // Audio is removed only for non-accurate cuts with the Split RemoveAudio option set.
        string audio = !flag && split.RemoveAudio ? "-an " : string.Empty;
        // Accurate cuts never carry the trial watermark.
        string watermark = flag ? string.Empty : VideoTask.GetTrialWatermark();
        // Stream copy is used only when the Split option is lossless and no watermark applies. The
        // cut then snaps to keyframes, and make_zero shifts timestamps to start at 0.
        if (!flag && split.Lossless && watermark.Length == 0)
        {
            return string.Format("-hide_banner -y {0} -i \"{1}\" {2}-c copy -avoid_negative_ts make_zero \"{3}\"", range, input, audio, output);
        }
        string filter = watermark.Length == 0 ? string.Empty : string.Format("-vf \"{0}\" ", watermark);
        // Without a watermark the filter part is empty, and the cut is still re-encoded with
        // EncodeArguments.
        return string.Format("-hide_banner -y {0} -i \"{1}\" {2}{3}{4} \"{5}\"", range, input, filter, audio, EncodeArguments, output);
    }

    // 场景片段：镜像重组去掉音频并按镜像方式翻转；转场重组按设置保留音频
    private string BuildSceneArguments()
    {
        string range = string.Format(CultureInfo.InvariantCulture, "-ss {0} -t {1}", start, length);
        if (flag)
        {
            // Every clip gets the same frame rate, SAR and 44.1 kHz stereo audio (or none), so the
            // later transition merge gets matching inputs.
            string audio = AppSettings.GetTransConcat().RemoveAudio ? "-an " : "-ar 44100 -ac 2 ";
            return string.Format("-hide_banner -y {0} -i \"{1}\" -vf \"fps=25,setsar=1\" {2}{3} \"{4}\"", range, input, audio, EncodeArguments, output);
        }
        FlipKind flipKind = AppSettings.GetFlipConcat().FlipKind;
        // index is zero-based, so Odd flips the 1st, 3rd and further odd-numbered clips (index 0,
        // 2…) and Even flips index 1, 3… Random flips about half of the clips.
        bool flip = flipKind == FlipKind.All || (flipKind == FlipKind.Odd && index % 2 == 0) || (flipKind == FlipKind.Even && index % 2 == 1)
            || (flipKind == FlipKind.Random && MediaFileHelper.GetRandomInt(2) == 1);
        // Mirror clips never keep audio.
        return string.Format("-hide_banner -y {0} -i \"{1}\" {2}-an -c:v libx264 -preset veryfast -pix_fmt yuv420p \"{3}\"", range, input, flip ? "-vf hflip " : string.Empty, output);
    }
    #endregion

    #region 合并
    private void Concat()
    {
        // The total duration drives progress. With transitions the real output is shorter by the
        // overlaps.
        double total = 0;
        foreach (string file in inputs)
        {
            total += MediaFileHelper.GetDurationSeconds(file, 0);
        }
        Concat concat = AppSettings.GetConcat();
        // Transitions are used when the transition regroup asks for them, or when a plain merge
        // (neither same source nor transition) has TransEffect on and Lossless off.
        if ((transition && AppSettings.GetTransConcat().TransEffect) || (!flag && !transition && concat.TransEffect && !concat.Lossless))
        {
            string names = transition ? AppSettings.GetTransConcat().TransValue : concat.TransValue;
            double duration = transition ? AppSettings.GetTransConcat().TransDuration : concat.TransDuration;
            RunFfmpeg(BuildTransitionArguments(names, duration, transition && AppSettings.GetTransConcat().RemoveAudio), total);
        }
        else if (flag || (!transition && concat.Lossless && VideoTask.GetTrialWatermark().Length == 0))
        {
            // The concat demuxer is used for clips cut from one video, or for a lossless merge
            // without a trial watermark. It needs matching streams, because it copies without
            // re-encoding.
            string list = Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString("N") + ".txt");
            // Each line is file 'path' with full paths, because -safe 0 is used and relative
            // entries resolve against the list's folder. A ' inside a path is written as '\'' for
            // the demuxer's quoting.
            File.WriteAllLines(list, Array.ConvertAll(inputs, f => string.Format("file '{0}'", Path.GetFullPath(f).Replace("'", "'\\''"))));
            RunFfmpeg(string.Format("-hide_banner -y -f concat -safe 0 -i \"{0}\" -c copy \"{1}\"", list, output), total);
            File.Delete(list);
        }
        else
        {
            // Every other case re-encodes through the filter graph, and the trial watermark,
            // possibly empty, is applied to the joined result.
            RunFfmpeg(BuildJoinArguments(inputs, output, VideoTask.GetTrialWatermark()), total);
        }
    }

    /// <summary>
    /// 依次合并多个视频：各段缩放到最后一个视频的分辨率，没有音频的段补静音；filter 作用于合并结果
    /// </summary>
    public static string BuildJoinArguments(string[] files, string output, string filter)
    {
        // The last file's size is the target for every clip, for example "1280x720".
        string size = MediaFileHelper.GetVideoResolution(files[files.Length - 1]);
        string[] wh = size.Split('x');
        string graph = string.Empty;
        string concat = string.Empty;
        string sources = string.Empty;
        for (int i = 0; i < files.Length; i++)
        {
            sources += string.Format("-i \"{0}\" ", files[i]);
            // Each clip is scaled down to fit and padded to the centre. A 1080x1920 clip into
            // 1280x720 becomes 405x720 with about 437 px bars on each side, then gets 25 fps and
            // yuv420p so concat accepts it.
            graph += string.Format("[{0}:v]scale={1}:{2}:force_original_aspect_ratio=decrease,pad={1}:{2}:(ow-iw)/2:(oh-ih)/2,setsar=1,fps=25,format=yuv420p[v{0}];", i, wh[0], wh[wh.Length - 1]);
            graph += GetAudioSource(files[i], i);
            concat += string.Format("[v{0}][a{0}]", i);
        }
        // Without a filter, concat writes [v][a] directly. Otherwise its video goes to [c] and the
        // filter makes [v], for example "…concat=n=3:v=1:a=1[c][a];[c]<filter>[v]".
        string joined = filter.Length == 0 ? "[v][a]" : "[c][a];[c]" + filter + "[v]";
        return string.Format("-hide_banner -y {0}-filter_complex \"{1}{2}concat=n={3}:v=1:a=1{4}\" -map \"[v]\" -map \"[a]\" {5} \"{6}\"",
            sources, graph, concat, files.Length, joined, EncodeArguments, output);
    }

    // 第 i 个输入的音频统一为 44.1kHz 立体声，没有音频时为同样长的静音
    private static string GetAudioSource(string file, int i)
    {
        // Any audio stream found is resampled to 44.1 kHz stereo float, so every clip has the same
        // audio format.
        if (MediaFileHelper.CountStreamsOfType(file, "audio") != 0)
        {
            return string.Format("[{0}:a]aresample=44100,aformat=sample_fmts=fltp:channel_layouts=stereo[a{0}];", i);
        }
        // Silence is trimmed to the clip's length, 0.1 s if the duration is unknown, so the audio
        // and video segments stay aligned in concat.
        return string.Format(CultureInfo.InvariantCulture, "anullsrc=r=44100:cl=stereo,atrim=duration={1}[a{0}];", i, MediaFileHelper.GetDurationSeconds(file, 0.1));
    }

    // 加转场合并：相邻两段以所选转场中随机的一个过渡，音频交叉淡化
    private string BuildTransitionArguments(string names, double duration, bool removeAudio)
    {
        // Names are comma-separated. Empty input falls back to fade, and blank entries are
        // dropped.
        string[] transitions = (string.IsNullOrEmpty(names) ? "fade" : names).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        // 转场设置窗口保存的是显示名称，换成 xfade 的转场名
        transitions = Array.ConvertAll(transitions, t => AppSettings.TransitionNames.ContainsKey(t.Trim()) ? AppSettings.TransitionNames[t.Trim()] : t.Trim());
        // Here the target size comes from the first input, whereas BuildJoinArguments uses the
        // last.
        string size = MediaFileHelper.GetVideoResolution(inputs[0]);
        string[] wh = size.Split('x');
        string sources = string.Empty;
        string graph = string.Empty;
        double offset = 0;
        for (int i = 0; i < inputs.Length; i++)
        {
            sources += string.Format("-i \"{0}\" ", inputs[i]);
            graph += string.Format("[{0}:v]scale={1}:{2}:force_original_aspect_ratio=decrease,pad={1}:{2}:(ow-iw)/2:(oh-ih)/2,setsar=1,fps=25,format=yuv420p[v{0}];", i, wh[0], wh[wh.Length - 1]);
            if (!removeAudio)
            {
                graph += GetAudioSource(inputs[i], i);
            }
        }
        string video = "[v0]";
        string audio = "[a0]";
        for (int i = 1; i < inputs.Length; i++)
        {
            double previous = MediaFileHelper.GetDurationSeconds(inputs[i - 1], 0);
            // The fade is at most half the shorter of the two clips and at least 0.1 s. Clips of
            // 10 s and 4 s with a 3 s setting give min(3, 2) = 2.
            double fade = Math.Max(0.1, Math.Min(duration, Math.Min(previous, MediaFileHelper.GetDurationSeconds(inputs[i], 0)) / 2));
            // xfade offsets count from the start of the chain, so the offset keeps growing. Clips
            // of 10, 8 and 6 s with 1 s fades give offsets 9 and 9+8-1 = 16, for a 22 s result.
            offset += previous - fade;
            // Each junction draws its own random transition from the list.
            graph += string.Format(CultureInfo.InvariantCulture, "{0}[v{1}]xfade=transition={2}:duration={3}:offset={4}[x{1}];", video, i, transitions[MediaFileHelper.GetRandomInt(transitions.Length)], fade, offset);
            video = string.Format("[x{0}]", i);
            if (!removeAudio)
            {
                // Audio crossfades over the same length as the video, so both streams stay the
                // same length.
                graph += string.Format(CultureInfo.InvariantCulture, "{0}[a{1}]acrossfade=d={2}[y{1}];", audio, i, fade);
                audio = string.Format("[y{0}]", i);
            }
        }
        string watermark = VideoTask.GetTrialWatermark();
        // With no watermark, the passthrough filter null still produces the [v] label that -map
        // needs.
        graph += string.Format("{0}{1}[v]", video, watermark.Length == 0 ? "null" : watermark);
        string map = removeAudio ? "-map \"[v]\" -an" : string.Format("-map \"[v]\" -map \"{0}\"", audio);
        return string.Format("-hide_banner -y {0}-filter_complex \"{1}\" {2} {3} \"{4}\"", sources, graph, map, EncodeArguments, output);
    }
    #endregion

    // 运行 ffmpeg 直到结束，报告进度；失败时抛出带错误信息的异常
    private void RunFfmpeg(string arguments, double duration)
    {
        // Checked first so that a stop between two runs does not start another ffmpeg.
        if (stopped)
        {
            throw new OperationCanceledException();
        }
        process = new FfmpegProcess(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe"), arguments, true, "");
        // A null return means success. Progress is reported as the output file name plus a percent
        // of the given duration.
        string error = process.RunToEnd(duration, percent => callback(TaskState.Progressing, new NamedValue(Path.GetFileName(output), percent)));
        // Cleared so that a later Stop does not kill a process that has already ended.
        process = null;
        // A killed ffmpeg returns an error, which is reported as cancellation, not failure.
        if (stopped)
        {
            throw new OperationCanceledException();
        }
        if (error != null)
        {
            // The message reaches the callback as the Failed data through the catch in Run.
            throw new Exception(error);
        }
    }
}
