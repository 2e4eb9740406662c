/*
 * Recalculates product volume and volume-to-weight values from the dimensions and weights stored
 * on unit conversions, and returns one page of the distribution account report with its total row
 * count and page sums. Both methods open a context through ContextFactory for the given DBName.
 * They build their SQL by concatenating strings, doubling single quotes in the values they inline.
 * The update method runs its statements in a fixed order: it clears the values, fills them from
 * unit dimensions, averages them for weighed items on the sale-unit path, and then clears weights
 * left without a volume.
 */
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;

using static Model.Web_Query;
using DBUtility;
using Newtonsoft.Json;
using System.Data.SQLite;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// 根据属性计算单位容积重量
        /// </summary>
        /// <param name="data"></param>
        /// <param name="DBName"></param>
        public override void InsertPTypeUnitVolumeWeightByField(Model.Web_Query.UpdateVolumeWeightModel data, string DBName)
        {
            // Needs at least four elements from GetPTypePropertyByDBName: an empty element 0 adds
            // element 1 unchanged, otherwise element 1 is added after WHERE. Elements 2 and 3 pair
            // the same way with AND. The result follows "SELECT ID FROM dbo.Ptype".
            string paramPROPERTY = "";
            string[] propertyArr = this.GetPTypePropertyByDBName(DBName);
            if (string.IsNullOrEmpty(propertyArr[0]))
            {
                paramPROPERTY += propertyArr[1];
            }
            else
            {
                paramPROPERTY += "\nWHERE " + propertyArr[1];
            }
            if (string.IsNullOrEmpty(propertyArr[2]))
            {
                paramPROPERTY += propertyArr[3];
            }
            else
            {
                paramPROPERTY += "\nAND " + propertyArr[3];
            }



            string strsql1 = "";
            // Both unit names are inlined as quoted literals in the IN lists below, so their
            // single quotes are doubled.
            string formulaType = EscapeUnitNameLiteral(data.FormulaType);
            string updateableUnit = EscapeUnitNameLiteral(data.UpdateableUnit);
            using (var context = ContextFactory.CreateContext(BaseSQLString.Instance(), DBName))
            {
                // The sale-unit path clears every product, while the other path clears only ISPM=0
                // rows, so ISPM=1 rows keep their old values there. The next statement sets
                // VOLUMESIZE to L*W*H and VOLUMEWEIGHT to WEIGHT/(L*W*H), each rounded to 6 places
                // and taking the MIN over matching units. Units with a null or zero dimension are
                // skipped, so the division never gets a zero. For example, 2*3*0.5 gives a size of
                // 3, and a weight of 6 then gives 2.
                if (Model.Web_Query.UpdateVolumeWeightModel.CalculationTYPE.SaleUnit.Equals(data.CalculationType))
                {
                    strsql1 = $@"
                          UPDATE dbo.Ptype SET VOLUMESIZE=NULL,VOLUMEWEIGHT=NULL WHERE 1=1;  ";
                }
                else
                {
                    strsql1 = $@"
                          UPDATE dbo.Ptype SET VOLUMESIZE=NULL,VOLUMEWEIGHT=NULL WHERE ISPM=0 ;  ";
                }

                // 根据单位长宽高计算容积和单位容积重量
                strsql1 += string.Format(@"
                        UPDATE M SET M.VOLUMESIZE=N.VOLUMESIZE,M.VOLUMEWEIGHT=N.VOLUMEWEIGHT
                         FROM dbo.Ptype AS M INNER JOIN (SELECT A.PID,MIN(ROUND(A.LXCD*A.LXKD*A.LXGD,6)) AS VOLUMESIZE,MIN(ROUND(A.WEIGHT/(A.LXCD*A.LXKD*A.LXGD),6)) AS VOLUMEWEIGHT
                            FROM dbo.UnitConvert AS A LEFT JOIN dbo.GUnit AS B ON A.UNITID=B.ID
                            WHERE ISNULL(A.LXCD,0)!=0 AND ISNULL(A.LXKD,0)!=0 AND ISNULL(A.LXGD,0)!=0 AND B.NAME IN ('" + formulaType + "','" + updateableUnit + @"')
                            GROUP BY A.PID) AS N ON M.ID=N.PID
                         WHERE M.ID IN(SELECT ID FROM dbo.Ptype" + paramPROPERTY + @");  ");

                // 修改称重商品的容积重量
                if (Model.Web_Query.UpdateVolumeWeightModel.CalculationTYPE.SaleUnit.Equals(data.CalculationType))
                {
                    // Overwrites VOLUMEWEIGHT on ISPM=1 products with the average of the stored
                    // unit-conversion VOLUMEWEIGHT over sale units with the chosen names.
                    // VOLUMESIZE is left untouched.
                    strsql1 += string.Format(@"
                        UPDATE M SET M.VOLUMEWEIGHT=N.VOLUMEWEIGHT
                         FROM dbo.Ptype AS M INNER JOIN (SELECT A.PID,AVG(A.VOLUMEWEIGHT) AS VOLUMEWEIGHT FROM dbo.UnitConvert AS A LEFT JOIN dbo.GUnit AS B ON A.UNITID=B.ID
                             WHERE A.SALEUNIT=1 AND B.NAME IN ('" + formulaType + "','" + updateableUnit + @"') GROUP BY A.PID) AS N 
                             ON M.ID=N.PID WHERE M.ISPM=1  ");
                }

                // All statements built above are sent as one batch, in the order they were
                // appended.
                var result = context.ExecuteCommand(strsql1);

                // Finds products that have a weight but a null or zero size, which the ISPM=1
                // averaging step can produce. Their weight is then cleared.
                string strSQL = string.Format(@"
                        SELECT ID FROM dbo.Ptype WHERE ISNULL(VOLUMESIZE,0)=0 AND VOLUMEWEIGHT IS NOT NULL  ");
                DataTable table = context.QueryDataTable(strSQL);
                // Any exception while building the ID list or running the update is swallowed, and
                // the method still returns normally.
                try
                {
                    // For IDs 5 and 9 the text goes from "(5,9," to "(5,9)". With no rows it would
                    // be "()", which is why the update only runs when rows exist.
                    string ids = "(";
                    foreach (DataRow row in table.Rows)
                    {
                        ids = ids + row["ID"].ToString() + ",";
                    }
                    ids = ids.Trim().TrimEnd(',');
                    ids = ids + ")";
                    if (table.Rows.Count > 0)
                    {
                        strSQL = "UPDATE dbo.Ptype SET VOLUMEWEIGHT=NULL WHERE ID IN " + ids;
                        var result1 = context.ExecuteCommand(strSQL);
                    }
                }
                catch (Exception)
                {
                }

            }
        }

        private static string EscapeUnitNameLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public DataTable GetUserDispatchAccountReportdata(GetUserDispatchAccountReportModel model, string DBName, ref int TotalCount, ref string SumSaleTotal, ref string SumBackTotal, ref string SumReceivableTotal, ref string SumCollectionTotal, ref string SumUncollectedTotal)
        {
            DataTable resultTable = new DataTable();
            string whereSql = string.Empty;
            string sql = string.Empty;
            string dateField = string.Empty;


            // The returned column name is inlined into the SQL and exposed as BILLDATE, which both
            // filtering and ordering then use.
            dateField = base.GetInputDateField(DBName, "SELLT");  //关联的日期字段根据设置值来返回



            #region 添加查询条件
            // The date range is applied only when both bounds are present, and the values are
            // compared as quoted literals.
            if (!string.IsNullOrEmpty(model.BeginTime) && !string.IsNullOrEmpty(model.EndTime))
            {
                //查询条件添加-按开单日期查询
                whereSql += string.Format(@" AND A.BILLDATE>='{0}' AND A.BILLDATE<='{1}' ", model.BeginTime.Replace("'", "''"), model.EndTime.Replace("'", "''"));
            }

            //判断车销是否选择了客户
            if (!string.IsNullOrEmpty(model.CusID))
            {
                // A comma-separated CusID becomes a quoted list, so "a,b" turns into IN ('a','b').
                whereSql += string.Format(" AND A.CUSCODE IN ('{0}') ", model.CusID.Replace("'", "''").Replace(",", "','"));
            }
            #endregion

            //使用数据库连接
            using (var context = ContextFactory.CreateContext(BaseSQLString.Instance(), DBName))
            {
                //分页查询数据
                DataTable[] avLs;
                // ROWID is numbered by BILLDATE descending, then CUSCODE. The page holds rows
                // above (PageIndex-1)*PageSize up to PageIndex*PageSize, so PageIndex 2 with
                // PageSize 20 returns rows 21 to 40. YSJE is XSJE minus BAD, and WSJE further
                // subtracts SKLJ and adds SKDFILL, ZKJE and HXJE. The second statement counts
                // every filtered row.
                sql = string.Format(@"
                          SELECT * FROM (
                            SELECT ROW_NUMBER() OVER(ORDER BY A.BILLDATE DESC,A.CUSCODE) AS ROWID,A.* FROM (
                                SELECT B.*,B." + dateField + @" AS BILLDATE
                                ,ISNULL(B.XSJE,0)-ISNULL(B.BAD,0) AS YSJE                                                                                                         --应收金额
                                ,ISNULL(B.XSJE,0)-ISNULL(B.BAD,0)-ISNULL(B.SKLJ,0)+ISNULL(B.SKDFILL,0)+ISNULL(B.ZKJE,0)+ISNULL(B.HXJE,0) AS WSJE    --未收金额
                                FROM V_DistributionList AS B
                            ) AS A
                            WHERE 1=1 {0}
                          ) AS T WHERE T.ROWID>{1} AND T.ROWID<={2} ORDER BY T.ROWID;
                          SELECT COUNT(1) AS TOTALCOUNT FROM (
                                SELECT B.*,B." + dateField + @" AS BILLDATE FROM V_DistributionList AS B
                          ) AS A
                          WHERE 1=1 {0};  ", whereSql, (model.PageIndex - 1) * model.PageSize, model.PageIndex * model.PageSize);

                // The first table is the page and the second holds the count. The count is read
                // only when at least one table comes back.
                avLs = context.QueryMultiple(sql);
                if (avLs.Count() > 0)
                {
                    resultTable = avLs[0];
                    TotalCount = Convert.ToInt32(avLs[1].Rows[0][0]);

                    // The sums cover only the rows on the current page, not the whole filtered
                    // set. When the page is empty, the sum parameters keep whatever the caller
                    // passed in.
                    if (avLs[0].Rows.Count > 0)
                    {
                        //获取Sum计算值
                        SumUncollectedTotal = resultTable.Compute("SUM(WSJE)", "1=1").ToString();
                        SumCollectionTotal = resultTable.Compute("SUM(SKLJ)", "1=1").ToString();
                        SumSaleTotal = resultTable.Compute("SUM(XSJE)", "1=1").ToString();
                        SumBackTotal = resultTable.Compute("SUM(BAD)", "1=1").ToString();
                        SumReceivableTotal = resultTable.Compute("SUM(YSJE)", "1=1").ToString();
                    }
                }

            }

            //返回查询结果
            return resultTable;
        }
    }
}
