/*
 * Builds supplier and payer lists for a display plan as DataTables whose rows carry nested
 * DataTables. Both methods open one DbContext on the named database and branch on whether
 * comma-separated summary ids were supplied. With ids, they start from those Summary rows. Without
 * ids, they start from live Summary rows, optionally narrowed by BuildDateCondition on started_at,
 * plus one extra row found by a TOP 1 lookup on the default-payer relation. Each top-level row
 * then runs its own query, whose result is stored in an added DataTable column, so the query count
 * grows with the row count.
 */
using System.Data;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// Returns one row per distinct supplier in the id branch, or per distinct default payer in
        /// the fallback, each with a nested payers table.
        /// </summary>
        public override DataTable GetDisplayPlanPtypeData(GetDisplayPlanPtypeDataModel data, string DBName)
        {
            using (DbContext vDbContext = new DbContext(DbContext.GetConnectionString(), DBName))
            {
                // A null or empty summaryids takes the fallback branch; a value like "12,15"
                // yields the two ids "12" and "15".
                if (!string.IsNullOrEmpty(data.summaryids))
                {
                    // Dapper expands "in @ids" into one parameter per element only when the value
                    // is a list; here summaryids is split on commas, so each id binds as its own value.
                    object param = new { ids = data.summaryids.Split(',') };
                    //找出汇总编码对应的供应商
                    string sql = string.Format(@"SELECT distinct supplierid  FROM [Summary] WITH (NOLOCK) WHERE id in @ids AND rstate =0");
                    DataTable dt = vDbContext.ExecuteDataTable(sql, param);
                    // DataColumnCollection.Add throws on a duplicate name, so the column is added
                    // only if the query did not return one. Its DataTable type lets each cell hold
                    // a whole result table.
                    if (!dt.Columns.Contains("payers"))
                    {
                        dt.Columns.Add("payers", typeof(DataTable));
                    }
                    foreach (DataRow item in dt.Rows)
                    {
                        // The join back to Summary limits payers to the requested ids, and with no
                        // DISTINCT a payer appears once per matching summary of that supplier.
                        sql = @"SELECT ssp.payer 
                                    FROM BasalDocument.dbo.Supplier_Payer ssp WITH (NOLOCK)
                                    INNER JOIN [Summary] SUMM WITH (NOLOCK) ON SUMM.supplierid = ssp.supplierid
                                    WHERE ssp.supplierid =@id AND SUMM.id in @ids AND ssp.rstate=0";
                        item["payers"] = vDbContext.ExecuteDataTable(sql, new { id = item["supplierid"].ToString(), ids = data.summaryids.Split(',') });
                    }

                    return dt;
                }
                else
                {
                    string sqlText = "";
                    // When started_at is empty, sqlText stays empty and only the rstate filter
                    // applies; otherwise the condition text is spliced inside the parentheses of
                    // the WHERE below.
                    if (!string.IsNullOrEmpty(data.started_at))
                    {
                        sqlText += this.BuildDateCondition(true, "SUMM.started_at", data.started_at);
                    }
                    // Picks one live Summary id whose default payer is 29 and whose statestate is
                    // neither 4 nor 5; with no ORDER BY, which matching row TOP 1 returns is not
                    // fixed.
                    string ch = string.Format(@"SELECT TOP 1 SUMM.id 
                        FROM [Summary] SUMM WITH (NOLOCK) 
                            LEFT JOIN BasalDocument.dbo.Supplier_Payer SPRR WITH (NOLOCK)
                                ON SUMM.supplierid=SPRR.supplierid --基础库供应关系表
                                    AND  SPRR.default_payer = 1  --默认消费主体
                                    AND SPRR.rstate = 0
                        WHERE SUMM.rstate = 0 
                        AND SPRR.payer = 29
                        AND SUMM.statestate <> 4 AND SUMM.statestate <> 5");
                    string db = vDbContext.ExecuteSingle<string>("", ch);

                    // Distinct default payers are returned under the name supplierid, so the loop
                    // below looks up Supplier_Payer rows whose supplierid equals that payer. The
                    // OR adds the summary found above even if it fails the date filter; if db is
                    // null, SUMM.id = NULL matches nothing.
                    string sql = $@"SELECT distinct ssp.payer supplierid   FROM [Summary] SUMM  WITH (NOLOCK)
                                INNER JOIN BasalDocument.dbo.Supplier_Payer ssp WITH (NOLOCK)
                                  ON SUMM.supplierid=ssp.supplierid 
                                  AND ssp.default_payer = 1 
                                  AND ssp.rstate=0
                                WHERE  (SUMM.rstate =0 {sqlText}) OR SUMM.id = @id";
                    var dt = vDbContext.ExecuteDataTable(sql, new { id = db });
                    if (!dt.Columns.Contains("payers"))
                    {
                        dt.Columns.Add("payers", typeof(DataTable));
                    }
                    foreach (DataRow item in dt.Rows)
                    {
                        // Unlike the id branch, this lists every live payer of the value with no
                        // tie back to Summary.
                        string sqlPayer = @"SELECT payer 
                                            FROM BasalDocument.dbo.Supplier_Payer 
                                                WITH (NOLOCK) WHERE supplierid =@id AND rstate=0";
                        item["payers"] = vDbContext.ExecuteDataTable(sqlPayer, new { id = item["supplierid"].ToString() });
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        /// Returns summary rows with nested atypes (payers of the row's supplier) and, in the id
        /// branch only, ptypes (a fixed set of summary rows).
        /// </summary>
        public override DataTable GetDisplayPlanAtypePtypeData(GetDisplayPlanAtypePtypeDataModel data, string DBName)
        {
            using (DbContext vDbContext = new DbContext(DbContext.GetConnectionString(), DBName))
            {
                if (!string.IsNullOrEmpty(data.summaryids))
                {
                    object param = new { ids = data.summaryids.Split(',') };
                    // The balabalancer linked to the requested summaries' suppliers is stored into
                    // data.msg, which changes the caller's model and feeds @msg in the next query.
                    string msg = string.Format(@"SELECT base.balabalancer
                            FROM Balabalaer_Payer AS base WITH (NOLOCK) 	
                            INNER JOIN Balabalaer_Balabalancer AS supply WITH (NOLOCK) ON base.balabalancer = supply.balabalancer
                            INNER JOIN [Summary] AS summa WITH (NOLOCK) ON supply.balabalanced = summa.supplierid
                            WHERE summa.id in @ids");
                    data.msg = vDbContext.ExecuteSingle<string>("", msg, param);

                    string sql = string.Format(@"SELECT summa.id
                        FROM Balabalaer_Payer AS base WITH (NOLOCK) 	
                        INNER JOIN Balabalaer_Balabalancer AS supply WITH (NOLOCK) ON base.balabalancer = supply.balabalanced
                        INNER JOIN [Summary] AS summa WITH (NOLOCK) ON base.payer = summa.supplierid
                        WHERE summa.rstate = 0 AND summa.statestate <> 4 AND summa.statestate <> 5 AND base.rstate = 0 AND supply.rstate = 0 AND supply.balabalancer = @msg");
                    // x is a summary id reached through the payer and balabalancer links for that
                    // balabalancer; every row's ptypes below includes it alongside the requested
                    // ids.
                    string x = vDbContext.ExecuteSingle<string>("", sql, new { msg = data.msg });

                    msg = string.Format(@"select id, num,supplierid, payer from [summary] WITH (NOLOCK) where id in @ids");
                    DataTable dt = vDbContext.ExecuteDataTable(msg, param);
                    if (!dt.Columns.Contains("atypes"))
                    {
                        dt.Columns.Add("atypes", typeof(DataTable));
                    }
                    if (!dt.Columns.Contains("ptypes"))
                    {
                        dt.Columns.Add("ptypes", typeof(DataTable));
                    }
                    foreach (DataRow item in dt.Rows)
                    {
                        // Both statements run in one batch, and result order fixes the mapping:
                        // the first set, payers of the row's supplier, goes to atypes, and the
                        // second set, the requested summaries plus x, goes to ptypes. The second
                        // set is identical for every row.
                        msg = @"SELECT payer FROM BasalDocument.dbo.Supplier_Payer WITH (NOLOCK) WHERE supplierid = @id AND rstate=0;
                                SELECT id, num,supplierid, payer FROM [summary] WITH (NOLOCK) WHERE id = @x OR id in @ids";
                        DataTable[] tables = vDbContext.ExecuteDataTables(msg, new { id = item["supplierid"].ToString(), x, ids = data.summaryids.Split(',') });
                        item["atypes"] = tables[0];
                        item["ptypes"] = tables[1];
                    }
                    return dt;
                }
                else
                {
                    // This branch does not fill data.msg, so @msg is whatever the caller placed in
                    // the model.
                    string sql = string.Format(@"SELECT summa.id
                        FROM Balabalaer_Payer AS base WITH (NOLOCK) 	
                        INNER JOIN Balabalaer_Balabalancer AS supply WITH (NOLOCK) ON base.balabalancer = supply.balabalanced
                        INNER JOIN [Summary] AS summa WITH (NOLOCK) ON base.payer = summa.supplierid
                        WHERE summa.rstate = 0 AND summa.statestate <> 4 AND summa.statestate <> 5 AND base.rstate = 0 AND supply.rstate = 0 AND supply.balabalancer = @msg");
                    string by = vDbContext.ExecuteSingle<string>("", sql, new { msg = data.msg });

                    string cc = "";
                    if (!string.IsNullOrEmpty(data.started_at))
                    {
                        cc += this.BuildDateCondition(true, "SUMM.started_at", data.started_at);
                    }
                    string ch = string.Format(@"SELECT TOP 1 SUMM.id 
                        FROM [Summary] SUMM WITH (NOLOCK) 
                            LEFT JOIN BasalDocument.dbo.Supplier_Payer SPRR WITH (NOLOCK)
                                ON SUMM.supplierid=SPRR.supplierid --基础库供应关系表
                                    AND  SPRR.default_payer = 1  --默认消费主体
                                    AND SPRR.rstate = 0
                        WHERE SUMM.rstate = 0 
                        AND SPRR.payer = 29
                        AND SUMM.statestate <> 4 AND SUMM.statestate <> 5");
                    string db = vDbContext.ExecuteSingle<string>("", ch);

                    // Same shape as the first method's fallback, but statestate 4 and 5 are also
                    // excluded from date-filtered rows, and the real supplierid and payer columns
                    // are returned.
                    ch = $@"select SUMM.id, SUMM.num, SUMM.supplierid, SUMM.payer from [summary] SUMM WITH (NOLOCK)
                        where (SUMM.rstate = 0 AND SUMM.statestate <> 4 AND SUMM.statestate <> 5 {cc}) OR SUMM.id = @id";
                    DataTable dt = vDbContext.ExecuteDataTable(ch, new { id = db });
                    // Only atypes is added in this branch, so its rows carry no ptypes column.
                    if (!dt.Columns.Contains("atypes"))
                    {
                        dt.Columns.Add("atypes", typeof(DataTable));
                    }
                    foreach (DataRow item in dt.Rows)
                    {
                        // The CASE moves the payer equal to by to the front: for payers 7, 3, 9
                        // and by = 3, the result starts with 3, then 7 and 9 in no fixed order. If
                        // by is null or unmatched, the order is left unset.
                        ch = @"SELECT payer FROM BasalDocument.dbo.Supplier_Payer WITH (NOLOCK) WHERE supplierid = @id AND rstate=0
                               order by case when payer = @payer then 0 else 1 end";
                        item["atypes"] = vDbContext.ExecuteDataTable(ch, new { id = item["supplierid"].ToString(), payer = by });
                    }
                    return dt;
                }
            }
        }
    }
}
