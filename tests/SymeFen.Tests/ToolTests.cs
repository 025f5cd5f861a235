/*
 * Drives the tool windows end to end on clips that ffmpeg makes at test time, then checks what
 * they wrote with ffprobe. Most tests open a form with its private input field set by reflection,
 * set its controls and call the private Start handler. They then pump UI messages until the cancel
 * button's Tag becomes 1. The constructor points the settings at an output folder inside the
 * test's temporary folder, and Dispose removes the whole folder. With separate folders switched
 * on, outputs can land in subfolders, so every search of the output folder is recursive.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SymeFen;
using Xunit;

/// <summary>
/// The tool windows, each through its own Start on generated clips.
/// </summary>
public class ToolTests : IDisposable
{
    /// <summary>
    /// The TestMedia constructor creates the temporary folder and points the settings at its INI
    /// file, so every setting written below stays inside this test's folder.
    /// </summary>
    private readonly TestMedia media = new TestMedia();
    private readonly string output;

    public ToolTests()
    {
        output = Path.Combine(media.Folder, "out");
        Directory.CreateDirectory(output);
        AppSettings.SetOutputFolder(output);
        // With overwriting off, a second run to the same name needs a new name, which
        // ExistingOutputGetsANumberedName checks.
        AppSettings.SetOverwriteExisting(false);
        // The scene test counts one subfolder per run, which relies on this.
        AppSettings.SetSeparateFolder(true);
        // The processed count starts at 0 so the trial limit is not reached; only the last test
        // raises it to the limit.
        AppSettings.WriteValue("License", "Processed", "0");
    }

    public void Dispose()
    {
        media.Dispose();
    }

    /// <summary>
    /// A null field skips the reflection step, for forms that take their input another way.
    /// GetField looks only on T, so the field must be declared there.
    /// </summary>
    private static T Open<T>(T form, string field, object value) where T : Form
    {
        if (field != null)
        {
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }
        form.Show();
        return form;
    }

    // Presses Start and waits until the window marks the run finished (the cancel button's Tag 1)
    private static string Run(Form form)
    {
        // The handler is called with a null sender, as no button is clicked.
        form.GetType().GetMethod("btnStart_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        // Equals(object, object) compares the boxed Tag by value with 1. A run taking more than 90
        // seconds fails the test.
        Assert.True(TestMedia.WaitUntil(() => Equals(TestMedia.Field<Button>(form, "btnCancel").Tag, 1), 90));
        // The state text is read before Close, while the form still holds it.
        string state = TestMedia.Field<Label>(form, "lblState").Text;
        form.Close();
        return state;
    }

    private MediaFile[] Probed(params string[] files)
    {
        // Each file is probed in turn, and each waits up to 20 seconds. The wait's result is not
        // checked.
        return files.Select(TestMedia.Probed).ToArray();
    }

    private string[] Outputs(string pattern)
    {
        // Sorted so that indexes and ordered comparisons are stable between runs.
        return Directory.GetFiles(output, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToArray();
    }

    [Fact]
    public void ConcatJoinsLosslessOrReencoded()
    {
        string a = media.MakeClip("a.mp4", 1, "320x240");
        string b = media.MakeClip("b.mp4", 2, "320x240");
        string c = media.MakeClip("c.mp4", 1, "160x120");
        ConcatForm form = Open(new ConcatForm(), "inputFiles", new[] { a, b });
        TestMedia.Field<CheckBox>(form, "cbLinkFileName").Checked = false;
        TestMedia.Field<TextBox>(form, "txtOutput").Text = Path.Combine(output, "lossless.mp4");
        // The transition stays ticked but greyed out: it must not apply.
        TestMedia.Field<CheckBox>(form, "cbTransEffect").Checked = true;
        TestMedia.Field<CheckBox>(form, "cbLossless").Checked = true;
        Assert.Equal("任务完成", Run(form));
        // 1 s plus 2 s gives about 3 s.
        Assert.InRange(TestMedia.Duration(Path.Combine(output, "lossless.mp4")), 2.9, 3.2);

        // The third clip is 160x120, while the others are 320x240.
        form = Open(new ConcatForm(), "inputFiles", new[] { a, b, c });
        TestMedia.Field<CheckBox>(form, "cbLinkFileName").Checked = false;
        TestMedia.Field<TextBox>(form, "txtOutput").Text = Path.Combine(output, "joined.mp4");
        TestMedia.Field<CheckBox>(form, "cbLossless").Checked = false;
        TestMedia.Field<CheckBox>(form, "cbTransEffect").Checked = false;
        Assert.Equal("任务完成", Run(form));
        string joined = Path.Combine(output, "joined.mp4");
        // 1 + 2 + 1 = 4 s.
        Assert.InRange(TestMedia.Duration(joined), 3.9, 4.2);
        // The joined file is expected at 160 wide, the width of the third clip.
        Assert.Equal("160", TestMedia.Probe(joined, "stream=width"));
    }

    [Fact]
    public void SplitByCountAndByPeriod()
    {
        string clip = media.MakeClip("s.mp4", 3, "160x120");
        SplitForm form = Open(new SplitForm(), "mediaFiles", new[] { clip });
        TestMedia.Field<RadioButton>(form, "rbByCount").Checked = true;
        // A 3 s clip in 3 pieces gives about 1 s each.
        TestMedia.Field<WheelNumericUpDown>(form, "nudCount").WriteValue(3m);
        Run(form);
        string[] pieces = Outputs("*.mp4");
        Assert.Equal(3, pieces.Length);
        Assert.All(pieces, p => Assert.InRange(TestMedia.Duration(p), 0.8, 1.2));

        // Removing the first pass's pieces keeps them out of the second count.
        Directory.Delete(output, true);
        form = Open(new SplitForm(), "mediaFiles", new[] { clip });
        TestMedia.Field<RadioButton>(form, "rbByPeriod").Checked = true;
        // A 2 s period on a 3 s clip gives a 2 s piece and a 1 s remainder; only the first is
        // checked for length.
        TestMedia.Field<WheelNumericUpDown>(form, "nudPeriod").WriteValue(2m);
        Run(form);
        pieces = Outputs("*.mp4");
        Assert.Equal(2, pieces.Length);
        Assert.InRange(TestMedia.Duration(pieces[0]), 1.8, 2.2);
    }

    [Fact]
    public void ExtractAudioAndVideo()
    {
        MediaFile[] clips = Probed(media.MakeClip("x.mp4", 1, "160x120"));
        Run(Open(new SymeFen.ExtractAudioForm(), "mediaFiles", clips));
        // The pattern leaves the extension open. Single requires exactly one match, and the source
        // clip is outside the output folder.
        string audio = Outputs("x.*").Single();
        // With csv=p=0, ffprobe prints one codec type per stream, so "audio" alone means no video
        // stream was kept.
        Assert.Equal("audio", TestMedia.Run("ffprobe", "-v error -show_entries stream=codec_type -of csv=p=0 \"" + audio + "\""));

        // Mp3 at 默认 leaves the bitrate to the encoder.
        SymeFen.ExtractAudioForm mp3 = Open(new SymeFen.ExtractAudioForm(), "mediaFiles", clips);
        TestMedia.Field<RadioButton>(mp3, "rbMp3").Checked = true;
        TestMedia.Field<ComboBox>(mp3, "cbBitrate").Text = "默认";
        Run(mp3);
        // The mp3 run must give an mp3 codec.
        Assert.Equal("mp3", TestMedia.Run("ffprobe", "-v error -show_entries stream=codec_name -of csv=p=0 \"" + Outputs("x.mp3").Single() + "\""));

        // The source x.mp4 lies outside the output folder, so only the extracted video matches.
        Run(Open(new ExtractVideoForm(), "mediaFiles", clips));
        string video = Outputs("x.mp4").Single();
        Assert.Equal("video", TestMedia.Run("ffprobe", "-v error -show_entries stream=codec_type -of csv=p=0 \"" + video + "\""));

        // A dot in the name stays in the output's name.
        MediaFile[] dotted = Probed(media.MakeClip("y.1.mp4", 1, "160x120"));
        Run(Open(new SymeFen.ExtractAudioForm(), "mediaFiles", dotted));
        Run(Open(new ExtractVideoForm(), "mediaFiles", dotted));
        // Two matches show that both outputs kept "y.1" whole.
        Assert.Equal(2, Outputs("y.1.*").Length);
    }

    [Fact]
    public void GifOfTheAskedSize()
    {
        ExportGifForm form = Open(new ExportGifForm(), "files", Probed(media.MakeClip("g.mp4", 1, "320x240")));
        TestMedia.Field<CheckBox>(form, "cbResolution").Checked = true;
        TestMedia.Field<ComboBox>(form, "cbResoType").SelectedIndex = 0;
        TestMedia.Field<TextBox>(form, "txtWidth").Text = "160";
        TestMedia.Field<TextBox>(form, "txtHeight").Text = "120";
        Run(form);
        string gif = Outputs("g.gif").Single();
        // The width must follow the 160 typed in.
        Assert.Equal("160", TestMedia.Probe(gif, "stream=width"));
    }

    [Fact]
    public void CoverIsAnImage()
    {
        MediaFile[] clips = Probed(media.MakeClip("cv.mp4", 2, "320x240"));
        // The clips go to the constructor, so no field is set.
        CoverForm form = Open(new CoverForm(clips), null, null);
        TestMedia.Field<CheckBox>(form, "cbGetKeyFrame").Checked = false;
        // With key frames off, the cover is taken at the second set here.
        TestMedia.Field<WheelNumericUpDown>(form, "nudSeconds").WriteValue(1m);
        Run(form);
        string cover = Outputs("cv.jpg").Single();
        // The cover keeps the source's width of 320.
        Assert.Equal("320", TestMedia.Probe(cover, "stream=width"));
    }

    [Fact]
    public void PicturesBecomeVideosOfTheSetDuration()
    {
        string pictures = Path.Combine(media.Folder, "pics");
        Directory.CreateDirectory(pictures);
        // Absolute paths are given, as TestMedia.Ffmpeg runs in the program's folder. An exit code
        // of 0 means each picture was written.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i testsrc=s=320x240 -frames:v 1 \"{0}\"", Path.Combine(pictures, "p1.png"))));
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i smptebars=s=320x240 -frames:v 1 \"{0}\"", Path.Combine(pictures, "p2.png"))));
        // Set before the form is created.
        AppSettings.GetPictureVideo().Duration = 2;
        PictureVideoForm form = Open(new PictureVideoForm(), null, null);
        TestMedia.Field<TextBox>(form, "txtPictureFolder").Text = pictures;
        Run(form);
        string[] videos = Outputs("p*.mp4");
        Assert.Equal(2, videos.Length);
        Assert.All(videos, v => Assert.InRange(TestMedia.Duration(v), 1.9, 2.2));
    }

    [Fact]
    public void TrackListLinesNameThePieces()
    {
        string clip = media.MakeClip("t.mp4", 3, "160x120");
        // A text file of the clip's name sits beside it. The expected names show the "- " and the
        // brackets dropped from the titles.
        File.WriteAllText(Path.ChangeExtension(clip, ".txt"), "00:00 开头\n00:01 - 中间\n00:02 [结尾]\n");
        SplitForm form = Open(new SplitForm(), "mediaFiles", new[] { clip });
        TestMedia.Field<WheelNumericUpDown>(form, "nudSpace").WriteValue(0m);
        TestMedia.Field<RadioButton>(form, "rbByTime").Checked = true;
        Run(form);
        // Both sides are in the same sorted order.
        Assert.Equal(new[] { "中间.mp4", "开头.mp4", "结尾.mp4" }, Outputs("*.mp4").Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void ScenesShorterThanMinSceneAreMerged()
    {
        string clip = Path.Combine(media.Folder, "scenes.mp4");
        // Red for 1 s, blue for 1 s and green for 2 s make a 4 s clip with cuts at 1 s and 2 s.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=160x120:d=1 -f lavfi -i color=c=blue:s=160x120:d=1 -f lavfi -i color=c=green:s=160x120:d=2 " +
            "-filter_complex \"[0:v][1:v][2:v]concat=n=3:v=1[v]\" -map \"[v]\" -pix_fmt yuv420p \"{0}\"", clip)));
        // At 0.5 s all three scenes stay. At 1.5 s the 1 s scenes must merge, leaving two.
        foreach (decimal minScene in new[] { 0.5m, 1.5m })
        {
            SplitForm form = Open(new SplitForm(), "mediaFiles", new[] { clip });
            TestMedia.Field<RadioButton>(form, "rbByScene").Checked = true;
            TestMedia.Field<WheelNumericUpDown>(form, "nudMinScene").WriteValue(minScene);
            Run(form);
        }
        // Sorted, the first folder is expected to hold the 0.5 run and the second the 1.5 run.
        string[] folders = Directory.GetDirectories(output).OrderBy(f => f).ToArray();
        Assert.Equal(3, Directory.GetFiles(folders[0]).Length);
        Assert.Equal(2, Directory.GetFiles(folders[1]).Length);
    }

    [Fact]
    public void ExistingOutputGetsANumberedName()
    {
        MediaFile[] clips = Probed(media.MakeClip("dup.mp4", 1, "160x120"));
        Run(Open(new ExtractVideoForm(), "mediaFiles", clips));
        Run(Open(new ExtractVideoForm(), "mediaFiles", clips));
        // The second run to the same name gets " (1)" added.
        Assert.Equal(new[] { "dup (1).mp4", "dup.mp4" }, Outputs("dup*.mp4").Select(Path.GetFileName));
    }

    [Fact]
    public void AFileThatIsNoVideoFails()
    {
        string bad = Path.Combine(media.Folder, "bad.mp4");
        File.WriteAllText(bad, "not a video");
        // The file is not probed first, as its content is not a video.
        string state = Run(Open(new ExtractVideoForm(), "mediaFiles", new[] { new MediaFile(bad) }));
        Assert.StartsWith("处理失败", state);
    }

    [Fact]
    public void StoppedRunDeletesItsUnfinishedOutput()
    {
        // A 20 s clip at 640x480 keeps the run going long enough to stop it midway.
        string clip = media.MakeClip("long.mp4", 20, "640x480");
        string piece = Path.Combine(output, "piece.mp4");
        TaskState last = TaskState.Idle;
        // The callback keeps only the latest state for the waits below.
        AudioExtractor extractor = new AudioExtractor(clip, piece, 0, 20, (state, data) => last = state, true);
        extractor.Start();
        // Stopping after progress starts means some output may already exist.
        Assert.True(TestMedia.WaitUntil(() => last == TaskState.Progressing));
        extractor.Stop(true);
        Assert.True(TestMedia.WaitUntil(() => last == TaskState.Stopped));
        // The unfinished file must be gone within 5 seconds.
        Assert.True(TestMedia.WaitUntil(() => !File.Exists(piece), 5));
    }

    [Fact]
    public void PastTheTrialLimitSplitPiecesCarryTheProductName()
    {
        string clip = Path.Combine(media.Folder, "gray.mp4");
        // A plain grey frame, so any mark shows against it.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=gray:s=320x240:d=2 -pix_fmt yuv420p \"{0}\"", clip)));
        // Setting the count to the limit puts the run past the trial.
        AppSettings.WriteValue("License", "Processed", LicenseManager.GetVideoLimit().ToString());
        SplitForm form = Open(new SplitForm(), "mediaFiles", new[] { clip });
        TestMedia.Field<RadioButton>(form, "rbByCount").Checked = true;
        TestMedia.Field<WheelNumericUpDown>(form, "nudCount").WriteValue(2m);
        TestMedia.Field<CheckBox>(form, "cbLossless").Checked = true;
        Run(form);
        string image = Path.Combine(media.Folder, "piece.png");
        // The first frame of the first piece is saved as a picture.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -frames:v 1 \"{1}\"", Outputs("*.mp4")[0], image)));
        using (System.Drawing.Bitmap frame = new System.Drawing.Bitmap(image))
        {
            int marked = 0;
            // Samples every other pixel in x 200–318 and y 200–238: 60 columns by 20 rows, or 1200
            // points. Each is compared with the brightness at (10, 10).
            for (int x = 200; x < 320; x += 2)
            {
                for (int y = 200; y < 240; y += 2)
                {
                    marked += Math.Abs(frame.GetPixel(x, y).GetBrightness() - frame.GetPixel(10, 10).GetBrightness()) > 0.15 ? 1 : 0;
                }
            }
            // More than 60 of the 1200 samples must differ by over 0.15. The count is shown if the
            // assert fails.
            Assert.True(marked > 60, marked.ToString());
        }
    }
}
