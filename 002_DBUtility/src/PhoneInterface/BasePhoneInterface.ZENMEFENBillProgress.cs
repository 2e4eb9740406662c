/*
 * Two phone-interface operations that each run a stored procedure on the shared database chosen by
 * AgentID(Model) and return what it yields. The dispatch-progress query passes four request fields
 * as parameters inside a transaction. It then reshapes the first returned row into a nested
 * dictionary: response fields at the top level, plus three sub-dictionaries. The submit-bill call
 * passes parameters built from the order info and hands back the raw table. Each opens its
 * database context in a using block, so the connection is disposed before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Model;
using DBUtility.PhoneInterface;
using System.Web.Configuration;
using System.Security.Cryptography;
using Singletons;

using static Model.OrderClassModel;
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 查询单据调度和终端消费查询
        /// </summary>
        public Dictionary<string, Object> ZENMEFENGetBillDispatchProgress(ZENMEFENGetBillDispatchProgressModel Model, ref string ResCode, ref string ResMessage)
        {
            // ResDic is the returned map; Result, DBParam and OrderDic are added to it as nested
            // values only when the procedure returns a row.
            Dictionary<string, Object> ResDic = new Dictionary<string, object>();
            Dictionary<string, Object> Result = new Dictionary<string, object>();
            Dictionary<string, Object> DBParam = new Dictionary<string, object>();
            Dictionary<string, Object> OrderDic = new Dictionary<string, object>();
            DataTable DT = new DataTable();
            string Warring = string.Empty;
            // Each required field that is null or empty appends its resource message to Warring;
            // none of these checks returns early, so the query still runs.
            if (string.IsNullOrEmpty(Model.type))
            {
                Warring = Warring + StringResources.GetString(7500710);
            }
            if (string.IsNullOrEmpty(Model.businesstype))
            {
                Warring = Warring + StringResources.GetString(7500773);
            }
            if (string.IsNullOrEmpty(Model.OrderID))
            {
                Warring = Warring + StringResources.GetString(7500824);
            }
            if (string.IsNullOrEmpty(Model.GainIndex))
            {
                Warring = Warring + StringResources.GetString(7500911);
            }
            string ResWarring = string.Format("GetBillDispatchProgress_WARRING", Warring);
            using (DbContext Db = DbForupm.ShareDB(AgentID(Model)))
            {
                try
                {
                    // The single procedure call runs inside a transaction that is committed as
                    // soon as it succeeds.
                    IDbTransaction Trans = Db.BeginTransaction();
                    int? Time = 0;
                    // The four request fields travel as one anonymous object; the command text is
                    // executed as a stored procedure name.
                    DT = Db.ExecuteDataTable(ResWarring.ToString(), new { Model.businesstype, Model.type, Model.OrderID, Model.GainIndex }, Trans, Time, CommandType.StoredProcedure);
                    Db.Commit();
                }
                catch (Exception)
                {
                    if (Db.IsClosed)
                    {
                        Db.Rollback();
                    }
                    // A bare throw rethrows the original exception with its stack, so the row
                    // mapping below is skipped.
                    throw;
                }
            }
            // Only the first row is read; with no rows the caller gets an empty dictionary, and a
            // missing column in that row would throw.
            if (DT.Rows.Count > 0)
            {
                // respcode, respmsg and resptime are copied twice, once here at the top level and
                // again into DBParam.
                ResDic.Add("respcode", DT.Rows[0]["respcode"].ToString());//响应码
                ResDic.Add("respmsg", DT.Rows[0]["respmsg"].ToString());//相应说明
                ResDic.Add("resptime", DT.Rows[0]["resptime"].ToString());//响应时间
                // The same resource string serves as both the dictionary key and the column name
                // read from the row.
                Result.Add(StringResources.GetString(6777047), DT.Rows[0][StringResources.GetString(6777047)].ToString());
                Result.Add("HashValue", DT.Rows[0]["HashValue"].ToString());//返回值中业务关键字段的HASH散列值
                ResDic.Add(StringResources.GetString(6777068), Result);
                DBParam.Add("respcode", DT.Rows[0]["respcode"].ToString());//响应码
                DBParam.Add("respmsg", DT.Rows[0]["respmsg"].ToString());//相应说明
                DBParam.Add("resptime", DT.Rows[0]["resptime"].ToString());//响应时间
                DBParam.Add(StringResources.GetString(433136), DT.Rows[0][StringResources.GetString(433136)].ToString());
                DBParam.Add(StringResources.GetString(2110615), DT.Rows[0][StringResources.GetString(2110615)].ToString());
                DBParam.Add("aff_code", DT.Rows[0]["aff_code"].ToString());
                DBParam.Add("aff_name", DT.Rows[0]["aff_name"].ToString());
                DBParam.Add("hash", DT.Rows[0]["hash"].ToString());
                DBParam.Add("szPath", DT.Rows[0]["szPath"].ToString());
                ResDic.Add(StringResources.GetString(6777234), DBParam);
                // OrderDic groups the order class, state description and order time under its own
                // resource-named key.
                OrderDic.Add("OrderClass", DT.Rows[0]["OrderClass"].ToString());
                OrderDic.Add("StateDescription", DT.Rows[0]["StateDescription"].ToString());
                OrderDic.Add("order_time", DT.Rows[0]["order_time"].ToString());
                ResDic.Add(StringResources.GetString(7503020), OrderDic);
            }
            return ResDic;
        }
        /// <summary>
        /// Runs a resource-named stored procedure with parameters built from Model.orderinfo and
        /// returns the table as produced; null is passed for the transaction.
        /// </summary>
        public DataTable ReturnZENMEFENSubmitBill(ZENMEFENSubmitBillReqData Model)
        {
            DataTable dt = new DataTable();
            // string.Format with no arguments returns the resource text unchanged.
            string SQLString = string.Format(StringResources.GetString(7503049));
            using (DbContext Db = DbForupm.ShareDB(AgentID(Model)))
            {
                int? Time2 = 0;
                dt = Db.ExecuteDataTable(SQLString.ToString(), new ParameterList<string>(ClsPubStoredPublication.BeginOrderModelParameter(Model.orderinfo)), null, Time2, CommandType.StoredProcedure);
            }
            return dt;
        }
    }
}
