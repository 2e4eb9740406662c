/*
 * Runs finance report procedures, account checks and workbench logging against a per-tenant
 * database whose connection string BaseKWDAL.GetConnStrByDbName resolves from a database name.
 * Most methods build a T-SQL text, run it through BaseSqlHelper and read the first row's Content
 * or another named column, falling back to false or an empty string when no row comes back. The
 * two report methods rewrite BrandId and ZNBrand on the caller's model before splicing its values
 * into an EXEC string, so the model is changed by the call. SubmitGoAuditGoAccount and
 * SaveBelrator_UserSignLinkEvent go through a BaseDALEntity context instead and pass their values
 * as parameters.
 */
using Model;
using static Model.JsonClass;
using System;
using System.Data;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 电话系统端口公共
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal, e.g.
        /// O'Brien becomes O''Brien; null stays null and interpolates as nothing, giving ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region---资产负债表
        /// <summary>
        /// 资产负债表
        /// </summary>
        /// <param name="model">查参数</param>
        /// <returns> 返回结果</returns>
        public DataSet GetBalanceSheetReport(GetBalanceSheetReport model)
        {
            // BrandId "0" becomes the quoted literal '0'; any other value is replaced by the bare
            // number 0, so the caller's own brand value is never sent.
            if (model.BrandId == "0")
            {
                model.BrandId = "'0'";
            }
            else 
            { 
                model.BrandId = "0";
            }

            // A ZNBrand of "0" is swapped for the text T1.Brand, which is then passed quoted as a
            // string argument like the others.
            if (model.ZNBrand == "0")
            {
                model.ZNBrand = "T1.Brand";
            }

            // Arguments are positional, so their order must match the procedure; BrandId goes in
            // unquoted because it already carries its own quoting or is a bare 0.
            string sql = $@"EXEC [CALC_ERP_GetBalanceSheet]
                               {model.BrandId}
                               ,'{SqlText(model.DateType)}' -- DateType
                               ,'{SqlText(model.DictDate)}' -- DictDate
                               ,'{SqlText(model.BegTime)}' -- BegTime
                               ,'{SqlText(model.ZNBrand)}' -- ZNBrand
                               ,'{SqlText(model.PriceType)}'";
            return BaseSqlHelper.ExecuteDataset(BaseKWDAL.GetConnStrByDbName(model.DbName), sql);
        }
        #endregion

        #region---损益表
        /// <summary>
        /// 损益表
        /// </summary>
        /// <param name="model">查参数</param>
        /// <returns>返回结果</returns>
        public DataSet GetIncomeStatementReport(GetIncomeStatementReport model)
        {
            // Same BrandId and ZNBrand rewriting as the balance sheet, applied to the caller's
            // model before building the EXEC text.
            if (model.BrandId == "0")
            {
                model.BrandId = "'0'";
            }
            else
            {
                model.BrandId = "0";
            }
            if (model.ZNBrand == "0")
            {
                model.ZNBrand = "T1.Brand";
            }
            string sql = $@"EXEC [CALC_ERP_GetProfitStatement] 
                                  {model.BrandId}
                                 ,'{SqlText(model.DateType)}'
                                 ,'{SqlText(model.DictDate)}'
                                 ,'{SqlText(model.BegTime)}'
                                 ,'{SqlText(model.ZNBrand)}'
                                 ,'{SqlText(model.PriceType)}'";
            return BaseSqlHelper.ExecuteDataset(BaseKWDAL.GetConnStrByDbName(model.DbName), sql) ;
        }
        #endregion

        #region---今天账目
      
        /// <summary>
        /// 红色账户是否需要当天核销账单
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <returns>返回true需要当天核销账单 返回false不需要</returns>
        public bool RedAccountMustTodayBill(string DbName)
        {
            // Reads a single system setting row keyed by module and system code.
            string sql = @"SELECT TOP 1 Content FROM dbo.XtParam WHERE ModuleCode='422' and SystemCode='3'";
            DataTable table = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            if (table.Rows.Count > 0)
            {
                // The check is case-sensitive and exact, so "true" or "1" yields false; a missing
                // row also yields false.
                return table.Rows[0]["Content"].ToString() == "True";
            }
            return false;
        }

        /// <summary>
        /// 提交去审核报价单去账户
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="BaseInfo">接收jsonArray</param>
        /// <returns>返回成功失败 true成功 false 失败</returns>
        public bool SubmitGoAuditGoAccount(string DbName, string BaseInfo)
        {
            var result = false;
            // An empty JSON array is sent as an empty string, so the procedure receives "" rather
            // than "[]".
            if (BaseInfo == "[]") BaseInfo = "";
            string strSql = @"EXEC [ERP_SubmitGoAuditGoAccount] @BaseInfo";
            using (var context = BaseDALEntity.GetDbContext(BaseKWDAL.GetConnStrByDbName(DbName)))
            {
                // BaseInfo goes as the @BaseInfo parameter, not spliced into the text; success
                // means the procedure's single integer result is above zero.
                result = context.ExecuteSingle<int>(0, strSql, new { BaseInfo = BaseInfo }, null, null, CommandType.Text) > 0;
            }
            return result;
        }

        /// <summary>
        /// Returns the first row's MoveBillID, or "" when the procedure returns no rows or that
        /// column is empty or DBNull.
        /// </summary>
        public string IsMoveBillOutKTypeID(string DbName,string loginid)
        {
            string result="";
            string sql = string.Format(@"exec ERP_IsMoveBillOutKTypeID @LoginID='{0}'", SqlText(loginid));
            DataTable table = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            if (table.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(table.Rows[0]["MoveBillID"].ToString()))
                {
                    result = table.Rows[0]["MoveBillID"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same procedure and login filter as IsMoveBillOutKTypeID but reads the Number
        /// column of its first row, returning "" when absent or empty.
        /// </summary>
        public string IsMoveBillInKTypeID(string DbName, string loginid)
        {
            string result = "";
            string sql = string.Format(@"exec ERP_IsMoveBillOutKTypeID @LoginID='{0}'", SqlText(loginid));
            DataTable table = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            if (table.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(table.Rows[0]["Number"].ToString()))
                {
                    result = table.Rows[0]["Number"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 判断工作台账目补货金额权限
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public bool StockPermissionsFailure(String DbName)
        {
            bool flag = false;
            // The argument 1 is passed as a fixed literal; the result is true only when the first
            // row's Content is exactly "True".
            string sql = @"exec [ERP_GetDraneviaUserMoneyType] 1";
            DataTable dt = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            if (Convert.ToInt32(dt.Rows.Count) > 0) {
                if (dt.Rows[0]["Content"].ToString() == "True")
                {
                    flag = true;
                }
            }
            return flag;
        }

        public bool GetUserPower(String DbName)
        {
            bool flag = false;
            // Follows the same pattern as StockPermissionsFailure: a fixed argument of 1, and true
            // only for an exact "True" in Content.
            string sql = @"exec [ERP_GetUserPower] 1";
            DataTable dt = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            if (Convert.ToInt32(dt.Rows.Count) > 0)
            {
                if (dt.Rows[0]["Content"].ToString() == "True")
                {
                    flag = true;
                }
            }
            return flag;
        }

        public string GetSetMeeting(String DbName)
        {
            string sql = @"exec [ERP_GetSetMeeting] 1";
            DataTable dt = BaseSqlHelper.ExecuteSqlDataTable(BaseKWDAL.GetConnStrByDbName(DbName), sql);
            // Expects at least one row; on an empty table Rows[0] throws instead of returning a
            // default.
            return dt.Rows[0]["Content"].ToString();
           
        }

        
        #endregion

        #region--修改产品
        /// <summary>
        /// 电话总机修改产品
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public bool UpdatePTypeEdit(UpdateP UPback)
        {
            return false;
        }
        #endregion

        #region 工作台 记录 工作台 账目等操作记录
        /// <summary>
        /// 工作台、 记录 工作台 账目等操作记录
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="WorkBenchID"></param>
        /// <param name="EventTime"></param>
        /// <param name="EventID"></param>
        /// <param name="EventName"></param>
        /// <param name="EventDetailID"></param>
        /// <returns>返回成功失败 true成功 false 失败</returns>
        public bool SaveBelrator_UserSignLinkEvent(string DbName, string WorkBenchID, string EventTime,
            string EventID, string EventName, string EventDetailID)
        {
            bool result = false;
            string sql = @"[dbo].[ERP_SaveBelrator_UserSignLinkEvent]";
            using (var context = BaseDALEntity.GetDbContext(BaseKWDAL.GetConnStrByDbName(DbName)))
            {
                // In C#, @WorkBenchID names the property WorkBenchID, so the anonymous object
                // carries the five procedure parameters; true only when Execute reports a count
                // above zero.
                result = context.Execute(sql, new
                {
                    @WorkBenchID = WorkBenchID,
                    @EventTime = EventTime,
                    @EventID = EventID,
                    @EventName = EventName,
                    @EventDetailID = EventDetailID
                },
                null,
                null,
                null) > 0;
            }
            return result;
        }
        #endregion

        #region 获取品牌信用额度账户
        public String brandarcontrollineofcredit(String DbName)
        {
                string sql = "proc_CRM_Brandarcontrollineofcredit";
                // ExecuteScalar returns the first column of the first row of the procedure's
                // result, converted to its string form.
                return BaseSqlHelper.ExecuteScalar(BaseKWDAL.GetConnStrByDbName(DbName), sql).ToString();
        }
        #endregion
    }
}
