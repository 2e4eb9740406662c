/*
 * Runs SQLite queries for zone content, promotions and table-display settings, reaching each
 * database through a path resolved from the given database name. Caller text is spliced into SQL
 * strings after QuoteSafe doubles its single quotes. In the listing methods, one filter fragment
 * feeds both the page query and the count query, so the ref total uses the same filters as the
 * page. The methods share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Linq;
using DBUtility;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// DAL基类
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {
        /// <summary> 
        /// 查询专区内容数据
        /// </summary>
        /// <param name="loginId">用户id</param>
        /// <param name="cusname">客户名称</param>
        /// <param name="nub">商品货号</param>
        /// <param name="pageSize">当前页</param>
        /// <param name="page">每页数据条数</param>
        /// <param name="count">总的条数</param>
        /// <param name="DBName">数据库名称</param>
        /// <returns></returns>
        public DataTable GetData(string loginId, string cusname, string nub, int pageSize, int page, ref int count, string DBName)
        {
            // Filter fragment of extra "and" clauses; it stays empty when every filter is empty,
            // leaving only "where 1=1". It is reused by both queries below.
            string sql = "";
            if (string.IsNullOrEmpty(loginId) == false)
            {
                // loginId is matched exactly, while cusname and nub below are substring matches
                // through LIKE with % on both sides.
                sql += string.Format("\r\n and t1.cusID = '{0}'", QuoteSafe(loginId));

            }
            if (string.IsNullOrEmpty(cusname) == false)
            {
                sql += string.Format("\r\n and t2.cusName like '%{0}%'", QuoteSafe(cusname));
            }
            if (string.IsNullOrEmpty(nub) == false)
            {
                sql += string.Format("\r\n and t3.sty_orderNub like '%{0}%'", QuoteSafe(nub));
            }
            // Paging here filters on rowId rather than using LIMIT: with page 20 and pageSize 10
            // the window is rowId 21 to 30, so gaps in rowId give fewer rows.
            string sql2 = string.Format(@"Select t1.*,t2.cusName,t3.sty_id,t3.sty_orderNub,t3.sty_insideNub,t3.sty_hookUp,t3.sty_descrip from topicDetails t1
inner join customer t2 on t1.cusID = t2.cusID 
inner join sellStyle t3 on t1.proID = t3.sty_id
where 1=1 {2} and t1.rowId Between {0} and {1}", (page + 1), pageSize + page, sql);
            // Same joins and filters as the page query but without the rowId window, so count is
            // the total across all pages.
            string countSql = string.Format(@"SELECT COUNT(*) FROM topicDetails t1
inner join customer t2 on t1.cusID = t2.cusID 
inner join sellStyle t3 on t1.proID = t3.sty_id
where 1=1 {0}", sql);
            // Each query builds its own SQLiteHelper on the path resolved from DBName; the count
            // is handed back through the ref parameter.
            DataTable dt = new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteDataTable(sql2, null);
            count = Convert.ToInt32(new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteScalar(countSql, null));
            return dt;
        }

        /// <summary>
        /// 查询专区客户名以及客户占用个数
        /// </summary>
        /// <param name="DBName">数据库名称</param>
        /// <returns></returns>
        public DataTable GetCusName(string DBName)
        {

            // Returns one row per distinct sty_hookUp value in topicDetails.
            string sqlCount = @"SELECT sty_hookUp FROM topicDetails where 1=1  GROUP by sty_hookUp;";

            return new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteDataTable(sqlCount, null);
        }

        /// <summary>
        /// 查询专区内容数据
        /// </summary>
        /// <param name="loginId">用户id</param>
        /// <param name="cusname">客户名称</param>
        /// <param name="nub">商品货号</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="page">当前页</param>
        /// <param name="count">总的数据量</param>
        /// <param name="DBName">数据库名称</param>
        /// <returns></returns>
        public DataTable GetContent(string loginId, string cusname, string nub, int pageSize, int page, ref int count, string DBName)
        {
            string sql = "";
            if (string.IsNullOrEmpty(loginId) == false)
            {
                sql += string.Format("\r\n and t1.cusID = '{0}'", QuoteSafe(loginId));

            }
            if (string.IsNullOrEmpty(cusname) == false)
            {
                sql += string.Format("\r\n and t2.cusName like '%{0}%'", QuoteSafe(cusname));
            }
            if (string.IsNullOrEmpty(nub) == false)
            {
                sql += string.Format("\r\n and t3.sty_orderNub like '%{0}%'", QuoteSafe(nub));
            }

            // LIMIT takes offset then row count: page 2 with pageSize 10 gives LIMIT 10,10. Rows
            // are grouped per product and ordered by how many matching rows each product has,
            // largest first.
            string sql2 = string.Format(@"SELECT {1} , t1.rowID AS rowID, t1.proID AS proID, t1.createTime AS createTime FROM   topicDetails t1 INNER JOIN customer t2 ON t1.cusID = t2.cusID INNER JOIN sellStyle t3 ON t1.proID = t3.sty_id where 1=1 {2} GROUP BY t1.proID ORDER BY COUNT( * ) DESC LIMIT {3},{0}", pageSize, page, sql, (page - 1) * pageSize);

            DataTable dt = new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteDataTable(sql2, null);

            // The total counts matching joined rows before the GROUP BY is applied, using the same
            // filter fragment as the page query.
            count = Convert.ToInt32(new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteScalar("	\r\n                          SELECT COUNT(*)\r\n                            FROM    topicDetails t1\r\n                                    INNER JOIN customer t2 ON t1.cusID = t2.cusID\r\n                                    INNER JOIN sellStyle t3 ON t1.proID = t3.sty_id\r\n                            WHERE    1=1 " + sql, null));

            return dt;
        }
        /// <summary>
        /// 查询所有 表系统
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableSet(string DBName)
        {
            // Returns every tableSet row, hidden ones included, in no stated order.
            string sql = @"    
SELECT * FROM tableSet  where 1=1;
                              ";

             return new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteDataTable(sql, null);
        }

        /// <summary>
        /// 查询主页表选择
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <returns>表结构dataTable</returns>
        public DataTable GetTableSetAll(string DbName)
        {
            // Rows with is_Show equal to 0 are left out, and the rest come back ordered by sort
            // ascending for display.
            string sql = @"    
SELECT * FROM tableSet  where 1=1 and is_Show!=0  ORDER BY sort ASC;
                              ";

            return new SQLiteHelper(Utils.GetDbPath(DbName)).ExecuteDataTable(sql, null);
        }

        /// <summary>
        /// 调整tableSet中两条记录的排序
        /// </summary>
        /// <param name="Num"></param>
        /// <param name="Sort"></param>
        /// <param name="Numon"></param>
        /// <param name="Sorton"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public bool TabSetMove(string Num,string Sort,string Numon ,string Sorton,string DBName)
        {
            // All four values must be present; otherwise the method returns false without touching
            // the database. Non-numeric input makes Convert.ToInt32 throw.
            if ((string.IsNullOrEmpty(Num)==false) && (string.IsNullOrEmpty(Sort)==false) && (string.IsNullOrEmpty(Numon)==false) && (string.IsNullOrEmpty(Sorton)==false))
            {
                // The row Num gets Sort minus 1 and the row Numon gets Sorton plus 1: with Sort 5
                // and Sorton 4 they end up at 4 and 5. Both updates go to the database in one
                // ExecuteNonQuery call.
                string sql = string.Format(@"update [tableSet] SET [sort]={0} WHERE [rowid]={1};", (Convert.ToInt32(Sort) - 1), Convert.ToInt32(Num));
                            sql += string.Format(@"update [tableSet] SET [sort]={0} WHERE [rowid]={1};", (Convert.ToInt32(Sorton)+1), Convert.ToInt32(Numon));

                // True when the combined statements report more than zero affected rows.
                return (new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteNonQuery(sql, null) > 0 ? true : false);
               

            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 根据客户ID将客户订单专区的内容清空
        /// </summary>
        /// <returns>true-true,false-false</returns>
        public bool ClearPromo(string DBName,string ID,string billType,string TypeUseruuID)
        {


            // A row is deleted only when rowID, billType and typeID all match.
            string sql = @"delete from topicDetails WHERE  rowID='" + QuoteSafe(ID) +"'";

            // The trailing "and" joins this clause to the typeID clause added on the next line.
            sql += "  and billType ='"+ QuoteSafe(billType) + "'          and ";
            sql += "  typeID ='"+ QuoteSafe(TypeUseruuID) + "' ";

            int dt = new SQLiteHelper(Utils.GetDbPath(DBName)).ExecuteNonQuery(sql, null);

            // The result is true whatever the number of deleted rows.
            return true;
        }


        public DataTable GetProMotion(string ptypeID, string startDate, string endDate, string starTime, string endTime, string proName, int page, int pageSize, ref int total,string dBName)
        {
            DataTable dt = new DataTable();
            string sql = @"SELECT employID,T1.cusID,proID,T1.rowID,showOrNot,time,ptypeID,T2.stime,T2.etime FROM [promotion] AS T1
            INNER JOIN sellStyle AS T3
            ON T3.sty_ID=T1.proID WHERE 1=1 ";

            //订单专区活动管理 右上角搜索
            string sqlname = string.Format(@"and  sty_descrip like '%{0}%' ", QuoteSafe(proName)); ;

            // The product-description filter is built unconditionally but appended only when
            // proName is non-empty.
            if (string.IsNullOrEmpty(proName) == false)
            {
                sql = sql + sqlname;
            }


            if (string.IsNullOrEmpty(ptypeID) == false)
            {
                sql += string.Format(" and ptypeID = '{0}' ", QuoteSafe(ptypeID));
            }

            // The date range is applied only when both ends are given; a single bound adds no
            // filter. Values are compared as text by BETWEEN, inclusive at both ends.
            if (string.IsNullOrEmpty(startDate) == false && string.IsNullOrEmpty(endDate) == false)
            {
                // Joining these six pieces gives " and time between 'startDate' and 'endDate'".
                string[] yyStrs = new string[6];
                yyStrs[0] = sql;
                yyStrs[1] = " and time between '";
                yyStrs[2] = QuoteSafe(startDate);
                yyStrs[3] = "' and '";
                yyStrs[4] = QuoteSafe(endDate);
                yyStrs[5] = "'";
                sql = string.Concat(yyStrs);
            }

            if (string.IsNullOrEmpty(starTime) == false && string.IsNullOrEmpty(endTime) == false)
            {
                sql += string.Format(" and  T2.stime between '{0}' and '{1}'", QuoteSafe(starTime), QuoteSafe(endTime));
            }


            try
            {
                // The context is disposed by the using block once both result sets are read.
                using (DbContext dbContext = DbContext.Current(dBName))
                {
                    // Two statements in one batch: the first returns a page of rows grouped per
                    // proid with the most frequent first, the second counts distinct proid values
                    // over the same filtered rows.
                    string sql2 = "SELECT COUNT( * ) , * FROM ( {0} ) AS tt " + "GROUP BY proid ORDER BY COUNT( * ) DESC" + " LIMIT {1} , {2};" + " SELECT COUNT( DISTINCT proid ) FROM ( {0} ) AS tc";

                    // Page is 1-based. With page 3 and pageSize 10, the offset is 20 and the row
                    // limit passed is 10.
                    string text = string.Format(sql2, sql, (page - 1) * pageSize, pageSize);
                    int? type = null;
                    // One DataTable is returned per statement in the batch, in statement order.
                    DataTable[] tables = dbContext.ExecuteDataset(text, null, null, type, CommandType.Text);
                    // When no result sets come back, dt stays the empty table created at the start
                    // and total is left unchanged.
                    if (tables.Count() > 0)
                    {
                        dt = tables[0];
                        // The second result set holds the distinct-product count, so total counts
                        // products rather than rows.
                        total = Convert.ToInt32(tables[1].Rows[0][0]);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            
            return dt;

        }

        private static string QuoteSafe(string value)
        {
            // Doubling each single quote keeps the value inside a single-quoted SQL literal: it's
            // becomes it''s. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
