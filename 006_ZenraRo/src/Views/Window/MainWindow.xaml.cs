/*
 * Hosts the application's main window: a Frame whose page is switched through navigation delegates
 * registered on WindowHelper, plus a tray icon. Closing either hides the window to the tray or
 * ends the process, depending on PublicClass.WindowMinimizing. The tray double-click and
 * OpenPanel_Click handlers bring the window back. IsWindowMinimizingInfo keeps the hide-to-tray
 * balloon to the first hide of a run.
 */
namespace ZenraRo.Views.Window
{
	using MahApps.Metro.Controls;
	using System;
	using System.ComponentModel;
	using System.Windows;
	using ZenraRo.Command;
	using ZenraRo.Core.Helper;

	public partial class MainWindow : MetroWindow
	{
		/// <summary>
		/// Starts true and is cleared after the first hide-to-tray balloon, so that tip appears
		/// only once.
		/// </summary>
		private bool IsWindowMinimizingInfo;

		public MainWindow()
		{
			IsWindowMinimizingInfo = true;
			InitializeComponent();
			// Registered after InitializeComponent so that Frame exists; each delegate navigates
			// Frame to the page that PublicClass.CreateInstance returns for its type.
			WindowHelper.ShowPageAddAccountSet = delegate ()
			{
				bool x = Frame.Navigate(PublicClass.CreateInstance<ZenraRo.Views.Panel.PageAddAccountSet>());
			};
			WindowHelper.ShowPageAccountSetManagement = delegate ()
			{
				bool x = Frame.Navigate(PublicClass.CreateInstance<ZenraRo.Views.Panel.PageAccountAppliction>());
			};
			WindowHelper.ShowPageVirtualDirectoryManagement = delegate ()
			{
				bool x = Frame.Navigate(PublicClass.CreateInstance<ZenraRo.Views.Panel.PageVirtualDirectoryManagement>());
			};
			WindowHelper.ShowPageAddVirtualDirectory = delegate ()
			{
				bool x = Frame.Navigate(PublicClass.CreateInstance<ZenraRo.Views.Panel.PageAddVirtualDirectory>());
			};
			WindowHelper.ShowPageDBConfig = delegate ()
			{
				bool x = Frame.Navigate(PublicClass.CreateInstance<ZenraRo.Views.Panel.PageDBConfig>());
			};
		}

		private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
		{
			myNotifyIcon.ShowBalloonTip(PublicClass.SystemName, "系统最小化以后，保护程序仍保持启动状态， 不会被关闭。", Hardcodet.Wpf.TaskbarNotification.BalloonIcon.Info);
			// When set, the window starts hidden and off the taskbar, so only the tray icon can
			// reach it.
			if (PublicClass.RunMinimizeForm)
			{
				Visibility = Visibility.Hidden;
				ShowInTaskbar = false;
			}
		}

		private void MetroWindow_StateChanged(object sender, EventArgs e)
		{
		}

		private void OpenPanel_Click(object sender, EventArgs e)
		{
			ShowInTaskbar = true;
			if (Visibility != Visibility.Visible)
			{
				Visibility = Visibility.Visible;
			}
			// Queued at SystemIdle priority, so restore and activation run after pending
			// higher-priority dispatcher work.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
			{
				WindowState = WindowState.Normal;
				bool s = Activate();
			}));
		}

		private void MetroWindow_Closing(object sender, CancelEventArgs e)
		{
			if (PublicClass.WindowMinimizing)
			{
				// Cancelling keeps the window alive; it is only hidden.
				e.Cancel = true;
				Visibility = Visibility.Hidden;
				ShowInTaskbar = false;
				if (IsWindowMinimizingInfo)
				{
					myNotifyIcon.ShowBalloonTip("WLT服务监控", "系统已经隐藏至系统托盘，要想重新打开，请双击系统托盘图标或在托盘图标菜单上单击打开", Hardcodet.Wpf.TaskbarNotification.BalloonIcon.Info);
					IsWindowMinimizingInfo = false;
				}
			}
			else
			{
				// Ends the whole process with exit code 0 instead of just closing this window.
				Environment.Exit(0);
			}
		}

		private void MyNotifyIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e)
		{
			// Unlike OpenPanel_Click, this leaves ShowInTaskbar as it is.
			if (Visibility != Visibility.Visible)
			{
				Visibility = Visibility.Visible;
			}
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
			{
				WindowState = WindowState.Normal;
				bool s = Activate();
			}));
		}
	}
}
