using System;
using System.Windows;

namespace ZenraRo.Views.Window
{
    public partial class MainWindow
    {
        /// <summary>The tray menu's exit: removes the tray icon and ends the tool.</summary>
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            myNotifyIcon.Dispose();
            Environment.Exit(0);
        }
    }
}
