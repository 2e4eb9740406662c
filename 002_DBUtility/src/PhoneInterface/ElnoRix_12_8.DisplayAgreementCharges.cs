/*
 * Serves display-agreement charge data for four request models: each method opens a database
 * context on the "Belrator" connection for the request's bid, runs a SQL script named by its path
 * with an anonymous parameter object, and returns either the raw tables or a dictionary wrapping
 * them. The two dictionary methods fill the dictionary only when the query yields at least two
 * result sets, so otherwise callers receive it empty. The methods share no state and can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json;

using Model;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 与ElnoRix同步、12.8
    /// </summary>
    partial class ElnoRix_12_8 : BasePhoneInterface
    {
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(Model.JsonClass.GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            Dictionary<string, object> dobject = new Dictionary<string, object>();

            List<JsonClass.ChargeBillIndex> list = new List<JsonClass.ChargeBillIndex>();

            DataTable[] dt_compaynumber = new DataTable[0];

            string sql = String.Empty;

            // The using block disposes the context even though the return happens inside it.
            using (DbContext context = CreateContext(GetConnectString("Belrator"), model.bid))
            {
                //获取充盈费到账单
                sql = string.Format("Data/ChargeBill/get_CommodityDisplayAgreementChargeBillData.sql");
                // The script is expected to return the charge index as the first result set and
                // the item details as the second.
                dt_compaynumber = context.ExecuteSqlQuery(sql, new { ezbuyid = model.ebbid, designateagreementcompanytype = model.dactype });
                // Both index 0 and index 1 are read below, so at least two result sets are
                // required; with zero or one, nothing is added.
                if ((dt_compaynumber.Count()) > 1)
                {
                    if (dt_compaynumber[0].Rows.Count > 0)
                    {
                        // Only the first mapped row becomes "chargetype", and only when the first
                        // table has rows, so that key can be missing while "chargeindex" and
                        // "itemdetails" are present.
                        dobject.Add("chargetype", GetModelFromDB<JsonClass.ChargeBillIndex>(dt_compaynumber[0]).FirstOrDefault());
                    }

                    //返回充盈记录数据
                    dobject.Add("chargeindex", dt_compaynumber[0]);

                    //返回项目明细
                    dobject.Add("itemdetails", dt_compaynumber[1]);
                }

                return dobject;
            }
        }

        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(Model.JsonClass.GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            Dictionary<string, object> dobject = new Dictionary<string, object>();

            string sql = String.Empty;
            DataTable[] dt_compaynumber = new DataTable[0];

            using (DbContext context = CreateContext(GetConnectString("Belrator"), model.bid))
            {
                //获取充盈费到账单
                sql = string.Format("Data/ChargeBill/get_CommodityDisplayAgreementChargeBodyData.sql");
                // The material number from the request is bound as the materialnumber parameter
                // alongside the ezbuyid value.
                dt_compaynumber = context.ExecuteSqlQuery(sql, new { ezbuyid = model.ebbid, materialnumber = model.mbbillnumber });
                if ((dt_compaynumber.Count()) > 1)
                {
                    if (dt_compaynumber[0].Rows.Count > 0)
                    {
                        // The count is the first column of the first row, as text; a cell holding
                        // 3 becomes "3". The same table is still returned under "chargebody".
                        dobject.Add("chargebodycount", dt_compaynumber[0].Rows[0][0].ToString());
                    }

                    dobject.Add("chargebody", dt_compaynumber[0]);

                    //返回充盈费到账单项目数据
                    dobject.Add("chargebodydetails", dt_compaynumber[1]);
                }
                return dobject;
            }
        }

        public override DataTable GetBTypeValidDisplayAgreementCount(Model.JsonClass.GetBTypeValidDisplayAgreementCountModel model)
        {
            DataTable table = new DataTable();
            string sql = string.Format("Data/DisplayAgreementSettlement/GetBTypeValidDisplayAgreementCount.sql");
            using (DbContext context = CreateContext(GetConnectString("Belrator"), model.bid))
            {
                // Returns the single table from the script, filtered by the status passed from the
                // model.
                table = context.ExecuteDataTable(sql, new { aftermarketagreementtypestatus = model.matstatus });
            }
            return table;
        }

        public override DataTable[] GetBTypeValidDisplayAgreementData(Model.JsonClass.GetBTypeValidDisplayAgreementCountModel model)
        {
            List<Model.JsonClass.BackBTypeValidDisplayAgreementCountModel> list = new List<Model.JsonClass.BackBTypeValidDisplayAgreementCountModel>();
            JsonClass.BackBTypeValidDisplayAgreementCountModel dmodel = new JsonClass.BackBTypeValidDisplayAgreementCountModel();
            GraspBaseData rGBase = new GraspBaseData();
            DataTable[] table = new DataTable[0];
            string sql = string.Empty;
            string sequencesearch = string.Empty;
            // This fixed value is passed unchanged as the commonsearchtype parameter.
            int commonSearchType = 262144;

            // Because sequencesearch is empty, the text is the two script paths joined back to
            // back.
            sql = string.Format(string.Concat("Data/DisplayAgreementSettlement/GetBTypeValidDisplayAgreementData.sql", sequencesearch, "Data/DisplayAgreementSettlement/GetBTypeValidDisplayAgreementDataCondition.sql", sequencesearch));
            using (DbContext context = CreateContext(GetConnectString("Belrator"), model.bid))
            {
                // The model's dactypestatus is bound as aftermarketagreementbasicname; the tables
                // stay usable after the context is disposed.
                table = context.ExecuteSqlQuery(sql, new { aftermarketagreementbasicname = model.dactypestatus, commonsearchtype = commonSearchType });
            }
            return table;
        }
    }
}
