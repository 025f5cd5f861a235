/*
 * Shows a still frame from one video and lets the user drag and resize a crop box over it, then
 * stores the box margins in source-video pixels into the crop object from AppSettings.GetCrop.
 * OnLoad calls CaptureFrame, which sizes the preview to fit the screen, sets scaleFactor and runs
 * ffmpeg to write a jpg. When the process exits, OnFrameCaptured loads that jpg on the UI thread
 * and, on the first load, positions the box from the saved crop. The seconds box asks for new
 * frames, the ratio box sets the crop box's ratio, and Apply saves. scaleFactor links display
 * pixels to source pixels for every conversion in both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public class SelectCropForm : BaseForm
{
  /// <summary>
  /// Source pixels per displayed pixel; it stays 1.0 when the video fits on the screen.
  /// </summary>
  private double scaleFactor = 1.0;
  private IContainer components;
  private ScreenshotPanel imgScreenshot;
  private Button btnApply;
  private Button btnCancel;
  private TextLabel lblWaiting;
  private CropBoxControl cropBox;
  private TextLabel lblCropInfo;
  private TextLabel lblSPos;
  private ComboBox cbPosition;
  private ComboBox cbScale;
  private TextLabel lblScale;
  private MediaFile mediaFile;
  /// <summary>
  /// Starts at -1 so the first capture is never skipped as a repeat.
  /// </summary>
  private int lastCaptureSeconds = -1;

  public SelectCropForm()
  {
    this.InitializeComponent_1();
    // Setting these indexes raises the combo events while mediaFile is still null; each handler
    // returns early on that null check.
    this.cbScale.SelectedIndex = 0;
    this.cbPosition.Items.Clear();
    // Replaces the designer's string items with the ints 0 to 9, so an item's index equals its
    // seconds value.
    for (int index = 0; index <= 9; ++index)
      this.cbPosition.Items.Add(index);
    this.cbPosition.SelectedIndex = 1;
  }

  public static bool ShowCropDialog(IWin32Window owner, MediaFile mediaFile)
  {
    using (SelectCropForm selectCropForm = new SelectCropForm())
    {
      selectCropForm.mediaFile = mediaFile;
      return selectCropForm.ShowDialog(owner) == DialogResult.OK;
    }
  }

  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);
    this.Text = this.Text + " - " + string.Format("分辨率：{0}，时长：{1}", this.mediaFile.GetResolution(), this.mediaFile.GetDuration());
    this.CaptureFrame(1, true);
  }

  private void CaptureFrame(int seconds = 1, bool initialLoad = false)
  {
    if (this.mediaFile == null)
      return;
    // Skips a repeat request for the second already shown; the TextChanged and
    // SelectedIndexChanged handlers can both fire for one change.
    if (!initialLoad && seconds == this.lastCaptureSeconds)
      return;
    this.lastCaptureSeconds = seconds;
    if (initialLoad)
      this.cropBox.Visible = false;
    // Apply and the seconds box stay disabled until OnFrameCaptured re-enables them.
    this.btnApply.Enabled = this.cbPosition.Enabled = false;
    string ffmpegPath = Path.Combine(AppSettings.GetAppDirectory(), "ffmpeg\\ffmpeg.exe");
    if (!File.Exists(ffmpegPath))
      return;
    // Expects resolution as "WxH", e.g. "1920x1080".
    string[] resolution = this.mediaFile.GetResolution().Split('x');
    int sourceWidth = NumberParser.ParseInt(resolution[0], 0);
    int sourceHeight = NumberParser.ParseInt(resolution[1], 0);
    int width = sourceWidth;
    int height = sourceHeight;
    if (sourceWidth > DpiHelper.GetScreenWidth() || sourceHeight > DpiHelper.GetScreenHeight())
    {
      // Fits by whichever side is relatively larger against the screen. For example, 3840x2160 on
      // a 1920x1080 screen gives a ratio of 1.78, which is at least the screen's, so the preview
      // is 1920x1080 with scaleFactor 2. For 1080x1920, the height is fitted: 1080 high, 607 wide,
      // scaleFactor about 1.78.
      if ((double) sourceWidth * 1.0 / (double) sourceHeight >= DpiHelper.GetScreenRatio())
      {
        width = Math.Min(sourceWidth, DpiHelper.GetScreenWidth());
        height = (int) ((double) width * 1.0 * (double) sourceHeight / (double) sourceWidth);
        this.scaleFactor = (double) sourceWidth * 1.0 / (double) width;
      }
      else
      {
        height = Math.Min(sourceHeight, DpiHelper.GetScreenHeight());
        width = (int) ((double) height * 1.0 * (double) sourceWidth / (double) sourceHeight);
        this.scaleFactor = (double) sourceHeight * 1.0 / (double) height;
      }
    }
    // Only the first capture resizes the preview and the window and centres the window on its
    // owner, kept at least 6 pixels from the screen's top and left edges.
    if (initialLoad)
    {
      this.imgScreenshot.Width = width;
      this.imgScreenshot.Height = height;
      this.lblWaiting.Left = (this.imgScreenshot.Width - this.lblWaiting.Width) / 2;
      this.lblWaiting.Top = (this.imgScreenshot.Height - this.lblWaiting.Height) / 2;
      this.Width = width + 6;
      // The extra scaled height makes room for the controls below the image.
      this.Height = height + DpiHelper.Scale(76);
      Form owner = this.Owner;
      this.Left = owner.Left + (owner.Width - this.Width) / 2;
      if (this.Left < 6)
        this.Left = 6;
      this.Top = owner.Top + (owner.Height - this.Height) / 2;
      if (this.Top < 6)
        this.Top = 6;
    }
    string sourcePath = this.mediaFile.GetSourcePath();
    string imagePath = Path.Combine(AppSettings.GetTempFolder(), Path.GetFileNameWithoutExtension(sourcePath) + ".jpg");
    // Deleting the old jpg first means its presence after ffmpeg exits signals a successful
    // capture.
    if (File.Exists(imagePath))
      File.Delete(imagePath);
    // -ss before -i seeks to the second, -s scales the frame to the preview size and -y
    // overwrites. The percent sign is doubled because the image2 output treats % in the file name
    // as a sequence pattern.
    string arguments = string.Format("-hide_banner -y -ss {0} -i \"{1}\" -s {2}x{3} -f image2 \"{4}\"", seconds, sourcePath, width, height, imagePath.Replace("%", "%%"));
    FfmpegProcess process = new FfmpegProcess(ffmpegPath, arguments, false, "");
    // The lambda captures imagePath and initialLoad, so each capture handles its own file and
    // mode.
    process.AddExitedHandler((sender, args) => this.OnFrameCaptured(imagePath, initialLoad));
    process.Start();
  }

  private void OnFrameCaptured(string imagePath, bool initialLoad)
  {
    // Returns if ffmpeg produced no image or if the form has already closed.
    if (!File.Exists(imagePath) || this.IsDisposed)
      return;
    // Invoke runs the image and control updates on the form's thread.
    this.Invoke(new MethodInvoker(() =>
    {
      // The bitmap is copied from a stream closed right after, leaving the jpg unlocked so the next
      // capture can delete it.
      FileStream fileStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
      Bitmap loaded = new Bitmap(fileStream);
      Bitmap bitmap = new Bitmap(loaded);
      loaded.Dispose();
      fileStream.Close();
      this.imgScreenshot.Image = bitmap;
      this.lblWaiting.Visible = false;
      this.cbPosition.Enabled = this.btnApply.Enabled = true;
      if (initialLoad)
      {
        this.cropBox.Visible = true;
        this.btnApply.Focus();
        // The saved crop is applied only once the preview's final size is known.
        this.LoadCrop();
        this.UpdateCropInfo();
      }
      else
      {
        this.cbPosition.Focus();
        if (string.IsNullOrEmpty(this.cbPosition.Text))
          return;
        // Puts the caret before the last digit; the empty-text check avoids a negative position.
        this.cbPosition.SelectionStart = this.cbPosition.Text.Length - 1;
      }
    }));
  }

  /// <summary>
  /// Margins are measured from each image edge. For example, with an image 960 wide, a box at left
  /// 100 and 700 wide, the right margin is 160; at scaleFactor 2 that stores Left 200 and Right
  /// 320. The values are written into the object GetCrop returns.
  /// </summary>
  private void SaveCrop()
  {
    SymeFen.Crop crop = AppSettings.GetCrop();
    int left1 = this.cropBox.Left;
    int top = this.cropBox.Top;
    int left2 = this.imgScreenshot.Width - left1 - this.cropBox.Width;
    int num = this.imgScreenshot.Height - top - this.cropBox.Height;
    crop.Left = this.ToSourcePixels(left1);
    crop.Top = this.ToSourcePixels(top);
    crop.Right = this.ToSourcePixels(left2);
    crop.Bottom = this.ToSourcePixels(num);
  }

  /// <summary>
  /// Rounds up, e.g. 101 display pixels at 1.5 gives 151.5, so 152.
  /// </summary>
  private int ToSourcePixels(int value)
  {
    return (int) Math.Ceiling((double) value * this.scaleFactor);
  }

  /// <summary>
  /// The inverse of SaveCrop: margins are divided by scaleFactor and truncated, so 152 at 1.5 gives
  /// back 101. The box is then pushed back inside the image if it overflows the right or bottom
  /// edge.
  /// </summary>
  private void LoadCrop()
  {
    SymeFen.Crop crop = AppSettings.GetCrop();
    int left = (int) ((double) crop.Left / this.scaleFactor);
    int top = (int) ((double) crop.Top / this.scaleFactor);
    this.cropBox.SetBounds(left, top, (int) ((double) this.imgScreenshot.Width - (double) left - (double) crop.Right / this.scaleFactor), (int) ((double) this.imgScreenshot.Height - (double) top - (double) crop.Bottom / this.scaleFactor));
    if (this.cropBox.Left > this.imgScreenshot.Width - this.cropBox.Width)
      this.cropBox.Left = this.imgScreenshot.Width - this.cropBox.Width;
    // imgScreenshot sits at (0,0), so its Bottom equals its Height here.
    if (this.cropBox.Top <= this.imgScreenshot.Bottom - this.cropBox.Height)
      return;
    this.cropBox.Top = this.imgScreenshot.Bottom - this.cropBox.Height;
  }

  /// <summary>
  /// Runs on every move or resize of the box, so the label always shows the margins and the size in
  /// source pixels.
  /// </summary>
  private void UpdateCropInfo()
  {
    int top = this.cropBox.Top;
    int bottom = this.imgScreenshot.Height - top - this.cropBox.Height;
    int left = this.cropBox.Left;
    int right = this.imgScreenshot.Width - left - this.cropBox.Width;
    this.lblCropInfo.Text = string.Format("区域：上: {0}, 下: {1}, 左: {2}, 右: {3}，区域：{4}x{5}", this.ToSourcePixels(top), this.ToSourcePixels(bottom), this.ToSourcePixels(left), this.ToSourcePixels(right), this.ToSourcePixels(this.cropBox.Width), this.ToSourcePixels(this.cropBox.Height));
  }

  private void cbScale_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.mediaFile == null)
      return;
    double ratio = 0.0;
    // The ratio is height over width: the "16x9" entry gives 9/16 = 0.5625, and the last entry
    // uses the video's own height/width. Index 0 passes 0.0.
    switch (this.cbScale.SelectedIndex)
    {
      case 1:
        ratio = 0.5625;
        break;
      case 2:
        ratio = 1.7777777777777777;
        break;
      case 3:
        ratio = 0.75;
        break;
      case 4:
        ratio = 1.3333333333333333;
        break;
      case 5:
        ratio = 1.0;
        break;
      case 6:
        string[] strArray = this.mediaFile.GetResolution().Split('x');
        ratio = NumberParser.ParseDouble(strArray[1], 0.0) / NumberParser.ParseDouble(strArray[0], 0.0);
        break;
    }
    this.cropBox.SetRadius(ratio);
  }

  private void cbPosition_KeyPress(object sender, KeyPressEventArgs e)
  {
    // Only digits and backspace get through; all other keys are swallowed.
    if (e.KeyChar == '\b' || char.IsDigit(e.KeyChar))
      return;
    e.Handled = true;
  }

  private void cbPosition_TextChanged(object sender, EventArgs e)
  {
    if (this.mediaFile == null)
      return;
    // Empty or unparsable text counts as second 1.
    int seconds = NumberParser.ParseInt(this.cbPosition.Text, 1);
    // Caps the second at one below the truncated duration; e.g. a duration of 8.6 allows at most
    // 7. Setting Text re-enters this handler with the capped value, and the outer call's capture
    // is then skipped as a repeat.
    int num = (int) MediaFileHelper.ParseIsoDuration(this.mediaFile.GetDuration());
    if (seconds > num - 1)
    {
      seconds = num - 1;
      this.cbPosition.Text = seconds.ToString();
    }
    this.CaptureFrame(seconds, false);
  }

  private void cbPosition_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Works because item i holds the value i.
    this.CaptureFrame(this.cbPosition.SelectedIndex, false);
  }

  private void btnApply_Click(object sender, EventArgs e)
  {
    this.SaveCrop();
    // Setting DialogResult closes the modal form, so ShowCropDialog returns true.
    this.DialogResult = DialogResult.OK;
  }

  private void cropBox_Resize(object sender, EventArgs e)
  {
    this.UpdateCropInfo();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent_1()
  {
    this.imgScreenshot = new ScreenshotPanel();
    this.cropBox = new CropBoxControl();
    this.lblWaiting = new TextLabel();
    this.btnApply = new Button();
    this.btnCancel = new Button();
    this.lblCropInfo = new TextLabel();
    this.lblSPos = new TextLabel();
    this.cbPosition = new ComboBox();
    this.cbScale = new ComboBox();
    this.lblScale = new TextLabel();
    ((ISupportInitialize) this.imgScreenshot).BeginInit();
    this.imgScreenshot.SuspendLayout();
    this.SuspendLayout();
    this.imgScreenshot.BackColor = SystemColors.Window;
    // cropBox is a child of the preview, so its Left and Top are measured from the image's corner,
    // which the margin maths relies on.
    this.imgScreenshot.Controls.Add(this.cropBox);
    this.imgScreenshot.Controls.Add(this.lblWaiting);
    this.imgScreenshot.Location = new Point(0, 0);
    this.imgScreenshot.Name = "imgScreenshot";
    this.imgScreenshot.Size = new Size(640, 360);
    this.imgScreenshot.TabIndex = 0;
    this.imgScreenshot.TabStop = false;
    this.cropBox.BackColor = Color.Transparent;
    this.cropBox.Cursor = Cursors.SizeAll;
    this.cropBox.ForeColor = Color.OrangeRed;
    this.cropBox.Location = new Point(553, 12);
    this.cropBox.Name = "cropBox";
    this.cropBox.SetRadius(0.0);
    this.cropBox.Size = new Size(75, 23);
    this.cropBox.TabIndex = 4;
    this.cropBox.Text = "+";
    // Move and Resize share one handler so the info label tracks both.
    this.cropBox.Move += new EventHandler(this.cropBox_Resize);
    this.cropBox.Resize += new EventHandler(this.cropBox_Resize);
    this.lblWaiting.AutoSize = true;
    this.lblWaiting.Location = new Point(269, 173);
    this.lblWaiting.Name = "lblWaiting";
    this.lblWaiting.Size = new Size(103, 14);
    this.lblWaiting.TabIndex = 3;
    this.lblWaiting.Text = "处理中，请稍候...";
    this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnApply.Location = new Point(472, 373);
    this.btnApply.Name = "btnApply";
    this.btnApply.Size = new Size(75, 23);
    this.btnApply.TabIndex = 2;
    this.btnApply.Text = "应用";
    this.btnApply.UseVisualStyleBackColor = true;
    this.btnApply.Click += new EventHandler(this.btnApply_Click);
    this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCancel.DialogResult = DialogResult.Cancel;
    this.btnCancel.Location = new Point(553, 373);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 3;
    this.btnCancel.Text = "取消";
    this.btnCancel.UseVisualStyleBackColor = true;
    this.lblCropInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.lblCropInfo.EnableDpiScaling(false);
    this.lblCropInfo.Location = new Point(12, 370);
    this.lblCropInfo.Name = "lblCropInfo";
    this.lblCropInfo.Size = new Size(247, 28);
    this.lblCropInfo.TabIndex = 1;
    // This placeholder is replaced by UpdateCropInfo once a frame loads.
    this.lblCropInfo.Text = "区域：W: {0}, H: {1}, X: {2}, Y: {3}";
    this.lblCropInfo.TextAlign = ContentAlignment.MiddleLeft;
    this.lblSPos.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.lblSPos.AutoSize = true;
    this.lblSPos.Location = new Point(358, 377);
    this.lblSPos.Name = "lblSPos";
    this.lblSPos.Size = new Size(107, 14);
    this.lblSPos.TabIndex = 4;
    this.lblSPos.Text = " 截图第            秒";
    this.cbPosition.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.cbPosition.BackColor = SystemColors.Window;
    this.cbPosition.Items.AddRange(new object[9]
    {
      "1",
      "2",
      "3",
      "4",
      "5",
      "6",
      "7",
      "8",
      "9"
    });
    this.cbPosition.Location = new Point(407, 373);
    this.cbPosition.Name = "cbPosition";
    this.cbPosition.Size = new Size(38, 22);
    this.cbPosition.TabIndex = 1;
    this.cbPosition.SelectedIndexChanged += new EventHandler(this.cbPosition_SelectedIndexChanged);
    this.cbPosition.TextChanged += new EventHandler(this.cbPosition_TextChanged);
    this.cbPosition.KeyPress += new KeyPressEventHandler(this.cbPosition_KeyPress);
    this.cbScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.cbScale.BackColor = SystemColors.Window;
    this.cbScale.DropDownStyle = ComboBoxStyle.DropDownList;
    this.cbScale.Items.AddRange(new object[7]
    {
      "无",
      "16x9",
      "9x16",
      "4x3",
      "3x4",
      "1x1",
      "原视频"
    });
    this.cbScale.Location = new Point(292, 373);
    this.cbScale.Name = "cbScale";
    this.cbScale.Size = new Size(60, 22);
    this.cbScale.TabIndex = 0;
    this.cbScale.SelectedIndexChanged += new EventHandler(this.cbScale_SelectedIndexChanged);
    this.lblScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.lblScale.AutoSize = true;
    this.lblScale.Location = new Point(249, 377);
    this.lblScale.Name = "lblScale";
    this.lblScale.Size = new Size(43, 14);
    this.lblScale.TabIndex = 8;
    this.lblScale.Text = "比率：";
    this.AcceptButton = this.btnApply;
    this.AutoScaleDimensions = new SizeF(96f, 96f);
    this.AutoScaleMode = AutoScaleMode.Dpi;
    this.CancelButton = this.btnCancel;
    this.ClientSize = new Size(640, 408);
    this.Controls.Add(this.cbScale);
    this.Controls.Add(this.lblScale);
    this.Controls.Add(this.cbPosition);
    this.Controls.Add(this.lblSPos);
    this.Controls.Add(this.lblCropInfo);
    this.Controls.Add(this.btnCancel);
    this.Controls.Add(this.btnApply);
    this.Controls.Add(this.imgScreenshot);
    this.Name = nameof (SelectCropForm);
    this.Text = "设置裁切区域";
    ((ISupportInitialize) this.imgScreenshot).EndInit();
    this.imgScreenshot.ResumeLayout(false);
    this.imgScreenshot.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
