/*
 * Builds SQL text for an ERP data layer and runs it against the database named by DBName. Caller
 * values are joined with query fragments from the base class, with single quotes doubled by
 * EscapeSql first. The employee lookup opens a DbContext and disposes it in a finally block. The
 * other methods get a helper from ConParameter.DbContextObj and run a query or a scalar. The
 * money-bill list builds one filter string and uses it in two queries: one for the total count and
 * one for a single page.
 */
using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// ERPA8标准版本
    /// </summary>
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// 用部分员工进入系统
        /// </summary>
        /// <param name="DBName">账套</param>
        /// <param name="loginID">操作员</param>
        /// <param name="From">模块</param>
        /// <returns></returns>
        public override DataTable GetEmployeeAll(string DBName, string loginID, string From)
        {
            DataTable dtList = new DataTable();
            string strsql = string.Empty;
            // When From is empty, strsql stays empty, so nothing is placed into the employee
            // query's format slot. Otherwise the escaped operator id is put between two fragments.
            if (From != "")
            {
                strsql = invDeptEmployeeForSP + EscapeSql(loginID) + HRDeptEmployee;
            }
            DbContext _dc = Helper.DbContextHelper.GetDbcontext(DBName);
            try
            {
                string strEmployee = string.Format(GetEmployeeAllByDeptID, strsql);
                dtList = _dc.ExecuteDataTable(strEmployee, null, null, null);
            }
            finally
            {
                // Disposal is in finally, so the context is released even if the query throws.
                if (_dc != null)
                {
                    _dc.Dispose();
                }
            }
            return dtList;
        }

        /// <summary>
        /// 查询资金单据列表
        /// </summary>
        /// <returns>返回数据集</returns>
        public override DataTable GetMoneyBillTableList(string beginbilldate, string endbilldate, string beginusedate,
                                                                            string endusedate, string loginid, string btypeid,
                                                                            string moneyname, string ExplainName, string billtypeid, string state,
                                                                            string atypeid, string accountid, int page, int pagesize,ref int count,
                                                                            string DBName)
        {
            GraspBaseData _gb = new GraspBaseData();
            string str = "";
            // Each range filter is added when either bound is given. If only endbilldate is set,
            // an empty beginbilldate is still placed in the text.
            if (beginbilldate != "" || endbilldate != "")
            {
                str = str + dbersa8ArchiveMainBillDate + EscapeSql(beginbilldate) + GreaterOrEqual + EscapeSql(endbilldate) + and;
            }
            if (beginusedate != "" || endusedate != "")
            {
                str = str + dbersa8ArchiveMainUseDate + EscapeSql(beginusedate) + GreaterOrEqual + EscapeSql(endusedate) + and;
            }
            if (loginid != "")
            {
                str = str + dbersa8alterUserIDForTop8Table + EscapeSql(loginid) + and;
            }
            if (btypeid != "")
            {
                str = str + dbersa8atBillTypeForTop8Table + EscapeSql(btypeid) + and;
            }
            if (moneyname != "")
            {
                // This filter and the ExplainName filter end with Equal rather than and. The
                // appends run in a fixed order, so each fragment follows the one before it.
                str = str + dbersa8cBodyMemoForTop8Table + EscapeSql(moneyname) + Equal;
            }
            if (ExplainName != "")
            {
                str = str + dbersa8ExplainNameForTop8Table + EscapeSql(ExplainName) + Equal;
            }
            if (billtypeid != "")
            {
                str = str + dbersa8cHeadTypeForTop8Table + EscapeSql(billtypeid) + and;
            }
            if (state != "")
            {
                str = str + dbersa8cIsTempForTop8Table + EscapeSql(state) + and;
            }
            if (atypeid != "")
            {
                // The atypeid and accountid filters end with ConditionEnd instead of and.
                str = str + dbersa8mergeFlagForTop8Table + EscapeSql(atypeid) + ConditionEnd;
            }
            if (accountid != "")
            {
                str = str + dbersa8cAccountForTop8Table + EscapeSql(accountid) + ConditionEnd;
            }
            // count is the number of rows the count query returns with the filter, not a scalar
            // value. Each call to DbContextObj gets its helper separately.
            count = ConParameter.DbContextObj(DBName).Query(StrCountByArchiveMainAll + str).Tables[0].Rows.Count;
            // The format slots are filled as {0} pagesize, {1} filter text and {2} page.
            return ConParameter.DbContextObj(DBName).Query(string.Format(StrGetMoneyBillList, pagesize, str, page)).Tables[0];
        }

        /// <summary>
        /// 根据userCode读取typeid
        /// </summary>
        /// <returns></returns>
        public override string GetTypeIDByUserCode(string usercode, string DBName)
        {
            // Convert.ToString turns a null scalar into an empty string.
            return Convert.ToString(ConParameter.DbContextObj(DBName).ExecuteScalar(StrGetTypeidValue + EscapeSql(usercode) + isErpUser));
        }

        /// <summary>
        /// 根据userCode数量
        /// </summary>
        /// <returns></returns>
        public override int GetNumByBUserCode(string busercode, string DBName)
        {
            // The cast needs the scalar to be a boxed int. A null or a value of another type
            // throws.
            return (int)ConParameter.DbContextObj(DBName).ExecuteScalar(string.Format(GetNumByBUserCodeJoin, EscapeSql(busercode)));
        }

        /// <summary>
        /// This overload shares a name with the string version but returns an int. The arguments
        /// fill the format slots in the order busercode, fullname, logincode, bfullname.
        /// </summary>
        public override int GetTypeIDByUserCode(string busercode, string logincode,string bfullname, string fullname, string DBName)
        {
            DbHelperSQL db = ConParameter.DbContextObj(DBName);
            string strList = StrGetNumByBUserCodeChildNote;
            return (int)db.ExecuteScalar(string.Format(strList, EscapeSql(busercode), EscapeSql(fullname), EscapeSql(logincode), EscapeSql(bfullname)));
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
