/*
 * Holds one file row of the list. Setting OldMD5 or NewMD5 raises PropertyChanged with that
 * property's name, so a bound grid redraws the cell. ID and FileName raise no event, so changes to
 * them after binding are not shown.
 */
using System.ComponentModel;

namespace 视频批量修改MD5
{
    /// <summary>
    /// 列表中的一个文件。OldMD5 与 NewMD5 由工作线程设置，改动时通知表格刷新。
    /// </summary>
    public class DataClass : INotifyPropertyChanged
    {
        private string oldMD5;
        private string newMD5;

        public event PropertyChangedEventHandler PropertyChanged;

        public int ID { get; set; }

        public string FileName { get; set; }

        public string OldMD5
        {
            get { return oldMD5; }
            set { oldMD5 = value; OnPropertyChanged("OldMD5"); }
        }

        public string NewMD5
        {
            get { return newMD5; }
            set { newMD5 = value; OnPropertyChanged("NewMD5"); }
        }

        private void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
