using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SymeFen;
using Xunit;

public class ParametersTests
{
    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    private static void Click(object owner, string handler)
    {
        owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void ParameterFileBringsBackThePanelsChoices()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            form.Show();
            Parameters panel = Field<Parameters>(form, "parameters");
            Click(panel, "lblReset_Click");
            Field<CheckBox>(panel, "cbCrop").Checked = true;
            Field<TextBox>(panel, "txtCropTop").Text = "12";
            Field<ComboBox>(panel, "cbWMKind").SelectedIndex = 2;
            Field<TextBox>(panel, "txtX2").Text = "33";
            Field<CheckBox>(panel, "cbSpeed").Checked = true;
            Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1.5m);
            Field<CheckBox>(panel, "cbText2").Checked = true;
            Field<TextBox>(panel, "txtText2").Text = "第二行 text";
            Field<RadioButton>(panel, "rbSolidBitrate").Checked = true;
            Field<ComboBox>(panel, "cbSolidBitrate").Text = "1500";
            Field<ComboBox>(panel, "cbResoType").SelectedIndex = 4;
            Field<RadioButton>(panel, "rbCustom").Checked = true;
            string file = Path.Combine(media.Folder, "params.ini");
            panel.SaveParameterFile(file);

            AppSettings.SetIniFile(new IniFile(Path.Combine(media.Folder, "fresh.ini")));
            Click(panel, "lblReset_Click");
            Assert.False(Field<CheckBox>(panel, "cbCrop").Checked);
            panel.LoadParameterFile(Path.Combine(media.Folder, "missing.ini"));
            Assert.False(Field<CheckBox>(panel, "cbCrop").Checked);

            panel.LoadParameterFile(file);
            Assert.True(Field<CheckBox>(panel, "cbCrop").Checked);
            Assert.Equal("12", Field<TextBox>(panel, "txtCropTop").Text);
            Assert.Equal(2, Field<ComboBox>(panel, "cbWMKind").SelectedIndex);
            Assert.Equal("33", Field<TextBox>(panel, "txtX2").Text);
            Assert.True(Field<TextBox>(panel, "txtX2").Enabled);
            Assert.True(Field<CheckBox>(panel, "cbSpeed").Checked);
            Assert.Equal(1.5m, Field<WheelNumericUpDown>(panel, "nudSpeedE").ReadValue());
            Assert.Equal("第二行 text", Field<TextBox>(panel, "txtText2").Text);
            Assert.True(Field<RadioButton>(panel, "rbSolidBitrate").Checked);
            Assert.Equal("1500", Field<ComboBox>(panel, "cbSolidBitrate").Text);
            Assert.Equal(4, Field<ComboBox>(panel, "cbResoType").SelectedIndex);
            Assert.True(Field<RadioButton>(panel, "rbCustom").Checked);
            Assert.Equal(TrimType.OpenEnd, AppSettings.GetTrim().Type);
        }
    }

    [Fact]
    public void NothingToDoUntilAnOptionChangesTheVideo()
    {
        using (TestMedia media = new TestMedia())
        using (MainForm form = new MainForm())
        {
            form.Show();
            Parameters panel = Field<Parameters>(form, "parameters");
            Click(panel, "lblReset_Click");
            Assert.True(panel.HasNoActiveOptions());
            // Speed at 1 to 1 changes nothing; a factor other than 1 does.
            Field<CheckBox>(panel, "cbSpeed").Checked = true;
            Field<WheelNumericUpDown>(panel, "nudSpeedS").WriteValue(1m);
            Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1m);
            Assert.True(panel.HasNoActiveOptions());
            Field<WheelNumericUpDown>(panel, "nudSpeedE").WriteValue(1.2m);
            Assert.False(panel.HasNoActiveOptions());
            Field<CheckBox>(panel, "cbSpeed").Checked = false;
            // An empty text in text mode does nothing; in file-name mode the name is the text.
            Field<CheckBox>(panel, "cbText1").Checked = true;
            Assert.True(panel.HasNoActiveOptions());
            AppSettings.GetText1().Mode = TextMode.Title;
            Assert.False(panel.HasNoActiveOptions());
            AppSettings.GetText1().Mode = TextMode.Text;
            Field<CheckBox>(panel, "cbText1").Checked = false;
            // A watermark file that does not exist is no work.
            Field<CheckBox>(panel, "cbWatermark").Checked = true;
            Field<TextBox>(panel, "txtWatermark").Text = Path.Combine(media.Folder, "none.png");
            Assert.True(panel.HasNoActiveOptions());
        }
    }
}
