/*
 * Runs four stored procedures on commodity display agreement charges for the phone interface. Each
 * call opens its own DbContext from the request model's connection string and disposes it once the
 * procedure returns. The two charge methods reshape the result tables into a dictionary with fixed
 * keys: the first row of the header table becomes a ChargeBillIndex model in one and a string in
 * the other, and the other two tables are passed through raw. The two B-type methods return the
 * procedure's table or table array unchanged. The methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using static Model.JsonClass;
using log4net;
using System.Data.SqlClient;


namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// ERPV3II-Top.98.3升级版本
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 根据客户ID 和 开始日期 查询该客户是否有商品陈列协议返费账单
        /// 查询该返费账单对已付和未付金额
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            Dictionary<string, object> ReturnBackData = new Dictionary<string, object>();

            List<ChargeBillIndex> modelList = new List<ChargeBillIndex>();

            // The eight-element array is replaced by whatever ExecSqlDataTableArray returns, so
            // its size does not limit how many tables are read.
            DataTable[] ReturnData = new DataTable[8];
            string ProcedureName = string.Empty;
            using (DbContext context = new DbContext(SqlClientFactory.Instance, model.ConnectionString))
            {
                // string.Format with no format arguments simply yields the procedure name.
                ProcedureName = string.Format("GetCommodityDisplayAgreementChargeBillData");
                ReturnData = context.ExecSqlDataTableArray(ProcedureName, new
                {
                    CustomerID = model.CustomerID,
                    StartDate = model.StartDate,
                }, command_Type: CommandType.StoredProcedure);
                // Fewer than three result tables skip every key, so the caller gets an empty
                // dictionary rather than an error.
                if (ReturnData.Count() > 2)
                {
                    // Only the first mapped row is kept; when the header table has zero rows the
                    // ChargeBillIndex key is left out rather than added as null.
                    if (ReturnData[0].Rows.Count > 0)
                    { ReturnBackData.Add("ChargeBillIndex", BasePhoneInterface.GetModelFromDB<ChargeBillIndex>(ReturnData[0]).FirstOrDefault()); }
                    // Item tables are added as raw DataTables even when empty, so these keys exist
                    // whenever the three tables came back.
                    ReturnBackData.Add("ChargeBillItem", ReturnData[1]);
                    ReturnBackData.Add("ChargeBillItemSCJE", ReturnData[2]);
                }
            }
            return ReturnBackData;
        }

        /// <summary>
        /// 根据账单编号 查询该账单明细
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            Dictionary<string, object> ReturnBackData = new Dictionary<string, object>();
            string ProcedureName = string.Empty;
            DataTable[] ReturnData = new DataTable[6];
            using (DbContext context = new DbContext(SqlClientFactory.Instance, model.ConnectionString))
            {
                ProcedureName = string.Format("GetCommodityDisplayAgreementChargeBodyData");
                ReturnData = context.ExecSqlDataTableArray(ProcedureName, new
                {
                    CustomerID = model.CustomerID,
                    ChargeBillCode = model.ChargeBillCode
                }, command_Type: CommandType.StoredProcedure);
                // Same three-table guard as the bill query: if fewer tables come back, the caller
                // receives an empty dictionary.
                if (ReturnData.Count() > 2)
                {
                    if (ReturnData[0].Rows.Count > 0)
                    {
                        // Only the first column of the first row is returned, converted to text; a
                        // database null becomes an empty string through DBNull.ToString.
                        ReturnBackData.Add("ChargeBillBodyList", ReturnData[0].Rows[0][0].ToString());
                    }
                    // Like the bill query, these two keys are added even when their tables are
                    // empty, as long as three tables returned.
                    ReturnBackData.Add("OrderChargeBillBodyList", ReturnData[1]);
                    ReturnBackData.Add("ChargeBillBodyItemList", ReturnData[2]);
                }
            }
            return ReturnBackData;
        }

        /// <summary>
        /// 查询B类型有效的商品陈列协议数量
        /// </summary>
        /// <returns></returns>
        public override DataTable GetBTypeValidDisplayAgreementCount(GetBTypeValidDisplayAgreementCountModel model)
        {
            DataTable returnData = new DataTable();
            string ret = string.Format("GetBTypeValidDisplayAgreementCount");
            using (DbContext context = new DbContext(SqlClientFactory.Instance, model.ConnectionString))
            {
                // UserIDArray goes to the procedure as a single parameter exactly as the model
                // holds it, and only one result table is read back.
                returnData = context.ExecSqlDataTable(ret, new
                {
                    UserIDArray = model.UserIDArray
                }, command_Type: CommandType.StoredProcedure);
            }
            return returnData;

        }
        /// <summary>
        /// 查询B类型商品陈列协议数据
        /// </summary>
        /// <returns></returns>

        public override DataTable[] GetBTypeValidDisplayAgreementData(GetBTypeValidDisplayAgreementCountModel model)
        {
            List<BackBTypeValidDisplayAgreementCountModel> modelList = new List<BackBTypeValidDisplayAgreementCountModel>();
            BackBTypeValidDisplayAgreementCountModel model2 = new BackBTypeValidDisplayAgreementCountModel();
            CalmebexBaseData calmebexData = new CalmebexBaseData();
            DataTable[] returnData = new DataTable[3];
            string ret = string.Empty;
            string str = string.Empty;
            // CheckState is always sent as 2; nothing in the model can change it for this query.
            int StateVal = 2;
            // str is still empty here, so the procedure name is just the literal.
            ret = string.Format("GetBTypeValidDisplayAgreementData" + str);
            using (DbContext context = new DbContext(SqlClientFactory.Instance, model.ConnectionString))
            {
                returnData = context.ExecSqlDataTableArray(ret, new
                {
                    UserIDArray = model.UserIDArray,
                    CheckState = StateVal
                }, command_Type: CommandType.StoredProcedure);
            }
            // The array is returned as is, so callers must check how many tables it holds, unlike
            // the dictionary methods that guard the count themselves.
            return returnData;

        }
    }
}
