/*
 * Adds or edits an IIS virtual directory for a chosen web site. On load, the page fills the site
 * list. In edit mode (WindowHelper.EditVirtualDirectory.ID not zero) it also keeps the directory's
 * original values in fields. Typing a name builds the physical path. Save first checks the input.
 * In edit mode it then removes the old record, deletes the old folder, cancels the old site
 * binding and renames the stored setting. After that it binds the new directory to the site,
 * creates the folder and copies web files through DirectoryCheck, writes the encrypted connection
 * config and saves the record.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using DBUtility;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core.Helper;
using ZenraRo.Model;
using ZenraRo.ViewModel;
using RalmevelIISManger;

namespace ZenraRo.Views.Panel
{
    /// <summary>
    /// PageAddVirtualDirectory.xaml 的交互逻辑
    /// </summary>
    public partial class PageAddVirtualDirectory : Page
    {
        DESEncrypt des = new DESEncrypt();
        WindowHelper WH = new WindowHelper();
        /// <summary>
        /// Original values of the directory being edited, set in Page_Loaded only in edit mode;
        /// BtnSave_Click uses them to undo the old setup before adding the new one, and they stay
        /// empty when adding.
        /// </summary>
        string VirtualName = string.Empty;
        string Path = string.Empty;
        string Remark = string.Empty;
        string Object2 = string.Empty;

        public PageAddVirtualDirectory()
        {
            InitializeComponent();
            // The view model reads the same shared EditVirtualDirectory object whose ID decides
            // edit mode here, in Page_Loaded and in BtnSave_Click.
            this.DataContext = new PageAVDViewModel(WindowHelper.EditVirtualDirectory);
        }

        /// <summary>
        /// 加载网站列表及编辑中的虚拟目录信息
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading runs only while no site is selected, so a page that already has a selection
            // is not filled with a second copy of the site list.
            if (cbWebSiteName.SelectedIndex == -1)
            {
                GetAllSiteList();
                if (WindowHelper.EditVirtualDirectory.ID != 0)
                {
                    VirtualName = WindowHelper.EditVirtualDirectory.VirtualName;
                    Path = WindowHelper.EditVirtualDirectory.Path;
                    Remark = WindowHelper.EditVirtualDirectory.Remark;
                    Object2 = WindowHelper.EditVirtualDirectory.Object2;
                }
                else
                {
                    // Only in add mode is the first site preselected; edit mode sets no index
                    // here.
                    cbWebSiteName.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// 获取所有的网站
        /// </summary>
        [DebuggerStepThrough]
        void GetAllSiteList()
        {
            // Each entry is cast to string by the foreach below, so a non-string element would
            // throw InvalidCastException.
            ArrayList sites = WindowHelper.GetAllSiteList();
            if (sites.Count > 0)
            {
                foreach (string item in sites)
                {
                    int flag = cbWebSiteName.Items.Add(item);
                }
            }
            else
            {
                MessageBoxResult result = MessageBox.Show("您还没有建立任何Web网站，请先建立。");
            }
        }

        /// <summary>
        /// 根据输入的虚拟目录名称，获取对应的物理目录路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtVDName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Example: base directory C:\App\bin\ is trimmed to C:\App\bin, cut at its last
                // backslash to C:\App, and name "site1" gives C:\App\ccba\site1; a root without a
                // backslash makes LastIndexOf return -1 and Substring throw, which the catch
                // rethrows.
                string SiteRoot = AppDomain.CurrentDomain.BaseDirectory;
                //根目录
                char[] SiteRoot1 = new char[1];
                SiteRoot1[0] = '\\';
                string root = SiteRoot.TrimEnd(SiteRoot1);
                //获取文件目录的地址
                txtPhysicalPath.Text = root.Substring(0, root.LastIndexOf('\\')) + "\\ccba\\" + txtVDName.Text.Trim();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 保存当前虚拟目录设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            DirectoryCheck directoryCheck = new DirectoryCheck();
            // This test is on the untrimmed text, so a name of only spaces gets past it but then
            // fails the pattern, which needs at least one character after Trim.
            if (txtVDName.Text == "") //判断虚拟目录名称的输入框不为空
            {
                MessageBoxResult result = MessageBox.Show("虚拟目录名称不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information); return;
            }
            else
            {
                // Example: "my-site1" matches, while "my_site" or a name with spaces inside does
                // not.
                Regex re = new Regex(@"^[a-zA-Z0-9-]+$");//限制只可以输入字母、数字或者破折号
                if (re.IsMatch(txtVDName.Text.Trim()) == false)
                {
                    MessageBoxResult result = MessageBox.Show("只能包括字母、数字和破折号", "提示", MessageBoxButton.OK, MessageBoxImage.Information); return;
                }
                else if (txtCorporateName.Text.Trim().Length == 0)
                {
                    MessageBoxResult result = MessageBox.Show("企业名称不能以破折号开头", "提示", MessageBoxButton.OK, MessageBoxImage.Information); return;
                }
                else
                {
                    Install install = new Install();
                    string operation = "Add";
                    SetIntercalate setIntercalate = new SetIntercalate();
                    var Model = new IISModel();//保存虚拟目录信息
                    Model.SerVer = PublicClass.SqlServer;//服务名
                    Model.VirtualName = txtVDName.Text.Trim();// 虚拟目录名称
                    Model.Path = txtPhysicalPath.Text.Trim();// 物理目录路径
                    Model.Remark = txtCorporateName.Text.Trim();// 用户备注
                    // Stored as "server:edition", built from the two PublicClass values.
                    Model.Name = string.Format("{0}:{1}", PublicClass.SerVer, PublicClass.SerEdition);// 
                    // Returning here leaves nothing changed, since no IIS, file or database work
                    // has started yet.
                    if (cbWebSiteName.SelectedItem == null)
                    {
                        MessageBoxResult result = MessageBox.Show("请先选择网站", "提示", MessageBoxButton.OK, MessageBoxImage.Information); return;
                    }
                    Model.Object2 = cbWebSiteName.SelectedItem.ToString();// 网站名称
                    //保存 
                    directoryCheck.Model = Model;
                    try
                    {
                        VirtualDirectoryHelper virecthelper = new VirtualDirectoryHelper();
                        // An existing target folder blocks saving, except in edit mode when the
                        // path equals the original one ignoring case, because that folder is
                        // deleted below; e.g. editing "a" to "a" passes, adding "b" over an
                        // existing ccba\b stops here.
                        if (Directory.Exists(Model.Path) && !(WindowHelper.EditVirtualDirectory.ID != 0 && string.Equals(Model.Path, Path, StringComparison.OrdinalIgnoreCase))) //判断物理目录是否已经存在
                        {
                            MessageBoxResult result = MessageBox.Show("虚拟目录的用途说明不能为空，请输入!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        else
                        {
                            //编辑页面
                            if (WindowHelper.EditVirtualDirectory.ID != 0)
                            {
                                //取消原来的虚拟目录
                                int y = virecthelper.VDelete(VirtualName);
                                //删除原来的物理文件夹
                                //获取该路径是否存在，存在TRUE 不存在FALSE
                                if (Directory.Exists(Path))
                                {
                                    // Subfolders are removed one by one first; the recursive
                                    // delete of Path afterwards also removes any files at the top
                                    // level.
                                    string[] allDirectoris = Directory.GetDirectories(Path);
                                    for (int l = 0; l < allDirectoris.Length; l++)
                                    {
                                        var dirpath = allDirectoris[l];
                                        if (Directory.Exists(dirpath))
                                        {
                                            Directory.Delete(dirpath, true);
                                        }
                                        else if (File.Exists(dirpath))
                                        {
                                            File.Delete(dirpath);
                                        }
                                    }
                                    // After this the old folder is gone, so CheckDirectory can
                                    // recreate it even when the path is unchanged.
                                    Directory.Delete(Path, true);
                                }
                                if (string.IsNullOrEmpty(Object2))
                                {
                                    // Used as the site name when the stored original site is
                                    // empty, so DCancelToWeb always gets a site name.
                                    Object2 = "Defaultwebsite";
                                }
                                //取消原网站下的虚拟目录
                                returnValue f = IISManger.DCancelToWeb(Object2, VirtualName);
                                //保存输入的虚拟目录配置
                                if (setIntercalate.UpdateVirtualDirectory(VirtualName, Model.VirtualName) == false)
                                {
                                    MessageBoxResult result = MessageBox.Show("虚拟目录保存失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                // Switches the final message from the add prompt to the edit
                                // confirmation.
                                operation = "Check";
                            }
                            //绑定虚拟目录到本地站点-添加虚拟目录到站点
                            returnValue vresult = Web.AddSiteToVirtualDirectory(cbWebSiteName.SelectedItem.ToString().Trim(), txtVDName.Text.Trim(), Model.Path);
                            if (vresult == returnValue.Success)
                            {
                                //创建物理目录
                                Dispatcher.Invoke(new Action(directoryCheck.CheckDirectory), new object[0]);
                                //写入配置文件
                                WriteInWebConfig(Model);
                                //保存虚拟目录信息
                                int result1 = virecthelper.VAdd(Model);
                                if (operation == "Check")
                                {
                                    MessageBoxResult result = MessageBox.Show("虚拟目录的信息修改成功", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                var result2 = MessageBox.Show("虚拟目录添加成功！是否需要跳转到虚拟目录管理页面", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Information);
                                // Only OK navigates; Cancel stays on this page.
                                if (result2 == MessageBoxResult.OK)
                                {
                                    WindowHelper.ShowPageVirtualDirectoryManagement();
                                }
                            }
                            else
                            {
                                MessageBoxResult result = MessageBox.Show("网站设置虚拟目录文件失败，请检查是否启动了网站", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Messages containing this code get their own text; every other exception
                        // is shown with its message, and either way the handler ends.
                        if (ex.Message.Contains("0x800710D8"))
                        {
                            MessageBoxResult result = MessageBox.Show("目前项目完整性已经发生更改。", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        else
                        {
                            MessageBoxResult result = MessageBox.Show("虚拟目录添加失败请重建以下信息" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 写入配置文件数据
        /// </summary>
        /// <param name="Model"></param>
        void WriteInWebConfig(IISModel Model)
        {
            InstallData data = new InstallData();
            // Alternating label and value pairs joined by string.Concat with no separator before
            // encryption.
            var connections = new string[6];
            connections[0] = "OutDBConnection";
            connections[1] = PublicClass.SqlServer; //数据源
            connections[2] = "LoginDB";
            connections[3] = PublicClass.SqlUser; //登录名
            connections[4] = "Password";
            connections[5] = PublicClass.SqlPwd; //密码
            // Encrypted with a fixed key literal; the static Encrypt is used, not the des field.
            string connection = DESEncrypt.Encrypt(string.Concat(connections), "<DES_KEY>");//加密连接字符串
            try
            {
                // The web service call on the directory path comes first; then SetinConfig is
                // tried, and only when it returns false is SetIntAppconfig used instead.
                Web.RequestWcfSevModel(Model.Path);//执行webService方法
                //如果是服务端和桌面端的配置写入方式
                if (data.SetinConfig(Model.Path, connection, PublicClass.SerVer))
                {
                    MessageBoxResult result = MessageBox.Show("虚拟目录设置成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                else
                    InstallData.SetIntAppconfig(Model.Path, connection);
            }
            catch (Exception ex)
            {
                // Any exception from these steps is written to a fixed log file and not rethrown,
                // so BtnSave_Click still goes on to save the record.
                string fullPath = @"D:\错误日志.txt";
                string[] lines = { "执行写入码【3】", ex.Message };
                Log.WriteTxt(fullPath, lines);
            }
        }

        /// <summary>
        /// Holds the model so the create-and-copy work can be passed to Dispatcher.Invoke as a
        /// parameterless Action.
        /// </summary>
        internal sealed class DirectoryCheck
        {
            public IISModel Model;

            internal void CheckDirectory()
            {
                // Model must be set before this runs, or this line throws NullReferenceException;
                // CreateDirectory also succeeds when the folder already exists.
                DirectoryInfo directory = Directory.CreateDirectory(this.Model.Path);
                // The copy result is not checked, so a failed copy does not stop the save.
                bool copied = WindowHelper.CopyWebFiles(this.Model.Path);
            }
        }

    }
}
