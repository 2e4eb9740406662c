/*
 * Reverses the audit of an inventory bill and builds a sales-total report query against a company
 * database. CMUnAuditing checks some bill types with SubmitBill.BillCheckMessage first. It then
 * runs two stored procedures in order: one updates the bill's audit flag and one writes a log
 * record. It returns "1" for success and "0" for failure. GetSaleTotalReport builds a date filter
 * with quotes doubled by EscapeSqlLiteral. It places that filter into SQL assembled from resource
 * fragments and runs the query through SqlHelper.Query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 进销存单据反审核
    /// </summary>
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        /// <summary>
        /// 进销存单据反审核
        /// </summary>
        /// <param name="DbName">公司数据库名称</param>
        /// <param name="LoginID">登录人id</param>
        public string CMUnAuditing(string DbName, string LoginID, string nBillID, string BillIndexType, string OperatorId, string AudExplain,string AudStat)
        {
            #region 状态校验
            // Two codes are literals and four are looked up from resources. Only bill types in
            // this list go through the block check below.
            string[] notAudited = new string[]
            {
                "FBLUR0U0AAA32001",
                "00000000FBL30000",
                StringResources.GetString(46744),
                StringResources.GetString(46367),
                StringResources.GetString(46399),
                StringResources.GetString(46119)
            };
            if (notAudited.Contains(BillIndexType))
            {
                //校验禁止反记账,允许反审核时一定能反记账
                SubmitBill sbBill = new SubmitBill();
                // The check runs for AllBillClass.发票审核 with the inherited EditionName. Any
                // non-empty message means the bill is blocked.
                string billMessage = sbBill.BillCheckMessage(DbName, LoginID, AllBillClass.发票审核, nBillID, EditionName);
                if (!string.IsNullOrEmpty(billMessage))
                {
                    TraceLog.WriteLog(
                        string.Concat("禁止反记账", nBillID, StringResources.GetString(7995644), billMessage));
                    // Returning here writes nothing to the database, so the bill keeps its current
                    // audit state.
                    return "0";
                }
            }
            #endregion

            // The time is taken once and passed as @adtAudTime to both procedures, so the flag
            // update and the log record carry the same time.
            DateTime checkTimestamp = DateTime.Now;
            // checkTimestamp goes in by ref. The returned string, not the DateTime, is what both
            // procedures receive.
            string tsMessage = DateTimeHelper.DateD10ToD8(ref checkTimestamp, StringResources.GetString(153699));
            try
            {
            #region 更新单据审核标记
            IDataParameter[] parameters = new IDataParameter[]
                {
                    new SqlParameter(StringResources.GetString(7995651), AllBillClass.发票审核),
                    new SqlParameter("@llBillID", nBillID),
                    new SqlParameter("@strBillIndexType", BillIndexType),
                    new SqlParameter("@usOperatorID", OperatorId),
                    new SqlParameter("@adtAudTime", tsMessage),
                    new SqlParameter("@cRefuseReason", AudExplain)
                };
            // The flag update runs before the log step. Only an exception here makes the method
            // return "0", and then the log procedure is never called.
            bool b = DBOperation.ExecNoQuery(CMBO_196.CommandSqlProvider(DbName), "usp_updateStockRecBillAudInfo", parameters);

            #endregion
            }
            catch (Exception ex)
            {
                TraceLog.WriteLog(string.Format(StringResources.GetString(7995742), nBillID, ex.ToString()));
                return "0";
            }
            try
            {
            #region 写入审核时间
            IDataParameter[] parameters = new IDataParameter[]
                {
                    new SqlParameter(StringResources.GetString(7214856), AllBillClass.发票审核),
                    new SqlParameter("@BillID", nBillID),
                    new SqlParameter("@BillIndexType", BillIndexType),
                    new SqlParameter("@OperatorId", OperatorId),
                    new SqlParameter("@adtAudTime", tsMessage),
                    new SqlParameter(StringResources.GetString(6046523), AudStat),
                    new SqlParameter("@AudExplain", AudExplain)
                };
            // If this log step throws, the error is only written to TraceLog and the method still
            // returns "1", so a bill can be unaudited without a log row.
            bool b = DBOperation.ExecNoQuery(CMBO_196.CommandSqlProvider(DbName), "USP_UnAuditInsertSysLogKCX", parameters);

            #endregion
            }
            catch (Exception ex)
            {
                TraceLog.WriteLog(string.Format(StringResources.GetString(7995879), nBillID, ex.ToString()));
            }
            return "1";
        }

        public override DataTable GetSaleTotalReport(GetStockARTotalReport m)
        {
            string sysStr = string.Empty;
            // The filter wraps DateFrom and DateTo in resource fragments. Both dates pass through
            // EscapeSqlLiteral first, so a value such as O'Neil enters the SQL as O''Neil.
            sysStr = string.Concat(new string[]
            {
                StringResources.GetString(7995932),
                EscapeSqlLiteral(m.DateFrom),
                StringResources.GetString(7995965),
                EscapeSqlLiteral(m.DateTo),
                StringResources.GetString(50560)
            });
            // MainWhere is passed on as given, together with the bill type "销售发票".
            sysStr += GetSaleTotalShowField(this, "销售发票", m.MainWhere);

            DataTable rsdt = new DataTable();
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append(StringResources.GetString(7996002));
            sbSQLCommand.Append(StringResources.GetString(7996168));
            sbSQLCommand.Append(StringResources.GetString(7996291));
            sbSQLCommand.Append(StringResources.GetString(7996441));
            sbSQLCommand.Append(StringResources.GetString(7996564));
            sbSQLCommand.Append(StringResources.GetString(7996718));
            sbSQLCommand.Append(StringResources.GetString(7997128));
            sbSQLCommand.Append(StringResources.GetString(7997398));
            // sysStr enters the query three times: through this format placeholder and appended at
            // 122 and 126. Changing the filter therefore changes all three parts of the query.
            sbSQLCommand.Append(string.Format(StringResources.GetString(7997525), sysStr, StringResources.GetString(7997632)));
            sbSQLCommand.Append(StringResources.GetString(7997677));
            sbSQLCommand.Append(StringResources.GetString(7997704));
            sbSQLCommand.Append(StringResources.GetString(7997797));
            sbSQLCommand.Append(StringResources.GetString(55643) + sysStr);
            sbSQLCommand.Append(StringResources.GetString(7998167));
            sbSQLCommand.Append(StringResources.GetString(7998196));
            sbSQLCommand.Append(StringResources.GetString(7998273));
            sbSQLCommand.Append(StringResources.GetString(55643) + sysStr);
            sbSQLCommand.Append(StringResources.GetString(7998557));
            // The query runs against the database named by m.DbName, and its rows are filled into
            // rsdt.
            return SqlHelper.Query(CMBO_196.CommandSqlProvider(m.DbName), sbSQLCommand.ToString(), rsdt);
        }

        /// <summary>
        /// A null value becomes an empty string. Any other value is converted with ToString and
        /// each single quote is doubled, following the SQL string-literal rule.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString().Replace("'", "''");
        }
    }
}
