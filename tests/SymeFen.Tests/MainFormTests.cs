using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// These tests share AppSettings and open windows, so the assembly runs them one at a time.
/// </summary>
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
            // The missing path is skipped, leaving one item.
            form.AddFiles(new[] { clip, Path.Combine(media.Folder, "missing.mp4") });
            EntryItem[] items = form.GetItems();
            Assert.Single(items);
            // Resolution fills in after probing, so wait for it before checking.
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
            string folder = Path.GetDirectoryName(media.MakeClip("shots/a.mp4"));
            media.MakeClip("shots/inner/b.mp4");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a video");
            AppSettings.SetLoadSubFolder(false);
            // Without sub-folders only a.mp4 is added; notes.txt is no video and is skipped.
            form.AddFolder(folder);
            Assert.Equal(new[] { "a.mp4" }, Array.ConvertAll(form.GetItems(), item => Path.GetFileName(item.GetMediaFile().GetSourcePath())));
            Assert.Equal("shots", form.GetItems()[0].GetMediaFile().GetOutputPath());

            AppSettings.SetLoadSubFolder(true);
            form.AddFolder(folder);
            // Adding the folder again gives 3 items: a.mp4 a second time, plus b.mp4 from the
            // sub-folder.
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
            form.RemoveItems(new[] { form.GetItems()[0] });
            EntryItem[] items = form.GetItems();
            // Numbers restart from 1 after removal, not kept as 2 and 3.
            Assert.Equal(new[] { "1", "2" }, Array.ConvertAll(items, item => item.Text));
            Assert.Equal("two.mp4", items[0].SubItems[1].Text);
            form.RemoveItems(items);
            Assert.Empty(form.GetItems());
        }
    }
}
