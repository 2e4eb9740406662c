using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowUpdate.xaml 的交互逻辑
    /// </summary>
    public partial class WindowUpdate : MetroWindow
    {
        public WindowUpdate()
        {
            InitializeComponent();
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps this instance reusable, since a closed WPF window cannot
            // be shown again.
            this.Hide(); e.Cancel = true;
        }
    }
}
