/*
 * Drives whole batch runs through MainForm on small clips generated with ffmpeg, then checks the
 * output files with ffprobe and the task states shown in the list. The constructor shows the form
 * and resets the settings panel to its defaults through its private reset handler. It also pins
 * the shared AppSettings so each test starts from the same state: two parallel tasks, no
 * overwrite, already-processed items skipped, no notifications, a processed count of zero and
 * cropping on. RunBatch adds files, waits for each to finish loading, starts the batch and waits
 * until each item has completed or failed. Outputs then lists what landed in the output folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SymeFen;
using Xunit;

/// <summary>
/// The batch job through MainForm's own Start, on generated clips.
/// </summary>
public class BatchTests : IDisposable
{
    private readonly TestMedia media = new TestMedia();
    private readonly MainForm form = new MainForm();
    private readonly Parameters panel;
    private readonly string output;

    public BatchTests()
    {
        // Shown so the form and its controls have handles before the panel fields are read and
        // changed.
        form.Show();
        panel = TestMedia.Field<Parameters>(form, "parameters");
        // The reset handler is private, so it is invoked by reflection with a null sender; it puts
        // the panel back to its defaults before each test sets its own values.
        panel.GetType().GetMethod("lblReset_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });
        output = Path.Combine(media.Folder, "out");
        TestMedia.Field<TextBox>(panel, "txtOutputFolder").Text = output;
        AppSettings.SetMaxTasks(2);
        AppSettings.SetOverwriteExisting(false);
        AppSettings.SetOpenFolder(false);
        AppSettings.SetSoundTip(false);
        AppSettings.SetTaskCompleteOperation(TaskCompleteOperation.Nothing);
        AppSettings.SetIgnoreDealed(true);
        AppSettings.SetAddNumberIndex(false);
        AppSettings.SetShowRemoveTip(false);
        // A processed count of zero makes GetProcessedVideoCount equal the number of clips a test
        // runs, and keeps the trial limit out of reach unless a test moves it.
        AppSettings.WriteValue("License", "Processed", "0");
        AppSettings.WriteValue("Options", "FissionCount", "1");
        Check("cbCrop");
    }

    public void Dispose()
    {
        // The batch is stopped before the form is disposed so no running task outlives the window.
        form.StopBatch();
        form.Dispose();
        media.Dispose();
    }

    private void Check(string name, bool value = true)
    {
        TestMedia.Field<CheckBox>(panel, name).Checked = value;
    }

    private void Set(string name, string text)
    {
        TestMedia.Field<Control>(panel, name).Text = text;
    }

    private EntryItem[] RunBatch(params string[] files)
    {
        form.AddFiles(files);
        EntryItem[] items = form.GetItems();
        // StartBatch is only called once each file has finished loading its media information; the
        // batch itself may take up to 120 seconds to finish.
        Assert.True(TestMedia.WaitUntil(() => items.All(i => i.GetMediaFile().GetIsDone())));
        form.StartBatch();
        Assert.True(TestMedia.WaitUntil(() => items.All(i => i.GetState() == TaskState.Completed || i.GetState() == TaskState.Failed), 120));
        return items;
    }

    private string[] Outputs()
    {
        // Only .mp4 files count, so frames saved as .png beside the outputs are left out; sorting
        // gives a fixed order to compare against.
        return Directory.GetFiles(output, "*.mp4", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
    }

    [Fact]
    public void TwoClipsGoThroughCropSpeedTextAndMusic()
    {
        string music = Path.Combine(media.Folder, "music.m4a");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i sine=frequency=660:duration=5 \"{0}\"", music)));
        // From 320x240, cutting 20 px top and bottom and 40 px left and right gives 240x200; at
        // speed 2 the 2-second clips last about 1 second.
        Set("txtCropTop", "20"); Set("txtCropBottom", "20"); Set("txtCropLeft", "40"); Set("txtCropRight", "40");
        Check("cbSpeed");
        TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedS").WriteValue(2m);
        TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(2m);
        Check("cbText1");
        Set("txtText1", "测试 text");
        Check("bgMusicCheck");
        Set("txtBGMusic", music);
        EntryItem[] items = RunBatch(media.MakeClip("a.mp4", 2, "320x240"), media.MakeClip("b.mp4", 2, "320x240"));
        Assert.All(items, i => Assert.Equal(TaskState.Completed, i.GetState()));
        string[] outputs = Outputs();
        Assert.Equal(new[] { "a.mp4", "b.mp4" }, outputs.Select(Path.GetFileName));
        foreach (string file in outputs)
        {
            Assert.Equal("240", TestMedia.Probe(file, "stream=width"));
            Assert.Equal("200", TestMedia.Probe(file, "stream=height"));
            Assert.InRange(TestMedia.Duration(file), 0.8, 1.3);
            Assert.Contains("audio", TestMedia.Run("ffprobe", "-v error -show_entries stream=codec_type -of csv=p=0 \"" + file + "\""));
        }
        // Both clips add to the processed count, which the constructor set to zero.
        Assert.Equal(2, LicenseManager.GetProcessedVideoCount());
    }

    [Fact]
    public void SeveralLabelledFiltersJoinIntoOneChain()
    {
        string mark = Path.Combine(media.Folder, "mark.png");
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=20x20 -frames:v 1 \"{0}\"", mark)));
        Check("cbWatermark");
        Set("txtWatermark", mark);
        Check("pipCheck");
        Check("cbSplitScreen");
        TestMedia.Field<WheelNumericUpDown>(panel, "nudSplitNumber").WriteValue(3m);
        Check("cbSSBokeh");
        Check("cbText2");
        Set("txtText2", "中");
        // The mask is set on the shared effect object and switched off after the run so it does
        // not carry into later tests.
        AppSettings.GetEffect().Mask = true;
        AppSettings.GetEffect().MaskValue = 0.05;
        EntryItem[] items = RunBatch(media.MakeClip("chain.mp4", 1, "640x360"));
        AppSettings.GetEffect().Mask = false;
        Assert.Equal(TaskState.Completed, items[0].GetState());
        // crop 2 px each side, picture-in-picture adds 20 px left and right, three screens stacked
        string file = Outputs()[0];
        // Width 640 − 4 + 40 = 676; height (360 − 4) × 3 = 1068.
        Assert.Equal("676", TestMedia.Probe(file, "stream=width"));
        Assert.Equal("1068", TestMedia.Probe(file, "stream=height"));
    }

    [Fact]
    public void TrimmedClipIsJoinedBetweenOpeningAndEnding()
    {
        // Crop is off so the trimmed clip keeps its 160 px width.
        Check("cbCrop", false);
        Check("cbTrim");
        Set("txtBeginS", "0.5");
        Set("txtEndS", "0.5");
        Check("cbOpening");
        Set("txtOpening", media.MakeClip("opening.mp4", 1, "320x240"));
        Check("cbEnding");
        Set("txtEnding", media.MakeClip("ending.mp4", 1, "160x120"));
        // The 3-second clip loses 0.5 s at each end, leaving 2 s, and the 1-second opening and
        // ending bring it to about 4 s; the output keeps the main clip's 160 px width although the
        // opening is 320 wide.
        EntryItem[] items = RunBatch(media.MakeClip("main.mp4", 3, "160x120"));
        Assert.Equal(TaskState.Completed, items[0].GetState());
        string file = Outputs()[0];
        Assert.InRange(TestMedia.Duration(file), 3.8, 4.3);
        Assert.Equal("160", TestMedia.Probe(file, "stream=width"));
    }

    [Fact]
    public void FissionCountMakesThatManyOutputsInTheClipsFolder()
    {
        // FissionCount and the fission folder are put back after the run so later tests in the
        // same process get single outputs again.
        AppSettings.WriteValue("Options", "FissionCount", "2");
        AppSettings.SetFissionFolder(true);
        RunBatch(media.MakeClip("f.mp4", 1, "160x120"));
        AppSettings.WriteValue("Options", "FissionCount", "1");
        AppSettings.SetFissionFolder(false);
        // Two outputs of one clip go into a folder named after it, one plain and one with " (1)"
        // added; the expected array follows the order Outputs sorts them in.
        Assert.Equal(new[] { Path.Combine(output, "f", "f (1).mp4"), Path.Combine(output, "f", "f.mp4") }, Outputs());
    }

    [Fact]
    public void ExistingOutputIsRenamedOrOverwritten()
    {
        Directory.CreateDirectory(output);
        string existing = Path.Combine(output, "n.mp4");
        // A text file takes the output's name, so the first run, with overwrite off, must write n
        // (1).mp4 beside it and leave its text untouched.
        File.WriteAllText(existing, "old");
        string clip = media.MakeClip("n.mp4", 1, "160x120");
        RunBatch(clip);
        Assert.Equal("old", File.ReadAllText(existing));
        Assert.True(File.Exists(Path.Combine(output, "n (1).mp4")));

        AppSettings.SetOverwriteExisting(true);
        // IgnoreDealed is turned off so the completed item runs again; with overwrite on it
        // replaces n.mp4, whose width of 156 is 160 less the default 2 px crop on each side, and
        // no n (2).mp4 appears.
        AppSettings.SetIgnoreDealed(false);
        form.StartBatch();
        Assert.True(TestMedia.WaitUntil(() => form.GetItems()[0].GetState() == TaskState.Completed, 60));
        Assert.Equal("156", TestMedia.Probe(existing, "stream=width"));
        Assert.False(File.Exists(Path.Combine(output, "n (2).mp4")));
    }

    [Fact]
    public void NoMoreThanMaxTasksRunAtOnce()
    {
        AppSettings.SetMaxTasks(1);
        int most = 0;
        form.AddFiles(new[] { media.MakeClip("m1.mp4", 1, "160x120"), media.MakeClip("m2.mp4", 1, "160x120"), media.MakeClip("m3.mp4", 1, "160x120") });
        EntryItem[] items = form.GetItems();
        Assert.True(TestMedia.WaitUntil(() => items.All(i => i.GetMediaFile().GetIsDone())));
        form.StartBatch();
        Assert.True(TestMedia.WaitUntil(() =>
        {
            // The number of items started or progressing is sampled at each poll, and most keeps
            // the highest count seen.
            most = Math.Max(most, items.Count(i => i.GetState() == TaskState.Started || i.GetState() == TaskState.Progressing));
            return items.All(i => i.GetState() == TaskState.Completed);
        }, 120));
        Assert.Equal(1, most);
    }

    [Fact]
    public void StopEndsTheRunningClipAndLeavesTheRestQueued()
    {
        AppSettings.SetMaxTasks(1);
        // The 20-second 640x480 clip is long enough to still be progressing when StopBatch is
        // called; with one task at a time the second clip waits behind it.
        form.AddFiles(new[] { media.MakeClip("s1.mp4", 20, "640x480"), media.MakeClip("s2.mp4", 1, "160x120") });
        EntryItem[] items = form.GetItems();
        Assert.True(TestMedia.WaitUntil(() => items.All(i => i.GetMediaFile().GetIsDone())));
        form.StartBatch();
        Assert.True(TestMedia.WaitUntil(() => items[0].GetState() == TaskState.Progressing));
        form.StopBatch();
        Assert.True(TestMedia.WaitUntil(() => items[0].GetState() == TaskState.Stopped));
        // A condition that never holds turns WaitUntil into a two-second pause, giving the batch
        // time to start the second clip if stopping had not halted it.
        TestMedia.WaitUntil(() => false, 2);
        Assert.Equal(TaskState.Queued, items[1].GetState());
    }

    [Fact]
    public void AFileThatIsNoVideoFailsAndTheBatchGoesOn()
    {
        string bad = Path.Combine(media.Folder, "bad.mp4");
        File.WriteAllText(bad, "not a video");
        EntryItem[] items = RunBatch(bad, media.MakeClip("good.mp4", 1, "160x120"));
        Assert.Equal(TaskState.Failed, items[0].GetState());
        // Column 3 holds the status text; being longer than the five-character prefix means a
        // reason follows it.
        Assert.StartsWith("处理失败：", items[0].SubItems[3].Text);
        Assert.True(items[0].SubItems[3].Text.Length > 5);
        Assert.Equal(TaskState.Completed, items[1].GetState());
    }

    [Fact]
    public void PastTheTrialLimitOutputsCarryTheProductName()
    {
        Check("cbCrop", false);
        // Crop is off so outputs keep the 320x240 frame that CornerDifference samples.
        Check("cbAdjust");
        AppSettings.SetMaxTasks(3);
        string[] clips = Enumerable.Range(0, 3).Select(i => Path.Combine(media.Folder, "gray" + i + ".mp4")).ToArray();
        foreach (string clip in clips)
        {
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=gray:s=320x240:d=1 -pix_fmt yuv420p \"{0}\"", clip)));
        }
        // One video short of the limit, three at once: the two started after the first are past it.
        AppSettings.WriteValue("License", "Processed", (LicenseManager.GetVideoLimit() - 1).ToString());
        RunBatch(clips);
        // Sorted, the lowest share belongs to the clip processed under the limit and is zero,
        // while the next already carries a mark in the corner; the count ends at limit − 1 + 3 =
        // limit + 2.
        double[] differences = Outputs().Select(CornerDifference).OrderBy(d => d).ToArray();
        Assert.Equal(3, differences.Length);
        Assert.Equal(0, differences[0]);
        Assert.True(differences[1] > 0.05, differences[1].ToString());
        Assert.Equal(LicenseManager.GetVideoLimit() + 2, LicenseManager.GetProcessedVideoCount());
    }

    // The share of the bottom-right corner's pixels in the processed clip's frame that are not plain gray
    private double CornerDifference(string processed)
    {
        // The first frame is written as a PNG beside the output; Outputs ignores it because it
        // only lists .mp4 files.
        string image = processed + ".png";
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -frames:v 1 \"{1}\"", processed, image)));
        double difference = 0;
        using (System.Drawing.Bitmap frame = new System.Drawing.Bitmap(image))
        {
            // The brightness at (10,10), away from the corner, is the reference gray.
            float gray = frame.GetPixel(10, 10).GetBrightness();
            // Every second pixel in x 200–318 and y 200–238 is sampled: 60 columns by 20 rows,
            // 1200 samples, which is the divisor below.
            for (int x = 200; x < 320; x += 2)
            {
                for (int y = 200; y < 240; y += 2)
                {
                    // A sample counts when its brightness differs from the reference by more than
                    // 0.15.
                    difference += Math.Abs(frame.GetPixel(x, y).GetBrightness() - gray) > 0.15 ? 1 : 0;
                }
            }
            return difference / (60 * 20);
        }
    }
}
