/*
 * Drives the page for adding or editing an account set, filling the bound lists and reacting to
 * selection changes in its drop-downs. The Loaded command rebuilds the static database connection
 * strings and then runs FormatInit on the UI thread. FormatInit takes an account set handed over
 * through Storage, which picks add or edit mode, fills the virtual directory list when IIS is
 * flagged as supported, and preselects the stored Grasp database. The three selection-changed
 * commands defer to handlers that may update PublicClass.VirtualName or show a version warning.
 * The view model reads and writes shared static settings on PublicClass and DBUtility.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Controls.Message;
using ZenraRo.Core;
using ZenraRo.Core.Helper;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;

#endregion

namespace ZenraRo.ViewModel
{
    internal partial class PageAddAccountSetViewModel : ViewModelBase
    {
        /// <summary>
        /// Data access object whose GetGraspDbDt supplies the database-name rows that
        /// GetGraspDbList turns into drop-down items.
        /// </summary>
        public SetIntercalate DAL { get; set; }
        private AccountSetModel accountSetModel;
        private Visibility _graspCGMWarnVisibility;
        private IISModel cbVDListSelected;
        private ObservableCollection<IISModel> iISModels;
        private string _MsgAddorEdit;
        private ObservableCollection<GraspDbModel> _graspDbList;
        private int _selectedGraspDb;
        private ObservableCollection<WLTVersionDataModel> _WLTVersionnDataList;
        private int _selectedWLTVersionData;
        bool firstEntry; //第一次进来
        private bool _btnSaveIsEnabled;

        #region 构造方法
        /// <summary>
        /// A new data access object is created for each view model, so each page instance queries
        /// through its own one.
        /// </summary>
        public PageAddAccountSetViewModel()
        {
            firstEntry = true;
            this.DAL = new SetIntercalate();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Null means the page is adding a new account set and non-null means it is editing one, as
        /// FormatInit decides; setting it raises a change notification so bindings refresh.
        /// </summary>
        public AccountSetModel AccountSetModel
        {
            get
            {
                return accountSetModel;
            }

            set
            {
                accountSetModel = value;
                OnPropertyChanged("AccountSetModel");
            }
        }



        /// <summary>
        /// Controls the warning shown for some electronic versions; FormatInit hides it on every
        /// load and OptWLTVersionDataSelected may show it again.
        /// </summary>
        public Visibility GraspCGMWarnVisibility
        {
            get
            {
                return _graspCGMWarnVisibility;
            }

            set
            {
                _graspCGMWarnVisibility = value;
                OnPropertyChanged("GraspCGMWarnVisibility");
            }
        }




        /// <summary>
        /// The getter never returns null: when nothing is selected, or a FirstOrDefault lookup
        /// found no match, it creates an empty IISModel so callers can read path without a null
        /// check.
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
                OnPropertyChanged("CbVDListSelected");
            }
        }

        /// <summary>
        /// Lazily created so the view can bind before OptVirtualDirectory runs; that method
        /// replaces the whole collection instead of clearing it, and the setter raises the
        /// notification.
        /// </summary>
        public ObservableCollection<IISModel> IISModels
        {
            get
            {
                if (iISModels == null)
                {
                    iISModels = new ObservableCollection<IISModel>();
                }

                return iISModels;
            }
            set
            {
                iISModels = value;
                OnPropertyChanged("IISModels");
            }
        }

        /// <summary>
        /// Text shown in the page title, set by FormatInit to the add or edit wording.
        /// </summary>
        public string MsgAddorEdit
        {
            get
            {
                return _MsgAddorEdit;
            }

            set
            {
                _MsgAddorEdit = value;
                OnPropertyChanged("MsgAddorEdit");
            }
        }

        public ObservableCollection<GraspDbModel> GraspDbList
        {
            get
            {
                if (_graspDbList == null)
                {
                    _graspDbList = new ObservableCollection<GraspDbModel>();
                }

                return _graspDbList;
            }

            set
            {
                _graspDbList = value;
                OnPropertyChanged("GraspDbList");
            }
        }

        /// <summary>
        /// Holds the Id of the chosen Grasp database, not its list position: the placeholder has Id
        /// -1 and row i has Id i, so the item at position 3 has Id 2.
        /// </summary>
        public int SelectedGraspDb
        {
            get
            {
                return _selectedGraspDb;
            }

            set
            {
                _selectedGraspDb = value;
                OnPropertyChanged("SelectedGraspDb");
            }
        }

        public ObservableCollection<WLTVersionDataModel> WLTVersionnDataList
        {
            get
            {
                if (_WLTVersionnDataList == null)
                {
                    _WLTVersionnDataList = new ObservableCollection<WLTVersionDataModel>();
                }

                return _WLTVersionnDataList;
            }

            set
            {
                _WLTVersionnDataList = value;
                OnPropertyChanged("WLTVersionnDataList");
            }
        }

        /// <summary>
        /// Compared against WLTVersionDataModel.Id in OptWLTVersionDataSelected, so it must hold an
        /// Id value rather than an index.
        /// </summary>
        public int SelectedWLTVersionData
        {
            get
            {
                return _selectedWLTVersionData;
            }

            set
            {
                _selectedWLTVersionData = value;
                OnPropertyChanged("SelectedWLTVersionData");
            }
        }

        /// <summary>
        /// Also gates the version warning: it is shown only while saving is enabled.
        /// </summary>
        public bool btnSaveIsEnabled
        {
            get
            {
                return _btnSaveIsEnabled;
            }

            set
            {
                _btnSaveIsEnabled = value;
                this.OnPropertyChanged("btnSaveIsEnabled");
            }
        }

        #endregion

        #region 命令
        /// <summary>
        /// Each read of this property returns a new RelayCommand, so the view gets a fresh command
        /// instance whenever it re-reads the binding.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                return new RelayCommand(obj =>
                {
                    // The connection strings are rebuilt on every load, so the current server,
                    // user and password settings are used. One points at "master" and the other at
                    // "ZenraRoData".
                    DBUtility.DbHelperSQLite.connectionString = string.Format(@"Data Source={0}", PublicClass.RunAddress);
                    DBUtility.DbHelperSQL.connectionStringtext = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", PublicClass.SqlServer, "master", PublicClass.SqlUser, PublicClass.SqlPwd);
                    DBUtility.DbHelperSQL.connectionStringtextSqlNew = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", PublicClass.SqlServer, "ZenraRoData", PublicClass.SqlUser, PublicClass.SqlPwd);

                    // The task only hops back through Dispatcher.Invoke, so FormatInit still runs
                    // on the UI thread, but after the command handler has returned.
                    var task = Task.Factory.StartNew(() =>
                    {
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {   /*回到前端进行处理*/
                            FormatInit();
                        }));
                    });
                });
            }
        }

        #region Grasp数据库 服务器地址 下拉框

        /// <summary>
        /// 获取Grasp数据库
        /// </summary>
        public void GetGraspDbList()
        {
            // The list is cleared and refilled in place, so views bound to the same collection see
            // the update without a property notification.
            this.GraspDbList.Clear();
            ObservableCollection<GraspDbModel> observableCollection = this.GraspDbList;
            // A placeholder item with Id -1 heads the list; no database row can get that Id
            // because real rows start at 0.
            GraspDbModel graspDbModelFirst = new GraspDbModel();
            graspDbModelFirst.Id = -1;
            graspDbModelFirst.DbName = "或者新建以下Grasp数据库：";
            observableCollection.Add(graspDbModelFirst);
            #region 生成下拉框数据集合

            // With zero rows, the list keeps only the placeholder.
            DataTable dataTableResult = this.DAL.GetGraspDbDt();
            if (dataTableResult.Rows.Count > 0)
            {
                for (int i = 0; i < dataTableResult.Rows.Count; i += 1)
                {
                    ObservableCollection<GraspDbModel> observableCollection2 = this.GraspDbList;
                    GraspDbModel graspDbModel = new GraspDbModel();
                    // The Id is the row index, so Ids depend on the row order returned by
                    // GetGraspDbDt.
                    graspDbModel.Id = i;
                    graspDbModel.DbName = System.Convert.ToString(System.Convert.ToString(dataTableResult.Rows[i]["DbName"]));
                    observableCollection2.Add(graspDbModel);
                }
            }

            #endregion

            // Selects the placeholder after each refill, so an earlier selection is dropped.
            this.SelectedGraspDb = -1;
        }

        #endregion

        #region 虚拟目录 下拉框
        /// <summary>
        /// 初始化虚拟目录
        /// </summary>
        public void OptVirtualDirectory()
        {


            #region 生成下拉框数据集合
            // A new collection is created on each call, so older entries never mix with the new
            // ones.
            IISModels = new ObservableCollection<IISModel>();
            // The XML path is built from the SQL server setting plus "website", and the first
            // table is copied before reading.
            DataTable dataTableResult = new VirtualDirectoryHelper().ReadXML(String.Format(@"{0}/{1}", PublicClass.SqlServer, "website")).Tables[0].Copy();
            if (dataTableResult.Rows.Count > 0)
            {
                for (int i = 0; i < dataTableResult.Rows.Count; i += 1)
                {
                    // Ids here start at 1, unlike the Grasp list, whose real rows start at 0.
                    this.IISModels.Add(new IISModel
                    {
                        Id = i + 1,
                        path = System.Convert.ToString(dataTableResult.Rows[i]["path"]),
                        IIsPath = System.Convert.ToString(dataTableResult.Rows[i]["IIsPath"]),
                        type = System.Convert.ToString(dataTableResult.Rows[i]["type"]),
                        dir = System.Convert.ToString(dataTableResult.Rows[i]["dir"]),
                        sessionstate = System.Convert.ToString(dataTableResult.Rows[i]["sessionstate"]),
                        enabled = System.Convert.ToString(dataTableResult.Rows[i]["enabled"])
                    });
                }

                //过滤虚拟目录
                if (!string.IsNullOrEmpty(PublicClass.VirtualName))
                {
                    // When no entry matches VirtualName, this assigns null, and the getter then
                    // supplies an empty IISModel.
                    CbVDListSelected = IISModels.FirstOrDefault(x => x.path == PublicClass.VirtualName);
                }

            }

            #endregion

        }

        /// <summary>
        /// Like the other selection commands, the handler is deferred to the UI thread through a
        /// thread-pool task.
        /// </summary>
        public ICommand VirtualPathDataSelectionChangedCommand
        {
            get
            {
                return new RelayCommand(obj =>
                {
                    var task = Task.Factory.StartNew(() =>
                    {
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {   /*回到前端进行处理*/
                            OptVirtualDirectorySelected();
                        }));
                    });
                });
            }
        }

        public ICommand GraspDbListSelectionChangedCommand
        {
            get
            {
                return new RelayCommand(obj =>
                {
                    var task = Task.Factory.StartNew(() =>
                    {
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {   /*回到前端进行处理*/
                            OptGraspDbListSelected();
                        }));
                    });
                });
            }
        }


        public ICommand WLTVersionDataSelectionChangedCommand
        {
            get
            {
                return new RelayCommand(obj =>
                {
                    var task = Task.Factory.StartNew(() =>
                    {
                        App.Current.Dispatcher.Invoke(new Action(() =>
                        {   /*回到前端进行处理*/
                            OptWLTVersionDataSelected();
                        }));
                    });
                });
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Maps "0" to "0" and both "1" and "2" to "1"; any other value, including null, takes the
        /// default branch and gives "0".
        /// </summary>
        private String GetBillMenu(String Serial)
        {
            String returnStr = string.Empty;
            switch (Serial)
            {
                case "0":
                    returnStr = "0";
                    break;
                case "1":
                    returnStr = "1";
                    break;
                case "2":
                    returnStr = "1";
                    break;
                default:
                    returnStr = "0";
                    break;
            }
            return returnStr;
        }

        #region 初始化页面
        private void FormatInit()
        {
            // Starts the wait indicator before the page data is loaded.
            this.BeginWaiting();
            this.GraspCGMWarnVisibility = Visibility.Collapsed;
            // The account set stored under "backtoEditAccountSetModel" marks edit mode; if it is
            // absent, the page is in add mode.
            this.AccountSetModel = Storage.GetData<AccountSetModel>("backtoEditAccountSetModel");
            //获取是新增账套还是修改账套
            WindowHelper.EditAccountSet = this.AccountSetModel;
            //根据是否有待修改的账套，设置账套界面的显示文本
            if (this.AccountSetModel == null)
                this.MsgAddorEdit = "新增";
            else
                this.MsgAddorEdit = "修改";

            // The stored entry is deleted right after it is read, so a later load comes up in add
            // mode unless a new entry is stored first.
            bool Existence = Storage.DelData<AccountSetModel>("backtoEditAccountSetModel");
            #region 条件1：IIS 已安装

            //如果IIS已安装
            if (PublicClass.IsIISsupported == "1")
            {
                // The virtual directory list is filled only when IsIISsupported is exactly the
                // string "1".
                OptVirtualDirectory();
            }

            #endregion

            #region 条件2：编辑账套,  GRASP数据库地址是否是当前数据库 ；如果是，则赋值

            // In edit mode, the stored database name is matched against the current GraspDbList
            // items; with no match, SelectedGraspDb keeps its earlier value.
            if (this.AccountSetModel != null && !string.IsNullOrEmpty(this.AccountSetModel.MainSqldbname))
            {
                GraspDbModel graspDbModel = GraspDbList.FirstOrDefault(x => x.DbName == this.AccountSetModel.MainSqldbname);
                if (graspDbModel != null)
                {
                    SelectedGraspDb = graspDbModel.Id;
                }
            }

            #endregion
        }

        #endregion

        #region 虚拟目录 下拉框选中


        /// <summary>
        /// 当虚拟目录下拉框选中项与当前虚拟目录不同时，询问是否改为所选的虚拟目录
        /// </summary>
        private void OptVirtualDirectorySelected()
        {
            // The prompt appears only when the selected path differs from the current VirtualName;
            // picking the current one does nothing.
            if (this.CbVDListSelected.path != PublicClass.VirtualName)
            {
                List<String> lstMessage = new List<string>();
                lstMessage.Add("当您选择的原虚拟目录为您当前电脑的虚拟目录时,数据库服务器也必须为本机IP地址才能启动成功.");
                lstMessage.Add(this.CbVDListSelected.path);
                lstMessage.Add("将数据库服务器更改为与虚拟目录相同地址吗？");
                lstMessage.Add(PublicClass.VirtualName);
                lstMessage.Add("点击“是”，改变成功；点击“否”，取消操作！");
                // The message is one string made by joining the parts with no separators, and it
                // includes both the selected path and the current VirtualName.
                if (MessageBoxX.Show(string.Concat(lstMessage), "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Only a "Yes" answer updates the shared VirtualName setting that later
                    // lookups compare against.
                    PublicClass.VirtualName = this.CbVDListSelected.path;
                }
                if (!string.IsNullOrEmpty(PublicClass.VirtualName))
                {
                    // After "No", this resets the selection to the entry for the unchanged
                    // VirtualName; after "Yes", it picks the entry just chosen.
                    CbVDListSelected = IISModels.FirstOrDefault(x => x.path == PublicClass.VirtualName);
                }
            }
        }
        #endregion
        /// <summary>
        /// 当WLT版本下拉框发生变化时候，如果选择的是电子CG，给用户展示信息
        /// </summary>
        private void OptWLTVersionDataSelected()
        {
            // Looks up the selected version by Id; if none matches, or its Edition is empty,
            // nothing changes.
            WLTVersionDataModel edSelectedValues = WLTVersionnDataList.FirstOrDefault(x => x.Id == this.SelectedWLTVersionData);
            if (edSelectedValues != null && !string.IsNullOrEmpty(edSelectedValues.Edition))
            {
                // With saving disabled, the warning is hidden first; the later check then cannot
                // show it again.
                if (!this.btnSaveIsEnabled) this.GraspCGMWarnVisibility = Visibility.Collapsed;
                // Takes the last two characters and removes a dash: "07-29" gives "29", while an
                // Edition ending in "-5" gives "5".
                string sss = edSelectedValues.Edition.Substring(edSelectedValues.Edition.Length - 2, 2).Replace("-", "");
                bool isEtg = false;
                // 说明是电子cg需要确认产品的版本代号;如 Edition->07-29
                if ((edSelectedValues.Edition.Contains("Etg") || edSelectedValues.Edition.Contains("-Etg-")) && !string.IsNullOrEmpty(sss) && Convert.ToDouble(sss) >= 22)
                {
                    isEtg = true;
                }
                // When saving is enabled and the version does not qualify, the warning keeps
                // whatever visibility it already had.
                if (isEtg && this.btnSaveIsEnabled) this.GraspCGMWarnVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Item for the Grasp database drop-down; Id -1 marks the placeholder row.
        /// </summary>
        public class GraspDbModel
        {
            public int Id { get; set; }
            public string DbName { get; set; }
        }

        /// <summary>
        /// Item for the version drop-down; only Id and Edition are read in this class.
        /// </summary>
        public class WLTVersionDataModel
        {
            public int Id { get; set; }
            public int Num { get; set; }
            public int TypeNum { get; set; }
            public string ProEdition { get; set; }
            public string Edition { get; set; }
            public string oldedition { get; set; }
            public string FullName { get; set; }
            public int Deleted { get; set; }
            public int Sort { get; set; }
            public string Commend { get; set; }
        }
    }
}
