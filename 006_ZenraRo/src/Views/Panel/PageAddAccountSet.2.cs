using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ZenraRo.Core.Helper;
using ZenraRo.Model;
using ZenraRo.ViewModel;

namespace ZenraRo.Views.Panel
{
    public partial class PageAddAccountSet
    {
        private PageAddAccountSetViewModel viewModel;

        /// <summary>The page works on PageAddAccountSetViewModel: the databases of the SQL Server and the virtual directories.</summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            viewModel = new PageAddAccountSetViewModel();
            DataContext = viewModel;
            cbGraspDBList.DisplayMemberPath = "DbName";
            cbGraspDBList.SelectedValuePath = "Id";
            cbGraspDBList.SetBinding(ItemsControl.ItemsSourceProperty, "GraspDbList");
            cbGraspDBList.SetBinding(Selector.SelectedValueProperty, new Binding("SelectedGraspDb") { Mode = BindingMode.TwoWay });
            cbGraspDBList.SelectionChanged += (s, a) => viewModel.GraspDbListSelectionChangedCommand.Execute(null);
            cbOptVirtualDirectory.DisplayMemberPath = "path";
            cbOptVirtualDirectory.SetBinding(ItemsControl.ItemsSourceProperty, "IISModels");
            cbOptVirtualDirectory.SetBinding(Selector.SelectedItemProperty, new Binding("CbVDListSelected") { Mode = BindingMode.TwoWay });
            cbOptVirtualDirectory.SelectionChanged += (s, a) => viewModel.VirtualPathDataSelectionChangedCommand.Execute(null);
            cbWLTVersionList.SelectionChanged += (s, a) => viewModel.WLTVersionDataSelectionChangedCommand.Execute(null);
            spGraspCGMWarn.SetBinding(VisibilityProperty, "GraspCGMWarnVisibility");
            btnSave.SetBinding(IsEnabledProperty, "btnSaveIsEnabled");
            Loaded += (s, a) =>
            {
                viewModel.LoadedCommand.Execute(null);
                viewModel.GetGraspDbList();
            };
        }

        /// <summary>Saves the account set: the installer sets up its database, then the setting is kept.</summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            AccountSetModel model = Command.WindowHelper.EditAccountSet ?? new AccountSetModel();
            bool adding = string.IsNullOrEmpty(model.EditionName);
            model.EditionName = txtAccountSetName.Text.Trim();
            model.SqlDbs = cbGraspDBList.Text;
            model.Version = cbWLTVersionList.Text;
            model.SqlServer = PublicClass.SqlServer;
            Command.WindowHelper.EditAccountSet = model;
            DoWork(adding ? "添加账套设置" : "修改账套设置", model.SqlDbs, model.EditionName, model.Version, model.EditionName, model.EditionName, model.SqlDbs, PublicClass.VirtualName);
        }
    }
}
