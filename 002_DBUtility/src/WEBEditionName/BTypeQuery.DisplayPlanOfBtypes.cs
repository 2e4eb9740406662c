/*
 * Runs read-only queries against a database chosen by name and returns the rows as a DataTable.
 * Each method opens its own context, fills an SQL template held in resources, runs it as text and
 * disposes the context in a finally block, so the connection is released even when the query
 * throws.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Web;
using Model;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        public override DataTable ExportImages(string agreementBillID, string dBName)
        {
            DataTable dt = new DataTable();
            string cmdText = string.Empty;
            DbContext db = DbContextFactory.Create(GetConnectString, dBName);
            try
            {
                // The ID is placed straight into the SQL text, so each single quote is doubled
                // (O'B becomes O''B) to keep the string literal closed.
                cmdText = string.Format(Resources.ResourceUAT.ExportImages, agreementBillID.Replace("'", "''"));
                dt = db.DoQuery(cmdText, null, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.DbDispose();
                }
            }
            return dt;
        }

        #region 获取配置项的展开计划书（B类）
        /// <summary>
        /// 获取配置项的展开计划书（B类）
        /// </summary>
        public override DataTable GetDisplayPlanOfBTypeData(string DisplayBillID, string DBName)
        {
            DbContext db = DbContextFactory.Create(GetConnectString, DBName);
            try
            {
                // The ID reaches the query as the @tskplnbll parameter, so it needs no quote
                // escaping here.
                object mainfilterCondition = new { tskplnbll = DisplayBillID };
                string taskFilter = string.Format(Resources.ResourceUAT.GetDispalyPlanForB, "BC_TASK_PLAN_INFO.BillID=@tskplnbll and BC_TASK_PLAN_INFO.StatusCode='1100010'", QueryOrder.OrderByDesc("BC_TASK.OverdueTime"));

                // The finally block still runs after this return, disposing the context.
                return db.DoQuery(taskFilter, mainfilterCondition, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.DbDispose();
                }
            }
        }
        #endregion
    }
}
