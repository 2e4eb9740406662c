/*
 * Runs read-only queries against a database chosen by name: paged customer-line rows, partner rows
 * joined to integral records, integral prize records for one bill, and a count of partner rows
 * with a given code and name. Each method gets a DbContext from DbCOMDB.ParsingDBname using
 * ERPA8TopV98Context.DbContextInstance() and DBName, runs its SQL with an anonymous parameter
 * object, and disposes the context in a finally block. The paged methods compute StartRow =
 * (PageIndex - 1) * PageSize + 1 and EndRow = PageIndex * PageSize, so page 3 of size 20 asks for
 * rows 41 to 60. Where a total is produced, it is returned through a ref argument.
 */
using System;
using System.Data;
using Dapper;
using static Model.Web_Query;
using System.Data.SqlClient;

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// Sets Total from a count query, then returns one page of V_BD_CustomerLineWeb numbered by
        /// IsChecking descending, then BTypeCode. Both queries append the same optional filters.
        /// </summary>
        public override DataTable GetCustomerLineBtypeData(CustomerLineBtype data, ref int Total, ref int ErrorCode, ref string Error, string DBName)
        {
            // The context is created before the try, so it is disposed only once this call has
            // succeeded.
            DbContext db = DbCOMDB.ParsingDBname(ERPA8TopV98Context.DbContextInstance(), DBName);
            try
            {

                string whereSql = "";
                // The name filter is added only when BtypeName is non-empty. It matches the text
                // anywhere in BTypeName or HelpWord2.
                if ((!string.IsNullOrEmpty(data.BtypeName ?? "")))
                {
                    whereSql = whereSql + " AND (BTypeName like @BTypeName OR  HelpWord2 like @BTypeName) ";
                }

                string strSearch = "";
                // A null SearchType counts as "0". Convert.ToInt32 throws on non-numeric text.
                // Only the value 1 restricts rows to IsChecking = 0.
                if (Convert.ToInt32(data.SearchType ?? "0") == 1)
                {
                    strSearch += " AND [IsChecking] = 0 ";
                }

                // The name is wrapped in % signs for a contains match. A null PageIndex becomes 0,
                // so with PageSize 10 the bounds are -9 and 0, and no RowID falls in that range.
                var param = new {

                    BTypeName = "%" + (data.BtypeName ?? "") + "%",
                    StartRow = ((data.PageIndex ?? 0) - 1) * data.PageSize + 1,
                    EndRow = (data.PageIndex ?? 0) * data.PageSize
                };

                //查询总的行数
                var sqlTotal = @"SELECT ISNULL(COUNT(*),0) AS Total FROM ( SELECT
                                RowID = ROW_NUMBER() OVER (ORDER BY IsChecking DESC,BTypeCode),*
                                FROM dbo.V_BD_CustomerLineWeb) t
                                WHERE 1=1 " + strSearch + @"
                                " + whereSql + "";

                // The count uses the same filter fragments and parameters as the page query, so
                // the total is based on the same conditions.
                Total = db.ExecuteSingle<int>(sqlTotal, param, commandTimeout: 600);

                var sqlPage = @"SELECT * FROM ( SELECT
                                RowID = ROW_NUMBER() OVER (ORDER BY IsChecking DESC,BTypeCode),*
                                FROM dbo.V_BD_CustomerLineWeb) t
                                WHERE  RowID  >= @StartRow  AND  RowID <= @EndRow " + strSearch + @"
                                " + whereSql + "";

                // The page query filters on RowID range plus the optional fragments.
                return db.GetDataTable(sqlPage, param, commandTimeout: 600);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }


        }

        /// <summary>
        /// Joins BD_Btype to IntegralInfo rows that have IsDelete = 0, matching on code, and
        /// searches one term across many columns. The count query keeps Code IN ('1','2'). The row
        /// query keeps Code = '1' and has no RowID range, so it returns every match.
        /// </summary>
        public override DataTable GetBtypeDataForCallPlanning(GetBtypeDataForCallPlanningModel data, ref int Total, string DBName)
        {

            // A null VenCusName becomes "", so each LIKE pattern is '%%'. PrizeName and
            // WinYearMonth are constant '' columns, and '' matches '%%', so an empty term passes
            // every row.
            var param = new
            {
                VenCusName = data.VenCusName ?? "",
                StartRow = ((data.PageIndex ?? 0) - 1) * data.PageSize + 1,
                EndRow = (data.PageIndex ?? 0) * data.PageSize
            };

            string str = "";
            // As in the customer-line search, only SearchType 1 appends a filter. Here the
            // fragment is spliced into both queries.
            if (Convert.ToInt32(data.SearchType ?? "0") == 1)
            {
                str = " AND b.IsCollected=0 ";
            }

            var selectTotalsql = @"   SELECT COUNT(1)
                    FROM ( SELECT  c.PartnerRelationCode,
                                   b.Code ,
                                   b.FName ,
                                   b.Contact ,
                                   b.Influence,
                                   b.Mobile,
                                   c.winbillid,
                                   '' AS WinYearMonth, -- 中奖年月
                                   '' AS PrizeName ,   -- 奖品名称
                                   c.IntegralScore ,   -- 积分分数
                                   b.IsPartner, -- 是否合作伙伴 即是否中奖 0否 1是
                                   '' AS LastContactDate, -- 最后一次联系时间
                                   '暂无' AS CurrSaleYearmonth -- 近一年销售情况
                                   FROM dbo.BD_Btype b WITH(NOLOCK)
                                                LEFT JOIN dbo.IntegralInfo AS c WITH (NOLOCK) ON c.partnerrelationcode = b.Code
                                                                                  AND c.IsDelete = 0
                                   ) AS b
                    WHERE  b.Code IN ('1','2') " + str + @"   
                                   and (b.PartnerRelationCode LIKE '%' + @VenCusName + '%'
								   OR b.Code LIKE '%' + @VenCusName + '%'
		                           OR b.FName LIKE '%' + @VenCusName + '%'
		                           OR b.contact LIKE '%' + @VenCusName + '%'
		                           OR b.influence LIKE '%' + @VenCusName + '%'
		                           OR b.Mobile LIKE '%' + @VenCusName + '%'
					               OR b.winbillid LIKE '%' + @VenCusName + '%'
			                       OR b.PrizeName LIKE '%' + @VenCusName + '%'
                                   OR b.WinYearMonth LIKE '%' + @VenCusName + '%'
                                   OR b.IntegralScore LIKE '%' + @VenCusName + '%')";

            var selectSql = @" SELECT *
                    FROM ( SELECT c.PartnerRelationCode ,
                                   b.Code ,
                                   b.FName ,
                                   b.Contact ,
                                   b.Influence ,
                                   b.Mobile ,
                                   c.winbillid ,
                                   '' AS WinYearMonth ,
                                   '' AS PrizeName ,
                                   c.IntegralScore,
                                   b.IsPartner ,
                                   '' AS LastContactDate, -- 最后一次联系时间
                                   '暂无' AS CurrSaleYearmonth
                           FROM dbo.BD_Btype b WITH(NOLOCK)
                                                LEFT JOIN dbo.IntegralInfo AS c WITH (NOLOCK) ON c.partnerrelationcode = b.Code
                                                                                  AND c.IsDelete = 0
                                   ) AS b
                    WHERE  b.Code = '1' " + str + @"      
                                   and (b.PartnerRelationCode LIKE '%' + @VenCusName + '%'
								   OR b.Code LIKE '%' + @VenCusName + '%'
		                           OR b.FName LIKE '%' + @VenCusName + '%'
		                           OR b.contact LIKE '%' + @VenCusName + '%'
		                           OR b.influence LIKE '%' + @VenCusName + '%'
		                           OR b.Mobile LIKE '%' + @VenCusName + '%'
					               OR b.winbillid LIKE '%' + @VenCusName + '%'
			                       OR b.PrizeName LIKE '%' + @VenCusName + '%'
                                   OR b.WinYearMonth LIKE '%' + @VenCusName + '%'
                                   OR b.IntegralScore LIKE '%' + @VenCusName + '%')";


            DbContext db = DbCOMDB.ParsingDBname(ERPA8TopV98Context.DbContextInstance(), DBName);

            try
            {
                // Total is set before the row query runs. An exception in either query leaves the
                // finally block to dispose the context.
                Total = db.ExecuteSingle<int>(selectTotalsql.ToString(), param, commandTimeout: 600);
                return db.GetDataTable(selectSql, param, commandTimeout: 600);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// Reads non-deleted IntegralInfo rows that have RedeemeSource = 0 and GiftCode and
        /// PrizeName greater than ''. That comparison excludes both empty and NULL values. Rows are
        /// numbered by WinBillID, then PartnerRelationCode.
        /// </summary>
        public override DataTable GetCallPlanningByBillID(GetCallPlanningByBillIDModel data, ref int Total, string DBName)
        {
            var param = new
            {
                WinBillID = data.WinBillID ?? "",
                StartRow = ((data.PageIndex ?? 0) - 1) * data.PageSize + 1,
                EndRow = (data.PageIndex ?? 0) * data.PageSize
            };

            DbContext db = DbCOMDB.ParsingDBname(ERPA8TopV98Context.DbContextInstance(), DBName);

            try
            {
                string whereStr = "";
                // The bill filter and the count run only when PageIndex is non-zero. With a null
                // or 0 PageIndex, Total keeps the caller's value. The bounds become 1 - PageSize
                // and 0, so the row query returns no rows.
                if ((data.PageIndex ?? 0) != 0)
                {
                    whereStr = whereStr + " AND (a.WinBillID = @WinBillID)";

                    var selTotalsql = @" SELECT COUNT(1) FROM IntegralInfo a 
                                            WHERE (a.IsDelete = 0) " + whereStr + @" 
                                            AND RedeemeSource=0 AND GiftCode>'' 
                                            AND PrizeName>'' ";


                    Total = db.ExecuteSingle<int>(selTotalsql, param, commandTimeout: 600);
                }

                // ROW_NUMBER is applied after the inner WHERE, so RowID numbers only the filtered
                // rows and the page bounds slice that set.
                var selectSql = @"SELECT * FROM
                                            (SELECT ROW_NUMBER() OVER ( ORDER BY a.WinBillID, a.PartnerRelationCode ) AS RowID ,
                                                    a.* , '' AS LastContactDate ,  -- 最后一次联系时间
                                                    '暂无' AS CurrSaleYearmonth  -- 近一年销售情况
                                             FROM dbo.IntegralInfo a 
                                            WHERE (a.IsDelete = 0) " + whereStr + @"         
                                             AND RedeemeSource=0 AND GiftCode>'' 
                                             AND PrizeName>'' ) AS b
                                            WHERE b.RowID >= @StartRow AND b.RowID <= @EndRow";


                return db.GetDataTable(selectSql, param, commandTimeout: 600);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }


        /// <summary>
        /// Returns how many BD_Btype rows have exactly this Code and FName. The result is 0 when
        /// none match.
        /// </summary>
        public override int GetNumByUserCode(string BtypeCode, string BtypeName, string DBName)
        {
            DbContext db = DbCOMDB.ParsingDBname(ERPA8TopV98Context.DbContextInstance(), DBName);
            try
            {

                // Concatenating with "" turns a null argument into an empty string. An empty
                // string then matches only rows whose Code or FName equals ''.
                var param = new { BtypeCode = @""+ BtypeCode +"", BtypeName = @"" + BtypeName + ""  };

                string SqlUserCount = @" SELECT COUNT(1) FROM dbo.BD_Btype WHERE Code = @BtypeCode AND FName=@BtypeName ";

                return   db.ExecuteSingle<int>(SqlUserCount, param, commandTimeout: 600);;
            }
            finally
            {
                // Dispose runs whether the count succeeds or throws.
                if (db != null)
                {
                    db.Dispose();
                }
            }


        }

    }
}
