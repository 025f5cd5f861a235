/*
 * Runs a tool as a hidden child process, collects its standard output and error lines into one
 * buffer, and passes each line on to the registered handlers. Handlers must be added before Start,
 * because Start begins the asynchronous reads and the waiting thread. The read callbacks and that
 * thread coordinate through openStreams and outputDone. The final null line is sent only after
 * both streams close and the process exits, and the exit handlers run after that. RunToEnd wraps
 * this into one blocking call that reports progress and returns the last output line on failure.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;

/// <summary>
/// 运行 ffmpeg / ffprobe 进程。输出处理器收到每一行（sender 为进程），
/// 输出结束后在进程退出之后再收到一个空行（Data 为 null）；退出处理器在输出读完之后调用。
/// </summary>
public class FfmpegProcess : IDisposable
{
    private Process process;
    private bool redirectOutput;
    private DataReceivedEventHandler outputHandlers;
    private EventHandler exitedHandlers;
    private StringBuilder output = new StringBuilder();
    /// <summary>
    /// Counts the streams still open, stdout and stderr. Each stream's null line decrements it, and
    /// the callback that brings it to zero finishes the output.
    /// </summary>
    private int openStreams = 2;
    /// <summary>
    /// Set once all output has been handled. When nothing is redirected it is set at once in Start,
    /// so WaitForExit does not wait for reads that never began.
    /// </summary>
    private ManualResetEvent outputDone = new ManualResetEvent(false);

    public FfmpegProcess(string fileName, string arguments, bool redirectOutput, string workingDirectory)
    {
        this.redirectOutput = redirectOutput;
        process = new Process();
        process.StartInfo = MediaFileHelper.CreateHiddenProcessInfo(fileName, arguments, redirectOutput);
        process.StartInfo.WorkingDirectory = string.IsNullOrEmpty(workingDirectory) ? AppSettings.GetAppDirectory() : workingDirectory;
        process.OutputDataReceived += OnDataReceived;
        process.ErrorDataReceived += OnDataReceived;
    }

    public void AddOutputHandler(DataReceivedEventHandler handler)
    {
        outputHandlers += handler;
    }

    public void AddExitedHandler(EventHandler handler)
    {
        exitedHandlers += handler;
    }

    public void Start()
    {
        process.Start();
        if (redirectOutput)
        {
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }
        else
        {
            outputDone.Set();
        }
        // The thread is a background thread, so Start returns at once and a thread still waiting
        // does not keep the application alive.
        Thread thread = new Thread(WaitForExit);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// 进程输出的全部文字（标准输出与错误输出）
    /// </summary>
    public string GetOutput()
    {
        lock (output)
        {
            return output.ToString();
        }
    }

    /// <summary>
    /// 运行到结束，按输出中的 time= 报告进度百分比（duration 为预计时长，秒）；
    /// 成功返回 null，失败返回输出的最后一行（错误信息）
    /// </summary>
    public string RunToEnd(double duration, Action<double> progress)
    {
        AddOutputHandler(delegate (object sender, DataReceivedEventArgs e)
        {
            // Lines without time= give the empty default and report nothing. Example: if the
            // captured value parses to 90 seconds and duration is 180, progress gets 50. Values
            // past the duration are capped at 100.
            string time = MediaFileHelper.GetRegexGroupValue(e.Data, "time=([\\d:.]+)", "");
            if (time.Length != 0 && duration > 0)
            {
                progress(Math.Min(100, MediaFileHelper.ParseIsoDuration(time) * 100 / duration));
            }
        });
        // Stays -1 unless the exit handler runs. It is read only after exited is set, and that
        // happens after the handler writes it.
        int exitCode = -1;
        ManualResetEvent exited = new ManualResetEvent(false);
        AddExitedHandler(delegate (object sender, EventArgs e)
        {
            exitCode = ((Process)sender).ExitCode;
            exited.Set();
        });
        Start();
        exited.WaitOne();
        if (exitCode == 0)
        {
            return null;
        }
        // Trim removes the newline that AppendLine leaves at the end; without it, splitting would
        // give an empty last element instead of the last text line.
        string[] lines = GetOutput().Trim().Split('\n');
        return lines[lines.Length - 1].Trim();
    }

    public void Kill()
    {
        // HasExited or Kill can throw, for example for a process that was never started or has
        // already ended. The error is ignored so Dispose still goes on to release the process.
        try
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
        }
        catch
        {
        }
    }

    public void Dispose()
    {
        Kill();
        process.Dispose();
    }

    private void OnDataReceived(object sender, DataReceivedEventArgs e)
    {
        if (e.Data != null)
        {
            lock (output)
            {
                output.AppendLine(e.Data);
            }
            // Handlers get the process as sender, not the stream reader.
            outputHandlers?.Invoke(process, e);
            return;
        }
        // Interlocked keeps the decrement atomic, because the stdout and stderr callbacks can run
        // at the same time. Only the stream that closes last gets past this check.
        if (Interlocked.Decrement(ref openStreams) == 0)
        {
            // 在读取回调中等待退出不能用 WaitForExit()，它本身要等输出读完
            while (!process.HasExited)
            {
                Thread.Sleep(10);
            }
            outputHandlers?.Invoke(process, e);
            outputDone.Set();
        }
    }

    private void WaitForExit()
    {
        process.WaitForExit();
        outputDone.WaitOne();
        // Runs only after both the exit and the end of output, so exit handlers see the complete
        // text through GetOutput.
        exitedHandlers?.Invoke(process, EventArgs.Empty);
    }
}
