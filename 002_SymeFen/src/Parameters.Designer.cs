using System;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Parameters : System.Windows.Forms.UserControl
{
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.pnlResolution = new System.Windows.Forms.Panel();
		this.nudShadowValue = new WheelNumericUpDown();
		this.cbShadow = new DpiCheckBox();
		this.nudBokehValue = new WheelNumericUpDown();
		this.bgBokehCheck = new DpiCheckBox();
		this.imgVBG = new System.Windows.Forms.PictureBox();
		this.cbBackground = new DpiCheckBox();
		this.lblMode = new TextLabel();
		this.rbScale = new DpiRadioButton();
		this.rbCrop = new DpiRadioButton();
		this.rbZoom = new DpiRadioButton();
		this.btnOutputFolder = new System.Windows.Forms.Button();
		this.txtOutputFolder = new System.Windows.Forms.TextBox();
		this.pnlRotate = new System.Windows.Forms.Panel();
		this.cbFullShow = new DpiCheckBox();
		this.imgRemoveBlack = new System.Windows.Forms.PictureBox();
		this.cbRemoveBlack = new DpiCheckBox();
		this.nudAngleS = new WheelNumericUpDown();
		this.lblLine00 = new TextLabel();
		this.nudAngleE = new WheelNumericUpDown();
		this.rbCustom = new DpiRadioButton();
		this.verticalFlipRadio = new DpiRadioButton();
		this.rotate90LeftRadio = new DpiRadioButton();
		this.rotate90RightRadio = new DpiRadioButton();
		this.rbHFlip = new DpiRadioButton();
		this.pnlAdjust = new System.Windows.Forms.Panel();
		this.imgDenoise = new System.Windows.Forms.PictureBox();
		this.imgSharpen = new System.Windows.Forms.PictureBox();
		this.imgSaturation = new System.Windows.Forms.PictureBox();
		this.imgContrast = new System.Windows.Forms.PictureBox();
		this.imgBrightness = new System.Windows.Forms.PictureBox();
		this.lblBrightness = new TextLabel();
		this.nudBrightnessS = new WheelNumericUpDown();
		this.lblLine01 = new TextLabel();
		this.nudBrightnessE = new WheelNumericUpDown();
		this.lblContrast = new TextLabel();
		this.nudContrastS = new WheelNumericUpDown();
		this.lblLine02 = new TextLabel();
		this.nudContrastE = new WheelNumericUpDown();
		this.lblSaturation = new TextLabel();
		this.nudSaturationS = new WheelNumericUpDown();
		this.lblLine03 = new TextLabel();
		this.nudSaturationE = new WheelNumericUpDown();
		this.lblSharpen = new TextLabel();
		this.nudSharpenS = new WheelNumericUpDown();
		this.lblLine04 = new TextLabel();
		this.nudSharpenE = new WheelNumericUpDown();
		this.lblDenoise = new TextLabel();
		this.nudDenoiseS = new WheelNumericUpDown();
		this.lblLine05 = new TextLabel();
		this.nudDenoiseE = new WheelNumericUpDown();
		this.hoverTips = new System.Windows.Forms.ToolTip(this.components);
		this.txtBGMusic = new System.Windows.Forms.TextBox();
		this.imgRemoveFrame = new System.Windows.Forms.PictureBox();
		this.imgBitrate = new System.Windows.Forms.PictureBox();
		this.imgZoom = new System.Windows.Forms.PictureBox();
		this.imgSwap = new System.Windows.Forms.PictureBox();
		this.imgWatermark = new System.Windows.Forms.PictureBox();
		this.imgRandomWM = new System.Windows.Forms.PictureBox();
		this.cbWMType = new DpiCheckBox();
		this.pipBackgroundFolderCheck = new DpiCheckBox();
		this.imgTrim = new System.Windows.Forms.PictureBox();
		this.cbFrameType = new DpiCheckBox();
		this.cbEndingType = new DpiCheckBox();
		this.cbOpeningType = new DpiCheckBox();
		this.imgSpeedPreview = new System.Windows.Forms.PictureBox();
		this.cbBGMType = new DpiCheckBox();
		this.cbMultiWM = new DpiCheckBox();
		this.cbResoType = new System.Windows.Forms.ComboBox();
		this.cbDirection = new System.Windows.Forms.ComboBox();
		this.pnlBitrate = new System.Windows.Forms.Panel();
		this.lblKbs = new TextLabel();
		this.cbSolidBitrate = new System.Windows.Forms.ComboBox();
		this.rbSolidBitrate = new DpiRadioButton();
		this.rbMultiBitrate = new DpiRadioButton();
		this.nudBitrateS = new WheelNumericUpDown();
		this.lblLine15 = new TextLabel();
		this.lblBitrateDesc = new TextLabel();
		this.nudBitrateE = new WheelNumericUpDown();
		this.lblRFPreview = new TextLabel();
		this.lblRangeDesc = new TextLabel();
		this.lblEffects = new TextLabel();
		this.lblRemoveFramePreview = new TextLabel();
		this.lblReset = new TextLabel();
		this.cbSSBokeh = new DpiCheckBox();
		this.lblZoomPreview = new TextLabel();
		this.lblZoomDesc = new TextLabel();
		this.nudZoomS = new WheelNumericUpDown();
		this.lblLine12 = new TextLabel();
		this.nudZoomE = new WheelNumericUpDown();
		this.cbZoom = new DpiCheckBox();
		this.lblRemoveFrameDesc = new TextLabel();
		this.nudRemoveS = new WheelNumericUpDown();
		this.lblLine14 = new TextLabel();
		this.nudRemoveE = new WheelNumericUpDown();
		this.cbRemoveFrame = new DpiCheckBox();
		this.lblDirection = new TextLabel();
		this.lblSplitScreenPreview = new TextLabel();
		this.nudSplitNumber = new WheelNumericUpDown();
		this.cbSplitScreen = new DpiCheckBox();
		this.cbBitrate = new DpiCheckBox();
		this.txtWidth = new NumericTextBox();
		this.txtHeight = new NumericTextBox();
		this.lblX = new TextLabel();
		this.lblResoPreview = new TextLabel();
		this.lblAdjustPreview = new TextLabel();
		this.lblFpsDesc = new TextLabel();
		this.nudFpsS = new WheelNumericUpDown();
		this.lblLine10 = new TextLabel();
		this.nudFpsE = new WheelNumericUpDown();
		this.cbFps = new DpiCheckBox();
		this.lblOutputFolder = new TextLabel();
		this.cbRotateFlip = new DpiCheckBox();
		this.cbResolution = new DpiCheckBox();
		this.cbAdjust = new DpiCheckBox();
		this.tcOperate = new OperateTabControl();
		this.removewmPage = new System.Windows.Forms.TabPage();
		this.lblRWPreview = new TextLabel();
		this.txtY2 = new NumericTextBox();
		this.lblY2 = new TextLabel();
		this.txtX2 = new NumericTextBox();
		this.lblX2 = new TextLabel();
		this.txtHeight2 = new NumericTextBox();
		this.lblHeight2 = new TextLabel();
		this.txtWidth2 = new NumericTextBox();
		this.lblWidth2 = new TextLabel();
		this.txtY1 = new NumericTextBox();
		this.lblY1 = new TextLabel();
		this.txtX1 = new NumericTextBox();
		this.lblX1 = new TextLabel();
		this.txtHeight1 = new NumericTextBox();
		this.lblHeight1 = new TextLabel();
		this.txtWidth1 = new NumericTextBox();
		this.lblWMArea2 = new TextLabel();
		this.lblWMArea1 = new TextLabel();
		this.lblSetWatermark = new TextLabel();
		this.lblRWPeriod = new TextLabel();
		this.cbWMKind = new System.Windows.Forms.ComboBox();
		this.lblWMKind = new TextLabel();
		this.lblWidth1 = new TextLabel();
		this.addwmPage = new System.Windows.Forms.TabPage();
		this.cbWMPosition = new System.Windows.Forms.ComboBox();
		this.cbWMFill = new DpiCheckBox();
		this.lblWMSizeDelay = new TextLabel();
		this.cbWMScroll = new DpiCheckBox();
		this.lblWMAlpha = new TextLabel();
		this.nudWMAlpha = new WheelNumericUpDown();
		this.lblAWPreview = new TextLabel();
		this.lblXY = new TextLabel();
		this.btnWatermark = new System.Windows.Forms.Button();
		this.txtWatermark = new System.Windows.Forms.TextBox();
		this.cbWatermark = new DpiCheckBox();
		this.lblWMPosition = new TextLabel();
		this.watermarkOffsetX = new NumericTextBox();
		this.txtWMY = new NumericTextBox();
		this.lblWMX = new TextLabel();
		this.lblWMY = new TextLabel();
		this.cropPage = new System.Windows.Forms.TabPage();
		this.lblCropPreview = new TextLabel();
		this.lblSetCropArea = new TextLabel();
		this.cbCrop = new DpiCheckBox();
		this.lblCropLeft = new TextLabel();
		this.lblCropTop = new TextLabel();
		this.lblCropRight = new TextLabel();
		this.txtCropRight = new NumericTextBox();
		this.txtCropLeft = new NumericTextBox();
		this.txtCropBottom = new NumericTextBox();
		this.txtCropTop = new NumericTextBox();
		this.lblCropBottom = new TextLabel();
		this.pipPage = new System.Windows.Forms.TabPage();
		this.lblPipStyle = new TextLabel();
		this.nudPipBokehValue = new WheelNumericUpDown();
		this.pipBackgroundBokehCheck = new DpiCheckBox();
		this.lblPipPreview = new TextLabel();
		this.lblHSpace = new TextLabel();
		this.lblVSpace = new TextLabel();
		this.btnPicture = new System.Windows.Forms.Button();
		this.txtPicture = new System.Windows.Forms.TextBox();
		this.pipCheck = new DpiCheckBox();
		this.rbVideoMode = new DpiRadioButton();
		this.rbPictureMode = new DpiRadioButton();
		this.txtHSpace = new NumericTextBox();
		this.txtVSpace = new NumericTextBox();
		this.trimPage = new System.Windows.Forms.TabPage();
		this.txtOEMinLength = new NumericTextBox();
		this.cbOEMinLength = new DpiCheckBox();
		this.lblTrimPreview = new TextLabel();
		this.rbTrim = new DpiRadioButton();
		this.rbOpenEnd = new DpiRadioButton();
		this.cbTrim = new DpiCheckBox();
		this.txtStart = new NumericTextBox();
		this.txtLength = new NumericTextBox();
		this.txtBeginS = new NumericTextBox();
		this.txtEndS = new NumericTextBox();
		this.lblBeginT = new TextLabel();
		this.lblEnd = new TextLabel();
		this.lblStart = new TextLabel();
		this.lblLength = new TextLabel();
		this.openendPage = new System.Windows.Forms.TabPage();
		this.lblFrame = new TextLabel();
		this.lblFramePreview = new TextLabel();
		this.btnFrame = new System.Windows.Forms.Button();
		this.txtFrame = new System.Windows.Forms.TextBox();
		this.cbFrame = new DpiCheckBox();
		this.btnEnding = new System.Windows.Forms.Button();
		this.txtEnding = new System.Windows.Forms.TextBox();
		this.cbEnding = new DpiCheckBox();
		this.btnOpening = new System.Windows.Forms.Button();
		this.txtOpening = new System.Windows.Forms.TextBox();
		this.cbOpening = new DpiCheckBox();
		this.speedPage = new System.Windows.Forms.TabPage();
		this.cbChangeTone = new DpiCheckBox();
		this.cbRandomMerge = new DpiCheckBox();
		this.txtMinLength = new NumericTextBox();
		this.cbMinLength = new DpiCheckBox();
		this.lblSpeedPreview = new TextLabel();
		this.lblMultiple = new TextLabel();
		this.nudPeriod = new WheelNumericUpDown();
		this.cbSpeedVariable = new DpiCheckBox();
		this.lblSpeedDesc = new TextLabel();
		this.nudSpeedS = new WheelNumericUpDown();
		this.lblSpeed = new TextLabel();
		this.nudSpeedE = new WheelNumericUpDown();
		this.cbSpeed = new DpiCheckBox();
		this.textPage = new System.Windows.Forms.TabPage();
		this.lblText3Preview = new TextLabel();
		this.lblText3 = new TextLabel();
		this.txtText3 = new System.Windows.Forms.TextBox();
		this.cbText3 = new DpiCheckBox();
		this.lblText2Preview = new TextLabel();
		this.lblText1Preview = new TextLabel();
		this.lblText2 = new TextLabel();
		this.lblText1 = new TextLabel();
		this.txtText2 = new System.Windows.Forms.TextBox();
		this.cbText2 = new DpiCheckBox();
		this.txtText1 = new System.Windows.Forms.TextBox();
		this.cbText1 = new DpiCheckBox();
		this.bgmPage = new System.Windows.Forms.TabPage();
		this.nudDelay = new WheelNumericUpDown();
		this.cbDelay = new DpiCheckBox();
		this.nudFadeValue = new WheelNumericUpDown();
		this.cbFade = new DpiCheckBox();
		this.cbBGMRandom = new DpiCheckBox();
		this.cbBGMLoop = new DpiCheckBox();
		this.lblVolume = new TextLabel();
		this.lblBGMVolume = new TextLabel();
		this.btnBGMFile = new System.Windows.Forms.Button();
		this.bgMusicCheck = new DpiCheckBox();
		this.nudVolume = new WheelNumericUpDown();
		this.nudBGMVolume = new WheelNumericUpDown();
		this.pnlResolution.SuspendLayout();
		this.nudShadowValue.BeginInit();
		this.nudBokehValue.BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgVBG)).BeginInit();
		this.pnlRotate.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.imgRemoveBlack)).BeginInit();
		this.nudAngleS.BeginInit();
		this.nudAngleE.BeginInit();
		this.pnlAdjust.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.imgDenoise)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSharpen)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSaturation)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgContrast)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgBrightness)).BeginInit();
		this.nudBrightnessS.BeginInit();
		this.nudBrightnessE.BeginInit();
		this.nudContrastS.BeginInit();
		this.nudContrastE.BeginInit();
		this.nudSaturationS.BeginInit();
		this.nudSaturationE.BeginInit();
		this.nudSharpenS.BeginInit();
		this.nudSharpenE.BeginInit();
		this.nudDenoiseS.BeginInit();
		this.nudDenoiseE.BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgRemoveFrame)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgBitrate)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgZoom)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSwap)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgWatermark)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgRandomWM)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgTrim)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSpeedPreview)).BeginInit();
		this.pnlBitrate.SuspendLayout();
		this.nudBitrateS.BeginInit();
		this.nudBitrateE.BeginInit();
		this.nudZoomS.BeginInit();
		this.nudZoomE.BeginInit();
		this.nudRemoveS.BeginInit();
		this.nudRemoveE.BeginInit();
		this.nudSplitNumber.BeginInit();
		this.nudFpsS.BeginInit();
		this.nudFpsE.BeginInit();
		this.tcOperate.SuspendLayout();
		this.removewmPage.SuspendLayout();
		this.addwmPage.SuspendLayout();
		this.nudWMAlpha.BeginInit();
		this.cropPage.SuspendLayout();
		this.pipPage.SuspendLayout();
		this.nudPipBokehValue.BeginInit();
		this.trimPage.SuspendLayout();
		this.openendPage.SuspendLayout();
		this.speedPage.SuspendLayout();
		this.nudPeriod.BeginInit();
		this.nudSpeedS.BeginInit();
		this.nudSpeedE.BeginInit();
		this.textPage.SuspendLayout();
		this.bgmPage.SuspendLayout();
		this.nudDelay.BeginInit();
		this.nudFadeValue.BeginInit();
		this.nudVolume.BeginInit();
		this.nudBGMVolume.BeginInit();
		this.SuspendLayout();
		// 
		// pnlResolution
		// 
		this.pnlResolution.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.pnlResolution.Controls.Add(this.nudShadowValue);
		this.pnlResolution.Controls.Add(this.cbShadow);
		this.pnlResolution.Controls.Add(this.nudBokehValue);
		this.pnlResolution.Controls.Add(this.bgBokehCheck);
		this.pnlResolution.Controls.Add(this.imgVBG);
		this.pnlResolution.Controls.Add(this.cbBackground);
		this.pnlResolution.Controls.Add(this.lblMode);
		this.pnlResolution.Controls.Add(this.rbScale);
		this.pnlResolution.Controls.Add(this.rbCrop);
		this.pnlResolution.Controls.Add(this.rbZoom);
		this.pnlResolution.ForeColor = System.Drawing.Color.DimGray;
		this.pnlResolution.Location = new System.Drawing.Point(13, 252);
		this.pnlResolution.Name = "pnlResolution";
		this.pnlResolution.Size = new System.Drawing.Size(404, 24);
		this.pnlResolution.TabIndex = 10;
		// 
		// nudShadowValue
		// 
		this.nudShadowValue.DecimalPlaces = 1;
		this.nudShadowValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudShadowValue.Location = new System.Drawing.Point(330, 9);
		this.nudShadowValue.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudShadowValue.Name = "nudShadowValue";
		this.nudShadowValue.ReadOnly = true;
		this.nudShadowValue.Size = new System.Drawing.Size(45, 22);
		this.nudShadowValue.TabIndex = 55;
		this.nudShadowValue.WriteValue(new decimal(new int[] { 5, 0, 0, 65536 }));
		// 
		// cbShadow
		// 
		this.cbShadow.AutoSize = true;
		this.cbShadow.Location = new System.Drawing.Point(280, 12);
		this.cbShadow.Name = "cbShadow";
		this.cbShadow.Size = new System.Drawing.Size(50, 18);
		this.cbShadow.TabIndex = 54;
		this.cbShadow.Text = "倒影";
		this.cbShadow.UseVisualStyleBackColor = true;
		this.cbShadow.CheckedChanged += new System.EventHandler(this.cbShadow_CheckedChanged);
		// 
		// nudBokehValue
		// 
		this.nudBokehValue.DecimalPlaces = 1;
		this.nudBokehValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBokehValue.Location = new System.Drawing.Point(330, 1);
		this.nudBokehValue.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudBokehValue.Name = "nudBokehValue";
		this.nudBokehValue.ReadOnly = true;
		this.nudBokehValue.Size = new System.Drawing.Size(45, 22);
		this.nudBokehValue.TabIndex = 5;
		this.nudBokehValue.WriteValue(new decimal(new int[] { 5, 0, 0, 65536 }));
		// 
		// bgBokehCheck
		// 
		this.bgBokehCheck.AutoSize = true;
		this.bgBokehCheck.Location = new System.Drawing.Point(280, 4);
		this.bgBokehCheck.Name = "cbBGBokeh";
		this.bgBokehCheck.Size = new System.Drawing.Size(50, 18);
		this.bgBokehCheck.TabIndex = 4;
		this.bgBokehCheck.Text = "虚化";
		this.bgBokehCheck.UseVisualStyleBackColor = true;
		this.bgBokehCheck.CheckedChanged += new System.EventHandler(this.cbBGBokeh_CheckedChanged);
		// 
		// imgVBG
		// 
		this.imgVBG.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.imgVBG.Image = ImageResources.GetHelp();
		this.imgVBG.Location = new System.Drawing.Point(384, 5);
		this.imgVBG.Name = "imgVBG";
		this.imgVBG.Size = new System.Drawing.Size(16, 16);
		this.imgVBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgVBG.TabIndex = 53;
		this.imgVBG.TabStop = false;
		this.hoverTips.SetToolTip(this.imgVBG, "背景及虚化、倒影，在缩放模式为[原比例]时起作用。\r\n倒影功能在横屏转竖屏时起作用，其值为倒影透明度");
		// 
		// cbBackground
		// 
		this.cbBackground.AutoSize = true;
		this.cbBackground.Location = new System.Drawing.Point(230, 4);
		this.cbBackground.Name = "cbBackground";
		this.cbBackground.Size = new System.Drawing.Size(50, 18);
		this.cbBackground.TabIndex = 3;
		this.cbBackground.Text = "背景";
		this.cbBackground.UseVisualStyleBackColor = true;
		this.cbBackground.CheckedChanged += new System.EventHandler(this.cbBackground_CheckedChanged);
		// 
		// lblMode
		// 
		this.lblMode.AutoSize = true;
		this.lblMode.Location = new System.Drawing.Point(3, 5);
		this.lblMode.Name = "lblMode";
		this.lblMode.Size = new System.Drawing.Size(43, 14);
		this.lblMode.TabIndex = 52;
		this.lblMode.Text = "模式：";
		// 
		// rbScale
		// 
		this.rbScale.AutoSize = true;
		this.rbScale.Location = new System.Drawing.Point(157, 3);
		this.rbScale.Name = "rbScale";
		this.rbScale.Size = new System.Drawing.Size(61, 18);
		this.rbScale.TabIndex = 2;
		this.rbScale.Text = "原比例";
		this.rbScale.UseVisualStyleBackColor = true;
		this.rbScale.CheckedChanged += new System.EventHandler(this.rbZoom_CheckedChanged);
		// 
		// rbCrop
		// 
		this.rbCrop.AutoSize = true;
		this.rbCrop.Location = new System.Drawing.Point(102, 3);
		this.rbCrop.Name = "rbCrop";
		this.rbCrop.Size = new System.Drawing.Size(49, 18);
		this.rbCrop.TabIndex = 1;
		this.rbCrop.Text = "裁切";
		this.rbCrop.UseVisualStyleBackColor = true;
		this.rbCrop.CheckedChanged += new System.EventHandler(this.rbZoom_CheckedChanged);
		// 
		// rbZoom
		// 
		this.rbZoom.AutoSize = true;
		this.rbZoom.Checked = true;
		this.rbZoom.Location = new System.Drawing.Point(47, 3);
		this.rbZoom.Name = "rbZoom";
		this.rbZoom.Size = new System.Drawing.Size(49, 18);
		this.rbZoom.TabIndex = 0;
		this.rbZoom.TabStop = true;
		this.rbZoom.Text = "拉伸";
		this.rbZoom.UseVisualStyleBackColor = true;
		this.rbZoom.CheckedChanged += new System.EventHandler(this.rbZoom_CheckedChanged);
		// 
		// btnOutputFolder
		// 
		this.btnOutputFolder.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.btnOutputFolder.Location = new System.Drawing.Point(390, 483);
		this.btnOutputFolder.Name = "btnOutputFolder";
		this.btnOutputFolder.Size = new System.Drawing.Size(29, 23);
		this.btnOutputFolder.TabIndex = 25;
		this.btnOutputFolder.Text = "...";
		this.btnOutputFolder.UseVisualStyleBackColor = true;
		this.btnOutputFolder.Click += new System.EventHandler(this.btnOutputFolder_Click);
		// 
		// txtOutputFolder
		// 
		this.txtOutputFolder.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.txtOutputFolder.BackColor = System.Drawing.SystemColors.Window;
		this.txtOutputFolder.Location = new System.Drawing.Point(67, 483);
		this.txtOutputFolder.Name = "txtOutputFolder";
		this.txtOutputFolder.ReadOnly = true;
		this.txtOutputFolder.Size = new System.Drawing.Size(318, 22);
		this.txtOutputFolder.TabIndex = 24;
		// 
		// pnlRotate
		// 
		this.pnlRotate.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.pnlRotate.Controls.Add(this.cbFullShow);
		this.pnlRotate.Controls.Add(this.imgRemoveBlack);
		this.pnlRotate.Controls.Add(this.cbRemoveBlack);
		this.pnlRotate.Controls.Add(this.nudAngleS);
		this.pnlRotate.Controls.Add(this.lblLine00);
		this.pnlRotate.Controls.Add(this.nudAngleE);
		this.pnlRotate.Controls.Add(this.rbCustom);
		this.pnlRotate.Controls.Add(this.verticalFlipRadio);
		this.pnlRotate.Controls.Add(this.rotate90LeftRadio);
		this.pnlRotate.Controls.Add(this.rotate90RightRadio);
		this.pnlRotate.Controls.Add(this.rbHFlip);
		this.pnlRotate.ForeColor = System.Drawing.Color.DimGray;
		this.pnlRotate.Location = new System.Drawing.Point(13, 290);
		this.pnlRotate.Name = "pnlRotate";
		this.pnlRotate.Size = new System.Drawing.Size(404, 47);
		this.pnlRotate.TabIndex = 12;
		// 
		// cbFullShow
		// 
		this.cbFullShow.AutoSize = true;
		this.cbFullShow.Location = new System.Drawing.Point(190, 25);
		this.cbFullShow.Name = "cbFullShow";
		this.cbFullShow.Size = new System.Drawing.Size(74, 18);
		this.cbFullShow.TabIndex = 7;
		this.cbFullShow.Tag = "9";
		this.cbFullShow.Text = "完全显示";
		this.cbFullShow.UseVisualStyleBackColor = true;
		this.cbFullShow.CheckedChanged += new System.EventHandler(this.cbFullShow_CheckedChanged);
		// 
		// imgRemoveBlack
		// 
		this.imgRemoveBlack.Image = ImageResources.GetHelp();
		this.imgRemoveBlack.Location = new System.Drawing.Point(344, 26);
		this.imgRemoveBlack.Name = "imgRemoveBlack";
		this.imgRemoveBlack.Size = new System.Drawing.Size(16, 16);
		this.imgRemoveBlack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgRemoveBlack.TabIndex = 124;
		this.imgRemoveBlack.TabStop = false;
		this.hoverTips.SetToolTip(this.imgRemoveBlack, "随机旋转模式下，去除产生的黑边部分。\r\n此功能与[完全显示]选项不可同时作用。");
		// 
		// cbRemoveBlack
		// 
		this.cbRemoveBlack.AutoSize = true;
		this.cbRemoveBlack.Checked = true;
		this.cbRemoveBlack.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbRemoveBlack.Location = new System.Drawing.Point(270, 25);
		this.cbRemoveBlack.Name = "cbRemoveBlack";
		this.cbRemoveBlack.Size = new System.Drawing.Size(74, 18);
		this.cbRemoveBlack.TabIndex = 8;
		this.cbRemoveBlack.Tag = "9";
		this.cbRemoveBlack.Text = "黑边去除";
		this.cbRemoveBlack.UseVisualStyleBackColor = true;
		this.cbRemoveBlack.CheckedChanged += new System.EventHandler(this.cbRemoveBlack_CheckedChanged);
		// 
		// nudAngleS
		// 
		this.nudAngleS.DecimalPlaces = 1;
		this.nudAngleS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudAngleS.Location = new System.Drawing.Point(63, 23);
		this.nudAngleS.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
		this.nudAngleS.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
		this.nudAngleS.Name = "nudAngleS";
		this.nudAngleS.Size = new System.Drawing.Size(53, 22);
		this.nudAngleS.TabIndex = 5;
		this.nudAngleS.WriteValue(new decimal(new int[] { 10, 0, 0, -2147418112 }));
		this.nudAngleS.ValueChanged += new System.EventHandler(this.nudAngleS_ValueChanged);
		// 
		// lblLine00
		// 
		this.lblLine00.AutoSize = true;
		this.lblLine00.Location = new System.Drawing.Point(118, 27);
		this.lblLine00.Name = "lblLine00";
		this.lblLine00.Size = new System.Drawing.Size(11, 14);
		this.lblLine00.TabIndex = 80;
		this.lblLine00.Text = "-";
		// 
		// nudAngleE
		// 
		this.nudAngleE.DecimalPlaces = 1;
		this.nudAngleE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudAngleE.Location = new System.Drawing.Point(131, 23);
		this.nudAngleE.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
		this.nudAngleE.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
		this.nudAngleE.Name = "nudAngleE";
		this.nudAngleE.Size = new System.Drawing.Size(53, 22);
		this.nudAngleE.TabIndex = 6;
		this.nudAngleE.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudAngleE.ValueChanged += new System.EventHandler(this.nudAngleE_ValueChanged);
		// 
		// rbCustom
		// 
		this.rbCustom.AutoSize = true;
		this.rbCustom.Location = new System.Drawing.Point(6, 25);
		this.rbCustom.Name = "rbCustom";
		this.rbCustom.Size = new System.Drawing.Size(49, 18);
		this.rbCustom.TabIndex = 4;
		this.rbCustom.Text = "随机";
		this.rbCustom.UseVisualStyleBackColor = true;
		this.rbCustom.CheckedChanged += new System.EventHandler(this.rbHFlip_CheckedChanged);
		// 
		// verticalFlipRadio
		// 
		this.verticalFlipRadio.AutoSize = true;
		this.verticalFlipRadio.Location = new System.Drawing.Point(247, 3);
		this.verticalFlipRadio.Name = "rbVFlip";
		this.verticalFlipRadio.Size = new System.Drawing.Size(73, 18);
		this.verticalFlipRadio.TabIndex = 3;
		this.verticalFlipRadio.Text = "垂直翻转";
		this.verticalFlipRadio.UseVisualStyleBackColor = true;
		this.verticalFlipRadio.CheckedChanged += new System.EventHandler(this.rbHFlip_CheckedChanged);
		// 
		// rotate90LeftRadio
		// 
		this.rotate90LeftRadio.AutoSize = true;
		this.rotate90LeftRadio.Checked = true;
		this.rotate90LeftRadio.Location = new System.Drawing.Point(6, 3);
		this.rotate90LeftRadio.Name = "rb90L";
		this.rotate90LeftRadio.Size = new System.Drawing.Size(75, 18);
		this.rotate90LeftRadio.TabIndex = 0;
		this.rotate90LeftRadio.TabStop = true;
		this.rotate90LeftRadio.Text = "左转90度";
		this.rotate90LeftRadio.UseVisualStyleBackColor = true;
		this.rotate90LeftRadio.CheckedChanged += new System.EventHandler(this.rbHFlip_CheckedChanged);
		// 
		// rotate90RightRadio
		// 
		this.rotate90RightRadio.AutoSize = true;
		this.rotate90RightRadio.Location = new System.Drawing.Point(87, 3);
		this.rotate90RightRadio.Name = "rb90R";
		this.rotate90RightRadio.Size = new System.Drawing.Size(75, 18);
		this.rotate90RightRadio.TabIndex = 1;
		this.rotate90RightRadio.Text = "右转90度";
		this.rotate90RightRadio.UseVisualStyleBackColor = true;
		this.rotate90RightRadio.CheckedChanged += new System.EventHandler(this.rbHFlip_CheckedChanged);
		// 
		// rbHFlip
		// 
		this.rbHFlip.AutoSize = true;
		this.rbHFlip.Location = new System.Drawing.Point(168, 3);
		this.rbHFlip.Name = "rbHFlip";
		this.rbHFlip.Size = new System.Drawing.Size(73, 18);
		this.rbHFlip.TabIndex = 2;
		this.rbHFlip.Text = "水平翻转";
		this.rbHFlip.UseVisualStyleBackColor = true;
		this.rbHFlip.CheckedChanged += new System.EventHandler(this.rbHFlip_CheckedChanged);
		// 
		// pnlAdjust
		// 
		this.pnlAdjust.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.pnlAdjust.Controls.Add(this.imgDenoise);
		this.pnlAdjust.Controls.Add(this.imgSharpen);
		this.pnlAdjust.Controls.Add(this.imgSaturation);
		this.pnlAdjust.Controls.Add(this.imgContrast);
		this.pnlAdjust.Controls.Add(this.imgBrightness);
		this.pnlAdjust.Controls.Add(this.lblBrightness);
		this.pnlAdjust.Controls.Add(this.nudBrightnessS);
		this.pnlAdjust.Controls.Add(this.lblLine01);
		this.pnlAdjust.Controls.Add(this.nudBrightnessE);
		this.pnlAdjust.Controls.Add(this.lblContrast);
		this.pnlAdjust.Controls.Add(this.nudContrastS);
		this.pnlAdjust.Controls.Add(this.lblLine02);
		this.pnlAdjust.Controls.Add(this.nudContrastE);
		this.pnlAdjust.Controls.Add(this.lblSaturation);
		this.pnlAdjust.Controls.Add(this.nudSaturationS);
		this.pnlAdjust.Controls.Add(this.lblLine03);
		this.pnlAdjust.Controls.Add(this.nudSaturationE);
		this.pnlAdjust.Controls.Add(this.lblSharpen);
		this.pnlAdjust.Controls.Add(this.nudSharpenS);
		this.pnlAdjust.Controls.Add(this.lblLine04);
		this.pnlAdjust.Controls.Add(this.nudSharpenE);
		this.pnlAdjust.Controls.Add(this.lblDenoise);
		this.pnlAdjust.Controls.Add(this.nudDenoiseS);
		this.pnlAdjust.Controls.Add(this.lblLine05);
		this.pnlAdjust.Controls.Add(this.nudDenoiseE);
		this.pnlAdjust.ForeColor = System.Drawing.Color.DimGray;
		this.pnlAdjust.Location = new System.Drawing.Point(13, 123);
		this.pnlAdjust.Name = "pnlAdjust";
		this.pnlAdjust.Size = new System.Drawing.Size(404, 76);
		this.pnlAdjust.TabIndex = 2;
		// 
		// imgDenoise
		// 
		this.imgDenoise.Image = ImageResources.GetHelp();
		this.imgDenoise.Location = new System.Drawing.Point(384, 31);
		this.imgDenoise.Name = "imgDenoise";
		this.imgDenoise.Size = new System.Drawing.Size(16, 16);
		this.imgDenoise.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgDenoise.TabIndex = 49;
		this.imgDenoise.TabStop = false;
		this.hoverTips.SetToolTip(this.imgDenoise, "降噪值范围：0~99，默认值4");
		// 
		// imgSharpen
		// 
		this.imgSharpen.Image = ImageResources.GetHelp();
		this.imgSharpen.Location = new System.Drawing.Point(384, 7);
		this.imgSharpen.Name = "imgSharpen";
		this.imgSharpen.Size = new System.Drawing.Size(16, 16);
		this.imgSharpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgSharpen.TabIndex = 48;
		this.imgSharpen.TabStop = false;
		this.hoverTips.SetToolTip(this.imgSharpen, "锐化值范围：-2.0~5.0，默认值1.0。若其值小于0，则为模糊");
		// 
		// imgSaturation
		// 
		this.imgSaturation.Image = ImageResources.GetHelp();
		this.imgSaturation.Location = new System.Drawing.Point(194, 55);
		this.imgSaturation.Name = "imgSaturation";
		this.imgSaturation.Size = new System.Drawing.Size(16, 16);
		this.imgSaturation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgSaturation.TabIndex = 47;
		this.imgSaturation.TabStop = false;
		this.hoverTips.SetToolTip(this.imgSaturation, "饱和度范围：0~3.0，默认值1.0");
		// 
		// imgContrast
		// 
		this.imgContrast.Image = ImageResources.GetHelp();
		this.imgContrast.Location = new System.Drawing.Point(194, 31);
		this.imgContrast.Name = "imgContrast";
		this.imgContrast.Size = new System.Drawing.Size(16, 16);
		this.imgContrast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgContrast.TabIndex = 46;
		this.imgContrast.TabStop = false;
		this.hoverTips.SetToolTip(this.imgContrast, "对比度范围：-2.0~2.0，默认值1.0");
		// 
		// imgBrightness
		// 
		this.imgBrightness.Image = ImageResources.GetHelp();
		this.imgBrightness.Location = new System.Drawing.Point(194, 7);
		this.imgBrightness.Name = "imgBrightness";
		this.imgBrightness.Size = new System.Drawing.Size(16, 16);
		this.imgBrightness.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgBrightness.TabIndex = 45;
		this.imgBrightness.TabStop = false;
		this.hoverTips.SetToolTip(this.imgBrightness, "亮度范围：-1.0~1.0，默认值0");
		// 
		// lblBrightness
		// 
		this.lblBrightness.AutoSize = true;
		this.lblBrightness.Location = new System.Drawing.Point(15, 7);
		this.lblBrightness.Name = "lblBrightness";
		this.lblBrightness.Size = new System.Drawing.Size(43, 14);
		this.lblBrightness.TabIndex = 18;
		this.lblBrightness.Text = "亮度：";
		// 
		// nudBrightnessS
		// 
		this.nudBrightnessS.DecimalPlaces = 2;
		this.nudBrightnessS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBrightnessS.Location = new System.Drawing.Point(59, 3);
		this.nudBrightnessS.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudBrightnessS.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
		this.nudBrightnessS.Name = "nudBrightnessS";
		this.nudBrightnessS.Size = new System.Drawing.Size(57, 22);
		this.nudBrightnessS.TabIndex = 0;
		this.nudBrightnessS.WriteValue(new decimal(new int[] { 0, 0, 0, 0 }));
		this.nudBrightnessS.ValueChanged += new System.EventHandler(this.nudBrightnessS_ValueChanged);
		// 
		// lblLine01
		// 
		this.lblLine01.AutoSize = true;
		this.lblLine01.Location = new System.Drawing.Point(118, 7);
		this.lblLine01.Name = "lblLine01";
		this.lblLine01.Size = new System.Drawing.Size(11, 14);
		this.lblLine01.TabIndex = 20;
		this.lblLine01.Text = "-";
		// 
		// nudBrightnessE
		// 
		this.nudBrightnessE.DecimalPlaces = 2;
		this.nudBrightnessE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBrightnessE.Location = new System.Drawing.Point(131, 3);
		this.nudBrightnessE.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudBrightnessE.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
		this.nudBrightnessE.Name = "nudBrightnessE";
		this.nudBrightnessE.Size = new System.Drawing.Size(57, 22);
		this.nudBrightnessE.TabIndex = 1;
		this.nudBrightnessE.WriteValue(new decimal(new int[] { 0, 0, 0, 0 }));
		this.nudBrightnessE.ValueChanged += new System.EventHandler(this.nudBrightnessE_ValueChanged);
		// 
		// lblContrast
		// 
		this.lblContrast.AutoSize = true;
		this.lblContrast.Location = new System.Drawing.Point(3, 31);
		this.lblContrast.Name = "lblContrast";
		this.lblContrast.Size = new System.Drawing.Size(55, 14);
		this.lblContrast.TabIndex = 22;
		this.lblContrast.Text = "对比度：";
		// 
		// nudContrastS
		// 
		this.nudContrastS.DecimalPlaces = 2;
		this.nudContrastS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudContrastS.Location = new System.Drawing.Point(59, 27);
		this.nudContrastS.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudContrastS.Minimum = new decimal(new int[] { 2, 0, 0, -2147483648 });
		this.nudContrastS.Name = "nudContrastS";
		this.nudContrastS.Size = new System.Drawing.Size(57, 22);
		this.nudContrastS.TabIndex = 2;
		this.nudContrastS.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudContrastS.ValueChanged += new System.EventHandler(this.nudContrastS_ValueChanged);
		// 
		// lblLine02
		// 
		this.lblLine02.AutoSize = true;
		this.lblLine02.Location = new System.Drawing.Point(118, 31);
		this.lblLine02.Name = "lblLine02";
		this.lblLine02.Size = new System.Drawing.Size(11, 14);
		this.lblLine02.TabIndex = 24;
		this.lblLine02.Text = "-";
		// 
		// nudContrastE
		// 
		this.nudContrastE.DecimalPlaces = 2;
		this.nudContrastE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudContrastE.Location = new System.Drawing.Point(131, 27);
		this.nudContrastE.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudContrastE.Minimum = new decimal(new int[] { 2, 0, 0, -2147483648 });
		this.nudContrastE.Name = "nudContrastE";
		this.nudContrastE.Size = new System.Drawing.Size(57, 22);
		this.nudContrastE.TabIndex = 3;
		this.nudContrastE.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudContrastE.ValueChanged += new System.EventHandler(this.nudContrastE_ValueChanged);
		// 
		// lblSaturation
		// 
		this.lblSaturation.AutoSize = true;
		this.lblSaturation.Location = new System.Drawing.Point(3, 55);
		this.lblSaturation.Name = "lblSaturation";
		this.lblSaturation.Size = new System.Drawing.Size(55, 14);
		this.lblSaturation.TabIndex = 26;
		this.lblSaturation.Text = "饱和度：";
		// 
		// nudSaturationS
		// 
		this.nudSaturationS.DecimalPlaces = 2;
		this.nudSaturationS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSaturationS.Location = new System.Drawing.Point(59, 51);
		this.nudSaturationS.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
		this.nudSaturationS.Name = "nudSaturationS";
		this.nudSaturationS.Size = new System.Drawing.Size(57, 22);
		this.nudSaturationS.TabIndex = 4;
		this.nudSaturationS.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudSaturationS.ValueChanged += new System.EventHandler(this.nudSaturationS_ValueChanged);
		// 
		// lblLine03
		// 
		this.lblLine03.AutoSize = true;
		this.lblLine03.Location = new System.Drawing.Point(118, 55);
		this.lblLine03.Name = "lblLine03";
		this.lblLine03.Size = new System.Drawing.Size(11, 14);
		this.lblLine03.TabIndex = 28;
		this.lblLine03.Text = "-";
		// 
		// nudSaturationE
		// 
		this.nudSaturationE.DecimalPlaces = 2;
		this.nudSaturationE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSaturationE.Location = new System.Drawing.Point(131, 51);
		this.nudSaturationE.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
		this.nudSaturationE.Name = "nudSaturationE";
		this.nudSaturationE.Size = new System.Drawing.Size(57, 22);
		this.nudSaturationE.TabIndex = 5;
		this.nudSaturationE.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudSaturationE.ValueChanged += new System.EventHandler(this.nudSaturationE_ValueChanged);
		// 
		// lblSharpen
		// 
		this.lblSharpen.AutoSize = true;
		this.lblSharpen.Location = new System.Drawing.Point(220, 7);
		this.lblSharpen.Name = "lblSharpen";
		this.lblSharpen.Size = new System.Drawing.Size(43, 14);
		this.lblSharpen.TabIndex = 30;
		this.lblSharpen.Text = "锐化：";
		// 
		// nudSharpenS
		// 
		this.nudSharpenS.DecimalPlaces = 1;
		this.nudSharpenS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSharpenS.Location = new System.Drawing.Point(265, 3);
		this.nudSharpenS.Maximum = new decimal(new int[] { 50, 0, 0, 65536 });
		this.nudSharpenS.Minimum = new decimal(new int[] { 20, 0, 0, -2147418112 });
		this.nudSharpenS.Name = "nudSharpenS";
		this.nudSharpenS.Size = new System.Drawing.Size(49, 22);
		this.nudSharpenS.TabIndex = 6;
		this.nudSharpenS.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudSharpenS.ValueChanged += new System.EventHandler(this.nudSharpenS_ValueChanged);
		// 
		// lblLine04
		// 
		this.lblLine04.AutoSize = true;
		this.lblLine04.ForeColor = System.Drawing.Color.DimGray;
		this.lblLine04.Location = new System.Drawing.Point(316, 7);
		this.lblLine04.Name = "lblLine04";
		this.lblLine04.Size = new System.Drawing.Size(11, 14);
		this.lblLine04.TabIndex = 32;
		this.lblLine04.Text = "-";
		// 
		// nudSharpenE
		// 
		this.nudSharpenE.DecimalPlaces = 1;
		this.nudSharpenE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSharpenE.Location = new System.Drawing.Point(329, 3);
		this.nudSharpenE.Maximum = new decimal(new int[] { 50, 0, 0, 65536 });
		this.nudSharpenE.Minimum = new decimal(new int[] { 20, 0, 0, -2147418112 });
		this.nudSharpenE.Name = "nudSharpenE";
		this.nudSharpenE.Size = new System.Drawing.Size(49, 22);
		this.nudSharpenE.TabIndex = 7;
		this.nudSharpenE.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		this.nudSharpenE.ValueChanged += new System.EventHandler(this.nudSharpenE_ValueChanged);
		// 
		// lblDenoise
		// 
		this.lblDenoise.AutoSize = true;
		this.lblDenoise.Location = new System.Drawing.Point(220, 31);
		this.lblDenoise.Name = "lblDenoise";
		this.lblDenoise.Size = new System.Drawing.Size(43, 14);
		this.lblDenoise.TabIndex = 34;
		this.lblDenoise.Text = "降噪：";
		// 
		// nudDenoiseS
		// 
		this.nudDenoiseS.Location = new System.Drawing.Point(265, 27);
		this.nudDenoiseS.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		this.nudDenoiseS.Name = "nudDenoiseS";
		this.nudDenoiseS.Size = new System.Drawing.Size(49, 22);
		this.nudDenoiseS.TabIndex = 8;
		this.nudDenoiseS.WriteValue(new decimal(new int[] { 4, 0, 0, 0 }));
		this.nudDenoiseS.ValueChanged += new System.EventHandler(this.nudDenoiseS_ValueChanged);
		// 
		// lblLine05
		// 
		this.lblLine05.AutoSize = true;
		this.lblLine05.ForeColor = System.Drawing.Color.DimGray;
		this.lblLine05.Location = new System.Drawing.Point(316, 31);
		this.lblLine05.Name = "lblLine05";
		this.lblLine05.Size = new System.Drawing.Size(11, 14);
		this.lblLine05.TabIndex = 36;
		this.lblLine05.Text = "-";
		// 
		// nudDenoiseE
		// 
		this.nudDenoiseE.Location = new System.Drawing.Point(329, 27);
		this.nudDenoiseE.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		this.nudDenoiseE.Name = "nudDenoiseE";
		this.nudDenoiseE.Size = new System.Drawing.Size(49, 22);
		this.nudDenoiseE.TabIndex = 9;
		this.nudDenoiseE.WriteValue(new decimal(new int[] { 4, 0, 0, 0 }));
		this.nudDenoiseE.ValueChanged += new System.EventHandler(this.nudDenoiseE_ValueChanged);
		// 
		// txtBGMusic
		// 
		this.txtBGMusic.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtBGMusic.Location = new System.Drawing.Point(88, 3);
		this.txtBGMusic.Name = "txtBGMusic";
		this.txtBGMusic.Size = new System.Drawing.Size(266, 22);
		this.txtBGMusic.TabIndex = 1;
		this.hoverTips.SetToolTip(this.txtBGMusic, "支持mp3、m4a文件");
		// 
		// imgRemoveFrame
		// 
		this.imgRemoveFrame.Image = ImageResources.GetHelp();
		this.imgRemoveFrame.Location = new System.Drawing.Point(266, 368);
		this.imgRemoveFrame.Name = "imgRemoveFrame";
		this.imgRemoveFrame.Size = new System.Drawing.Size(16, 16);
		this.imgRemoveFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgRemoveFrame.TabIndex = 123;
		this.imgRemoveFrame.TabStop = false;
		this.hoverTips.SetToolTip(this.imgRemoveFrame, "抽帧会导致视频时长缩短与播放加速");
		// 
		// imgBitrate
		// 
		this.imgBitrate.Image = ImageResources.GetHelp();
		this.imgBitrate.Location = new System.Drawing.Point(253, 4);
		this.imgBitrate.Name = "imgBitrate";
		this.imgBitrate.Size = new System.Drawing.Size(16, 16);
		this.imgBitrate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgBitrate.TabIndex = 94;
		this.imgBitrate.TabStop = false;
		this.hoverTips.SetToolTip(this.imgBitrate, "码率影响视频体积。1为保持源码率，小于1视频则被压缩");
		// 
		// imgZoom
		// 
		this.imgZoom.Image = ImageResources.GetHelp();
		this.imgZoom.Location = new System.Drawing.Point(266, 393);
		this.imgZoom.Name = "imgZoom";
		this.imgZoom.Size = new System.Drawing.Size(16, 16);
		this.imgZoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgZoom.TabIndex = 120;
		this.imgZoom.TabStop = false;
		this.hoverTips.SetToolTip(this.imgZoom, "画面动态缩放倍率，其值在0.0~1.0之间\r\n勾选动态缩放，视频之处理速度相对较慢");
		// 
		// imgSwap
		// 
		this.imgSwap.Cursor = System.Windows.Forms.Cursors.Hand;
		this.imgSwap.Image = ImageResources.GetSwap();
		this.imgSwap.Location = new System.Drawing.Point(240, 233);
		this.imgSwap.Name = "imgSwap";
		this.imgSwap.Size = new System.Drawing.Size(16, 16);
		this.imgSwap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgSwap.TabIndex = 95;
		this.imgSwap.TabStop = false;
		this.hoverTips.SetToolTip(this.imgSwap, "宽高互换");
		this.imgSwap.Click += new System.EventHandler(this.imgSwap_Click);
		// 
		// imgWatermark
		// 
		this.imgWatermark.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.imgWatermark.Image = ImageResources.GetHelp();
		this.imgWatermark.Location = new System.Drawing.Point(323, 7);
		this.imgWatermark.Name = "imgWatermark";
		this.imgWatermark.Size = new System.Drawing.Size(16, 16);
		this.imgWatermark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgWatermark.TabIndex = 54;
		this.imgWatermark.TabStop = false;
		this.hoverTips.SetToolTip(this.imgWatermark, "内置水印方案会代替自定义水印区域方案。\r\n自定义水印区域用于导入文件为同一分辨率情况。\r\n时段是擦除视频中指定一段时间的水印方法。");
		// 
		// imgRandomWM
		// 
		this.imgRandomWM.Image = ImageResources.GetHelp();
		this.imgRandomWM.Location = new System.Drawing.Point(393, 32);
		this.imgRandomWM.Name = "imgRandomWM";
		this.imgRandomWM.Size = new System.Drawing.Size(16, 16);
		this.imgRandomWM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgRandomWM.TabIndex = 128;
		this.imgRandomWM.TabStop = false;
		this.hoverTips.SetToolTip(this.imgRandomWM, "目录模式下，随机选择择水印在视频中依次显示；\r\n其显示规则，在[大小与延时]相关选项里进行设置。");
		// 
		// cbWMType
		// 
		this.cbWMType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.cbWMType.Appearance = System.Windows.Forms.Appearance.Button;
		this.cbWMType.AutoSize = true;
		this.cbWMType.FlatAppearance.BorderSize = 0;
		this.cbWMType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbWMType.Image = ImageResources.GetFolder();
		this.cbWMType.Location = new System.Drawing.Point(390, 4);
		this.cbWMType.Name = "cbWMType";
		this.cbWMType.Size = new System.Drawing.Size(22, 22);
		this.cbWMType.TabIndex = 3;
		this.cbWMType.Tag = "9";
		this.hoverTips.SetToolTip(this.cbWMType, "设置片头文件夹，随机选取片头");
		this.cbWMType.UseVisualStyleBackColor = true;
		this.cbWMType.CheckedChanged += new System.EventHandler(this.cbWMType_CheckedChanged);
		// 
		// pipBackgroundFolderCheck
		// 
		this.pipBackgroundFolderCheck.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.pipBackgroundFolderCheck.Appearance = System.Windows.Forms.Appearance.Button;
		this.pipBackgroundFolderCheck.AutoSize = true;
		this.pipBackgroundFolderCheck.FlatAppearance.BorderSize = 0;
		this.pipBackgroundFolderCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.pipBackgroundFolderCheck.Image = ImageResources.GetFolder();
		this.pipBackgroundFolderCheck.Location = new System.Drawing.Point(361, 51);
		this.pipBackgroundFolderCheck.Name = "cbPipBG";
		this.pipBackgroundFolderCheck.Size = new System.Drawing.Size(22, 22);
		this.pipBackgroundFolderCheck.TabIndex = 8;
		this.pipBackgroundFolderCheck.Tag = "9";
		this.hoverTips.SetToolTip(this.pipBackgroundFolderCheck, "设置背景资源文件夹，随机选取画中画背景图片\r\n");
		this.pipBackgroundFolderCheck.UseVisualStyleBackColor = true;
		this.pipBackgroundFolderCheck.CheckedChanged += new System.EventHandler(this.cbPipBG_CheckedChanged);
		// 
		// imgTrim
		// 
		this.imgTrim.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.imgTrim.Image = ImageResources.GetHelp();
		this.imgTrim.Location = new System.Drawing.Point(283, 7);
		this.imgTrim.Name = "imgTrim";
		this.imgTrim.Size = new System.Drawing.Size(16, 16);
		this.imgTrim.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgTrim.TabIndex = 60;
		this.imgTrim.TabStop = false;
		this.hoverTips.SetToolTip(this.imgTrim, "预览以关键帧为时间点，可能存在与设定值不对应情况，\r\n输出正常。\r\n最短时长：时长小于此值的视频文件，不进行去头尾操作");
		// 
		// cbFrameType
		// 
		this.cbFrameType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.cbFrameType.Appearance = System.Windows.Forms.Appearance.Button;
		this.cbFrameType.AutoSize = true;
		this.cbFrameType.FlatAppearance.BorderSize = 0;
		this.cbFrameType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbFrameType.Image = ImageResources.GetFolder();
		this.cbFrameType.Location = new System.Drawing.Point(298, 51);
		this.cbFrameType.Name = "cbFrameType";
		this.cbFrameType.Size = new System.Drawing.Size(22, 22);
		this.cbFrameType.TabIndex = 11;
		this.cbFrameType.Tag = "9";
		this.hoverTips.SetToolTip(this.cbFrameType, "设置相框文件夹，随机选取相框图片\r\n");
		this.cbFrameType.UseVisualStyleBackColor = true;
		this.cbFrameType.CheckedChanged += new System.EventHandler(this.cbFrameType_CheckedChanged);
		// 
		// cbEndingType
		// 
		this.cbEndingType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.cbEndingType.Appearance = System.Windows.Forms.Appearance.Button;
		this.cbEndingType.AutoSize = true;
		this.cbEndingType.FlatAppearance.BorderSize = 0;
		this.cbEndingType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbEndingType.Image = ImageResources.GetFolder();
		this.cbEndingType.Location = new System.Drawing.Point(390, 27);
		this.cbEndingType.Name = "cbEndingType";
		this.cbEndingType.Size = new System.Drawing.Size(22, 22);
		this.cbEndingType.TabIndex = 7;
		this.cbEndingType.Tag = "9";
		this.hoverTips.SetToolTip(this.cbEndingType, "设置片尾文件夹，随机选取片尾");
		this.cbEndingType.UseVisualStyleBackColor = true;
		this.cbEndingType.CheckedChanged += new System.EventHandler(this.cbEndingType_CheckedChanged);
		// 
		// cbOpeningType
		// 
		this.cbOpeningType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.cbOpeningType.Appearance = System.Windows.Forms.Appearance.Button;
		this.cbOpeningType.AutoSize = true;
		this.cbOpeningType.FlatAppearance.BorderSize = 0;
		this.cbOpeningType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbOpeningType.Image = ImageResources.GetFolder();
		this.cbOpeningType.Location = new System.Drawing.Point(390, 4);
		this.cbOpeningType.Name = "cbOpeningType";
		this.cbOpeningType.Size = new System.Drawing.Size(22, 22);
		this.cbOpeningType.TabIndex = 3;
		this.cbOpeningType.Tag = "9";
		this.hoverTips.SetToolTip(this.cbOpeningType, "设置片头文件夹，随机选取片头");
		this.cbOpeningType.UseVisualStyleBackColor = true;
		this.cbOpeningType.CheckedChanged += new System.EventHandler(this.cbOpeningType_CheckedChanged);
		// 
		// imgSpeedPreview
		// 
		this.imgSpeedPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.imgSpeedPreview.Image = ImageResources.GetHelp();
		this.imgSpeedPreview.Location = new System.Drawing.Point(283, 7);
		this.imgSpeedPreview.Name = "imgSpeedPreview";
		this.imgSpeedPreview.Size = new System.Drawing.Size(16, 16);
		this.imgSpeedPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.imgSpeedPreview.TabIndex = 97;
		this.imgSpeedPreview.TabStop = false;
		this.hoverTips.SetToolTip(this.imgSpeedPreview, "音频及分段变速重新编码才起作用，因此只预览视频部分固定变速\r\n提示：变速与抽帧同时勾选可能导致音视频不同步，不同时勾选为好");
		// 
		// cbBGMType
		// 
		this.cbBGMType.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.cbBGMType.Appearance = System.Windows.Forms.Appearance.Button;
		this.cbBGMType.AutoSize = true;
		this.cbBGMType.FlatAppearance.BorderSize = 0;
		this.cbBGMType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbBGMType.Image = ImageResources.GetFolder();
		this.cbBGMType.Location = new System.Drawing.Point(390, 4);
		this.cbBGMType.Name = "cbBGMType";
		this.cbBGMType.Size = new System.Drawing.Size(22, 22);
		this.cbBGMType.TabIndex = 3;
		this.cbBGMType.Tag = "9";
		this.hoverTips.SetToolTip(this.cbBGMType, "设置背景资源文件夹，随机选取画中画背景图片\r\n");
		this.cbBGMType.UseVisualStyleBackColor = true;
		this.cbBGMType.CheckedChanged += new System.EventHandler(this.cbBGMType_CheckedChanged);
		// 
		// cbMultiWM
		// 
		this.cbMultiWM.AutoSize = true;
		this.cbMultiWM.ForeColor = System.Drawing.Color.OrangeRed;
		this.cbMultiWM.Location = new System.Drawing.Point(223, 30);
		this.cbMultiWM.Name = "cbMultiWM";
		this.cbMultiWM.Size = new System.Drawing.Size(170, 18);
		this.cbMultiWM.TabIndex = 6;
		this.cbMultiWM.Tag = "9";
		this.cbMultiWM.Text = "随机添加水印文件依次显示";
		// 
		// cbResoType
		// 
		this.cbResoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbResoType.FormattingEnabled = true;
		this.cbResoType.Items.AddRange(new object[] {
            "自定义",
            "宽高互换",
            "360p",
            "480p",
            "720p",
            "1080p"});
		this.cbResoType.Location = new System.Drawing.Point(62, 230);
		this.cbResoType.Name = "cbResoType";
		this.cbResoType.Size = new System.Drawing.Size(73, 22);
		this.cbResoType.TabIndex = 7;
		this.cbResoType.SelectedIndexChanged += new System.EventHandler(this.cbResoType_SelectedIndexChanged);
		// 
		// cbDirection
		// 
		this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbDirection.FormattingEnabled = true;
		this.cbDirection.Items.AddRange(new object[] {
            "自动",
            "上下",
            "左右"});
		this.cbDirection.Location = new System.Drawing.Point(163, 202);
		this.cbDirection.Name = "cbDirection";
		this.cbDirection.Size = new System.Drawing.Size(47, 22);
		this.cbDirection.TabIndex = 5;
		// 
		// pnlBitrate
		// 
		this.pnlBitrate.Controls.Add(this.lblKbs);
		this.pnlBitrate.Controls.Add(this.cbSolidBitrate);
		this.pnlBitrate.Controls.Add(this.rbSolidBitrate);
		this.pnlBitrate.Controls.Add(this.rbMultiBitrate);
		this.pnlBitrate.Controls.Add(this.nudBitrateS);
		this.pnlBitrate.Controls.Add(this.lblLine15);
		this.pnlBitrate.Controls.Add(this.lblBitrateDesc);
		this.pnlBitrate.Controls.Add(this.nudBitrateE);
		this.pnlBitrate.Controls.Add(this.imgBitrate);
		this.pnlBitrate.Location = new System.Drawing.Point(13, 430);
		this.pnlBitrate.Name = "pnlBitrate";
		this.pnlBitrate.Size = new System.Drawing.Size(404, 47);
		this.pnlBitrate.TabIndex = 23;
		// 
		// lblKbs
		// 
		this.lblKbs.AutoSize = true;
		this.lblKbs.ForeColor = System.Drawing.Color.Gray;
		this.lblKbs.Location = new System.Drawing.Point(134, 29);
		this.lblKbs.Name = "lblKbs";
		this.lblKbs.Size = new System.Drawing.Size(30, 14);
		this.lblKbs.TabIndex = 95;
		this.lblKbs.Tag = "9";
		this.lblKbs.Text = "kb/s";
		// 
		// cbSolidBitrate
		// 
		this.cbSolidBitrate.Items.AddRange(new object[] {
            "保持原值",
            "512",
            "768",
            "1000",
            "1500",
            "2000",
            "3000",
            "4000",
            "6000"});
		this.cbSolidBitrate.Location = new System.Drawing.Point(63, 25);
		this.cbSolidBitrate.MaxLength = 6;
		this.cbSolidBitrate.Name = "cbSolidBitrate";
		this.cbSolidBitrate.Size = new System.Drawing.Size(69, 22);
		this.cbSolidBitrate.TabIndex = 4;
		this.cbSolidBitrate.Text = "3000";
		this.cbSolidBitrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSolidBitrate_KeyPress);
		this.cbSolidBitrate.Leave += new System.EventHandler(this.cbSolidBitrate_Leave);
		// 
		// rbSolidBitrate
		// 
		this.rbSolidBitrate.AutoSize = true;
		this.rbSolidBitrate.Location = new System.Drawing.Point(6, 25);
		this.rbSolidBitrate.Name = "rbSolidBitrate";
		this.rbSolidBitrate.Size = new System.Drawing.Size(49, 18);
		this.rbSolidBitrate.TabIndex = 3;
		this.rbSolidBitrate.Text = "定值";
		this.rbSolidBitrate.UseVisualStyleBackColor = true;
		this.rbSolidBitrate.CheckedChanged += new System.EventHandler(this.rbMultiBitrate_CheckedChanged);
		// 
		// rbMultiBitrate
		// 
		this.rbMultiBitrate.AutoSize = true;
		this.rbMultiBitrate.Checked = true;
		this.rbMultiBitrate.Location = new System.Drawing.Point(6, 3);
		this.rbMultiBitrate.Name = "rbMultiBitrate";
		this.rbMultiBitrate.Size = new System.Drawing.Size(49, 18);
		this.rbMultiBitrate.TabIndex = 0;
		this.rbMultiBitrate.TabStop = true;
		this.rbMultiBitrate.Text = "倍率";
		this.rbMultiBitrate.UseVisualStyleBackColor = true;
		this.rbMultiBitrate.CheckedChanged += new System.EventHandler(this.rbMultiBitrate_CheckedChanged);
		// 
		// nudBitrateS
		// 
		this.nudBitrateS.DecimalPlaces = 2;
		this.nudBitrateS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBitrateS.Location = new System.Drawing.Point(63, 1);
		this.nudBitrateS.Maximum = new decimal(new int[] { 80, 0, 0, 65536 });
		this.nudBitrateS.Minimum = new decimal(new int[] { 2, 0, 0, 65536 });
		this.nudBitrateS.Name = "nudBitrateS";
		this.nudBitrateS.Size = new System.Drawing.Size(53, 22);
		this.nudBitrateS.TabIndex = 1;
		this.nudBitrateS.WriteValue(new decimal(new int[] { 105, 0, 0, 131072 }));
		this.nudBitrateS.ValueChanged += new System.EventHandler(this.nudBitrateS_ValueChanged);
		// 
		// lblLine15
		// 
		this.lblLine15.AutoSize = true;
		this.lblLine15.Location = new System.Drawing.Point(118, 5);
		this.lblLine15.Name = "lblLine15";
		this.lblLine15.Size = new System.Drawing.Size(11, 14);
		this.lblLine15.TabIndex = 89;
		this.lblLine15.Text = "-";
		// 
		// lblBitrateDesc
		// 
		this.lblBitrateDesc.AutoSize = true;
		this.lblBitrateDesc.ForeColor = System.Drawing.Color.Gray;
		this.lblBitrateDesc.Location = new System.Drawing.Point(186, 5);
		this.lblBitrateDesc.Name = "lblBitrateDesc";
		this.lblBitrateDesc.Size = new System.Drawing.Size(62, 14);
		this.lblBitrateDesc.TabIndex = 91;
		this.lblBitrateDesc.Tag = "9";
		this.lblBitrateDesc.Text = "(0.2~8.0)";
		// 
		// nudBitrateE
		// 
		this.nudBitrateE.DecimalPlaces = 2;
		this.nudBitrateE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBitrateE.Location = new System.Drawing.Point(131, 1);
		this.nudBitrateE.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
		this.nudBitrateE.Minimum = new decimal(new int[] { 2, 0, 0, 65536 });
		this.nudBitrateE.Name = "nudBitrateE";
		this.nudBitrateE.Size = new System.Drawing.Size(53, 22);
		this.nudBitrateE.TabIndex = 2;
		this.nudBitrateE.WriteValue(new decimal(new int[] { 195, 0, 0, 131072 }));
		this.nudBitrateE.ValueChanged += new System.EventHandler(this.nudBitrateE_ValueChanged);
		// 
		// lblRFPreview
		// 
		this.lblRFPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblRFPreview.AutoSize = true;
		this.lblRFPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblRFPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblRFPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblRFPreview.Location = new System.Drawing.Point(388, 277);
		this.lblRFPreview.Name = "lblRFPreview";
		this.lblRFPreview.Size = new System.Drawing.Size(31, 14);
		this.lblRFPreview.TabIndex = 80;
		this.lblRFPreview.Tag = "9";
		this.lblRFPreview.Text = "预览";
		this.lblRFPreview.Click += new System.EventHandler(this.lblRFPreview_Click);
		// 
		// lblRangeDesc
		// 
		this.lblRangeDesc.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblRangeDesc.AutoSize = true;
		this.lblRangeDesc.BackColor = System.Drawing.Color.Transparent;
		this.lblRangeDesc.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblRangeDesc.Location = new System.Drawing.Point(292, 331);
		this.lblRangeDesc.Name = "lblRangeDesc";
		this.lblRangeDesc.Size = new System.Drawing.Size(127, 28);
		this.lblRangeDesc.TabIndex = 92;
		this.lblRangeDesc.Tag = "9";
		this.lblRangeDesc.Text = "以下诸值，\r\n不同视频随机取值调整";
		this.lblRangeDesc.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// lblEffects
		// 
		this.lblEffects.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblEffects.AutoSize = true;
		this.lblEffects.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblEffects.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblEffects.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblEffects.Location = new System.Drawing.Point(364, 181);
		this.lblEffects.Name = "lblEffects";
		this.lblEffects.Size = new System.Drawing.Size(55, 14);
		this.lblEffects.TabIndex = 79;
		this.lblEffects.Tag = "9";
		this.lblEffects.Text = "更多效果";
		this.lblEffects.Click += new System.EventHandler(this.lblEffects_Click);
		// 
		// lblRemoveFramePreview
		// 
		this.lblRemoveFramePreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblRemoveFramePreview.AutoSize = true;
		this.lblRemoveFramePreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblRemoveFramePreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblRemoveFramePreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblRemoveFramePreview.Location = new System.Drawing.Point(388, 369);
		this.lblRemoveFramePreview.Name = "lblRemoveFramePreview";
		this.lblRemoveFramePreview.Size = new System.Drawing.Size(31, 14);
		this.lblRemoveFramePreview.TabIndex = 122;
		this.lblRemoveFramePreview.Tag = "9";
		this.lblRemoveFramePreview.Text = "预览";
		this.lblRemoveFramePreview.Click += new System.EventHandler(this.lblRemoveFramePreview_Click);
		// 
		// lblReset
		// 
		this.lblReset.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblReset.AutoSize = true;
		this.lblReset.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblReset.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblReset.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblReset.Location = new System.Drawing.Point(364, 417);
		this.lblReset.Name = "lblReset";
		this.lblReset.Size = new System.Drawing.Size(55, 14);
		this.lblReset.TabIndex = 93;
		this.lblReset.Tag = "9";
		this.lblReset.Text = "参数重置";
		this.lblReset.Click += new System.EventHandler(this.lblReset_Click);
		// 
		// cbSSBokeh
		// 
		this.cbSSBokeh.AutoSize = true;
		this.cbSSBokeh.Location = new System.Drawing.Point(216, 206);
		this.cbSSBokeh.Name = "cbSSBokeh";
		this.cbSSBokeh.Size = new System.Drawing.Size(74, 18);
		this.cbSSBokeh.TabIndex = 121;
		this.cbSSBokeh.Text = "两端虚化";
		this.cbSSBokeh.UseVisualStyleBackColor = true;
		// 
		// lblZoomPreview
		// 
		this.lblZoomPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblZoomPreview.AutoSize = true;
		this.lblZoomPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblZoomPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblZoomPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblZoomPreview.Location = new System.Drawing.Point(388, 393);
		this.lblZoomPreview.Name = "lblZoomPreview";
		this.lblZoomPreview.Size = new System.Drawing.Size(31, 14);
		this.lblZoomPreview.TabIndex = 119;
		this.lblZoomPreview.Tag = "9";
		this.lblZoomPreview.Text = "预览";
		this.lblZoomPreview.Click += new System.EventHandler(this.lblZoomPreview_Click);
		// 
		// lblZoomDesc
		// 
		this.lblZoomDesc.AutoSize = true;
		this.lblZoomDesc.ForeColor = System.Drawing.Color.Gray;
		this.lblZoomDesc.Location = new System.Drawing.Point(199, 393);
		this.lblZoomDesc.Name = "lblZoomDesc";
		this.lblZoomDesc.Size = new System.Drawing.Size(62, 14);
		this.lblZoomDesc.TabIndex = 118;
		this.lblZoomDesc.Tag = "9";
		this.lblZoomDesc.Text = "(0.0~1.0)";
		// 
		// nudZoomS
		// 
		this.nudZoomS.DecimalPlaces = 2;
		this.nudZoomS.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
		this.nudZoomS.Location = new System.Drawing.Point(76, 389);
		this.nudZoomS.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudZoomS.Name = "nudZoomS";
		this.nudZoomS.Size = new System.Drawing.Size(53, 22);
		this.nudZoomS.TabIndex = 20;
		this.nudZoomS.WriteValue(new decimal(new int[] { 1, 0, 0, 131072 }));
		this.nudZoomS.ValueChanged += new System.EventHandler(this.nudZoomS_ValueChanged);
		// 
		// lblLine12
		// 
		this.lblLine12.AutoSize = true;
		this.lblLine12.Location = new System.Drawing.Point(131, 393);
		this.lblLine12.Name = "lblLine12";
		this.lblLine12.Size = new System.Drawing.Size(11, 14);
		this.lblLine12.TabIndex = 117;
		this.lblLine12.Text = "-";
		// 
		// nudZoomE
		// 
		this.nudZoomE.DecimalPlaces = 2;
		this.nudZoomE.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
		this.nudZoomE.Location = new System.Drawing.Point(144, 389);
		this.nudZoomE.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudZoomE.Name = "nudZoomE";
		this.nudZoomE.Size = new System.Drawing.Size(53, 22);
		this.nudZoomE.TabIndex = 21;
		this.nudZoomE.WriteValue(new decimal(new int[] { 1, 0, 0, 65536 }));
		this.nudZoomE.ValueChanged += new System.EventHandler(this.nudZoomE_ValueChanged);
		// 
		// cbZoom
		// 
		this.cbZoom.AutoSize = true;
		this.cbZoom.Location = new System.Drawing.Point(0, 391);
		this.cbZoom.Name = "cbZoom";
		this.cbZoom.Size = new System.Drawing.Size(74, 18);
		this.cbZoom.TabIndex = 19;
		this.cbZoom.Tag = "9";
		this.cbZoom.Text = "动态缩放";
		this.cbZoom.UseVisualStyleBackColor = true;
		this.cbZoom.CheckedChanged += new System.EventHandler(this.cbZoom_CheckedChanged);
		// 
		// lblRemoveFrameDesc
		// 
		this.lblRemoveFrameDesc.AutoSize = true;
		this.lblRemoveFrameDesc.ForeColor = System.Drawing.Color.Gray;
		this.lblRemoveFrameDesc.Location = new System.Drawing.Point(199, 369);
		this.lblRemoveFrameDesc.Name = "lblRemoveFrameDesc";
		this.lblRemoveFrameDesc.Size = new System.Drawing.Size(55, 14);
		this.lblRemoveFrameDesc.TabIndex = 113;
		this.lblRemoveFrameDesc.Tag = "9";
		this.lblRemoveFrameDesc.Text = "帧抽一帧";
		// 
		// nudRemoveS
		// 
		this.nudRemoveS.Location = new System.Drawing.Point(76, 365);
		this.nudRemoveS.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		this.nudRemoveS.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudRemoveS.Name = "nudRemoveS";
		this.nudRemoveS.Size = new System.Drawing.Size(53, 22);
		this.nudRemoveS.TabIndex = 17;
		this.nudRemoveS.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		this.nudRemoveS.ValueChanged += new System.EventHandler(this.nudRemoveS_ValueChanged);
		// 
		// lblLine14
		// 
		this.lblLine14.AutoSize = true;
		this.lblLine14.Location = new System.Drawing.Point(131, 369);
		this.lblLine14.Name = "lblLine14";
		this.lblLine14.Size = new System.Drawing.Size(11, 14);
		this.lblLine14.TabIndex = 112;
		this.lblLine14.Text = "-";
		// 
		// nudRemoveE
		// 
		this.nudRemoveE.Location = new System.Drawing.Point(144, 365);
		this.nudRemoveE.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		this.nudRemoveE.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudRemoveE.Name = "nudRemoveE";
		this.nudRemoveE.Size = new System.Drawing.Size(53, 22);
		this.nudRemoveE.TabIndex = 18;
		this.nudRemoveE.WriteValue(new decimal(new int[] { 9, 0, 0, 0 }));
		this.nudRemoveE.ValueChanged += new System.EventHandler(this.nudRemoveE_ValueChanged);
		// 
		// cbRemoveFrame
		// 
		this.cbRemoveFrame.AutoSize = true;
		this.cbRemoveFrame.Location = new System.Drawing.Point(0, 367);
		this.cbRemoveFrame.Name = "cbRemoveFrame";
		this.cbRemoveFrame.Size = new System.Drawing.Size(74, 18);
		this.cbRemoveFrame.TabIndex = 16;
		this.cbRemoveFrame.Tag = "9";
		this.cbRemoveFrame.Text = "抽帧 - 每";
		this.cbRemoveFrame.UseVisualStyleBackColor = true;
		this.cbRemoveFrame.CheckedChanged += new System.EventHandler(this.cbRemoveFrame_CheckedChanged);
		// 
		// lblDirection
		// 
		this.lblDirection.AutoSize = true;
		this.lblDirection.Location = new System.Drawing.Point(120, 207);
		this.lblDirection.Name = "lblDirection";
		this.lblDirection.Size = new System.Drawing.Size(43, 14);
		this.lblDirection.TabIndex = 108;
		this.lblDirection.Text = "方向：";
		// 
		// lblSplitScreenPreview
		// 
		this.lblSplitScreenPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblSplitScreenPreview.AutoSize = true;
		this.lblSplitScreenPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblSplitScreenPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblSplitScreenPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblSplitScreenPreview.Location = new System.Drawing.Point(388, 206);
		this.lblSplitScreenPreview.Name = "lblSplitScreenPreview";
		this.lblSplitScreenPreview.Size = new System.Drawing.Size(31, 14);
		this.lblSplitScreenPreview.TabIndex = 106;
		this.lblSplitScreenPreview.Tag = "9";
		this.lblSplitScreenPreview.Text = "预览";
		this.lblSplitScreenPreview.Click += new System.EventHandler(this.lblSplitScreenPreview_Click);
		// 
		// nudSplitNumber
		// 
		this.nudSplitNumber.Location = new System.Drawing.Point(19, 202);
		this.nudSplitNumber.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
		this.nudSplitNumber.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudSplitNumber.Name = "nudSplitNumber";
		this.nudSplitNumber.ReadOnly = true;
		this.nudSplitNumber.Size = new System.Drawing.Size(36, 22);
		this.nudSplitNumber.TabIndex = 4;
		this.nudSplitNumber.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		this.nudSplitNumber.ValueChanged += new System.EventHandler(this.nudSplitNumber_ValueChanged);
		// 
		// cbSplitScreen
		// 
		this.cbSplitScreen.AutoSize = true;
		this.cbSplitScreen.Location = new System.Drawing.Point(0, 206);
		this.cbSplitScreen.Name = "cbSplitScreen";
		this.cbSplitScreen.Size = new System.Drawing.Size(114, 18);
		this.cbSplitScreen.TabIndex = 3;
		this.cbSplitScreen.Tag = "9";
		this.cbSplitScreen.Text = "          宫格分屏";
		this.cbSplitScreen.UseVisualStyleBackColor = true;
		this.cbSplitScreen.CheckedChanged += new System.EventHandler(this.cbSplitScreen_CheckedChanged);
		// 
		// cbBitrate
		// 
		this.cbBitrate.AutoSize = true;
		this.cbBitrate.Location = new System.Drawing.Point(0, 415);
		this.cbBitrate.Name = "cbBitrate";
		this.cbBitrate.Size = new System.Drawing.Size(206, 18);
		this.cbBitrate.TabIndex = 22;
		this.cbBitrate.Tag = "9";
		this.cbBitrate.Text = "码率调整 - 决定视频体积与清晰度";
		this.cbBitrate.UseVisualStyleBackColor = true;
		this.cbBitrate.CheckedChanged += new System.EventHandler(this.cbBitrate_CheckedChanged);
		// 
		// txtWidth
		// 
		this.txtWidth.SetAllowDecimal(false);
		this.txtWidth.Location = new System.Drawing.Point(143, 230);
		this.txtWidth.MaxLength = 4;
		this.txtWidth.Name = "txtWidth";
		this.txtWidth.SetRequired(true);
		this.txtWidth.SetHint(null);
		this.txtWidth.Size = new System.Drawing.Size(36, 22);
		this.txtWidth.TabIndex = 8;
		this.txtWidth.Text = "1280";
		this.txtWidth.Leave += new System.EventHandler(this.txtWidth_Leave);
		// 
		// txtHeight
		// 
		this.txtHeight.SetAllowDecimal(false);
		this.txtHeight.Location = new System.Drawing.Point(198, 230);
		this.txtHeight.MaxLength = 4;
		this.txtHeight.Name = "txtHeight";
		this.txtHeight.SetRequired(true);
		this.txtHeight.SetHint(null);
		this.txtHeight.Size = new System.Drawing.Size(36, 22);
		this.txtHeight.TabIndex = 9;
		this.txtHeight.Text = "720";
		this.txtHeight.Leave += new System.EventHandler(this.txtHeight_Leave);
		// 
		// lblX
		// 
		this.lblX.AutoSize = true;
		this.lblX.Location = new System.Drawing.Point(182, 234);
		this.lblX.Name = "lblX";
		this.lblX.Size = new System.Drawing.Size(13, 14);
		this.lblX.TabIndex = 51;
		this.lblX.Text = "x";
		// 
		// lblResoPreview
		// 
		this.lblResoPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblResoPreview.AutoSize = true;
		this.lblResoPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblResoPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblResoPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblResoPreview.Location = new System.Drawing.Point(388, 234);
		this.lblResoPreview.Name = "lblResoPreview";
		this.lblResoPreview.Size = new System.Drawing.Size(31, 14);
		this.lblResoPreview.TabIndex = 79;
		this.lblResoPreview.Tag = "9";
		this.lblResoPreview.Text = "预览";
		this.lblResoPreview.Click += new System.EventHandler(this.lblResoPreview_Click);
		// 
		// lblAdjustPreview
		// 
		this.lblAdjustPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblAdjustPreview.AutoSize = true;
		this.lblAdjustPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblAdjustPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblAdjustPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblAdjustPreview.Location = new System.Drawing.Point(388, 107);
		this.lblAdjustPreview.Name = "lblAdjustPreview";
		this.lblAdjustPreview.Size = new System.Drawing.Size(31, 14);
		this.lblAdjustPreview.TabIndex = 78;
		this.lblAdjustPreview.Tag = "9";
		this.lblAdjustPreview.Text = "预览";
		this.lblAdjustPreview.Click += new System.EventHandler(this.lblAdjustPreview_Click);
		// 
		// lblFpsDesc
		// 
		this.lblFpsDesc.AutoSize = true;
		this.lblFpsDesc.ForeColor = System.Drawing.Color.Gray;
		this.lblFpsDesc.Location = new System.Drawing.Point(199, 344);
		this.lblFpsDesc.Name = "lblFpsDesc";
		this.lblFpsDesc.Size = new System.Drawing.Size(61, 14);
		this.lblFpsDesc.TabIndex = 77;
		this.lblFpsDesc.Tag = "9";
		this.lblFpsDesc.Text = "(12~120)";
		// 
		// nudFpsS
		// 
		this.nudFpsS.DecimalPlaces = 1;
		this.nudFpsS.Location = new System.Drawing.Point(76, 341);
		this.nudFpsS.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
		this.nudFpsS.Minimum = new decimal(new int[] { 12, 0, 0, 0 });
		this.nudFpsS.Name = "nudFpsS";
		this.nudFpsS.Size = new System.Drawing.Size(53, 22);
		this.nudFpsS.TabIndex = 14;
		this.nudFpsS.WriteValue(new decimal(new int[] { 24, 0, 0, 0 }));
		this.nudFpsS.ValueChanged += new System.EventHandler(this.nudFpsS_ValueChanged);
		// 
		// lblLine10
		// 
		this.lblLine10.AutoSize = true;
		this.lblLine10.Location = new System.Drawing.Point(131, 345);
		this.lblLine10.Name = "lblLine10";
		this.lblLine10.Size = new System.Drawing.Size(11, 14);
		this.lblLine10.TabIndex = 76;
		this.lblLine10.Text = "-";
		// 
		// nudFpsE
		// 
		this.nudFpsE.DecimalPlaces = 1;
		this.nudFpsE.Location = new System.Drawing.Point(144, 341);
		this.nudFpsE.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
		this.nudFpsE.Minimum = new decimal(new int[] { 12, 0, 0, 0 });
		this.nudFpsE.Name = "nudFpsE";
		this.nudFpsE.Size = new System.Drawing.Size(53, 22);
		this.nudFpsE.TabIndex = 15;
		this.nudFpsE.WriteValue(new decimal(new int[] { 30, 0, 0, 0 }));
		this.nudFpsE.ValueChanged += new System.EventHandler(this.nudFpsE_ValueChanged);
		// 
		// cbFps
		// 
		this.cbFps.AutoSize = true;
		this.cbFps.Checked = true;
		this.cbFps.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbFps.Location = new System.Drawing.Point(0, 343);
		this.cbFps.Name = "cbFps";
		this.cbFps.Size = new System.Drawing.Size(74, 18);
		this.cbFps.TabIndex = 13;
		this.cbFps.Tag = "9";
		this.cbFps.Text = "帧率设置";
		this.cbFps.UseVisualStyleBackColor = true;
		this.cbFps.CheckedChanged += new System.EventHandler(this.cbFps_CheckedChanged);
		// 
		// lblOutputFolder
		// 
		this.lblOutputFolder.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.lblOutputFolder.AutoSize = true;
		this.lblOutputFolder.Location = new System.Drawing.Point(-3, 487);
		this.lblOutputFolder.Name = "lblOutputFolder";
		this.lblOutputFolder.Size = new System.Drawing.Size(67, 14);
		this.lblOutputFolder.TabIndex = 65;
		this.lblOutputFolder.Text = "输出位置：";
		// 
		// cbRotateFlip
		// 
		this.cbRotateFlip.AutoSize = true;
		this.cbRotateFlip.Location = new System.Drawing.Point(0, 275);
		this.cbRotateFlip.Name = "cbRotateFlip";
		this.cbRotateFlip.Size = new System.Drawing.Size(82, 18);
		this.cbRotateFlip.TabIndex = 11;
		this.cbRotateFlip.Tag = "9";
		this.cbRotateFlip.Text = "旋转&&翻转";
		this.cbRotateFlip.UseVisualStyleBackColor = true;
		this.cbRotateFlip.CheckedChanged += new System.EventHandler(this.cbRotateFlip_CheckedChanged);
		// 
		// cbResolution
		// 
		this.cbResolution.AutoSize = true;
		this.cbResolution.Location = new System.Drawing.Point(0, 232);
		this.cbResolution.Name = "cbResolution";
		this.cbResolution.Size = new System.Drawing.Size(62, 18);
		this.cbResolution.TabIndex = 6;
		this.cbResolution.Tag = "9";
		this.cbResolution.Text = "分辨率";
		this.cbResolution.UseVisualStyleBackColor = true;
		this.cbResolution.CheckedChanged += new System.EventHandler(this.cbResolution_CheckedChanged);
		// 
		// cbAdjust
		// 
		this.cbAdjust.AutoSize = true;
		this.cbAdjust.Location = new System.Drawing.Point(0, 105);
		this.cbAdjust.Name = "cbAdjust";
		this.cbAdjust.Size = new System.Drawing.Size(204, 18);
		this.cbAdjust.TabIndex = 1;
		this.cbAdjust.Tag = "9";
		this.cbAdjust.Text = "画面调整(不同视频画面随机微调)";
		this.cbAdjust.UseVisualStyleBackColor = true;
		this.cbAdjust.CheckedChanged += new System.EventHandler(this.cbAdjust_CheckedChanged);
		// 
		// tcOperate
		// 
		this.tcOperate.Controls.Add(this.removewmPage);
		this.tcOperate.Controls.Add(this.addwmPage);
		this.tcOperate.Controls.Add(this.cropPage);
		this.tcOperate.Controls.Add(this.pipPage);
		this.tcOperate.Controls.Add(this.trimPage);
		this.tcOperate.Controls.Add(this.openendPage);
		this.tcOperate.Controls.Add(this.speedPage);
		this.tcOperate.Controls.Add(this.textPage);
		this.tcOperate.Controls.Add(this.bgmPage);
		this.tcOperate.Location = new System.Drawing.Point(0, 0);
		this.tcOperate.Name = "tcOperate";
		this.tcOperate.SelectedIndex = 0;
		this.tcOperate.Size = new System.Drawing.Size(420, 101);
		this.tcOperate.TabIndex = 0;
		// 
		// removewmPage
		// 
		this.removewmPage.Controls.Add(this.lblRWPreview);
		this.removewmPage.Controls.Add(this.imgWatermark);
		this.removewmPage.Controls.Add(this.txtY2);
		this.removewmPage.Controls.Add(this.lblY2);
		this.removewmPage.Controls.Add(this.txtX2);
		this.removewmPage.Controls.Add(this.lblX2);
		this.removewmPage.Controls.Add(this.txtHeight2);
		this.removewmPage.Controls.Add(this.lblHeight2);
		this.removewmPage.Controls.Add(this.txtWidth2);
		this.removewmPage.Controls.Add(this.lblWidth2);
		this.removewmPage.Controls.Add(this.txtY1);
		this.removewmPage.Controls.Add(this.lblY1);
		this.removewmPage.Controls.Add(this.txtX1);
		this.removewmPage.Controls.Add(this.lblX1);
		this.removewmPage.Controls.Add(this.txtHeight1);
		this.removewmPage.Controls.Add(this.lblHeight1);
		this.removewmPage.Controls.Add(this.txtWidth1);
		this.removewmPage.Controls.Add(this.lblWMArea2);
		this.removewmPage.Controls.Add(this.lblWMArea1);
		this.removewmPage.Controls.Add(this.lblSetWatermark);
		this.removewmPage.Controls.Add(this.lblRWPeriod);
		this.removewmPage.Controls.Add(this.cbWMKind);
		this.removewmPage.Controls.Add(this.lblWMKind);
		this.removewmPage.Controls.Add(this.lblWidth1);
		this.removewmPage.Location = new System.Drawing.Point(2, 22);
		this.removewmPage.Name = "removewmPage";
		this.removewmPage.Padding = new System.Windows.Forms.Padding(3);
		this.removewmPage.Size = new System.Drawing.Size(415, 77);
		this.removewmPage.TabIndex = 0;
		this.removewmPage.Text = "去水印";
		this.removewmPage.UseVisualStyleBackColor = true;
		// 
		// lblRWPreview
		// 
		this.lblRWPreview.AutoSize = true;
		this.lblRWPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblRWPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblRWPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblRWPreview.Location = new System.Drawing.Point(286, 7);
		this.lblRWPreview.Name = "lblRWPreview";
		this.lblRWPreview.Size = new System.Drawing.Size(31, 14);
		this.lblRWPreview.TabIndex = 55;
		this.lblRWPreview.Tag = "9";
		this.lblRWPreview.Text = "预览";
		this.lblRWPreview.Click += new System.EventHandler(this.lblRWPreview_Click);
		// 
		// txtY2
		// 
		this.txtY2.SetAllowDecimal(false);
		this.txtY2.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtY2.Location = new System.Drawing.Point(321, 53);
		this.txtY2.MaxLength = 4;
		this.txtY2.Name = "txtY2";
		this.txtY2.SetHint(null);
		this.txtY2.Size = new System.Drawing.Size(32, 20);
		this.txtY2.TabIndex = 10;
		// 
		// lblY2
		// 
		this.lblY2.AutoSize = true;
		this.lblY2.ForeColor = System.Drawing.Color.DimGray;
		this.lblY2.Location = new System.Drawing.Point(293, 56);
		this.lblY2.Name = "lblY2";
		this.lblY2.Size = new System.Drawing.Size(27, 14);
		this.lblY2.TabIndex = 20;
		this.lblY2.Text = "Y：";
		// 
		// txtX2
		// 
		this.txtX2.SetAllowDecimal(false);
		this.txtX2.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtX2.Location = new System.Drawing.Point(248, 53);
		this.txtX2.MaxLength = 4;
		this.txtX2.Name = "txtX2";
		this.txtX2.SetHint(null);
		this.txtX2.Size = new System.Drawing.Size(32, 20);
		this.txtX2.TabIndex = 9;
		// 
		// lblX2
		// 
		this.lblX2.AutoSize = true;
		this.lblX2.ForeColor = System.Drawing.Color.DimGray;
		this.lblX2.Location = new System.Drawing.Point(221, 56);
		this.lblX2.Name = "lblX2";
		this.lblX2.Size = new System.Drawing.Size(26, 14);
		this.lblX2.TabIndex = 18;
		this.lblX2.Text = "X：";
		// 
		// txtHeight2
		// 
		this.txtHeight2.SetAllowDecimal(false);
		this.txtHeight2.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtHeight2.Location = new System.Drawing.Point(176, 53);
		this.txtHeight2.MaxLength = 4;
		this.txtHeight2.Name = "txtHeight2";
		this.txtHeight2.SetHint(null);
		this.txtHeight2.Size = new System.Drawing.Size(32, 20);
		this.txtHeight2.TabIndex = 8;
		// 
		// lblHeight2
		// 
		this.lblHeight2.AutoSize = true;
		this.lblHeight2.ForeColor = System.Drawing.Color.DimGray;
		this.lblHeight2.Location = new System.Drawing.Point(148, 56);
		this.lblHeight2.Name = "lblHeight2";
		this.lblHeight2.Size = new System.Drawing.Size(27, 14);
		this.lblHeight2.TabIndex = 16;
		this.lblHeight2.Text = "H：";
		// 
		// txtWidth2
		// 
		this.txtWidth2.SetAllowDecimal(false);
		this.txtWidth2.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtWidth2.Location = new System.Drawing.Point(104, 53);
		this.txtWidth2.MaxLength = 4;
		this.txtWidth2.Name = "txtWidth2";
		this.txtWidth2.SetHint(null);
		this.txtWidth2.Size = new System.Drawing.Size(32, 20);
		this.txtWidth2.TabIndex = 7;
		// 
		// lblWidth2
		// 
		this.lblWidth2.AutoSize = true;
		this.lblWidth2.ForeColor = System.Drawing.Color.DimGray;
		this.lblWidth2.Location = new System.Drawing.Point(72, 56);
		this.lblWidth2.Name = "lblWidth2";
		this.lblWidth2.Size = new System.Drawing.Size(31, 14);
		this.lblWidth2.TabIndex = 14;
		this.lblWidth2.Text = "W：";
		// 
		// txtY1
		// 
		this.txtY1.SetAllowDecimal(false);
		this.txtY1.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtY1.Location = new System.Drawing.Point(321, 29);
		this.txtY1.MaxLength = 4;
		this.txtY1.Name = "txtY1";
		this.txtY1.SetHint(null);
		this.txtY1.Size = new System.Drawing.Size(32, 20);
		this.txtY1.TabIndex = 6;
		// 
		// lblY1
		// 
		this.lblY1.AutoSize = true;
		this.lblY1.ForeColor = System.Drawing.Color.DimGray;
		this.lblY1.Location = new System.Drawing.Point(293, 32);
		this.lblY1.Name = "lblY1";
		this.lblY1.Size = new System.Drawing.Size(27, 14);
		this.lblY1.TabIndex = 12;
		this.lblY1.Text = "Y：";
		// 
		// txtX1
		// 
		this.txtX1.SetAllowDecimal(false);
		this.txtX1.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtX1.Location = new System.Drawing.Point(248, 29);
		this.txtX1.MaxLength = 4;
		this.txtX1.Name = "txtX1";
		this.txtX1.SetHint(null);
		this.txtX1.Size = new System.Drawing.Size(32, 20);
		this.txtX1.TabIndex = 5;
		// 
		// lblX1
		// 
		this.lblX1.AutoSize = true;
		this.lblX1.ForeColor = System.Drawing.Color.DimGray;
		this.lblX1.Location = new System.Drawing.Point(221, 32);
		this.lblX1.Name = "lblX1";
		this.lblX1.Size = new System.Drawing.Size(26, 14);
		this.lblX1.TabIndex = 10;
		this.lblX1.Text = "X：";
		// 
		// txtHeight1
		// 
		this.txtHeight1.SetAllowDecimal(false);
		this.txtHeight1.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtHeight1.Location = new System.Drawing.Point(176, 29);
		this.txtHeight1.MaxLength = 4;
		this.txtHeight1.Name = "txtHeight1";
		this.txtHeight1.SetHint(null);
		this.txtHeight1.Size = new System.Drawing.Size(32, 20);
		this.txtHeight1.TabIndex = 4;
		// 
		// lblHeight1
		// 
		this.lblHeight1.AutoSize = true;
		this.lblHeight1.ForeColor = System.Drawing.Color.DimGray;
		this.lblHeight1.Location = new System.Drawing.Point(148, 32);
		this.lblHeight1.Name = "lblHeight1";
		this.lblHeight1.Size = new System.Drawing.Size(27, 14);
		this.lblHeight1.TabIndex = 8;
		this.lblHeight1.Text = "H：";
		// 
		// txtWidth1
		// 
		this.txtWidth1.SetAllowDecimal(false);
		this.txtWidth1.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtWidth1.Location = new System.Drawing.Point(104, 29);
		this.txtWidth1.MaxLength = 4;
		this.txtWidth1.Name = "txtWidth1";
		this.txtWidth1.SetRequired(true);
		this.txtWidth1.SetHint(null);
		this.txtWidth1.Size = new System.Drawing.Size(32, 20);
		this.txtWidth1.TabIndex = 3;
		// 
		// lblWMArea2
		// 
		this.lblWMArea2.AutoSize = true;
		this.lblWMArea2.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMArea2.Location = new System.Drawing.Point(21, 56);
		this.lblWMArea2.Name = "lblWMArea2";
		this.lblWMArea2.Size = new System.Drawing.Size(50, 14);
		this.lblWMArea2.TabIndex = 5;
		this.lblWMArea2.Text = "区域2：";
		// 
		// lblWMArea1
		// 
		this.lblWMArea1.AutoSize = true;
		this.lblWMArea1.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMArea1.Location = new System.Drawing.Point(21, 32);
		this.lblWMArea1.Name = "lblWMArea1";
		this.lblWMArea1.Size = new System.Drawing.Size(50, 14);
		this.lblWMArea1.TabIndex = 4;
		this.lblWMArea1.Text = "区域1：";
		// 
		// lblSetWatermark
		// 
		this.lblSetWatermark.AutoSize = true;
		this.lblSetWatermark.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblSetWatermark.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblSetWatermark.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblSetWatermark.Location = new System.Drawing.Point(220, 7);
		this.lblSetWatermark.Name = "lblSetWatermark";
		this.lblSetWatermark.Size = new System.Drawing.Size(31, 14);
		this.lblSetWatermark.TabIndex = 2;
		this.lblSetWatermark.Tag = "9";
		this.lblSetWatermark.Text = "选取";
		this.lblSetWatermark.Click += new System.EventHandler(this.lblSetWatermark_Click);
		// 
		// lblRWPeriod
		// 
		this.lblRWPeriod.AutoSize = true;
		this.lblRWPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblRWPeriod.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblRWPeriod.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblRWPeriod.Location = new System.Drawing.Point(253, 7);
		this.lblRWPeriod.Name = "lblRWPeriod";
		this.lblRWPeriod.Size = new System.Drawing.Size(31, 14);
		this.lblRWPeriod.TabIndex = 1;
		this.lblRWPeriod.Tag = "9";
		this.lblRWPeriod.Text = "时段";
		this.lblRWPeriod.Click += new System.EventHandler(this.lblRWPeriod_Click);
		// 
		// cbWMKind
		// 
		this.cbWMKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbWMKind.FormattingEnabled = true;
		this.cbWMKind.Items.AddRange(new object[] {
            "不去水印",
            "自定义区域(1处)",
            "自定义区域(2处)"});
		this.cbWMKind.Location = new System.Drawing.Point(74, 3);
		this.cbWMKind.Name = "cbWMKind";
		this.cbWMKind.Size = new System.Drawing.Size(134, 22);
		this.cbWMKind.TabIndex = 0;
		this.cbWMKind.SelectedIndexChanged += new System.EventHandler(this.cbWMKind_SelectedIndexChanged);
		// 
		// lblWMKind
		// 
		this.lblWMKind.AutoSize = true;
		this.lblWMKind.Location = new System.Drawing.Point(4, 7);
		this.lblWMKind.Name = "lblWMKind";
		this.lblWMKind.Size = new System.Drawing.Size(67, 14);
		this.lblWMKind.TabIndex = 0;
		this.lblWMKind.Tag = "9";
		this.lblWMKind.Text = "水印方案：";
		// 
		// lblWidth1
		// 
		this.lblWidth1.AutoSize = true;
		this.lblWidth1.ForeColor = System.Drawing.Color.DimGray;
		this.lblWidth1.Location = new System.Drawing.Point(72, 32);
		this.lblWidth1.Name = "lblWidth1";
		this.lblWidth1.Size = new System.Drawing.Size(31, 14);
		this.lblWidth1.TabIndex = 6;
		this.lblWidth1.Text = "W：";
		// 
		// addwmPage
		// 
		this.addwmPage.Controls.Add(this.imgRandomWM);
		this.addwmPage.Controls.Add(this.cbMultiWM);
		this.addwmPage.Controls.Add(this.cbWMPosition);
		this.addwmPage.Controls.Add(this.cbWMFill);
		this.addwmPage.Controls.Add(this.lblWMSizeDelay);
		this.addwmPage.Controls.Add(this.cbWMScroll);
		this.addwmPage.Controls.Add(this.lblWMAlpha);
		this.addwmPage.Controls.Add(this.nudWMAlpha);
		this.addwmPage.Controls.Add(this.lblAWPreview);
		this.addwmPage.Controls.Add(this.lblXY);
		this.addwmPage.Controls.Add(this.btnWatermark);
		this.addwmPage.Controls.Add(this.txtWatermark);
		this.addwmPage.Controls.Add(this.cbWatermark);
		this.addwmPage.Controls.Add(this.lblWMPosition);
		this.addwmPage.Controls.Add(this.watermarkOffsetX);
		this.addwmPage.Controls.Add(this.txtWMY);
		this.addwmPage.Controls.Add(this.lblWMX);
		this.addwmPage.Controls.Add(this.lblWMY);
		this.addwmPage.Controls.Add(this.cbWMType);
		this.addwmPage.Location = new System.Drawing.Point(2, 21);
		this.addwmPage.Name = "addwmPage";
		this.addwmPage.Padding = new System.Windows.Forms.Padding(3);
		this.addwmPage.Size = new System.Drawing.Size(415, 78);
		this.addwmPage.TabIndex = 1;
		this.addwmPage.Text = "加水印";
		this.addwmPage.UseVisualStyleBackColor = true;
		// 
		// cbWMPosition
		// 
		this.cbWMPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbWMPosition.FormattingEnabled = true;
		this.cbWMPosition.Items.AddRange(new object[] {
            "左上",
            "右上",
            "左下",
            "右下",
            "居中",
            "随机"});
		this.cbWMPosition.Location = new System.Drawing.Point(88, 28);
		this.cbWMPosition.Name = "cbWMPosition";
		this.cbWMPosition.Size = new System.Drawing.Size(55, 22);
		this.cbWMPosition.TabIndex = 4;
		this.cbWMPosition.SelectedIndexChanged += new System.EventHandler(this.cbWMPosition_SelectedIndexChanged);
		// 
		// cbWMFill
		// 
		this.cbWMFill.AutoSize = true;
		this.cbWMFill.ForeColor = System.Drawing.Color.DimGray;
		this.cbWMFill.Location = new System.Drawing.Point(149, 42);
		this.cbWMFill.Name = "cbWMFill";
		this.cbWMFill.Size = new System.Drawing.Size(50, 18);
		this.cbWMFill.TabIndex = 5;
		this.cbWMFill.Text = "拉伸";
		// 
		// lblWMSizeDelay
		// 
		this.lblWMSizeDelay.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblWMSizeDelay.AutoSize = true;
		this.lblWMSizeDelay.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblWMSizeDelay.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblWMSizeDelay.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblWMSizeDelay.Location = new System.Drawing.Point(322, 56);
		this.lblWMSizeDelay.Name = "lblWMSizeDelay";
		this.lblWMSizeDelay.Size = new System.Drawing.Size(63, 14);
		this.lblWMSizeDelay.TabIndex = 127;
		this.lblWMSizeDelay.Tag = "9";
		this.lblWMSizeDelay.Text = "大小&&延时";
		this.lblWMSizeDelay.Click += new System.EventHandler(this.lblWMSizeDelay_Click);
		// 
		// cbWMScroll
		// 
		this.cbWMScroll.AutoSize = true;
		this.cbWMScroll.ForeColor = System.Drawing.Color.DimGray;
		this.cbWMScroll.Location = new System.Drawing.Point(149, 30);
		this.cbWMScroll.Name = "cbWMScroll";
		this.cbWMScroll.Size = new System.Drawing.Size(50, 18);
		this.cbWMScroll.TabIndex = 5;
		this.cbWMScroll.Text = "滚动";
		// 
		// lblWMAlpha
		// 
		this.lblWMAlpha.AutoSize = true;
		this.lblWMAlpha.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMAlpha.Location = new System.Drawing.Point(219, 56);
		this.lblWMAlpha.Name = "lblWMAlpha";
		this.lblWMAlpha.Size = new System.Drawing.Size(43, 14);
		this.lblWMAlpha.TabIndex = 126;
		this.lblWMAlpha.Text = "透明：";
		// 
		// nudWMAlpha
		// 
		this.nudWMAlpha.DecimalPlaces = 2;
		this.nudWMAlpha.Font = new System.Drawing.Font("Tahoma", 8f);
		this.nudWMAlpha.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudWMAlpha.Location = new System.Drawing.Point(263, 53);
		this.nudWMAlpha.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudWMAlpha.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
		this.nudWMAlpha.Name = "nudWMAlpha";
		this.nudWMAlpha.Size = new System.Drawing.Size(50, 20);
		this.nudWMAlpha.TabIndex = 9;
		this.nudWMAlpha.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		// 
		// lblAWPreview
		// 
		this.lblAWPreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblAWPreview.AutoSize = true;
		this.lblAWPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblAWPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblAWPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblAWPreview.Location = new System.Drawing.Point(385, 56);
		this.lblAWPreview.Name = "lblAWPreview";
		this.lblAWPreview.Size = new System.Drawing.Size(31, 14);
		this.lblAWPreview.TabIndex = 56;
		this.lblAWPreview.Tag = "9";
		this.lblAWPreview.Text = "预览";
		this.lblAWPreview.Click += new System.EventHandler(this.lblAWPreview_Click);
		// 
		// lblXY
		// 
		this.lblXY.AutoSize = true;
		this.lblXY.ForeColor = System.Drawing.Color.DimGray;
		this.lblXY.Location = new System.Drawing.Point(19, 56);
		this.lblXY.Name = "lblXY";
		this.lblXY.Size = new System.Drawing.Size(67, 14);
		this.lblXY.TabIndex = 9;
		this.lblXY.Text = "边界偏移：";
		// 
		// btnWatermark
		// 
		this.btnWatermark.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnWatermark.Location = new System.Drawing.Point(360, 3);
		this.btnWatermark.Name = "btnWatermark";
		this.btnWatermark.Size = new System.Drawing.Size(29, 23);
		this.btnWatermark.TabIndex = 2;
		this.btnWatermark.Text = "...";
		this.btnWatermark.UseVisualStyleBackColor = true;
		this.btnWatermark.Click += new System.EventHandler(this.btnWatermark_Click);
		// 
		// txtWatermark
		// 
		this.txtWatermark.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtWatermark.Location = new System.Drawing.Point(88, 3);
		this.txtWatermark.Name = "txtWatermark";
		this.txtWatermark.Size = new System.Drawing.Size(266, 22);
		this.txtWatermark.TabIndex = 1;
		// 
		// cbWatermark
		// 
		this.cbWatermark.AutoSize = true;
		this.cbWatermark.Location = new System.Drawing.Point(3, 6);
		this.cbWatermark.Name = "cbWatermark";
		this.cbWatermark.Size = new System.Drawing.Size(86, 18);
		this.cbWatermark.TabIndex = 0;
		this.cbWatermark.Tag = "9";
		this.cbWatermark.Text = "水印文件：";
		this.cbWatermark.UseVisualStyleBackColor = true;
		this.cbWatermark.CheckedChanged += new System.EventHandler(this.cbWatermark_CheckedChanged);
		// 
		// lblWMPosition
		// 
		this.lblWMPosition.AutoSize = true;
		this.lblWMPosition.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMPosition.Location = new System.Drawing.Point(43, 32);
		this.lblWMPosition.Name = "lblWMPosition";
		this.lblWMPosition.Size = new System.Drawing.Size(43, 14);
		this.lblWMPosition.TabIndex = 1;
		this.lblWMPosition.Text = "位置：";
		// 
		// watermarkOffsetX
		// 
		this.watermarkOffsetX.SetAllowDecimal(false);
		this.watermarkOffsetX.SetAllowNegative(true);
		this.watermarkOffsetX.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.watermarkOffsetX.Location = new System.Drawing.Point(114, 53);
		this.watermarkOffsetX.MaxLength = 3;
		this.watermarkOffsetX.Name = "txtWMX";
		this.watermarkOffsetX.SetRequired(true);
		this.watermarkOffsetX.SetHint(null);
		this.watermarkOffsetX.Size = new System.Drawing.Size(29, 20);
		this.watermarkOffsetX.TabIndex = 7;
		this.watermarkOffsetX.Text = "0";
		// 
		// txtWMY
		// 
		this.txtWMY.SetAllowDecimal(false);
		this.txtWMY.SetAllowNegative(true);
		this.txtWMY.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtWMY.Location = new System.Drawing.Point(183, 53);
		this.txtWMY.MaxLength = 3;
		this.txtWMY.Name = "txtWMY";
		this.txtWMY.SetRequired(true);
		this.txtWMY.SetHint(null);
		this.txtWMY.Size = new System.Drawing.Size(29, 20);
		this.txtWMY.TabIndex = 8;
		this.txtWMY.Text = "0";
		// 
		// lblWMX
		// 
		this.lblWMX.AutoSize = true;
		this.lblWMX.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMX.Location = new System.Drawing.Point(87, 56);
		this.lblWMX.Name = "lblWMX";
		this.lblWMX.Size = new System.Drawing.Size(26, 14);
		this.lblWMX.TabIndex = 14;
		this.lblWMX.Text = "X：";
		// 
		// lblWMY
		// 
		this.lblWMY.AutoSize = true;
		this.lblWMY.ForeColor = System.Drawing.Color.DimGray;
		this.lblWMY.Location = new System.Drawing.Point(155, 56);
		this.lblWMY.Name = "lblWMY";
		this.lblWMY.Size = new System.Drawing.Size(27, 14);
		this.lblWMY.TabIndex = 16;
		this.lblWMY.Text = "Y：";
		// 
		// cropPage
		// 
		this.cropPage.Controls.Add(this.lblCropPreview);
		this.cropPage.Controls.Add(this.lblSetCropArea);
		this.cropPage.Controls.Add(this.cbCrop);
		this.cropPage.Controls.Add(this.lblCropLeft);
		this.cropPage.Controls.Add(this.lblCropTop);
		this.cropPage.Controls.Add(this.lblCropRight);
		this.cropPage.Controls.Add(this.txtCropRight);
		this.cropPage.Controls.Add(this.txtCropLeft);
		this.cropPage.Controls.Add(this.txtCropBottom);
		this.cropPage.Controls.Add(this.txtCropTop);
		this.cropPage.Controls.Add(this.lblCropBottom);
		this.cropPage.Location = new System.Drawing.Point(2, 21);
		this.cropPage.Name = "cropPage";
		this.cropPage.Padding = new System.Windows.Forms.Padding(3);
		this.cropPage.Size = new System.Drawing.Size(415, 78);
		this.cropPage.TabIndex = 3;
		this.cropPage.Text = "裁剪";
		this.cropPage.UseVisualStyleBackColor = true;
		// 
		// lblCropPreview
		// 
		this.lblCropPreview.AutoSize = true;
		this.lblCropPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblCropPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblCropPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblCropPreview.Location = new System.Drawing.Point(246, 7);
		this.lblCropPreview.Name = "lblCropPreview";
		this.lblCropPreview.Size = new System.Drawing.Size(31, 14);
		this.lblCropPreview.TabIndex = 57;
		this.lblCropPreview.Tag = "9";
		this.lblCropPreview.Text = "预览";
		this.lblCropPreview.Click += new System.EventHandler(this.lblCropPreview_Click);
		// 
		// lblSetCropArea
		// 
		this.lblSetCropArea.AutoSize = true;
		this.lblSetCropArea.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblSetCropArea.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblSetCropArea.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblSetCropArea.Location = new System.Drawing.Point(213, 7);
		this.lblSetCropArea.Name = "lblSetCropArea";
		this.lblSetCropArea.Size = new System.Drawing.Size(31, 14);
		this.lblSetCropArea.TabIndex = 1;
		this.lblSetCropArea.Tag = "9";
		this.lblSetCropArea.Text = "选取";
		this.lblSetCropArea.Click += new System.EventHandler(this.lblSetCropArea_Click);
		// 
		// cbCrop
		// 
		this.cbCrop.AutoSize = true;
		this.cbCrop.Location = new System.Drawing.Point(3, 6);
		this.cbCrop.Name = "cbCrop";
		this.cbCrop.Size = new System.Drawing.Size(204, 18);
		this.cbCrop.TabIndex = 0;
		this.cbCrop.Tag = "9";
		this.cbCrop.Text = "画面裁剪区域(设置上下左右边距)";
		this.cbCrop.UseVisualStyleBackColor = true;
		this.cbCrop.CheckedChanged += new System.EventHandler(this.cbCrop_CheckedChanged);
		// 
		// lblCropLeft
		// 
		this.lblCropLeft.AutoSize = true;
		this.lblCropLeft.ForeColor = System.Drawing.Color.DimGray;
		this.lblCropLeft.Location = new System.Drawing.Point(171, 32);
		this.lblCropLeft.Name = "lblCropLeft";
		this.lblCropLeft.Size = new System.Drawing.Size(31, 14);
		this.lblCropLeft.TabIndex = 18;
		this.lblCropLeft.Text = "左：";
		// 
		// lblCropTop
		// 
		this.lblCropTop.AutoSize = true;
		this.lblCropTop.ForeColor = System.Drawing.Color.DimGray;
		this.lblCropTop.Location = new System.Drawing.Point(19, 32);
		this.lblCropTop.Name = "lblCropTop";
		this.lblCropTop.Size = new System.Drawing.Size(31, 14);
		this.lblCropTop.TabIndex = 14;
		this.lblCropTop.Text = "上：";
		// 
		// lblCropRight
		// 
		this.lblCropRight.AutoSize = true;
		this.lblCropRight.ForeColor = System.Drawing.Color.DimGray;
		this.lblCropRight.Location = new System.Drawing.Point(247, 32);
		this.lblCropRight.Name = "lblCropRight";
		this.lblCropRight.Size = new System.Drawing.Size(31, 14);
		this.lblCropRight.TabIndex = 21;
		this.lblCropRight.Text = "右：";
		// 
		// txtCropRight
		// 
		this.txtCropRight.SetAllowDecimal(false);
		this.txtCropRight.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtCropRight.Location = new System.Drawing.Point(279, 29);
		this.txtCropRight.MaxLength = 4;
		this.txtCropRight.Name = "txtCropRight";
		this.txtCropRight.SetRequired(true);
		this.txtCropRight.SetHint(null);
		this.txtCropRight.Size = new System.Drawing.Size(32, 20);
		this.txtCropRight.TabIndex = 5;
		this.txtCropRight.Text = "2";
		// 
		// txtCropLeft
		// 
		this.txtCropLeft.SetAllowDecimal(false);
		this.txtCropLeft.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtCropLeft.Location = new System.Drawing.Point(203, 29);
		this.txtCropLeft.MaxLength = 4;
		this.txtCropLeft.Name = "txtCropLeft";
		this.txtCropLeft.SetRequired(true);
		this.txtCropLeft.SetHint(null);
		this.txtCropLeft.Size = new System.Drawing.Size(32, 20);
		this.txtCropLeft.TabIndex = 4;
		this.txtCropLeft.Text = "2";
		// 
		// txtCropBottom
		// 
		this.txtCropBottom.SetAllowDecimal(false);
		this.txtCropBottom.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtCropBottom.Location = new System.Drawing.Point(127, 29);
		this.txtCropBottom.MaxLength = 4;
		this.txtCropBottom.Name = "txtCropBottom";
		this.txtCropBottom.SetRequired(true);
		this.txtCropBottom.SetHint(null);
		this.txtCropBottom.Size = new System.Drawing.Size(32, 20);
		this.txtCropBottom.TabIndex = 3;
		this.txtCropBottom.Text = "2";
		// 
		// txtCropTop
		// 
		this.txtCropTop.SetAllowDecimal(false);
		this.txtCropTop.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtCropTop.Location = new System.Drawing.Point(51, 29);
		this.txtCropTop.MaxLength = 4;
		this.txtCropTop.Name = "txtCropTop";
		this.txtCropTop.SetRequired(true);
		this.txtCropTop.SetHint(null);
		this.txtCropTop.Size = new System.Drawing.Size(32, 20);
		this.txtCropTop.TabIndex = 2;
		this.txtCropTop.Text = "2";
		// 
		// lblCropBottom
		// 
		this.lblCropBottom.AutoSize = true;
		this.lblCropBottom.ForeColor = System.Drawing.Color.DimGray;
		this.lblCropBottom.Location = new System.Drawing.Point(95, 32);
		this.lblCropBottom.Name = "lblCropBottom";
		this.lblCropBottom.Size = new System.Drawing.Size(31, 14);
		this.lblCropBottom.TabIndex = 16;
		this.lblCropBottom.Text = "下：";
		// 
		// pipPage
		// 
		this.pipPage.Controls.Add(this.lblPipStyle);
		this.pipPage.Controls.Add(this.nudPipBokehValue);
		this.pipPage.Controls.Add(this.pipBackgroundBokehCheck);
		this.pipPage.Controls.Add(this.lblPipPreview);
		this.pipPage.Controls.Add(this.lblHSpace);
		this.pipPage.Controls.Add(this.lblVSpace);
		this.pipPage.Controls.Add(this.btnPicture);
		this.pipPage.Controls.Add(this.txtPicture);
		this.pipPage.Controls.Add(this.pipCheck);
		this.pipPage.Controls.Add(this.rbVideoMode);
		this.pipPage.Controls.Add(this.rbPictureMode);
		this.pipPage.Controls.Add(this.txtHSpace);
		this.pipPage.Controls.Add(this.txtVSpace);
		this.pipPage.Controls.Add(this.pipBackgroundFolderCheck);
		this.pipPage.Location = new System.Drawing.Point(2, 21);
		this.pipPage.Name = "pipPage";
		this.pipPage.Padding = new System.Windows.Forms.Padding(3);
		this.pipPage.Size = new System.Drawing.Size(415, 78);
		this.pipPage.TabIndex = 5;
		this.pipPage.Text = "画中画";
		this.pipPage.UseVisualStyleBackColor = true;
		// 
		// lblPipStyle
		// 
		this.lblPipStyle.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblPipStyle.AutoSize = true;
		this.lblPipStyle.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblPipStyle.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblPipStyle.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblPipStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblPipStyle.Location = new System.Drawing.Point(385, 56);
		this.lblPipStyle.Name = "lblPipStyle";
		this.lblPipStyle.Size = new System.Drawing.Size(31, 14);
		this.lblPipStyle.TabIndex = 61;
		this.lblPipStyle.Tag = "9";
		this.lblPipStyle.Text = "设置";
		this.lblPipStyle.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblPipStyle.Click += new System.EventHandler(this.lblPipStyle_Click);
		// 
		// nudPipBokehValue
		// 
		this.nudPipBokehValue.DecimalPlaces = 1;
		this.nudPipBokehValue.Font = new System.Drawing.Font("Tahoma", 8f);
		this.nudPipBokehValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudPipBokehValue.Location = new System.Drawing.Point(366, 29);
		this.nudPipBokehValue.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudPipBokehValue.Name = "nudPipBokehValue";
		this.nudPipBokehValue.ReadOnly = true;
		this.nudPipBokehValue.Size = new System.Drawing.Size(44, 20);
		this.nudPipBokehValue.TabIndex = 60;
		this.nudPipBokehValue.WriteValue(new decimal(new int[] { 5, 0, 0, 65536 }));
		// 
		// pipBackgroundBokehCheck
		// 
		this.pipBackgroundBokehCheck.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.pipBackgroundBokehCheck.AutoSize = true;
		this.pipBackgroundBokehCheck.Checked = true;
		this.pipBackgroundBokehCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		this.pipBackgroundBokehCheck.ForeColor = System.Drawing.Color.DimGray;
		this.pipBackgroundBokehCheck.Location = new System.Drawing.Point(292, 30);
		this.pipBackgroundBokehCheck.Name = "cbPipBGBokeh";
		this.pipBackgroundBokehCheck.Size = new System.Drawing.Size(74, 18);
		this.pipBackgroundBokehCheck.TabIndex = 4;
		this.pipBackgroundBokehCheck.Text = "背景虚化";
		this.pipBackgroundBokehCheck.UseVisualStyleBackColor = true;
		this.pipBackgroundBokehCheck.CheckedChanged += new System.EventHandler(this.cbPipBGBokeh_CheckedChanged);
		// 
		// lblPipPreview
		// 
		this.lblPipPreview.AutoSize = true;
		this.lblPipPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblPipPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblPipPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblPipPreview.Location = new System.Drawing.Point(246, 7);
		this.lblPipPreview.Name = "lblPipPreview";
		this.lblPipPreview.Size = new System.Drawing.Size(31, 14);
		this.lblPipPreview.TabIndex = 58;
		this.lblPipPreview.Tag = "9";
		this.lblPipPreview.Text = "预览";
		this.lblPipPreview.Click += new System.EventHandler(this.lblPipPreview_Click);
		// 
		// lblHSpace
		// 
		this.lblHSpace.AutoSize = true;
		this.lblHSpace.ForeColor = System.Drawing.Color.DimGray;
		this.lblHSpace.Location = new System.Drawing.Point(173, 32);
		this.lblHSpace.Name = "lblHSpace";
		this.lblHSpace.Size = new System.Drawing.Size(43, 14);
		this.lblHSpace.TabIndex = 20;
		this.lblHSpace.Text = "左右：";
		// 
		// lblVSpace
		// 
		this.lblVSpace.AutoSize = true;
		this.lblVSpace.ForeColor = System.Drawing.Color.DimGray;
		this.lblVSpace.Location = new System.Drawing.Point(93, 32);
		this.lblVSpace.Name = "lblVSpace";
		this.lblVSpace.Size = new System.Drawing.Size(43, 14);
		this.lblVSpace.TabIndex = 19;
		this.lblVSpace.Text = "上下：";
		// 
		// btnPicture
		// 
		this.btnPicture.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnPicture.Location = new System.Drawing.Point(331, 51);
		this.btnPicture.Name = "btnPicture";
		this.btnPicture.Size = new System.Drawing.Size(29, 23);
		this.btnPicture.TabIndex = 7;
		this.btnPicture.Text = "...";
		this.btnPicture.UseVisualStyleBackColor = true;
		this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
		// 
		// txtPicture
		// 
		this.txtPicture.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtPicture.BackColor = System.Drawing.SystemColors.Window;
		this.txtPicture.Location = new System.Drawing.Point(96, 51);
		this.txtPicture.Name = "txtPicture";
		this.txtPicture.ReadOnly = true;
		this.txtPicture.Size = new System.Drawing.Size(229, 22);
		this.txtPicture.TabIndex = 6;
		// 
		// pipCheck
		// 
		this.pipCheck.AutoSize = true;
		this.pipCheck.Location = new System.Drawing.Point(3, 6);
		this.pipCheck.Name = "cbPip";
		this.pipCheck.Size = new System.Drawing.Size(86, 18);
		this.pipCheck.TabIndex = 0;
		this.pipCheck.Tag = "9";
		this.pipCheck.Text = "视频画中画";
		this.pipCheck.UseVisualStyleBackColor = true;
		this.pipCheck.CheckedChanged += new System.EventHandler(this.cbPip_CheckedChanged);
		// 
		// rbVideoMode
		// 
		this.rbVideoMode.AutoSize = true;
		this.rbVideoMode.Checked = true;
		this.rbVideoMode.ForeColor = System.Drawing.Color.DimGray;
		this.rbVideoMode.Location = new System.Drawing.Point(21, 30);
		this.rbVideoMode.Name = "rbVideoMode";
		this.rbVideoMode.Size = new System.Drawing.Size(73, 18);
		this.rbVideoMode.TabIndex = 1;
		this.rbVideoMode.TabStop = true;
		this.rbVideoMode.Text = "视频模式";
		this.rbVideoMode.CheckedChanged += new System.EventHandler(this.rbVideoMode_CheckedChanged);
		// 
		// rbPictureMode
		// 
		this.rbPictureMode.AutoSize = true;
		this.rbPictureMode.ForeColor = System.Drawing.Color.DimGray;
		this.rbPictureMode.Location = new System.Drawing.Point(21, 53);
		this.rbPictureMode.Name = "rbPictureMode";
		this.rbPictureMode.Size = new System.Drawing.Size(73, 18);
		this.rbPictureMode.TabIndex = 5;
		this.rbPictureMode.Text = "背景模式";
		this.rbPictureMode.CheckedChanged += new System.EventHandler(this.rbPictureMode_CheckedChanged);
		// 
		// txtHSpace
		// 
		this.txtHSpace.SetAllowDecimal(false);
		this.txtHSpace.SetAllowNegative(true);
		this.txtHSpace.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtHSpace.Location = new System.Drawing.Point(217, 29);
		this.txtHSpace.MaxLength = 4;
		this.txtHSpace.Name = "txtHSpace";
		this.txtHSpace.SetRequired(true);
		this.txtHSpace.SetHint(null);
		this.txtHSpace.Size = new System.Drawing.Size(30, 20);
		this.txtHSpace.TabIndex = 3;
		this.txtHSpace.Text = "20";
		// 
		// txtVSpace
		// 
		this.txtVSpace.SetAllowDecimal(false);
		this.txtVSpace.SetAllowNegative(true);
		this.txtVSpace.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.txtVSpace.Location = new System.Drawing.Point(137, 29);
		this.txtVSpace.MaxLength = 4;
		this.txtVSpace.Name = "txtVSpace";
		this.txtVSpace.SetRequired(true);
		this.txtVSpace.SetHint(null);
		this.txtVSpace.Size = new System.Drawing.Size(30, 20);
		this.txtVSpace.TabIndex = 2;
		this.txtVSpace.Text = "0";
		// 
		// trimPage
		// 
		this.trimPage.Controls.Add(this.txtOEMinLength);
		this.trimPage.Controls.Add(this.cbOEMinLength);
		this.trimPage.Controls.Add(this.lblTrimPreview);
		this.trimPage.Controls.Add(this.rbTrim);
		this.trimPage.Controls.Add(this.rbOpenEnd);
		this.trimPage.Controls.Add(this.cbTrim);
		this.trimPage.Controls.Add(this.txtStart);
		this.trimPage.Controls.Add(this.txtLength);
		this.trimPage.Controls.Add(this.txtBeginS);
		this.trimPage.Controls.Add(this.txtEndS);
		this.trimPage.Controls.Add(this.lblBeginT);
		this.trimPage.Controls.Add(this.lblEnd);
		this.trimPage.Controls.Add(this.lblStart);
		this.trimPage.Controls.Add(this.lblLength);
		this.trimPage.Controls.Add(this.imgTrim);
		this.trimPage.Location = new System.Drawing.Point(2, 21);
		this.trimPage.Name = "trimPage";
		this.trimPage.Padding = new System.Windows.Forms.Padding(3);
		this.trimPage.Size = new System.Drawing.Size(415, 78);
		this.trimPage.TabIndex = 7;
		this.trimPage.Text = "去头尾";
		this.trimPage.UseVisualStyleBackColor = true;
		// 
		// txtOEMinLength
		// 
		this.txtOEMinLength.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtOEMinLength.Location = new System.Drawing.Point(366, 29);
		this.txtOEMinLength.MaxLength = 3;
		this.txtOEMinLength.Name = "txtOEMinLength";
		this.txtOEMinLength.SetRequired(true);
		this.txtOEMinLength.SetHint(null);
		this.txtOEMinLength.Size = new System.Drawing.Size(25, 20);
		this.txtOEMinLength.TabIndex = 5;
		this.txtOEMinLength.Text = "10";
		// 
		// cbOEMinLength
		// 
		this.cbOEMinLength.AutoSize = true;
		this.cbOEMinLength.ForeColor = System.Drawing.Color.DimGray;
		this.cbOEMinLength.Location = new System.Drawing.Point(294, 30);
		this.cbOEMinLength.Name = "cbOEMinLength";
		this.cbOEMinLength.Size = new System.Drawing.Size(122, 18);
		this.cbOEMinLength.TabIndex = 4;
		this.cbOEMinLength.Text = "最短时长         秒";
		this.cbOEMinLength.CheckedChanged += new System.EventHandler(this.cbOEMinLength_CheckedChanged);
		// 
		// lblTrimPreview
		// 
		this.lblTrimPreview.AutoSize = true;
		this.lblTrimPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblTrimPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblTrimPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblTrimPreview.Location = new System.Drawing.Point(246, 7);
		this.lblTrimPreview.Name = "lblTrimPreview";
		this.lblTrimPreview.Size = new System.Drawing.Size(31, 14);
		this.lblTrimPreview.TabIndex = 59;
		this.lblTrimPreview.Tag = "9";
		this.lblTrimPreview.Text = "预览";
		this.lblTrimPreview.Click += new System.EventHandler(this.lblTrimPreview_Click);
		// 
		// rbTrim
		// 
		this.rbTrim.AutoSize = true;
		this.rbTrim.ForeColor = System.Drawing.Color.DimGray;
		this.rbTrim.Location = new System.Drawing.Point(21, 53);
		this.rbTrim.Name = "rbTrim";
		this.rbTrim.Size = new System.Drawing.Size(49, 18);
		this.rbTrim.TabIndex = 6;
		this.rbTrim.Text = "截取";
		this.rbTrim.CheckedChanged += new System.EventHandler(this.rbOpenEnd_CheckedChanged);
		// 
		// rbOpenEnd
		// 
		this.rbOpenEnd.AutoSize = true;
		this.rbOpenEnd.Checked = true;
		this.rbOpenEnd.ForeColor = System.Drawing.Color.DimGray;
		this.rbOpenEnd.Location = new System.Drawing.Point(21, 30);
		this.rbOpenEnd.Name = "rbOpenEnd";
		this.rbOpenEnd.Size = new System.Drawing.Size(61, 18);
		this.rbOpenEnd.TabIndex = 1;
		this.rbOpenEnd.TabStop = true;
		this.rbOpenEnd.Text = "去头尾";
		this.rbOpenEnd.CheckedChanged += new System.EventHandler(this.rbOpenEnd_CheckedChanged);
		// 
		// cbTrim
		// 
		this.cbTrim.AutoSize = true;
		this.cbTrim.Location = new System.Drawing.Point(3, 6);
		this.cbTrim.Name = "cbTrim";
		this.cbTrim.Size = new System.Drawing.Size(98, 18);
		this.cbTrim.TabIndex = 0;
		this.cbTrim.Tag = "9";
		this.cbTrim.Text = "视频长度裁减";
		this.cbTrim.UseVisualStyleBackColor = true;
		this.cbTrim.CheckedChanged += new System.EventHandler(this.cbTrim_CheckedChanged);
		// 
		// txtStart
		// 
		this.txtStart.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtStart.Location = new System.Drawing.Point(128, 53);
		this.txtStart.MaxLength = 4;
		this.txtStart.Name = "txtStart";
		this.txtStart.SetRequired(true);
		this.txtStart.SetHint(null);
		this.txtStart.Size = new System.Drawing.Size(32, 20);
		this.txtStart.TabIndex = 7;
		this.txtStart.Text = "3.0";
		// 
		// txtLength
		// 
		this.txtLength.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtLength.Location = new System.Drawing.Point(233, 53);
		this.txtLength.MaxLength = 4;
		this.txtLength.Name = "txtLength";
		this.txtLength.SetRequired(true);
		this.txtLength.SetHint(null);
		this.txtLength.Size = new System.Drawing.Size(32, 20);
		this.txtLength.TabIndex = 8;
		this.txtLength.Text = "10";
		// 
		// txtBeginS
		// 
		this.txtBeginS.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtBeginS.Location = new System.Drawing.Point(128, 29);
		this.txtBeginS.MaxLength = 4;
		this.txtBeginS.Name = "txtBeginS";
		this.txtBeginS.SetRequired(true);
		this.txtBeginS.SetHint(null);
		this.txtBeginS.Size = new System.Drawing.Size(32, 20);
		this.txtBeginS.TabIndex = 2;
		this.txtBeginS.Text = "3.0";
		// 
		// txtEndS
		// 
		this.txtEndS.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtEndS.Location = new System.Drawing.Point(233, 29);
		this.txtEndS.MaxLength = 4;
		this.txtEndS.Name = "txtEndS";
		this.txtEndS.SetRequired(true);
		this.txtEndS.SetHint(null);
		this.txtEndS.Size = new System.Drawing.Size(32, 20);
		this.txtEndS.TabIndex = 3;
		this.txtEndS.Text = "3.0";
		// 
		// lblBeginT
		// 
		this.lblBeginT.AutoSize = true;
		this.lblBeginT.ForeColor = System.Drawing.Color.DimGray;
		this.lblBeginT.Location = new System.Drawing.Point(84, 32);
		this.lblBeginT.Name = "lblBeginT";
		this.lblBeginT.Size = new System.Drawing.Size(99, 14);
		this.lblBeginT.TabIndex = 20;
		this.lblBeginT.Text = "开头：           秒";
		// 
		// lblEnd
		// 
		this.lblEnd.AutoSize = true;
		this.lblEnd.ForeColor = System.Drawing.Color.DimGray;
		this.lblEnd.Location = new System.Drawing.Point(189, 32);
		this.lblEnd.Name = "lblEnd";
		this.lblEnd.Size = new System.Drawing.Size(99, 14);
		this.lblEnd.TabIndex = 12;
		this.lblEnd.Text = "结尾：           秒";
		// 
		// lblStart
		// 
		this.lblStart.AutoSize = true;
		this.lblStart.ForeColor = System.Drawing.Color.DimGray;
		this.lblStart.Location = new System.Drawing.Point(84, 56);
		this.lblStart.Name = "lblStart";
		this.lblStart.Size = new System.Drawing.Size(99, 14);
		this.lblStart.TabIndex = 21;
		this.lblStart.Text = "开始：           秒";
		// 
		// lblLength
		// 
		this.lblLength.AutoSize = true;
		this.lblLength.ForeColor = System.Drawing.Color.DimGray;
		this.lblLength.Location = new System.Drawing.Point(189, 56);
		this.lblLength.Name = "lblLength";
		this.lblLength.Size = new System.Drawing.Size(99, 14);
		this.lblLength.TabIndex = 23;
		this.lblLength.Text = "长度：           秒";
		// 
		// openendPage
		// 
		this.openendPage.Controls.Add(this.lblFrame);
		this.openendPage.Controls.Add(this.cbFrameType);
		this.openendPage.Controls.Add(this.cbEndingType);
		this.openendPage.Controls.Add(this.cbOpeningType);
		this.openendPage.Controls.Add(this.lblFramePreview);
		this.openendPage.Controls.Add(this.btnFrame);
		this.openendPage.Controls.Add(this.txtFrame);
		this.openendPage.Controls.Add(this.cbFrame);
		this.openendPage.Controls.Add(this.btnEnding);
		this.openendPage.Controls.Add(this.txtEnding);
		this.openendPage.Controls.Add(this.cbEnding);
		this.openendPage.Controls.Add(this.btnOpening);
		this.openendPage.Controls.Add(this.txtOpening);
		this.openendPage.Controls.Add(this.cbOpening);
		this.openendPage.Location = new System.Drawing.Point(2, 21);
		this.openendPage.Name = "openendPage";
		this.openendPage.Padding = new System.Windows.Forms.Padding(3);
		this.openendPage.Size = new System.Drawing.Size(415, 78);
		this.openendPage.TabIndex = 2;
		this.openendPage.Text = "加头尾";
		this.openendPage.UseVisualStyleBackColor = true;
		// 
		// lblFrame
		// 
		this.lblFrame.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblFrame.AutoSize = true;
		this.lblFrame.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblFrame.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblFrame.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblFrame.Location = new System.Drawing.Point(322, 56);
		this.lblFrame.Name = "lblFrame";
		this.lblFrame.Size = new System.Drawing.Size(63, 14);
		this.lblFrame.TabIndex = 128;
		this.lblFrame.Tag = "9";
		this.lblFrame.Text = "透明&&边距";
		this.lblFrame.Click += new System.EventHandler(this.lblFrame_Click);
		// 
		// lblFramePreview
		// 
		this.lblFramePreview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblFramePreview.AutoSize = true;
		this.lblFramePreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblFramePreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblFramePreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblFramePreview.Location = new System.Drawing.Point(385, 56);
		this.lblFramePreview.Name = "lblFramePreview";
		this.lblFramePreview.Size = new System.Drawing.Size(31, 14);
		this.lblFramePreview.TabIndex = 79;
		this.lblFramePreview.Tag = "9";
		this.lblFramePreview.Text = "预览";
		this.lblFramePreview.Click += new System.EventHandler(this.lblFramePreview_Click);
		// 
		// btnFrame
		// 
		this.btnFrame.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnFrame.Location = new System.Drawing.Point(268, 51);
		this.btnFrame.Name = "btnFrame";
		this.btnFrame.Size = new System.Drawing.Size(29, 23);
		this.btnFrame.TabIndex = 10;
		this.btnFrame.Text = "...";
		this.btnFrame.UseVisualStyleBackColor = true;
		this.btnFrame.Click += new System.EventHandler(this.btnFrame_Click);
		// 
		// txtFrame
		// 
		this.txtFrame.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtFrame.Location = new System.Drawing.Point(64, 51);
		this.txtFrame.Name = "txtFrame";
		this.txtFrame.Size = new System.Drawing.Size(198, 22);
		this.txtFrame.TabIndex = 9;
		// 
		// cbFrame
		// 
		this.cbFrame.AutoSize = true;
		this.cbFrame.Location = new System.Drawing.Point(3, 53);
		this.cbFrame.Name = "cbFrame";
		this.cbFrame.Size = new System.Drawing.Size(62, 18);
		this.cbFrame.TabIndex = 8;
		this.cbFrame.Tag = "9";
		this.cbFrame.Text = "边框：";
		this.cbFrame.UseVisualStyleBackColor = true;
		this.cbFrame.CheckedChanged += new System.EventHandler(this.cbFrame_CheckedChanged);
		// 
		// btnEnding
		// 
		this.btnEnding.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnEnding.Location = new System.Drawing.Point(360, 27);
		this.btnEnding.Name = "btnEnding";
		this.btnEnding.Size = new System.Drawing.Size(29, 23);
		this.btnEnding.TabIndex = 6;
		this.btnEnding.Text = "...";
		this.btnEnding.UseVisualStyleBackColor = true;
		this.btnEnding.Click += new System.EventHandler(this.btnEnding_Click);
		// 
		// txtEnding
		// 
		this.txtEnding.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtEnding.Location = new System.Drawing.Point(64, 27);
		this.txtEnding.Name = "txtEnding";
		this.txtEnding.Size = new System.Drawing.Size(290, 22);
		this.txtEnding.TabIndex = 5;
		// 
		// cbEnding
		// 
		this.cbEnding.AutoSize = true;
		this.cbEnding.Location = new System.Drawing.Point(3, 29);
		this.cbEnding.Name = "cbEnding";
		this.cbEnding.Size = new System.Drawing.Size(62, 18);
		this.cbEnding.TabIndex = 4;
		this.cbEnding.Tag = "9";
		this.cbEnding.Text = "片尾：";
		this.cbEnding.UseVisualStyleBackColor = true;
		this.cbEnding.CheckedChanged += new System.EventHandler(this.cbEnding_CheckedChanged);
		// 
		// btnOpening
		// 
		this.btnOpening.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnOpening.Location = new System.Drawing.Point(360, 3);
		this.btnOpening.Name = "btnOpening";
		this.btnOpening.Size = new System.Drawing.Size(29, 23);
		this.btnOpening.TabIndex = 2;
		this.btnOpening.Text = "...";
		this.btnOpening.UseVisualStyleBackColor = true;
		this.btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
		// 
		// txtOpening
		// 
		this.txtOpening.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtOpening.Location = new System.Drawing.Point(64, 3);
		this.txtOpening.Name = "txtOpening";
		this.txtOpening.Size = new System.Drawing.Size(290, 22);
		this.txtOpening.TabIndex = 1;
		// 
		// cbOpening
		// 
		this.cbOpening.AutoSize = true;
		this.cbOpening.Location = new System.Drawing.Point(3, 6);
		this.cbOpening.Name = "cbOpening";
		this.cbOpening.Size = new System.Drawing.Size(62, 18);
		this.cbOpening.TabIndex = 0;
		this.cbOpening.Tag = "9";
		this.cbOpening.Text = "片头：";
		this.cbOpening.UseVisualStyleBackColor = true;
		this.cbOpening.CheckedChanged += new System.EventHandler(this.cbOpening_CheckedChanged);
		// 
		// speedPage
		// 
		this.speedPage.Controls.Add(this.cbChangeTone);
		this.speedPage.Controls.Add(this.cbRandomMerge);
		this.speedPage.Controls.Add(this.txtMinLength);
		this.speedPage.Controls.Add(this.cbMinLength);
		this.speedPage.Controls.Add(this.lblSpeedPreview);
		this.speedPage.Controls.Add(this.lblMultiple);
		this.speedPage.Controls.Add(this.nudPeriod);
		this.speedPage.Controls.Add(this.cbSpeedVariable);
		this.speedPage.Controls.Add(this.lblSpeedDesc);
		this.speedPage.Controls.Add(this.nudSpeedS);
		this.speedPage.Controls.Add(this.lblSpeed);
		this.speedPage.Controls.Add(this.nudSpeedE);
		this.speedPage.Controls.Add(this.cbSpeed);
		this.speedPage.Controls.Add(this.imgSpeedPreview);
		this.speedPage.Location = new System.Drawing.Point(2, 21);
		this.speedPage.Name = "speedPage";
		this.speedPage.Padding = new System.Windows.Forms.Padding(3);
		this.speedPage.Size = new System.Drawing.Size(415, 78);
		this.speedPage.TabIndex = 9;
		this.speedPage.Text = "变速";
		this.speedPage.UseVisualStyleBackColor = true;
		// 
		// cbChangeTone
		// 
		this.cbChangeTone.AutoSize = true;
		this.cbChangeTone.ForeColor = System.Drawing.Color.DimGray;
		this.cbChangeTone.Location = new System.Drawing.Point(350, 55);
		this.cbChangeTone.Name = "cbChangeTone";
		this.cbChangeTone.Size = new System.Drawing.Size(50, 18);
		this.cbChangeTone.TabIndex = 8;
		this.cbChangeTone.Text = "变调";
		// 
		// cbRandomMerge
		// 
		this.cbRandomMerge.AutoSize = true;
		this.cbRandomMerge.ForeColor = System.Drawing.Color.DimGray;
		this.cbRandomMerge.Location = new System.Drawing.Point(223, 55);
		this.cbRandomMerge.Name = "cbRandomMerge";
		this.cbRandomMerge.Size = new System.Drawing.Size(122, 18);
		this.cbRandomMerge.TabIndex = 7;
		this.cbRandomMerge.Text = "视频片段随机重组";
		// 
		// txtMinLength
		// 
		this.txtMinLength.Font = new System.Drawing.Font("Tahoma", 8f);
		this.txtMinLength.Location = new System.Drawing.Point(350, 29);
		this.txtMinLength.MaxLength = 3;
		this.txtMinLength.Name = "txtMinLength";
		this.txtMinLength.SetRequired(true);
		this.txtMinLength.SetHint(null);
		this.txtMinLength.Size = new System.Drawing.Size(25, 20);
		this.txtMinLength.TabIndex = 4;
		this.txtMinLength.Text = "10";
		// 
		// cbMinLength
		// 
		this.cbMinLength.AutoSize = true;
		this.cbMinLength.ForeColor = System.Drawing.Color.DimGray;
		this.cbMinLength.Location = new System.Drawing.Point(278, 30);
		this.cbMinLength.Name = "cbMinLength";
		this.cbMinLength.Size = new System.Drawing.Size(122, 18);
		this.cbMinLength.TabIndex = 3;
		this.cbMinLength.Text = "最短时长         秒";
		this.cbMinLength.CheckedChanged += new System.EventHandler(this.cbMinLength_CheckedChanged);
		// 
		// lblSpeedPreview
		// 
		this.lblSpeedPreview.AutoSize = true;
		this.lblSpeedPreview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblSpeedPreview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblSpeedPreview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblSpeedPreview.Location = new System.Drawing.Point(246, 7);
		this.lblSpeedPreview.Name = "lblSpeedPreview";
		this.lblSpeedPreview.Size = new System.Drawing.Size(31, 14);
		this.lblSpeedPreview.TabIndex = 96;
		this.lblSpeedPreview.Tag = "9";
		this.lblSpeedPreview.Text = "预览";
		this.lblSpeedPreview.Click += new System.EventHandler(this.lblSpeedPreview_Click);
		// 
		// lblMultiple
		// 
		this.lblMultiple.AutoSize = true;
		this.lblMultiple.ForeColor = System.Drawing.Color.DimGray;
		this.lblMultiple.Location = new System.Drawing.Point(21, 32);
		this.lblMultiple.Name = "lblMultiple";
		this.lblMultiple.Size = new System.Drawing.Size(67, 14);
		this.lblMultiple.TabIndex = 95;
		this.lblMultiple.Text = "变速倍数：";
		// 
		// nudPeriod
		// 
		this.nudPeriod.Font = new System.Drawing.Font("Tahoma", 8f);
		this.nudPeriod.Location = new System.Drawing.Point(115, 53);
		this.nudPeriod.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
		this.nudPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.nudPeriod.Name = "nudPeriod";
		this.nudPeriod.Size = new System.Drawing.Size(40, 20);
		this.nudPeriod.TabIndex = 6;
		this.nudPeriod.WriteValue(new decimal(new int[] { 10, 0, 0, 0 }));
		// 
		// cbSpeedVariable
		// 
		this.cbSpeedVariable.AutoSize = true;
		this.cbSpeedVariable.ForeColor = System.Drawing.Color.DimGray;
		this.cbSpeedVariable.Location = new System.Drawing.Point(23, 55);
		this.cbSpeedVariable.Name = "cbSpeedVariable";
		this.cbSpeedVariable.Size = new System.Drawing.Size(194, 18);
		this.cbSpeedVariable.TabIndex = 5;
		this.cbSpeedVariable.Text = "分段变速  每             秒为一段";
		this.cbSpeedVariable.CheckedChanged += new System.EventHandler(this.cbSpeedVariable_CheckedChanged);
		// 
		// lblSpeedDesc
		// 
		this.lblSpeedDesc.AutoSize = true;
		this.lblSpeedDesc.ForeColor = System.Drawing.Color.Gray;
		this.lblSpeedDesc.Location = new System.Drawing.Point(210, 32);
		this.lblSpeedDesc.Name = "lblSpeedDesc";
		this.lblSpeedDesc.Size = new System.Drawing.Size(62, 14);
		this.lblSpeedDesc.TabIndex = 90;
		this.lblSpeedDesc.Tag = "9";
		this.lblSpeedDesc.Text = "(0.5~4.0)";
		// 
		// nudSpeedS
		// 
		this.nudSpeedS.DecimalPlaces = 2;
		this.nudSpeedS.Font = new System.Drawing.Font("Tahoma", 8f);
		this.nudSpeedS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSpeedS.Location = new System.Drawing.Point(89, 29);
		this.nudSpeedS.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
		this.nudSpeedS.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
		this.nudSpeedS.Name = "nudSpeedS";
		this.nudSpeedS.Size = new System.Drawing.Size(50, 20);
		this.nudSpeedS.TabIndex = 1;
		this.nudSpeedS.WriteValue(new decimal(new int[] { 95, 0, 0, 131072 }));
		this.nudSpeedS.ValueChanged += new System.EventHandler(this.nudSpeedS_ValueChanged);
		// 
		// lblSpeed
		// 
		this.lblSpeed.AutoSize = true;
		this.lblSpeed.Location = new System.Drawing.Point(141, 32);
		this.lblSpeed.Name = "lblSpeed";
		this.lblSpeed.Size = new System.Drawing.Size(11, 14);
		this.lblSpeed.TabIndex = 89;
		this.lblSpeed.Text = "-";
		// 
		// nudSpeedE
		// 
		this.nudSpeedE.DecimalPlaces = 2;
		this.nudSpeedE.Font = new System.Drawing.Font("Tahoma", 8f);
		this.nudSpeedE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudSpeedE.Location = new System.Drawing.Point(154, 29);
		this.nudSpeedE.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
		this.nudSpeedE.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
		this.nudSpeedE.Name = "nudSpeedE";
		this.nudSpeedE.Size = new System.Drawing.Size(50, 20);
		this.nudSpeedE.TabIndex = 2;
		this.nudSpeedE.WriteValue(new decimal(new int[] { 105, 0, 0, 131072 }));
		this.nudSpeedE.ValueChanged += new System.EventHandler(this.nudSpeedE_ValueChanged);
		// 
		// cbSpeed
		// 
		this.cbSpeed.AutoSize = true;
		this.cbSpeed.Location = new System.Drawing.Point(3, 6);
		this.cbSpeed.Name = "cbSpeed";
		this.cbSpeed.Size = new System.Drawing.Size(86, 18);
		this.cbSpeed.TabIndex = 0;
		this.cbSpeed.Tag = "9";
		this.cbSpeed.Text = "音视频变速";
		this.cbSpeed.UseVisualStyleBackColor = true;
		this.cbSpeed.CheckedChanged += new System.EventHandler(this.cbSpeed_CheckedChanged);
		// 
		// textPage
		// 
		this.textPage.Controls.Add(this.lblText3Preview);
		this.textPage.Controls.Add(this.lblText3);
		this.textPage.Controls.Add(this.txtText3);
		this.textPage.Controls.Add(this.cbText3);
		this.textPage.Controls.Add(this.lblText2Preview);
		this.textPage.Controls.Add(this.lblText1Preview);
		this.textPage.Controls.Add(this.lblText2);
		this.textPage.Controls.Add(this.lblText1);
		this.textPage.Controls.Add(this.txtText2);
		this.textPage.Controls.Add(this.cbText2);
		this.textPage.Controls.Add(this.txtText1);
		this.textPage.Controls.Add(this.cbText1);
		this.textPage.Location = new System.Drawing.Point(2, 21);
		this.textPage.Name = "textPage";
		this.textPage.Padding = new System.Windows.Forms.Padding(3);
		this.textPage.Size = new System.Drawing.Size(415, 78);
		this.textPage.TabIndex = 8;
		this.textPage.Text = "文本";
		this.textPage.UseVisualStyleBackColor = true;
		// 
		// lblText3Preview
		// 
		this.lblText3Preview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText3Preview.AutoSize = true;
		this.lblText3Preview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText3Preview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText3Preview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText3Preview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText3Preview.Location = new System.Drawing.Point(385, 56);
		this.lblText3Preview.Name = "lblText3Preview";
		this.lblText3Preview.Size = new System.Drawing.Size(31, 14);
		this.lblText3Preview.TabIndex = 18;
		this.lblText3Preview.Tag = "9";
		this.lblText3Preview.Text = "预览";
		this.lblText3Preview.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText3Preview.Click += new System.EventHandler(this.lblText3Preview_Click);
		// 
		// lblText3
		// 
		this.lblText3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText3.AutoSize = true;
		this.lblText3.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText3.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText3.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText3.Location = new System.Drawing.Point(354, 56);
		this.lblText3.Name = "lblText3";
		this.lblText3.Size = new System.Drawing.Size(31, 14);
		this.lblText3.TabIndex = 17;
		this.lblText3.Tag = "9";
		this.lblText3.Text = "设置";
		this.lblText3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText3.Click += new System.EventHandler(this.lblText3_Click);
		// 
		// txtText3
		// 
		this.txtText3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtText3.Location = new System.Drawing.Point(71, 51);
		this.txtText3.Multiline = true;
		this.txtText3.Name = "txtText3";
		this.txtText3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtText3.Size = new System.Drawing.Size(277, 22);
		this.txtText3.TabIndex = 5;
		// 
		// cbText3
		// 
		this.cbText3.AutoSize = true;
		this.cbText3.Location = new System.Drawing.Point(3, 53);
		this.cbText3.Name = "cbText3";
		this.cbText3.Size = new System.Drawing.Size(69, 18);
		this.cbText3.TabIndex = 4;
		this.cbText3.Text = "文本3：";
		this.cbText3.UseVisualStyleBackColor = true;
		this.cbText3.CheckedChanged += new System.EventHandler(this.cbText3_CheckedChanged);
		// 
		// lblText2Preview
		// 
		this.lblText2Preview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText2Preview.AutoSize = true;
		this.lblText2Preview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText2Preview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText2Preview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText2Preview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText2Preview.Location = new System.Drawing.Point(385, 32);
		this.lblText2Preview.Name = "lblText2Preview";
		this.lblText2Preview.Size = new System.Drawing.Size(31, 14);
		this.lblText2Preview.TabIndex = 14;
		this.lblText2Preview.Tag = "9";
		this.lblText2Preview.Text = "预览";
		this.lblText2Preview.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText2Preview.Click += new System.EventHandler(this.lblText2Preview_Click);
		// 
		// lblText1Preview
		// 
		this.lblText1Preview.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText1Preview.AutoSize = true;
		this.lblText1Preview.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText1Preview.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText1Preview.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText1Preview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText1Preview.Location = new System.Drawing.Point(385, 8);
		this.lblText1Preview.Name = "lblText1Preview";
		this.lblText1Preview.Size = new System.Drawing.Size(31, 14);
		this.lblText1Preview.TabIndex = 13;
		this.lblText1Preview.Tag = "9";
		this.lblText1Preview.Text = "预览";
		this.lblText1Preview.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText1Preview.Click += new System.EventHandler(this.lblText1Preview_Click);
		// 
		// lblText2
		// 
		this.lblText2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText2.AutoSize = true;
		this.lblText2.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText2.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText2.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText2.Location = new System.Drawing.Point(354, 32);
		this.lblText2.Name = "lblText2";
		this.lblText2.Size = new System.Drawing.Size(31, 14);
		this.lblText2.TabIndex = 12;
		this.lblText2.Tag = "9";
		this.lblText2.Text = "设置";
		this.lblText2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText2.Click += new System.EventHandler(this.lblText2_Click);
		// 
		// lblText1
		// 
		this.lblText1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.lblText1.AutoSize = true;
		this.lblText1.Cursor = System.Windows.Forms.Cursors.Hand;
		this.lblText1.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.lblText1.ForeColor = System.Drawing.Color.DodgerBlue;
		this.lblText1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblText1.Location = new System.Drawing.Point(354, 8);
		this.lblText1.Name = "lblText1";
		this.lblText1.Size = new System.Drawing.Size(31, 14);
		this.lblText1.TabIndex = 11;
		this.lblText1.Tag = "9";
		this.lblText1.Text = "设置";
		this.lblText1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lblText1.Click += new System.EventHandler(this.lblText1_Click);
		// 
		// txtText2
		// 
		this.txtText2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtText2.Location = new System.Drawing.Point(71, 27);
		this.txtText2.Multiline = true;
		this.txtText2.Name = "txtText2";
		this.txtText2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtText2.Size = new System.Drawing.Size(277, 22);
		this.txtText2.TabIndex = 3;
		// 
		// cbText2
		// 
		this.cbText2.AutoSize = true;
		this.cbText2.Location = new System.Drawing.Point(3, 29);
		this.cbText2.Name = "cbText2";
		this.cbText2.Size = new System.Drawing.Size(69, 18);
		this.cbText2.TabIndex = 2;
		this.cbText2.Text = "文本2：";
		this.cbText2.UseVisualStyleBackColor = true;
		this.cbText2.CheckedChanged += new System.EventHandler(this.cbText2_CheckedChanged);
		// 
		// txtText1
		// 
		this.txtText1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top));
		this.txtText1.Location = new System.Drawing.Point(71, 3);
		this.txtText1.Multiline = true;
		this.txtText1.Name = "txtText1";
		this.txtText1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtText1.Size = new System.Drawing.Size(277, 22);
		this.txtText1.TabIndex = 1;
		// 
		// cbText1
		// 
		this.cbText1.AutoSize = true;
		this.cbText1.Location = new System.Drawing.Point(3, 6);
		this.cbText1.Name = "cbText1";
		this.cbText1.Size = new System.Drawing.Size(69, 18);
		this.cbText1.TabIndex = 0;
		this.cbText1.Text = "文本1：";
		this.cbText1.UseVisualStyleBackColor = true;
		this.cbText1.CheckedChanged += new System.EventHandler(this.cbText1_CheckedChanged);
		// 
		// bgmPage
		// 
		this.bgmPage.Controls.Add(this.cbBGMType);
		this.bgmPage.Controls.Add(this.nudDelay);
		this.bgmPage.Controls.Add(this.cbDelay);
		this.bgmPage.Controls.Add(this.nudFadeValue);
		this.bgmPage.Controls.Add(this.cbFade);
		this.bgmPage.Controls.Add(this.cbBGMRandom);
		this.bgmPage.Controls.Add(this.cbBGMLoop);
		this.bgmPage.Controls.Add(this.lblVolume);
		this.bgmPage.Controls.Add(this.lblBGMVolume);
		this.bgmPage.Controls.Add(this.btnBGMFile);
		this.bgmPage.Controls.Add(this.txtBGMusic);
		this.bgmPage.Controls.Add(this.bgMusicCheck);
		this.bgmPage.Controls.Add(this.nudVolume);
		this.bgmPage.Controls.Add(this.nudBGMVolume);
		this.bgmPage.Location = new System.Drawing.Point(2, 21);
		this.bgmPage.Name = "bgmPage";
		this.bgmPage.Padding = new System.Windows.Forms.Padding(3);
		this.bgmPage.Size = new System.Drawing.Size(415, 78);
		this.bgmPage.TabIndex = 6;
		this.bgmPage.Text = "背景音";
		this.bgmPage.UseVisualStyleBackColor = true;
		// 
		// nudDelay
		// 
		this.nudDelay.DecimalPlaces = 1;
		this.nudDelay.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.nudDelay.Location = new System.Drawing.Point(344, 29);
		this.nudDelay.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
		this.nudDelay.Name = "nudDelay";
		this.nudDelay.Size = new System.Drawing.Size(50, 20);
		this.nudDelay.TabIndex = 8;
		this.nudDelay.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		// 
		// cbDelay
		// 
		this.cbDelay.AutoSize = true;
		this.cbDelay.ForeColor = System.Drawing.Color.DimGray;
		this.cbDelay.Location = new System.Drawing.Point(292, 31);
		this.cbDelay.Name = "cbDelay";
		this.cbDelay.Size = new System.Drawing.Size(126, 18);
		this.cbDelay.TabIndex = 7;
		this.cbDelay.Text = "延迟                秒";
		this.cbDelay.UseVisualStyleBackColor = true;
		this.cbDelay.CheckedChanged += new System.EventHandler(this.cbDelay_CheckedChanged);
		// 
		// nudFadeValue
		// 
		this.nudFadeValue.DecimalPlaces = 1;
		this.nudFadeValue.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.nudFadeValue.Location = new System.Drawing.Point(220, 29);
		this.nudFadeValue.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
		this.nudFadeValue.Name = "nudFadeValue";
		this.nudFadeValue.Size = new System.Drawing.Size(44, 20);
		this.nudFadeValue.TabIndex = 6;
		this.nudFadeValue.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
		// 
		// cbFade
		// 
		this.cbFade.AutoSize = true;
		this.cbFade.Checked = true;
		this.cbFade.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbFade.ForeColor = System.Drawing.Color.DimGray;
		this.cbFade.Location = new System.Drawing.Point(144, 31);
		this.cbFade.Name = "cbFade";
		this.cbFade.Size = new System.Drawing.Size(146, 18);
		this.cbFade.TabIndex = 5;
		this.cbFade.Text = "淡入淡出               秒";
		this.cbFade.UseVisualStyleBackColor = true;
		this.cbFade.CheckedChanged += new System.EventHandler(this.cbFade_CheckedChanged);
		// 
		// cbBGMRandom
		// 
		this.cbBGMRandom.AutoSize = true;
		this.cbBGMRandom.Checked = true;
		this.cbBGMRandom.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbBGMRandom.ForeColor = System.Drawing.Color.DimGray;
		this.cbBGMRandom.Location = new System.Drawing.Point(220, 55);
		this.cbBGMRandom.Name = "cbBGMRandom";
		this.cbBGMRandom.Size = new System.Drawing.Size(74, 18);
		this.cbBGMRandom.TabIndex = 11;
		this.cbBGMRandom.Text = "随机应用";
		this.cbBGMRandom.UseVisualStyleBackColor = true;
		// 
		// cbBGMLoop
		// 
		this.cbBGMLoop.AutoSize = true;
		this.cbBGMLoop.Checked = true;
		this.cbBGMLoop.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbBGMLoop.ForeColor = System.Drawing.Color.DimGray;
		this.cbBGMLoop.Location = new System.Drawing.Point(144, 55);
		this.cbBGMLoop.Name = "cbBGMLoop";
		this.cbBGMLoop.Size = new System.Drawing.Size(74, 18);
		this.cbBGMLoop.TabIndex = 10;
		this.cbBGMLoop.Text = "循环播放";
		this.cbBGMLoop.UseVisualStyleBackColor = true;
		// 
		// lblVolume
		// 
		this.lblVolume.AutoSize = true;
		this.lblVolume.ForeColor = System.Drawing.Color.DimGray;
		this.lblVolume.Location = new System.Drawing.Point(19, 56);
		this.lblVolume.Name = "lblVolume";
		this.lblVolume.Size = new System.Drawing.Size(67, 14);
		this.lblVolume.TabIndex = 13;
		this.lblVolume.Text = "原音音量：";
		// 
		// lblBGMVolume
		// 
		this.lblBGMVolume.AutoSize = true;
		this.lblBGMVolume.ForeColor = System.Drawing.Color.DimGray;
		this.lblBGMVolume.Location = new System.Drawing.Point(19, 32);
		this.lblBGMVolume.Name = "lblBGMVolume";
		this.lblBGMVolume.Size = new System.Drawing.Size(67, 14);
		this.lblBGMVolume.TabIndex = 12;
		this.lblBGMVolume.Text = "背景音量：";
		// 
		// btnBGMFile
		// 
		this.btnBGMFile.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
		this.btnBGMFile.Location = new System.Drawing.Point(360, 3);
		this.btnBGMFile.Name = "btnBGMFile";
		this.btnBGMFile.Size = new System.Drawing.Size(29, 23);
		this.btnBGMFile.TabIndex = 2;
		this.btnBGMFile.Text = "...";
		this.btnBGMFile.UseVisualStyleBackColor = true;
		this.btnBGMFile.Click += new System.EventHandler(this.btnBGMFile_Click);
		// 
		// bgMusicCheck
		// 
		this.bgMusicCheck.AutoSize = true;
		this.bgMusicCheck.Location = new System.Drawing.Point(3, 6);
		this.bgMusicCheck.Name = "cbBGM";
		this.bgMusicCheck.Size = new System.Drawing.Size(86, 18);
		this.bgMusicCheck.TabIndex = 0;
		this.bgMusicCheck.Tag = "9";
		this.bgMusicCheck.Text = "背景音乐：";
		this.bgMusicCheck.UseVisualStyleBackColor = true;
		this.bgMusicCheck.CheckedChanged += new System.EventHandler(this.cbBGM_CheckedChanged);
		// 
		// nudVolume
		// 
		this.nudVolume.DecimalPlaces = 1;
		this.nudVolume.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.nudVolume.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudVolume.Location = new System.Drawing.Point(88, 53);
		this.nudVolume.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
		this.nudVolume.Name = "nudVolume";
		this.nudVolume.Size = new System.Drawing.Size(44, 20);
		this.nudVolume.TabIndex = 9;
		this.nudVolume.WriteValue(new decimal(new int[] { 10, 0, 0, 65536 }));
		// 
		// nudBGMVolume
		// 
		this.nudBGMVolume.DecimalPlaces = 1;
		this.nudBGMVolume.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.nudBGMVolume.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
		this.nudBGMVolume.Location = new System.Drawing.Point(88, 29);
		this.nudBGMVolume.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudBGMVolume.Name = "nudBGMVolume";
		this.nudBGMVolume.Size = new System.Drawing.Size(44, 20);
		this.nudBGMVolume.TabIndex = 4;
		this.nudBGMVolume.WriteValue(new decimal(new int[] { 5, 0, 0, 65536 }));
		// 
		// Parameters
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		this.Controls.Add(this.lblRFPreview);
		this.Controls.Add(this.lblRangeDesc);
		this.Controls.Add(this.pnlRotate);
		this.Controls.Add(this.lblEffects);
		this.Controls.Add(this.imgRemoveFrame);
		this.Controls.Add(this.lblRemoveFramePreview);
		this.Controls.Add(this.lblReset);
		this.Controls.Add(this.pnlBitrate);
		this.Controls.Add(this.cbSSBokeh);
		this.Controls.Add(this.imgZoom);
		this.Controls.Add(this.lblZoomPreview);
		this.Controls.Add(this.lblZoomDesc);
		this.Controls.Add(this.nudZoomS);
		this.Controls.Add(this.lblLine12);
		this.Controls.Add(this.nudZoomE);
		this.Controls.Add(this.cbZoom);
		this.Controls.Add(this.lblRemoveFrameDesc);
		this.Controls.Add(this.nudRemoveS);
		this.Controls.Add(this.lblLine14);
		this.Controls.Add(this.nudRemoveE);
		this.Controls.Add(this.cbRemoveFrame);
		this.Controls.Add(this.lblDirection);
		this.Controls.Add(this.cbDirection);
		this.Controls.Add(this.lblSplitScreenPreview);
		this.Controls.Add(this.nudSplitNumber);
		this.Controls.Add(this.cbSplitScreen);
		this.Controls.Add(this.imgSwap);
		this.Controls.Add(this.cbResoType);
		this.Controls.Add(this.cbBitrate);
		this.Controls.Add(this.txtWidth);
		this.Controls.Add(this.txtHeight);
		this.Controls.Add(this.lblX);
		this.Controls.Add(this.lblResoPreview);
		this.Controls.Add(this.lblAdjustPreview);
		this.Controls.Add(this.lblFpsDesc);
		this.Controls.Add(this.nudFpsS);
		this.Controls.Add(this.lblLine10);
		this.Controls.Add(this.nudFpsE);
		this.Controls.Add(this.cbFps);
		this.Controls.Add(this.pnlResolution);
		this.Controls.Add(this.btnOutputFolder);
		this.Controls.Add(this.txtOutputFolder);
		this.Controls.Add(this.lblOutputFolder);
		this.Controls.Add(this.cbRotateFlip);
		this.Controls.Add(this.pnlAdjust);
		this.Controls.Add(this.cbResolution);
		this.Controls.Add(this.cbAdjust);
		this.Controls.Add(this.tcOperate);
		this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
		this.Name = "Parameters";
		this.Size = new System.Drawing.Size(419, 505);
		this.pnlResolution.ResumeLayout(false);
		this.pnlResolution.PerformLayout();
		this.nudShadowValue.EndInit();
		this.nudBokehValue.EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgVBG)).EndInit();
		this.pnlRotate.ResumeLayout(false);
		this.pnlRotate.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.imgRemoveBlack)).EndInit();
		this.nudAngleS.EndInit();
		this.nudAngleE.EndInit();
		this.pnlAdjust.ResumeLayout(false);
		this.pnlAdjust.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.imgDenoise)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSharpen)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSaturation)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgContrast)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgBrightness)).EndInit();
		this.nudBrightnessS.EndInit();
		this.nudBrightnessE.EndInit();
		this.nudContrastS.EndInit();
		this.nudContrastE.EndInit();
		this.nudSaturationS.EndInit();
		this.nudSaturationE.EndInit();
		this.nudSharpenS.EndInit();
		this.nudSharpenE.EndInit();
		this.nudDenoiseS.EndInit();
		this.nudDenoiseE.EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgRemoveFrame)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgBitrate)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgZoom)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSwap)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgWatermark)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgRandomWM)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgTrim)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.imgSpeedPreview)).EndInit();
		this.pnlBitrate.ResumeLayout(false);
		this.pnlBitrate.PerformLayout();
		this.nudBitrateS.EndInit();
		this.nudBitrateE.EndInit();
		this.nudZoomS.EndInit();
		this.nudZoomE.EndInit();
		this.nudRemoveS.EndInit();
		this.nudRemoveE.EndInit();
		this.nudSplitNumber.EndInit();
		this.nudFpsS.EndInit();
		this.nudFpsE.EndInit();
		this.tcOperate.ResumeLayout(false);
		this.removewmPage.ResumeLayout(false);
		this.removewmPage.PerformLayout();
		this.addwmPage.ResumeLayout(false);
		this.addwmPage.PerformLayout();
		this.nudWMAlpha.EndInit();
		this.cropPage.ResumeLayout(false);
		this.cropPage.PerformLayout();
		this.pipPage.ResumeLayout(false);
		this.pipPage.PerformLayout();
		this.nudPipBokehValue.EndInit();
		this.trimPage.ResumeLayout(false);
		this.trimPage.PerformLayout();
		this.openendPage.ResumeLayout(false);
		this.openendPage.PerformLayout();
		this.speedPage.ResumeLayout(false);
		this.speedPage.PerformLayout();
		this.nudPeriod.EndInit();
		this.nudSpeedS.EndInit();
		this.nudSpeedE.EndInit();
		this.textPage.ResumeLayout(false);
		this.textPage.PerformLayout();
		this.bgmPage.ResumeLayout(false);
		this.bgmPage.PerformLayout();
		this.nudDelay.EndInit();
		this.nudFadeValue.EndInit();
		this.nudVolume.EndInit();
		this.nudBGMVolume.EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
