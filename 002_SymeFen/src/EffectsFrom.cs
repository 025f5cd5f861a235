/*
 * A modal dialog for editing an Effect settings object, which the constructor gets from
 * AppSettings.GetEffect. OnLoad runs Init, which copies each effect field into a checkbox, spin
 * box or combo box. Init also calls the CheckedChanged handlers directly, so dependent inputs are
 * enabled or disabled to match. OK writes the controls back into that same object through
 * ViewToModel and closes with DialogResult.OK. Preview builds a separate Effect from the current
 * controls and runs it. Reset only changes controls, so nothing reaches the object until OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SymeFen;

/// <summary>
/// Holds one Effect instance for its whole life. The handlers keep each group's inputs enabled only
/// while the group's checkbox is on.
/// </summary>
public class EffectsFrom : BaseForm
{
    /// <summary>
    /// 自动特效
    /// </summary>
    private Effect _Effect;

    /// <summary>
    /// Owns the ToolTip created in InitializeComponent, so Dispose releases it.
    /// </summary>
    private IContainer components;
    private Button btnOk;
    private Button btnCancel;
    private Button btnReset;
    private WheelNumericUpDown nudFadeOut;
    private WheelNumericUpDown nudFadeIn;
    private DpiCheckBox cbFadeIn;
    private DpiCheckBox cbFadeOut;
    private DpiCheckBox cbNegate;
    private DpiCheckBox cbSmartblur;
    private DpiCheckBox cbBorder;
    private ColorComboBox cbBorderColor;
    private WheelNumericUpDown nudBorderAlpha;
    private WheelNumericUpDown nudBorderSize;
    private DpiCheckBox cbEmboss;
    private PictureBox imgMask;
    private TextLabel lblMaskDesc;
    private WheelNumericUpDown nudMaskValue;
    private DpiCheckBox cbMask;
    private ToolTip toolTip;
    private ComboBox cbBorderStyle;
    private WheelNumericUpDown nudGridWidth;
    private WheelNumericUpDown nudGridAlpha;
    private ColorComboBox cbGridColor;
    private DpiCheckBox cbGrid;
    private WheelNumericUpDown nudGridHeight;
    private WheelNumericUpDown nudGridThickness;
    private TextLabel labelEx1;
    private DpiCheckBox cbHalo;
    private DpiCheckBox cbBandA;
    private TextLabel lblPreview;
    private WheelNumericUpDown nudInterval;
    private WheelNumericUpDown nudDuration;
    private DpiCheckBox cbDelayShow;
    private WheelNumericUpDown nudDelayStart;

    #region 窗体事件
    /// <summary>
    /// Returns true only when the dialog closed through OK. The using block disposes the form once
    /// ShowDialog returns.
    /// </summary>
    static public bool Prompt(IWin32Window owner)
    {
        using (EffectsFrom f = new EffectsFrom()) return (f.ShowDialog(owner) == DialogResult.OK);
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Runs after the constructor's InitializeComponent, so every control already exists when
        // Init writes to it.
        Init();
    }
    #endregion

    #region 函数
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        this.cbFadeIn.Checked = this._Effect.FadeIn;
        // Assigning Checked raises CheckedChanged only when the value changes. If FadeIn is false,
        // matching the designer's unchecked state, no event fires, so the handler is called
        // directly to set nudFadeIn's enabled state.
        this.cbFadeIn_CheckedChanged(this.cbFadeIn, EventArgs.Empty);
        this.nudFadeIn.WriteValue((decimal)this._Effect.FadeInValue);
        this.cbFadeOut.Checked = this._Effect.FadeOut;
        this.cbFadeOut_CheckedChanged(this.cbFadeOut, EventArgs.Empty);
        this.nudFadeOut.WriteValue((decimal)this._Effect.FadeOutValue);
        this.cbBorder.Checked = this._Effect.Border;
        this.cbBorder_CheckedChanged(this.cbBorder, EventArgs.Empty);
        // Colors are stored by name, as written by GetSelectedColor().Name in ViewToModel, and
        // rebuilt with Color.FromName.
        this.cbBorderColor.SetSelectedColor(Color.FromName(this._Effect.BorderColor));
        this.nudBorderAlpha.WriteValue((decimal)this._Effect.BorderAlpha);
        this.nudBorderSize.WriteValue((decimal)this._Effect.BorderSize);
        // The enum value is used directly as an index into the three style items, so it must be 0,
        // 1 or 2.
        this.cbBorderStyle.SelectedIndex = (int)this._Effect.BorderKind;
        this.cbGrid.Checked = this._Effect.Grid;
        this.cbGrid_CheckedChanged(this.cbGrid, EventArgs.Empty);
        this.cbGridColor.SetSelectedColor(Color.FromName(this._Effect.GridColor));
        this.nudGridAlpha.WriteValue((decimal)this._Effect.GridAlpha);
        this.nudGridWidth.WriteValue((decimal)this._Effect.GridWidth);
        this.nudGridHeight.WriteValue((decimal)this._Effect.GridHeight);
        this.nudGridThickness.WriteValue((decimal)this._Effect.GridThickness);
        this.cbDelayShow.Checked = this._Effect.DelayShow;
        // Must run after the grid handler above, because it reads cbDelayShow.Enabled, which that
        // handler sets from cbGrid.
        this.cbDelayShow_CheckedChanged(this.cbDelayShow, EventArgs.Empty);
        this.nudDelayStart.WriteValue((decimal)this._Effect.GridStart);
        this.nudInterval.WriteValue((decimal)this._Effect.GridInterval);
        this.nudDuration.WriteValue((decimal)this._Effect.GridDuration);
        this.cbMask_CheckedChanged(this.cbMask, EventArgs.Empty);
        this.nudMaskValue.WriteValue((decimal)this._Effect.MaskValue);
        this.cbHalo.Checked = this._Effect.Halo;
        this.cbBandA.Checked = this._Effect.BandW;
        this.cbMask.Checked = this._Effect.Mask;
        this.cbNegate.Checked = this._Effect.Negate;
        this.cbEmboss.Checked = this._Effect.Emboss;
        this.cbSmartblur.Checked = this._Effect.Smartblur;
    }
    /// <summary>
    /// Copies every control into the given effect. The spin box decimals become doubles and the
    /// style index becomes a BorderKind. It serves both the stored effect and the preview's
    /// temporary one.
    /// </summary>
    private void ViewToModel(Effect effect)
    {
        effect.FadeIn = this.cbFadeIn.Checked;
        effect.FadeInValue = (double)this.nudFadeIn.ReadValue();
        effect.FadeOut = this.cbFadeOut.Checked;
        effect.FadeOutValue = (double)this.nudFadeOut.ReadValue();
        effect.Border = this.cbBorder.Checked;
        effect.BorderColor = this.cbBorderColor.GetSelectedColor().Name;
        effect.BorderAlpha = (double)this.nudBorderAlpha.ReadValue();
        effect.BorderSize = (double)this.nudBorderSize.ReadValue();
        effect.BorderKind = (BorderKind)this.cbBorderStyle.SelectedIndex;
        effect.Grid = this.cbGrid.Checked;
        effect.GridColor = this.cbGridColor.GetSelectedColor().Name;
        effect.GridAlpha = (double)this.nudGridAlpha.ReadValue();
        effect.GridWidth = (double)this.nudGridWidth.ReadValue();
        effect.GridHeight = (double)this.nudGridHeight.ReadValue();
        effect.GridThickness = (double)this.nudGridThickness.ReadValue();
        effect.DelayShow = this.cbDelayShow.Checked;
        effect.GridStart = (double)this.nudDelayStart.ReadValue();
        effect.GridInterval = (double)this.nudInterval.ReadValue();
        effect.GridDuration = (double)this.nudDuration.ReadValue();
        effect.Mask = this.cbMask.Checked;
        effect.MaskValue = (double)this.nudMaskValue.ReadValue();
        effect.Halo = this.cbHalo.Checked;
        effect.BandW = this.cbBandA.Checked;
        effect.Negate = this.cbNegate.Checked;
        effect.Emboss = this.cbEmboss.Checked;
        effect.Smartblur = this.cbSmartblur.Checked;
    }
    #endregion

    #region 事件
    private void btnOk_Click(object sender, EventArgs e)
    {
        // The model is updated before DialogResult is set, because setting DialogResult closes the
        // modal form.
        this.ViewToModel(_Effect);
        this.DialogResult = DialogResult.OK;
    }
    private void btnReset_Click(object sender, EventArgs e)
    {
        this.cbFadeIn.Checked = false;
        this.cbFadeIn_CheckedChanged(this.cbFadeIn, e);
        // decimal(15, 0, 0, false, 1) is 15 scaled by 10^-1, i.e. 1.5, which fits the one decimal
        // place of the fade boxes.
        this.nudFadeIn.WriteValue(new decimal(15, 0, 0, false, 1));
        this.cbFadeOut.Checked = false;
        this.cbFadeOut_CheckedChanged(this.cbFadeOut, e);
        this.nudFadeOut.WriteValue(new decimal(15, 0, 0, false, 1));
        this.cbBorder.Checked = false;
        this.cbBorderColor.SetSelectedColor(Color.Black);
        this.nudBorderAlpha.WriteValue(1);
        this.nudBorderSize.WriteValue(3);
        this.cbBorderStyle.SelectedIndex = 0;
        this.cbGrid.Checked = false;
        this.cbGridColor.SetSelectedColor(Color.Black);
        this.nudGridAlpha.WriteValue(1);
        this.nudGridWidth.WriteValue(100);
        this.nudGridHeight.WriteValue(100);
        this.nudGridThickness.WriteValue(1);
        this.cbDelayShow.Checked = false;
        this.nudDelayStart.WriteValue(0);
        this.nudInterval.WriteValue(1);
        this.nudDuration.WriteValue(3);
        this.cbMask.Checked = false;
        // Scale 2 makes this 5 / 100 = 0.05, inside the mask box's 0 to 1 range.
        this.nudMaskValue.WriteValue(new decimal(5, 0, 0, false, 2));
        this.cbHalo.Checked = false;
        this.cbBandA.Checked = false;
        this.cbNegate.Checked = false;
        this.cbEmboss.Checked = false;
        this.cbSmartblur.Checked = false;
    }
    private void cbFadeIn_CheckedChanged(object sender, EventArgs e)
    {
        this.nudFadeIn.Enabled = this.cbFadeIn.Checked;
    }
    private void cbFadeOut_CheckedChanged(object sender, EventArgs e)
    {
        this.nudFadeOut.Enabled = this.cbFadeOut.Checked;
    }
    private void cbBorder_CheckedChanged(object sender, EventArgs e)
    {
        // The chained assignment gives all four border inputs the checkbox's state.
        this.cbBorderColor.Enabled = this.nudBorderAlpha.Enabled = this.nudBorderSize.Enabled = this.cbBorderStyle.Enabled = this.cbBorder.Checked;
    }
    private void cbGrid_CheckedChanged(object sender, EventArgs e)
    {
        // Grid off also disables cbDelayShow itself. The delay inputs are then recomputed, since
        // their rule reads that Enabled flag.
        this.cbGridColor.Enabled = this.nudGridAlpha.Enabled = this.nudGridWidth.Enabled = this.nudGridHeight.Enabled = this.nudGridThickness.Enabled = this.cbDelayShow.Enabled = this.cbGrid.Checked;
        this.cbDelayShow_CheckedChanged(this.cbDelayShow, e);
    }
    private void cbDelayShow_CheckedChanged(object sender, EventArgs e)
    {
        // Both conditions are required. For example, with grid off and delay still checked, the
        // delay, interval and duration boxes stay disabled.
        this.nudDelayStart.Enabled = this.nudInterval.Enabled = this.nudDuration.Enabled = this.cbDelayShow.Enabled && this.cbDelayShow.Checked;
    }
    private void cbMask_CheckedChanged(object sender, EventArgs e)
    {
        this.nudMaskValue.Enabled = this.cbMask.Checked;
    }
    private void lblPreview_Click(object sender, EventArgs e)
    {
        // A fresh Effect is filled so previewing never alters _Effect. Unsaved edits are previewed
        // as they stand.
        Effect effect = new Effect();
        this.ViewToModel(effect);
        AppHost.GetMainForm().RunEffects(effect, false);
    }
    #endregion

    /// <summary>
    /// Only builds controls and fetches the effect. Filling them waits for OnLoad.
    /// </summary>
    public EffectsFrom()
    {
        InitializeComponent();
        this._Effect = AppSettings.GetEffect();
    }

    /// <summary>
    /// Disposes the ToolTip container before the base form releases its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the layout and limits. In the int-array decimals, the last element is the scale shifted
    /// left 16 bits: 65536 means one decimal (15 → 1.5) and 131072 means two (1 → 0.01). So alpha
    /// ranges over 0.01–1 and fades over 1–99.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.btnOk = new Button();
        this.btnCancel = new Button();
        this.btnReset = new Button();
        this.nudFadeOut = new WheelNumericUpDown();
        this.nudFadeIn = new WheelNumericUpDown();
        this.cbFadeIn = new DpiCheckBox();
        this.cbFadeOut = new DpiCheckBox();
        this.cbNegate = new DpiCheckBox();
        this.cbSmartblur = new DpiCheckBox();
        this.cbBorder = new DpiCheckBox();
        this.cbBorderColor = new ColorComboBox();
        this.nudBorderAlpha = new WheelNumericUpDown();
        this.nudBorderSize = new WheelNumericUpDown();
        this.cbEmboss = new DpiCheckBox();
        this.imgMask = new PictureBox();
        this.lblMaskDesc = new TextLabel();
        this.nudMaskValue = new WheelNumericUpDown();
        this.cbMask = new DpiCheckBox();
        this.toolTip = new ToolTip(this.components);
        this.cbBorderStyle = new ComboBox();
        this.nudGridWidth = new WheelNumericUpDown();
        this.nudGridAlpha = new WheelNumericUpDown();
        this.cbGridColor = new ColorComboBox();
        this.cbGrid = new DpiCheckBox();
        this.nudGridHeight = new WheelNumericUpDown();
        this.nudGridThickness = new WheelNumericUpDown();
        this.labelEx1 = new TextLabel();
        this.cbHalo = new DpiCheckBox();
        this.cbBandA = new DpiCheckBox();
        this.lblPreview = new TextLabel();
        this.nudInterval = new WheelNumericUpDown();
        this.nudDuration = new WheelNumericUpDown();
        this.cbDelayShow = new DpiCheckBox();
        this.nudDelayStart = new WheelNumericUpDown();
        ((ISupportInitialize)(this.nudFadeOut)).BeginInit();
        ((ISupportInitialize)(this.nudFadeIn)).BeginInit();
        ((ISupportInitialize)(this.nudBorderAlpha)).BeginInit();
        ((ISupportInitialize)(this.nudBorderSize)).BeginInit();
        ((ISupportInitialize)(this.imgMask)).BeginInit();
        ((ISupportInitialize)(this.nudMaskValue)).BeginInit();
        ((ISupportInitialize)(this.nudGridWidth)).BeginInit();
        ((ISupportInitialize)(this.nudGridAlpha)).BeginInit();
        ((ISupportInitialize)(this.nudGridHeight)).BeginInit();
        ((ISupportInitialize)(this.nudGridThickness)).BeginInit();
        ((ISupportInitialize)(this.nudInterval)).BeginInit();
        ((ISupportInitialize)(this.nudDuration)).BeginInit();
        ((ISupportInitialize)(this.nudDelayStart)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnOk.Location = new Point(237, 170);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new Size(75, 23);
        this.btnOk.TabIndex = 27;
        this.btnOk.Text = "确定";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(318, 170);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(75, 23);
        this.btnCancel.TabIndex = 28;
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.btnReset.Location = new Point(12, 170);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new Size(75, 23);
        this.btnReset.TabIndex = 29;
        this.btnReset.Text = "重置";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new EventHandler(this.btnReset_Click);
        // 
        // nudFadeOut
        // 
        this.nudFadeOut.DecimalPlaces = 1;
        this.nudFadeOut.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudFadeOut.Location = new Point(242, 10);
        this.nudFadeOut.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.nudFadeOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudFadeOut.Name = "nudFadeOut";
        this.nudFadeOut.Size = new Size(49, 22);
        this.nudFadeOut.TabIndex = 3;
        this.nudFadeOut.WriteValue(new decimal(new int[] { 15, 0, 0, 65536 }));
        // 
        // nudFadeIn
        // 
        this.nudFadeIn.DecimalPlaces = 1;
        this.nudFadeIn.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudFadeIn.Location = new Point(62, 10);
        this.nudFadeIn.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.nudFadeIn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudFadeIn.Name = "nudFadeIn";
        this.nudFadeIn.Size = new Size(49, 22);
        this.nudFadeIn.TabIndex = 1;
        this.nudFadeIn.WriteValue(new decimal(new int[] { 15, 0, 0, 65536 }));
        // 
        // cbFadeIn
        // 
        this.cbFadeIn.AutoSize = true;
        this.cbFadeIn.Location = new Point(12, 12);
        this.cbFadeIn.Name = "cbFadeIn";
        this.cbFadeIn.Size = new Size(126, 18);
        this.cbFadeIn.TabIndex = 0;
        this.cbFadeIn.Text = "渐入                秒";
        this.cbFadeIn.UseVisualStyleBackColor = true;
        this.cbFadeIn.CheckedChanged += new EventHandler(this.cbFadeIn_CheckedChanged);
        // 
        // cbFadeOut
        // 
        this.cbFadeOut.AutoSize = true;
        this.cbFadeOut.Location = new Point(192, 12);
        this.cbFadeOut.Name = "cbFadeOut";
        this.cbFadeOut.Size = new Size(126, 18);
        this.cbFadeOut.TabIndex = 2;
        this.cbFadeOut.Text = "渐出                秒";
        this.cbFadeOut.UseVisualStyleBackColor = true;
        this.cbFadeOut.CheckedChanged += new EventHandler(this.cbFadeOut_CheckedChanged);
        // 
        // cbNegate
        // 
        this.cbNegate.AutoSize = true;
        this.cbNegate.Location = new Point(124, 142);
        this.cbNegate.Name = "cbNegate";
        this.cbNegate.Size = new Size(74, 18);
        this.cbNegate.TabIndex = 24;
        this.cbNegate.Text = "底片效果";
        this.cbNegate.UseVisualStyleBackColor = true;
        // 
        // cbSmartblur
        // 
        this.cbSmartblur.AutoSize = true;
        this.cbSmartblur.Location = new Point(292, 142);
        this.cbSmartblur.Name = "cbSmartblur";
        this.cbSmartblur.Size = new Size(74, 18);
        this.cbSmartblur.TabIndex = 26;
        this.cbSmartblur.Text = "智能模糊";
        this.cbSmartblur.UseVisualStyleBackColor = true;
        // 
        // cbBorder
        // 
        this.cbBorder.AutoSize = true;
        this.cbBorder.Location = new Point(12, 38);
        this.cbBorder.Name = "cbBorder";
        this.cbBorder.Size = new Size(318, 18);
        this.cbBorder.TabIndex = 4;
        this.cbBorder.Text = "边框                透明                 宽度                样式";
        this.cbBorder.UseVisualStyleBackColor = true;
        this.cbBorder.CheckedChanged += new EventHandler(this.cbBorder_CheckedChanged);
        // 
        // cbBorderColor
        // 
        this.cbBorderColor.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbBorderColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbBorderColor.FormattingEnabled = true;
        this.cbBorderColor.ItemHeight = 16;
        this.cbBorderColor.Location = new Point(62, 36);
        this.cbBorderColor.Name = "cbBorderColor";
        this.cbBorderColor.SetSelectedColor(Color.FromArgb(0, 0, 0, 0));
        this.cbBorderColor.SetUseKnownColors(true);
        this.cbBorderColor.Size = new Size(49, 22);
        this.cbBorderColor.TabIndex = 5;
        // 
        // nudBorderAlpha
        // 
        this.nudBorderAlpha.DecimalPlaces = 2;
        this.nudBorderAlpha.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudBorderAlpha.Location = new Point(150, 36);
        this.nudBorderAlpha.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudBorderAlpha.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
        this.nudBorderAlpha.Name = "nudBorderAlpha";
        this.nudBorderAlpha.Size = new Size(53, 22);
        this.nudBorderAlpha.TabIndex = 6;
        this.nudBorderAlpha.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        // 
        // nudBorderSize
        // 
        this.nudBorderSize.Location = new Point(242, 36);
        this.nudBorderSize.Maximum = new decimal(new int[] { 540, 0, 0, 0 });
        this.nudBorderSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudBorderSize.Name = "nudBorderSize";
        this.nudBorderSize.Size = new Size(49, 22);
        this.nudBorderSize.TabIndex = 7;
        this.nudBorderSize.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
        // 
        // cbEmboss
        // 
        this.cbEmboss.AutoSize = true;
        this.cbEmboss.Location = new Point(208, 142);
        this.cbEmboss.Name = "cbEmboss";
        this.cbEmboss.Size = new Size(74, 18);
        this.cbEmboss.TabIndex = 25;
        this.cbEmboss.Text = "浮雕效果";
        this.cbEmboss.UseVisualStyleBackColor = true;
        // 
        // imgMask
        // 
        this.imgMask.Image = (Image)ImageResources.GetHelp();
        this.imgMask.Location = new Point(209, 118);
        this.imgMask.Name = "imgMask";
        this.imgMask.Size = new Size(16, 16);
        this.imgMask.SizeMode = PictureBoxSizeMode.AutoSize;
        this.imgMask.TabIndex = 108;
        this.imgMask.TabStop = false;
        this.toolTip.SetToolTip(this.imgMask, "源视频作透明蒙板倒置叠加于视频之上");
        // 
        // lblMaskDesc
        // 
        this.lblMaskDesc.AutoSize = true;
        this.lblMaskDesc.ForeColor = Color.Gray;
        this.lblMaskDesc.Location = new Point(141, 118);
        this.lblMaskDesc.Name = "lblMaskDesc";
        this.lblMaskDesc.Size = new Size(62, 14);
        this.lblMaskDesc.TabIndex = 21;
        this.lblMaskDesc.Tag = "9";
        this.lblMaskDesc.Text = "(0.0~1.0)";
        // 
        // nudMaskValue
        // 
        this.nudMaskValue.DecimalPlaces = 2;
        this.nudMaskValue.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
        this.nudMaskValue.Location = new Point(86, 114);
        this.nudMaskValue.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudMaskValue.Name = "nudMaskValue";
        this.nudMaskValue.Size = new Size(53, 22);
        this.nudMaskValue.TabIndex = 20;
        this.nudMaskValue.WriteValue(new decimal(new int[] { 5, 0, 0, 131072 }));
        // 
        // cbMask
        // 
        this.cbMask.AutoSize = true;
        this.cbMask.Location = new Point(12, 116);
        this.cbMask.Name = "cbMask";
        this.cbMask.Size = new Size(74, 18);
        this.cbMask.TabIndex = 19;
        this.cbMask.Tag = "9";
        this.cbMask.Text = "蒙板倒置";
        this.cbMask.UseVisualStyleBackColor = true;
        this.cbMask.CheckedChanged += new EventHandler(this.cbMask_CheckedChanged);
        // 
        // cbBorderStyle
        // 
        this.cbBorderStyle.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbBorderStyle.FormattingEnabled = true;
        this.cbBorderStyle.Items.AddRange(new object[] {
            "四周",
            "上下",
            "左右"});
        this.cbBorderStyle.Location = new Point(330, 36);
        this.cbBorderStyle.Name = "cbBorderStyle";
        this.cbBorderStyle.Size = new Size(49, 22);
        this.cbBorderStyle.TabIndex = 8;
        // 
        // nudGridWidth
        // 
        this.nudGridWidth.Location = new Point(242, 62);
        this.nudGridWidth.Maximum = new decimal(new int[] { 540, 0, 0, 0 });
        this.nudGridWidth.Minimum = new decimal(new int[] { 9, 0, 0, 0 });
        this.nudGridWidth.Name = "nudGridWidth";
        this.nudGridWidth.Size = new Size(49, 22);
        this.nudGridWidth.TabIndex = 12;
        this.nudGridWidth.WriteValue(new decimal(new int[] { 100, 0, 0, 0 }));
        // 
        // nudGridAlpha
        // 
        this.nudGridAlpha.DecimalPlaces = 2;
        this.nudGridAlpha.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        this.nudGridAlpha.Location = new Point(150, 62);
        this.nudGridAlpha.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudGridAlpha.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
        this.nudGridAlpha.Name = "nudGridAlpha";
        this.nudGridAlpha.Size = new Size(53, 22);
        this.nudGridAlpha.TabIndex = 11;
        this.nudGridAlpha.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        // 
        // cbGridColor
        // 
        this.cbGridColor.DrawMode = DrawMode.OwnerDrawFixed;
        this.cbGridColor.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbGridColor.FormattingEnabled = true;
        this.cbGridColor.ItemHeight = 16;
        this.cbGridColor.Location = new Point(62, 62);
        this.cbGridColor.Name = "cbGridColor";
        this.cbGridColor.SetSelectedColor(Color.FromArgb(0, 0, 0, 0));
        this.cbGridColor.SetUseKnownColors(true);
        this.cbGridColor.Size = new Size(49, 22);
        this.cbGridColor.TabIndex = 10;
        // 
        // cbGrid
        // 
        this.cbGrid.AutoSize = true;
        this.cbGrid.Location = new Point(12, 64);
        this.cbGrid.Name = "cbGrid";
        this.cbGrid.Size = new Size(318, 18);
        this.cbGrid.TabIndex = 9;
        this.cbGrid.Text = "网格                透明                 宽度                高度";
        this.cbGrid.UseVisualStyleBackColor = true;
        this.cbGrid.CheckedChanged += new EventHandler(this.cbGrid_CheckedChanged);
        // 
        // nudGridHeight
        // 
        this.nudGridHeight.Location = new Point(330, 62);
        this.nudGridHeight.Maximum = new decimal(new int[] { 540, 0, 0, 0 });
        this.nudGridHeight.Minimum = new decimal(new int[] { 9, 0, 0, 0 });
        this.nudGridHeight.Name = "nudGridHeight";
        this.nudGridHeight.Size = new Size(49, 22);
        this.nudGridHeight.TabIndex = 13;
        this.nudGridHeight.WriteValue(new decimal(new int[] { 100, 0, 0, 0 }));
        // 
        // nudGridThickness
        // 
        this.nudGridThickness.DecimalPlaces = 1;
        this.nudGridThickness.Location = new Point(62, 88);
        this.nudGridThickness.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        this.nudGridThickness.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudGridThickness.Name = "nudGridThickness";
        this.nudGridThickness.Size = new Size(49, 22);
        this.nudGridThickness.TabIndex = 14;
        this.nudGridThickness.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        // 
        // labelEx1
        // 
        this.labelEx1.AutoSize = true;
        this.labelEx1.Location = new Point(28, 92);
        this.labelEx1.Name = "labelEx1";
        this.labelEx1.Size = new Size(31, 14);
        this.labelEx1.TabIndex = 109;
        this.labelEx1.Text = "线宽";
        // 
        // cbHalo
        // 
        this.cbHalo.AutoSize = true;
        this.cbHalo.Location = new Point(12, 142);
        this.cbHalo.Name = "cbHalo";
        this.cbHalo.Size = new Size(50, 18);
        this.cbHalo.TabIndex = 22;
        this.cbHalo.Text = "光晕";
        this.cbHalo.UseVisualStyleBackColor = true;
        // 
        // cbBandA
        // 
        this.cbBandA.AutoSize = true;
        this.cbBandA.Location = new Point(68, 142);
        this.cbBandA.Name = "cbBandA";
        this.cbBandA.Size = new Size(50, 18);
        this.cbBandA.TabIndex = 23;
        this.cbBandA.Text = "黑白";
        this.cbBandA.UseVisualStyleBackColor = true;
        // 
        // lblPreview
        // 
        this.lblPreview.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.lblPreview.AutoSize = true;
        this.lblPreview.Cursor = Cursors.Hand;
        this.lblPreview.Font = new Font("Tahoma", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
        this.lblPreview.ForeColor = Color.DodgerBlue;
        this.lblPreview.Location = new Point(93, 174);
        this.lblPreview.Name = "lblPreview";
        this.lblPreview.Size = new Size(31, 14);
        this.lblPreview.TabIndex = 130;
        this.lblPreview.Tag = "9";
        this.lblPreview.Text = "预览";
        this.lblPreview.Click += new EventHandler(this.lblPreview_Click);
        // 
        // nudInterval
        // 
        this.nudInterval.DecimalPlaces = 1;
        this.nudInterval.Location = new Point(242, 88);
        this.nudInterval.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.nudInterval.Name = "nudInterval";
        this.nudInterval.Size = new Size(49, 22);
        this.nudInterval.TabIndex = 17;
        this.nudInterval.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        // 
        // nudDuration
        // 
        this.nudDuration.DecimalPlaces = 1;
        this.nudDuration.Location = new Point(330, 88);
        this.nudDuration.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.nudDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudDuration.Name = "nudDuration";
        this.nudDuration.Size = new Size(49, 22);
        this.nudDuration.TabIndex = 18;
        this.nudDuration.WriteValue(new decimal(new int[] { 3, 0, 0, 0 }));
        // 
        // cbDelayShow
        // 
        this.cbDelayShow.AutoSize = true;
        this.cbDelayShow.Location = new Point(116, 90);
        this.cbDelayShow.Name = "cbDelayShow";
        this.cbDelayShow.Size = new Size(290, 18);
        this.cbDelayShow.TabIndex = 15;
        this.cbDelayShow.Text = "延时                隔                持续                秒";
        this.cbDelayShow.UseVisualStyleBackColor = true;
        this.cbDelayShow.CheckedChanged += new EventHandler(this.cbDelayShow_CheckedChanged);
        // 
        // nudDelayStart
        // 
        this.nudDelayStart.DecimalPlaces = 1;
        this.nudDelayStart.Location = new Point(167, 88);
        this.nudDelayStart.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        this.nudDelayStart.Name = "nudDelayStart";
        this.nudDelayStart.Size = new Size(49, 22);
        this.nudDelayStart.TabIndex = 16;
        this.nudDelayStart.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        // 
        // EffectsFrom
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(405, 205);
        this.Controls.Add(this.nudDelayStart);
        this.Controls.Add(this.nudInterval);
        this.Controls.Add(this.nudDuration);
        this.Controls.Add(this.cbDelayShow);
        this.Controls.Add(this.lblPreview);
        this.Controls.Add(this.cbHalo);
        this.Controls.Add(this.cbBandA);
        this.Controls.Add(this.labelEx1);
        this.Controls.Add(this.nudGridThickness);
        this.Controls.Add(this.nudGridHeight);
        this.Controls.Add(this.nudGridWidth);
        this.Controls.Add(this.nudGridAlpha);
        this.Controls.Add(this.cbGridColor);
        this.Controls.Add(this.cbGrid);
        this.Controls.Add(this.cbBorderStyle);
        this.Controls.Add(this.imgMask);
        this.Controls.Add(this.lblMaskDesc);
        this.Controls.Add(this.nudMaskValue);
        this.Controls.Add(this.cbMask);
        this.Controls.Add(this.cbEmboss);
        this.Controls.Add(this.nudBorderSize);
        this.Controls.Add(this.nudBorderAlpha);
        this.Controls.Add(this.cbBorderColor);
        this.Controls.Add(this.cbBorder);
        this.Controls.Add(this.cbSmartblur);
        this.Controls.Add(this.cbNegate);
        this.Controls.Add(this.nudFadeOut);
        this.Controls.Add(this.nudFadeIn);
        this.Controls.Add(this.cbFadeIn);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.cbFadeOut);
        this.Name = "EffectsFrom";
        this.ShowInTaskbar = false;
        this.Text = "更多效果";
        ((ISupportInitialize)(this.nudFadeOut)).EndInit();
        ((ISupportInitialize)(this.nudFadeIn)).EndInit();
        ((ISupportInitialize)(this.nudBorderAlpha)).EndInit();
        ((ISupportInitialize)(this.nudBorderSize)).EndInit();
        ((ISupportInitialize)(this.imgMask)).EndInit();
        ((ISupportInitialize)(this.nudMaskValue)).EndInit();
        ((ISupportInitialize)(this.nudGridWidth)).EndInit();
        ((ISupportInitialize)(this.nudGridAlpha)).EndInit();
        ((ISupportInitialize)(this.nudGridHeight)).EndInit();
        ((ISupportInitialize)(this.nudGridThickness)).EndInit();
        ((ISupportInitialize)(this.nudInterval)).EndInit();
        ((ISupportInitialize)(this.nudDuration)).EndInit();
        ((ISupportInitialize)(this.nudDelayStart)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
