/*
 * Drives the parameters panel. A lazily built table maps each dependent control to a predicate
 * over other controls, and each option change walks the control tree, re-evaluating those
 * predicates to enable or disable controls. SaveAllControls copies control values into the option
 * objects returned by AppSettings and then invokes applyHandler; reset reinitialises those options
 * and reloads the controls. Paired start/end numeric boxes are kept ordered, resolution presets
 * fill in width and height, and the preview and watermark-area handlers save the controls into
 * settings before handing the current media to the host form or a dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SymeFen;

public partial class Parameters : UserControl
{
    /// <summary>
    /// 各控件的可用条件，未列出的控件总是可用
    /// </summary>
    private Dictionary<Control, Func<bool>> enableRules;

    #region 控件状态
    // 初始化状态：有可用条件的控件先禁用
    private void DisabledControls()
    {
        // Calling GetEnableRules here builds the table, so every control with a rule starts
        // disabled until RefreshControlStates evaluates its predicate.
        foreach (Control control in GetEnableRules().Keys)
        {
            control.Enabled = false;
        }
    }

    // 按当前选择刷新 parent 之下各控件的可用状态
    private void RefreshControlStates(Control parent)
    {
        // Recurses into every child, including the children of containers whose own rule just came
        // out false, so nested controls get their own rules applied; a control with no entry keeps
        // its current Enabled value.
        Func<bool> rule;
        foreach (Control control in parent.Controls)
        {
            if (GetEnableRules().TryGetValue(control, out rule))
            {
                control.Enabled = rule();
            }
            RefreshControlStates(control);
        }
    }

    private Dictionary<Control, Func<bool>> GetEnableRules()
    {
        // After the first build the cached table is returned, so the rules are registered once per
        // instance.
        if (enableRules != null)
        {
            return enableRules;
        }
        enableRules = new Dictionary<Control, Func<bool>>();
        // 去水印
        Func<bool> area1 = () => cbWMKind.SelectedIndex == 1 || cbWMKind.SelectedIndex == 2;
        Func<bool> area2 = () => cbWMKind.SelectedIndex == 2;
        // Any selection past index 0 enables the period and preview links, including the named
        // schemes.
        AddRule(() => cbWMKind.SelectedIndex > 0, lblRWPeriod, lblRWPreview);
        AddRule(area1, lblSetWatermark, lblWMArea1, lblX1, txtX1, lblY1, txtY1, lblWidth1, txtWidth1, lblHeight1, txtHeight1);
        AddRule(area2, lblWMArea2, lblX2, txtX2, lblY2, txtY2, lblWidth2, txtWidth2, lblHeight2, txtHeight2);
        // 加水印：边界偏移与滚动用于四角，拉伸用于居中
        Func<bool> corner = () => cbWatermark.Checked && cbWMPosition.SelectedIndex <= (int)WatermarkPosition.RightBottom;
        AddRule(() => cbWatermark.Checked, cbWMType, txtWatermark, btnWatermark, lblWMPosition, cbWMPosition, lblWMAlpha, nudWMAlpha, lblWMSizeDelay, lblAWPreview);
        AddRule(corner, lblXY, lblWMX, watermarkOffsetX, lblWMY, txtWMY, cbWMScroll);
        AddRule(() => cbWatermark.Checked && cbWMPosition.SelectedIndex == (int)WatermarkPosition.Center, cbWMFill);
        // Multiple watermarks are offered only in folder mode, because a checked cbWMType is saved
        // as ResourceType.Folder.
        AddRule(() => cbWatermark.Checked && cbWMType.Checked, cbMultiWM);
        // 裁剪
        AddRule(() => cbCrop.Checked, lblCropTop, txtCropTop, lblCropBottom, txtCropBottom, lblCropLeft, txtCropLeft, lblCropRight, txtCropRight, lblSetCropArea, lblCropPreview);
        // 画中画：视频模式设上下左右间距，背景模式选背景图片
        AddRule(() => pipCheck.Checked, rbVideoMode, rbPictureMode, pipBackgroundBokehCheck, lblPipStyle, lblPipPreview);
        // The nested rules repeat pipCheck.Checked, so unticking the main box disables these
        // fields even while a mode radio stays selected.
        AddRule(() => pipCheck.Checked && rbVideoMode.Checked, lblVSpace, txtVSpace, lblHSpace, txtHSpace);
        AddRule(() => pipCheck.Checked && rbPictureMode.Checked, pipBackgroundFolderCheck, txtPicture, btnPicture);
        AddRule(() => pipCheck.Checked && pipBackgroundBokehCheck.Checked, nudPipBokehValue);
        // 去头尾
        AddRule(() => cbTrim.Checked, rbOpenEnd, rbTrim, lblTrimPreview);
        AddRule(() => cbTrim.Checked && rbOpenEnd.Checked, lblBeginT, txtBeginS, lblEnd, txtEndS, cbOEMinLength);
        // Three conditions chain here: the minimum-length box is used only when trimming is on,
        // open/end mode is chosen and the limit is ticked.
        AddRule(() => cbTrim.Checked && rbOpenEnd.Checked && cbOEMinLength.Checked, txtOEMinLength);
        AddRule(() => cbTrim.Checked && rbTrim.Checked, lblStart, txtStart, lblLength, txtLength);
        // 加头尾
        AddRule(() => cbOpening.Checked, cbOpeningType, txtOpening, btnOpening);
        AddRule(() => cbEnding.Checked, cbEndingType, txtEnding, btnEnding);
        AddRule(() => cbFrame.Checked, cbFrameType, txtFrame, btnFrame, lblFrame, lblFramePreview);
        // 变速
        AddRule(() => cbSpeed.Checked, lblMultiple, nudSpeedS, lblSpeed, nudSpeedE, lblSpeedDesc, cbSpeedVariable, cbMinLength, cbChangeTone, lblSpeedPreview);
        // Period and random merge need variable speed, while the minimum-length box on the next
        // rule depends on its own checkbox instead.
        AddRule(() => cbSpeed.Checked && cbSpeedVariable.Checked, nudPeriod, cbRandomMerge);
        AddRule(() => cbSpeed.Checked && cbMinLength.Checked, txtMinLength);
        // 文本
        AddRule(() => cbText1.Checked, txtText1, lblText1, lblText1Preview);
        AddRule(() => cbText2.Checked, txtText2, lblText2, lblText2Preview);
        AddRule(() => cbText3.Checked, txtText3, lblText3, lblText3Preview);
        // 背景音
        AddRule(() => bgMusicCheck.Checked, cbBGMType, txtBGMusic, btnBGMFile, lblBGMVolume, nudBGMVolume, lblVolume, nudVolume, cbFade, cbDelay, cbBGMLoop);
        AddRule(() => bgMusicCheck.Checked && cbBGMType.Checked, cbBGMRandom);
        AddRule(() => bgMusicCheck.Checked && cbFade.Checked, nudFadeValue);
        AddRule(() => bgMusicCheck.Checked && cbDelay.Checked, nudDelay);
        // 画面调整等
        AddRule(() => cbAdjust.Checked, pnlAdjust, lblAdjustPreview);
        AddRule(() => cbSplitScreen.Checked, nudSplitNumber, lblDirection, cbDirection, lblSplitScreenPreview);
        // Split-screen bokeh applies from three parts up, so 2 leaves it disabled and 3 enables
        // it; nudSplitNumber_ValueChanged refreshes the states, so this rule follows the spinner.
        AddRule(() => cbSplitScreen.Checked && nudSplitNumber.ReadValue() >= 3, cbSSBokeh);
        // 分辨率：自定义时设宽高；背景、虚化与倒影在原比例模式下起作用
        Func<bool> scaleMode = () => cbResolution.Checked && rbScale.Checked;
        AddRule(() => cbResolution.Checked, cbResoType, pnlResolution, lblResoPreview);
        // Width, height and the swap icon are editable only for the Default kind; preset indexes
        // fill the boxes from cbResoType_SelectedIndexChanged instead.
        AddRule(() => cbResolution.Checked && cbResoType.SelectedIndex == (int)ResolutionKind.Default, txtWidth, lblX, txtHeight, imgSwap);
        AddRule(scaleMode, cbBackground, bgBokehCheck, cbShadow);
        // scaleMode is called inside the lambda, so the bokeh and shadow amounts follow both the
        // scale radio and their own checkboxes.
        AddRule(() => scaleMode() && bgBokehCheck.Checked, nudBokehValue);
        AddRule(() => scaleMode() && cbShadow.Checked, nudShadowValue);
        // 旋转翻转：随机角度时设角度范围、完全显示与黑边去除
        AddRule(() => cbRotateFlip.Checked, pnlRotate, lblRFPreview);
        AddRule(() => cbRotateFlip.Checked && rbCustom.Checked, nudAngleS, lblLine00, nudAngleE, cbFullShow);
        // Black-edge removal is offered only for custom angles when the rotated frame is not shown
        // in full.
        AddRule(() => cbRotateFlip.Checked && rbCustom.Checked && !cbFullShow.Checked, cbRemoveBlack);
        AddRule(() => cbRemoveFrame.Checked, nudRemoveS, lblLine14, nudRemoveE, lblRemoveFrameDesc, lblRemoveFramePreview);
        AddRule(() => cbFps.Checked, nudFpsS, lblLine10, nudFpsE, lblFpsDesc);
        AddRule(() => cbZoom.Checked, nudZoomS, lblLine12, nudZoomE, lblZoomDesc, lblZoomPreview);
        AddRule(() => cbBitrate.Checked, pnlBitrate);
        AddRule(() => cbBitrate.Checked && rbMultiBitrate.Checked, nudBitrateS, lblLine15, nudBitrateE, lblBitrateDesc);
        AddRule(() => cbBitrate.Checked && rbSolidBitrate.Checked, cbSolidBitrate, lblKbs);
        return enableRules;
    }

    /// <summary>
    /// A later call overwrites an earlier rule for the same control, so each control ends up with
    /// exactly one predicate, the last one registered.
    /// </summary>
    private void AddRule(Func<bool> rule, params Control[] controls)
    {
        foreach (Control control in controls)
        {
            enableRules[control] = rule;
        }
    }

    // 选项改变后刷新可用状态
    private void OptionChanged(object sender, EventArgs e)
    {
        // The walk starts at the panel root, so a single change re-evaluates every rule.
        RefreshControlStates(this);
    }
    #endregion

    #region 载入与保存
    // 载入前的准备：水印方案列表加入方案目录中的方案
    private void PrepareControls()
    {
        // The first three items are the fixed kinds that SaveAllControls maps to None, OneArea and
        // TwoArea; everything after them is rebuilt, so repeated calls don't duplicate scheme
        // names.
        while (cbWMKind.Items.Count > 3)
        {
            cbWMKind.Items.RemoveAt(3);
        }
        // Each .ini file adds its name without the extension; SaveAllControls stores the selected
        // text as KindName, so "logo.ini" is listed and saved as "logo".
        foreach (string file in MediaFileHelper.GetFilesSafe(AppSettings.GetListFolder(), "*.ini", SearchOption.TopDirectoryOnly))
        {
            cbWMKind.Items.Add(Path.GetFileNameWithoutExtension(file));
        }
        // Falls back to the first direction when nothing is selected.
        if (cbDirection.SelectedIndex == -1)
        {
            cbDirection.SelectedIndex = 0;
        }
    }

    // 把全部控件的值写回选项（LoadAllControls 的逆过程）
    public void SaveAllControls()
    {
        RemoveWatermark removeWatermark = AppSettings.GetRemoveWatermark();     // 去水印
        // Index 0 or no selection maps to None, 1 and 2 map to the one- and two-area kinds, and
        // any later index (a scheme added by PrepareControls) maps to Custom, identified by the
        // KindName text below.
        removeWatermark.Kind = cbWMKind.SelectedIndex <= 0 ? WatermarkKind.None : cbWMKind.SelectedIndex == 1 ? WatermarkKind.OneArea : cbWMKind.SelectedIndex == 2 ? WatermarkKind.TwoArea : WatermarkKind.Custom;
        removeWatermark.KindName = cbWMKind.Text;
        // Blank or non-numeric coordinates become 0 through ToInt, so an empty width box yields a
        // zero-width rectangle.
        removeWatermark.Area1 = new Rectangle(ToInt(txtX1), ToInt(txtY1), ToInt(txtWidth1), ToInt(txtHeight1));
        removeWatermark.Area2 = new Rectangle(ToInt(txtX2), ToInt(txtY2), ToInt(txtWidth2), ToInt(txtHeight2));
        AddWatermark watermark = AppSettings.GetAddWatermark();    // 加水印
        watermark.Enabled = cbWatermark.Checked;
        watermark.Type = cbWMType.Checked ? ResourceType.Folder : ResourceType.File;
        // Only the field matching the current mode is written and the other keeps whatever it held
        // before; the picture-in-picture, frame, music and SaveResource blocks follow the same
        // pattern.
        if (cbWMType.Checked)
        {
            watermark.Folder = txtWatermark.Text;
        }
        else
        {
            watermark.FileName = txtWatermark.Text;
        }
        // Math.Max turns an unselected list (-1) into the first enum value; the direction and
        // resolution kind casts below do the same.
        watermark.Position = (WatermarkPosition)Math.Max(0, cbWMPosition.SelectedIndex);
        watermark.Scroll = cbWMScroll.Checked;
        watermark.Fill = cbWMFill.Checked;
        watermark.MultiWM = cbMultiWM.Checked;
        watermark.OffsetX = ToInt(watermarkOffsetX);
        watermark.OffsetY = ToInt(txtWMY);
        watermark.Alpha = (double)nudWMAlpha.ReadValue();
        Crop crop = AppSettings.GetCrop();    // 去边框
        crop.Enabled = cbCrop.Checked;
        crop.Top = ToInt(txtCropTop);
        crop.Bottom = ToInt(txtCropBottom);
        crop.Left = ToInt(txtCropLeft);
        crop.Right = ToInt(txtCropRight);
        Trim trim = AppSettings.GetTrim();    // 去片头片尾
        trim.Enabled = cbTrim.Checked;
        trim.Type = rbOpenEnd.Checked ? TrimType.OpenEnd : TrimType.Length;
        trim.BeginS = ToDouble(txtBeginS);
        trim.EndS = ToDouble(txtEndS);
        trim.LimitMinLength = cbOEMinLength.Checked;
        trim.MinLength = ToDouble(txtOEMinLength);
        trim.Start = ToDouble(txtStart);
        trim.Length = ToDouble(txtLength);
        Pip pip = AppSettings.GetPip();    // 画中画
        pip.Enabled = pipCheck.Checked;
        pip.Kind = rbPictureMode.Checked ? PipKind.Picture : PipKind.Video;
        pip.VSpace = ToInt(txtVSpace);
        pip.HSpace = ToInt(txtHSpace);
        pip.BGType = pipBackgroundFolderCheck.Checked ? ResourceType.Folder : ResourceType.File;
        if (pipBackgroundFolderCheck.Checked)
        {
            pip.Folder = txtPicture.Text;
        }
        else
        {
            pip.FileName = txtPicture.Text;
        }
        pip.BGBokeh = pipBackgroundBokehCheck.Checked;
        pip.BokehValue = (double)nudPipBokehValue.ReadValue();
        SaveResource(AppSettings.GetOpening(), cbOpening, cbOpeningType, txtOpening);    // 片头合并
        SaveResource(AppSettings.GetEnding(), cbEnding, cbEndingType, txtEnding);    // 片尾合并
        Frame frame = AppSettings.GetFrame();    // 加片框
        frame.Enabled = cbFrame.Checked;
        frame.Type = cbFrameType.Checked ? ResourceType.Folder : ResourceType.File;
        if (cbFrameType.Checked)
        {
            frame.Folder = txtFrame.Text;
        }
        else
        {
            frame.FileName = txtFrame.Text;
        }
        Speed speed = AppSettings.GetSpeed();    // 变速
        speed.Enabled = cbSpeed.Checked;
        speed.Period = (int)nudPeriod.ReadValue();
        // The range takes the start and end boxes, which KeepRange keeps with start no greater
        // than end.
        speed.Range = new SymeFen.Range(nudSpeedS.ReadValue(), nudSpeedE.ReadValue());
        speed.LimitLength = cbMinLength.Checked;
        speed.MinLength = ToInt(txtMinLength);
        speed.Variable = cbSpeedVariable.Checked;
        speed.RandomMerge = cbRandomMerge.Checked;
        speed.ChangeTone = cbChangeTone.Checked;
        AppSettings.GetText1().Enabled = cbText1.Checked;    // 添加文字
        AppSettings.GetText1().Content = txtText1.Text;
        AppSettings.GetText2().Enabled = cbText2.Checked;
        AppSettings.GetText2().Content = txtText2.Text;
        AppSettings.GetText3().Enabled = cbText3.Checked;
        AppSettings.GetText3().Content = txtText3.Text;
        BGMusic music = AppSettings.GetBGMusic();    // 更换配乐
        music.Enabled = bgMusicCheck.Checked;
        music.Type = cbBGMType.Checked ? ResourceType.Folder : ResourceType.File;
        if (cbBGMType.Checked)
        {
            music.Folder = txtBGMusic.Text;
        }
        else
        {
            music.FileName = txtBGMusic.Text;
        }
        music.BGMVolume = (double)nudBGMVolume.ReadValue();
        music.Volume = (double)nudVolume.ReadValue();
        music.Fade = cbFade.Checked;
        music.FadeValue = (double)nudFadeValue.ReadValue();
        music.Delay = cbDelay.Checked;
        music.DelayValue = (double)nudDelay.ReadValue();
        music.LoopPlay = cbBGMLoop.Checked;
        music.Random = cbBGMRandom.Checked;
        Adjust adjust = AppSettings.GetAdjust();    // 画面调色
        adjust.Enabled = cbAdjust.Checked;
        adjust.Brightness = new SymeFen.Range(nudBrightnessS.ReadValue(), nudBrightnessE.ReadValue());
        adjust.Contrast = new SymeFen.Range(nudContrastS.ReadValue(), nudContrastE.ReadValue());
        adjust.Saturation = new SymeFen.Range(nudSaturationS.ReadValue(), nudSaturationE.ReadValue());
        adjust.Sharpen = new SymeFen.Range(nudSharpenS.ReadValue(), nudSharpenE.ReadValue());
        adjust.Denoise = new SymeFen.Range(nudDenoiseS.ReadValue(), nudDenoiseE.ReadValue());
        SplitScreen splitScreen = AppSettings.GetSplitScreen();    // 分屏
        splitScreen.Enabled = cbSplitScreen.Checked;
        splitScreen.Number = (int)nudSplitNumber.ReadValue();
        splitScreen.Direction = (PadDirection)Math.Max(0, cbDirection.SelectedIndex);
        splitScreen.TSBokeh = cbSSBokeh.Checked;
        Resolution resolution = AppSettings.GetResolution();    // 分辨率
        resolution.Enabled = cbResolution.Checked;
        resolution.Kind = (ResolutionKind)Math.Max(0, cbResoType.SelectedIndex);
        resolution.Width = ToInt(txtWidth);
        resolution.Height = ToInt(txtHeight);
        // Crop wins over scale, and with neither radio checked the kind falls back to Zoom.
        resolution.CropKind = rbCrop.Checked ? CropKind.Crop : rbScale.Checked ? CropKind.Scale : CropKind.Zoom;
        resolution.Background = cbBackground.Checked;
        resolution.BGBokeh = bgBokehCheck.Checked;
        // Values are written whether or not their controls are enabled, so the settings of
        // switched-off features are still stored.
        resolution.BokenValue = (double)nudBokehValue.ReadValue();
        resolution.Shadow = cbShadow.Checked;
        resolution.ShadowValue = (double)nudShadowValue.ReadValue();
        RotateFlip rotateFlip = AppSettings.GetRotateFlip();    // 翻转
        rotateFlip.Enabled = cbRotateFlip.Checked;
        // The radios are tested in order; if none of right-90, horizontal, vertical or custom is
        // checked, the kind is left-90.
        rotateFlip.Kind = rotate90RightRadio.Checked ? RotateFlipKind.rk90Right : rbHFlip.Checked ? RotateFlipKind.FlipHorizontal
            : verticalFlipRadio.Checked ? RotateFlipKind.FlipVertical : rbCustom.Checked ? RotateFlipKind.fkCustom : RotateFlipKind.rk90Left;
        rotateFlip.Range = new SymeFen.Range(nudAngleS.ReadValue(), nudAngleE.ReadValue());
        rotateFlip.FullShow = cbFullShow.Checked;
        rotateFlip.RemoveBlack = cbRemoveBlack.Checked;
        RemoveFrame removeFrame = AppSettings.GetRemoveFrame();    // 去抽帧
        removeFrame.Enabled = cbRemoveFrame.Checked;
        removeFrame.Range = new SymeFen.Range(nudRemoveS.ReadValue(), nudRemoveE.ReadValue());
        Fps fps = AppSettings.GetFps();    // 帧率
        fps.Enabled = cbFps.Checked;
        fps.Range = new SymeFen.Range(nudFpsS.ReadValue(), nudFpsE.ReadValue());
        Zoom zoom = AppSettings.GetZoom();    // 动态缩放
        zoom.Enabled = cbZoom.Checked;
        zoom.Range = new SymeFen.Range(nudZoomS.ReadValue(), nudZoomE.ReadValue());
        Bitrate bitrate = AppSettings.GetBitrate();    // 编码压制
        bitrate.Enabled = cbBitrate.Checked;
        bitrate.Kind = rbSolidBitrate.Checked ? BitrateKind.Solid : BitrateKind.Multiple;
        // The solid bitrate is stored as the combo box text, including the first entry that keeps
        // the source value.
        bitrate.SolidValue = cbSolidBitrate.Text;
        bitrate.Range = new SymeFen.Range(nudBitrateS.ReadValue(), nudBitrateE.ReadValue());
        // The folder text goes to AppSettings as typed, with no existence check here.
        AppSettings.SetOutputFolder(txtOutputFolder.Text);    // 输出文件夹
        // The handler runs only after every option has been written, so a listener sees the
        // completed settings; copying it to a local keeps the null check and the call on the same
        // reference.
        MethodInvoker handler = applyHandler;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Shared by the opening and ending options: it writes the same enabled flag and folder-or-file
    /// pair as the inline blocks in SaveAllControls.
    /// </summary>
    private static void SaveResource(Opening option, CheckBox enabled, CheckBox folderMode, TextBox text)
    {
        option.Enabled = enabled.Checked;
        option.Type = folderMode.Checked ? ResourceType.Folder : ResourceType.File;
        if (folderMode.Checked)
        {
            option.Folder = text.Text;
        }
        else
        {
            option.FileName = text.Text;
        }
    }

    /// <summary>
    /// Both helpers use a default of 0, so blank or invalid text becomes 0 instead of throwing;
    /// "12a", for example, gives 0.
    /// </summary>
    private static int ToInt(TextBox text)
    {
        return NumberParser.ParseInt(text.Text, 0);
    }

    private static double ToDouble(TextBox text)
    {
        return NumberParser.ParseDouble(text.Text, 0);
    }

    // 参数重置：全部选项恢复默认值
    private void lblReset_Click(object sender, EventArgs e)
    {
        // The output folder is captured before the reset and written back after LoadAllControls,
        // so a reset leaves it unchanged.
        string outputFolder = txtOutputFolder.Text;
        // The list includes the effect option, which SaveAllControls doesn't write but which reset
        // still reinitialises.
        foreach (OptionBase option in new OptionBase[] { AppSettings.GetRemoveWatermark(), AppSettings.GetAddWatermark(), AppSettings.GetCrop(), AppSettings.GetTrim(),
            AppSettings.GetPip(), AppSettings.GetOpening(), AppSettings.GetEnding(), AppSettings.GetFrame(), AppSettings.GetSpeed(), AppSettings.GetText1(),
            AppSettings.GetText2(), AppSettings.GetText3(), AppSettings.GetBGMusic(), AppSettings.GetAdjust(), AppSettings.GetEffect(), AppSettings.GetSplitScreen(),
            AppSettings.GetResolution(), AppSettings.GetRotateFlip(), AppSettings.GetRemoveFrame(), AppSettings.GetFps(), AppSettings.GetZoom(), AppSettings.GetBitrate() })
        {
            option.InitData();
        }
        LoadAllControls();
        txtOutputFolder.Text = outputFolder;
        // After a reset cancelHandler is notified, not applyHandler.
        MethodInvoker handler = cancelHandler;
        if (handler != null)
        {
            handler();
        }
    }
    #endregion

    #region 选项开关
    /// <summary>
    /// These handlers differ only in name; each one re-evaluates all enable rules through
    /// OptionChanged.
    /// </summary>
    private void cbWMKind_SelectedIndexChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbWatermark_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbWMType_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbCrop_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbPip_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbVideoMode_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbPictureMode_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbPipBG_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbPipBGBokeh_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbTrim_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbOpenEnd_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbOEMinLength_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbOpening_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbOpeningType_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbEnding_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbEndingType_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbFrame_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbFrameType_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbSpeed_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbSpeedVariable_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbMinLength_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbText1_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbText2_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbText3_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbBGM_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbBGMType_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbFade_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbDelay_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbAdjust_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbSplitScreen_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void nudSplitNumber_ValueChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbResolution_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbZoom_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbBackground_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbBGBokeh_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbShadow_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbRotateFlip_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbHFlip_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbFullShow_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbRemoveBlack_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbRemoveFrame_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbFps_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbZoom_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void cbBitrate_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }
    private void rbMultiBitrate_CheckedChanged(object sender, EventArgs e) { OptionChanged(sender, e); }

    // 加水印位置：居中时显示“拉伸”，其他位置显示“滚动”（两者位置相同）
    private void cbWMPosition_SelectedIndexChanged(object sender, EventArgs e)
    {
        cbWMFill.Visible = cbWMPosition.SelectedIndex == (int)WatermarkPosition.Center;
        cbWMScroll.Visible = !cbWMFill.Visible;
        // Enabled states refresh after the visibility change, because the corner and center rules
        // also depend on the position.
        OptionChanged(sender, e);
    }

    // 分辨率类型：预设分辨率显示其宽高；竖屏时显示“倒影”，否则显示“虚化”（两者位置相同）
    private void cbResoType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Indexes 0 and 1 have no preset, and indexes 2 to 5 map to 360, 480, 720 and 1080 lines.
        int[] heights = { 0, 0, 360, 480, 720, 1080 };
        if (cbResoType.SelectedIndex >= 2)
        {
            txtHeight.Text = heights[cbResoType.SelectedIndex].ToString();
            // Width is 16:9 in integer arithmetic: 720 gives 1280, 1080 gives 1920, and 480 gives
            // 7680/9 = 853 after truncation.
            txtWidth.Text = (heights[cbResoType.SelectedIndex] * 16 / 9).ToString();
        }
        // Portrait means the swap kind, or the Default kind with height above width, such as
        // 1080x1920 typed by hand.
        bool portrait = cbResoType.SelectedIndex == (int)ResolutionKind.whSwap || (cbResoType.SelectedIndex == (int)ResolutionKind.Default && ToInt(txtHeight) > ToInt(txtWidth));
        // Shadow and bokeh occupy the same place, so exactly one pair is visible.
        cbShadow.Visible = nudShadowValue.Visible = portrait;
        bgBokehCheck.Visible = nudBokehValue.Visible = !portrait;
        OptionChanged(sender, e);
    }
    #endregion

    #region 数值范围
    // 起止两个数值框：起始值不大于结束值
    private static void KeepRange(WheelNumericUpDown start, WheelNumericUpDown end, bool startChanged)
    {
        // Only an inverted pair is corrected, and the box that did not just change moves to meet
        // the one that did: raising start from 3 to 5 while end is 4 sets end to 5, and lowering
        // end to 2 while start is 3 sets start to 2.
        if (start.ReadValue() > end.ReadValue())
        {
            if (startChanged)
            {
                end.WriteValue(start.ReadValue());
            }
            else
            {
                start.WriteValue(end.ReadValue());
            }
        }
    }

    /// <summary>
    /// Start-box handlers pass true and end-box handlers pass false, which decides which box
    /// KeepRange moves.
    /// </summary>
    private void nudAngleS_ValueChanged(object sender, EventArgs e) { KeepRange(nudAngleS, nudAngleE, true); }
    private void nudAngleE_ValueChanged(object sender, EventArgs e) { KeepRange(nudAngleS, nudAngleE, false); }
    private void nudBitrateS_ValueChanged(object sender, EventArgs e) { KeepRange(nudBitrateS, nudBitrateE, true); }
    private void nudBitrateE_ValueChanged(object sender, EventArgs e) { KeepRange(nudBitrateS, nudBitrateE, false); }
    private void nudBrightnessS_ValueChanged(object sender, EventArgs e) { KeepRange(nudBrightnessS, nudBrightnessE, true); }
    private void nudBrightnessE_ValueChanged(object sender, EventArgs e) { KeepRange(nudBrightnessS, nudBrightnessE, false); }
    private void nudContrastS_ValueChanged(object sender, EventArgs e) { KeepRange(nudContrastS, nudContrastE, true); }
    private void nudContrastE_ValueChanged(object sender, EventArgs e) { KeepRange(nudContrastS, nudContrastE, false); }
    private void nudDenoiseS_ValueChanged(object sender, EventArgs e) { KeepRange(nudDenoiseS, nudDenoiseE, true); }
    private void nudDenoiseE_ValueChanged(object sender, EventArgs e) { KeepRange(nudDenoiseS, nudDenoiseE, false); }
    private void nudFpsS_ValueChanged(object sender, EventArgs e) { KeepRange(nudFpsS, nudFpsE, true); }
    private void nudFpsE_ValueChanged(object sender, EventArgs e) { KeepRange(nudFpsS, nudFpsE, false); }
    private void nudRemoveS_ValueChanged(object sender, EventArgs e) { KeepRange(nudRemoveS, nudRemoveE, true); }
    private void nudRemoveE_ValueChanged(object sender, EventArgs e) { KeepRange(nudRemoveS, nudRemoveE, false); }
    private void nudSaturationS_ValueChanged(object sender, EventArgs e) { KeepRange(nudSaturationS, nudSaturationE, true); }
    private void nudSaturationE_ValueChanged(object sender, EventArgs e) { KeepRange(nudSaturationS, nudSaturationE, false); }
    private void nudSharpenS_ValueChanged(object sender, EventArgs e) { KeepRange(nudSharpenS, nudSharpenE, true); }
    private void nudSharpenE_ValueChanged(object sender, EventArgs e) { KeepRange(nudSharpenS, nudSharpenE, false); }
    private void nudSpeedS_ValueChanged(object sender, EventArgs e) { KeepRange(nudSpeedS, nudSpeedE, true); }
    private void nudSpeedE_ValueChanged(object sender, EventArgs e) { KeepRange(nudSpeedS, nudSpeedE, false); }
    private void nudZoomS_ValueChanged(object sender, EventArgs e) { KeepRange(nudZoomS, nudZoomE, true); }
    private void nudZoomE_ValueChanged(object sender, EventArgs e) { KeepRange(nudZoomS, nudZoomE, false); }

    // 宽高互换
    private void imgSwap_Click(object sender, EventArgs e)
    {
        // After the swap, the resolution handler re-runs to recompute portrait visibility; with a
        // preset index it would also rewrite both boxes from its table, but the swap icon is
        // enabled only for the Default kind.
        string width = txtWidth.Text;
        txtWidth.Text = txtHeight.Text;
        txtHeight.Text = width;
        cbResoType_SelectedIndexChanged(cbResoType, EventArgs.Empty);
    }

    // 自定义宽高限制在最小值与 7680x4320 之间
    private void txtWidth_Leave(object sender, EventArgs e)
    {
        // Blank text reads as 0 and is raised to the minimum, and an entry of 9000 is lowered to
        // 7680.
        txtWidth.Text = Math.Min(Math.Max(ToInt(txtWidth), AppSettings.Screen_Width), 7680).ToString();
    }

    private void txtHeight_Leave(object sender, EventArgs e)
    {
        txtHeight.Text = Math.Min(Math.Max(ToInt(txtHeight), AppSettings.Screen_Height), 4320).ToString();
    }

    // 定值码率只能输入数字
    private void cbSolidBitrate_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Digits and control keys such as backspace pass through; any other key is swallowed.
        e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
    }

    // 定值码率不是正数时恢复为 1000（“保持原值”除外）
    private void cbSolidBitrate_Leave(object sender, EventArgs e)
    {
        // Unparsable text reads as 0, so both "" and "0" become 1000 unless the first entry is
        // selected.
        if (cbSolidBitrate.SelectedIndex != 0 && NumberParser.ParseInt(cbSolidBitrate.Text, 0) <= 0)
        {
            cbSolidBitrate.Text = "1000";
        }
    }
    #endregion

    #region 选择文件
    private void btnWatermark_Click(object sender, EventArgs e)
    {
        // The image and video patterns are joined with ';' into a single filter entry.
        BrowseResource(txtWatermark, cbWMType.Checked, "水印文件", AppSettings.ImageFileFilter + ";" + AppSettings.VideoExtensions);
    }

    private void btnPicture_Click(object sender, EventArgs e)
    {
        BrowseResource(txtPicture, pipBackgroundFolderCheck.Checked, "背景文件", AppSettings.ImageFileFilter + ";" + AppSettings.VideoExtensions);
    }

    private void btnOpening_Click(object sender, EventArgs e)
    {
        BrowseResource(txtOpening, cbOpeningType.Checked, "片头文件", "*.mp4;*.m4v");
    }

    private void btnEnding_Click(object sender, EventArgs e)
    {
        BrowseResource(txtEnding, cbEndingType.Checked, "片尾文件", "*.mp4;*.m4v");
    }

    private void btnFrame_Click(object sender, EventArgs e)
    {
        BrowseResource(txtFrame, cbFrameType.Checked, "边框图片", "*.png;*.gif");
    }

    private void btnBGMFile_Click(object sender, EventArgs e)
    {
        // ResetBGMFiles runs only when BrowseResource reports that something was chosen.
        if (BrowseResource(txtBGMusic, cbBGMType.Checked, "音频文件", AppSettings.AudioFileFilter))
        {
            AppSettings.GetBGMusic().ResetBGMFiles();
        }
    }

    private void btnOutputFolder_Click(object sender, EventArgs e)
    {
        if (MediaFileHelper.BrowseFolder(this, txtOutputFolder, "选择输出位置", true))
        {
            AppSettings.SetOutputFolder(txtOutputFolder.Text);
        }
    }

    // 文件夹模式选择文件夹，否则选择文件
    private bool BrowseResource(TextBox text, bool folderMode, string description, string patterns)
    {
        // Folder mode ignores the patterns; file mode builds a filter such as
        // "片头文件|*.mp4;*.m4v|全部文件|*.*", with the catch-all entry last.
        if (folderMode)
        {
            return MediaFileHelper.BrowseFolder(this, text, "选择" + description + "所在的文件夹");
        }
        return MediaFileHelper.BrowseOpenFile(this, text, string.Format("{0}|{1}|全部文件|*.*", description, patterns));
    }
    #endregion

    #region 设置对话框
    private void lblRWPeriod_Click(object sender, EventArgs e)
    {
        RWPeriodFrom.ShowPeriodDialog(this);
    }

    private void lblSetWatermark_Click(object sender, EventArgs e)
    {
        // The media is fetched before saving, and the controls are saved even when there is no
        // media; the dialog opens only with media, and LoadWatermark(true) runs only when it
        // returns true.
        MediaFile mediaFile = GetCurrentMedia();
        SaveAllControls();
        if (mediaFile != null && SelectWatermarkForm.ShowSelectDialog(this, mediaFile))
        {
            LoadWatermark(true);
        }
    }

    private void lblSetCropArea_Click(object sender, EventArgs e)
    {
        MediaFile mediaFile = GetCurrentMedia();
        // Unlike the watermark dialog, this one does not save the controls first; LoadCrop runs
        // only when the dialog returns true.
        if (mediaFile != null && SelectCropForm.ShowCropDialog(this, mediaFile))
        {
            LoadCrop();
        }
    }

    private void lblWMSizeDelay_Click(object sender, EventArgs e)
    {
        // The dialog receives true only in folder mode with multiple watermarks ticked.
        DelayShowFrom.ShowSettingsDialog(this, cbWMType.Checked && cbMultiWM.Checked);
    }

    private void lblPipStyle_Click(object sender, EventArgs e)
    {
        PipStyleFrom.ShowStyleDialog(this);
    }

    private void lblFrame_Click(object sender, EventArgs e)
    {
        FrameStyleForm.ShowStyleDialog(this);
    }

    private void lblText1_Click(object sender, EventArgs e)
    {
        EditText(AppSettings.GetText1(), cbText1, txtText1);
    }

    private void lblText2_Click(object sender, EventArgs e)
    {
        EditText(AppSettings.GetText2(), cbText2, txtText2);
    }

    private void lblText3_Click(object sender, EventArgs e)
    {
        EditText(AppSettings.GetText3(), cbText3, txtText3);
    }

    private void EditText(SymeFen.Text text, CheckBox enabled, TextBox content)
    {
        // The box's current text goes into the option first, so the dialog starts from what is
        // typed; when the dialog is accepted, both Enabled and Content are copied back to the
        // checkbox and the box.
        text.Content = content.Text;
        if (TextForm.EditText(this, text))
        {
            enabled.Checked = text.Enabled;
            content.Text = text.Content;
        }
    }

    private void lblEffects_Click(object sender, EventArgs e)
    {
        EffectsFrom.Prompt(this);
    }

    // 选中的（或第一个）视频，没有时提示
    private MediaFile GetCurrentMedia()
    {
        // A missing host form is treated the same as having no media: both show the warning and
        // return null.
        MediaFile mediaFile = hostForm == null ? null : hostForm.GetCurrentMedia();
        if (mediaFile == null)
        {
            MessageHelper.ShowWarning(this, "请先添加视频文件。");
        }
        return mediaFile;
    }
    #endregion

    #region 预览
    // 把控件的值写入选项后，在选中视频的一帧上预览该选项（文件名模式的文本取该视频的文件名）
    private void Preview(OptionBase option)
    {
        MediaFile mediaFile = GetCurrentMedia();
        if (mediaFile != null)
        {
            // SaveAllControls runs after SetTextsFromFileName, so any text that call puts into
            // controls is included in the saved settings; each preview also fires applyHandler.
            SetTextsFromFileName(mediaFile.GetSourcePath());
            SaveAllControls();
            hostForm.PreviewOption(option);
        }
    }

    /// <summary>
    /// Each link passes the option it previews, but Preview saves all options whichever one is
    /// shown.
    /// </summary>
    private void lblRWPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetRemoveWatermark()); }
    private void lblAWPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetAddWatermark()); }
    private void lblCropPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetCrop()); }
    private void lblPipPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetPip()); }
    private void lblTrimPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetTrim()); }
    private void lblFramePreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetFrame()); }
    private void lblSpeedPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetSpeed()); }
    private void lblText1Preview_Click(object sender, EventArgs e) { Preview(AppSettings.GetText1()); }
    private void lblText2Preview_Click(object sender, EventArgs e) { Preview(AppSettings.GetText2()); }
    private void lblText3Preview_Click(object sender, EventArgs e) { Preview(AppSettings.GetText3()); }
    private void lblAdjustPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetAdjust()); }
    private void lblSplitScreenPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetSplitScreen()); }
    private void lblResoPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetResolution()); }
    private void lblRFPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetRotateFlip()); }
    private void lblRemoveFramePreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetRemoveFrame()); }
    private void lblZoomPreview_Click(object sender, EventArgs e) { Preview(AppSettings.GetZoom()); }
    #endregion
}
