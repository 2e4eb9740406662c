/*
 * Reads business-type lists and car-load bill data from a SQL Server database chosen by name,
 * returning each result as a DataTable. The type-list methods go through
 * DBUtilityHelper.QueryDataBySql, with the database name spliced into a three-part table name. The
 * bill methods open a DbContext from SqlHelper.GetConnection on each call, query it with a
 * parameterized BILLID, and dispose it in a finally block. GetBelratorCarLoadBillBody runs two
 * queries on one connection: it reads the bill's body rows, then builds a UNION ALL query from
 * them and hands that query's result back through the ref parameter. ToSqlText escapes the values
 * placed into that built query.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// Returns TBL_BTYPE rows with BTYPEID 4 in no stated order; ID comes back as the varchar
        /// column NUMBER, and both name columns are cast to VARCHAR(512).
        /// </summary>
        public override DataTable GetBtypeSelect(string DBName)
        {
            return DBUtilityHelper.QueryDataBySql(new StringBuilder().Append("SELECT CONVERT(varchar(20), ID) AS NUMBER, CAST(NAME AS VARCHAR(512)) AS FULLNAME, CAST(NAME1 AS VARCHAR(512)) AS NAME1 FROM [").Append(DBName).Append("].dbo.TBL_BTYPE WHERE BTYPEID =4").ToString(), CommandType.Text);
        }
        /// <summary>
        /// Same columns as GetBtypeSelect, but for BTYPEID 5 and sorted by CRTTIME.
        /// </summary>
        public override DataTable GetBtypeSelectN(string DBName)
        {
            return DBUtilityHelper.QueryDataBySql(new StringBuilder().Append("SELECT CONVERT(varchar(20), ID) AS NUMBER, CAST(NAME AS VARCHAR(512)) AS FULLNAME, CAST(NAME1 AS VARCHAR(512)) AS NAME1 FROM [").Append(DBName).Append("].dbo.TBL_BTYPE WHERE BTYPEID =5 ORDER BY CRTTIME").ToString(), CommandType.Text);
        }

        /// <summary>
        /// Returns the raw body rows of the bill. When there is at least one, it also replaces Data
        /// with a derived table holding two rows per body row; with no rows, Data is left as the
        /// caller passed it.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillBody(string billid, string DBName, ref DataTable Data)
        {
            DataTable dtrecord = new DataTable();
            string returnsql = string.Empty;
            string strSql = string.Empty;
            string strTail = string.Empty;
            DbContext conaa = SqlHelper.GetConnection(DBUtilityHelper.Connectionstr(), DBName);
            try
            {
                // The shipper and consignee ids are each joined to TBL_BTYPE to fetch their number
                // as bnumber and cnumber. The left joins keep body rows whose parties have no
                // match, giving NULL in those columns.
                string sql = "select t.No,BILLID,t.clgoodsname,c.tdepotaddress,TUNNAGE,hgname,b.number as bnumber,c.number as cnumber from dbo.tbl_carloadbody t left join dbo.tbl_btype b on b.id = t.shipper left join dbo.tbl_btype c on c.id = t.consignee where BILLID = @BILLID";
                dtrecord = SqlHelper.QueryDataTable(conaa, sql, new { BILLID = billid }, null, null, CommandType.Text);
                if (dtrecord.Rows.Count > 0)
                {
                    // The WHERE 1=0 seed row returns nothing but fixes the column names and types
                    // for every UNION ALL branch appended below. The outer query numbers rows with
                    // ROW_NUMBER ordered by a constant, so Number follows whatever order the
                    // server yields.
                    strSql = string.Format(@"SELECT NO,isnull(goodsname,hgname) as goodsname,numbertext,tunnage,Number=ROW_NUMBER()OVER ( ORDER BY (SELECT 0) ) FROM (
                              SELECT CAST(NULL AS NVARCHAR(50)) NO,CAST(NULL AS NVARCHAR(100)) hgname,CAST(NULL AS NVARCHAR(100)) bnumber,CAST(NULL AS NVARCHAR(100)) cnumber,CAST(NULL AS NVARCHAR(88)) goodsname,CAST(NULL AS VARCHAR(20)) numbertext,CAST(NULL AS NVARCHAR(50)) TUNNAGE WHERE 1=0");
                    for (int i = 0; i < dtrecord.Rows.Count; i++)
                    {
                        string txt1 = dtrecord.Rows[i]["clgoodsname"].ToString();//商品名称
                        string txt2 = dtrecord.Rows[i]["tdepotaddress"].ToString();//明细物料编码
                        // An empty goods name or code becomes a single space, so its literal is
                        // never blank.
                        if (string.IsNullOrEmpty(dtrecord.Rows[i]["clgoodsname"].ToString()))
                        {
                            txt1 = " ";
                        }
                        if (string.IsNullOrEmpty(dtrecord.Rows[i]["tdepotaddress"].ToString()))
                        {
                            txt2 = " ";
                        }
                        // With one row the text is assigned, otherwise it is appended; both
                        // branches use the same template, so the result is the same as always
                        // appending.
                        if (dtrecord.Rows.Count == 1)
                        {
                            // Each body row yields two rows. The first carries the row's No, and
                            // the second carries its BILLID in the NO column, with the other six
                            // values repeated. For example, three body rows give six result rows
                            // numbered 1 to 6.
                            string strText1 = " UNION ALL SELECT '{0}' NO,'{1}' hgname,'{2}' bnumber,'{3}' cnumber,CONVERT(NVARCHAR(88),'{4}') goodsname,CONVERT(VARCHAR(20),'{5}') numbertext,'{6}' TUNNAGE UNION ALL SELECT '{7}','{8}','{9}','{10}',CONVERT(NVARCHAR(88),'{11}'),CONVERT(VARCHAR(20),'{12}'),'{13}'";
                            object[] values1 = new object[] {
                                ToSqlText(dtrecord.Rows[i]["No"]),
                                ToSqlText(dtrecord.Rows[i]["hgname"]),
                                ToSqlText(dtrecord.Rows[i]["bnumber"]),
                                ToSqlText(dtrecord.Rows[i]["cnumber"]),
                                ToSqlText(txt1),
                                ToSqlText(txt2),
                                ToSqlText(dtrecord.Rows[i]["TUNNAGE"]),
                                ToSqlText(dtrecord.Rows[i]["BILLID"]),
                                ToSqlText(dtrecord.Rows[i]["hgname"]),
                                ToSqlText(dtrecord.Rows[i]["bnumber"]),
                                ToSqlText(dtrecord.Rows[i]["cnumber"]),
                                ToSqlText(txt1),
                                ToSqlText(txt2),
                                ToSqlText(dtrecord.Rows[i]["TUNNAGE"])
                            };
                            returnsql = string.Format(string.Format(strText1, values1));
                        }
                        else
                        {
                            string strText2 = " UNION ALL SELECT '{0}' NO,'{1}' hgname,'{2}' bnumber,'{3}' cnumber,CONVERT(NVARCHAR(88),'{4}') goodsname,CONVERT(VARCHAR(20),'{5}') numbertext,'{6}' TUNNAGE UNION ALL SELECT '{7}','{8}','{9}','{10}',CONVERT(NVARCHAR(88),'{11}'),CONVERT(VARCHAR(20),'{12}'),'{13}'";
                            object[] values2 = new object[] {
                                ToSqlText(dtrecord.Rows[i]["No"]),
                                ToSqlText(dtrecord.Rows[i]["hgname"]),
                                ToSqlText(dtrecord.Rows[i]["bnumber"]),
                                ToSqlText(dtrecord.Rows[i]["cnumber"]),
                                ToSqlText(txt1),
                                ToSqlText(txt2),
                                ToSqlText(dtrecord.Rows[i]["TUNNAGE"]),
                                ToSqlText(dtrecord.Rows[i]["BILLID"]),
                                ToSqlText(dtrecord.Rows[i]["hgname"]),
                                ToSqlText(dtrecord.Rows[i]["bnumber"]),
                                ToSqlText(dtrecord.Rows[i]["cnumber"]),
                                ToSqlText(txt1),
                                ToSqlText(txt2),
                                ToSqlText(dtrecord.Rows[i]["TUNNAGE"])
                            };
                            returnsql += string.Format(string.Format(strText2, values2));
                        }
                    }
                    // Closes the derived table opened in strSql, so the final text is the seed
                    // row, then the appended branches, then ")TAB".
                    strTail = string.Format(")TAB");
                    // Runs on the same open connection, before the finally block disposes it.
                    Data = SqlHelper.QueryDataTable(conaa, strSql + returnsql + strTail, null, null, null, CommandType.Text);
                }
            }
            finally
            {
                if (conaa != null)//主要是测试当抛出异常之后才吐关闭连接
                {
                    conaa.Dispose();//释放服务器所占资源
                }
            }
            return dtrecord;
        }

        /// <summary>
        /// Turns a cell into text for a single-quoted SQL literal by doubling each quote, so O'Neil
        /// becomes O''Neil; null and DBNull yield an empty string.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Lists the bill's body rows for export; where clgoodsname is NULL, the hgname value is
        /// used instead.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillBodyDetailExcel(string billid, string DBName)
        {
            DbContext conaa = SqlHelper.GetConnection(DBUtilityHelper.Connectionstr(), DBName);
            try
            {
                string strSql = "select No,isnull(t.clgoodsname,hgname) AS clgoodsname,tdepotaddress,TUNNAGE  from dbo.tbl_carloadbody t  where BILLID = @BILLID";
                return SqlHelper.QueryDataTable(conaa, strSql, new { BILLID = billid }, null, null, CommandType.Text);
            }
            finally
            {
                if (conaa != null)
                {
                    conaa.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the bill header fields for export and returns MEN as DRIVERNAME; a BILLID with no
        /// match gives an empty table.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillDetailExcel(string billid, string DBName)
        {
            DbContext conaa = SqlHelper.GetConnection(DBUtilityHelper.Connectionstr(), DBName);
            object param;
            string sql;
            DataTable dataTable;
            try
            {
                param = new { BILLID = billid };
                sql = string.Format(@"SELECT TBL_CARLOADBILL.DCHGTIME,TBL_CARLOADBILL.BILLDATE,TBL_CARLOADBILL.MEN AS DRIVERNAME,TBL_CARLOADBILL.MEMO,TBL_CARLOADBILL.VEHNAME,TBL_CARLOADBILL.MOBILEPHONE,TBL_CARLOADBILL.BILLNO,TBL_CARLOADBILL.PHONE,SMENNAME,
                     SNAME , SPHONE , HNAME , HPHONE , HUSEION ,HTYPE  FROM dbo.TBL_CARLOADBILL  WHERE BILLID = @BILLID");
                dataTable = SqlHelper.QueryDataTable(conaa, sql, param, null, null, CommandType.Text);
                return dataTable;
            }
            finally
            {
                if (conaa != null)
                {
                    conaa.Dispose();
                }
            }
        }

    }
}
