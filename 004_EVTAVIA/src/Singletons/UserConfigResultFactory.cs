using System.Data;
using DBUtility.WEBEditionName;
using EVTAVIA.Controllers;

namespace Singletons
{
    /// <summary>The reply of InitUserConfig: every list the workbench layout page shows.</summary>
    internal static class UserConfigResultFactory
    {
        internal static object Create(DataTable typeTable, string userID, DataTable userTable, DataTable headerTable, DataTable fieldTable,
            DataTable treeUserTable, DataTable dictionaryTable, DataTable listTable, DataTable formatTable, DataTable styleTable,
            DataTable defaultStockTable, DataTable stockTable, DataTable selectedTable, DataTable titleTable, DataTable userConfig,
            string editionName, string flag, string themePath)
        {
            return new
            {
                typeTable, userID, userTable, headerTable, fieldTable, treeUserTable, dictionaryTable, listTable, formatTable, styleTable,
                defaultStockTable, stockTable, selectedTable, titleTable, userConfig, editionName, flag, themePath
            };
        }
    }
}
