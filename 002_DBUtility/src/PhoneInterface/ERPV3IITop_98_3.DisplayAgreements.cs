/*
 * Collects commodity display-plan and display-agreement data by calling stored procedures and
 * returning their result sets in a dictionary under fixed keys. Each method opens one database
 * context from the current app ID and the model's database name. It runs a main procedure whose
 * tables are read by position, then runs a detail procedure once for each row of certain tables.
 * Each detail table is stored in a new DataTable-typed column on the row it belongs to. Most keys
 * are added only when their table has rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        #region 商品陈列计划主数据
        /// <summary>
        /// 商品陈列计划主数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Dictionary<string, object> GetCommodityDisplayPlanData(GetCommodityDisplayPlanDataModel model)
        {
            // Stays empty and is returned as-is if the main procedure returns no tables.
            var resData = new Dictionary<string, object>();
            var controlName = string.Empty;
            var dtDetail = new DataTable();
            var dslist = new DataTable[0];

            // All the nested detail queries below reuse this same context, so they must run before
            // the using block disposes it.
            using (var db = PiHelper.GetDbContext(FrameworkHelper.GetCurrentAppID(), model.oracleDBName))
            {
                //存储过程名
                controlName = string.Format("P_DISPLAY_PLAN_MAIN");

                //执行sql语句
                dslist = db.SqlQuery(controlName, new { ORGANIZATION_ID = model.ORGANIZATION_ID },
                  null,
                  null,
                   System.Data.CommandType.StoredProcedure);

                //判断是不是有值
                if (dslist.Count() > 0)
                {
                    //判断是不是显示的提示
                    if (dslist[0].Rows.Count > 0)
                    {
                        // Only the first row of table 0 is mapped into a DisplayPlanBillData and
                        // stored as "msg". Any further rows are dropped, and an empty table 0
                        // means the "msg" key is absent.
                        resData.Add("msg", System.Linq.Enumerable.FirstOrDefault(GetModelFromDB<DisplayPlanBillData>(dslist[0])));
                    }

                    // Once any table comes back, the code indexes up to dslist[4], so the
                    // procedure is expected to return at least five tables. "SON" is added even
                    // when table 1 is empty.
                    resData.Add("SON", dslist[1]);

                    // The column is added once, before the loop, so every row can hold its own
                    // nested DataTable. Rows are updated in place, so "TJ_CNT" carries the nested
                    // data.
                    if (dslist[2].Rows.Count > 0)
                    {
                        //Table加入列
                        var tbColumn = dslist[2].Columns.Add("TB", typeof(DataTable));
                        foreach (DataRow dr in dslist[2].Rows)
                        {
                            // Runs one procedure call per row. For example, three agreement rows
                            // give three P_DISPLAY_PLAN_TB calls, keyed by DISPLAY_AGREEMENT_ID as
                            // a string.
                            controlName = string.Format("P_DISPLAY_PLAN_TB");
                            dtDetail = db.SqlQueryTable(controlName,
                                new
                                {
                                    ORGANIZATION_ID = model.ORGANIZATION_ID,
                                    DISPLAY_AGREEMENT_ID = dr["DISPLAY_AGREEMENT_ID"].ToString()
                                },
                                 null,
                                 null,
                                  System.Data.CommandType.StoredProcedure);
                            dr["TB"] = dtDetail;
                        }
                        resData.Add("TJ_CNT", dslist[2]);
                    }

                    if (dslist[3].Rows.Count > 0)
                    {
                        //Table加入列
                        var bakColumn = dslist[3].Columns.Add("BAK", typeof(DataTable));
                        foreach (DataRow dr in dslist[3].Rows)
                        {
                            controlName = string.Format("P_DISPLAY_PLAN_BAK");
                            // Unlike the TB and COL lookups, backup details are keyed by the row's
                            // COMMODITY_CODE rather than by agreement ID.
                            dtDetail = db.SqlQueryTable(controlName,
                                new
                                {
                                    ORGANIZATION_ID = model.ORGANIZATION_ID,
                                    COMMODITY_CODE = dr["COMMODITY_CODE"].ToString()
                                },
                                 null,
                                 null,
                                  System.Data.CommandType.StoredProcedure);
                            dr["BAK"] = dtDetail;
                        }
                        resData.Add("BAK_CNT", dslist[3]);
                    }

                    if (dslist[4].Rows.Count > 0)
                    {
                        //Table加入列
                        var colColumn = dslist[4].Columns.Add("COL", typeof(DataTable));
                        foreach (DataRow dr in dslist[4].Rows)
                        {
                            controlName = string.Format("P_DISPLAY_PLAN_COL");
                            // COL details are fetched per agreement ID, just like TB, but from
                            // P_DISPLAY_PLAN_COL.
                            dtDetail = db.SqlQueryTable(controlName,
                                new
                                {
                                    ORGANIZATION_ID = model.ORGANIZATION_ID,
                                    DISPLAY_AGREEMENT_ID = dr["DISPLAY_AGREEMENT_ID"].ToString()
                                },
                                 null,
                                 null,
                                  System.Data.CommandType.StoredProcedure);
                            dr["COL"] = dtDetail;
                        }
                        resData.Add("COL_CNT", dslist[4]);
                    }
                }
            }

            // Keys that may be present are msg, SON, TJ_CNT, BAK_CNT and COL_CNT, depending on
            // which tables had rows.
            return resData;

        }
        #endregion 

        #region 商品陈列协议主界面数据

        /// <summary>
        /// 商品陈列协议主界面数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Dictionary<string, object> GetCommodityDisplayAgreementData(
            GetCommodityDisplayAgreementDataModel model)
        {

            //返回的数据
            var resData = new Dictionary<string, object>();
            var controlName = string.Empty;
            var dslistBLL = new DataTable[0];
            //获得连接
            using (var db = PiHelper.GetDbContext(FrameworkHelper.GetCurrentAppID(), model.oracleDBName))
            {
                // This main procedure is filtered by SELECT_DATE as well as organization.
                controlName = string.Format("P_DISPLAY_AGREEMENT_MAIN");
                // Indexing below reaches dslistBLL[5], so a non-empty result is expected to hold
                // at least six tables.
                dslistBLL = db.SqlQuery(controlName,
                    new
                    {
                        SELECT_DATE = model.SELECT_DATE,
                        ORGANIZATION_ID = model.ORGANIZATION_ID
                    },
                  null,
                  null,
                   System.Data.CommandType.StoredProcedure);

                //判断是不是有值
                if (dslistBLL.Count() > 0)
                {
                    //判断是不是显示的提示
                    if (dslistBLL[0].Rows.Count > 0)
                    {
                        // Only the first row of table 0 becomes "msg", as a
                        // DisplayAgreementBillData. An empty table 0 leaves the key out.
                        resData.Add("msg", System.Linq.Enumerable.FirstOrDefault(GetModelFromDB<DisplayAgreementBillData>(dslistBLL[0])));
                    }

                    // Added without a row check, so callers may receive an empty table under
                    // "SON_CNT".
                    resData.Add("SON_CNT", dslistBLL[1]);

                    if (dslistBLL[2].Rows.Count > 0)
                    {
                        //Table加入列
                        var tbColumn = dslistBLL[2].Columns.Add("TB", typeof(DataTable));
                        // Each agreement row gets its P_DISPLAY_AGREEMENT_TB result written
                        // straight into the new TB column, one call per row.
                        foreach (DataRow dr in dslistBLL[2].Rows)
                        {
                            controlName = string.Format("P_DISPLAY_AGREEMENT_TB");
                            //Table加入Tb
                            dr["TB"] =
                                db.SqlQueryTable(controlName,
                                    new
                                    {
                                        ORGANIZATION_ID = model.ORGANIZATION_ID,
                                        DISPLAY_AGREEMENT_ID = dr["DISPLAY_AGREEMENT_ID"].ToString()
                                    },
                                     null,
                                     null,
                                      System.Data.CommandType.StoredProcedure);
                        }
                        resData.Add("TJ_CNT", dslistBLL[2]);
                    }

                    // "TL_CNT" and "TH_CNT" are passed through unchanged and are present even when
                    // empty.
                    resData.Add("TL_CNT", dslistBLL[3]);
                    resData.Add("TH_CNT", dslistBLL[4]);

                    //若是有数据的话，加入最后一次检查时间
                    if (dslistBLL[5].Rows.Count > 0)
                    {
                        // Only the first row of table 5 is kept as a LastInspectionData. When
                        // table 5 has no rows, "lastInspectionData" is omitted rather than set to
                        // null.
                        resData.Add("lastInspectionData", System.Linq.Enumerable.FirstOrDefault(GetModelFromDB<LastInspectionData>(dslistBLL[5])));
                    }
                }
            }

            return resData;
        }

        #endregion  
    }
}
