/*
 * Reads display-plan and display-agreement data for a shelf label code from the clcxDb database
 * through stored procedures and returns the results in a string-keyed dictionary. Each method
 * opens one DbContext and runs a main procedure, named in app settings, that returns several
 * result tables in a fixed order. For the tables that list bills or products, it runs a further
 * procedure per row and stores the returned table in a column added to that row. The first table
 * is mapped to a typed model, and the rest are passed on as raw DataTables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Timers;
using System.Configuration;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    partial class ElnoRix_12_8 : BasePhoneInterface
    {
        #region 获取商品展位计划
        /// <summary>
        /// 获取商品展位计划
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayPlanData(GetCommodityDisplayPlanDataModel model)
        {
            // Keys are added only for data that was found, so callers must expect missing keys; if
            // the main procedure returns no tables, the dictionary is returned empty.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string sql = string.Empty;

            DataTable dtTime = new DataTable();
            DataTable[] DtStatus = new DataTable[0];

            // The connection string comes from the "clcxDb" entry, and every query below runs on
            // this single context, which is disposed when the block ends.
            using (DbContext dbContent = new DbContext(ConfigurationManager.ConnectionStrings["clcxDb"].ConnectionString, model.GetType().Namespace))
            {
                // A null timeout is passed to every call in this method.
                int? CommandTimeout=null;

                #region 查询是否有该标签号对应的商品置于此槽
                // The procedure name is looked up in app settings under a ConstHelper key, so the
                // settings file must contain that entry.
                sql = ConfigurationManager.AppSettings[ConstHelper.GetCommodityDisplayPlanDataByLabelCodeSP];
                DtStatus = dbContent.ExecSPDataSetWithClose(sql, new
                {
                    TagNo = model.LabelCode
                }, null, CommandTimeout,CommandType.StoredProcedure);
                
                // Result tables are read by position: 0 is the bill header, 1 is the return code,
                // 2 lists price bills by BillNo, 3 lists products by ProductNumber, and 4 lists
                // video bills by BillNo.
                if (DtStatus.Count() > 0)
                {
                    if (DtStatus.Count() > 0 && DtStatus[0].Rows.Count >0)
                    {
                        // Only the first row of table 0 is mapped to DisplayPlanBillData.
                        dic.Add(ConstHelper.OutDataContractItem, GetModelFromDB<DisplayPlanBillData>(DtStatus[0]).FirstOrDefault());
                    }

                    dic.Add(ConstHelper.RetCodeDataContractItem, DtStatus[1]);

                    if (DtStatus[2].Rows.Count > 0)
                    {
                        // The added column holds a whole DataTable per row, so three price bills
                        // lead to three procedure calls, each row keeping its own price table.
                        DtStatus[2].Columns.Add("prices", typeof(DataTable));
                        foreach (DataRow row in DtStatus[2].Rows)
                        {
                            sql = "spGetDisplayPlanPriceData";
                            dtTime = dbContent.ExecSPDataTableWithClose(sql, new
                            {
                                TagNo = model.LabelCode,
                                BillNo = row["BillNo"].ToString()
                            }, null, CommandTimeout, CommandType.StoredProcedure);
                            row["prices"] = dtTime;
                        }
                        dic.Add("PriceData", DtStatus[2]);
                    }

                    if (DtStatus[3].Rows.Count > 0)
                    {
                        // Pictures are fetched per ProductNumber, not per BillNo as prices and
                        // videos are.
                        DtStatus[3].Columns.Add("pictures", typeof(DataTable));
                        foreach (DataRow row in DtStatus[3].Rows)
                        {
                            sql = "spGetDisplayPlanPictureData";
                            dtTime = dbContent.ExecSPDataTableWithClose(sql, new
                            {
                                TagNo = model.LabelCode,
                                ProductNumber = row["ProductNumber"].ToString()
                            }, null, CommandTimeout, CommandType.StoredProcedure);
                            row["pictures"] = dtTime;
                        }
                        dic.Add("PictureData", DtStatus[3]);
                    }

                    if (DtStatus[4].Rows.Count > 0)
                    {
                        DtStatus[4].Columns.Add("videos", typeof(DataTable));
                        foreach (DataRow row in DtStatus[4].Rows)
                        {
                            sql = "spGetDisplayPlanVideoData";
                            dtTime = dbContent.ExecSPDataTableWithClose(sql, new
                            {
                                TagNo = model.LabelCode,
                                BillNo = row["BillNo"].ToString()
                            }, null, CommandTimeout, CommandType.StoredProcedure);
                            row["videos"] = dtTime;
                        }
                        dic.Add("VideoData", DtStatus[4]);
                    }
                }

                #endregion
            }
            return dic;
        }
        #endregion

        #region 获取合同展位
        /// <summary>
        /// 获取合同展位
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementData(GetCommodityDisplayAgreementDataModel model)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string sql = string.Empty;

            DataTable[] DtStatus = new DataTable[0];

            // Same pattern as the display-plan method, but the main procedure also receives the
            // user name.
            using (DbContext dbContent = new DbContext(ConfigurationManager.ConnectionStrings["clcxDb"].ConnectionString, model.GetType().Namespace))
            {
                int? CommandTimeout=null;

                #region 查询是否有该标签号对应的商品置于此槽
                sql = ConfigurationManager.AppSettings[ConstHelper.GetCommodityDisplayAgreementDataByLabelCodeSP];
                DtStatus = dbContent.ExecSPDataSetWithClose(sql, new
                {
                    UserName = model.UserName,
                    TagNo = model.LabelCode
                }, null, CommandTimeout, CommandType.StoredProcedure);
                // Result tables by position: 0 is the agreement bill, 1 is stored under the
                // nowtime key, 2 lists price bills, 3 goes under the table-handle key, 4 is the
                // return code, and 5 is the last inspection.
                if (DtStatus.Count() > 0)
                {
                    if (DtStatus.Count() > 0 && DtStatus[0].Rows.Count > 0)
                    {
                        dic.Add(ConstHelper.OutDataContractItem, GetModelFromDB<DisplayAgreementBillData>(DtStatus[0]).FirstOrDefault());
                    }
                    
                    dic.Add(ConstHelper.nowtime, DtStatus[1]);

                    if (DtStatus[2].Rows.Count > 0)
                    {
                        DtStatus[2].Columns.Add("prices", typeof(DataTable));
                        foreach (DataRow row in DtStatus[2].Rows)
                        {
                            sql = "spGetDisplayAgreementPriceData";
                            // The price table is assigned straight to the row, with no
                            // intermediate variable.
                            row["prices"] = dbContent.ExecSPDataTableWithClose(sql, new
                            {
                                TagNo = model.LabelCode,
                                BillNo = row["BillNo"].ToString()
                            }, null, CommandTimeout, CommandType.StoredProcedure);
                        }
                        dic.Add("PriceData", DtStatus[2]);
                    }

                    // Tables 3 and 4 are added even when they have no rows, unlike the price
                    // table.
                    dic.Add(ConstHelper.DbTableHandleDataContractDataItem, DtStatus[3]);
                    dic.Add(ConstHelper.RetCodeDataContractItem, DtStatus[4]);

                    if (DtStatus[5].Rows.Count > 0)
                    {
                        // Only the first row of table 5 is mapped to LastInspectionData, under the
                        // integrity-check key.
                        dic.Add(ConstHelper.OutDataContractCheckIntegrityItem, GetModelFromDB<LastInspectionData>(DtStatus[5]).FirstOrDefault());
                    }
                }

                #endregion
            }
            return dic;
        }
        #endregion
    }
}
