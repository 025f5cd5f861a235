using System.Windows;

namespace 视频批量修改MD5
{
    public partial class App : System.Windows.Application
    {
    }
}
