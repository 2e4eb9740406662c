using System.Data;
using DBUtility.WEBEditionName;
using EVTAVIA.Controllers;

namespace Singletons
{
    // Holders of WLTManageController's workbench layout (InitUserConfig and the lists beside it):
    // each forwards to the account set's web edition or the controller.

    /// <summary>Notes in the log whose workbench layout is set up.</summary>
    internal static class StaticHolder078 { internal static void Invoke(BaseController c, string loginID) => DBUtility.LogHelper.WriteStringLog("InitUserConfig", loginID); }

    /// <summary>The branches (Stype) whose stores the layout lists.</summary>
    internal static class RoleTypeQuery { internal static DataTable Call(BaseWEBEditionName edition, string dbName) => edition.GetStypeList(dbName); }

    /// <summary>The users who sign in to the account set.</summary>
    internal static class InstanceHolder0169 { internal static DataTable Call(BaseWEBEditionName edition, string dbName) => edition.GetLoginUserList(dbName); }

    /// <summary>A stored layout value, URL-decoded.</summary>
    internal static class InstanceHolder832 { internal static string Invoke(BaseController c, string value) => c.Server.UrlDecode(value); }
    internal static class FlagReader { internal static string Invoke(BaseController c, string value) => c.Server.UrlDecode(value); }

    /// <summary>The users' tree of the kind given, for the login.</summary>
    internal static class InstanceHolder0933
    {
        internal static DataTable Call(BaseWEBEditionName edition, string dbName, string loginID, string kind) => edition.GetTree(dbName, kind, loginID);
    }

    /// <summary>The workbench styles (UserPlatformStyle).</summary>
    internal static class InstanceHolder0077 { internal static DataTable Call(BaseWEBEditionName edition, string dbName) => edition.GetDataTable("SELECT * FROM [dbo].[UserPlatformStyle]", dbName); }

    /// <summary>Every store of the account set.</summary>
    internal static class StaticHolder1392 { internal static DataTable Call(BaseWEBEditionName edition, string dbName) => edition.GetStockAll(dbName); }

    /// <summary>The home page's tables that are shown, in their order.</summary>
    internal static class Holder0256 { internal static DataTable Call(BaseWEBEditionName edition, string dbName) => edition.GetTableSetAll(dbName); }

    /// <summary>The reply of InitUserConfig: every list the workbench layout page shows.</summary>
    internal static class UserConfigResultFactory
    {
        internal static object Invoke(DataTable typeTable, string userID, DataTable userTable, DataTable headerTable, DataTable fieldTable,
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
