/*
 * Processes one video on a background thread. Run waits for the media probe, then makes one output
 * per fission copy through ProcessCopy. Each copy builds its command on the invoker's thread with
 * BuildArguments, which chains the enabled options' filters through JoinFilters while tracking
 * each option's effect on the resolution. Variable-speed pieces and opening or ending clips are
 * handled in later ffmpeg passes. Stop sets a flag and kills the current process. RunFfmpeg turns
 * that flag into OperationCanceledException, which Run reports as Stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using SymeFen;

/// <summary>
/// 批处理中一个视频的处理：由参数面板启用的各选项生成一条 ffmpeg 命令并运行，
/// 裂变数量大于 1 时输出多份；分段变速、片头片尾在其后另行切分与合并。
/// 状态与进度经回调报告（在工作线程上调用）。命令在界面线程上生成：各选项是共用的对象，
/// 生成文字滤镜时还要在界面上测量文字。
/// </summary>
public class VideoTask
{
    private MediaFile mediaFile;
    private Action<TaskState, object> callback;
    private ISynchronizeInvoke invoker;
    /// <summary>
    /// Holds a process only while RunFfmpeg runs, so Stop has something to kill only during an
    /// ffmpeg run.
    /// </summary>
    private FfmpegProcess process;
    /// <summary>
    /// Set by Stop from another thread. It is checked between copies, between speed pieces, and
    /// before and after each ffmpeg run.
    /// </summary>
    private bool stopped;
    private string lastOutput;
    // 先于本视频开始、尚未处理完的视频数
    private int started;

    /// <summary>
    /// started is passed through BuildArguments to GetTrialWatermark.
    /// </summary>
    public VideoTask(MediaFile mediaFile, int started, Action<TaskState, object> callback, ISynchronizeInvoke invoker)
    {
        this.mediaFile = mediaFile;
        this.started = started;
        this.callback = callback;
        this.invoker = invoker;
    }

    public void Start()
    {
        Thread thread = new Thread(Run);
        // As a background thread it does not keep the application alive on exit.
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 结束正在运行的 ffmpeg
    /// </summary>
    public void Stop()
    {
        stopped = true;
        // The field is copied first because RunFfmpeg may clear it between the null check and
        // Kill.
        FfmpegProcess current = process;
        if (current != null)
        {
            current.Kill();
        }
    }

    /// <summary>
    /// 最后一个输出文件
    /// </summary>
    public string GetOutput()
    {
        return lastOutput;
    }

    private void Run()
    {
        try
        {
            callback(TaskState.Started, null);
            // 媒体信息尚未读取完时等它读完
            for (int wait = 0; !mediaFile.GetIsDone() && wait < 600; wait++)
            {
                // Up to 600 tries 50 ms apart, about 30 seconds. After that processing continues
                // even if the probe is unfinished.
                mediaFile.ProbeMedia();
                Thread.Sleep(50);
            }
            int count = Math.Max(1, AppSettings.GetFissionCount());
            for (int i = 0; i < count && !stopped; i++)
            {
                Directory.CreateDirectory(AppSettings.GetOutputFolder());
                // count > 1 asks the path builder for a per-copy name. Backslashes are converted
                // to the platform separator.
                string output = MediaFileHelper.BuildOutputFilePath(mediaFile, count > 1, "").Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(output));
                ProcessCopy(output, i, count);
                lastOutput = output;
            }
            // After a stop, lastOutput is the last copy that finished, or null if none did.
            callback(stopped ? TaskState.Stopped : TaskState.Completed, lastOutput);
        }
        catch (Exception e)
        {
            // A stop surfaces here as OperationCanceledException from RunFfmpeg and is reported as
            // Stopped rather than Failed.
            callback(stopped ? TaskState.Stopped : TaskState.Failed, e.Message);
        }
    }

    // 一份输出：主处理，再按需分段变速、合并片头片尾
    private void ProcessCopy(string output, int index, int count)
    {
        Speed speed = AppSettings.GetSpeed();
        Opening opening = AppSettings.GetOpening();
        Ending ending = AppSettings.GetEnding();
        bool variable = speed.Enabled && !speed.IsEmpty && speed.Variable;
        List<string> parts = new List<string>();
        if (opening.Enabled && !opening.IsEmpty)
        {
            parts.Add(opening.GetBEFile());
        }
        // The main pass writes to a temp file whenever a later pass produces the real output:
        // variable speed, an opening or an ending.
        string main = variable || parts.Count != 0 || (ending.Enabled && !ending.IsEmpty) ? GetTempFile(Path.GetExtension(output)) : output;
        double duration = 0;
        string arguments = null;
        // Invoke waits for completion, so arguments and duration are set before RunFfmpeg reads
        // them.
        invoker.Invoke(new Action(delegate { arguments = BuildArguments(mediaFile, main, out duration, started); }), null);
        RunFfmpeg(arguments, duration, index, count);
        if (variable)
        {
            string pieces = GetTempFile(Path.GetExtension(output));
            SplitBySpeed(main, pieces, speed, index, count);
            main = pieces;
        }
        parts.Add(main);
        if (ending.Enabled && !ending.IsEmpty)
        {
            parts.Add(ending.GetBEFile());
        }
        if (parts.Count > 1)
        {
            // The join's progress is scaled by the main part's duration only.
            RunFfmpeg(AudioExtractor.BuildJoinArguments(parts.ToArray(), output, string.Empty), MediaFileHelper.GetDurationSeconds(main, 0), index, count);
        }
        else if (main != output)
        {
            // Reached only for variable speed without opening or ending: the pieced-together temp
            // file becomes the output.
            File.Copy(main, output, true);
        }
    }

    #region 命令
    /// <summary>
    /// 由启用的选项生成处理一个视频的 ffmpeg 参数；duration 为预计的输出时长（秒），started 见试用水印
    /// </summary>
    public static string BuildArguments(MediaFile mediaFile, string output, out double duration, int started)
    {
        string source = mediaFile.GetSourcePath();
        string resolution = mediaFile.GetResolution();
        // The probed duration is the progress estimate. A trim replaces it with trim.Value.
        duration = MediaFileHelper.ParseIsoDuration(mediaFile.GetDuration());
        string inputs = string.Empty;
        Trim trim = AppSettings.GetTrim();
        // Trim arguments come before -i, so they apply to the input.
        string trimArguments = trim.Build(source);
        if (!string.IsNullOrEmpty(trimArguments))
        {
            inputs += trimArguments + " ";
            duration = trim.Value;
        }
        inputs += string.Format("-i \"{0}\"", source);

        // 视频：按参数面板各页与各项的顺序连接滤镜
        List<string> filters = new List<string>();
        foreach (SymeFen.Text text in new SymeFen.Text[] { AppSettings.GetText1(), AppSettings.GetText2(), AppSettings.GetText3() })
        {
            if (text.Mode == TextMode.Title)
            {
                // Title-mode texts get the source file name before their Build runs, because
                // GetLines splits this content.
                text.Content = Path.GetFileNameWithoutExtension(source);
            }
        }
        // The order matters. Filters are chained in this order, and each option builds against the
        // resolution left by those before it. For example, RotateFlip sees the size Resolution
        // produced.
        foreach (OptionBase option in new OptionBase[] { AppSettings.GetRemoveWatermark(), AppSettings.GetAddWatermark(), AppSettings.GetCrop(), AppSettings.GetPip(),
            AppSettings.GetFrame(), AppSettings.GetSpeed(), AppSettings.GetText1(), AppSettings.GetText2(), AppSettings.GetText3(), AppSettings.GetAdjust(),
            AppSettings.GetSplitScreen(), AppSettings.GetResolution(), AppSettings.GetRotateFlip(), AppSettings.GetFps(), AppSettings.GetRemoveFrame(),
            AppSettings.GetZoom(), AppSettings.GetEffect() })
        {
            option.MediaInfo = mediaFile;
            // Effect receives the duration as an invariant string instead of the resolution.
            filters.Add(option.Build(option is Effect ? (object)duration.ToString(CultureInfo.InvariantCulture) : resolution));
            // RemoveFrame.Build also runs in this loop and sets Value, which the audio tempo below
            // depends on.
            resolution = UpdateResolution(option, resolution);
        }
        Speed speed = AppSettings.GetSpeed();
        if (speed.Enabled && !speed.IsEmpty && !speed.Variable)
        {
            duration *= speed.Value;
        }
        Subtitle subtitle = AppSettings.GetSubtitleConfig();
        if (File.Exists(mediaFile.GetSubtitlePath()))
        {
            filters.Add(subtitle.Build(mediaFile.GetSubtitlePath()));
        }
        // 封面嵌入视频：开头若干帧显示封面图片（自动加载或生成的封面）
        string cover = mediaFile.GetCoverPath();
        if (AppSettings.GetEmbedCover() && File.Exists(cover))
        {
            // The cover is scaled to the final resolution and shown for the first GetCoverFrames
            // frames. [in] and [cover] are rewritten by JoinFilters, but the quoted enable
            // expression is not.
            filters.Add(string.Format("movie={0},scale={1}[cover];[in][cover]overlay=enable='lt(n\\,{2})'", MediaFileHelper.EscapeFilterPath(cover), resolution.Replace('x', ':'), AppSettings.GetCoverFrames()));
        }
        filters.Add(GetTrialWatermark(started));
        string graph = JoinFilters(filters, "[0:v]", "[v]");

        // 音频：变速与抽帧的节拍调整，背景音为第二个输入
        bool hasAudio = mediaFile.AudioStreams.Count != 0;
        string tempo = speed.AFilter ?? string.Empty;
        RemoveFrame removeFrame = AppSettings.GetRemoveFrame();
        if (removeFrame.Enabled)
        {
            // A drop of one frame in Value is offset by speeding audio up by Value/(Value-1).
            // Value 4 gives atempo=1.333… and scales duration by 3/4.
            tempo += string.Format(CultureInfo.InvariantCulture, "atempo={0},", removeFrame.Value * 1.0 / (removeFrame.Value - 1));
            duration *= (removeFrame.Value - 1) * 1.0 / removeFrame.Value;
        }
        // Removes the trailing comma left by the appended pieces.
        tempo = tempo.Trim(',');
        string audio = string.Empty;
        BGMusic music = AppSettings.GetBGMusic();
        music.MediaInfo = mediaFile;
        if (music.Enabled && !music.IsEmpty)
        {
            inputs += string.Format(" -i \"{0}\"", music.GetBGMFile());
            audio = music.Build(hasAudio ? "0:a" : null);
            if (hasAudio && tempo.Length != 0)
            {
                // The tempo chain runs first, and the music graph's [0:a] is relabelled to its
                // output [a0].
                audio = string.Format("[0:a]{0}[a0];{1}", tempo, audio.Replace("[0:a]", "[a0]"));
            }
        }
        else if (hasAudio && tempo.Length != 0)
        {
            audio = string.Format("[0:a]{0}[a]", tempo);
        }
        // Without an audio graph, 0:a? copies the source audio if there is any, so a silent source
        // does not fail.
        string map = "-map \"[v]\" " + (audio.Length != 0 ? "-map \"[a]\"" : "-map 0:a?");
        if (audio.Length != 0)
        {
            graph += ";" + audio;
        }
        return string.Format("-hide_banner -y {0} -filter_complex \"{1}\" {2} {3} \"{4}\"", inputs, graph, map, GetCodecArguments(source), output);
    }

    /// <summary>
    /// 超出试用数量时的试用水印：右下角的产品名称，否则为空；started 为已开始、尚未计数的视频
    /// </summary>
    public static string GetTrialWatermark(int started = 0)
    {
        // Returns empty when no watermark is needed, and JoinFilters then skips it.
        if (!LicenseManager.NeedsTrialWatermark(started))
        {
            return string.Empty;
        }
        // Draws the product name at the bottom right with a margin of h/40 on both sides.
        return string.Format("drawtext=text='{0}':font='{1}':fontsize=h/16:fontcolor=white@0.7:borderw=2:bordercolor=black@0.5:x=w-tw-h/40:y=h-th-h/40",
            AppSettings.GetProductName(), OptionBase.DefaultFontName);
    }

    // 改变分辨率的选项之后的分辨率
    private static string UpdateResolution(OptionBase option, string resolution)
    {
        // Only these five options change the size. Every other option leaves the resolution
        // unchanged.
        if (option is Crop)
        {
            return ((Crop)option).UpdateResolution(resolution);
        }
        if (option is Pip)
        {
            return ((Pip)option).UpdateResolution(resolution);
        }
        if (option is SplitScreen)
        {
            return ((SplitScreen)option).UpdateResolution(resolution);
        }
        if (option is Resolution)
        {
            return ((Resolution)option).UpdateResolution(resolution);
        }
        if (option is RotateFlip)
        {
            return ((RotateFlip)option).UpdateResolution(resolution);
        }
        return resolution;
    }

    /// <summary>
    /// 把各选项的滤镜（-vf 写法，可含 [in] 与内部标签）依次连成一个 filter_complex：
    /// [in] 换成上一段的输出，内部标签加上序号以免重名
    /// </summary>
    public static string JoinFilters(IEnumerable<string> filters, string input, string output)
    {
        // Example with input [0:v] and output [v]. "scale=1280:720" becomes
        // [0:v]scale=1280:720[v1]. A second filter "split[bg][fg];…" becomes
        // [v1]split[bg2][fg2];…[v2]. Finally the trailing [v2] is replaced by [v].
        string graph = string.Empty;
        string current = input;
        int index = 0;
        foreach (string filter in filters)
        {
            // Empty filters are skipped before index is incremented, so the numbering counts only
            // real filters.
            if (string.IsNullOrEmpty(filter))
            {
                continue;
            }
            index++;
            string[] pieces = filter.Split('\'');
            // Even-numbered pieces lie outside single quotes, so labels inside quoted expressions
            // are left untouched. [0:v]-style labels do not match \w+ and are kept too.
            for (int i = 0; i < pieces.Length; i += 2)
            {
                pieces[i] = Regex.Replace(pieces[i], @"\[(\w+)\]", m => m.Value == "[in]" ? current : string.Format("[{0}{1}]", m.Groups[1].Value, index));
            }
            string label = string.Format("[v{0}]", index);
            string piece = string.Join("'", pieces);
            // A filter with [in] already has its input in place, so current is not prefixed.
            graph += (graph.Length == 0 ? string.Empty : ";") + (filter.Contains("[in]") ? string.Empty : current) + piece + label;
            current = label;
        }
        // With no filters the graph is just input null output, so a [v] label still exists for
        // -map.
        return graph.Length == 0 ? input + "null" + output : graph.Substring(0, graph.Length - current.Length) + output;
    }

    // 编码参数：h264（或 h265）、码率、aac
    private static string GetCodecArguments(string source)
    {
        string codec = AppSettings.GetH265Encode() ? "libx265" : "libx264";
        string bitrate = AppSettings.GetBitrate().Build(source);
        // The codec is swapped by text replacement within the shared encode arguments. The bitrate
        // is appended only when non-empty.
        return AudioExtractor.EncodeArguments.Replace("libx264", codec) + (bitrate.Length == 0 ? string.Empty : " " + bitrate);
    }

    // 分段变速：每 Period 秒一段，各段取随机速度，随机重组时打乱顺序后合并
    private void SplitBySpeed(string input, string output, Speed speed, int index, int count)
    {
        double total = MediaFileHelper.GetDurationSeconds(input, 0);
        bool hasAudio = MediaFileHelper.CountStreamsOfType(input, "audio") != 0;
        List<string> pieces = new List<string>();
        // A Period below 1 still advances 1 second per piece, so the loop always ends.
        for (double start = 0; start < total && !stopped; start += Math.Max(1, speed.Period))
        {
            double value = speed.ModifySpeedValue(speed.Range.Value);
            string piece = GetTempFile(".mp4");
            // Above 2× the tempo is split into two equal steps: 3 becomes
            // atempo=1.732…,atempo=1.732….
            string tempo = value <= 2 ? string.Format(CultureInfo.InvariantCulture, "atempo={0}", value) : string.Format(CultureInfo.InvariantCulture, "atempo={0},atempo={0}", Math.Sqrt(value));
            // Speed 2 gives setpts=0.5*PTS. With total 25 and Period 10, pieces start at 0, 10 and
            // 20, and the last one expects 5/value seconds.
            RunFfmpeg(string.Format(CultureInfo.InvariantCulture, "-hide_banner -y -ss {0} -t {1} -i \"{2}\" -vf setpts={3}*PTS {4} {5} \"{6}\"",
                start, speed.Period, input, 1 / value, hasAudio ? "-af " + tempo : "-an", AudioExtractor.EncodeArguments, piece), Math.Min(speed.Period, total - start) / value, index, count);
            pieces.Add(piece);
        }
        if (speed.RandomMerge)
        {
            NumberParser.Shuffle(pieces);
        }
        string list = GetTempFile(".txt");
        // -safe 0 lets the concat demuxer read these absolute temp paths. Stream copy works
        // because every piece uses the same encoding.
        File.WriteAllLines(list, pieces.ConvertAll(p => string.Format("file '{0}'", p)).ToArray());
        RunFfmpeg(string.Format("-hide_banner -y -f concat -safe 0 -i \"{0}\" -c copy \"{1}\"", list, output), total, index, count);
    }
    #endregion

    #region 运行
    private static string GetTempFile(string extension)
    {
        // A new GUID per call, so parallel tasks sharing the temp folder never collide.
        return Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString("N") + extension);
    }

    // 运行 ffmpeg 直到结束，报告进度；失败时抛出带错误信息的异常
    private void RunFfmpeg(string arguments, double duration, int index, int count)
    {
        if (stopped)
        {
            throw new OperationCanceledException();
        }
        process = new FfmpegProcess(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe"), arguments, true, "");
        // Overall progress spreads copies evenly: copy 2 of 3 (index 1) at 50% reports about (100
        // + 50) / 3 = 50 under the label "2/3".
        string error = process.RunToEnd(duration, percent => callback(TaskState.Progressing, new NamedValue(string.Format("{0}/{1}", index + 1, count), (index * 100 + percent) / count)));
        // Cleared so that a later Stop does not target a finished process.
        process = null;
        if (stopped)
        {
            // A kill by Stop counts as cancellation rather than failure, even if ffmpeg reported
            // an error.
            throw new OperationCanceledException();
        }
        if (error != null)
        {
            // A non-null error text becomes the exception message, which Run reports with Failed.
            throw new Exception(error);
        }
    }
    #endregion
}
