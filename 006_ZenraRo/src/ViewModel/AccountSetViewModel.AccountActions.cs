using WELRENIX;
using ZenraRo.Command;
using ZenraRo.Core.Helper;
using ZenraRo.Model;

namespace ZenraRo.ViewModel
{
    public partial class AccountSetViewModel
    {
        /// <summary>Removes the selected account set from the list of account sets.</summary>
        private void DeleteAccount(object obj)
        {
            if (new SetIntercalate().Delete(SelectedItem.ComputerName, SelectedItem.EditionName))
            {
                AccountSetModels.Remove(SelectedItem);
            }
        }

        /// <summary>Opens the selected account set in the add/edit page, which then upgrades its database.</summary>
        private void UpdateAccount(object obj)
        {
            EditionNameCheck(SelectedItem);
            Storage.SetData("backtoEditAccountSetModel", SelectedItem);
            WindowHelper.EditAccountSet = SelectedItem;
            WindowHelper.ShowPageAddAccountSet();
        }

        /// <summary>Whether the web program of the virtual directory is older than this tool (its Web.config "SerVer").</summary>
        private int IsNewIISVersion()
        {
            string file = System.IO.Path.Combine(PublicClass.Path ?? "", "Web.config");
            if (!System.IO.File.Exists(file))
            {
                return (int)UpdateEnable.None;
            }
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(file);
            System.Xml.XmlElement add = (System.Xml.XmlElement)document.SelectSingleNode("/configuration/appSettings/add[@key='SerVer']");
            return add == null || add.GetAttribute("value") == PublicClass.SerVer ? (int)UpdateEnable.None : (int)UpdateEnable.Optional;
        }

        /// <summary>Records the web program and the database settings of the chosen virtual directory.</summary>
        private void CreateUpgradeSoftRecord()
        {
            WriteInWebConfig();
            GetAccountSetListData();
        }
    }
}
