using System.Windows;
using System.Windows.Controls;
using ZenraRo.Core.Helper;
using ZenraRo.Command;

namespace ZenraRo.Views.Panel
{
    /// <summary>The SQL Server the account sets are installed on.</summary>
    public partial class PageDBConfig : Page
    {
        public PageDBConfig()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            txtSqlServer.Text = PublicClass.SqlServer;
            txtSqlUser.Text = PublicClass.SqlUser;
            txtSqlPwd.Password = PublicClass.SqlPwd;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            PublicClass.SqlServer = txtSqlServer.Text.Trim();
            PublicClass.SqlUser = txtSqlUser.Text.Trim();
            PublicClass.SqlPwd = txtSqlPwd.Password;
            // The account-set list and the database list go to the saved server from now on (as PageAddAccountSet's load sets them).
            DBUtility.DbHelperSQL.connectionStringtext = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", PublicClass.SqlServer, "master", PublicClass.SqlUser, PublicClass.SqlPwd);
            DBUtility.DbHelperSQL.connectionStringtextSqlNew = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", PublicClass.SqlServer, "ZenraRoData", PublicClass.SqlUser, PublicClass.SqlPwd);
            WindowHelper.ShowPageAccountSetManagement();
        }
    }
}
