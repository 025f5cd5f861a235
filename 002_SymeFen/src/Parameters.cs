/*
 * Declares the private fields of a partial UserControl: a custom tab control, tab pages, labels,
 * text and numeric boxes, check boxes, radio buttons, combo boxes, up-down controls, panels,
 * picture boxes and a ToolTip. Nothing here assigns these fields, so each stays null until some
 * other part of the partial class creates it and adds it to the control tree. Alongside the
 * controls sit two MethodInvoker callbacks and a reference to a MainForm. The Dispose override
 * releases the component container only on an explicit dispose, then leaves the rest of the
 * cleanup to UserControl.
 */
using System.ComponentModel;
using System.Drawing.Text;
using System.Management;
using System.Windows.Forms;

public partial class Parameters : UserControl
{
    /// <summary>
    /// Container for non-visual components. Dispose checks it for null because nothing shown
    /// creates it, and it must be disposed here because the base class does not dispose it.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// A field only holds a reference, so the TabPage fields below appear in this tab control only
    /// if they are added to its pages.
    /// </summary>
    private OperateTabControl tcOperate;
    private TabPage removewmPage;
    private TextLabel lblRWPeriod;
    private ComboBox cbWMKind;
    private TextLabel lblWMKind;
    private TabPage addwmPage;
    private TextLabel lblSetWatermark;
    private TabPage openendPage;
    private TabPage cropPage;
    private TabPage pipPage;
    private TabPage bgmPage;
    private TextLabel lblWidth1;
    private TextLabel lblWMArea2;
    private TextLabel lblWMArea1;
    /// <summary>
    /// From here down to txtWidth1 there are two parallel sets of Y, X, Height and Width
    /// NumericTextBox fields, suffixed 2 and 1, each with its own TextLabel. Changes to one set
    /// usually need the same change in the other.
    /// </summary>
    private NumericTextBox txtY2;
    private TextLabel lblY2;
    private NumericTextBox txtX2;
    private TextLabel lblX2;
    private NumericTextBox txtHeight2;
    private TextLabel lblHeight2;
    private NumericTextBox txtWidth2;
    private TextLabel lblWidth2;
    private NumericTextBox txtY1;
    private TextLabel lblY1;
    private NumericTextBox txtX1;
    private TextLabel lblX1;
    private NumericTextBox txtHeight1;
    private TextLabel lblHeight1;
    private NumericTextBox txtWidth1;
    private TextLabel lblWMPosition;
    private Button btnWatermark;
    private TextBox txtWatermark;
    private DpiCheckBox cbWatermark;
    private NumericTextBox txtWMY;
    private TextLabel lblWMY;
    /// <summary>
    /// Named unlike its neighbour txtWMY but of the same NumericTextBox type. It is declared beside
    /// lblWMX as the X partner of txtWMY.
    /// </summary>
    private NumericTextBox watermarkOffsetX;
    private TextLabel lblWMX;
    private TextLabel lblXY;
    private Button btnEnding;
    private TextBox txtEnding;
    private DpiCheckBox cbEnding;
    private Button btnOpening;
    private TextBox txtOpening;
    private DpiCheckBox cbOpening;
    /// <summary>
    /// Four NumericTextBox fields, one for each crop edge (right, left, bottom, top), declared next
    /// to the cbCrop check box.
    /// </summary>
    private TextLabel lblCropRight;
    private NumericTextBox txtCropRight;
    private NumericTextBox txtCropLeft;
    private TextLabel lblCropLeft;
    private NumericTextBox txtCropBottom;
    private TextLabel lblCropBottom;
    private NumericTextBox txtCropTop;
    private TextLabel lblCropTop;
    private DpiCheckBox cbCrop;
    private TextLabel lblSetCropArea;
    private Button btnPicture;
    private TextBox txtPicture;
    private DpiCheckBox pipCheck;
    private DpiRadioButton rbPictureMode;
    private Button btnBGMFile;
    private TextBox txtBGMusic;
    private DpiCheckBox bgMusicCheck;
    private TextLabel lblVolume;
    private TextLabel lblBGMVolume;
    private WheelNumericUpDown nudBGMVolume;
    private WheelNumericUpDown nudVolume;
    private DpiCheckBox cbTrim;
    private NumericTextBox txtEndS;
    private TextLabel lblEnd;
    private NumericTextBox txtBeginS;
    private TextLabel lblBeginT;
    private DpiCheckBox cbAdjust;
    /// <summary>
    /// Saturation, contrast, brightness, denoise and sharpen each get a pair of WheelNumericUpDown
    /// fields suffixed E and S, with a TextLabel between them. The same S/E pairing repeats later
    /// for fps, bitrate, remove-frame, angle, zoom and speed.
    /// </summary>
    private WheelNumericUpDown nudSaturationE;
    private TextLabel lblLine03;
    private WheelNumericUpDown nudSaturationS;
    private TextLabel lblSaturation;
    private WheelNumericUpDown nudContrastE;
    private TextLabel lblLine02;
    private WheelNumericUpDown nudContrastS;
    private TextLabel lblContrast;
    private WheelNumericUpDown nudBrightnessE;
    private TextLabel lblLine01;
    private WheelNumericUpDown nudBrightnessS;
    private TextLabel lblBrightness;
    private WheelNumericUpDown nudDenoiseE;
    private TextLabel lblLine05;
    private WheelNumericUpDown nudDenoiseS;
    private TextLabel lblDenoise;
    private WheelNumericUpDown nudSharpenE;
    private TextLabel lblLine04;
    private WheelNumericUpDown nudSharpenS;
    private TextLabel lblSharpen;
    private DpiCheckBox cbResolution;
    private TextLabel lblX;
    private NumericTextBox txtHeight;
    private NumericTextBox txtWidth;
    /// <summary>
    /// WinForms radio buttons exclude each other only within the same parent container. The panel
    /// each of these is placed in therefore decides which choices can be selected at the same time.
    /// </summary>
    private DpiRadioButton rbZoom;
    private TextLabel lblMode;
    private DpiRadioButton rbScale;
    private DpiRadioButton rbCrop;
    private Panel pnlAdjust;
    private Panel pnlResolution;
    private DpiCheckBox cbRotateFlip;
    /// <summary>
    /// The four rotate and flip radio buttons below also exclude each other only if they share one
    /// parent, for example this panel.
    /// </summary>
    private Panel pnlRotate;
    private DpiRadioButton verticalFlipRadio;
    private DpiRadioButton rotate90LeftRadio;
    private DpiRadioButton rotate90RightRadio;
    private DpiRadioButton rbHFlip;
    private Button btnOutputFolder;
    private TextBox txtOutputFolder;
    private TextLabel lblOutputFolder;
    private DpiCheckBox cbBackground;
    private DpiRadioButton rbVideoMode;
    private PictureBox imgBrightness;
    private PictureBox imgSharpen;
    private PictureBox imgSaturation;
    private PictureBox imgContrast;
    /// <summary>
    /// A ToolTip is a Component, not a Control, so it is not disposed along with the child
    /// controls. It is released only if it was added to the components container.
    /// </summary>
    private ToolTip hoverTips;
    private PictureBox imgVBG;
    private PictureBox imgWatermark;
    private NumericTextBox txtHSpace;
    private TextLabel lblHSpace;
    private TextLabel lblVSpace;
    private TextLabel lblRWPreview;
    private TextLabel lblAWPreview;
    private TextLabel lblCropPreview;
    private TextLabel lblPipPreview;
    private WheelNumericUpDown nudFpsS;
    private TextLabel lblLine10;
    private WheelNumericUpDown nudFpsE;
    private DpiCheckBox cbFps;
    private TextLabel lblAdjustPreview;
    private TextLabel lblResoPreview;
    private TextLabel lblRFPreview;
    private DpiCheckBox cbBGMLoop;
    private TabPage trimPage;
    private DpiRadioButton rbOpenEnd;
    private NumericTextBox txtStart;
    private TextLabel lblStart;
    private TextLabel lblLength;
    private NumericTextBox txtLength;
    private DpiRadioButton rbTrim;
    private DpiCheckBox pipBackgroundBokehCheck;
    private NumericTextBox txtVSpace;
    private Button btnFrame;
    private TextBox txtFrame;
    private DpiCheckBox cbFrame;
    private TextLabel lblTrimPreview;
    private TabPage textPage;
    private DpiCheckBox cbBitrate;
    private TextLabel lblLine15;
    private WheelNumericUpDown nudBitrateS;
    private TextLabel lblBitrateDesc;
    private WheelNumericUpDown nudBitrateE;
    private TextLabel lblRangeDesc;
    private TextBox txtText2;
    private DpiCheckBox cbText2;
    private TextBox txtText1;
    private DpiCheckBox cbText1;
    private TextLabel lblText2;
    private TextLabel lblText1;
    private TextLabel lblText1Preview;
    private TextLabel lblText2Preview;
    private TextLabel lblReset;
    private PictureBox imgBitrate;
    private ComboBox cbResoType;
    private PictureBox imgSwap;
    private TextLabel lblWMAlpha;
    private WheelNumericUpDown nudWMAlpha;
    private WheelNumericUpDown nudSplitNumber;
    private DpiCheckBox cbSplitScreen;
    private TextLabel lblSplitScreenPreview;
    private DpiCheckBox cbBGMRandom;
    private ComboBox cbDirection;
    private TextLabel lblDirection;
    private TextLabel lblRemoveFrameDesc;
    private WheelNumericUpDown nudRemoveS;
    private TextLabel lblLine14;
    private WheelNumericUpDown nudRemoveE;
    private DpiCheckBox cbRemoveFrame;
    private TextLabel lblFramePreview;
    private PictureBox imgTrim;
    private WheelNumericUpDown nudAngleS;
    private TextLabel lblLine00;
    private WheelNumericUpDown nudAngleE;
    private DpiRadioButton rbCustom;
    private WheelNumericUpDown nudFadeValue;
    private DpiCheckBox cbFade;
    private PictureBox imgDenoise;
    private DpiCheckBox cbOpeningType;
    private DpiCheckBox cbEndingType;
    private DpiCheckBox bgBokehCheck;
    private TextLabel lblZoomDesc;
    private WheelNumericUpDown nudZoomS;
    private TextLabel lblLine12;
    private WheelNumericUpDown nudZoomE;
    private DpiCheckBox cbZoom;
    private TabPage speedPage;
    private TextLabel lblSpeedDesc;
    private WheelNumericUpDown nudSpeedS;
    private TextLabel lblSpeed;
    private WheelNumericUpDown nudSpeedE;
    private DpiCheckBox cbSpeed;
    private TextLabel lblZoomPreview;
    private DpiCheckBox cbSpeedVariable;
    private TextLabel lblMultiple;
    private WheelNumericUpDown nudPeriod;
    private PictureBox imgZoom;
    private TextLabel lblSpeedPreview;
    private PictureBox imgSpeedPreview;
    private DpiCheckBox cbWMScroll;
    private TextLabel lblWMSizeDelay;
    private TextLabel lblEffects;
    private DpiCheckBox cbSSBokeh;
    private DpiCheckBox cbWMFill;
    private WheelNumericUpDown nudBokehValue;
    private WheelNumericUpDown nudPipBokehValue;
    private NumericTextBox txtMinLength;
    private DpiCheckBox cbMinLength;
    private DpiCheckBox cbWMType;
    private Panel pnlBitrate;
    /// <summary>
    /// Sits beside the solid and multi bitrate radio buttons and pnlBitrate. Radio exclusivity
    /// between rbSolidBitrate and rbMultiBitrate depends on them sharing a parent.
    /// </summary>
    private ComboBox cbSolidBitrate;
    private DpiRadioButton rbSolidBitrate;
    private DpiRadioButton rbMultiBitrate;
    private TextLabel lblKbs;
    private WheelNumericUpDown nudShadowValue;
    private DpiCheckBox cbShadow;
    private DpiCheckBox cbRandomMerge;
    private TextLabel lblRemoveFramePreview;
    private TextLabel lblFpsDesc;
    private DpiCheckBox cbChangeTone;
    private PictureBox imgRemoveFrame;
    private TextLabel lblText3Preview;
    private TextLabel lblText3;
    private TextBox txtText3;
    private DpiCheckBox cbText3;
    private DpiCheckBox pipBackgroundFolderCheck;
    private DpiCheckBox cbFrameType;
    private TextLabel lblPipStyle;
    private NumericTextBox txtOEMinLength;
    private DpiCheckBox cbOEMinLength;
    private WheelNumericUpDown nudDelay;
    private DpiCheckBox cbDelay;
    private DpiCheckBox cbRemoveBlack;
    private PictureBox imgRemoveBlack;
    private DpiCheckBox cbBGMType;
    private DpiCheckBox cbFullShow;
    private ComboBox cbWMPosition;
    private DpiCheckBox cbMultiWM;
    private PictureBox imgRandomWM;
    private TextLabel lblFrame;
    /// <summary>
    /// MethodInvoker takes no arguments and returns nothing, so any data these callbacks act on
    /// must come from shared state such as the fields above. Both are null until assigned, so
    /// callers must check for null before invoking them.
    /// </summary>
    private MethodInvoker applyHandler;
    private MethodInvoker cancelHandler;
	/// <summary>
	/// Reference to the hosting MainForm. It is not set in the code shown, so it stays null until
	/// assigned.
	/// </summary>
	private MainForm hostForm;

    /// <summary>
    /// Standard Dispose(bool) pattern: disposing is true when called through Dispose() and false
    /// when called from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Managed objects may already be finalized when disposing is false, so the container is
        // touched only on an explicit dispose. The null check covers the case where no container
        // was ever created.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        // Runs last, so the base class releases the window handle and the child controls after the
        // container has been cleaned up. It is called for both disposing values.
        base.Dispose(disposing);
    }
}
