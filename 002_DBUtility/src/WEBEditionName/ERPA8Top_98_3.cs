/*
 * Supplies DataTables for bill selection lists and the car-load bill screens, each read through a
 * database context that ERPA8DataBase.GetDBContext opens for "X9" and the given database name.
 * Most methods pass SQL text, taken from resource strings or a helper, to
 * ERPA8Base_98_3.GetBillListTop. GetBelratorCarLoadBillBody runs two queries on one context: the
 * rows of the first are formatted into the text of the second. The detail Excel method instead
 * calls a stored procedure with the bill id bound as a parameter.
 */
namespace DBUtility.WEBEditionName
{  
	using System.Data;  
	using System.Data.Common;  
	using System.Data.SqlClient;
	using Singletons;
	
 	internal partial class ERPA8Top_98_3 : BaseWEBEditionName
 	{
		public  override DataTable GetBtypeSelect(string DBName)
		{
			return ERPA8Base_98_3.GetBillListTop(ERPA8DataBase.GetDBContext("X9", DBName), StringResources.GetString(214458), CommandType.Text);
		}

		/// <summary>
		/// Same as GetBtypeSelect except for the resource id of the query text.
		/// </summary>
		public override DataTable GetBtypeSelectN(string DBName)
		{
			return ERPA8Base_98_3.GetBillListTop(ERPA8DataBase.GetDBContext("X9", DBName), StringResources.GetString(214583), CommandType.Text);
		}		
		/// <summary>
		/// Returns the first query's rows; the second query's result goes out through Data, which
		/// is left untouched when the first query finds no rows.
		/// </summary>
		public override DataTable GetBelratorCarLoadBillBody(string billid, string DBName,ref DataTable Data)
		{
            DataTable dtSelDistinct = new DataTable();
			string KgH = string.Empty;
			string kgW = string.Empty;
			string skgVolume = string.Empty;
            using (DbContext db1 = ERPA8DataBase.GetDBContext("X9", DBName))
            {
                // The bill id is formatted into the query text at its placeholders, not bound as a
                // parameter.
                string sqlSelO = string.Format(StringResources.GetString(214708), billid);
                dtSelDistinct = db1.ExecuteStoreQuery<DataTable>(CommandType.Text, sqlSelO, null);
                if (dtSelDistinct.Rows.Count > 0)
                {
                    skgVolume = string.Format(StringResources.GetString(226786));
                    sqlSelO = string.Empty;
                    for (int i = 0; i < dtSelDistinct.Rows.Count; i += 1)
                    {
                        DataRow dr = dtSelDistinct.Rows[i];
                        string KgHss = dr[StringResources.GetString(227386)].ToString();
                        string KgWss = dr[StringResources.GetString(227405)].ToString();
                        // A null or DBNull column gives an empty string from ToString, so it is
                        // replaced by a fallback resource string before being formatted into the
                        // SQL.
                        if (string.IsNullOrEmpty(dr[StringResources.GetString(227386)].ToString()))
                        {
                            KgHss = StringResources.GetString(227424);
                        }
                        if (string.IsNullOrEmpty(dr[StringResources.GetString(227405)].ToString()))
                        {
                            KgWss = StringResources.GetString(227424);
                        }
                        // With exactly one row, the whole body comes from template 227433; with
                        // more rows, each row appends a 229449 fragment, so three rows give three
                        // fragments in row order.
                        if (dtSelDistinct.Rows.Count == 1)
                        {
                            // The outer string.Format gets no arguments, so it only turns doubled
                            // braces in the inner result into single ones; any {n} left over would
                            // throw a FormatException.
                            sqlSelO = string.Format(string.Format(StringResources.GetString(227433),
                                dr[StringResources.GetString(229315)],
                                dr[StringResources.GetString(229346)],
                                dr[StringResources.GetString(229365)],
                                dr[StringResources.GetString(229384)],
                                KgHss,
                                KgWss,
                                dr[StringResources.GetString(229403)],
                                dr[StringResources.GetString(229426)],
                                dr[StringResources.GetString(229346)],
                                dr[StringResources.GetString(229365)],
                                dr[StringResources.GetString(229384)],
                                KgHss,
                                KgWss,
                                dr[StringResources.GetString(229403)]));
                        }
                        else
                        {
                            sqlSelO = sqlSelO + string.Format(string.Format(StringResources.GetString(229449),
                                dr[StringResources.GetString(229315)],
                                dr[StringResources.GetString(229346)],
                                dr[StringResources.GetString(229365)],
                                dr[StringResources.GetString(229384)],
                                KgHss,
                                KgWss,
                                dr[StringResources.GetString(229403)],
                                dr[StringResources.GetString(229426)],
                                dr[StringResources.GetString(229346)],
                                dr[StringResources.GetString(229365)],
                                dr[StringResources.GetString(229384)],
                                KgHss,
                                KgWss,
                                dr[StringResources.GetString(229403)]));
                        }
                    }
                    kgW = string.Format(StringResources.GetString(231517));
                    // The order is prefix, KgH (still empty), the row fragments, then the suffix;
                    // changing it changes the SQL statement itself.
                    string sql = string.Concat(skgVolume, KgH, sqlSelO, kgW);
                    // Runs on the same open context db1 before the using block disposes it.
                    Data = db1.ExecuteStoreQuery<DataTable>(CommandType.Text, sql, null);
                }
            }
			// The first query's rows are returned even when the second query has filled Data.
			return dtSelDistinct;
		}
		#region 装车管理
		/// <summary>
		/// 切换服饰装车管理明细EXCEL导出
		/// </summary>
		public override DataTable GetBelratorCarLoadBillBodyDetailExcel(string billid, string DBName)
		{
			// The SQL text comes from the helper, built from the bill id, and is then run like the
			// list queries above.
			string sql = ERPA8WoolSweaterWEBsql.BelratorCarLoadBillBodyDetailExcel(billid);
			return ERPA8Base_98_3.GetBillListTop(ERPA8DataBase.GetDBContext("X9", DBName), sql, CommandType.Text);
		}

        public override DataTable GetBelratorCarLoadBillDetailExcel(string billid, string DBName)
        {
            using (DbContext db = ERPA8DataBase.GetDBContext("X9", DBName))
            {
                // Here the bill id is bound as @BillID instead of being placed in the text.
                var parameters = new DbParameter[] { new SqlParameter("@BillID", billid) };
                string sql = @"sp_RN_LoadBillDetail";
                // The result is returned from inside the using block, so the context is disposed
                // only after the query has finished.
                return db.ExecuteStoreQuery<DataTable>(CommandType.StoredProcedure, sql, parameters);
            }            
        }
        #endregion
    }
}
