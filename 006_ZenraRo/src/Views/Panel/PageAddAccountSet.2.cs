using System.Windows;
using ZenraRo.Core.Helper;
using ZenraRo.Model;

namespace ZenraRo.Views.Panel
{
    public partial class PageAddAccountSet
    {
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
