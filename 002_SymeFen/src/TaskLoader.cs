/*
 * Loading indicator made of a status label and a progress bar, which AttachTo places over another
 * control and Detach removes again. Setting StatusText or ProgressValue repaints that child at
 * once through Update, so changes show even while the UI thread is busy and not handling paint
 * messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class TaskLoader : UserControl
{
    private IContainer components;
    private Label lblLoading;
    private ProgressBar progress;

    public TaskLoader()
    {
        this.InitializeComponent();
        this.progress.Value = 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.lblLoading = new Label();
        this.progress = new ProgressBar();
        base.SuspendLayout();
        this.lblLoading.AutoSize = true;
        this.lblLoading.Location = new Point(3, 0);
        this.lblLoading.Name = "lblLoading";
        this.lblLoading.Size = new Size(0x37, 14);
        this.lblLoading.TabIndex = 0;
        this.lblLoading.Text = "加载中...";
        this.progress.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        this.progress.Location = new Point(3, 0x13);
        this.progress.Name = "progress";
        this.progress.Size = new Size(0x182, 10);
        this.progress.TabIndex = 8;
        base.AutoScaleMode = AutoScaleMode.Inherit;
        base.Controls.Add(this.progress);
        base.Controls.Add(this.lblLoading);
        base.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
        this.ForeColor = Color.FromArgb(0x33, 0x33, 0x33);
        base.Name = "TaskLoader";
        base.Size = new Size(0x188, 0x20);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // DPI scaling is applied only at run time, not in the designer.
        if (!base.DesignMode)
        {
            DpiHelper.ScaleControl(this);
        }
        this.lblLoading.BackColor = Color.Transparent;
    }

    public string StatusText
    {
        get
        {
            return this.lblLoading.Text;
        }
        set
        {
            this.lblLoading.Text = value;
            this.lblLoading.Update();
        }
    }

    public int ProgressValue
    {
        get
        {
            return this.progress.Value;
        }
        set
        {
            this.progress.Value = value;
            this.progress.Update();
        }
    }

    public int ProgressMaximum
    {
        get
        {
            return this.progress.Maximum;
        }
        set
        {
            this.progress.Maximum = value;
        }
    }

    public static TaskLoader AttachTo(Control control)
    {
        TaskLoader loader = new TaskLoader();
        loader.Visible = false;
        // The loader becomes a sibling of the control, so the control must have a parent;
        // BringToFront keeps the loader above it.
        control.Parent.Controls.Add(loader);
        loader.Anchor = AnchorStyles.None;
        // Centred horizontally and placed one loader height above the vertical centre: a control
        // at (100, 50) sized 600×400 with a 392×32 loader gives (204, 202).
        loader.Location = new Point((control.Left + ((control.Width - loader.Width) / 2)), ((control.Top + ((control.Height - loader.Height) / 2)) - loader.Height));
        loader.BringToFront();
        loader.Visible = true;
        return loader;
    }

    public void Detach()
    {
        this.Visible = false;
        try
        {
            // Any failure to remove, such as having no parent, is ignored.
            this.Parent.Controls.Remove(this);
        }
        catch
        {
        }
    }
}
