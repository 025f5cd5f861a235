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
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i testsrc=d=1:s=160x120:r=25 -f lavfi -i smptebars=d=1:s=160x120:r=25 -f lavfi -i rgbtestsrc=d=1:s=160x120:r=25 -f lavfi -i sine=d=3 -filter_complex \"[0][1][2]concat=n=3[v]\" -map \"[v]\" -map 3:a -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{0}\"", path)));
        return path;
    }

    /// <summary>
    /// Shows the window as its entry point does (the media in its field), starts it and waits until it is done.
    /// </summary>
    private string RunForm(BaseForm form, string field, string clip)
    {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        form.GetType().GetField(field, flags).SetValue(form, new MediaFile[] { TestMedia.Probed(clip) });
        form.Show();
        form.GetType().GetMethod("btnStart_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
        Assert.True(TestMedia.WaitUntil(() => TestMedia.Field<Button>(form, "btnCancel").Tag.Equals(1), 120));
        form.Close();
        return Directory.GetFiles(output, "*.mp4").Single();
    }

    [Fact]
    public void RemoveSilenceCutsTheSilentMiddle()
    {
        string clip = Path.Combine(media.Folder, "silence.mp4");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i testsrc=d=3:s=160x120:r=25 -f lavfi -i \"aevalsrc='sin(440*2*PI*t)*not(between(t,1,2))':d=3\" -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{0}\"", clip)));
        AppSettings.GetDefaultSilence().Length = 0.5;
        AppSettings.GetDefaultSilence().Fade = 0;
        string result = RunForm(new RemoveSilenceForm(), "mediaItems", clip);
        Assert.InRange(TestMedia.Duration(result), 1.5, 2.6);
    }

    [Fact]
    public void FillFrameKeepsTheDuration()
    {
        string clip = media.MakeClip("fill.mp4");
        string picture = Path.Combine(media.Folder, "picture.png");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=64x48 -frames:v 1 \"{0}\"", picture)));
        AppSettings.GetFillFrame().Type = SymeFen.ResourceType.File;
        AppSettings.GetFillFrame().FileName = picture;
        string result = RunForm(new FillFrameForm(), "mediaFiles", clip);
        Assert.InRange(TestMedia.Duration(result), 1.9, 2.2);
    }

    [Fact]
    public void FlipConcatKeepsTheDurationAndTheAudio()
    {
        string clip = MakeScenes();
        AppSettings.GetFlipConcat().MinScene = 0.5;
        string result = RunForm(new FlipConcatForm(), "mediaFiles", clip);
        Assert.InRange(TestMedia.Duration(result), 2.8, 3.3);
        Assert.Contains("audio", TestMedia.Run("ffprobe", string.Format("-v error -show_entries stream=codec_type -of csv=p=0 \"{0}\"", result)));
    }

    [Fact]
    public void TransConcatOverlapsTheScenes()
    {
        string clip = MakeScenes();
        AppSettings.GetTransConcat().MinLength = 0.5;
        AppSettings.GetTransConcat().TransDuration = 0.5;
        AppSettings.GetTransConcat().TransValue = "溶解,向左擦除,";
        string result = RunForm(new TransConcatForm(), "mediaFiles", clip);
        Assert.InRange(TestMedia.Duration(result), 1.5, 2.7);
    }

    [Fact]
    public void GuideBarKeepsTheSizeAndDuration()
    {
        string clip = media.MakeClip("bar.mp4", 2, "320x240");
        string result = RunForm(new GuideBarForm(), "mediaFiles", clip);
        Assert.Equal("320\n240", TestMedia.Probe(result, "stream=width,height").Replace("\r", ""));
        Assert.InRange(TestMedia.Duration(result), 1.9, 2.2);
    }
}
