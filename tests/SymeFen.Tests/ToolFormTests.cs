/*
 * Runs each tool window's job end to end on generated clips. The constructor points the output
 * folder at "out" inside the media folder and turns off numbering and separate folders; xunit
 * builds a new instance for each fact, so each fact gets its own media and output folder, and
 * Dispose releases the media. RunForm puts probed clips into the window's private field, invokes
 * its Start handler, waits until the cancel button's Tag equals 1, and returns the one mp4
 * written. Brightness, Duration and ffprobe then measure that file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The tool windows' jobs through each window's own Start, on generated clips.
/// </summary>
public class ToolFormTests : IDisposable
{
    private readonly TestMedia media = new TestMedia();
    private readonly string output;

    public ToolFormTests()
    {
        output = Path.Combine(media.Folder, "out");
        AppSettings.SetOutputFolder(output);
        AppSettings.SetAddNumberIndex(false);
        AppSettings.SetSeparateFolder(false);
    }

    public void Dispose()
    {
        media.Dispose();
    }

    /// <summary>
    /// Three scenes (testsrc, smptebars, rgbtestsrc), one second each, with a sine audio track.
    /// </summary>
    private string MakeScenes()
    {
        string path = Path.Combine(media.Folder, "scenes.mp4");
        // The three 1 s scenes at 25 fps make frames 0–24, 25–49 and 50–74; -shortest ends the
        // file with the shorter of the 3 s video and 3 s sine.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i testsrc=d=1:s=160x120:r=25 -f lavfi -i smptebars=d=1:s=160x120:r=25 -f lavfi -i rgbtestsrc=d=1:s=160x120:r=25 -f lavfi -i sine=d=3 -filter_complex \"[0][1][2]concat=n=3[v]\" -map \"[v]\" -map 3:a -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{0}\"", path)));
        return path;
    }

    /// <summary>
    /// Shows the window as its entry point does (the media in its field), starts it and waits until it is done.
    /// </summary>
    private string RunForm(BaseForm form, string field, params string[] clips)
    {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        // Probes every clip into the array the window reads from the named field.
        form.GetType().GetField(field, flags).SetValue(form, Array.ConvertAll(clips, TestMedia.Probed));
        form.Show();
        form.GetType().GetMethod("btnStart_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
        // A Tag of 1 on the cancel button is the signal this helper treats as the job's end; the
        // second argument sets how long WaitUntil keeps waiting.
        Assert.True(TestMedia.WaitUntil(() => TestMedia.Field<Button>(form, "btnCancel").Tag.Equals(1), 120));
        form.Close();
        // Single throws unless exactly one mp4 is in the output folder, so a fact that runs twice
        // deletes the first result.
        return Directory.GetFiles(output, "*.mp4").Single();
    }

    /// <summary>
    /// The mean brightness of one frame (by number) within the crop area (ffmpeg crop arguments).
    /// </summary>
    private static double Brightness(string video, int frame, string crop)
    {
        // select picks frame n counted from 0, crop takes width:height:x:y, and signalstats' YAVG
        // is the mean luma, about 0–255 here; the value after the last '=' is read.
        string stats = TestMedia.Run("ffmpeg", string.Format("-v error -i \"{0}\" -vf \"select=eq(n\\,{1}),crop={2},signalstats,metadata=print:key=lavfi.signalstats.YAVG:file=-\" -f null -", video, frame, crop));
        return double.Parse(stats.Substring(stats.LastIndexOf('=') + 1), System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void RemoveSilenceCutsTheSilentMiddle()
    {
        string clip = Path.Combine(media.Folder, "silence.mp4");
        // The tone is muted between 1 s and 2 s of the 3 s clip, leaving about 1 s of silence in
        // the middle.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i testsrc=d=3:s=160x120:r=25 -f lavfi -i \"aevalsrc='sin(440*2*PI*t)*not(between(t,1,2))':d=3\" -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{0}\"", clip)));
        AppSettings.GetDefaultSilence().Length = 0.5;
        AppSettings.GetDefaultSilence().Fade = 0;
        string result = RunForm(new RemoveSilenceForm(), "mediaItems", clip);
        // Cutting roughly the silent second from 3 s leaves about 2 s, allowed from 1.5 to 2.6.
        Assert.InRange(TestMedia.Duration(result), 1.5, 2.6);

        // An audio file: ffmpeg logs no frame count.
        string audio = Path.Combine(media.Folder, "silence.m4a");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -vn -c:a copy \"{1}\"", clip, audio)));
        // Clears the first result so that Single finds only the next one.
        File.Delete(result);
        result = RunForm(new RemoveSilenceForm(), "mediaItems", audio);
        Assert.InRange(TestMedia.Duration(result), 1.5, 2.6);
    }

    [Fact]
    public void FillFrameShowsThePictureEveryIntervalFrames()
    {
        string clip = Path.Combine(media.Folder, "fill.mp4");
        // A 2 s black clip at 25 fps has 50 frames, 0–49.
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=black:s=160x120:d=2:r=25 -pix_fmt yuv420p \"{0}\"", clip)));
        string picture = Path.Combine(media.Folder, "picture.png");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=white:s=64x48 -frames:v 1 \"{0}\"", picture)));
        AppSettings.GetFillFrame().Type = SymeFen.ResourceType.File;
        AppSettings.GetFillFrame().FileName = picture;
        AppSettings.GetFillFrame().Interval = 10;
        AppSettings.GetFillFrame().Duration = 2;
        AppSettings.GetFillFrame().Alpha = 1;
        string result = RunForm(new FillFrameForm(), "mediaFiles", clip);
        Assert.InRange(TestMedia.Duration(result), 1.9, 2.2);
        // A white picture over black gives a mean luma above 200 where it shows and below 40 where
        // it does not; frame 21 must show it and frame 25 must not.
        Assert.True(Brightness(result, 21, "iw:ih:0:0") > 200);
        Assert.True(Brightness(result, 25, "iw:ih:0:0") < 40);
    }

    [Fact]
    public void FlipConcatMirrorsThePiecesAndKeepsTheDurationAndTheAudio()
    {
        string clip = MakeScenes();
        AppSettings.GetFlipConcat().MinScene = 0.5;
        AppSettings.GetFlipConcat().FlipKind = SymeFen.FlipKind.All;
        // With random order off the pieces keep their order, so frame 37 still falls in the second
        // scene.
        AppSettings.GetFlipConcat().RandomConcat = false;
        string result = RunForm(new FlipConcatForm(), "mediaFiles", clip);
        Assert.InRange(TestMedia.Duration(result), 2.8, 3.3);
        Assert.Contains("audio", TestMedia.Run("ffprobe", string.Format("-v error -show_entries stream=codec_type -of csv=p=0 \"{0}\"", result)));
        // smptebars (the second second) is bright on its left, dark on its right.
        Assert.InRange(Brightness(result, 37, "iw/8:ih/2:0:0"), 0, Brightness(clip, 37, "iw/8:ih/2:0:0") - 60);
        // It must also be within 20 of the source's rightmost eighth, which mirroring moved to the
        // left.
        Assert.InRange(Brightness(result, 37, "iw/8:ih/2:0:0"), Brightness(clip, 37, "iw/8:ih/2:iw*7/8:0") - 20, Brightness(clip, 37, "iw/8:ih/2:iw*7/8:0") + 20);
    }

    [Fact]
    public void TransConcatMergesShortScenesAndSkipsASingleSceneFile()
    {
        string single = Path.Combine(media.Folder, "single.mp4");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=blue:s=160x120:d=2:r=25 -pix_fmt yuv420p \"{0}\"", single)));
        AppSettings.GetTransConcat().MinLength = 1.5;
        AppSettings.GetTransConcat().TransDuration = 0.5;
        AppSettings.GetTransConcat().TransValue = "溶解,";
        // Scenes of 1 s each: the first two merge (1.5 s minimum), the last stays; one 0.5 s transition joins them.
        string result = RunForm(new TransConcatForm(), "mediaFiles", single, MakeScenes());
        Assert.StartsWith("scenes", Path.GetFileName(result));
        // The merged 2 s plus the last 1 s, less the 0.5 s transition, gives 2.5 s.
        Assert.InRange(TestMedia.Duration(result), 2.35, 2.65);
    }

    [Fact]
    public void GuideBarGrowsAndMarksTheChaptersBeforeTheEnd()
    {
        string clip = Path.Combine(media.Folder, "bar.mp4");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=black:s=320x240:d=2:r=25 -pix_fmt yuv420p \"{0}\"", clip)));
        // The second title holds a quote, a colon and a comma.
        File.WriteAllText(Path.ChangeExtension(clip, ".txt"), "[00:00] 开头\n[00:01] It's 1:30, more\n[00:05] 超出\n");
        string filter = new SymeFen.GuideBar().Build(clip);
        Assert.Contains("text='开头'", filter);
        // The chapter at 1 s of the 2 s, 320 wide clip is marked at 320 × 1 / 2 = 160.
        Assert.Contains("drawbox=x=160:", filter);
        // A chapter at 5 s, after the clip ends, is left out.
        Assert.DoesNotContain("超出", filter);

        string result = RunForm(new GuideBarForm(), "mediaFiles", clip);
        // ffprobe writes width and height on separate lines; removing carriage returns makes the
        // comparison hold for Windows line ends.
        Assert.Equal("320\n240", TestMedia.Probe(result, "stream=width,height").Replace("\r", ""));
        Assert.InRange(TestMedia.Duration(result), 1.9, 2.2);
        // Near the end the progress part of the bar covers its right half too.
        Assert.True(Math.Abs(Brightness(result, 48, "iw/2-10:20:iw/2:ih-22") - Brightness(result, 2, "iw/2-10:20:iw/2:ih-22")) > 5);
    }
}
