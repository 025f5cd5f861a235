/*
 * Lets the user edit a frame's transparency range and X/Y spacing in a modal dialog. The
 * constructor fetches the Frame from AppSettings, and OnLoad copies its values into the controls.
 * Only OK runs Apply, which writes the controls back into that Frame; Cancel leaves it untouched.
 * The two alpha spinners limit each other so that Start stays at or below End.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SymeFen;

public class FrameStyleForm : BaseForm
{
    private IContainer components;
    private Button btnOk;
    private Button btnCancel;
    private Button btnReset;
    private DpiCheckBox cbAlpha;
    private WheelNumericUpDown nudSpaceX;
    private DpiCheckBox cbSpace;
    private WheelNumericUpDown nudAlphaS;
    private TextLabel lblLine;
    private WheelNumericUpDown nudAlphaE;
    private PictureBox imgAlpha;
    private TextLabel lblAlphaDesc;
    private ToolTip toolTip;
    private WheelNumericUpDown nudSpaceY;

    private Frame Frame;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// In the decimal bit arrays, the fourth element carries the scale: 65536 gives a 0.1 increment
    /// and 131072 gives an initial value of 0.01.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        btnOk = new Button();
        btnCancel = new Button();
        btnReset = new Button();
        cbAlpha = new DpiCheckBox();
        nudSpaceX = new WheelNumericUpDown();
        cbSpace = new DpiCheckBox();
        nudAlphaS = new WheelNumericUpDown();
        lblLine = new TextLabel();
        nudAlphaE = new WheelNumericUpDown();
        imgAlpha = new PictureBox();
        lblAlphaDesc = new TextLabel();
        toolTip = new ToolTip(components);
        nudSpaceY = new WheelNumericUpDown();
        ((ISupportInitialize)nudSpaceX).BeginInit();
        ((ISupportInitialize)nudAlphaS).BeginInit();
        ((ISupportInitialize)nudAlphaE).BeginInit();
        ((ISupportInitialize)imgAlpha).BeginInit();
        ((ISupportInitialize)nudSpaceY).BeginInit();
        SuspendLayout();
        //
        // btnOk
        //
        btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOk.Location = new Point(128, 71);
        btnOk.Name = "btnOk";
        btnOk.Size = new Size(75, 23);
        btnOk.TabIndex = 6;
        btnOk.Text = "确定";
        btnOk.UseVisualStyleBackColor = true;
        btnOk.Click += new EventHandler(btnOk_Click);
        //
        // btnCancel
        //
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(209, 71);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 7;
        btnCancel.Text = "取消";
        btnCancel.UseVisualStyleBackColor = true;
        //
        // btnReset
        //
        btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnReset.Location = new Point(12, 71);
        btnReset.Name = "btnReset";
        btnReset.Size = new Size(75, 23);
        btnReset.TabIndex = 8;
        btnReset.Text = "重置";
        btnReset.UseVisualStyleBackColor = true;
        btnReset.Click += new EventHandler(btnReset_Click);
        //
        // cbAlpha
        //
        cbAlpha.AutoSize = true;
        cbAlpha.Location = new Point(12, 12);
        cbAlpha.Name = "cbAlpha";
        cbAlpha.Size = new Size(62, 18);
        cbAlpha.TabIndex = 0;
        cbAlpha.Text = "透明：";
        cbAlpha.UseVisualStyleBackColor = true;
        cbAlpha.CheckedChanged += new EventHandler(cbAlpha_CheckedChanged);
        //
        // nudSpaceX
        //
        nudSpaceX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        nudSpaceX.Location = new Point(85, 36);
        nudSpaceX.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        nudSpaceX.Name = "nudSpaceX";
        nudSpaceX.Size = new Size(42, 22);
        nudSpaceX.TabIndex = 4;
        nudSpaceX.WriteValue(new decimal(new int[] { 0, 0, 0, 0 }));
        //
        // cbSpace
        //
        cbSpace.AutoSize = true;
        cbSpace.Location = new Point(12, 38);
        cbSpace.Name = "cbSpace";
        cbSpace.Size = new Size(145, 18);
        cbSpace.TabIndex = 3;
        cbSpace.Text = "边距 X：             Y：";
        cbSpace.CheckedChanged += new EventHandler(cbSpace_CheckedChanged);
        //
        // nudAlphaS
        //
        nudAlphaS.DecimalPlaces = 2;
        nudAlphaS.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudAlphaS.Location = new Point(74, 10);
        nudAlphaS.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        nudAlphaS.Name = "nudAlphaS";
        nudAlphaS.Size = new Size(53, 22);
        nudAlphaS.TabIndex = 1;
        nudAlphaS.WriteValue(new decimal(new int[] { 1, 0, 0, 131072 }));
        nudAlphaS.ValueChanged += new EventHandler(nudAlphaS_ValueChanged);
        //
        // lblLine
        //
        lblLine.AutoSize = true;
        lblLine.Location = new Point(129, 14);
        lblLine.Name = "lblLine";
        lblLine.Size = new Size(11, 14);
        lblLine.TabIndex = 120;
        lblLine.Text = "-";
        //
        // nudAlphaE
        //
        nudAlphaE.DecimalPlaces = 2;
        nudAlphaE.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        nudAlphaE.Location = new Point(142, 10);
        nudAlphaE.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
        nudAlphaE.Name = "nudAlphaE";
        nudAlphaE.Size = new Size(53, 22);
        nudAlphaE.TabIndex = 2;
        nudAlphaE.WriteValue(new decimal(new int[] { 1, 0, 0, 0 }));
        nudAlphaE.ValueChanged += new EventHandler(nudAlphaE_ValueChanged);
        //
        // imgAlpha
        //
        imgAlpha.Image = ImageResources.GetHelp();
        imgAlpha.Location = new Point(268, 13);
        imgAlpha.Name = "imgAlpha";
        imgAlpha.Size = new Size(16, 16);
        imgAlpha.SizeMode = PictureBoxSizeMode.AutoSize;
        imgAlpha.TabIndex = 122;
        imgAlpha.TabStop = false;
        toolTip.SetToolTip(imgAlpha, "在两个值中间随机择一值为边框透明度");
        //
        // lblAlphaDesc
        //
        lblAlphaDesc.AutoSize = true;
        lblAlphaDesc.ForeColor = Color.Gray;
        lblAlphaDesc.Location = new Point(201, 14);
        lblAlphaDesc.Name = "lblAlphaDesc";
        lblAlphaDesc.Size = new Size(62, 14);
        lblAlphaDesc.TabIndex = 121;
        lblAlphaDesc.Tag = "9";
        lblAlphaDesc.Text = "(0.0~1.0)";
        //
        // nudSpaceY
        //
        nudSpaceY.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        nudSpaceY.Location = new Point(153, 36);
        nudSpaceY.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        nudSpaceY.Name = "nudSpaceY";
        nudSpaceY.Size = new Size(42, 22);
        nudSpaceY.TabIndex = 5;
        nudSpaceY.WriteValue(new decimal(new int[] { 0, 0, 0, 0 }));
        //
        // FrameStyleForm
        //
        AcceptButton = btnOk;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new Size(296, 106);
        Controls.Add(nudSpaceY);
        Controls.Add(imgAlpha);
        Controls.Add(lblAlphaDesc);
        Controls.Add(nudAlphaS);
        Controls.Add(lblLine);
        Controls.Add(nudAlphaE);
        Controls.Add(nudSpaceX);
        Controls.Add(cbSpace);
        Controls.Add(cbAlpha);
        Controls.Add(btnReset);
        Controls.Add(btnCancel);
        Controls.Add(btnOk);
        Name = "FrameStyleForm";
        ShowInTaskbar = false;
        Text = "边框样式";
        ((ISupportInitialize)nudSpaceX).EndInit();
        ((ISupportInitialize)nudAlphaS).EndInit();
        ((ISupportInitialize)nudAlphaE).EndInit();
        ((ISupportInitialize)imgAlpha).EndInit();
        ((ISupportInitialize)nudSpaceY).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Returns true only when OK closed the dialog, which means Apply has already run. The form is
    /// disposed either way.
    /// </summary>
    public static bool ShowStyleDialog(IWin32Window owner)
    {
        using (var form = new FrameStyleForm())
            return form.ShowDialog(owner) == DialogResult.OK;
    }

    public FrameStyleForm()
    {
        InitializeComponent();
        Frame = AppSettings.GetFrame();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        InitControls();
    }

    private void InitControls()
    {
        cbAlpha.Checked = Frame.Alpha;
        // Setting Checked to its current value raises no CheckedChanged, so the handler is called
        // directly to sync the spinners' Enabled state.
        cbAlpha_CheckedChanged(cbAlpha, EventArgs.Empty);
        nudAlphaS.WriteValue((decimal)Frame.AlphaValue.Start);
        nudAlphaE.WriteValue((decimal)Frame.AlphaValue.End);

        cbSpace.Checked = Frame.Space;
        cbSpace_CheckedChanged(cbSpace, EventArgs.Empty);
        nudSpaceX.WriteValue(Frame.SpaceX);
        nudSpaceY.WriteValue(Frame.SpaceY);
    }

    private void Apply()
    {
        Frame.Alpha = cbAlpha.Checked;
        Frame.AlphaValue = new Range((double)nudAlphaS.ReadValue(), (double)nudAlphaE.ReadValue());

        Frame.Space = cbSpace.Checked;
        // The spinners have no decimal places and range from 0 to 99, so the int cast loses
        // nothing.
        Frame.SpaceX = (int)nudSpaceX.ReadValue();
        Frame.SpaceY = (int)nudSpaceY.ReadValue();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        Apply();
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Only the controls are reset; nothing reaches Frame unless OK is pressed afterwards. End is
    /// written before Start, so Start's maximum is already 1 when Start is set.
    /// </summary>
    private void btnReset_Click(object sender, EventArgs e)
    {
        cbAlpha.Checked = false;
        nudAlphaE.WriteValue(1M);
        nudAlphaS.WriteValue(0.1M);

        cbSpace.Checked = false;
        nudSpaceX.WriteValue(0);
        nudSpaceY.WriteValue(0);
    }

    private void cbAlpha_CheckedChanged(object sender, EventArgs e)
    {
        nudAlphaS.Enabled = nudAlphaE.Enabled = cbAlpha.Checked;
    }

    private void nudAlphaS_ValueChanged(object sender, EventArgs e)
    {
        // Raising End's minimum to Start stops End from going below Start; End's handler does the
        // reverse through Start's maximum.
        nudAlphaE.Minimum = nudAlphaS.ReadValue();
    }

    private void nudAlphaE_ValueChanged(object sender, EventArgs e)
    {
        nudAlphaS.Maximum = nudAlphaE.ReadValue();
    }

    private void cbSpace_CheckedChanged(object sender, EventArgs e)
    {
        nudSpaceX.Enabled = nudSpaceY.Enabled = cbSpace.Checked;
    }
}
