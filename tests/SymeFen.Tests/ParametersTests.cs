/*
 * Tests the Parameters panel and the style dialogs through their private members: TestMedia.Field
 * reads a control by field name, and Click calls a private click handler by name with a null
 * sender and empty event arguments. The facts reset the panel first, set controls, then save and
 * reload a parameter file, press reset buttons, or ask HasNoActiveOptions whether any setting
 * would change a video.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SymeFen;
using Xunit;

public class ParametersTests
{
    private static void Click(object owner, string handler)
    {
        // A renamed handler makes GetMethod return null and the call throw, failing the fact.
        owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void ParameterFileBringsBackThePanelsChoices()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            form.Show();
            Parameters panel = TestMedia.Field<Parameters>(form, "parameters");
            // Resetting first keeps choices from earlier facts out of the saved file.
            Click(panel, "lblReset_Click");
            TestMedia.Field<CheckBox>(panel, "cbCrop").Checked = true;
            TestMedia.Field<TextBox>(panel, "txtCropTop").Text = "12";
            // Index 2 of the kind list is the one that enables the second-area boxes such as
            // txtX2, as the check after loading shows.
            TestMedia.Field<ComboBox>(panel, "cbWMKind").SelectedIndex = 2;
            TestMedia.Field<TextBox>(panel, "txtX2").Text = "33";
            TestMedia.Field<CheckBox>(panel, "cbSpeed").Checked = true;
            TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1.5m);
            TestMedia.Field<CheckBox>(panel, "cbText2").Checked = true;
            TestMedia.Field<TextBox>(panel, "txtText2").Text = "第二行 text";
            TestMedia.Field<RadioButton>(panel, "rbSolidBitrate").Checked = true;
            TestMedia.Field<ComboBox>(panel, "cbSolidBitrate").Text = "1500";
            TestMedia.Field<ComboBox>(panel, "cbResoType").SelectedIndex = 4;
            TestMedia.Field<RadioButton>(panel, "rbCustom").Checked = true;
            string file = Path.Combine(media.Folder, "params.ini");
            // Seeds the trial counter in the program's settings before the parameter file is
            // saved.
            AppSettings.WriteValue("License", "Processed", "8");
            panel.SaveParameterFile(file);

            // The program stays on its own settings file, with the trial count.
            LicenseManager.UpdateUsage();
            // UpdateUsage raising 8 to 9 shows the counter still reads the program's settings, and
            // the parameter file did not pick up the key.
            Assert.Equal(9, LicenseManager.GetProcessedVideoCount());
            Assert.DoesNotContain("Processed", File.ReadAllText(file));
            Click(panel, "lblReset_Click");
            Assert.False(TestMedia.Field<CheckBox>(panel, "cbCrop").Checked);
            // Loading a file that does not exist leaves the reset values in place.
            panel.LoadParameterFile(Path.Combine(media.Folder, "missing.ini"));
            Assert.False(TestMedia.Field<CheckBox>(panel, "cbCrop").Checked);

            // Each control set before saving must come back, including the enabled state that
            // depends on the kind list and the non-ASCII text.
            panel.LoadParameterFile(file);
            Assert.True(TestMedia.Field<CheckBox>(panel, "cbCrop").Checked);
            Assert.Equal("12", TestMedia.Field<TextBox>(panel, "txtCropTop").Text);
            Assert.Equal(2, TestMedia.Field<ComboBox>(panel, "cbWMKind").SelectedIndex);
            Assert.Equal("33", TestMedia.Field<TextBox>(panel, "txtX2").Text);
            Assert.True(TestMedia.Field<TextBox>(panel, "txtX2").Enabled);
            Assert.True(TestMedia.Field<CheckBox>(panel, "cbSpeed").Checked);
            Assert.Equal(1.5m, TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedE").ReadValue());
            Assert.Equal("第二行 text", TestMedia.Field<TextBox>(panel, "txtText2").Text);
            Assert.True(TestMedia.Field<RadioButton>(panel, "rbSolidBitrate").Checked);
            Assert.Equal("1500", TestMedia.Field<ComboBox>(panel, "cbSolidBitrate").Text);
            Assert.Equal(4, TestMedia.Field<ComboBox>(panel, "cbResoType").SelectedIndex);
            Assert.True(TestMedia.Field<RadioButton>(panel, "rbCustom").Checked);
            Assert.Equal(TrimType.OpenEnd, AppSettings.GetTrim().Type);
        }
    }

    [Fact]
    public void SubtitleStyleOpensOnFreshSettings()
    {
        using (TestMedia media = new TestMedia())
        using (SubtitleStyleFrom form = new SubtitleStyleFrom())
        {
            // InitData restores the subtitle defaults, whose fore colour is black.
            AppSettings.GetSubtitleConfig().InitData();
            form.Show();
            // Comparing ARGB values lets a named and an unnamed black match.
            Assert.Equal(Color.Black.ToArgb(), TestMedia.Field<ColorComboBox>(form, "cbForeColor").GetSelectedColor().ToArgb());
        }
    }

    [Fact]
    public void StyleResetsBringBackTheDefaults()
    {
        using (TestMedia media = new TestMedia())
        using (CoverStyleForm cover = new CoverStyleForm())
        using (FrameStyleForm frame = new FrameStyleForm())
        {
            // Gives the form a fresh Cover in its private field before it is shown.
            cover.GetType().GetField("cover", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cover, new Cover());
            cover.Show();
            Click(cover, "btnReset_Click");
            // The reset picks named colours, so comparing names works here.
            Assert.Equal("White", TestMedia.Field<ColorComboBox>(cover, "cbForeColor").GetSelectedColor().Name);
            Assert.Equal("Black", TestMedia.Field<ColorComboBox>(cover, "cbBorderColor").GetSelectedColor().Name);

            // An alpha range below the reset's start of 0.1.
            frame.Show();
            TestMedia.Field<WheelNumericUpDown>(frame, "nudAlphaS").WriteValue(0.02M);
            TestMedia.Field<WheelNumericUpDown>(frame, "nudAlphaE").WriteValue(0.05M);
            Click(frame, "btnReset_Click");
            // Both ends return to the defaults, 0.1 and 1, even though the start had been below
            // the lower end.
            Assert.Equal(0.1M, TestMedia.Field<WheelNumericUpDown>(frame, "nudAlphaS").ReadValue());
            Assert.Equal(1M, TestMedia.Field<WheelNumericUpDown>(frame, "nudAlphaE").ReadValue());
        }
    }

    [Fact]
    public void NothingToDoUntilAnOptionChangesTheVideo()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            form.Show();
            Parameters panel = TestMedia.Field<Parameters>(form, "parameters");
            Click(panel, "lblReset_Click");
            // A freshly reset panel changes nothing.
            Assert.True(panel.HasNoActiveOptions());
            // Speed at 1 to 1 changes nothing; a factor other than 1 does.
            TestMedia.Field<CheckBox>(panel, "cbSpeed").Checked = true;
            TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedS").WriteValue(1m);
            TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1m);
            Assert.True(panel.HasNoActiveOptions());
            // Raising the upper end to 1.2 makes the speed range active.
            TestMedia.Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1.2m);
            Assert.False(panel.HasNoActiveOptions());
            // Unchecking speed lets the following checks see only the text option.
            TestMedia.Field<CheckBox>(panel, "cbSpeed").Checked = false;
            // An empty text in text mode does nothing; in file-name mode the name is the text.
            TestMedia.Field<CheckBox>(panel, "cbText1").Checked = true;
            Assert.True(panel.HasNoActiveOptions());
            AppSettings.GetText1().Mode = TextMode.Title;
            Assert.False(panel.HasNoActiveOptions());
            // Puts the mode back and unchecks the text so it does not affect the watermark check.
            AppSettings.GetText1().Mode = TextMode.Text;
            TestMedia.Field<CheckBox>(panel, "cbText1").Checked = false;
            // A watermark file that does not exist is no work.
            TestMedia.Field<CheckBox>(panel, "cbWatermark").Checked = true;
            TestMedia.Field<TextBox>(panel, "txtWatermark").Text = Path.Combine(media.Folder, "none.png");
            Assert.True(panel.HasNoActiveOptions());
        }
    }
}
