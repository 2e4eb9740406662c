/*
 * Fetches the detail rows of a dispatch bill for the organisation in model.FillIORGID, using two
 * round trips to that organisation's Grasp database. A stored procedure first returns the bill's
 * business status, which is passed back through the ref parameter. A text query is then built from
 * resource fragments and organisation-specific table and view names, and its rows are returned.
 * Any exception is logged against the organisation, and the method returns whatever table it held
 * at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Web;
using static Model.JsonClass;
using DBUtility;
using System.Runtime.Caching;
using System.Collections.Concurrent;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 基础项目获取值
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取配送单对应的明细
        /// </summary>
        public DataTable GetDispatchBillBodyDetail(GetDispatchBillCourse model, ref string DispatchStatus)
        {
            // Starts as an empty table, so callers get an empty table rather than null when the
            // first call fails.
            DataTable dtResult = new DataTable();
            try
            {
                string dbname = Function.GetDBName(SysType.Grasp, model.FillIORGID);
                // The procedure name is qualified with the resolved database name so that it runs
                // in that organisation's database.
                string sql = string.Format(@"{0}.dbo.PRC_Dis_DisBillBody_Web", dbname);
                using (DbContext db = DAFactory.CreateContext(DBType.Grasp, model.FillIORGID))
                {
                    string spName = sql;
                    System.Collections.Generic.Dictionary<string, object> paraDic = model.ToDictionary();
                    int? commandTimeout = null;
                    dtResult = BaseService.Instance.ExecuteSelectSP(db, spName, paraDic, null, commandTimeout, CommandType.StoredProcedure);
                }
                // The status comes from the first row only; an empty result means the bill has not
                // been sent and is reported with the NoSend resource text.
                if (dtResult.Rows.Count > 0)
                {
                    DispatchStatus = dtResult.Rows[0]["BusinessStatus"].ToString();
                }
                else
                {
                    DispatchStatus = Resources.Resource.NoSend;
                }
                StringBuilder sbSql = new StringBuilder();
                StringBuilder sbTotalSql = new StringBuilder();
                // Default source clause, where {0} in the resource text receives dbname; the joins
                // below pair the upload and detail views with the material table.
                sql = string.Format(Resources.Resource.SelectFromTable + baseData.GetTableName(model.FillIORGID, GraspBaseDataEnum.BaseOilMaterial) + Resources.Resource.WhereDBH, dbname);
                sbTotalSql.Append(Resources.Resource.LeftJoinTable + baseData.GetViewName(model.FillIORGID, GraspBaseDataEnum.VFillIODetailUpLoad) + Resources.Resource.InnerJoinTable);
                sbTotalSql.Append(Resources.Resource.LeftJoinTableFillIOInfo + baseData.GetViewName(model.FillIORGID, GraspBaseDataEnum.VFillIODetail) + Resources.Resource.LeftJoinTableMateria);
                // Plat organisations replace both the source clause and the joins with the assign
                // and direct bill views, then wrap the clause in the BackupsString format.
                if (model.FillIORGID == Resources.Resource.Plat)
                {
                    sql = Resources.Resource.DirectStringFormat;
                    sbTotalSql.Clear();
                    sbTotalSql.Append(Resources.Resource.LeftJoinTable + baseData.GetViewName(model.FillIORGID, GraspBaseDataEnum.VAsignBillBody) + Resources.Resource.InnerJoinTable);
                    sbTotalSql.Append(Resources.Resource.LeftJoinTableFillIOInfo + baseData.GetViewName(model.FillIORGID, GraspBaseDataEnum.VDirectBillBody) + Resources.Resource.LeftJoinTableMateria);
                    if (model.FillIORGID == Resources.Resource.assignbill)
                    {
                        sql = Resources.Resource.AssignStringFormat;
                        sbTotalSql.Append(Resources.Resource.RelPreBody);
                    }
                    sql = string.Format(Resources.Resource.BackupsString, sql);
                }
                else if (model.FillIORGID.Substring(0, 2) == Resources.Resource.assignbill)
                {
                    sql = string.Format(Resources.Resource.AbnormalStringFormat, dbname);
                    sbTotalSql.Append(Resources.Resource.DowSaleOrder);
                }
                // In the final text, {0} takes the chosen source clause and {1} takes the join
                // fragments, placed around the VDistrBillD table name.
                sbSql.AppendFormat(Resources.Resource.BackupsOne + baseData.GetTableName(model.FillIORGID, GraspBaseDataEnum.VDistrBillD) + Resources.Resource.TimeOutPRC, sql, sbTotalSql);
                using (DbContext db = DAFactory.CreateContext(DBType.Grasp, model.FillIORGID))
                {
                    string spName = sbSql.ToString();
                    System.Collections.Generic.Dictionary<string, object> paraDic = model.ToDictionary();
                    int? commandTimeout = null;
                    // Runs as plain text with the same parameter dictionary as the procedure, and
                    // its rows replace the status rows as the returned table.
                    dtResult = BaseService.Instance.ExecuteSelectSP(db, spName, paraDic, null, commandTimeout, CommandType.Text);
                }
            }
            catch (System.Exception ex)
            {
                // If the second query throws, the procedure's rows are returned and DispatchStatus
                // keeps the value set above.
                LogHelper.WriteLog(model.FillIORGID, Resources.Resource.GetBillInfo, ex.ToString());
            }
            return dtResult;
        }
    }
}
