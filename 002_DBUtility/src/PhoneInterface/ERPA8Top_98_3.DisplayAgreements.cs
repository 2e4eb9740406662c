/*
 * Builds the phone responses for commodity display agreements and display plans by running a
 * script against the user's database and packing the returned tables into a dictionary keyed by
 * InterfaceParmName constants. Each method opens one DbContext and runs a main query that returns
 * several result sets, read by position. For some sets it then runs a further query per row and
 * stores that row's detail table in a column added to the same row. Some keys are added only when
 * their set has rows, so callers must check for a key before reading it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Model.JsonClass;
using System.Data;
using Newtonsoft.Json;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// ERP-A8-Top-98-3
    /// </summary>
    partial class ERPA8Top_98_3 : BasePhoneInterface
    {
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取商品陈列协议数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetCommodityDisplayAgreementData(GetCommodityDisplayAgreementDataModel model)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            List<DisplayAgreementBillData> agreementList = new List<DisplayAgreementBillData>();
            List<LastInspectionData> lastInspection = new List<LastInspectionData>();
            string cmdText = string.Empty;
            DataTable[] dt = new DataTable[0];
            // Every query below, including the per-row detail queries, runs on this one context
            // and must stay inside the using block.
            using (DbContext m_dbContext = DbContext.CreateDataBase(ConfigClass.GetMDBName(), model.User.database))
            {
                cmdText = string.Format(StoreScripts.GetCommodityDisplayAgreementData);
                // The barCode parameter takes model.social and userCode takes the current user's
                // code; sets 0 to 4 are then used as header, commodity classes, agreements,
                // implements and last inspection.
                dt = m_dbContext.ExecuteSetAdapter(cmdText, new { barCode = model.social, userCode = model.User.userCode }, null, null, CommandType.Text);
                //返回列表
                if (dt.Count() > 0)
                {
                    // Only the first header row is mapped to DisplayAgreementBillData, while the
                    // raw table is still returned under ResultCommodityList even when it is empty.
                    if (dt[0].Rows.Count > 0)
                    {
                        result.Add(InterfaceParmName.ResultFileInfo, BasePhoneInterface.GetModelFromDB<DisplayAgreementBillData>(dt[0]).FirstOrDefault());
                    }
                    result.Add(InterfaceParmName.ResultCommodityList, dt[0]);
                    if (dt[1].Rows.Count > 0)
                    {
                        // The column has to exist before the loop writes into it, and typing it as
                        // DataTable lets each class row carry its own nested table; for example,
                        // three class rows trigger three extra queries, each bound to that row's
                        // BridgeCode, and only the first set of each reply is kept.
                        dt[1].Columns.Add(InterfaceParmName.ValueType, typeof(DataTable));
                        foreach (DataRow dr in dt[1].Rows)
                        {
                            cmdText = string.Format(StoreScripts.GetCommodityDisplayAgreementList);
                            dr[InterfaceParmName.ValueType] = m_dbContext.ExecuteSetAdapter(cmdText, new { userCode = model.User.userCode, bridgeCode = dr[InterfaceParmName.BridgeCode].ToString() }, null, null, CommandType.Text)[0];
                        }
                        result.Add(InterfaceParmName.ResultCommodityClassList, dt[1]);
                    }
                    // These two tables are always added, even with no rows.
                    result.Add(InterfaceParmName.ResultAgreementList, dt[2]);
                    result.Add(InterfaceParmName.ResultImplementList, dt[3]);
                    // Only the first inspection row becomes a LastInspectionData; the key is
                    // absent when there is none.
                    if (dt[4].Rows.Count > 0)
                    {
                        result.Add(InterfaceParmName.ResultLastInspection, BasePhoneInterface.GetModelFromDB<LastInspectionData>(dt[4]).FirstOrDefault());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取商品陈列计划数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetCommodityDisplayPlanData(GetCommodityDisplayPlanDataModel model)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            string cmdText = string.Empty;
            DataTable dtCondition = new DataTable();
            DataTable[] dt = new DataTable[0];
            using (DbContext m_dbContext = DbContext.CreateDataBase(ConfigClass.GetMDBName(), model.User.database))
            {
                cmdText = string.Format(StoreScripts.GetCommodityDisplayPlanData);
                // Only userCode is bound here; sets 0 to 3 are used as plans, commodity classes,
                // plan commodities and plan conditions.
                dt = m_dbContext.ExecuteSetAdapter(cmdText, new { userCode = model.User.userCode }, null, null, CommandType.Text);
                //返回列表
                if (dt.Count() > 0)
                {
                    // The first plan row becomes ResultLastPlan, and the full table is always
                    // returned under ResultPlanList.
                    if (dt[0].Rows.Count > 0)
                    {
                        result.Add(InterfaceParmName.ResultLastPlan, BasePhoneInterface.GetModelFromDB<DisplayPlanBillData>(dt[0]).FirstOrDefault());
                    }
                    result.Add(InterfaceParmName.ResultPlanList, dt[0]);
                    if (dt[1].Rows.Count > 0)
                    {
                        dt[1].Columns.Add(InterfaceParmName.ValueType, typeof(DataTable));
                        foreach (DataRow dr in dt[1].Rows)
                        {
                            cmdText = string.Format(StoreScripts.GetCommodityDisplayPlanList);
                            // dtCondition points at a new table on each pass, so each row keeps
                            // its own detail table rather than sharing one.
                            dtCondition = m_dbContext.ExecuteSetAdapter(cmdText, new { userCode = model.User.userCode, bridgeCode = dr[InterfaceParmName.BridgeCode].ToString() }, null, null, CommandType.Text)[0];
                            dr[InterfaceParmName.ValueType] = dtCondition;
                        }
                        result.Add(InterfaceParmName.ResultCommodityClassList, dt[1]);
                    }
                    if (dt[2].Rows.Count > 0)
                    {
                        // This uses the same nested pattern, but each row's query is bound to its
                        // CommodityCode and the result goes into the CommodityValue column.
                        dt[2].Columns.Add(InterfaceParmName.CommodityValue, typeof(DataTable));
                        foreach (DataRow dr in dt[2].Rows)
                        {
                            cmdText = string.Format(StoreScripts.GetCommodityDisplayPlanCommodity);
                            dtCondition = m_dbContext.ExecuteSetAdapter(cmdText, new { userCode = model.User.userCode, commodityCode = dr[InterfaceParmName.CommodityCode].ToString() }, null, null, CommandType.Text)[0];
                            dr[InterfaceParmName.CommodityValue] = dtCondition;
                        }
                        result.Add(InterfaceParmName.ResultPlanCommodity, dt[2]);
                    }
                    if (dt[3].Rows.Count > 0)
                    {
                        // Condition details are fetched per row by BridgeCode and stored in the
                        // ConditionValue column.
                        dt[3].Columns.Add(InterfaceParmName.ConditionValue, typeof(DataTable));
                        foreach (DataRow dr in dt[3].Rows)
                        {
                            cmdText = string.Format(StoreScripts.GetCommodityDisplayPlanCondition);
                            dtCondition = m_dbContext.ExecuteSetAdapter(cmdText, new { userCode = model.User.userCode, bridgeCode = dr[InterfaceParmName.BridgeCode].ToString() }, null, null, CommandType.Text)[0];
                            dr[InterfaceParmName.ConditionValue] = dtCondition;
                        }
                        result.Add(InterfaceParmName.ResultPlanCondition, dt[3]);
                    }
                }
            }
            // ResultLastPlan, ResultCommodityClassList, ResultPlanCommodity and
            // ResultPlanCondition are missing from the result when their sets came back empty.
            return result;
        }
    }
}
