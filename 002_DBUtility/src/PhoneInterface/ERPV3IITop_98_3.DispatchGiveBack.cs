/*
 * Builds and runs the dispatch give-back queries for the phone interface. The report method turns
 * model flags into SQL filter text, then runs one procedure twice: first with a head selector and
 * then with a body selector. Both runs share the same branch, assignee and status filters, and the
 * two tables come back through ref parameters. The parameter-type body method passes model-derived
 * parameters to a stored procedure. The submit method reads a user permission value, runs a
 * handling procedure, and turns the affected-row count or any exception into a result string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing.Imaging;
using Newtonsoft.Json.Converters;
using System.Transactions;
using System.Web;
using System.Runtime.Caching;
using Ionic.Zip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override HashObject GetDispatchGiveBackGoodsReport(GetDispatchGiveBackGoodsReportModel Model, ref DataTable dt1, ref DataTable dt2)
        {
            string sqlWhere = string.Empty;
            HashObject result = new HashObject();
            Model.SetDefalutValue(SetDefaultValue.New_dou);
            //有线上配送过滤
            if (Model.IsOnline.ObjToInt(0) == (int)Isdb.启用)
            {
                // Each enabled flag appends one more AND condition built against the
                // "@bi_billdtlid" name, so several flags narrow the rows together.
                sqlWhere += " and  " + this.StatusIsOnline("@bi_billdtlid");
            }
            //有浮动价过滤
            if (Model.IsInMinsell.ObjToInt(0) == (int)Isdb.启用)
            {
                sqlWhere += " and  " + this.StatusIsInMinsell("@bi_billdtlid");
            }
            //如果近效期为红和查找权限值都为是 则不用标红
            if (Model.IsExpire.ToInt(0) == (int)Isdb.启用 && Model.IsAlarm.ToInt(0) == (int)Isdb.启用)
            {
                // When both flags are enabled, neither the expiry nor the alarm condition is
                // added; only the "--" text is appended.
                sqlWhere += "--";
            }
            else
            {
                //以下状态有标识
                if (Model.IsExpire.ToInt(0) == (int)Isdb.启用)
                {
                    sqlWhere += " and  " + this.StatusIsEffectExpier("@bi_billdtlid");
                }
                if (Model.IsAlarm.ToInt(0) == (int)Isdb.启用)
                {
                    sqlWhere += " and  " + this.StatusIsAlarm("@bi_billdtlid");
                }
            }
            string Ordernoassigns = string.Empty;

            // The franchise-store role is matched by store id whatever the status. Other roles get
            // a user-id match only when the status is "未配送", so any other status gets no assignee
            // filter. Single quotes are doubled so the id stays inside the LIKE literal; for
            // example, O'B becomes O''B.
            if (Model.RoleId == StaticString.发货补货加盟店负责人)
            {
                Ordernoassigns += " and h.ordernoassigns like \'%" + (StaticMethod.GetStoreId(Model) + "").Replace("'", "''") + "%\'";
            }
            else {
                if (Model.Status == "未配送")
            {
                Ordernoassigns += " and h.ordernoassigns like \'%" + (StaticMethod.GetUserId(Model) + "").Replace("'", "''") + "%\'";
            }
           }

            if (string.IsNullOrEmpty(Model.BranchCode))
            {
                // A missing or empty branch code falls back to "00" before it is passed to both
                // queries.
                Model.BranchCode = "00";
            }
            // The first element picks the head section; the body array below repeats the remaining
            // values so both queries use the same filters.
            string[] sqlProcAry={"GetDispatchGiveBackGoodsHead"
                ,Model.BranchCode
                ,Ordernoassigns
                ,sqlWhere
                ,StaticMethod.GetProvText(Model.SoftVersion)
};
            string sql = StaticMethod.GetInParams(StaticMethod.GetSqlProcName(Model), sqlProcAry);
            DbContext mssqlHelp=NewMsqlHelp(Model.Token);
            // Only this head query passes 240 as an extra argument; the body query uses the
            // shorter overload.
            DataTable datacount = mssqlHelp.GetDataTable(sql, null, null, 240, CommandType.Text);
            string[] sqlProcBodyAry={"GetDispatchGiveBackGoodsBody"
            ,Model.BranchCode
            ,Ordernoassigns
            ,sqlWhere
            ,StaticMethod.GetProvText(Model.SoftVersion)
            };
            string sqlbody = StaticMethod.GetInParams(StaticMethod.GetSqlProcName(Model), sqlProcBodyAry);
            DataTable databody = mssqlHelp.GetDataTable(sqlbody, null);
            // The result object holds only the head table; callers get the body table only through
            // dt2.
            result.Add("Datacount", datacount);
            dt1 = datacount;
            dt2 = databody;
            return result;
        }
        public override DataTable GetDispatchGiveBackPTypeBody(GetDispatchGiveBackPTypeBodyModel Model)
        {
            string sqlProcName=string.Format("GetDispatchGiveBackPTypeBody");
            using (DbContext mssqlHelp=NewMsqlHelp(Model.Token))
            {
                DataTable data = mssqlHelp.GetDataTable(sqlProcName,
                    StaticMethod.GetProcParamData(Model), null, null, CommandType.StoredProcedure);
                return data;
            }
        }
        /// <summary>
        /// The flag is "1" only when DeliveryTimely1 is exactly "1"; null or any other value gives
        /// "0".
        /// </summary>
        public override string SubmitEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model)
        {
            string result = string.Empty;
            string sql = string.Empty;
            string bll = string.Empty;
            //接口权限保留
            if(model.DeliveryTimely1 == "1")
            {
                bll = "1";
            }
            else
            {
                bll = "0";
            }
            //用户当前权限表
            DbContext mssqlHelp=NewMsqlHelp(model.Token);
            // The permission value is read on its own context before the procedure call opens a
            // second one.
            int flagGroup = this.Get_User_Group("IsDeleteBillDiff", model.UserId, mssqlHelp).ObjToInt();
            try
            {
                object[] ste = { model.AutoId, flagGroup, model.UserId, bll };
                
                using (DbContext mssqlHelp1= NewMsqlHelp(model.Token))
                {
                    // The @p0 to @p3 placeholders bind by position to the ste array: record id,
                    // group flag, user id, flag.
                    sql = "exec " + this.GetDBName(model.Token) + DBName.Inventory + "._Proc_DistribHandle @recid=@p0,@flaggroup=@p1,@userid=@p2,@flag=@p3";
                    int data = mssqlHelp1.ExecuteSql(sql, ste);
                    // Any positive row count reports success and zero reports failure. An
                    // exception is not rethrown; its message becomes the returned string instead.
                    if (data > 0)
                    {
                        result = StaticString.修改成功;
                    }
                    else
                    {
                        result = StaticString.修改失败;
                    }
                }
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            return result;
        }
    }
}
