using System;
using System.Windows;
using ZenraRo.Command;

namespace ZenraRo.Views.Window
{
    public partial class MainWindow
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            DatabaseConfig.Click += (s, a) => WindowHelper.ShowPageDBConfig();
            btnSetting.Click += (s, a) => new WindowSetting { Owner = this }.ShowDialog();
            About.Click += (s, a) => new WindowAbout { Owner = this }.Show();
        }

        /// <summary>The tool opens on the account-set list.</summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            WindowHelper.ShowPageAccountSetManagement();
        }

        /// <summary>The tray menu's exit: removes the tray icon and ends the tool.</summary>
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            myNotifyIcon.Dispose();
            Environment.Exit(0);
        }
    }
}
