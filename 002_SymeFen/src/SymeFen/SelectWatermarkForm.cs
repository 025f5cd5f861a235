/*
 * Shows one frame of a video and lets the user drag one or two boxes over it to mark watermark
 * areas, then stores each box in the remove-watermark settings as an offset from its nearest
 * corner, in video pixels. ShowSelectDialog sets kind and mediaFile, OnLoad grabs the frame at
 * second 1 through ffmpeg, and ShowPic loads the resulting JPEG on the UI thread and places the
 * boxes from the saved settings. Moving or resizing a box refreshes the info label, and Apply
 * writes the boxes back. The shared field ratio is set while capturing and then used by every
 * conversion between screen and video pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace SymeFen
{
    public partial class SelectWatermarkForm : BaseForm
    {
        /// <summary>
        /// Copied from the settings in ShowSelectDialog; decides whether the second box is shown,
        /// described and saved.
        /// </summary>
        private WatermarkKind kind;
        private MediaFile mediaFile;

        /// <summary>
        /// 显示选择水印窗体
        /// </summary>
        /// <param name="owner">父窗体</param>
        /// <param name="mediaFile">视频</param>
        /// <returns>达成某种条件则返回 <c>true</c>，否则返回 <c>false</c>。</returns>
        public static bool ShowSelectDialog(IWin32Window owner, MediaFile mediaFile)
        {
            // The form is disposed when the dialog closes; the result is true only when Apply has
            // set DialogResult to OK.
            using (SelectWatermarkForm form = new SelectWatermarkForm())
            {
                form.kind = AppSettings.GetRemoveWatermark().Kind;
                form.mediaFile = mediaFile;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
        /// <summary>
        /// Video pixels per displayed pixel. It stays 1.0 when the frame fits on the screen.
        /// </summary>
        private double ratio = 1.0;
        /// <summary>
        /// Starts at -1 so it can never match a real second before the first capture.
        /// </summary>
        private int lastCapturePosition = -1;
        public SelectWatermarkForm()
        {
            InitializeComponent();

            // Swaps the designer's 1–9 list for 0–9 so that SelectedIndex equals the second.
            // Setting SelectedIndex raises SelectedIndexChanged, but mediaFile is still null here,
            // so CaptureScreenshot returns at once.
            this.cbPosition.Items.Clear();
            for (int i = 0; i <= 9; i++)
            {
                this.cbPosition.Items.Add(i);
            }
            this.cbPosition.SelectedIndex = 1;
        }

        protected override void OnLoad(EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);
            this.Text = Text + " - " + (kind == WatermarkKind.OneArea ? "1处位置" : "2处位置") + " - "
                + string.Format("分辨率：{0}，时长：{1}", mediaFile.GetResolution(), mediaFile.GetDuration());
            // The first capture is forced at second 1 and also sizes and centers the form.
            CaptureScreenshot(1, true);
        }
        /// <summary>
        /// 截图.
        /// </summary>
        /// <param name="position">截图位置</param>
        /// <param name="isFirst">初始化.</param>
        void CaptureScreenshot(int position = 1, bool isFirst = false)
        {
            if (this.mediaFile == null)
            {
                return;
            }
            // One user choice can raise both TextChanged and SelectedIndexChanged; this check
            // keeps a repeat of the same second from starting ffmpeg again.
            if (!isFirst && position == this.lastCapturePosition)
            {
                return;
            }
            this.lastCapturePosition = position;
            if (isFirst)
            {
                // The boxes stay hidden until ShowPic has the first frame and has placed them.
                this.watermark1.Visible = this.watermark2.Visible = false;
            }
            // ShowPic re-enables these controls after ffmpeg exits. If ffmpeg.exe is missing, the
            // method returns with them still disabled.
            this.cbPosition.Enabled = this.btnApply.Enabled = false;

            string ffmpeg = Path.Combine(AppSettings.GetAppDirectory(), @"ffmpeg\ffmpeg.exe");
            if (!File.Exists(ffmpeg))
            {
                return;
            }

            // The resolution is expected as "WxH"; an unparsable part becomes 0.
            string[] sizes = mediaFile.GetResolution().Split('x');
            int w = NumberParser.ParseInt(sizes[0], 0), h = NumberParser.ParseInt(sizes[1], 0);
            int nw = w, nh = h;
            // The space left on screen after the form's borders, plus 76 and 12 pixels for the
            // button row and chrome.
            int maxWidth = DpiHelper.GetScreenWidth() - 6, maxHeight = DpiHelper.GetScreenHeight() - 76 - 12;
            if (w > maxWidth || h > maxHeight)
            {
                // Scales the frame down while keeping its aspect ratio. Example: 3840x2160 with
                // maxWidth 1914 takes this branch, giving nw 1914, nh 1076 (1076.625 truncated)
                // and ratio 3840/1914 ≈ 2.006.
                if (w * 1.0 / h >= DpiHelper.GetScreenRatio())
                {
                    nw = Math.Min(w, maxWidth);
                    nh = (int)(nw * 1.0 * h / w);
                    ratio = w * 1.0 / nw;
                }
                else
                {
                    nh = Math.Min(h, maxHeight);
                    nw = (int)(nh * 1.0 * w / h);
                    ratio = h * 1.0 / nh;
                }
            }
            if (isFirst)
            {
                // The panel matches the scaled frame, and the waiting label is centered on it.
                imgScreenshot.Width = nw;
                imgScreenshot.Height = nh;
                lblWaiting.Left = (imgScreenshot.Width - lblWaiting.Width) / 2;
                lblWaiting.Top = (imgScreenshot.Height - lblWaiting.Height) / 2;

                // Relies on Owner, which ShowDialog(owner) sets. The form is centered over its
                // owner but kept at least 6 pixels from the screen's top-left.
                this.Width = nw + 6;
                this.Height = nh + DpiHelper.Scale(76);
                Form owner = this.Owner;
                this.Left = owner.Left + (owner.Width - this.Width) / 2;
                if (this.Left < 6)
                {
                    this.Left = 6;
                }
                this.Top = owner.Top + (owner.Height - this.Height) / 2;
                if (this.Top < 6)
                {
                    this.Top = 6;
                }
            }

            string sourceFile = this.mediaFile.GetSourcePath();
            // Any old JPEG is deleted first, so ShowPic cannot show a stale frame if ffmpeg writes
            // nothing.
            string targetFile = Path.Combine(AppSettings.GetTempFolder(), Path.GetFileNameWithoutExtension(sourceFile) + ".jpg");
            if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            // -ss before -i seeks to the given second, and -s scales the output to the displayed
            // size, so one image pixel is one panel pixel. The % signs are doubled because
            // ffmpeg's image2 output treats % as a sequence pattern.
            string arguments = string.Format("-hide_banner -y -ss {0} -i \"{1}\" -s {2}x{3} -f image2 \"{4}\"",
                position, sourceFile, nw, nh, targetFile.Replace("%", "%%"));
            FfmpegProcess process = new FfmpegProcess(ffmpeg, arguments, false, "");
            // ShowPic runs when the process exits and marshals its work onto the UI thread through
            // Invoke.
            process.AddExitedHandler(delegate { this.ShowPic(targetFile, isFirst); });
            process.Start();
        }

        void ShowPic(string targetFile, bool isFirst)
        {
            // Does nothing if ffmpeg produced no file or the form has already closed.
            if (File.Exists(targetFile) && !this.IsDisposed)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    FileStream fileStream = new FileStream(targetFile, FileMode.Open, FileAccess.Read);
                    // The bitmap is copied so the file stream can be closed, leaving the JPEG free
                    // to be deleted before the next capture.
                    Bitmap loaded = new Bitmap(fileStream);
                    Bitmap bitmap = new Bitmap(loaded);
                    loaded.Dispose();
                    fileStream.Close();

                    imgScreenshot.Image = bitmap;
                    lblWaiting.Visible = false;
                    this.cbPosition.Enabled = true;
                    this.btnApply.Enabled = true;
                    // On the first frame, the boxes are shown (the second only for TwoArea) and
                    // placed from the settings. On later frames, focus returns to the seconds box.
                    if (isFirst)
                    {
                        this.watermark1.Visible = true;
                        this.watermark2.Visible = this.kind == WatermarkKind.TwoArea;
                        this.btnApply.Focus();
                        this.InitWatermarkLoc();
                        this.UpdateWatermarkInfo();
                    }
                    else
                    {
                        this.cbPosition.Focus();
                        if (!string.IsNullOrEmpty(this.cbPosition.Text))
                        {
                            this.cbPosition.SelectionStart = this.cbPosition.Text.Length - 1;
                        }
                    }

                }));
            }
        }

        /// <summary>
        /// Writes into the object returned by GetRemoveWatermark; Area2 and Position2 are left
        /// untouched for OneArea.
        /// </summary>
        void SaveWatermarkAreas()
        {
            RemoveWatermark wm = AppSettings.GetRemoveWatermark();
            wm.Kind = this.kind;
            this.SaveWatermarkArea(wm, this.watermark1);
            if (wm.Kind == WatermarkKind.TwoArea)
            {
                this.SaveWatermarkArea(wm, this.watermark2);
            }
        }

        /// <summary>
        /// The corner is chosen from the box's center. In the right or bottom half, x or y becomes
        /// the panel width or height minus Left or Top. Example: on a 640x360 panel, a 60x40 box at
        /// (560,300) has its center at (590,320), which gives RightBottom with x 80 and y 60; with
        /// ratio 2, the stored area is (160,120,120,80).
        /// </summary>
        void SaveWatermarkArea(RemoveWatermark removeWatermark, CropBoxControl watermark)
        {
            int x = watermark.Left;
            int y = watermark.Top;
            int width = watermark.Width;
            int height = watermark.Height;
            WatermarkPosition position = WatermarkPosition.LeftTop;
            Point point = new Point(x + width / 2, y + height / 2);
            if (point.X >= imgScreenshot.Width / 2)
            {
                x = imgScreenshot.Width - x;
            }
            if (point.Y >= imgScreenshot.Height / 2)
            {
                y = imgScreenshot.Height - y;
            }
            if (point.X >= imgScreenshot.Width / 2)
            {
                position = point.Y <= imgScreenshot.Height / 2 ? WatermarkPosition.RightTop : WatermarkPosition.RightBottom;
            }
            if (point.X < imgScreenshot.Width / 2 && point.Y > imgScreenshot.Height / 2)
            {
                position = WatermarkPosition.LeftBottom;
            }
            if (watermark == watermark1)
            {
                removeWatermark.Position1 = position;
                removeWatermark.Area1 = new Rectangle(ToVideoSize(x), ToVideoSize(y), ToVideoSize(width), ToVideoSize(height));
            }
            else
            {
                removeWatermark.Position2 = position;
                removeWatermark.Area2 = new Rectangle(ToVideoSize(x), ToVideoSize(y), ToVideoSize(width), ToVideoSize(height));
            }
        }

        /// <summary>
        /// Rounds up, e.g. 75 × 2.006 = 150.45 becomes 151.
        /// </summary>
        int ToVideoSize(int value)
        {
            return (int)Math.Ceiling(value * ratio);
        }

        void InitWatermarkLoc()
        {
            RemoveWatermark wm = AppSettings.GetRemoveWatermark();
            this.PlaceWatermark(wm, wm.Area1, this.watermark1);
            if (this.watermark2.Visible)
            {
                this.PlaceWatermark(wm, wm.Area2, this.watermark2);
            }
        }

        /// <summary>
        /// The inverse of SaveWatermarkArea: it divides by ratio (truncating), measures back from
        /// the stored corner, and caps the size at the panel size. After that, the box is clamped
        /// inside the panel.
        /// </summary>
        void PlaceWatermark(RemoveWatermark removeWatermark, Rectangle area, CropBoxControl label)
        {
            var position = label == this.watermark1 ? removeWatermark.Position1 : removeWatermark.Position2;
            int x = (int)(area.X / this.ratio);
            int y = (int)(area.Y / this.ratio);
            int width = Math.Min((int)(area.Width / ratio), this.imgScreenshot.Width);
            int height = Math.Min((int)(area.Height / ratio), imgScreenshot.Height);
            if (position == WatermarkPosition.RightTop || position == WatermarkPosition.RightBottom)
            {
                x = this.imgScreenshot.Width - x;
            }
            if (position == WatermarkPosition.LeftBottom || position == WatermarkPosition.RightBottom)
            {
                y = this.imgScreenshot.Height - y;
            }
            // A box with no stored area yet keeps its own place and size, so there is one to drag.
            if (!area.IsEmpty)
            {
                label.SetBounds(x, y, width, height);
            }
            if (label.Left < 0)
            {
                label.Left = 0;
            }
            if (label.Left > imgScreenshot.Width - label.Width)
            {
                label.Left = imgScreenshot.Width - label.Width;
            }
            if (label.Top < 0)
            {
                label.Top = 0;
            }
            // Bottom equals Height here because the panel sits at y 0.
            if (label.Top > imgScreenshot.Bottom - label.Height)
            {
                label.Top = imgScreenshot.Bottom - label.Height;
            }
        }

        /// <summary>
        /// For TwoArea, the second box gets its own line.
        /// </summary>
        void UpdateWatermarkInfo()
        {
            lblWMInfo.Text = GetWatermarkInfo(watermark1);
            if (kind == WatermarkKind.TwoArea)
            {
                lblWMInfo.Text = lblWMInfo.Text + "\r\n" + GetWatermarkInfo(watermark2);
            }
        }

        /// <summary>
        /// Uses the same quadrant and corner-offset rules as SaveWatermarkArea, so the label shows
        /// the values Apply would save. The positionNames lookup relies on WatermarkPosition values
        /// 0 to 3 being in the order LT, RT, LB, RB.
        /// </summary>
        string GetWatermarkInfo(CropBoxControl watermark)
        {
            string[] positionNames;
            int x, y, width, height;
            positionNames = new string[]
            {
                "LT",
                "RT",
                "LB",
                "RB"
            };
            x = watermark.Left;
            y = watermark.Top;
            width = watermark.Width;
            height = watermark.Height;
            Point point = new Point(x + width / 2, y + height / 2);
            var position = WatermarkPosition.LeftTop;
            if (point.X >= imgScreenshot.Width / 2)
            {
                position = point.Y <= imgScreenshot.Height / 2 ? WatermarkPosition.RightTop : WatermarkPosition.RightBottom;
            }
            if (point.X < imgScreenshot.Width / 2 && point.Y > imgScreenshot.Height / 2)
            {
                position = WatermarkPosition.LeftBottom;
            }
            if (point.X >= imgScreenshot.Width / 2)
            {
                x = imgScreenshot.Width - x;
            }
            if (point.Y >= imgScreenshot.Height / 2)
            {
                y = imgScreenshot.Height - y;
            }
            string text = (kind == WatermarkKind.OneArea) ? "水印" : ((watermark == watermark1) ? "水印1" : "水印2");
            return string.Format("{0}：W: {1}, H: {2}, X: {3}, Y: {4}, POS: {5}", new object[]
            {
                text,
                ToVideoSize(width),
                ToVideoSize(height),
                ToVideoSize(x),
                ToVideoSize(y),
                positionNames[(int)position]
            });
        }

        /// <summary>
        /// Draws half-transparent dashed midlines marking the quadrant borders that decide each
        /// box's corner.
        /// </summary>
        private void imgScreenshot_Paint(object sender, PaintEventArgs e)
        {
            if (imgScreenshot.Image == null)
            {
                return;
            }
            Graphics graphics = e.Graphics;
            int width = imgScreenshot.Width, height = imgScreenshot.Height;
            Pen pen = new Pen(new SolidBrush(Color.FromArgb(127, Color.LightSkyBlue)));
            pen.DashStyle = DashStyle.Dash;
            pen.DashPattern = new float[] { 4, 4 };
            graphics.DrawLine(pen, 0, height / 2, width, height / 2);
            graphics.DrawLine(pen, width / 2, 0, width / 2, height);
        }

        /// <summary>
        /// Only digits and backspace (character 8) can be typed.
        /// </summary>
        private void cbPosition_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unparsable text counts as second 1. A second past the end is clamped to duration minus
        /// 1, e.g. 25 on a 10-second video becomes 9. Setting Text re-enters this handler with 9;
        /// the outer call's capture then matches lastCapturePosition and is skipped.
        /// </summary>
        private void cbPosition_Changed(object sender, EventArgs e)
        {
            if (this.mediaFile == null)
            {
                return;
            }
            int pos = NumberParser.ParseInt(this.cbPosition.Text, 1);
            int duration = (int)MediaFileHelper.ParseIsoDuration(this.mediaFile.GetDuration());
            if (pos > duration - 1)
            {
                pos = duration - 1;
                this.cbPosition.Text = pos.ToString();
            }
            this.CaptureScreenshot(pos);
        }

        private void cbPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is the second, because the list holds 0 to 9 in order.
            this.CaptureScreenshot(this.cbPosition.SelectedIndex);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            this.SaveWatermarkAreas();
            // Setting DialogResult closes the modal dialog, so ShowSelectDialog returns true.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles Move and Resize of both boxes.
        /// </summary>
        private void watermark1_Resize(object sender, EventArgs e)
        {
            this.UpdateWatermarkInfo();
        }
    }
}
