using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

/// <summary>
/// Media made at test time with ffmpeg's lavfi sources, in a fresh temporary folder, and the
/// settings store pointed at an INI file there.
/// </summary>
public class TestMedia : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "symefen-test-" + Guid.NewGuid().ToString("N"));

    public TestMedia()
    {
        Directory.CreateDirectory(Folder);
        AppSettings.SetIniFile(new IniFile(Path.Combine(Folder, "settings.ini")));
    }

    /// <summary>
    /// A testsrc video with a sine audio track.
    /// </summary>
    public string MakeClip(string name, int seconds = 2, string size = "320x240")
    {
        string path = Path.Combine(Folder, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        Run("ffmpeg", string.Format("-hide_banner -loglevel error -y -f lavfi -i testsrc=duration={0}:size={1}:rate=25 -f lavfi -i sine=frequency=440:duration={0} -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{2}\"", seconds, size, path));
        return path;
    }

    /// <summary>
    /// Runs ffmpeg in the program's folder (filters name files relative to it) and returns its exit code.
    /// </summary>
    public static int Ffmpeg(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo("ffmpeg", "-hide_banner -loglevel error -y " + arguments) { UseShellExecute = false, WorkingDirectory = AppSettings.GetAppDirectory() }))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    /// <summary>
    /// One ffprobe entry of the first video stream or of the format, e.g. "stream=width" or "format=duration".
    /// </summary>
    public static string Probe(string path, string entry)
    {
        string select = entry.StartsWith("stream") ? "-select_streams v:0 " : "";
        return Run("ffprobe", string.Format("-v error {0}-show_entries {1} -of default=nokey=1:noprint_wrappers=1 \"{2}\"", select, entry, path));
    }

    /// <summary>
    /// A probed MediaFile, as the list holds it.
    /// </summary>
    public static MediaFile Probed(string path)
    {
        MediaFile mediaFile = new MediaFile(path);
        WaitUntil(() => mediaFile.GetIsDone());
        return mediaFile;
    }

    public static double Duration(string path)
    {
        return double.Parse(Probe(path, "format=duration"), CultureInfo.InvariantCulture);
    }

    public static string Run(string program, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }
    }

    /// <summary>
    /// A private field, e.g. a control of a form or panel.
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// Pumps the UI messages until the condition holds or the time is up.
    /// </summary>
    public static bool WaitUntil(Func<bool> condition, int seconds = 20)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    public void Dispose()
    {
        try
        {
            Directory.Delete(Folder, true);
        }
        catch
        {
        }
    }
}
