/*
 * Builds and runs a single T-SQL query that returns one row of sales figures per day for a date
 * range. The product codes picked from model.codeids, and the area-based table suffix, are placed
 * into the query text. Optional device and machine filters are also added. Each day key is the
 * order time shifted forward eight hours and formatted as yyyyMMdd (style 112). If the range
 * crosses a month or year boundary, a second, identical SELECT is joined with UNION ALL. Dapper
 * then maps the result columns by name onto GetDaySalePTypeListData.
 */
using Dapper;
using static Model.JsonClass;
using System.Collections.Generic;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        #region（TOP98-3）获取按日统计的销售数据
        public override List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model)
        {
            #region 变量
            // The PType filter is built as a parenthesised SQL list. Any codeids other than the
            // two named values falls through to "(18,19)", including null or empty.
            string PTids = "";
            if (model.codeids == "WaterSales")
            {
                PTids = "(16,20)";
            }
            else if (model.codeids == "SubmarinePump")
            {
                PTids = "(17)";
            }
            else
            {
                PTids = "(18,19)";
            }
            // This name is appended to both the order and device table names, so it also picks
            // which area's tables are read.
            string areaTypeName = this.GetAreaTypeIdName(model.areatypeid);
            // The "Cumulative" columns count distinct devices and sum realFee over every row in a
            // day group, whatever its orderstatus. The other columns count only rows whose
            // orderstatus is 5 or 6. All fee sums are divided by 100.
            string sql = @"-- @BeginDate，@EndDate 为日期数据，格式为"" 2019-06-01"";
DECLARE @BeginDate DATE = '{0}',
    @EndDate DATE = '{1}';
SELECT  COUNT(DISTINCT C.id) AS DeviceCountCumulative ,
        COALESCE(SUM(A.realFee), 0) / 100 AS SaleCountCumulative ,
        COUNT(DISTINCT ( CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                                   AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                                   AND A.orderstatus IN ( 5, 6 ) THEN c.id
                              ELSE NULL
                         END )) DeviceCount ,
        COALESCE(SUM(CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                               AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                               AND A.orderstatus IN ( 5, 6 ) THEN A.realFee
                          ELSE NULL
                     END), 0) / 100 SaleCount ,
        COALESCE(SUM(CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                               AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                               AND A.orderstatus IN ( 5, 6 ) THEN 1
                          ELSE NULL
                     END), 0) SaleNum ,
        CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) orderdate
FROM    tb_Order_{2}_{3}{4} A";



            // Placeholders {0} and {1} take the two dates as yyyyMMdd strings. Placeholders {2} to
            // {4} take the two AppCommon values and the area name, which form the order table
            // name.
            sql = string.Format(sql, model.belongDate.ToString(AppCommon.DateFormat_yyyyMMdd), model.endDate.ToString(AppCommon.DateFormat_yyyyMMdd), AppCommon.GetTodayOfMonth(), AppCommon.GetYesterdayOfMonth(), areaTypeName);
            sql = sql + string.Format(@"        
         left join   tb_Device_{1} (nolock) C on a.deviceid=c.id
WHERE PType IN {0}",PTids,areaTypeName);
            // A value of 0 means no device filter. Any other value is matched against A.deviceid.
            if (model.deviceid != 0)
            {
                sql = sql + string.Format(@" AND A.deviceid = '{0}'",model.deviceid);
            }
            if (model.machineid != 0)
            {
                sql = sql + string.Format(@" AND C.machineid = '{0}'",model.machineid);
            }
            // A range such as 2019-06-28 to 2019-07-02 differs in month, so this branch runs. A
            // range such as 2019-06-01 to 2019-06-30 skips it.
            if (model.belongDate.Year != model.endDate.Year || model.belongDate.Month != model.endDate.Month)
            {
                // The first SELECT is closed here with its own GROUP BY and HAVING before UNION
                // ALL. This is needed because the shared closing clause at the end applies only to
                // the last SELECT.
                sql = sql + string.Format(@"
GROUP BY CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112)
HAVING CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
        AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
UNION ALL
SELECT  COUNT(DISTINCT C.id) AS DeviceCountCumulative ,
        COALESCE(SUM(A.realFee), 0) / 100 AS SaleCountCumulative ,
        COUNT(DISTINCT ( CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                                   AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                                   AND A.orderstatus IN ( 5, 6 ) THEN c.id
                              ELSE NULL
                         END )) DeviceCount ,
        COALESCE(SUM(CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                               AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                               AND A.orderstatus IN ( 5, 6 ) THEN A.realFee
                          ELSE NULL
                     END), 0) / 100 AS SaleCount ,
        COALESCE(SUM(CASE WHEN CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
                               AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112)
                               AND A.orderstatus IN ( 5, 6 ) THEN 1
                          ELSE NULL
                     END), 0) SaleNum ,
        CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) orderdate
FROM    tb_Order_{0}_{1}{2} A", AppCommon.GetTodayOfMonth(), AppCommon.GetYesterdayOfMonth(), areaTypeName);
                sql = sql + string.Format(@"
         left join   tb_Device_{1} (nolock) C on a.deviceid=c.id
WHERE PType IN {0}",PTids,areaTypeName);
                // The same optional filters are repeated so the second SELECT matches the first.
                if (model.deviceid != 0)
                {
                    sql = sql + string.Format(@" AND A.deviceid = '{0}'", model.deviceid);
                }
                if (model.machineid != 0)
                {
                    sql = sql + string.Format(@" AND C.machineid = '{0}'",model.machineid);
                }
            }
            // This closes the last SELECT in the text: the only one for a single-month range, or
            // the second one otherwise. It ends the batch with a semicolon.
            sql = sql + string.Format(@"GROUP BY CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112)
HAVING CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) >= CONVERT(VARCHAR(8), @BeginDate, 112)
        AND CONVERT(VARCHAR(8), DATEADD(HOUR, +8, adddatetime), 112) <= CONVERT(VARCHAR(8), @EndDate, 112);");
            #endregion
            List<GetDaySalePTypeListData> models = new List<GetDaySalePTypeListData>();
            // The connection host is chosen from model.areatypeid, the same value that chose the
            // table suffix.
            using (DbContext db = new DbContext(Config.BnVMAccount, AppCommon.GetRegionalHostForCode(model.areatypeid)))
            {
                models = db.Query<GetDaySalePTypeListData>(sql).ToList();
            }
            return models;
        }
        #endregion
    }
}
