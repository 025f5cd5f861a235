/*
 * A WPF window that batch-alters video files so their MD5 hashes change, showing old and new
 * hashes in a grid. The file picker fills DcList, skipping repeated paths, and FileCount records
 * the list size for the progress bar. The start button runs StartChangeMD5 on a background thread.
 * For each file it hashes the file, appends a line to it and hashes it again. Worker-side UI
 * access goes through Dispatcher.Invoke, and the worker is aborted once the progress bar reaches
 * FileCount or when the stop button is pressed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace 视频批量修改MD5
{
    public partial class MainWindow : System.Windows.Window
    {
        #region 属性

        private List<DataClass> DcList = new List<DataClass>();
        private Thread thread;
        /// <summary>
        /// Read from the worker thread, so the checkbox is read on the UI thread through
        /// Dispatcher.Invoke; an unchecked or indeterminate box counts as false.
        /// </summary>
        private bool IsFastModle
        {
            get
            {
                bool ret = false;
                Dispatcher.Invoke(new Action(delegate
                {
                    if (FastModle.IsChecked == true)
                    {
                        ret = true;
                    }
                }), null);
                return ret;
            }
        }

        /// <summary>
        /// Set only when files are loaded; it is both the progress bar maximum and the value that
        /// marks the run as finished.
        /// </summary>
        private int FileCount { get; set; }

        #endregion

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Filter = "全部视频文件|*.avi;*.mkv;*.rmvb;*.mp4;*.wmv;*.mov;*.m4v;*.rm;*.flash;*.3gp" +
                         "|AVI|*.avi" + "|MKV|*.mkv" + "|RMVB|*.rmvb" + "|MP4|*.mp4" + "|WMV|*.wmv" + "|MOV|*.mov" + "|M4V|*.m4v" + "|RM|*.rm" + "|FLASH|*.flash" + "|3GP|*.3gp" + "|全部文件|*.*",
                Multiselect = true,
                Title = "可批量选择"
            };

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                // Answering Yes discards the old entries, and the new selection then starts a
                // fresh list; answering No appends to the existing one.
                if (DcList.Count > 0)
                {
                    if (MessageBox.Show("列表中存在文件，您要清空原来的文件么？", "请选择", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        DcList = null;
                        _DataGrid.ItemsSource = null;
                    }
                }

                if (DcList != null)
                {
                    // Copying into a new list gives the grid a different collection reference when
                    // ItemsSource is reassigned below.
                    DcList = new List<DataClass>(DcList);
                }
                string[] FilesList = dlg.FileNames;
                if (FilesList.Count() > 0)
                {
                    // IDs restart at 0 for each dialog batch and also count skipped duplicates, so
                    // an appended batch can reuse IDs already in the list.
                    int iCounte = 0;
                    int iRepe = 0;
                    foreach (string item in FilesList)
                    {
                        DataClass dd = new DataClass
                        {
                            ID = iCounte,
                            FileName = item,
                            OldMD5 = string.Empty,
                            NewMD5 = string.Empty
                        };
                        if (DcList == null)
                        {
                            DcList = new List<DataClass>();
                        }
                        bool Flag = false;
                        // Duplicate check is an exact, case-sensitive path comparison against
                        // everything already in the list, including files added earlier in this
                        // same loop.
                        foreach (var dc in DcList)
                        {
                            if (dc.FileName == item)
                            {
                                Flag = true;
                                iRepe++;
                            }
                        }
                        if (!Flag)
                        {
                            DcList.Add(dd);
                        }
                        iCounte++;
                    }
                    LogBox.Clear();
                    if (iRepe > 0)
                    {
                        AddLog("本次共过滤了 " + iRepe.ToString() + " 个重复文件！");
                    }
                    // FileCount counts the whole list, so with appended batches it includes
                    // earlier files.
                    FileCount = DcList.Count();
                    _DataGrid.ItemsSource = null;
                    _DataGrid.ItemsSource = DcList;
                    AddLog("本次共载入了 " + (FileCount - iRepe).ToString() + " 个文件！");
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            LogBox.Clear();
            if (DcList.Count == 0)
            {
                AddLog("请先载入文件！");
            }
            else
            {
                ProgressBar.Maximum = FileCount;
                ProgressBar.Value = 0;
                // Work runs off the UI thread so hashing large videos does not freeze the window;
                // as a background thread it will not keep the process alive on exit.
                thread = new Thread(() => { StartChangeMD5(); });
                thread.IsBackground = true;
                thread.Start();
                AddLog("线程已启动...");
            }
        }

        private void StartChangeMD5()
        {
            int iCounte = 0;
            foreach (var item in DcList)
            {
                AddLog("正在处理第" + (iCounte + 1).ToString() + "个文件...");

                // Placeholder text is shown while the hash runs and is then replaced by the
                // result, a skip marker in fast mode, or an empty string on failure.
                item.OldMD5 = "计算中...";
                //计算原先的MD5
                item.OldMD5 = GetMD5(item.FileName);

                //修改文件
                ChangeMD5(item.FileName);

                //计算新的MD5
                item.NewMD5 = "计算新MD5中...";
                item.NewMD5 = GetMD5(item.FileName);

                InvokeProgressBar();
                iCounte++;
            }
        }

        /// <summary>
        /// Returns lowercase hex, two characters per byte, so a 16-byte MD5 becomes 32 characters.
        /// </summary>
        private string GetMD5(string FileName)
        {
            if (IsFastModle)
            {
                return "跳过效验";
            }
            else
            {
                StringBuilder strHash = new StringBuilder();
                try
                {
                    //计算文件的MD5值 
                    using (FileStream file = new FileStream(FileName, FileMode.Open))
                    {
                       
                        MD5 md5 = new MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(file);
                        for (int i = 0; i < retVal.Length; i++)
                        {
                            strHash.Append(retVal[i].ToString("x2"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddLog("获取文件MD5失败," + ex.Message + "\r\n" + FileName + "\r\n");
                    return string.Empty;
                }
                return strHash.ToString();
            }
        }

        /// <summary>
        /// Appending the text "0" plus a line terminator changes the file's bytes and therefore its
        /// MD5. Each run appends again, so the file grows a little every time.
        /// </summary>
        private void ChangeMD5(string FileName)
        {
            try
            {
                File.AppendAllLines(FileName, new string[] { "0" });
            }
            catch (Exception ex)
            {
                AddLog("修改文件失败," + ex.Message + "\r\n" + FileName + "\r\n");
            }
        }

        /// <summary>
        /// Runs on the UI thread. When the count reaches FileCount, for example 5 of 5, it logs
        /// completion and aborts the worker thread.
        /// </summary>
        private void InvokeProgressBar()
        {
            Dispatcher.Invoke(new Action(delegate
            {
                ProgressBar.Value++;
                if (ProgressBar.Value == FileCount)
                {
                    AddLog("全部文件修改完成！");
                    AddLog("线程已退出...");
                    thread.Abort();
                }
            }), null);
        }

        private void AddLog(string log)
        {
            // Marshals to the UI thread, so it can be called from both the click handlers and the
            // worker.
            LogBox.Dispatcher.Invoke(new Action(delegate
            {
                LogBox.AppendText(log + "\r\n");
                LogBox.ScrollToEnd();
            }), null);
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Stop is only possible while the worker is alive; otherwise the log is cleared and a
            // not-started message is shown.
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
            else
            {
                LogBox.Clear();
                AddLog("尚未工作！");
            }
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (DcList.Count > 0)
            {
                if (MessageBox.Show("是否确认清空所有？", "注意", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // Clearing needs OK confirmation and does nothing when the list is already
                    // empty.
                    DcList = new List<DataClass>();
                    _DataGrid.ItemsSource = null;
                }
            }
        }
    }
}
