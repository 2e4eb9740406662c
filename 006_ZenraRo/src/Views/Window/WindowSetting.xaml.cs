using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WindowSetting : MetroWindow
    {
        public WindowSetting()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates cbOptLanguages; the id is used as an
            // item index.
            cbOptLanguages.SelectedIndex = App.GetLanuageId();
        }
    }
}
