/*
 * Drives the main window through xunit facts on clips that TestMedia makes in its folder: each
 * fact builds a MainForm, feeds it files or a folder, and checks the list items that GetItems
 * returns. The facts change static AppSettings values, so the assembly attribute runs them one
 * after another.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests
{
    [Fact]
    public void AddedClipShowsNumberNameDurationAndResolution()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            string clip = media.MakeClip("clip.mp4", 2, "320x240");
            form.Show();
            // The path that does not exist is dropped, which is why exactly one item remains.
            form.AddFiles(new[] { clip, Path.Combine(media.Folder, "missing.mp4") });
            EntryItem[] items = form.GetItems();
            Assert.Single(items);
            // The resolution column fills in after the item appears, so the fact waits for it
            // before reading any column; the clip is 2 s long, hence the duration starting
            // "00:00:02".
            Assert.True(TestMedia.WaitUntil(() => items[0].SubItems[4].Text != ""));
            Assert.Equal("1", items[0].Text);
            Assert.Equal("clip.mp4", items[0].SubItems[1].Text);
            Assert.StartsWith("00:00:02", items[0].SubItems[2].Text);
            Assert.Equal("320x240", items[0].SubItems[4].Text);
        }
    }

    [Fact]
    public void FolderAddsItsVideosWithTheFolderNameAsOutputSubFolder()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            // MakeClip creates the "shots" subfolder, so GetDirectoryName of its result is that
            // folder.
            string folder = Path.GetDirectoryName(media.MakeClip("shots/a.mp4"));
            media.MakeClip("shots/inner/b.mp4");
            // A non-video file in the folder must not become an item.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a video");
            AppSettings.SetLoadSubFolder(false);
            form.AddFolder(folder);
            Assert.Equal(new[] { "a.mp4" }, Array.ConvertAll(form.GetItems(), item => Path.GetFileName(item.GetMediaFile().GetSourcePath())));
            Assert.Equal("shots", form.GetItems()[0].GetMediaFile().GetOutputPath());

            // The count of 3 means the earlier entry stays and this pass adds two more, b.mp4 from
            // the inner folder among them.
            AppSettings.SetLoadSubFolder(true);
            form.AddFolder(folder);
            Assert.Equal(3, form.GetItems().Length);
            Assert.Contains(form.GetItems(), item => Path.GetFileName(item.GetMediaFile().GetSourcePath()) == "b.mp4");
        }
    }

    [Fact]
    public void RemovingItemsRenumbersTheRest()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            AppSettings.SetShowRemoveTip(false);
            form.AddFiles(new[] { media.MakeClip("one.mp4"), media.MakeClip("two.mp4"), media.MakeClip("three.mp4") });
            // Removing the first of three renumbers the rest from 2 and 3 to 1 and 2.
            form.RemoveItems(new[] { form.GetItems()[0] });
            EntryItem[] items = form.GetItems();
            Assert.Equal(new[] { "1", "2" }, Array.ConvertAll(items, item => item.Text));
            Assert.Equal("two.mp4", items[0].SubItems[1].Text);
            form.RemoveItems(items);
            Assert.Empty(form.GetItems());
        }
    }

    [Fact]
    public void SameNamedClipsKeepTheirOwnEmbeddedSubtitles()
    {
        using (TestMedia media = new TestMedia())
        {
            // Both clips are named clip.mp4, one per folder, so their subtitle files must not
            // collide.
            foreach (string folder in new[] { "a", "b" })
            {
                string clip = media.MakeClip(folder + "/clip.mp4", 1);
                string srt = Path.Combine(media.Folder, folder + ".srt");
                File.WriteAllText(srt, "1\n00:00:00,000 --> 00:00:01,000\nline " + folder + "\n");
                // Muxes the srt in as an ass subtitle stream of an mkv beside the clip.
                Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -i \"{1}\" -map 0 -map 1 -c:v copy -c:a copy -c:s ass \"{2}\"", clip, srt, Path.ChangeExtension(clip, ".mkv"))));
                MediaFile mediaFile = TestMedia.Probed(Path.ChangeExtension(clip, ".mkv"));
                // Subtitle extraction finishes after probing, so the fact waits for the file, then
                // checks it holds its own folder's line.
                Assert.True(TestMedia.WaitUntil(() => File.Exists(mediaFile.GetSubtitlePath())));
                Assert.Contains("line " + folder, File.ReadAllText(mediaFile.GetSubtitlePath()));
            }
        }
    }
}
