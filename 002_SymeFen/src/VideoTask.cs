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
    private FfmpegProcess process;
    private bool stopped;
    private string lastOutput;

    public VideoTask(MediaFile mediaFile, Action<TaskState, object> callback, ISynchronizeInvoke invoker)
    {
        this.mediaFile = mediaFile;
        this.callback = callback;
        this.invoker = invoker;
    }

    public void Start()
    {
        Thread thread = new Thread(Run);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 结束正在运行的 ffmpeg
    /// </summary>
    public void Stop()
    {
        stopped = true;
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
                mediaFile.ProbeMedia();
                Thread.Sleep(50);
            }
            int count = Math.Max(1, AppSettings.smethod_88());
            for (int i = 0; i < count && !stopped; i++)
            {
                Directory.CreateDirectory(AppSettings.GetOutputFolder());
                string output = MediaFileHelper.BuildOutputFilePath(mediaFile, count > 1, "").Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(output));
                ProcessCopy(output, i, count);
                lastOutput = output;
            }
            callback(stopped ? TaskState.Stopped : TaskState.Completed, lastOutput);
        }
        catch (Exception e)
        {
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
        string main = variable || parts.Count != 0 || (ending.Enabled && !ending.IsEmpty) ? GetTempFile(Path.GetExtension(output)) : output;
        double duration = 0;
        string arguments = null;
        invoker.Invoke(new Action(delegate { arguments = BuildArguments(mediaFile, main, out duration); }), null);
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
            RunFfmpeg(BuildJoinArguments(parts.ToArray(), output), MediaFileHelper.GetDurationSeconds(main, 0), index, count);
        }
        else if (main != output)
        {
            File.Copy(main, output, true);
        }
    }

    #region 命令
    /// <summary>
    /// 由启用的选项生成处理一个视频的 ffmpeg 参数；duration 为预计的输出时长（秒）
    /// </summary>
    public static string BuildArguments(MediaFile mediaFile, string output, out double duration)
    {
        string source = mediaFile.GetSourcePath();
        string resolution = mediaFile.GetResolution();
        duration = MediaFileHelper.ParseIsoDuration(mediaFile.GetDuration());
        string inputs = string.Empty;
        Trim trim = AppSettings.GetTrim();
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
                text.Content = Path.GetFileNameWithoutExtension(source);
            }
        }
        foreach (OptionBase option in new OptionBase[] { AppSettings.GetRemoveWatermark(), AppSettings.GetAddWatermark(), AppSettings.GetCrop(), AppSettings.GetPip(),
            AppSettings.GetFrame(), AppSettings.GetSpeed(), AppSettings.GetText1(), AppSettings.GetText2(), AppSettings.GetText3(), AppSettings.GetAdjust(),
            AppSettings.GetSplitScreen(), AppSettings.GetResolution(), AppSettings.GetRotateFlip(), AppSettings.GetFps(), AppSettings.GetRemoveFrame(),
            AppSettings.GetZoom(), AppSettings.GetEffect() })
        {
            option.MediaInfo = mediaFile;
            filters.Add(option.Build(option is Effect ? (object)duration.ToString(CultureInfo.InvariantCulture) : resolution));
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
        string cover = mediaFile.GetExternalSubtitlePath();
        if (AppSettings.GetEmbedCover() && File.Exists(cover))
        {
            filters.Add(string.Format("movie={0},scale={1}[cover];[in][cover]overlay=enable='lt(n\\,{2})'", MediaFileHelper.EscapeFilterPath(cover), resolution.Replace('x', ':'), AppSettings.GetCoverFrames()));
        }
        if (LicenseManager.NeedsTrialWatermark())
        {
            filters.Add(string.Format("drawtext=text='{0}':font='{1}':fontsize=h/16:fontcolor=white@0.7:borderw=2:bordercolor=black@0.5:x=w-tw-h/40:y=h-th-h/40",
                AppSettings.GetProductName(), OptionBase.DefaultFontName));
        }
        string graph = JoinFilters(filters, "[0:v]", "[v]");

        // 音频：变速与抽帧的节拍调整，背景音为第二个输入
        bool hasAudio = mediaFile.AudioStreams.Count != 0;
        string tempo = speed.AFilter ?? string.Empty;
        RemoveFrame removeFrame = AppSettings.GetRemoveFrame();
        if (removeFrame.Enabled)
        {
            tempo += string.Format(CultureInfo.InvariantCulture, "atempo={0},", removeFrame.Value * 1.0 / (removeFrame.Value - 1));
            duration *= (removeFrame.Value - 1) * 1.0 / removeFrame.Value;
        }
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
                audio = string.Format("[0:a]{0}[a0];{1}", tempo, audio.Replace("[0:a]", "[a0]"));
            }
        }
        else if (hasAudio && tempo.Length != 0)
        {
            audio = string.Format("[0:a]{0}[a]", tempo);
        }
        string map = "-map \"[v]\" " + (audio.Length != 0 ? "-map \"[a]\"" : "-map 0:a?");
        if (audio.Length != 0)
        {
            graph += ";" + audio;
        }
        return string.Format("-hide_banner -y {0} -filter_complex \"{1}\" {2} {3} \"{4}\"", inputs, graph, map, GetCodecArguments(source), output);
    }

    // 改变分辨率的选项之后的分辨率
    private static string UpdateResolution(OptionBase option, string resolution)
    {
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
        string graph = string.Empty;
        string current = input;
        int index = 0;
        foreach (string filter in filters)
        {
            if (string.IsNullOrEmpty(filter))
            {
                continue;
            }
            index++;
            string[] pieces = filter.Split('\'');
            for (int i = 0; i < pieces.Length; i += 2)
            {
                pieces[i] = Regex.Replace(pieces[i], @"\[(\w+)\]", m => m.Value == "[in]" ? current : string.Format("[{0}{1}]", m.Groups[1].Value, index));
            }
            string label = string.Format("[v{0}]", index);
            string piece = string.Join("'", pieces);
            graph += (graph.Length == 0 ? string.Empty : ";") + (filter.Contains("[in]") ? string.Empty : current) + piece + label;
            current = label;
        }
        return graph.Length == 0 ? input + "null" + output : graph.Substring(0, graph.Length - current.Length) + output;
    }

    // 编码参数：h264（或 h265）、码率、aac
    private static string GetCodecArguments(string source)
    {
        string codec = AppSettings.GetH265Encode() ? "libx265" : "libx264";
        string bitrate = AppSettings.GetBitrate().Build(source);
        return string.Format("-c:v {0} -preset veryfast -pix_fmt yuv420p {1} -c:a aac -b:a 128k", codec, bitrate);
    }

    /// <summary>
    /// 依次合并多个视频：各段缩放到最后一个视频（主视频）的分辨率，没有音频的段补静音
    /// </summary>
    public static string BuildJoinArguments(string[] files, string output)
    {
        string size = MediaFileHelper.GetVideoResolution(files[files.Length - 1]).Replace('x', ':');
        string inputs = string.Empty;
        string graph = string.Empty;
        string concat = string.Empty;
        for (int i = 0; i < files.Length; i++)
        {
            inputs += string.Format("-i \"{0}\" ", files[i]);
            string[] wh = size.Split(':');
            graph += string.Format("[{0}:v]scale={1}:force_original_aspect_ratio=decrease,pad={2}:{3}:(ow-iw)/2:(oh-ih)/2,setsar=1,fps=25,format=yuv420p[v{0}];", i, size, wh[0], wh[1]);
            if (MediaFileHelper.CountStreamsOfType(files[i], "audio") != 0)
            {
                graph += string.Format("[{0}:a]aresample=44100,aformat=sample_fmts=fltp:channel_layouts=stereo[a{0}];", i);
            }
            else
            {
                graph += string.Format(CultureInfo.InvariantCulture, "anullsrc=r=44100:cl=stereo,atrim=duration={1}[a{0}];", i, MediaFileHelper.GetDurationSeconds(files[i], 0.1));
            }
            concat += string.Format("[v{0}][a{0}]", i);
        }
        return string.Format("-hide_banner -y {0}-filter_complex \"{1}{2}concat=n={3}:v=1:a=1[v][a]\" -map \"[v]\" -map \"[a]\" -c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac -b:a 128k \"{4}\"",
            inputs, graph, concat, files.Length, output);
    }

    // 分段变速：每 Period 秒一段，各段取随机速度，随机重组时打乱顺序后合并
    private void SplitBySpeed(string input, string output, Speed speed, int index, int count)
    {
        double total = MediaFileHelper.GetDurationSeconds(input, 0);
        bool hasAudio = MediaFileHelper.CountStreamsOfType(input, "audio") != 0;
        List<string> pieces = new List<string>();
        for (double start = 0; start < total && !stopped; start += Math.Max(1, speed.Period))
        {
            double value = speed.ModifySpeedValue(speed.Range.Value);
            string piece = GetTempFile(".mp4");
            string tempo = value <= 2 ? string.Format(CultureInfo.InvariantCulture, "atempo={0}", value) : string.Format(CultureInfo.InvariantCulture, "atempo={0},atempo={0}", Math.Sqrt(value));
            RunFfmpeg(string.Format(CultureInfo.InvariantCulture, "-hide_banner -y -ss {0} -t {1} -i \"{2}\" -vf setpts={3}*PTS {4} -c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac -b:a 128k \"{5}\"",
                start, speed.Period, input, 1 / value, hasAudio ? "-af " + tempo : "-an", piece), Math.Min(speed.Period, total - start) / value, index, count);
            pieces.Add(piece);
        }
        if (speed.RandomMerge)
        {
            NumberParser.Shuffle(pieces);
        }
        string list = GetTempFile(".txt");
        File.WriteAllLines(list, pieces.ConvertAll(p => string.Format("file '{0}'", p)).ToArray());
        RunFfmpeg(string.Format("-hide_banner -y -f concat -safe 0 -i \"{0}\" -c copy \"{1}\"", list, output), total, index, count);
    }
    #endregion

    #region 运行
    private static string GetTempFile(string extension)
    {
        return Path.Combine(AppSettings.GetTempFolder(), Guid.NewGuid().ToString("N") + extension);
    }

    // 运行 ffmpeg 直到结束，按输出的 time= 报告进度；失败时抛出带错误信息的异常
    private void RunFfmpeg(string arguments, double duration, int index, int count)
    {
        if (stopped)
        {
            throw new OperationCanceledException();
        }
        ManualResetEvent exited = new ManualResetEvent(false);
        int exitCode = -1;
        FfmpegProcess ffmpeg = new FfmpegProcess(Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe"), arguments, true, "");
        ffmpeg.AddOutputHandler(delegate (object sender, DataReceivedEventArgs e)
        {
            string time = MediaFileHelper.GetRegexGroupValue(e.Data, "time=([\\d:.]+)", "");
            if (time.Length != 0 && duration > 0)
            {
                double percent = Math.Min(100, MediaFileHelper.ParseIsoDuration(time) * 100 / duration);
                callback(TaskState.Progressing, new NamedValue(string.Format("{0}/{1}", index + 1, count), (index * 100 + percent) / count));
            }
        });
        ffmpeg.AddExitedHandler(delegate (object sender, EventArgs e)
        {
            exitCode = ((Process)sender).ExitCode;
            exited.Set();
        });
        process = ffmpeg;
        ffmpeg.Start();
        exited.WaitOne();
        process = null;
        if (stopped)
        {
            throw new OperationCanceledException();
        }
        if (exitCode != 0)
        {
            string[] lines = ffmpeg.GetOutput().Trim().Split('\n');
            throw new Exception(lines[lines.Length - 1].Trim());
        }
        ffmpeg.Dispose();
    }
    #endregion
}
