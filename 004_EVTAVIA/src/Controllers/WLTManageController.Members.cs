using System.Data;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    // Members of WLTManageController that its part files use and none declares.
    public partial class WLTManageController
    {
        /// <summary>The configuration and commodity-group queries of the pages.</summary>
        private readonly WLTManageQueryBll bll = new WLTManageQueryBll();

        /// <summary>The base-data lookups of the pages.</summary>
        private readonly DBUtility.GraspBaseData graspBaseData = new DBUtility.GraspBaseData();

        /// <summary>The company uses performance (lvyue) dispatch (Entity.IsLvyue).</summary>
        protected bool GetIsLvyue(System.Web.HttpSessionStateBase session)
        {
            return WebDb.Single(0, "select isnull(IsLvyue,0) from Entity where code=@code", new { code = GetEntCode(session) ?? "" }) == 1;
        }

        /// <summary>The commodity groups' kind the store pages list.</summary>
        public string COMMGROUPTYPE = "1";

        /// <summary>The shop's planned margin shown by the commodity pages.</summary>
        private readonly ShopMargin ml = new ShopMargin();

        /// <summary>The price-rights statements (WLTPriceRights): update one right, add one.</summary>
        private const string UpdateWLTRightsWithProc = "update WLTPriceRights set WLTStatus='{2}', UpdateTime='{3}' where LoginID='{0}' and WLTTypeId='{1}';";
        private const string AddWLTRights = "insert into WLTPriceRights(LoginID, WLTTypeId, WLTStatus, UpdateTime) values('{0}', '{1}', '1', getdate());";

        /// <summary>The customer pages' replies: the value as JSON, or a code and message.</summary>
        protected new ActionResult ToJson(object value) { return Content(JsonConvert.SerializeObject(value), "application/json"); }
        protected ActionResult ToJson(int code, string message) { return ToJson(new { code, msg = message }); }

        /// <summary>The account set's connection and the running action's log name.</summary>
        protected LoginInfo GetLoginInfo() { return new LoginInfo { LoginUserMySerach = ConnectionString, LoginUserMySerachXml = ConnectionString, mylogger = FunctionName }; }

        /// <summary>The account set a connection key stands for: the signed-in user's.</summary>
        protected string getEntity(string key) { return DBName; }

        /// <summary>The request model's values as one row (a column per property).</summary>
        protected static DataRow getDataRow(object model)
        {
            DataTable table = new DataTable();
            System.Reflection.PropertyInfo[] properties = model.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo p in properties) table.Columns.Add(p.Name, typeof(object));
            DataRow row = table.NewRow();
            foreach (System.Reflection.PropertyInfo p in properties) row[p.Name] = p.GetValue(model, null) ?? System.DBNull.Value;
            table.Rows.Add(row);
            return row;
        }

        /// <summary>The reply code of a handled request, and the starting count.</summary>
        private const int Http_Success = 200;
        private const int Global_Int = 0;

        /// <summary>The signed-in user's company group: its company.</summary>
        protected string GetCompanyGroupList() { return CompanyId; }
    }
}
