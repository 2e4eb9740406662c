using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ZenraRo.Command;
using ZenraRo.Model;

namespace ZenraRo.Views.Panel
{
    /// <summary>The virtual directories the tool has set up (VirtualDirectoryHelper's list).</summary>
    public partial class PageVirtualDirectoryManagement : Page
    {
        private readonly VirtualDirectoryHelper helper = new VirtualDirectoryHelper();

        public PageVirtualDirectoryManagement()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            dgVirtualDirectory.ItemsSource = helper.GetSQLiteVirtualDirectoryData("").Tables[0].DefaultView;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            WindowHelper.EditVirtualDirectory = new IISModel();
            WindowHelper.ShowPageAddVirtualDirectory();
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            DataRowView row = dgVirtualDirectory.SelectedItem as DataRowView;
            if (row != null)
            {
                helper.VDelete(Convert.ToString(row["VirtualName"]));
                Page_Loaded(sender, e);
            }
        }
    }
}
