/*
 * Saves an account set from a WPF page. The save runs on a background worker through the window
 * helper, and its returned status string decides what happens on completion. Only the success
 * status writes the record through the SetIntercalate object, inserting or updating according to
 * the type argument, and then navigates back to the account application page. Other statuses
 * become a prompt, some rewritten to include PublicClass.SystemName. The constructor sets the
 * layout once from the IIS support flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZenraRo.Core.Helper;
using System.ComponentModel;
using Microsoft.Win32;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// PageAddAccountSet.xaml 的交互逻辑
    /// </summary>
    public partial class PageAddAccountSet : Page
    {
        /// <summary>
        /// Used only after a successful save, to insert or update the account set record.
        /// </summary>
        WELRENIX.SetIntercalate DAL = new WELRENIX.SetIntercalate();
        /// <summary>
        /// Performs the actual save, and its string result selects the completion branch.
        /// </summary>
        Command.WindowHelper Helper = new Command.WindowHelper();
        String AccountSetName = string.Empty;
        string SelectedAccountSet = String.Empty;

        /// <summary>
        /// A new worker replaces this on every DoWork call.
        /// </summary>
        private BackgroundWorker bgMeet;

        public PageAddAccountSet()
        {
            InitializeComponent();
            IsIISsupported();
        }

        /// <summary>
        /// Only the exact string "1" counts as supported. It makes the row 760 high and shows the
        /// virtual directory options; otherwise the row is 772 high and the options collapse.
        /// </summary>
        public void IsIISsupported()
        {
            if (PublicClass.IsIISsupported == "1")
            {
                RowDef.Height = new GridLength(760);
                SPOptVirtualDirectory.Visibility = Visibility.Visible;
            }
            else
            {
                RowDef.Height = new GridLength(772);
                SPOptVirtualDirectory.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The parameters are not passed to SaveAccountSet. They are only written through DAL after
        /// the save reports success.
        /// </summary>
        public void DoWork(string type, string ZTCode, string ZTName, string EditionTypeVlues, string EditionName, string ShowEditionName, string dbs, string VirtualName)
        {
            bgMeet = new BackgroundWorker();
            // Both handlers capture this local, so the worker's result reaches the completion
            // handler without using the event's Result property.
            string ReturnValues = string.Empty;


            bgMeet.WorkerSupportsCancellation = (false);
            bgMeet.DoWork += new DoWorkEventHandler(delegate(object s, DoWorkEventArgs es)
            {
                // The work handler runs off the UI thread, so the busy indicator is set through
                // the Dispatcher.
                this.Dispatcher.BeginInvoke(new Action(delegate
                {
                    this._busyIndicator.IsBusy = true;
                }));

                ReturnValues = this.Helper.SaveAccountSet();
            });
            bgMeet.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object s, RunWorkerCompletedEventArgs es)
            {
                this.Dispatcher.BeginInvoke(new Action(delegate
                {
                    this._busyIndicator.IsBusy = false;
                }));

                string message = string.Empty;
                // An exception from SaveAccountSet lands here. Its message is shown and no record
                // is written.
                if (es.Error != null)
                {
                    MessageBox.Show(es.Error.Message, "温馨提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                switch (ReturnValues)
                {
                    case "添加账套设置成功！":
                        {
                            Boolean rs = false;
                            // Any type other than this exact string takes the update path.
                            if (type.Equals("添加账套设置"))
                            {
                                rs = this.DAL.InsertSetIntercalate(ZTCode, ZTName, EditionTypeVlues, EditionName, ShowEditionName, dbs, VirtualName);
                            }
                            else
                            {
                                rs = this.DAL.UpdateSetIntercalate(ZTCode, ZTName, EditionTypeVlues, EditionName, ShowEditionName, dbs, VirtualName);
                            }



                            // If DAL returns false, the page stays where it is and the failure
                            // message is shown.
                            if (rs)
                            {
                                Boolean Rest = this.NavigationService.Navigate(new Uri("/Views/Panel/PageAccountAppliction.xaml", UriKind.Relative));
                                message = "添加账套设置成功！";
                            }
                            else
                            {
                                message = "添加账套设置失败！";
                            }
                            break;
                        }
                    case "添加账套设置失败！":
                        // The installer could not create the account set's database: the error window tells so.
                        new Views.Window.CreateDbErrorWindow { Owner = System.Windows.Window.GetWindow(this) }.ShowDialog();
                        return;
                    case "请确保域名和账套名称个数一致！":
                        message = string.Format("请确保{0}账套服务器域名和账套名称个数一致！", PublicClass.SystemName);
                        break;
                    case "请确保域名和数据库个数一致！":
                        message = string.Format("请确保{0}账套服务器域名和账套名称个数一致！", PublicClass.SystemName);
                        break;
                    case "请确保域名和版本个数一致！":
                        message = string.Format("请确保{0}账套服务器域名和账套名称个数一致！", PublicClass.SystemName);
                        break;
                    case "请确保域名和优化虚拟目录个数一致！":
                        message = string.Format("请确保{0}账套服务器域名和账套名称个数一致！", PublicClass.SystemName);
                        break;
                    // Matches the same status when it arrives with a trailing CRLF, which the
                    // previous case does not match.
                    case "请确保域名和优化虚拟目录个数一致！\r\n":
                        message = string.Format("请确保{0}账套服务器域名和账套名称个数一致！", PublicClass.SystemName);
                        break;
                    case "底层已经编译！":
                        message = string.Format("{0}账套服务器已经编译！", PublicClass.SystemName);
                        break;
                    // Statuses not listed above are shown as they are.
                    default:
                        message = ReturnValues;
                        break;
                }
                // Reached by every branch that breaks out of the switch, including success after
                // navigation has been requested.
                MessageBoxResult result = MessageBox.Show(message, "温馨提示", MessageBoxButton.OK, MessageBoxImage.Information);
            });

            bgMeet.RunWorkerAsync();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the account application page without saving.
            Boolean Rest = NavigationService.Navigate(new Uri("/Views/Panel/PageAccountAppliction.xaml", UriKind.Relative));
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {

            string sPath = @"http://help.example/archives/207.html";
            // Rewrites these characters before the path is passed to the browser as a command-line
            // argument.
            sPath = sPath.Replace("&", "\"");
            sPath = sPath.Replace("(", "^(");
            // Any failure to start iexplore.exe is swallowed, so the click then does nothing
            // visible.
            try
            {
                System.Diagnostics.ProcessStartInfo ps = new System.Diagnostics.ProcessStartInfo("iexplore.exe", sPath);
                ps.UseShellExecute = true;
                ps.CreateNoWindow = true;
                System.Diagnostics.Process.Start(ps);
            }
            catch { }
        }
    }
}
