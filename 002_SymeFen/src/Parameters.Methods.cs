/*
 * The Parameters control shows the settings held in AppSettings in its controls, writes them back
 * to a chosen parameter file, and reports whether any processing option is active. LoadAllControls
 * reads each settings group in turn, writes it into the matching controls, and calls that group's
 * change handler directly so that dependent controls follow. It runs from OnLoad outside the
 * designer, and again from LoadParameterFile after AppSettings has read a new file.
 * SaveParameterFile points AppSettings at another ini file, collects the control values, saves,
 * and then restores the previous target. The apply and cancel delegate lists are changed with
 * compare-and-swap loops, so callers on different threads do not overwrite each other's additions
 * or removals.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

using SymeFen;

public partial class Parameters : UserControl
{
    #region 事件
    /// <summary>
    /// Adds a handler without a lock. It builds a new combined delegate from the value last read
    /// and stores it only if the field still holds that value; if another thread changed the field
    /// in between, the loop retries from the newer value.
    /// </summary>
    public void AddApplyHandler(MethodInvoker handler)
    {
        MethodInvoker current = applyHandler;
        MethodInvoker previous;
        do
        {
            previous = current;
            // If the list is still null, Combine returns the handler itself; if the handler is
            // null, it returns the existing list unchanged.
            MethodInvoker combined = (MethodInvoker)Delegate.Combine(previous, handler);
            // CompareExchange returns what the field held before the call, so a result equal to
            // previous means the swap took effect and the loop ends.
            current = Interlocked.CompareExchange(ref applyHandler, combined, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Same retry loop as the add methods. Delegate.Remove takes out the last occurrence of the
    /// handler, leaves the list unchanged if the handler is absent, and yields null when it removes
    /// the only entry.
    /// </summary>
    public void RemoveApplyHandler(MethodInvoker handler)
    {
        MethodInvoker current = applyHandler;
        MethodInvoker previous;
        do
        {
            previous = current;
            MethodInvoker remaining = (MethodInvoker)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref applyHandler, remaining, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Same compare-and-swap pattern as AddApplyHandler, applied to the cancel list.
    /// </summary>
    public void AddCancelHandler(MethodInvoker handler)
    {
        MethodInvoker current = cancelHandler;
        MethodInvoker previous;
        do
        {
            previous = current;
            MethodInvoker combined = (MethodInvoker)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref cancelHandler, combined, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Same pattern as RemoveApplyHandler, applied to the cancel list.
    /// </summary>
    public void RemoveCancelHandler(MethodInvoker handler)
    {
        MethodInvoker current = cancelHandler;
        MethodInvoker previous;
        do
        {
            previous = current;
            MethodInvoker remaining = (MethodInvoker)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref cancelHandler, remaining, previous);
        } while (current != previous);
    }
    #endregion

    #region 构造函数
    public Parameters()
    {
        // Must run first, because the lines below read and move controls that it creates.
        InitializeComponent();
        // 位置同名控件一致便于切换
        cbShadow.Location = bgBokehCheck.Location;
        nudShadowValue.Location = nudBokehValue.Location;
        // 初始化状态
        DisabledControls();
    }

    /// <summary>
    /// The main form is fetched at load time rather than in the constructor. Settings are displayed
    /// only after this point.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // 初始化MainForm
        hostForm = AppHost.GetMainForm();

        // 这俩同名控件大小不一致,不能一起切换,只能移动位置切换
        cbWMFill.Location = cbWMScroll.Location;

        // In the designer the tab reset and the settings load are skipped, so no AppSettings
        // values are read at design time.
        if (!DesignMode)
        {
            tcOperate.SelectedIndex = 0;
            LoadAllControls();
        }
    }
    #endregion

    #region 公共方法
    #region 输出文件夹
    // 打开输出文件夹
    public void OpenOutputFolder()
    {
        // If the folder text does not name an existing directory, nothing happens.
        if (Directory.Exists(txtOutputFolder.Text))
        {
            // The path is wrapped in quotes so that explorer receives a path with spaces as a
            // single argument.
            Process.Start("explorer", "\"" + txtOutputFolder.Text + "\"");
        }
    }
    #endregion 输出文件夹
    #endregion

    #region 加水印
    #region 生成
    // 判断是否未启用任何处理
    public bool HasNoActiveOptions()
    {
        // Returns false as soon as any option would change the output, and true only when every
        // check passes. Index 0 is the entry LoadAllControls selects for WatermarkKind.None, so
        // any other index means a removal kind is chosen.
        if (cbWMKind.SelectedIndex != 0) return false;
        // A ticked watermark counts when file mode names an existing file, or when the configured
        // WMFiles list is non-empty. The list test does not depend on the folder checkbox.
        if (cbWatermark.Checked && ((!cbWMType.Checked && File.Exists(txtWatermark.Text)) || AppSettings.GetAddWatermark().WMFiles.Length != 0)) return false;
        if (cbCrop.Checked) return false;
        if (cbTrim.Checked) return false;
        // Picture-in-picture counts whenever video mode is selected. In picture mode it needs an
        // existing file or a non-empty BGFiles list.
        if (pipCheck.Checked && (rbVideoMode.Checked || (!pipBackgroundFolderCheck.Checked && File.Exists(txtPicture.Text)) || AppSettings.GetPip().BGFiles.Length != 0)) return false;
        if (cbOpening.Checked && ((!cbOpeningType.Checked && File.Exists(txtOpening.Text)) || AppSettings.GetOpening().BEFiles.Length != 0)) return false;
        if (cbEnding.Checked && ((!cbEndingType.Checked && File.Exists(txtEnding.Text)) || AppSettings.GetEnding().BEFiles.Length != 0)) return false;
        if (cbFrame.Checked && ((!cbFrameType.Checked && File.Exists(txtFrame.Text)) || AppSettings.GetFrame().FRFiles.Length != 0)) return false;
        // Speed change counts only if either end of the range differs from 1. For example, a range
        // of 1 to 1 leaves the video unchanged and does not count.
        if (cbSpeed.Checked && (nudSpeedS.ReadValue() != 1M || nudSpeedE.ReadValue() != 1M)) return false;
        // A text slot counts if its mode is Title, where SetTextsFromFileName fills the text per
        // file, or if its box holds more than whitespace.
        if ((cbText1.Checked && (AppSettings.GetText1().Mode == TextMode.Title || !string.IsNullOrEmpty(txtText1.Text.Trim()))) ||
            (cbText2.Checked && (AppSettings.GetText2().Mode == TextMode.Title || !string.IsNullOrEmpty(txtText2.Text.Trim()))) ||
            (cbText3.Checked && (AppSettings.GetText3().Mode == TextMode.Title || !string.IsNullOrEmpty(txtText3.Text.Trim())))) return false;
        // Background music counts for an existing file in file mode, a non-empty BGMFiles list in
        // folder mode, or an original-track volume other than 1, even with no new music.
        if (bgMusicCheck.Checked && ((!cbBGMType.Checked && File.Exists(txtBGMusic.Text)) ||
            (cbBGMType.Checked && AppSettings.GetBGMusic().BGMFiles.Length != 0) ||
            nudVolume.ReadValue() != 1M)) return false;
        // From here on, ticking the box is enough; none of these options checks its values.
        if (cbAdjust.Checked) return false;
        if (cbSplitScreen.Checked) return false;
        if (cbResolution.Checked) return false;
        if (cbRotateFlip.Checked) return false;
        if (cbFps.Checked) return false;
        if (cbZoom.Checked) return false;
        if (cbRemoveFrame.Checked) return false;
        if (cbBitrate.Checked) return false;
        // Downloader settings that are not empty count even though no checkbox is tied to them.
        if (!AppSettings.GetDownloader().IsEmpty) return false;
        return true;
    }
    #endregion

    #region 去水印
    // 显示参数
    public void LoadWatermark(bool onlyArea1 = false)
    {
        RemoveWatermark removeWatermark = AppSettings.GetRemoveWatermark();
        txtWidth1.Text = removeWatermark.Area1.Width.ToString();
        txtHeight1.Text = removeWatermark.Area1.Height.ToString();
        txtX1.Text = removeWatermark.Area1.X.ToString();
        txtY1.Text = removeWatermark.Area1.Y.ToString();
        // With onlyArea1 set, the second area is refreshed only when the kind is TwoArea;
        // otherwise its boxes keep their current text.
        if (!onlyArea1 || removeWatermark.Kind == WatermarkKind.TwoArea)
        {
            txtWidth2.Text = removeWatermark.Area2.Width.ToString();
            txtHeight2.Text = removeWatermark.Area2.Height.ToString();
            txtX2.Text = removeWatermark.Area2.X.ToString();
            txtY2.Text = removeWatermark.Area2.Y.ToString();
        }
    }
    #endregion

    #region 去边框
    // 显示边框参数
    public void LoadCrop()
    {
        Crop crop = AppSettings.GetCrop();
        txtCropTop.Text = crop.Top.ToString();
        txtCropBottom.Text = crop.Bottom.ToString();
        txtCropLeft.Text = crop.Left.ToString();
        txtCropRight.Text = crop.Right.ToString();
    }
    #endregion

    #region 添加文字
    // 将文件名作为文字1,多执行同类函数可以加多行文字
    public void SetTextsFromFileName(string s)
    {
        // Each of the three slots is checked on its own, and only slots in Title mode are
        // overwritten. For example, "D:\v\clip.mp4" gives "clip", while slots in other modes keep
        // their text.
        if (AppSettings.GetText1().Mode == TextMode.Title)
        {
            txtText1.Text = Path.GetFileNameWithoutExtension(s);
        }
        if (AppSettings.GetText2().Mode == TextMode.Title)
        {
            txtText2.Text = Path.GetFileNameWithoutExtension(s);
        }
        if (AppSettings.GetText3().Mode == TextMode.Title)
        {
            txtText3.Text = Path.GetFileNameWithoutExtension(s);
        }
    }
    #endregion

    #region 加载多种参数
    // 加载参数配置文件
    public void LoadParameterFile(string fileName)
    {
        // The order matters: AppSettings first reads the file, then the controls show the new
        // values, and only then is ApplyParameters called.
        AppSettings.LoadParameters(fileName);
        LoadAllControls();
        AppSettings.ApplyParameters();
    }

    // 显示全部参数
    private void LoadAllControls()
    {
        PrepareControls();
        RemoveWatermark removeWatermark = AppSettings.GetRemoveWatermark();     // 去水印
        int kindIndex = removeWatermark.Kind == WatermarkKind.None ? 0 : cbWMKind.Items.IndexOf(removeWatermark.KindName);
        if (kindIndex == -1) kindIndex = 0;
        cbWMKind.SelectedIndex = kindIndex;
        // WinForms raises SelectedIndexChanged and CheckedChanged only when the value actually
        // changes. The handlers are therefore called directly here and below, so dependent
        // controls are updated even when the loaded value equals the current one.
        cbWMKind_SelectedIndexChanged(cbWMKind, EventArgs.Empty);
        // Passing false refreshes both areas whatever the kind.
        LoadWatermark(false);                // 去水印-水印1、2
        AddWatermark watermark = AppSettings.GetAddWatermark();
        cbWatermark.Checked = watermark.Enabled;   //加水印-加水印
        cbWatermark_CheckedChanged(cbWatermark, EventArgs.Empty);
        // One text box serves both modes: it shows the file name in file mode and the folder in
        // folder mode.
        txtWatermark.Text = watermark.Type == ResourceType.File ? watermark.FileName : watermark.Folder;
        cbWMType.Checked = watermark.Type == ResourceType.Folder;
        cbWMType_CheckedChanged(cbWMType, EventArgs.Empty);
        // The enum value is used directly as the list index, so the enum order must match the
        // order of the items.
        cbWMPosition.SelectedIndex = (int)watermark.Position;
        cbWMPosition_SelectedIndexChanged(cbWMPosition, EventArgs.Empty);
        cbWMScroll.Checked = watermark.Scroll;
        cbWMFill.Checked = watermark.Fill;
        cbMultiWM.Checked = watermark.MultiWM;
        watermarkOffsetX.Text = watermark.OffsetX.ToString();
        txtWMY.Text = watermark.OffsetY.ToString();
        nudWMAlpha.WriteValue((decimal)(double)watermark.Alpha);
        Crop crop = AppSettings.GetCrop();
        cbCrop.Checked = crop.Enabled;    // 去边框
        cbCrop_CheckedChanged(cbCrop, EventArgs.Empty);
        LoadCrop();
        Trim trim = AppSettings.GetTrim();
        cbTrim.Checked = trim.Enabled;//去片头片尾
        cbTrim_CheckedChanged(cbTrim, EventArgs.Empty);
        rbOpenEnd.Checked = trim.Type == TrimType.OpenEnd;
        txtBeginS.Text = trim.BeginS.ToString("f1");
        txtEndS.Text = trim.EndS.ToString("f1");
        cbOEMinLength.Checked = trim.LimitMinLength;
        // The shown minimum length is never below the two trimmed spans together. For example,
        // begin 5.0, end 3.0 and a stored minimum of 6 show 8.
        txtOEMinLength.Text = Math.Max(trim.MinLength, trim.BeginS + trim.EndS).ToString();
        rbTrim.Checked = trim.Type == TrimType.Length;
        txtStart.Text = trim.Start.ToString();
        // A stored length below 1, such as 0, is shown as 1.
        txtLength.Text = Math.Max(trim.Length, 1d).ToString();
        Pip pip = AppSettings.GetPip();
        pipCheck.Checked = pip.Enabled;  //画中画
        cbPip_CheckedChanged(pipCheck, EventArgs.Empty);
        rbVideoMode.Checked = pip.Kind == PipKind.Video;
        txtVSpace.Text = pip.VSpace.ToString();
        txtHSpace.Text = pip.HSpace.ToString();
        rbPictureMode.Checked = pip.Kind == PipKind.Picture;
        txtPicture.Text = pip.BGType == ResourceType.File ? pip.FileName : pip.Folder;
        pipBackgroundFolderCheck.Checked = pip.BGType == ResourceType.Folder;
        pipBackgroundBokehCheck.Checked = pip.BGBokeh;
        nudPipBokehValue.WriteValue((decimal)pip.BokehValue);
        Opening opening = AppSettings.GetOpening();
        cbOpening.Checked = opening.Enabled;  // 片头合并
        cbOpening_CheckedChanged(cbOpening, EventArgs.Empty);
        txtOpening.Text = opening.Type == ResourceType.File ? opening.FileName : opening.Folder;
        cbOpeningType.Checked = opening.Type == ResourceType.Folder;
        Ending ending = AppSettings.GetEnding();
        cbEnding.Checked = ending.Enabled;    // 片尾合并
        cbEnding_CheckedChanged(cbEnding, EventArgs.Empty);
        txtEnding.Text = ending.Type == ResourceType.File ? ending.FileName : ending.Folder;
        cbEndingType.Checked = ending.Type == ResourceType.Folder;
        Frame frame = AppSettings.GetFrame();
        cbFrame.Checked = frame.Enabled;  // 加片框
        cbFrame_CheckedChanged(cbFrame, EventArgs.Empty);
        txtFrame.Text = frame.Type == ResourceType.File ? frame.FileName : frame.Folder;
        cbFrameType.Checked = frame.Type == ResourceType.Folder;
        Speed speed = AppSettings.GetSpeed();
        cbSpeed.Checked = speed.Enabled;  // 变速
        cbSpeed_CheckedChanged(cbSpeed, EventArgs.Empty);
        nudPeriod.WriteValue((decimal)speed.Period);
        // The limits are set before the values are written, so each write happens under these
        // ranges (0.5 to 4 for speed) rather than the designer defaults. The same order is used
        // for the later range pairs.
        nudSpeedS.Minimum = nudSpeedE.Minimum = (decimal).5;
        nudSpeedS.Maximum = nudSpeedE.Maximum = 4;
        nudSpeedS.WriteValue((decimal)(double)speed.Range.Start);
        nudSpeedE.WriteValue((decimal)(double)speed.Range.End);
        cbMinLength.Checked = speed.LimitLength;
        txtMinLength.Text = speed.MinLength.ToString();
        cbSpeedVariable.Checked = speed.Variable;
        cbRandomMerge.Checked = speed.RandomMerge;
        cbChangeTone.Checked = speed.ChangeTone;
        cbText1.Checked = AppSettings.GetText1().Enabled;   // 添加文字
        cbText1_CheckedChanged(cbText1, EventArgs.Empty);
        txtText1.Text = AppSettings.GetText1().Content;
        cbText2.Checked = AppSettings.GetText2().Enabled;
        cbText2_CheckedChanged(cbText2, EventArgs.Empty);
        txtText2.Text = AppSettings.GetText2().Content;
        cbText3.Checked = AppSettings.GetText3().Enabled;
        cbText3_CheckedChanged(cbText3, EventArgs.Empty);
        txtText3.Text = AppSettings.GetText3().Content;
        BGMusic music = AppSettings.GetBGMusic();
        bgMusicCheck.Checked = music.Enabled;   // 更换配乐
        cbBGM_CheckedChanged(bgMusicCheck, EventArgs.Empty);
        txtBGMusic.Text = music.Type == ResourceType.File ? music.FileName : music.Folder;
        cbBGMType.Checked = music.Type == ResourceType.Folder;
        // The two volume controls are written through Text, formatted to one decimal place, rather
        // than through WriteValue.
        nudBGMVolume.Text = music.BGMVolume.ToString("f1");
        nudVolume.Text = music.Volume.ToString("f1");
        cbFade.Checked = music.Fade;
        nudFadeValue.WriteValue((decimal)(double)music.FadeValue);
        cbDelay.Checked = music.Delay;
        nudDelay.WriteValue((decimal)(double)music.DelayValue);
        cbBGMLoop.Checked = music.LoopPlay;
        cbBGMRandom.Checked = music.Random;
        Adjust adjust = AppSettings.GetAdjust();
        cbAdjust.Checked = adjust.Enabled;  // 画面调色
        cbAdjust_CheckedChanged(cbAdjust, EventArgs.Empty);
        nudBrightnessS.Minimum = nudBrightnessE.Minimum = (decimal)-1;
        nudBrightnessS.Maximum = nudBrightnessE.Maximum = 1;
        nudBrightnessS.WriteValue((decimal)(double)adjust.Brightness.Start);
        nudBrightnessE.WriteValue((decimal)(double)adjust.Brightness.End);
        nudContrastS.Minimum = nudContrastE.Minimum = (decimal)-2;
        nudContrastS.Maximum = nudContrastE.Maximum = 2;
        nudContrastS.WriteValue((decimal)(double)adjust.Contrast.Start);
        nudContrastE.WriteValue((decimal)(double)adjust.Contrast.End);
        nudSaturationS.Minimum = nudSaturationE.Minimum = (decimal)0;
        nudSaturationS.Maximum = nudSaturationE.Maximum = 3;
        nudSaturationS.WriteValue((decimal)(double)adjust.Saturation.Start);
        nudSaturationE.WriteValue((decimal)(double)adjust.Saturation.End);
        nudSharpenS.Minimum = nudSharpenE.Minimum = (decimal)-2;
        nudSharpenS.Maximum = nudSharpenE.Maximum = 5;
        nudSharpenS.WriteValue((decimal)(double)adjust.Sharpen.Start);
        nudSharpenE.WriteValue((decimal)(double)adjust.Sharpen.End);
        nudDenoiseS.Minimum = nudDenoiseE.Minimum = (decimal)0;
        nudDenoiseS.Maximum = nudDenoiseE.Maximum = 99;
        nudDenoiseS.WriteValue((decimal)(double)adjust.Denoise.Start);
        nudDenoiseE.WriteValue((decimal)(double)adjust.Denoise.End);
        SplitScreen splitScreen = AppSettings.GetSplitScreen();
        cbSplitScreen.Checked = splitScreen.Enabled; // 分屏
        cbSplitScreen_CheckedChanged(cbSplitScreen, EventArgs.Empty);
        nudSplitNumber.WriteValue((decimal)splitScreen.Number);
        nudSplitNumber_ValueChanged(nudSplitNumber, EventArgs.Empty);
        cbDirection.SelectedIndex = (int)splitScreen.Direction;
        cbSSBokeh.Checked = splitScreen.TSBokeh;
        Resolution resolution = AppSettings.GetResolution();
        cbResolution.Checked = resolution.Enabled;//分辨率Resolution
        cbResolution_CheckedChanged(cbResolution, EventArgs.Empty);
        cbResoType.SelectedIndex = (int)resolution.Kind;
        txtWidth.Text = resolution.Width.ToString();
        txtHeight.Text = resolution.Height.ToString();
        rbZoom.Checked = resolution.CropKind == CropKind.Zoom;
        rbCrop.Checked = resolution.CropKind == CropKind.Crop;
        rbScale.Checked = resolution.CropKind == CropKind.Scale;
        cbBackground.Checked = resolution.Background;
        bgBokehCheck.Checked = resolution.BGBokeh;
        nudBokehValue.WriteValue((decimal)(double)resolution.BokenValue);
        cbShadow.Checked = resolution.Shadow;
        nudShadowValue.WriteValue((decimal)(double)resolution.ShadowValue);
        // Unlike the other groups, the resolution handler runs only after every resolution field
        // is set, so it acts on the loaded values.
        cbResoType_SelectedIndexChanged(cbResoType, EventArgs.Empty);
        RotateFlip rotateFlip = AppSettings.GetRotateFlip();
        cbRotateFlip.Checked = rotateFlip.Enabled; // 翻转
        rotate90LeftRadio.Checked = rotateFlip.Kind == RotateFlipKind.rk90Left;
        rotate90RightRadio.Checked = rotateFlip.Kind == RotateFlipKind.rk90Right;
        rbHFlip.Checked = rotateFlip.Kind == RotateFlipKind.FlipHorizontal;
        verticalFlipRadio.Checked = rotateFlip.Kind == RotateFlipKind.FlipVertical;
        rbCustom.Checked = rotateFlip.Kind == RotateFlipKind.fkCustom;
        nudAngleS.WriteValue((decimal)(double)rotateFlip.Range.Start);
        nudAngleE.WriteValue((decimal)(double)rotateFlip.Range.End);
        cbFullShow.Checked = rotateFlip.FullShow;  // 翻转-铺满
        cbRemoveBlack.Checked = rotateFlip.RemoveBlack; //自动去除翻转后的黑色边框
        // The rotate handler also runs after the kind and option boxes are filled, so it sees
        // their loaded state.
        cbRotateFlip_CheckedChanged(cbRotateFlip, EventArgs.Empty);
        RemoveFrame removeFrame = AppSettings.GetRemoveFrame();
        cbRemoveFrame.Checked = removeFrame.Enabled; //去抽帧
        cbRemoveFrame_CheckedChanged(cbRemoveFrame, EventArgs.Empty);
        nudRemoveS.Minimum = nudRemoveE.Minimum = 2;
        nudRemoveS.Maximum = nudRemoveE.Maximum = 99;
        nudRemoveS.WriteValue((decimal)(double)removeFrame.Range.Start);
        nudRemoveE.WriteValue((decimal)(double)removeFrame.Range.End);
        Fps fps = AppSettings.GetFps();
        cbFps.Checked = fps.Enabled;//帧率
        cbFps_CheckedChanged(cbFps, EventArgs.Empty);
        nudFpsS.Minimum = nudFpsE.Minimum = 12; //即最小帧率为12
        nudFpsS.Maximum = nudFpsE.Maximum = 120;
        nudFpsS.WriteValue((decimal)(double)fps.Range.Start);
        nudFpsE.WriteValue((decimal)(double)fps.Range.End);
        Zoom zoom = AppSettings.GetZoom();
        cbZoom.Checked = zoom.Enabled;
        cbZoom_CheckedChanged(cbZoom, EventArgs.Empty);
        nudZoomS.Minimum = nudZoomS.Minimum = 0;
        nudZoomE.Maximum = nudZoomE.Maximum = 1;
        nudZoomS.WriteValue((decimal)(double)zoom.Range.Start);
        nudZoomE.WriteValue((decimal)(double)zoom.Range.End);
        Bitrate bitrate = AppSettings.GetBitrate();
        cbBitrate.Checked = bitrate.Enabled;  // 编码压制
        cbBitrate_CheckedChanged(cbBitrate, EventArgs.Empty);
        rbMultiBitrate.Checked = bitrate.Kind == BitrateKind.Multiple;
        rbSolidBitrate.Checked = bitrate.Kind == BitrateKind.Solid;
        cbSolidBitrate.Text = bitrate.SolidValue;
        // An empty stored bitrate is shown as "1000".
        if (cbSolidBitrate.Text == "") cbSolidBitrate.Text = "1000";
        nudBitrateS.Minimum = nudBitrateE.Minimum = (decimal).2;
        nudBitrateS.Maximum = nudBitrateE.Maximum = 8;
        nudBitrateS.WriteValue((decimal)(double)bitrate.Range.Start);
        nudBitrateE.WriteValue((decimal)(double)bitrate.Range.End);
        txtOutputFolder.Text = AppSettings.GetOutputFolder(); // 输出文件夹
        // Runs last, once every group has been written, so one pass covers the final state of all
        // controls.
        RefreshControlStates(this);
    }

    // 保存参数配置文件
    public void SaveParameterFile(string fileName)
    {
        // The ini target is switched first so that the collect and save steps that follow write to
        // the chosen file; the program's own settings file is put back afterwards.
        IniFile current = AppSettings.SetIniFile(new IniFile(fileName));
        // The finally block restores the previous ini target even if collecting or saving throws,
        // so later saves do not go into the parameter file.
        try
        {
            SaveAllControls();
            AppSettings.Save(true);
        }
        finally
        {
            AppSettings.SetIniFile(current);
        }
    }
    #endregion
    #endregion
}
