/*
 * Drives the account-set page: the constructor queues GetData, which either builds the
 * virtual-directory list (when PublicClass.IsIISsupported contains HDiisLevel1) or checks the
 * local IIS plugin port, then runs a version check and may create an upgrade record. The selected
 * entry in CbVDListSelected sets the shared PublicClass.Path and PublicClass.VirtualName.
 * GetAccountSetListData uses those values to query account sets and fills AccountSetModels on the
 * UI dispatcher. Commands bound from the view open the settings window, the local registration
 * address or the add-account page. Most state is shared through static PublicClass members rather
 * than held in this class.
 */
using DBUtility;
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;
using ZenraRo.Views.Window;
using RalmevelIISManger;

namespace ZenraRo.ViewModel
{
    public partial class AccountSetViewModel : ViewModelBase
    {
        private AccountSetModel accountSetModel = null;

        /// <summary>
        /// The getter creates an empty model on first read, so it never returns null; assigning
        /// null only means the next read makes a fresh model.
        /// </summary>
        public AccountSetModel AccountSetModel
        {
            get
            {
                if (accountSetModel == null)
                {
                    accountSetModel = new AccountSetModel();
                }
                return accountSetModel;
            }
            set
            {
                accountSetModel = value;
                RaisePropertyChanged("AccountSetModel");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<AccountSetModel> accountSetModels = null;

        /// <summary>
        /// GetAccountSetListData replaces this whole collection rather than clearing it, and the
        /// setter raises a single change notification.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AccountSetModel> AccountSetModels
        {
            get
            {
                if (accountSetModels == null)
                {
                    accountSetModels = new System.Collections.ObjectModel.ObservableCollection<AccountSetModel>();
                }
                return accountSetModels;
            }
            set
            {
                accountSetModels = value;
                RaisePropertyChanged("AccountSetModels");
            }
        }

        private AccountSetModel selectedItem = null;

        /// <summary>
        /// Like the other lazy properties, this getter replaces null with a new empty model, so
        /// bindings never see null.
        /// </summary>
        public AccountSetModel SelectedItem
        {
            get
            {
                if (selectedItem == null)
                {
                    selectedItem = new AccountSetModel();
                }
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<IISModel> iISModels = null;

        /// <summary>
        /// OptVirtualDirectory rebuilds this list with a placeholder entry at index 0 (ID 0),
        /// followed by one entry per application pool.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IISModel> IISModels
        {
            get
            {
                if (iISModels == null)
                {
                    iISModels = new System.Collections.ObjectModel.ObservableCollection<IISModel>();
                }
                return iISModels;
            }
            set
            {
                iISModels = value;
                RaisePropertyChanged("IISModels");
            }
        }

        private IISModel cbVDListSelected = null;

        /// <summary>
        /// Every FirstOrDefault miss assigned here is replaced by a new IISModel on the next read,
        /// so callers that read AssemblyINFO or VirtualDirectoryID do not hit a null.
        /// </summary>
        public IISModel CbVDListSelected
        {
            get
            {
                if (cbVDListSelected == null)
                {
                    cbVDListSelected = new IISModel();
                }
                return cbVDListSelected;
            }
            set
            {
                cbVDListSelected = value;
                RaisePropertyChanged("CbVDListSelected");
            }
        }

        DBUtility.DESEncrypt des = new DESEncrypt();
        /// <summary>
        /// Used by GetData for the port check and the address lookup when virtual directories are
        /// not in use.
        /// </summary>
        WindowHelper Helper = new WindowHelper();

        /// <summary>
        /// 窗口设置命令
        /// </summary>
        public ICommand WindowSettingCommand { get; }

        /// <summary>
        /// 账套操作页面构造函数
        /// </summary>
        public AccountSetViewModel()
        {
            WindowSettingCommand = new DelegateCommand(OnWindowSetting);
            // GetData is started from a task, so the constructor returns before any loading or
            // prompts happen.
            Task startUpTask = Task.Factory.StartNew(() =>
            {
                Core.Helper.AsyncHelper.BeginInvoke(new Action(GetData));
            });
        }

        #region 功能方法

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void GetData()
        {
            bool IsSyn = true;
            // This is a substring test, while GetAccountSetListData compares the same value with
            // exact inequality.
            if (PublicClass.IsIISsupported.Contains(ApplicationType.HDiisLevel1.ToString()))
            {
                IsSyn = OptVirtualDirectory();
            }
            else
            {
                //获取IIS端口
                if (!Helper.TcpPortIsLinking(PublicClass.port) || !PublicClass.IsEnableIIS)
                {
                    // The prompt is posted with BeginInvoke and not awaited, so GetAdressPort and
                    // the path assignment below run before the user answers; choosing Yes opens
                    // the modal settings window.
                    object obj = Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (MessageBox.Show("本地IIS插件（端口" + PublicClass.port.ToString() + "）未启动，是否立即启动？", "警告", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            OnWindowSetting(true);
                        }
                    }));
                }
                Helper.GetAdressPort();
                PublicClass.Path = PublicClass.RunAddress;
            }

            // IsSyn becomes false only when OptVirtualDirectory finds no pools or reaches the
            // limit; in that case the version check and the upgrade record are skipped.
            if (IsSyn)
            {
                //先判断软件版本
                int testCompanySatus = IsNewIISVersion();
                // Forced and Optional differ only in the message text; neither branch stops the
                // application here.
                if (testCompanySatus == (int)UpdateEnable.Forced)
                {
                    object obj = Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CustomMessageBoxResult result = CustomMessageBoxWindow.ShowExclamation("检测到有必须更新，请退出软件更新后再打开！", CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning);
                    }));
                }
                else if (testCompanySatus == (int)UpdateEnable.Optional)
                {
                    object obj = Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CustomMessageBoxResult result = CustomMessageBoxWindow.ShowExclamation("检测到您有使用新版本，请及时更新！", CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning);
                    }));
                }

                // At startup the upgrade record is created only when the configured VirtualName
                // equals EXVDName.
                if (ConfigurationManager.AppSettings["VirtualName"].Equals(PublicClass.EXVDName)) CreateUpgradeSoftRecord();
            }
        }

        /// <summary>
        /// 写到web.Config
        /// </summary>
        private void WriteInWebConfig()
        {
            // The connection details are joined with literal labels and DES-encrypted once; the
            // same ciphertext is passed to both WriteWeb and TxtWiter.
            InstallData install = new InstallData();
            //连接字段加密
            string connectStr = DESEncrypt.Encrypt("SqlServer" + PublicClass.SqlServer + "SqlUser" + PublicClass.SqlUser + "SqlPassword" + PublicClass.SqlPwd, "<DES_KEY>");
            try
            {
                // PublicClass.Path is overwritten with the startup folder before writing, so later
                // readers of that shared value see this folder.
                PublicClass.Path = @System.Windows.Forms.Application.StartupPath;
                // A false result is reported as a missing Web.config, and the method returns
                // before the text file is written.
                if (install.WriteWeb(PublicClass.Path, connectStr, PublicClass.SerVer) == false)
                {
                    new CustomMessageBoxWindow("安装路径下缺少初始安装文件Web.Config，请先拷贝Web.Config文件到安装目录下！", CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning).ShowDialog();
                    return;
                }
                //重新写网页配置
                FileHelper.TxtWiter(PublicClass.Path, connectStr);
            }
            catch (Exception es)
            {
                // Exceptions are only logged; the caller gets no signal that writing failed.
                Logger.Wirte(Logger.ERROR, "IIS插件配置Web.config出错 " + es);
            }
        }

        /// <summary>
        /// 读取服务器虚拟目录列表，并选中当前虚拟目录
        /// </summary>
        public bool OptVirtualDirectory()
        {
            // Returns true while the pool count is below PublicClass.VirtualLimit, and false at or
            // above it or when no pools come back; any exception yields true, so GetData still
            // runs its version check.
            bool result = false;
            try
            {
                    // A new collection is assigned rather than cleared. The ID 0 entry labelled
                    // "新建虚拟目录" is the placeholder that AddAccount and OnVDSelectionChanged treat
                    // specially.
                    this.IISModels = new System.Collections.ObjectModel.ObservableCollection<IISModel>();
                    this.IISModels.Add(new IISModel
                    {
                        VirtualDirectoryID = 0,
                        VirtualDirectoryName = "",
                        PhysicalPath = "",
                        Owner = "新建虚拟目录",
                        VirtualPath = "",
                        FileName = "",
                        DefaultDocument = "",
                        CreationDate = "",
                        AssemblyINFO = ""
                    });
                    IISCommand command = new IISCommand();
                    DataTable dtPool = command.QuaryAllVirtualDirectory().Tables["v_iisPool"];
                    if (dtPool != null && dtPool.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtPool.Rows.Count; i++)
                        {
                            // IDs are offset by the row count: with 3 rows and pool IDs 1, 2 and
                            // 3, the entries get 4, 5 and 6. The pool name fills most text fields,
                            // and PoolMaxProcesses fills PhysicalPath and FileName.
                            this.IISModels.Add(new IISModel
                            {
                                VirtualDirectoryID = dtPool.Rows.Count + Convert.ToInt32(dtPool.Rows[i]["ApplicationPoolID"]),
                                VirtualDirectoryName = Convert.ToString(dtPool.Rows[i]["ApplicationPoolName"]),
                                PhysicalPath = Convert.ToString(dtPool.Rows[i]["PoolMaxProcesses"]),
                                Owner = "移除本服务",
                                VirtualPath = Convert.ToString(dtPool.Rows[i]["ApplicationPoolName"]),
                                FileName = Convert.ToString(dtPool.Rows[i]["PoolMaxProcesses"]),
                                DefaultDocument = Convert.ToString(dtPool.Rows[i]["ApplicationPoolName"]),
                                CreationDate = Convert.ToString(dtPool.Rows[i]["ApplicationPoolName"]),
                                AssemblyINFO = Convert.ToString(dtPool.Rows[i]["ApplicationPoolName"])
                            });
                        }
                        // For example, with VirtualLimit 5 and 5 rows the result is false; with 4
                        // rows it is true.
                        result = !(dtPool.Rows.Count >= PublicClass.VirtualLimit);

                        //默认显示第一个产品
                        this.CbVDListSelected = this.IISModels.FirstOrDefault();
                        // When the current VirtualName contains the configured name, the
                        // placeholder stays selected and its fields overwrite PublicClass.Path and
                        // VirtualName. Otherwise the entry is matched by exact name, and a miss
                        // leaves the getter's fresh model.
                        if (PublicClass.VirtualName.Contains(ConfigurationManager.AppSettings["VirtualName"]))
                        {
                            //源VirutalDirectory
                            this.CbVDListSelected = this.IISModels.FirstOrDefault();
                            PublicClass.Path = this.CbVDListSelected.AssemblyINFO;
                            PublicClass.VirtualName = this.CbVDListSelected.VirtualDirectoryName;
                        }
                        else
                        {
                            this.CbVDListSelected = this.IISModels.FirstOrDefault(x => x.VirtualDirectoryName.Equals(PublicClass.VirtualName));
                        }
                    }
                    else
                    {
                        // In this branch the list holds only the placeholder (ID 0), so the search
                        // for 1212 finds nothing, and the selection falls back to the getter's new
                        // model.
                        this.CbVDListSelected = this.IISModels.FirstOrDefault(x => x.VirtualDirectoryID == 1212);
                    }
            }
            catch (Exception exc) { result = true; Logger.Wirte(Logger.ERROR, "客户端接受服务端配置出错:" + exc); }
            return result;
        }

        /// <summary>
        /// 加载显示VirtualDirectory
        /// </summary>
        public ICommand VirtualDirectoryListCommand => new DelegateCommand(obj => WindowHelper.ShowPageVirtualDirectoryManagement());

        /// <summary>
        /// 注册账套
        /// </summary>
        public ICommand RegisterAccountSetCommand => new DelegateCommand(RegisterAccount);

        /// <summary>
        /// 一键升级注册账套
        /// </summary>
        public ICommand OneClickUpgradeCommand => new DelegateCommand(obj => { });

        /// <summary>
        /// 添加账套
        /// </summary>
        public ICommand AddAccountSetCommand => new DelegateCommand(AddAccount);

        /// <summary>
        /// 修改账套
        /// </summary>
        public ICommand EditAccountSetCommand => new DelegateCommand(obj =>
        {
        });

        /// <summary>
        /// 删除账套
        /// </summary>
        public ICommand DeleteAccountSetCommand => new DelegateCommand(DeleteAccount);

        /// <summary>
        /// 更新账套
        /// </summary>
        public ICommand UpdateAccountSetCommand => new DelegateCommand(UpdateAccount);

        #endregion 功能方法

        #region 功能方法函数

        /// <summary>
        /// 账套名字校验
        /// </summary>
        /// <param name="Model"></param>
        private void EditionNameCheck(AccountSetModel Model)
        {
            // 判断新加入账套
            // 记录原有的数据库连接信息，加载新加入账套的数据库连接信息
            // 检查账套名称
            WELRENIX.SetIntercalate api = new SetIntercalate();
            DataTable dt = new DataTable();
            // PublicClass.SqlDbs is set from the model before the query runs and is not restored
            // afterwards.
            PublicClass.SqlDbs = Model.SqlDbs;
            // Single quotes are doubled inside the filter values, and null names become empty
            // strings, so the filter string stays well formed.
            dt = api.Quary("电脑名称 = '" + (Model.ComputerName ?? string.Empty).Replace("'", "''") + "' And 项目名称 = '" + (Model.EditionName ?? string.Empty).Replace("'", "''") + "' ");

            // On a match, Path and SqlDbs from the first row overwrite the model's values before
            // Update writes the model's fields back; the Update result is not used.
            if (dt.Rows.Count > 0)
            {
                Model.Path = Convert.ToString(dt.Rows[0]["txt"]);
                Model.SqlDbs = Convert.ToString(dt.Rows[0]["SqlDbs"]);
                bool updated = api.Update(Model.DatabaseName, Model.UserName, Model.ComputerName, Model.EditionName, Model.SqlServer, Model.SqlDbs, Model.Version);
            }
            // Set whether or not a row matched, so the shared edition name always follows the
            // model passed in.
            PublicClass.EditionName = Model.EditionName;
        }

        /// <summary>
        /// 窗口最小化等窗口操作事件
        /// </summary>
        /// <param name="obj"></param>
        private void OnWindowSetting(object obj)
        {
            WindowSetting window = new WindowSetting();

            // The window is shown modally, and both its result and the method's argument are
            // ignored.
            bool? flag = window.ShowDialog();
        }

        #endregion 功能方法函数

        #region 调用浏览器

        /// <summary>
        ///  VD列表选项发生改变事件
        /// </summary>
        public ICommand VDSelectionChangedCommand => new DelegateCommand(obj =>
                                                   {
                                                       // Uses the same task-plus-BeginInvoke pattern as the
                                                       // constructor, so the handler returns before the
                                                       // reload runs.
                                                       Task startUpTask = Task.Factory.StartNew(() =>
                                                       {
                                                           Core.Helper.AsyncHelper.BeginInvoke(new Action(OnVDSelectionChanged));
                                                       });
                                                   });

        /// <summary>
        /// 切换虚拟目录后重新加载配置
        /// </summary>
        private void OnVDSelectionChanged()
        {
            // The ID 0 placeholder is skipped, so choosing the "new virtual directory" entry
            // changes no shared paths.
            if (CbVDListSelected != null && CbVDListSelected.VirtualDirectoryID != 0)
            {
                // The selection is looked up again by ID so that it refers to the instance held in
                // IISModels.
                CbVDListSelected = this.IISModels.FirstOrDefault(x => x.VirtualDirectoryID == CbVDListSelected.VirtualDirectoryID);
                PublicClass.Path = CbVDListSelected.AssemblyINFO;
                PublicClass.VirtualName = CbVDListSelected.VirtualDirectoryName;
                CreateUpgradeSoftRecord();
                // Only a forced update produces a warning here; an optional update is silent,
                // unlike in GetData.
                int testCompanySatus = IsNewIISVersion();
                if (testCompanySatus == (int)UpdateEnable.Forced)
                {
                    CustomMessageBoxResult result = CustomMessageBoxWindow.ShowExclamation("检测到有必须更新，请退出软件更新后再打开！", CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 读取账套数据
        /// </summary>
        public int GetAccountSetListData()
        {
            // Returns 1 when rows were found, -1 when the query returned none, and 0 after an
            // exception.
            int nGetData = 1;
            try
            {
                // The collection is replaced before querying, so on -1 or 0 the bound list ends up
                // empty.
                this.AccountSetModels = new System.Collections.ObjectModel.ObservableCollection<AccountSetModel>();
                SetIntercalate api = new SetIntercalate();
                DataTable dt = api.Quary("1=1", PublicClass.VirtualName, PublicClass.IsIISsupported!=ApplicationType.HDiisLevel1.ToString(), PublicClass.IsIISsupported);
                if (dt.Rows.Count > 0)
                {
                    // The rows are posted to the UI dispatcher from a thread-pool thread. The
                    // method returns 1 before any item is added, and the surrounding try covers
                    // only the query and the queuing.
                    ThreadPool.QueueUserWorkItem(e =>
                    {
                        SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                        SynchronizationContext.Current.Post(state =>
                        {
                            // Rows are numbered in query order: with three rows, ParentID takes
                            // the values 1, 2 and 3.
                            int ParentID = 1;

                            foreach (DataRow values in dt.Rows)
                            {
                                this.AccountSetModels.Add(new AccountSetModel
                                {
                                    ParentID = ParentID,
                                    EditionName = (Convert.ToString(values["项目名称"])),
                                    ComputerName = (Convert.ToString(values["电脑名称"])),
                                    UserName = (Convert.ToString(values["用户名称"])),
                                    Path = (Convert.ToString(values["txt"])),
                                    SqlDbs = (Convert.ToString(values["SqlDbs"])),
                                    SqlServer = (Convert.ToString(values["SqlServer"])),
                                    Version = (Convert.ToString(values["系统版本"]))
                                });
                                ParentID += 1;
                            }
                        }, null);
                    });
                }
                else nGetData = -1;
            }
            catch (Exception e) { nGetData = 0; Logger.Wirte(Logger.ERROR, "读取账套数据出错:" + e); }
            return nGetData;
        }

        #endregion 调用浏览器

        #region 编辑账套

        /// <summary>
        /// 注册、操作住套admin
        /// </summary>
        private void RegisterAccount(object e)
        {
            // The address uses the same PublicClass.port that GetData checks for the IIS plugin.
            string url = string.Format(@"http://localhost:{0}", PublicClass.port);
            try
            {
                // The URL itself is given as the file to start, and the Process object is disposed
                // right after Start.
                using (Process p = new Process())
                {
                    //设置要启动的应用程序
                    p.StartInfo.FileName = @url;

                    //启动程序
                    p.Start();
                }
            }
            catch (Exception)
            {
                // If starting fails, the address is shown so the user can open it by hand.
                CustomMessageBoxResult message = CustomMessageBoxWindow.ShowExclamation(string.Format("系统自动打开失败！账户注册网址:\r\n{0}", url), CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 添加账套
        /// </summary>
        /// <param name="obj"></param>
        private void AddAccount(object obj)
        {
            // The placeholder entry (ID 0) cannot take account sets when virtual directories are
            // in use; in other modes the check is not applied.
            if (PublicClass.IsIISsupported.Contains(ApplicationType.HDiisLevel1.ToString()) && CbVDListSelected.VirtualDirectoryID == 0)
            {
                CustomMessageBoxResult result = CustomMessageBoxWindow.ShowExclamation("源虚拟目录下不允许添加账套，请创建新的虚拟目录后添加！", CustomMessageBoxButton.OK, CustomMessageBoxIcon.Warning);
            }
            else
            {
                // A new model is set before the page is shown, so the add page does not start with
                // data from an earlier edit.
                Command.WindowHelper.EditAccountSet = new AccountSetModel();
                WindowHelper.ShowPageAddAccountSet();
            }
        }

        #endregion 编辑账套
    }
}
