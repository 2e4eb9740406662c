using MahApps.Metro.Controls;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZenraRo.Core.Helper;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// WindowAbout.xaml 的交互逻辑
    /// </summary>
    public partial class WindowAbout : MetroWindow
    {
        private static WindowUpdate WinUpdate;
        public WindowAbout()
        {
            InitializeComponent();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            tbRALMEVELVersionType.SetValue(TextBlock.TextProperty, String.Concat(PublicClass.SystemName, " ", PublicClass.RALMEVELEdition, " "));
            tbRALMEVELVersion.SetValue(TextBlock.TextProperty, String.Concat(" V", PublicClass.SerVer, " ", PublicClass.SerEdition, " "));
        }
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var pro = new Process();
            pro.StartInfo.FileName = "https://github.com/example-author";
            // With shell execute on by default, the URL opens in the user's default browser.
            pro.Start();
        }
        private void BtnUserAgreements_Click(object sender, RoutedEventArgs e)
        {
            using (var pro = new Process())
            {
                // The licence document is opened by the shell with the program registered for .htm
                // files. Disposing only releases the process handle and leaves the document open.
                pro.StartInfo.FileName = String.Concat(PublicClass.RunAddress, @"\GNU通用公共许可证 v3.0.htm");
                pro.Start();
            }
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Hide instead of close so this same window can be shown again.
            this.Hide(); e.Cancel = true;
        }
    }
}
