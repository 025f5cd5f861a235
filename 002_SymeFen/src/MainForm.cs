using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// 主窗口：待处理的文件列表
/// </summary>
public class MainForm : Form
{
    private IContainer components;
    private ToolStrip toolStrip;
    private ToolStripButton btnAddFiles;
    private ToolStripButton btnAddFolder;
    private ToolStripButton btnRemove;
    private ToolStripButton btnClear;
    private ReorderableListView lvFiles;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel lblCount;

    public MainForm()
    {
        InitializeComponent();
        AppHost.SetMainForm(this);
    }

    #region 文件列表
    /// <summary>
    /// 加入文件，outputPath 为其输出子目录
    /// </summary>
    public void AddFiles(string[] files, string outputPath = "")
    {
        foreach (string file in files)
        {
            // 不存在的路径不加入
            if (!File.Exists(file))
            {
                continue;
            }
            EntryItem item = new EntryItem(new MediaFile(file, OnMediaUpdated, outputPath));
            item.ItemChanged = OnItemChanged;
            lvFiles.AddItem(item);
        }
        lvFiles.RenumberItems();
    }

    /// <summary>
    /// 加入目录中的视频，目录名为输出子目录；“目录模式支持子级”时包括子目录
    /// </summary>
    public void AddFolder(string folder)
    {
        SearchOption option = AppSettings.GetLoadSubFolder() ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        List<string> videoExtensions = new List<string>(AppSettings.VideoExtensions.Split(';'));
        List<string> files = new List<string>();
        foreach (string file in MediaFileHelper.GetFilesSafe(folder, "*.*", option))
        {
            if (videoExtensions.Contains("*" + Path.GetExtension(file).ToLower()))
            {
                files.Add(file);
            }
        }
        files.Sort();
        TaskLoader loader = TaskLoader.AttachTo(lvFiles);
        AddFiles(files.ToArray(), Path.GetFileName(folder.TrimEnd('\\', '/')));
        loader.Detach();
    }

    /// <summary>
    /// 移除列表项，“移除任务弹出确认提示”时先询问
    /// </summary>
    public void RemoveItems(EntryItem[] items)
    {
        if (items.Length == 0)
        {
            return;
        }
        if (AppSettings.GetShowRemoveTip() && MessageHelper.ShowMessage(this, string.Format("确定要移除这{0}个任务吗？", items.Length), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
            return;
        }
        foreach (EntryItem item in items)
        {
            lvFiles.RemoveItem(item);
        }
        lvFiles.RenumberItems();
    }

    public EntryItem[] GetItems()
    {
        EntryItem[] items = new EntryItem[lvFiles.Items.Count];
        lvFiles.Items.CopyTo(items, 0);
        return items;
    }

    /// <summary>
    /// 列表项数（输出文件名编号的位数按它补零）
    /// </summary>
    public int method_1()
    {
        return lvFiles.Items.Count;
    }

    /// <summary>
    /// 源文件被删除后刷新列表
    /// </summary>
    public void method_3()
    {
        BeginInvoke(new MethodInvoker(lvFiles.Invalidate));
    }

    /// <summary>
    /// 媒体信息读取完成（在后台线程上调用）
    /// </summary>
    private void OnMediaUpdated()
    {
        if (IsHandleCreated && !IsDisposed)
        {
            BeginInvoke(new MethodInvoker(lvFiles.RefreshItems));
        }
    }

    private void OnItemChanged(EntryItem item, TaskState state)
    {
        lblCount.Text = string.Format("共{0}个文件", lvFiles.Items.Count);
    }

    private void btnAddFiles_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Filter = string.Format("视频文件|{0}|全部文件|*.*", AppSettings.VideoExtensions);
            dialog.Multiselect = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                AddFiles(dialog.FileNames);
            }
        }
    }

    private void btnAddFolder_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.Description = "选择视频所在的文件夹";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                AddFolder(dialog.SelectedPath);
            }
        }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        EntryItem[] items = new EntryItem[lvFiles.SelectedItems.Count];
        lvFiles.SelectedItems.CopyTo(items, 0);
        RemoveItems(items);
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
        RemoveItems(GetItems());
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        toolStrip = new ToolStrip();
        btnAddFiles = new ToolStripButton();
        btnAddFolder = new ToolStripButton();
        btnRemove = new ToolStripButton();
        btnClear = new ToolStripButton();
        lvFiles = new ReorderableListView();
        statusStrip = new StatusStrip();
        lblCount = new ToolStripStatusLabel();
        toolStrip.SuspendLayout();
        statusStrip.SuspendLayout();
        SuspendLayout();
        toolStrip.Items.AddRange(new ToolStripItem[] { btnAddFiles, btnAddFolder, btnRemove, btnClear });
        toolStrip.Name = "toolStrip";
        btnAddFiles.Name = "btnAddFiles";
        btnAddFiles.Text = "添加文件";
        btnAddFiles.Click += new EventHandler(btnAddFiles_Click);
        btnAddFolder.Name = "btnAddFolder";
        btnAddFolder.Text = "添加目录";
        btnAddFolder.Click += new EventHandler(btnAddFolder_Click);
        btnRemove.Name = "btnRemove";
        btnRemove.Text = "移除";
        btnRemove.Click += new EventHandler(btnRemove_Click);
        btnClear.Name = "btnClear";
        btnClear.Text = "清空";
        btnClear.Click += new EventHandler(btnClear_Click);
        lvFiles.CheckBoxes = true;
        lvFiles.Columns.Add("序号", 50);
        lvFiles.Columns.Add("文件名", 260);
        lvFiles.Columns.Add("时长", 100);
        lvFiles.Columns.Add("状态", 120);
        lvFiles.Columns.Add("分辨率", 90);
        lvFiles.Dock = DockStyle.Fill;
        lvFiles.FullRowSelect = true;
        lvFiles.HideSelection = false;
        lvFiles.Name = "lvFiles";
        lvFiles.OwnerDraw = true;
        lvFiles.ReorderEnabled = true;
        lvFiles.View = View.Details;
        statusStrip.Items.AddRange(new ToolStripItem[] { lblCount });
        statusStrip.Name = "statusStrip";
        lblCount.Name = "lblCount";
        lblCount.Text = "共0个文件";
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(1000, 600);
        Controls.Add(lvFiles);
        Controls.Add(toolStrip);
        Controls.Add(statusStrip);
        Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
        Name = "MainForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "视频批量处理";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
