/*
 * Checks the ffmpeg filter strings that the option classes build by running each through ffmpeg on
 * a generated clip and measuring the output: frame size, pixel colours, duration or audio level.
 * Frame renders one filtered frame to an image; Difference compares image areas and Level reads an
 * audio window's loudness. Several options get MediaInfo from a probe of the clip, or have
 * GetBGMFile called, before Build.
 */
using System;
using System.Drawing;
using System.IO;
using SymeFen;
using Xunit;

/// <summary>
/// The filter fragments that the batch job uses, run through ffmpeg on a generated clip.
/// </summary>
public class OptionBuildTests
{
    /// <summary>
    /// Writes only the first frame that leaves the filter; a filter ffmpeg rejects gives a non-zero
    /// exit and fails the assert here.
    /// </summary>
    private static string Frame(TestMedia media, string clip, string filter, string name)
    {
        string image = Path.Combine(media.Folder, name);
        Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -vf \"{1}\" -frames:v 1 \"{2}\"", clip, filter, image)));
        return image;
    }

    [Fact]
    public void CropTakesTheMarginsOffEachEdge()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = media.MakeClip("crop.mp4", 1, "320x240");
            Crop crop = new Crop { Enabled = true, Top = 10, Bottom = 20, Left = 30, Right = 40 };
            // Removing the margins gives 320 − 30 − 40 = 250 wide and 240 − 10 − 20 = 210 high.
            string image = Frame(media, clip, crop.Build("320x240"), "crop.png");
            Assert.Equal("250x210", TestMedia.Probe(image, "stream=width") + "x" + TestMedia.Probe(image, "stream=height"));
        }
    }

    [Fact]
    public void WatermarkSitsInTheChosenCorner()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = media.MakeClip("wm.mp4", 1, "320x240");
            string mark = Path.Combine(media.Folder, "mark.png");
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=40x30 -frames:v 1 \"{0}\"", mark)));
            foreach (WatermarkPosition position in new[] { WatermarkPosition.RightBottom, WatermarkPosition.LeftTop })
            {
                // Zero offsets put the 40x30 mark flush in its corner; at RightBottom it covers x
                // 280–319, y 210–239, so (310, 230) must be red and the opposite corner (10, 10)
                // must not.
                AddWatermark watermark = new AddWatermark { Enabled = true, FileName = mark, Position = position, OffsetX = 0, OffsetY = 0 };
                watermark.MediaInfo = TestMedia.Probed(clip);
                using (Bitmap frame = new Bitmap(Frame(media, clip, watermark.Build("320x240"), position + ".png")))
                {
                    bool bottomRight = position == WatermarkPosition.RightBottom;
                    // The position name is the assert message, telling which corner failed.
                    Assert.True(IsRed(frame.GetPixel(bottomRight ? 310 : 10, bottomRight ? 230 : 10)), position.ToString());
                    Assert.False(IsRed(frame.GetPixel(bottomRight ? 10 : 310, bottomRight ? 10 : 230)), position.ToString());
                }
            }

            // A video mark, red in its first second and blue after: erasing its background keys
            // the colour that it shows at one second.
            string clip2 = media.MakeClip("wm2.mp4", 2, "320x240");
            string video = Path.Combine(media.Folder, "mark.mp4");
            // Joins a 1 s red clip and a 1 s blue clip into a 2 s mark.
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=40x30:d=1 -f lavfi -i color=c=blue:s=40x30:d=1 -filter_complex \"[0][1]concat=n=2\" -pix_fmt yuv420p \"{0}\"", video)));
            AddWatermark keyed = new AddWatermark { Enabled = true, FileName = video, Position = WatermarkPosition.LeftTop, OffsetX = 0, OffsetY = 0, EraseBG = true };
            keyed.MediaInfo = TestMedia.Probed(clip2);
            // select=gte(t,1.5) drops frames before 1.5 s, so the frame written is the first one
            // at or after 1.5 s, when the mark shows blue; the backslash keeps ffmpeg from
            // splitting the select expression at its comma.
            using (Bitmap frame = new Bitmap(Frame(media, clip2, keyed.Build("320x240") + ",select=gte(t\\,1.5)", "keyed.png")))
            {
                Color corner = frame.GetPixel(10, 10);
                // Blue was the keyed colour, so the corner must not show it.
                Assert.False(corner.B > 200 && corner.R < 60 && corner.G < 60, corner.ToString());
            }
            // A mark of one second is sampled at its start.
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=red:s=40x30:d=1 -pix_fmt yuv420p \"{0}\"", video)));
            using (Bitmap frame = new Bitmap(Frame(media, clip2, keyed.Build("320x240") + ",select=gte(t\\,1.5)", "short.png")))
            {
                // The red that the keyed mark shows must not appear in the corner.
                Assert.False(IsRed(frame.GetPixel(10, 10)));
            }
        }
    }

    private static bool IsRed(Color color)
    {
        // Loose thresholds leave room for colour shifts from yuv420p encoding.
        return color.R > 200 && color.G < 60 && color.B < 60;
    }

    [Fact]
    public void SpeedChangesTheDuration()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = media.MakeClip("speed.mp4", 2, "160x120");
            // A range from 2.0 to 2.0 fixes the factor at 2, so the 2 s clip should come out near
            // 1 s.
            Speed speed = new Speed { Enabled = true, Range = new SymeFen.Range(2.0, 2.0) };
            string output = Path.Combine(media.Folder, "fast.mp4");
            // -an drops the audio, leaving the video filter alone to set the duration.
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -vf \"{1}\" -an \"{2}\"", clip, speed.Build(), output)));
            // ffprobe prints a dot decimal, so the parse uses the invariant culture.
            Assert.InRange(double.Parse(TestMedia.Probe(output, "format=duration"), System.Globalization.CultureInfo.InvariantCulture), 0.9, 1.1);
        }
    }

    [Fact]
    public void AdjustBrightensThePicture()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = Path.Combine(media.Folder, "gray.mp4");
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i color=c=gray:s=160x120:d=1 -pix_fmt yuv420p \"{0}\"", clip)));
            Adjust adjust = new Adjust { Enabled = true, Brightness = new SymeFen.Range(0.3, 0.3) };
            // The "null" filter passes frames through unchanged, giving the baseline picture.
            using (Bitmap plain = new Bitmap(Frame(media, clip, "null", "plain.png")))
            using (Bitmap adjusted = new Bitmap(Frame(media, clip, adjust.Build(), "adjusted.png")))
            {
                // GetBrightness runs from 0 to 1; the centre pixel must rise by more than 0.15.
                Assert.True(adjusted.GetPixel(80, 60).GetBrightness() > plain.GetPixel(80, 60).GetBrightness() + 0.15);
            }
        }
    }

    [Fact]
    public void WatermarkRemovalCoversOnlyTheSetAreasWithinThePeriod()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = media.MakeClip("logo.mp4", 1, "320x240");
            Rectangle first = new Rectangle(200, 40, 60, 60), second = new Rectangle(40, 40, 60, 60);
            // Two areas with only the second one set
            RemoveWatermark remove = new RemoveWatermark { Kind = WatermarkKind.TwoArea, Area2 = second };
            using (Bitmap plain = new Bitmap(Frame(media, clip, "null", "plain.png")))
            {
                using (Bitmap cleaned = new Bitmap(Frame(media, clip, remove.Build("320x240"), "cleaned.png")))
                {
                    // A mean change above 10 per channel shows the second area was filtered.
                    Assert.True(Difference(plain, cleaned, second) > 10);
                }
                // Both areas, from second 5 on: the clip's only second keeps both
                remove.Area1 = first;
                remove.Period = true;
                remove.Start = 5;
                using (Bitmap later = new Bitmap(Frame(media, clip, remove.Build("320x240"), "later.png")))
                {
                    // Both means under 1 show the frame passed through untouched, the period
                    // starting after the clip ends.
                    Assert.True(Difference(plain, later, first) < 1);
                    Assert.True(Difference(plain, later, second) < 1);
                }
            }
        }
    }

    // The mean difference of the pixels' red, green and blue within the area
    private static double Difference(Bitmap a, Bitmap b, Rectangle area)
    {
        // Divides the summed channel differences by three values per pixel; for a 60x60 area whose
        // pixels all differ by 255 in red only, 255 × 3600 / 10800 = 85.
        double sum = 0;
        for (int x = area.Left; x < area.Right; x++)
        {
            for (int y = area.Top; y < area.Bottom; y++)
            {
                Color p = a.GetPixel(x, y), q = b.GetPixel(x, y);
                sum += Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B);
            }
        }
        return sum / (3 * area.Width * area.Height);
    }

    [Fact]
    public void LoopedMusicFadesInOnceAndOutAtTheVideosEnd()
    {
        using (TestMedia media = new TestMedia())
        {
            string clip = media.MakeClip("long.mp4", 4, "160x120");
            string music = Path.Combine(media.Folder, "music.wav");
            // A 1 s tone against a 4 s clip forces looping.
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-f lavfi -i sine=frequency=660:duration=1 \"{0}\"", music)));
            BGMusic bgm = new BGMusic { Enabled = true, Type = ResourceType.File, FileName = music, LoopPlay = true, Fade = true, FadeValue = 0.5 };
            bgm.MediaInfo = TestMedia.Probed(clip);
            bgm.GetBGMFile();
            string mixed = Path.Combine(media.Folder, "mixed.wav");
            // Input 0 is the clip and input 1 the music; Build's graph must end in the [a] label
            // that -map picks, and -t 4 cuts the mix at the clip's length.
            Assert.Equal(0, TestMedia.Ffmpeg(string.Format("-i \"{0}\" -i \"{1}\" -filter_complex \"{2}\" -map \"[a]\" -t 4 \"{3}\"", clip, music, bgm.Build(), mixed)));
            // At 1.1 s the second loop pass plays at full level, so a repeated fade-in would fail
            // this; at 3.9 s the fade-out must make it over 10 dB quieter.
            Assert.True(Level(mixed, 1.1) > Level(mixed, 3.9) + 10);
        }
    }

    // The RMS level in dB of the tenth of a second from start on
    private static double Level(string audio, double start)
    {
        // astats with reset=0 accumulates over the 0.1 s window, and ametadata prints RMS_level
        // per frame, so the last printed value covers the whole window; the invariant culture
        // writes start as "1.1" for ffmpeg.
        string stats = TestMedia.Run("ffmpeg", string.Format(System.Globalization.CultureInfo.InvariantCulture, "-v error -i \"{0}\" -af \"atrim=start={1}:duration=0.1,astats=metadata=1:reset=0,ametadata=print:key=lavfi.astats.Overall.RMS_level:file=-\" -f null -", audio, start));
        // The number after the last '=' is that last, cumulative value.
        return double.Parse(stats.Substring(stats.LastIndexOf('=') + 1), System.Globalization.CultureInfo.InvariantCulture);
    }
}
