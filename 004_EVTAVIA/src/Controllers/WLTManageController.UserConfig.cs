using Model;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json;
using BLL;
using DBUtility;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public string GetUserPlatformStyleFieldOfSysID(string styleID)
        {
            if ((Sentinel0473.Invoke(styleID) ? 1 : 0) == IntConstants.Get(149004))
            {
                string sql = ConstantHolder060.Invoke(StringTable.Get(846424), (styleID ?? string.Empty).Replace("'", "''"));
                DataTable fieldTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), sql)), IntConstants.Get(149008));
                sql = ConstantHolder060.Invoke(StringTable.Get(846888), (styleID ?? string.Empty).Replace("'", "''"));
                DataTable treeTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), sql)), IntConstants.Get(149012));

                return StaticHolder1462.Invoke(Sentinel1373.Invoke(IntConstants.Get(149016), StaticHolder1462.Invoke(fieldTable), StaticHolder1462.Invoke(treeTable)));
            }
            else
            {
                return StaticHolder1462.Invoke(InstanceHolder1325.Invoke(IntConstants.Get(149020)));
            }
        }
        public string InitUserConfig(string type, string loginID)
        {
            DataTable userConfig = InstanceHolder0074.Invoke();
            if (SingletonHolder0238.Invoke(type, StringTable.Get(88659)))
            {
                StaticHolder078.Invoke(this, loginID);
                string configSql = ConstantHolder060.Invoke(StringTable.Get(849322), (loginID ?? string.Empty).Replace("'", "''"));
                userConfig = InstanceHolder0137.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), configSql);
            }
            string userID = SingletonHolder0525.Invoke(this);
            DataTable typeTable = RoleTypeQuery.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this));
            DataTable userTable = InstanceHolder0169.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this));
            DataTable headerTable = InstanceHolder0074.Invoke();
            if (StaticHolder0492.Call(EmptyHolder67.Call(userConfig)) > IntConstants.Get(149024))
            {
                string headerValue = SelfInstanceHolder106.Call(RowFieldReader.Call(InstanceHolder082.Call(EmptyHolder67.Call(userConfig), IntConstants.Get(149028)), StringTable.Get(852640)));
                headerTable = JsonConvert.DeserializeObject<DataTable>(InstanceHolder832.Invoke(this, headerValue));
            }
            DataTable fieldTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), StringTable.Get(852669))), IntConstants.Get(149032));
            DataTable treeUserTable = InstanceHolder0933.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this), loginID, StringTable.Get(852790));
            DataTable dictionaryTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), StringTable.Get(590440))), IntConstants.Get(149036));
            string formatSql = Holder0922.Invoke(StringTable.Get(590831), ObjectArrayFactory.CreateArray(IntConstants.Get(149040)));
            DataTable styleTable = InstanceHolder0077.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this));
            DataTable formatTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), formatSql)), IntConstants.Get(149044));
            DataTable listTable = InstanceHolder120.Call(InstanceHolder0348.Call(Holder1274.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), StringTable.Get(852807))), IntConstants.Get(149048));
            DataTable stockTable = InstanceHolder0074.Invoke();
            if (StaticHolder0492.Call(EmptyHolder67.Call(userConfig)) > IntConstants.Get(149052))
            {
                string stockType = SelfInstanceHolder106.Call(RowFieldReader.Call(InstanceHolder082.Call(EmptyHolder67.Call(userConfig), IntConstants.Get(149056)), StringTable.Get(852993)));
                stockTable = EmptyHolder48.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), stockType, InstanceHolder052.Invoke(this));
            }
            else
            {
                stockTable = EmptyHolder48.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), "", InstanceHolder052.Invoke(this));
            }
            DataTable defaultStockTable = EmptyHolder48.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), "", InstanceHolder052.Invoke(this));
            DataTable selectedTable = InstanceHolder0074.Invoke();
            DataRow[] selectedRows = Marker142.Call(StaticHolder1392.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this)), StringTable.Get(590786));
            if (DataRowArrayLength.GetLength(selectedRows) > IntConstants.Get(149060))
            {
                selectedTable = selectedRows.CopyToDataTable();
            }
            DataTable titleTable = Holder0256.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this));
            string flag = StringTable.Get(30439);
            if (StaticHolder0492.Call(EmptyHolder67.Call(userConfig)) > IntConstants.Get(149064))
            {
                string flagValue = SelfInstanceHolder106.Call(RowFieldReader.Call(InstanceHolder082.Call(EmptyHolder67.Call(userConfig), IntConstants.Get(149068)), StringTable.Get(528153)));
                flag = FlagReader.Invoke(this, flagValue);
            }
            string themePath = "";
            using (DbContext DataBase = Sentinel031.Invoke(Holder079.Invoke(), InstanceHolder052.Invoke(this)))
            {
                string themeSql = Holder0922.Invoke(StringTable.Get(853020), ObjectArrayFactory.CreateArray(IntConstants.Get(149072)));
                themePath = DapperExtensions.ExecuteSingle<string>(DataBase, "", themeSql, null, null, null, (CommandType)IntConstants.Get(149076));
            }

            return StaticHolder1462.Invoke(UserConfigResultFactory.Invoke(typeTable, userID, userTable, headerTable, fieldTable, treeUserTable, dictionaryTable, listTable, formatTable, styleTable, defaultStockTable, stockTable, selectedTable, titleTable, userConfig, Holder0704.Invoke(this), flag, themePath));
        }

        public string GetStockListByStype(string StypeID)
        {
            WebResResult result = Sentinel125.Invoke();

            SingletonHolder1316.Call(result, IntConstants.Get(149080));
            try
            {
                DataTable dt = EmptyHolder48.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), StypeID, InstanceHolder052.Invoke(this));
                SingletonHolder1316.Call(result, IntConstants.Get(149084));
                SingletonHolder0379.Call(result, dt);

                return StaticHolder1462.Invoke(result);
            }
            catch (Exception ex)
            {
                SingletonHolder0379.Call(result, InstanceHolder0074.Invoke());
                SingletonHolder1316.Call(result, IntConstants.Get(149088));
                EmberBeacon.Call(result, InstanceHolder0218.Call(ex));
                return StaticHolder1462.Invoke(result);
            }
        }

        public string BoolUserTeamHavePlatform(string teamID)
        {
            string sql = ConstantHolder060.Invoke(StringTable.Get(853280), (teamID ?? string.Empty).Replace("'", "''"));
            int num = (int)Holder026.Call(Holder0425.Invoke(Holder0132.Invoke(), InstanceHolder052.Invoke(this)), sql);
            if (num > IntConstants.Get(149092))
            {
                return StringTable.Get(30430);
            }
            else
            {
                return StringTable.Get(30439);
            }
        }
        public string GetDispatchTeamUserList(string TeamID)
        {
            object param = InstanceHolder0815.Invoke(TeamID);
            using (DbContext DataBase = Sentinel031.Invoke(Holder079.Invoke(), InstanceHolder052.Invoke(this)))
            {
                string sql = Holder0922.Invoke(StringTable.Get(853482), ObjectArrayFactory.CreateArray(IntConstants.Get(149096)));
                return StaticHolder1462.Invoke(DataTableQuery.Invoke(DataBase, sql, param, null, null, (CommandType)IntConstants.Get(149100)));
            }
        }
        public string GetTypeList()
        {
            DataTable dt = RoleTypeQuery.Call(StaticHolder0362.Invoke(Holder0704.Invoke(this)), InstanceHolder052.Invoke(this));
            return StaticHolder1462.Invoke(dt);
        }
    }
}
