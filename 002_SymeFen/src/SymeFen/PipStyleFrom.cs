/*
 * Shows a modal dialog for editing the picture-in-picture style stored in the Pip object that
 * AppSettings.GetPip() returns. On load, LoadResource copies that object's fields into the
 * controls and then runs the enable/disable handlers, so the controls that can be used match the
 * loaded values. WriteValue reads the controls back into any Pip. OK writes into the stored
 * object, while preview writes into a new Pip and leaves the stored one untouched. ShowStyleDialog
 * creates, shows and disposes the form, and returns true only when OK closed it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SymeFen
{
    /// <summary>
    /// 画中画样式窗体
    /// </summary>
    public class PipStyleFrom : BaseForm
    {
        /// <summary>
        /// Set in the constructor, read by LoadResource and written by SaveResource; Cancel leaves
        /// it untouched.
        /// </summary>
        private Pip currentPip;

        public PipStyleFrom() : base()
        {
            InitializeComponent();
            // Fetched here but applied only in OnLoad, so until the form loads the controls keep
            // their designer defaults.
            currentPip = AppSettings.GetPip();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadResource();
        }

        private void LoadResource()
        {
            #region 视频位置
            rbCenter.Checked = currentPip.VideoPosition == WatermarkPosition.Center;
            nudPipSpace.WriteValue(currentPip.Space);
            nudPipOffset.WriteValue(currentPip.Offset);
            cbBGSize.Checked = currentPip.UseBGSize;

            rbLT.Checked = currentPip.VideoPosition == WatermarkPosition.LeftTop;
            rbRT.Checked = currentPip.VideoPosition == WatermarkPosition.RightTop;
            rbLB.Checked = currentPip.VideoPosition == WatermarkPosition.LeftBottom;
            rbRB.Checked = currentPip.VideoPosition == WatermarkPosition.RightBottom;
            nudSSpace.WriteValue(currentPip.SSpace);
            nudLSpace.WriteValue(currentPip.LSpace);
            // Called directly because setting Checked to its current value raises no
            // CheckedChanged, which could leave the centre and corner inputs enabled wrongly. The
            // corner radios have no handler of their own; any change of position also toggles
            // rbCenter, which fires this handler.
            rbCenter_CheckedChanged(rbCenter, EventArgs.Empty);
            #endregion

            #region 视频背景去除
            cbEraseBG.Checked = currentPip.EraseBG;

            rbAutoDetect.Checked = currentPip.ColorKind == ColorKind.AutoDetect;
            nudPIxX.WriteValue(currentPip.PixX);
            nudPixY.WriteValue(currentPip.PixY);
            nudSeconds.WriteValue((decimal)currentPip.Seconds);

            rbSolidColor.Checked = currentPip.ColorKind == ColorKind.SolidColor;
            // Forced for the same reason; it also calls the colour-source handler, so the whole
            // erase panel ends up consistent.
            cbEraseBG_CheckedChanged(cbEraseBG, EventArgs.Empty);

            // A null or empty stored name falls back to Lime, and the name round-trips through
            // Color.Name in WriteValue.
            cbBGColor.SetSelectedColor(!string.IsNullOrEmpty(currentPip.BGColor) ? Color.FromName(currentPip.BGColor) : Color.Lime);
            // Clamped to the control's minimum of 0.01, so a stored 0 is shown as 0.01 instead of
            // being passed below the allowed range.
            nudSimilarity.WriteValue(Math.Max(nudSimilarity.Minimum, (decimal)currentPip.Similarity));
            nudBlend.WriteValue((decimal)currentPip.Blend);

            nudStartFrames.WriteValue(currentPip.StartFrames);
            #endregion
        }

        private void SaveResource()
        {
            // Writes straight into the shared settings object, so the new values take effect for
            // anything that later reads AppSettings.GetPip().
            WriteValue(currentPip);
        }

        private void WriteValue(Pip pip)
        {
            #region 视频位置
            // The chain checks centre first; if none of the first four radios is checked, the
            // position becomes RightBottom.
            if (rbCenter.Checked)
            {
                pip.VideoPosition = WatermarkPosition.Center;
            }
            else if (rbLT.Checked)
            {
                pip.VideoPosition = WatermarkPosition.LeftTop;
            }
            else if (rbRT.Checked)
            {
                pip.VideoPosition = WatermarkPosition.RightTop;
            }
            else if (rbLB.Checked)
            {
                pip.VideoPosition = WatermarkPosition.LeftBottom;
            }
            else
            {
                pip.VideoPosition = WatermarkPosition.RightBottom;
            }

            // These inputs have no decimal places, so the int casts lose nothing.
            pip.Space = (int)nudPipSpace.ReadValue();
            pip.Offset = (int)nudPipOffset.ReadValue();
            pip.UseBGSize = cbBGSize.Checked;
            pip.SSpace = (int)nudSSpace.ReadValue();
            pip.LSpace = (int)nudLSpace.ReadValue();
            #endregion

            #region 视频背景去除
            pip.EraseBG = cbEraseBG.Checked;
            // Only two kinds are produced here: anything other than auto-detect is saved as
            // SolidColor.
            pip.ColorKind = rbAutoDetect.Checked ? ColorKind.AutoDetect : ColorKind.SolidColor;
            pip.PixX = (int)nudPIxX.ReadValue();
            pip.PixY = (int)nudPixY.ReadValue();
            pip.Seconds = (double)nudSeconds.ReadValue();
            pip.BGColor = cbBGColor.GetSelectedColor().Name;
            pip.Similarity = (double)nudSimilarity.ReadValue();
            pip.Blend = (double)nudBlend.ReadValue();
            pip.StartFrames = (int)nudStartFrames.ReadValue();
            #endregion
        }

        private void rbCenter_CheckedChanged(object sender, EventArgs e)
        {
            // Centre mode uses space, offset and background size; the four corner modes use the
            // short and long distances instead.
            nudPipSpace.Enabled = nudPipOffset.Enabled = cbBGSize.Enabled = rbCenter.Checked;
            nudSSpace.Enabled = nudLSpace.Enabled = !rbCenter.Checked;
        }

        private void cbEraseBG_CheckedChanged(object sender, EventArgs e)
        {
            rbAutoDetect.Enabled = rbSolidColor.Enabled = cbEraseBG.Checked;
            // Forwarded so the colour-source inputs follow the checkbox; the target handler checks
            // the radios' Enabled state, which was just set.
            rbSolidColor_CheckedChanged(rbAutoDetect, e);
            lblSimilarity.Enabled = nudSimilarity.Enabled = lblBlend.Enabled = nudBlend.Enabled = cbEraseBG.Checked;
        }

        private void rbSolidColor_CheckedChanged(object sender, EventArgs e)
        {
            // Requires both Enabled and Checked, so turning erase off greys out these inputs even
            // though a radio stays checked.
            nudPIxX.Enabled = nudPixY.Enabled = nudSeconds.Enabled = rbAutoDetect.Enabled && rbAutoDetect.Checked;
            cbBGColor.Enabled = rbSolidColor.Enabled && rbSolidColor.Checked;
        }

        private void lblPreview_Click(object sender, EventArgs e)
        {
            // A new Pip is filled so that previewing never changes the stored settings.
            Pip pip = new Pip();
            WriteValue(pip);
            AppHost.GetMainForm().PreviewPip(pip, false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveResource();
            // Setting DialogResult closes the modal form, and ShowStyleDialog then returns true.
            DialogResult = DialogResult.OK;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Resets only the controls; nothing reaches currentPip unless OK is pressed
            // afterwards. Changing Checked fires the handlers, so the enabled states update.
            rbCenter.Checked = true;
            nudPipSpace.WriteValue(0);
            nudPipOffset.WriteValue(0);
            cbBGSize.Checked = false;
            nudSSpace.WriteValue(0);
            nudLSpace.WriteValue(90);

            cbEraseBG.Checked = false;
            rbAutoDetect.Checked = true;
            nudPixY.WriteValue(10);
            nudPIxX.WriteValue(10);
            nudSeconds.WriteValue(0);

            rbSolidColor.Checked = false;
            nudSimilarity.WriteValue(0.1M);
            nudBlend.WriteValue(0.3M);

            nudStartFrames.WriteValue(0);
        }

        public static bool ShowStyleDialog(IWin32Window owner)
        {
            // The using block disposes the form and its components once ShowDialog returns.
            using (PipStyleFrom form = new PipStyleFrom())
            {
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }

        #region windows窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.cbBGSize = new DpiCheckBox();
            this.nudPipSpace = new WheelNumericUpDown();
            this.toolTip_0 = new System.Windows.Forms.ToolTip(this.components);
            this.imgBGSize = new System.Windows.Forms.PictureBox();
            this.nudPipOffset = new WheelNumericUpDown();
            this.imgEraseBG = new System.Windows.Forms.PictureBox();
            this.cbEraseBG = new DpiCheckBox();
            this.rbAutoDetect = new DpiRadioButton();
            this.rbSolidColor = new DpiRadioButton();
            this.nudPixY = new WheelNumericUpDown();
            this.nudPIxX = new WheelNumericUpDown();
            this.cbBGColor = new ColorComboBox();
            this.nudBlend = new WheelNumericUpDown();
            this.lblSimilarity = new TextLabel();
            this.lblBlend = new TextLabel();
            this.nudSimilarity = new WheelNumericUpDown();
            this.nudSeconds = new WheelNumericUpDown();
            this.pnlEraseBG = new System.Windows.Forms.Panel();
            this.lblPosition = new TextLabel();
            this.rbCenter = new DpiRadioButton();
            this.nudSSpace = new WheelNumericUpDown();
            this.nudLSpace = new WheelNumericUpDown();
            this.rbRB = new DpiRadioButton();
            this.rbLB = new DpiRadioButton();
            this.rbRT = new DpiRadioButton();
            this.rbLT = new DpiRadioButton();
            this.lblShortSpace = new TextLabel();
            this.lblLongSpace = new TextLabel();
            this.imgCustom = new System.Windows.Forms.PictureBox();
            this.lblPreview = new TextLabel();
            this.lblStartFrames = new TextLabel();
            this.nudStartFrames = new WheelNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBGSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEraseBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPixY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIxX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSimilarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
            this.pnlEraseBG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartFrames)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(275, 239);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(12, 239);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 15;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // cbBGSize
            // 
            this.cbBGSize.AutoSize = true;
            this.cbBGSize.Location = new System.Drawing.Point(283, 30);
            this.cbBGSize.Name = "cbBGSize";
            this.cbBGSize.Size = new System.Drawing.Size(134, 18);
            this.cbBGSize.TabIndex = 3;
            this.cbBGSize.Text = "应用背景资源分辨率";
            this.cbBGSize.UseVisualStyleBackColor = true;
            // 
            // nudPipSpace
            // 
            this.nudPipSpace.Location = new System.Drawing.Point(121, 28);
            this.nudPipSpace.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudPipSpace.Minimum = new decimal(new int[] {
            1080,
            0,
            0,
            -2147483648});
            this.nudPipSpace.Name = "nudPipSpace";
            this.nudPipSpace.Size = new System.Drawing.Size(49, 22);
            this.nudPipSpace.TabIndex = 1;
            this.nudPipSpace.WriteValue(new decimal(new int[] {
            0,
            0,
            0,
            0}));
            // 
            // imgBGSize
            // 
            this.imgBGSize.Image = ((System.Drawing.Image)(ImageResources.GetHelp()));
            this.imgBGSize.Location = new System.Drawing.Point(417, 31);
            this.imgBGSize.Name = "imgBGSize";
            this.imgBGSize.Size = new System.Drawing.Size(16, 16);
            this.imgBGSize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgBGSize.TabIndex = 109;
            this.imgBGSize.TabStop = false;
            this.toolTip_0.SetToolTip(this.imgBGSize, "此项决定是否以画中画背景图片或视频分辨率做缩放基础。\r\n不勾，则视频大小保持不变，改变背景资源尺寸；" +
        "\r\n勾选，则生成的视频尺寸同背景资源，对视频进行缩放。\r\n提示：视频位置非居中模式，则使用背景资源分辨率。");
            // 
            // imgEraseBG
            // 
            this.imgEraseBG.Image = ((System.Drawing.Image)(ImageResources.GetHelp()));
            this.imgEraseBG.Location = new System.Drawing.Point(229, 133);
            this.imgEraseBG.Name = "imgEraseBG";
            this.imgEraseBG.Size = new System.Drawing.Size(16, 16);
            this.imgEraseBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgEraseBG.TabIndex = 111;
            this.imgEraseBG.TabStop = false;
            this.toolTip_0.SetToolTip(this.imgEraseBG, "此功能可以去除视频中的纯色背景，如抠蓝幕绿幕之类");
            // 
            // imgCustom
            // 
            this.imgCustom.Image = ((System.Drawing.Image)(ImageResources.GetHelp()));
            this.imgCustom.Location = new System.Drawing.Point(269, 58);
            this.imgCustom.Name = "imgCustom";
            this.imgCustom.Size = new System.Drawing.Size(16, 16);
            this.imgCustom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgCustom.TabIndex = 128;
            this.imgCustom.TabStop = false;
            this.toolTip_0.SetToolTip(this.imgCustom, "非居中模式，视频可居于背景之四角。\r\n其中短距为视频距角边的距离；\r\n长距为相对角边之对角所在边的最短距离。\r\n理解上" +
        "有些困难，可预览以查看效果。");
            // 
            // nudPipOffset
            // 
            this.nudPipOffset.Location = new System.Drawing.Point(222, 28);
            this.nudPipOffset.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudPipOffset.Minimum = new decimal(new int[] {
            1080,
            0,
            0,
            -2147483648});
            this.nudPipOffset.Name = "nudPipOffset";
            this.nudPipOffset.Size = new System.Drawing.Size(49, 22);
            this.nudPipOffset.TabIndex = 2;
            this.nudPipOffset.WriteValue(new decimal(new int[] {
            0,
            0,
            0,
            0}));
            // 
            // cbEraseBG
            // 
            this.cbEraseBG.AutoSize = true;
            this.cbEraseBG.ForeColor = System.Drawing.Color.OrangeRed;
            this.cbEraseBG.Location = new System.Drawing.Point(13, 132);
            this.cbEraseBG.Name = "cbEraseBG";
            this.cbEraseBG.Size = new System.Drawing.Size(216, 18);
            this.cbEraseBG.TabIndex = 11;
            this.cbEraseBG.Tag = "9";
            this.cbEraseBG.Text = "视频背景去除(诸如蓝幕、绿幕背景)";
            this.cbEraseBG.UseVisualStyleBackColor = true;
            this.cbEraseBG.CheckedChanged += new System.EventHandler(this.cbEraseBG_CheckedChanged);
            // 
            // rbAutoDetect
            // 
            this.rbAutoDetect.AutoSize = true;
            this.rbAutoDetect.Checked = true;
            this.rbAutoDetect.Location = new System.Drawing.Point(3, 2);
            this.rbAutoDetect.Name = "rbAutoDetect";
            this.rbAutoDetect.Size = new System.Drawing.Size(400, 18);
            this.rbAutoDetect.TabIndex = 0;
            this.rbAutoDetect.TabStop = true;
            this.rbAutoDetect.Text = "获取视频背景色  X：                 Y：                 位置：               秒";
            this.rbAutoDetect.UseVisualStyleBackColor = true;
            this.rbAutoDetect.CheckedChanged += new System.EventHandler(this.rbSolidColor_CheckedChanged);
            // 
            // rbSolidColor
            // 
            this.rbSolidColor.AutoSize = true;
            this.rbSolidColor.Location = new System.Drawing.Point(3, 27);
            this.rbSolidColor.Name = "rbSolidColor";
            this.rbSolidColor.Size = new System.Drawing.Size(85, 18);
            this.rbSolidColor.TabIndex = 4;
            this.rbSolidColor.Text = "指定背景色";
            this.rbSolidColor.UseVisualStyleBackColor = true;
            this.rbSolidColor.CheckedChanged += new System.EventHandler(this.rbSolidColor_CheckedChanged);
            // 
            // nudPixY
            // 
            this.nudPixY.Location = new System.Drawing.Point(225, 0);
            this.nudPixY.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudPixY.Name = "nudPixY";
            this.nudPixY.Size = new System.Drawing.Size(49, 22);
            this.nudPixY.TabIndex = 2;
            this.nudPixY.WriteValue(new decimal(new int[] {
            10,
            0,
            0,
            0}));
            // 
            // nudPIxX
            // 
            this.nudPIxX.Location = new System.Drawing.Point(137, 0);
            this.nudPIxX.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudPIxX.Name = "nudPIxX";
            this.nudPIxX.Size = new System.Drawing.Size(49, 22);
            this.nudPIxX.TabIndex = 1;
            this.nudPIxX.WriteValue(new decimal(new int[] {
            10,
            0,
            0,
            0}));
            // 
            // cbBGColor
            // 
            this.cbBGColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBGColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBGColor.FormattingEnabled = true;
            this.cbBGColor.ItemHeight = 16;
            this.cbBGColor.Location = new System.Drawing.Point(93, 26);
            this.cbBGColor.Name = "cbBGColor";
            this.cbBGColor.SetSelectedColor(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
            this.cbBGColor.Size = new System.Drawing.Size(92, 22);
            this.cbBGColor.TabIndex = 5;
            // 
            // nudBlend
            // 
            this.nudBlend.DecimalPlaces = 2;
            this.nudBlend.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudBlend.Location = new System.Drawing.Point(225, 52);
            this.nudBlend.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBlend.Name = "nudBlend";
            this.nudBlend.Size = new System.Drawing.Size(53, 22);
            this.nudBlend.TabIndex = 7;
            this.nudBlend.WriteValue(new decimal(new int[] {
            3,
            0,
            0,
            65536}));
            // 
            // lblSimilarity
            // 
            this.lblSimilarity.AutoSize = true;
            this.lblSimilarity.Location = new System.Drawing.Point(0, 56);
            this.lblSimilarity.Name = "lblSimilarity";
            this.lblSimilarity.Size = new System.Drawing.Size(79, 14);
            this.lblSimilarity.TabIndex = 120;
            this.lblSimilarity.Text = "颜色相似度：";
            // 
            // lblBlend
            // 
            this.lblBlend.AutoSize = true;
            this.lblBlend.Location = new System.Drawing.Point(146, 56);
            this.lblBlend.Name = "lblBlend";
            this.lblBlend.Size = new System.Drawing.Size(79, 14);
            this.lblBlend.TabIndex = 119;
            this.lblBlend.Text = "迭加透明度：";
            // 
            // nudSimilarity
            // 
            this.nudSimilarity.DecimalPlaces = 2;
            this.nudSimilarity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudSimilarity.Location = new System.Drawing.Point(79, 52);
            this.nudSimilarity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSimilarity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudSimilarity.Name = "nudSimilarity";
            this.nudSimilarity.Size = new System.Drawing.Size(53, 22);
            this.nudSimilarity.TabIndex = 6;
            this.nudSimilarity.WriteValue(new decimal(new int[] {
            1,
            0,
            0,
            65536}));
            // 
            // nudSeconds
            // 
            this.nudSeconds.DecimalPlaces = 1;
            this.nudSeconds.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudSeconds.Location = new System.Drawing.Point(329, 0);
            this.nudSeconds.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSeconds.Name = "nudSeconds";
            this.nudSeconds.Size = new System.Drawing.Size(46, 22);
            this.nudSeconds.TabIndex = 3;
            this.nudSeconds.WriteValue(new decimal(new int[] {
            0,
            0,
            0,
            0}));
            // 
            // pnlEraseBG
            // 
            this.pnlEraseBG.Controls.Add(this.nudSeconds);
            this.pnlEraseBG.Controls.Add(this.rbSolidColor);
            this.pnlEraseBG.Controls.Add(this.nudBlend);
            this.pnlEraseBG.Controls.Add(this.nudPIxX);
            this.pnlEraseBG.Controls.Add(this.lblSimilarity);
            this.pnlEraseBG.Controls.Add(this.nudPixY);
            this.pnlEraseBG.Controls.Add(this.lblBlend);
            this.pnlEraseBG.Controls.Add(this.cbBGColor);
            this.pnlEraseBG.Controls.Add(this.nudSimilarity);
            this.pnlEraseBG.Controls.Add(this.rbAutoDetect);
            this.pnlEraseBG.Location = new System.Drawing.Point(28, 152);
            this.pnlEraseBG.Name = "pnlEraseBG";
            this.pnlEraseBG.Size = new System.Drawing.Size(403, 77);
            this.pnlEraseBG.TabIndex = 12;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(9, 9);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(67, 14);
            this.lblPosition.TabIndex = 121;
            this.lblPosition.Text = "视频位置：";
            // 
            // rbCenter
            // 
            this.rbCenter.AutoSize = true;
            this.rbCenter.Checked = true;
            this.rbCenter.Location = new System.Drawing.Point(31, 30);
            this.rbCenter.Name = "rbCenter";
            this.rbCenter.Size = new System.Drawing.Size(193, 18);
            this.rbCenter.TabIndex = 0;
            this.rbCenter.TabStop = true;
            this.rbCenter.Text = "居中  边距：                偏移：";
            this.rbCenter.UseVisualStyleBackColor = true;
            this.rbCenter.CheckedChanged += new System.EventHandler(this.rbCenter_CheckedChanged);
            // 
            // nudSSpace
            // 
            this.nudSSpace.Location = new System.Drawing.Point(90, 78);
            this.nudSSpace.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudSSpace.Name = "nudSSpace";
            this.nudSSpace.Size = new System.Drawing.Size(49, 22);
            this.nudSSpace.TabIndex = 8;
            this.nudSSpace.WriteValue(new decimal(new int[] {
            6,
            0,
            0,
            0}));
            // 
            // nudLSpace
            // 
            this.nudLSpace.Location = new System.Drawing.Point(194, 78);
            this.nudLSpace.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.nudLSpace.Name = "nudLSpace";
            this.nudLSpace.Size = new System.Drawing.Size(49, 22);
            this.nudLSpace.TabIndex = 9;
            this.nudLSpace.WriteValue(new decimal(new int[] {
            90,
            0,
            0,
            0}));
            // 
            // rbRB
            // 
            this.rbRB.AutoSize = true;
            this.rbRB.Location = new System.Drawing.Point(214, 56);
            this.rbRB.Name = "rbRB";
            this.rbRB.Size = new System.Drawing.Size(49, 18);
            this.rbRB.TabIndex = 7;
            this.rbRB.Text = "右下";
            this.rbRB.UseVisualStyleBackColor = true;
            // 
            // rbLB
            // 
            this.rbLB.AutoSize = true;
            this.rbLB.Location = new System.Drawing.Point(153, 56);
            this.rbLB.Name = "rbLB";
            this.rbLB.Size = new System.Drawing.Size(49, 18);
            this.rbLB.TabIndex = 6;
            this.rbLB.Text = "左下";
            this.rbLB.UseVisualStyleBackColor = true;
            // 
            // rbRT
            // 
            this.rbRT.AutoSize = true;
            this.rbRT.Checked = true;
            this.rbRT.Location = new System.Drawing.Point(92, 56);
            this.rbRT.Name = "rbRT";
            this.rbRT.Size = new System.Drawing.Size(49, 18);
            this.rbRT.TabIndex = 5;
            this.rbRT.TabStop = true;
            this.rbRT.Text = "右上";
            this.rbRT.UseVisualStyleBackColor = true;
            // 
            // rbLT
            // 
            this.rbLT.AutoSize = true;
            this.rbLT.Location = new System.Drawing.Point(31, 56);
            this.rbLT.Name = "rbLT";
            this.rbLT.Size = new System.Drawing.Size(49, 18);
            this.rbLT.TabIndex = 4;
            this.rbLT.Text = "左上";
            this.rbLT.UseVisualStyleBackColor = true;
            // 
            // lblShortSpace
            // 
            this.lblShortSpace.AutoSize = true;
            this.lblShortSpace.Location = new System.Drawing.Point(47, 82);
            this.lblShortSpace.Name = "lblShortSpace";
            this.lblShortSpace.Size = new System.Drawing.Size(43, 14);
            this.lblShortSpace.TabIndex = 126;
            this.lblShortSpace.Text = "短距：";
            // 
            // lblLongSpace
            // 
            this.lblLongSpace.AutoSize = true;
            this.lblLongSpace.Location = new System.Drawing.Point(151, 82);
            this.lblLongSpace.Name = "lblLongSpace";
            this.lblLongSpace.Size = new System.Drawing.Size(43, 14);
            this.lblLongSpace.TabIndex = 127;
            this.lblLongSpace.Text = "长距：";
            // 
            // lblPreview
            // 
            this.lblPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPreview.AutoSize = true;
            this.lblPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPreview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblPreview.Location = new System.Drawing.Point(93, 243);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(31, 14);
            this.lblPreview.TabIndex = 129;
            this.lblPreview.Tag = "9";
            this.lblPreview.Text = "预览";
            this.lblPreview.Click += new System.EventHandler(this.lblPreview_Click);
            // 
            // lblStartFrames
            // 
            this.lblStartFrames.AutoSize = true;
            this.lblStartFrames.Location = new System.Drawing.Point(9, 108);
            this.lblStartFrames.Name = "lblStartFrames";
            this.lblStartFrames.Size = new System.Drawing.Size(147, 14);
            this.lblStartFrames.TabIndex = 18;
            this.lblStartFrames.Text = "视频画面始于              帧";
            // 
            // nudStartFrames
            // 
            this.nudStartFrames.Location = new System.Drawing.Point(90, 104);
            this.nudStartFrames.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudStartFrames.Name = "nudStartFrames";
            this.nudStartFrames.Size = new System.Drawing.Size(42, 22);
            this.nudStartFrames.TabIndex = 10;
            this.nudStartFrames.WriteValue(new decimal(new int[] {
            0,
            0,
            0,
            0}));
            // 
            // PipStyleFrom
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(443, 274);
            this.Controls.Add(this.nudStartFrames);
            this.Controls.Add(this.lblStartFrames);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.imgCustom);
            this.Controls.Add(this.lblLongSpace);
            this.Controls.Add(this.lblShortSpace);
            this.Controls.Add(this.rbRB);
            this.Controls.Add(this.rbLB);
            this.Controls.Add(this.rbRT);
            this.Controls.Add(this.rbLT);
            this.Controls.Add(this.nudSSpace);
            this.Controls.Add(this.nudLSpace);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.pnlEraseBG);
            this.Controls.Add(this.imgEraseBG);
            this.Controls.Add(this.cbEraseBG);
            this.Controls.Add(this.imgBGSize);
            this.Controls.Add(this.nudPipOffset);
            this.Controls.Add(this.nudPipSpace);
            this.Controls.Add(this.cbBGSize);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rbCenter);
            this.Name = "PipStyleFrom";
            this.ShowInTaskbar = false;
            this.Text = "画中画之背景模式-样式设置";
            ((System.ComponentModel.ISupportInitialize)(this.nudPipSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBGSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEraseBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPixY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPIxX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSimilarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
            this.pnlEraseBG.ResumeLayout(false);
            this.pnlEraseBG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartFrames)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Container for non-control components; the designer adds toolTip_0 to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReset;
        private DpiCheckBox cbBGSize;
        private WheelNumericUpDown nudPipSpace;
        private System.Windows.Forms.ToolTip toolTip_0;
        private WheelNumericUpDown nudPipOffset;
        private System.Windows.Forms.PictureBox imgBGSize;
        private DpiCheckBox cbEraseBG;
        private System.Windows.Forms.PictureBox imgEraseBG;
        private DpiRadioButton rbAutoDetect;
        private DpiRadioButton rbSolidColor;
        private WheelNumericUpDown nudPixY;
        private WheelNumericUpDown nudPIxX;
        private ColorComboBox cbBGColor;
        private WheelNumericUpDown nudBlend;
        private TextLabel lblSimilarity;
        private TextLabel lblBlend;
        private WheelNumericUpDown nudSimilarity;
        private WheelNumericUpDown nudSeconds;
        private System.Windows.Forms.Panel pnlEraseBG;
        private TextLabel lblPosition;
        private DpiRadioButton rbCenter;
        private WheelNumericUpDown nudSSpace;
        private WheelNumericUpDown nudLSpace;
        private DpiRadioButton rbRB;
        private DpiRadioButton rbLB;
        private DpiRadioButton rbRT;
        private DpiRadioButton rbLT;
        private TextLabel lblShortSpace;
        private TextLabel lblLongSpace;
        private System.Windows.Forms.PictureBox imgCustom;
        private TextLabel lblPreview;
        private TextLabel lblStartFrames;
        private WheelNumericUpDown nudStartFrames;
    }
}
