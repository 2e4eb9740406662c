/*
 * Backs a dialog whose confirm button closes it and whose hyperlink opens an error-code help page
 * by launching IEXPLORE.EXE through the shell, with the page URL passed as the argument.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using ZenraRo.Utilities;

namespace ZenraRo.Views.Window
{
    /// <summary>
    /// CreateDbErrorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CreateDbErrorWindow
    {
        public CreateDbErrorWindow()
        {
            InitializeComponent();
        }

        private void btn_Confirm_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            string url = @"https://docs.example/about/error_code.html";
            url = url.Replace("{language}", FormHelper.Language == LaunguageTypes.SimpleChinese ? "zh-cn" : "en-us");
            // Any exception from starting the browser is caught and discarded, so a failed launch
            // leaves the dialog open with no visible response.
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(@"IEXPLORE.EXE", url);
                info.UseShellExecute = true;
                info.CreateNoWindow = FormHelper.Language == LaunguageTypes.SimpleChinese;
                Process p = Process.Start(info);
            }
            catch { }
        }
    }
}
