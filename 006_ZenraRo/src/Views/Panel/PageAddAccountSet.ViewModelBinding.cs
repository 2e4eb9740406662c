using System;
using System.Linq;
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
            cbWLTVersionList.DisplayMemberPath = "Edition";
            cbWLTVersionList.SelectedValuePath = "Id";
            cbWLTVersionList.SetBinding(ItemsControl.ItemsSourceProperty, "WLTVersionnDataList");
            cbWLTVersionList.SetBinding(Selector.SelectedValueProperty, new Binding("SelectedWLTVersionData") { Mode = BindingMode.TwoWay });
            cbWLTVersionList.SelectionChanged += (s, a) => viewModel.WLTVersionDataSelectionChangedCommand.Execute(null);
            spGraspCGMWarn.SetBinding(VisibilityProperty, "GraspCGMWarnVisibility");
            btnSave.SetBinding(IsEnabledProperty, "btnSaveIsEnabled");
            Loaded += (s, a) =>
            {
                viewModel.LoadedCommand.Execute(null);
                viewModel.GetGraspDbList();
                viewModel.GetWLTVersionDataList();
            };
        }

        /// <summary>Saves the account set: the installer sets up its database in the chosen edition, then the setting is kept under the typed name.</summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            AccountSetModel model = Command.WindowHelper.EditAccountSet ?? new AccountSetModel();
            bool adding = string.IsNullOrEmpty(model.EditionName);
            PageAddAccountSetViewModel.WLTVersionDataModel edition = viewModel.WLTVersionnDataList.FirstOrDefault(x => x.Id == viewModel.SelectedWLTVersionData) ?? new PageAddAccountSetViewModel.WLTVersionDataModel();
            model.EditionName = edition.Edition;
            model.SqlDbs = cbGraspDBList.Text;
            model.Version = cbWLTVersionList.Text;
            model.SqlServer = PublicClass.SqlServer;
            Command.WindowHelper.EditAccountSet = model;
            DoWork(adding ? "添加账套设置" : "修改账套设置", model.SqlDbs, txtAccountSetName.Text.Trim(), edition.ProEdition, edition.Edition, edition.Edition, model.SqlDbs, PublicClass.VirtualName);
        }
    }
}
