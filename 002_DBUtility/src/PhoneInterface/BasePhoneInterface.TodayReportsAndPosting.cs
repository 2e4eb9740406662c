/*
 * Runs mobile-side reports and bill actions against a named account database. Each method either
 * builds a SQL string from its arguments and runs it through
 * db.Factory(...).WithConnection(db.CreateIDbConnection(...)), or calls a stored procedure through
 * DbContext or FreeGrid_BillStateCheck, and returns a DataTable, bool or string. Text arguments
 * are mostly placed inside SQL literals after doubling single quotes or stripping '#'. Only
 * AlonePosting passes values as SqlDbParameters. The methods keep no state of their own between
 * calls, so they can be called in any order.
 */
using System;
using System.Linq;
using System.Data;
using Newtonsoft.Json;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机端接口调用
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 根据经营报表的传入条件取得报表数据
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="LoginID">当前用户账套ID</param>
        /// <param name="UserID">当前用户ID</param>
        /// <returns></returns>
        public DataTable GetSignTotalDatadal(string EditionName, string DbName,  string BeginDate, string EndDate, string LoginID, string UserID)
        {
            DataTable dtable = new DataTable();
            // The base query is built before the filter, so it receives the raw arguments rather
            // than the escaped or '#'-stripped forms used below.
            string standSql = MakeSignTotalFormParamSql(EditionName, DbName, BeginDate, EndDate, UserID, LoginID);
            string filtersql = "";
            // Doubling single quotes keeps the user ID inside the quoted literal. With UserID "u1"
            // the filter becomes " createby  ='u1' OR ".
            if (!string.IsNullOrEmpty(UserID))
            {
                filtersql = string.Format(" {0}  ='{1}' {2} ", "createby", UserID.Replace("'", "''"), "OR");
            }
            // The date range is added only when both ends are given, and it is appended after any
            // user clause. With "u1" and dates B and E the filter reads " createby  ='u1' OR
            // createdate >= #B# AND  createdate <= #E# ".
            if (!string.IsNullOrEmpty(BeginDate) && !string.IsNullOrEmpty(EndDate))
            {
                // Any '#' is removed from each date so it cannot close the #...# date literal
                // early.
                string[] strarr = new string[] { filtersql, " createdate >= #", BeginDate.Replace("#", ""), "# AND  createdate <= #", EndDate.Replace("#", ""), "# " };
                filtersql = string.Concat(strarr);
            }
            try
            {
                PublicHelper pub = PublicHelper.getInstance();
                string EditionDesc = "";
                // Which edition text is used depends on GetGradeIn for this database and login.
                // Only the else branch passes LoginID to the format call.
                if (pub.GetGradeIn(DbName, LoginID))
                {
                    EditionDesc = string.Format("");
                }
                else
                {
                    EditionDesc = string.Format("", LoginID);
                }
                string[] paramArray = { "", standSql, "", EditionDesc, "" };
                // Any {0} and {1} placeholders in the joined template are filled with LoginID and
                // the filter built above.
                string editionSql = string.Format(string.Concat(paramArray), LoginID, filtersql);
                dtable = db.Factory(DbName, "").WithConnection(db.CreateIDbConnection(DbName, "")).FillDataTable(editionSql);
            }
            catch (Exception)
            {
                dtable = new DataTable();
            }
            return dtable;
        }
        /// <summary>
        /// 将单据备注更新为当前日期
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="EditionName">版本号</param>
        /// <param name="BTypeRecID">销售单ID</param>
        /// <param name="visitDate">日期</param>
        /// <returns></returns>
        public bool updateVisitDate(string DbName, string EditionName, int BTypeRecID, string visitDate)
        {
            // A record ID of 0 counts as success without touching the database.
            if (BTypeRecID != 0)
            {
                string updatesql = string.Format("update btype set remark='{1}' where recid={0} ", BTypeRecID, DateTime.Now.ToString(""));
                int i = db.Factory(DbName, "").WithConnection(db.CreateIDbConnection(DbName, "")).ExecuteNonQuery(updatesql);
                // With a non-zero ID, success means at least one btype row was updated. An unknown
                // ID returns false.
                if (i > 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取单据类型列表
        /// </summary>
        /// <param name="DBName">账套名称</param>
        /// <param name="loginid">当前登录账套的ID</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="type">以及类型</param>
        /// <param name="typename">类型名称</param>
        /// <returns></returns>
        public DataTable GetBillTypeList(string DBName, string loginid, string billtype, string type, string typename)
        {
            // isnull turns missing type, billstyle and data-source flags into 0. The trailing
            // "1=1" lets each filter start with " and".
            string sql = "select recid,billtype,typename,isnull(type,0) type,isnull(billstyle,0) billstyle,isnull(FlagDataSource,0) FlagDataSource,   isnull(FlagDataSource1,0) FlagDataSource1    from billtype where 1=1 ";
            // Only one filter applies, in this priority: billtype, then type, then typename. Later
            // arguments are ignored once an earlier one is non-empty.
            if (!string.IsNullOrEmpty(billtype))
            {
                // int.Parse throws FormatException on non-numeric input, so only a number reaches
                // the SQL.
                sql += " and billtype =" + int.Parse(billtype) + " ";
            }
            else if (!string.IsNullOrEmpty(type))
            {
                // A type other than these two values adds no condition and returns every bill
                // type.
                if (type.Equals("进货"))
                {
                    sql += " and billstyle not in(6,7,34,8,9,10,11,12,17,19,38) and FlagDataSource=0";
                }
                else if (type.Equals("销售"))
                {
                    sql += " and billstyle not in (13,14,15,16,18,21,28,29,30,33,39) and FlagDataSource=0";
                }
            }
            else if (!string.IsNullOrEmpty(typename))
            {
                // The name is matched as a substring, with quotes doubled so it stays inside the
                // LIKE literal.
                sql += " and typename like '%" + typename.Replace("'", "''") + "%' ";
            }
            DataTable dtable = new DataTable();
            string editionSql = string.Concat("", sql, "");
            dtable = db.Factory(DBName, "").WithConnection(db.CreateIDbConnection(DBName, "")).FillDataTable(editionSql);
            return dtable;

        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="weichatid"></param>
        /// <returns></returns>
        public DataTable GetUserList(string DBName, string weichatid)
        {
            // A null weichatid is treated as an empty string. The query keeps only rows with
            // vochertype 1 that are not locked and not voided.
            string filterSql = " vochertype=1 and locked=0 and weichatid='" + (weichatid ?? "").Replace("'", "''") + "' and voidflag=0 ";
            return db.Factory(DBName, "").WithConnection(db.CreateIDbConnection(DBName, "")).FillDataTable(filterSql);
        }
        /// <summary>
        /// 获取今日战报
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="stradate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public DataTable GetToDayReport(string DBName, string stradate, string enddate)
        {
            // Null dates become empty strings, and quotes are doubled before the dates are placed
            // in the BETWEEN literals. BETWEEN includes both ends.
            stradate = (stradate ?? "").Replace("'", "''");
            enddate = (enddate ?? "").Replace("'", "''");
            // Three result sets are unioned, and column names come from the first. The first keeps
            // rows with an empty 首销标识, and billname appends '->新客户', nothing, or '->老客户' based on
            // 订单客户首销标记. The second joins billtypeall on billstyle and negates values whose sort is
            // not 1, so a row with sort 2 and money 100 shows -100. The third adds one '合计' row
            // summing the signed values over the same date range.
            string sql = "select billname=首销标识+case when isnull(订单客户首销标记,'')='新客户' then '->新客户' when isnull(订单客户首销标记,'')='' then '' else '->老客户' end,首销标识,订单客户首销标记,bnum,money,zhekoumoney,mlmoney from tb_todaysignrep where bdate between '"
                        + stradate + "' and '" + enddate + "' and 首销标识=''"
                        + " union all "
                        + "select b1.billtype,首销标识,订单客户首销标记,case b1.sort when 1 then bnum else -bnum end bnum,"
                        + "case b1.sort when 1 then money else -money end money, "
                        + "case b1.sort when 1 then zhekoumoney else -zhekoumoney end zhekoumoney,"
                        + "case b1.sort when 1 then mlmoney else -mlmoney end mlmoney from "
                        + "tb_todaysignrep left join billtypeall b1 on tb_todaysignrep.首销标识=b1.billstyle where bdate between '" + stradate + "' and '" + enddate + "' and 首销标识<>''"
                        + " union all "
                        + " select '合计','',0,sum(case b1.sort when 1 then bnum else -bnum end) bnum,"
                        + " sum(case b1.sort when 1 then money else -money end) money,sum(case b1.sort when 1 then zhekoumoney else -zhekoumoney end) zhekoumoney,"
                        + " sum(case b1.sort when 1 then mlmoney else -mlmoney end) mlmoney from "
                        + "tb_todaysignrep left join billtypeall b1 on tb_todaysignrep.首销标识=b1.billstyle where bdate between '" + stradate + "' and '" + enddate + "'";
            return db.Factory(DBName, "").WithConnection(db.CreateIDbConnection(DBName, "")).FillDataTable(sql);
        }
        /// <summary>
        /// 今日回款
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="stradate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public DataTable GetToDayPaymoneyReport(string DBName, string stradate, string enddate)
        {
            // Null dates become empty strings, and quotes are doubled before the dates are
            // concatenated into the statement.
            stradate = (stradate ?? "").Replace("'", "''");
            enddate = (enddate ?? "").Replace("'", "''");
            string sql = "" + stradate + "' and '" + enddate + "";
            return db.Factory(DBName, "").WithConnection(db.CreateIDbConnection(DBName, "")).FillDataTable(sql);
        }
        /// <summary>
        /// 获取账套名称和服务器号
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetBelrator_User(string DBName, string @where)
        {
            DataTable dtable = new DataTable();
            // The where argument is appended verbatim after "in(", so the caller must supply the
            // ID list and the closing parenthesis.
            string strsql = " select recid as NumberID,Name as DataSource from Belrator_User  where recid in(" + @where;
            dtable = db.Factory(DBName, "").WithConnection(db.CreateIDbConnection(DBName, "")).FillDataTable(strsql);
            return dtable;
        }
        /// <summary>
        /// 单据单个过账
        /// </summary>
        /// <param name="LoginID"></param>
        /// <param name="DbName"></param>
        /// <param name="vchcode"></param>
        /// <param name="BillIndexType"></param>
        /// <returns></returns>
        public DataTable AlonePosting(string LoginID, string DbName, string vchcode, string BillIndexType)
        {
            DataTable dtable = new DataTable();
            DataColumn DC = dtable.Columns.Add("ResultTypeCode", typeof(string));
            DataColumn DCMes = dtable.Columns.Add("ResultMessage", typeof(string));
            // The context is disposed in the finally block. Exceptions from the procedure call
            // propagate to the caller instead of being caught.
            DbContext ctx = DbContext.DbContextWithConnectionString(DbSetting.ConnectStr, DbName);
            try
            {
                SqlDbParameters parameters = SqlDbParameters.CreateDynamicSqlPara();
                parameters.Add("@LoginID", LoginID);
                parameters.Add("@vchcode", vchcode);
                // @BillIndexType is sent only when it is non-empty. Otherwise the procedure
                // receives no value for it.
                if (!string.IsNullOrEmpty(BillIndexType))
                {
                    parameters.Add("@BillIndexType", BillIndexType);
                }
                // @NewVchCode is an input/output parameter that starts empty. Its value after the
                // call becomes the ResultMessage.
                parameters.Add("@NewVchCode", string.Empty, DbType.String, ParameterDirection.InputOutput, null, null, null);
                // The integer returned by ExecuteSprocNonQuery is stored as the ResultTypeCode
                // text. The table always holds exactly one row when the call succeeds.
                int result = ctx.ExecuteSprocNonQuery("usp_WeChat_AccBookSaveOneState", parameters, null, null);
                DataRow DR = dtable.NewRow();
                DR[DC] = result;
                DR[DCMes] = parameters.Get<string>("@NewVchCode");
                dtable.Rows.Add(DR);
            }
            finally
            {
                if (ctx != null)
                {
                    ctx.Dispose();
                }
            }

            return dtable;
        }
        /// <summary>
        /// 单据单个复核检查新接口
        /// </summary>
        /// <param name="Cmode"></param>
        /// <param name="Model"></param>
        /// <returns></returns>
        public string AloneCMPostingCheck(string Cmode, Model.JsonClass.GraspBillDlyAccountObject Model)
        {
            DataTable dtable = new DataTable();
            string MessageString = "";
            // The check procedure receives the bill's vchcode, the Cmode argument, RelationID and
            // BilltypeID, all taken from Model.BillObject.
            MessageString = CommanWeChatApi.FreeGrid_BillStateCheck.ExecuteCheckMethod(DbSetting.DbConnStr, "usp_GetOneBillDetail", Model.BillObject.vchcode, Cmode, Model.BillObject.RelationID, Model.BillObject.BilltypeID);
            // The "组合品操作错误" message is turned into an empty string, so callers treat it the same
            // as a check that returned no message.
            if (MessageString == "组合品操作错误")
            {
                MessageString = "";
            }
            return MessageString;
        }

    }

}
