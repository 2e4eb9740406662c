/*
 * Builds DataTables of product types for a display plan from the database chosen by DBName, with a
 * nested DataTable of detail rows added to each type row. The first two methods share one shape.
 * When a display bill ID is given, the types come from that bill's Plan_DisPlayGoods rows.
 * Otherwise they come from Gp_GLOBALGOODS items whose order weight divided by 1000 exceeds the
 * CriticalWeight value in SoftArguments, optionally narrowed by a GetSql filter. Detail tables are
 * fetched with one query per type row, and the third method returns a bill's goods lines
 * unchanged.
 */
using Dapper;
using static Model.Web_Query;
using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        #region 商品主数据查询


        /// <summary>
        /// 获取商品类型数据
        /// </summary>
        /// <returns></returns>
        public override System.Data.DataTable GetDisplayPlanPtypeData(GetDisplayPlanPtypeDataModel data, string DBName)
        {
            // The context is disposed when the using block ends, so the per-row queries below must
            // run inside it.
            using (DbContext dbctxt = this.GetDbName(DBName))
            {
                var sql = "";

                // A non-empty bill ID returns from this branch, and SchedulingType is then
                // ignored.
                if (data.DisplayBillID.IsNotNullOrEmpty())
                {
                    var param = new { VC_DISPLAYBILLID = data.DisplayBillID };

                    sql = string.Format(@"SELECT DISTINCT VC_PTYPE as VC_PTYPE
                                                     FROM Plan_DisPlayGoods
                                                    WHERE VC_DISPLAYBILLID=@VC_DISPLAYBILLID");

                    DataTable dt = DapperExtensions.ExecuteQuery(dbctxt, sql, param);

                    // The column is typed DataTable so each cell can hold a whole result set, and
                    // the check avoids a duplicate-column error if the query already returned
                    // I_UNIT.
                    if (dt.Columns.Contains("I_UNIT") == false)
                    {
                        dt.Columns.Add("I_UNIT", typeof(DataTable));
                    }

                    // This runs one query per distinct type, so a bill with 5 types costs 6
                    // queries in total.
                    foreach (DataRow row in dt.Rows)
                    {
                        sql = @"SELECT Plan_DisPlayGoods.*
                                  FROM Plan_DisPlayGoods
                                 WHERE VC_PTYPE=@VC_PTYPE
                                   AND VC_DISPLAYBILLID=@VC_DISPLAYBILLID";

                        row["I_UNIT"] = DapperExtensions.ExecuteQuery(dbctxt, sql, new { VC_PTYPE = row["VC_PTYPE"].ToString(), VC_DISPLAYBILLID = data.DisplayBillID });
                    }

                    return dt;
                }

                string strSql = "";

                // The text from GetSql is placed directly after the weight condition in the WHERE
                // clause below.
                if (data.SchedulingType.IsNotNullOrEmpty())
                {
                    strSql += this.GetSql(true, "Gp_GLOBALGOODS", data.SchedulingType);
                }

                sql = string.Format(@"SELECT I_CRITICALWEIGHT FROM SoftArguments WHERE VC_ARGUMENT_TYPE = 'CriticalWeight'");

                // The setting is read as a string and bound as the @CriticalWeight parameter.
                var criticalWeight = DapperExtensions.ExecuteSingle<string>(dbctxt, "", sql);

                // With CriticalWeight 5, an item with I_ORDERWEIGHT 6000 gives 6 and is included,
                // while 5000 gives 5 and is not.
                sql = string.Format(@"SELECT DISTINCT Gp_GLOBALGOODS.VC_PTYPE as VC_PTYPE
                                         FROM Gp_GLOBALGOODS
                                        WHERE Gp_GLOBALGOODS.I_ORDERWEIGHT / 1000 > @CriticalWeight {0}", strSql);

                DataTable dtGoodsPtype = DapperExtensions.ExecuteQuery(dbctxt, sql, new { CriticalWeight = criticalWeight });

                if (dtGoodsPtype.Columns.Contains("I_UNIT") == false)
                {
                    dtGoodsPtype.Columns.Add("I_UNIT", typeof(DataTable));
                }

                foreach (DataRow row in dtGoodsPtype.Rows)
                {
                    sql = @"SELECT * FROM Gp_PTypes WHERE VC_PTYPE=@VC_PTYPE";

                    // In this branch the nested table holds the type's Gp_PTypes rows, not bill
                    // goods lines.
                    row["I_UNIT"] = DapperExtensions.ExecuteQuery(dbctxt, sql, new { VC_PTYPE = row["VC_PTYPE"].ToString() });
                }

                return dtGoodsPtype;

            }
        }
        #endregion

        #region 陈列作业计划

        /// <summary>
        /// 获取商品类型，货架位类型
        /// </summary>
        /// <returns></returns>
        public override System.Data.DataTable GetDisplayPlanAtypePtypeData(GetDisplayPlanAtypePtypeDataModel data, string DBName)
        {
            using (DbContext dbctxt = this.GetDbName(DBName))
            {
                var sql = "";

                if (data.DisplayBillID.IsNotNullOrEmpty())
                {
                    var param = new { VC_DISPLAYBILLID = data.DisplayBillID };

                    sql = string.Format(@"SELECT VC_CENTERLINE
                                          FROM vd_gondolainfo WITH(NOLOCK) 
                                         WHERE I_STATUS=0
                                           AND VC_DISPLAYBILLID=@VC_DISPLAYBILLID ");

                    // The center line is written back onto the caller's data object and is then
                    // reused by the per-row queries below.
                    data.CenterLine = DapperExtensions.ExecuteSingle<string>(dbctxt, "", sql, param);

                    sql = string.Format(@"SELECT DISTINCT VC_PTYPE as VC_PTYPE
                                            FROM Plan_DisPlayGoods
                                           WHERE VC_DISPLAYBILLID=@VC_DISPLAYBILLID");

                    DataTable dt = DapperExtensions.ExecuteQuery(dbctxt, sql, param);

                    if (dt.Columns.Contains("I_UNIT") == false)
                    {
                        dt.Columns.Add("I_UNIT", typeof(DataTable));
                    }

                    // This column holds the vd_gondolainfo result set for the type, not a weight
                    // value.
                    if (dt.Columns.Contains("I_ORDERWEIGHT") == false)
                    {
                        dt.Columns.Add("I_ORDERWEIGHT", typeof(DataTable));
                    }

                    foreach (DataRow row in dt.Rows)
                    {
                        sql = @"SELECT Plan_DisPlayGoods.*
                                  FROM Plan_DisPlayGoods
                                 WHERE VC_PTYPE=@VC_PTYPE
                                   AND VC_DISPLAYBILLID=@VC_DISPLAYBILLID;
                                SELECT vd_gondolainfo.*
                                  FROM vd_gondolainfo WITH(NOLOCK)
                                 WHERE VC_PTYPE=@VC_PTYPE
                                   AND VC_CENTERLINE=@VC_CENTERLINE";

                        // Both statements run in one round trip, and the tables come back in
                        // SELECT order, so index 0 holds the bill goods and index 1 holds the
                        // gondola rows. An empty center line is sent as "0", while a null one is
                        // passed unchanged.
                        DataTable[] tables = DapperExtensions.ExecuteQueryMultiple(dbctxt, sql, new
                        {
                            VC_PTYPE = row["VC_PTYPE"].ToString(),
                            VC_CENTERLINE = data.CenterLine == "" ? "0" : data.CenterLine,
                            VC_DISPLAYBILLID = data.DisplayBillID
                        });

                        row["I_UNIT"] = tables[0];
                        row["I_ORDERWEIGHT"] = tables[1];
                    }

                    return dt;
                }

                string strSql = "";

                if (data.SchedulingType.IsNotNullOrEmpty())
                {
                    strSql += this.GetSql(true, "Gp_GLOBALGOODS", data.SchedulingType);
                }

                sql = string.Format(@"SELECT I_CRITICALWEIGHT FROM SoftArguments WHERE VC_ARGUMENT_TYPE = 'CriticalWeight'");

                var criticalWeight = DapperExtensions.ExecuteSingle<string>(dbctxt, "", sql);

                // The join keeps only types that have a Gp_PTypes row and at least one qualifying
                // Gp_GLOBALGOODS item.
                sql = string.Format(@"SELECT DISTINCT Gp_PTypes.VC_PTYPE
                                        FROM Gp_PTypes
                                        JOIN Gp_GLOBALGOODS WITH(NOLOCK) ON Gp_PTypes.VC_PTYPE=Gp_GLOBALGOODS.VC_PTYPE
                                        WHERE Gp_GLOBALGOODS.I_ORDERWEIGHT / 1000 > @CriticalWeight {0} ", strSql);

                DataTable model = DapperExtensions.ExecuteQuery(dbctxt, sql, new { CriticalWeight = criticalWeight });

                if (model.Columns.Contains("I_UNIT") == false)
                {
                    model.Columns.Add("I_UNIT", typeof(DataTable));
                }

                // Here CenterLine comes from the caller rather than being looked up from a bill,
                // and only I_UNIT is attached, holding gondola rows.
                foreach (DataRow row in model.Rows)
                {
                    sql = @"SELECT vd_gondolainfo.*
                              FROM vd_gondolainfo WITH(NOLOCK)
                             WHERE VC_PTYPE=@VC_PTYPE
                               AND VC_CENTERLINE=@VC_CENTERLINE";

                    row["I_UNIT"] = DapperExtensions.ExecuteQuery(dbctxt, sql, new
                    {
                        VC_PTYPE = row["VC_PTYPE"].ToString(),
                        VC_CENTERLINE = data.CenterLine == "" ? "0" : data.CenterLine
                    });
                }

                return model;
            }
        }
        #endregion

        #region 陈列计划单
        /// <summary>
        /// This returns every goods line of the bill without grouping by type, and an unknown bill
        /// ID gives an empty table.
        /// </summary>
        public override DataTable GetDisplayPlanOfBTypeData(string DisplayBillID, string DBName)
        {
            using (DbContext dbctxt = this.GetDbName(DBName))
            {
                var param = new { VC_DISPLAYBILLID = DisplayBillID };

                var sql = @"SELECT Plan_DisPlayGoods.*
                                      FROM Plan_DisPlayGoods		
                                     WHERE VC_DISPLAYBILLID = @VC_DISPLAYBILLID";

                return DapperExtensions.ExecuteQuery(dbctxt, sql, param);
            }
        }
        #endregion
    }
}
