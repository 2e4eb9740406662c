/*
 * Adds a product's unit row to the volume-weight table, then queues a deferred weight/volume
 * update for the listed products, and separately builds a paged per-user sales, returns and
 * collections report. The insert method picks its SELECT columns from table-name settings, runs a
 * guarded SQL batch, then writes an update statement into a queue table. The report method
 * composes filter fragments, runs one multi-statement batch over temp tables, and reads the page
 * table plus a count table from the result. Both methods open a DbContext per call and dispose it
 * in finally.
 */
using System;
using System.Linq;
using static Model.Web_Query;
using System.Data;

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3: BaseWEBEditionName
    {

        public override void InsertPTypeUnitVolumeWeightByField(UpdateVolumeWeightModel data, string DBName)
        {
            string sl = "";
            // Which setting is used decides each column fragment: when entry 9 or 15 is empty,
            // entry 6 or 12 is appended as is; otherwise the value is prefixed with a comma, and
            // entry 9 is also qualified with the PTypeUnitVolumeWeight table.
            string[] sField = Get8TOP98_3_ERPWMTableName(this, DBName);
            if (ptools.IsEmpty(sField[9]))
            {
                sl += sField[6];
            }
            else
            {
                sl += string.Format(",PTypeUnitVolumeWeight.{0}", sField[9]);
            }
            if (ptools.IsEmpty(sField[15]))
            {
                sl += sField[12];
            }
            else
            {
                sl += string.Format(",{0}", sField[15]);
            }
            string sql = "";
            DbContext db = GetDBContext(DBName);
            try
            {
                string pidLiteral = ToVolumeWeightSqlLiteral(data.PType);
                string unitIdLiteral = ToVolumeWeightSqlLiteral(data.UnitId);
                // Type "1" runs the SELECT and INSERT only when no row exists for the pid and
                // unit. Any other Type runs only the SELECT, and only when the row already exists.
                if (data.Type == "1")
                {
                    sql += "if not exists(select ptid from PTypeUnitVolumeWeight where pid=@pid and unitid=@unitid)";

                }
                else
                {
                    sql += "if exists(select ptid from PTypeUnitVolumeWeight where pid=@pid and unitid=@unitid)";
                }

                sql += " begin select " + pidLiteral + "," + unitIdLiteral + " AS unitid" + sl + " ";
                if (data.Type == "1")
                {
                    sql += "insert into ptypeunitvolumeweight(pid,unitid,isBasic,type)values(" + pidLiteral + "," + unitIdLiteral + ",0,'1')";
                }
                sql += " end ";
                // The existence test uses the bound @pid and @unitid, while the SELECT and INSERT
                // use quoted literals of the same values; null values become empty strings in
                // both.
                int result = db.ExecuteSql<int>(sql, new { pid = data.PType ?? "", unitid = data.UnitId ?? "" }, null, null, null);

                // The left joins do not filter rows, so this returns the pid of every row in
                // PTypeUnitVolumeWeight, duplicates included.
                string sql2 = string.Format("select l.pid from PTypeUnitVolumeWeight l left join ptypeunit pu on l.unitid=pu.unitid left join(select pid,weight,volume from PType where isPass=1) aa on l.pid=aa.pid");
                DataTable dt = db.SqlQuery<DataTable>(sql2, null, null, null, CommandType.Text);
                try
                {
                    string str = "";
                    foreach (DataRow row in dt.Rows)
                    {
                        str += row[("pid")] + "|";
                    }
                    // Pids are joined with '|' and a trailing comma is added, e.g. rows A and B
                    // give "A|B,".
                    str = str.Trim().TrimEnd('|');
                    str = str + ",";
                    if ((dt.Rows).Count > 0)
                    {
                        // The update is stored as text with getdate() for later execution, not run
                        // here. Its inner quotes are doubled so the pid list stays inside the
                        // outer string literal.
                        string sqll = string.Format("insert into WebAsynLogQueue(createTime,sqlStr) values(getdate(),'update PType set weightVolume=list.weight from ptypeunit pu  JOIN PType p on pu.ptypeid=p.ptypeid JOIN(SELECT pid,weight FROM fn_GetUnitSquareMeasureList(''{0}'')) list on p.pid=list.pid where  isnull(pu.IsBarCode,0)=0')", str);
                        int w = db.ExecuteSql<int>(sqll, null, null, null, null);
                    }
                }
                catch (Exception e)
                {

                }
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }


        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any embedded quote, so O'Neil becomes
        /// 'O''Neil'. A null value becomes ''.
        /// </summary>
        private static string ToVolumeWeightSqlLiteral(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        /// <summary>
        /// The Sum totals are set only when the page has rows, and they are computed from the
        /// returned page, not from all users.
        /// </summary>
        public DataTable GetUserDispatchAccountReportdata(GetUserDispatchAccountReportModel model, string DBName, ref int TotalCount, ref string SumSaleTotal, ref string SumBackTotal, ref string SumReceivableTotal, ref string SumCollectionTotal, ref string SumUncollectedTotal)
        {
            DataTable dt = new DataTable();

            String k = string.Empty;
            String m = string.Empty;
            String n = string.Empty;
            String _DBName = BasePublicWeb.GetDBName(this, DBName, "");

            // When ClassId is empty, the class path is compared with ClassName directly; otherwise
            // it is looked up from ClassId, and an unknown ClassId gives an empty path.
            if (!model.ClassId.IsNullOrEmpty() || !model.ClassName.IsNullOrEmpty())
            {
                k += String.Format(@" and (exists(
	                                select 1
	                                FROM
		                                ptype P
	                                INNER JOIN ptypeclass PC ON P.ClassId = PC.Classid
	                                WHERE
		                                P.pid = sl.pid
	                                AND PC.classidpath = case when isnull('{0}','')='' then '{1}'  else isnull((select top 1 ClassIdPath from ptypeclass where ClassId='{0}'),'') end
                                ))", (model.ClassId ?? "").Replace("'", "''"), (model.ClassName ?? "").Replace("'", "''"));
            }
            if (!ptools.IsEmpty(model.ColorPid))
            {
                // The color list arrives '|'-separated and is matched with ',' separators.
                k += String.Format(" and exists(select 1 from SStockLinesColor where SelectionID=sl.SelectionID and ArticleNumberID=ssl.ArticleNumberID and SizeGroupNamePath='{0}')", model.ColorPid.Replace("'", "''").Replace("|", ","));
            }
            if (!ptools.IsEmpty(model.BrandPath))
            {
                // BrandPath is used as the LIKE pattern unchanged, so any wildcards must already
                // be in it.
                n += String.Format(" AND P.BrandPath like '{0}' ", model.BrandPath.Replace("'", "''"));

            }
            DbContext db = GetDBContext(DBName);
            try
            {
                // Existing temp tables are dropped first, so the batch can run again on the same
                // connection. Placeholders {0} and {1} take the class/color and brand filters in
                // both sales queries.
                string _sql = "if object_id('tempdb.dbo.#usersalelist') is not null drop table #usersalelist;"
                    + "if object_id('tempdb.dbo.#UserPayment') is not null drop table #UserPayment;"
                    + "select U.userName,SUM(isnull(sl.Qty,0)) Qty,SUM((sl.UnitPrice-sl.OldUnitPrice)*sl.Qty) Discounts,SUM(sl.UnitPriceTotal) Amount INTO #usersalelist from ["
                    + _DBName
                    + "].dbo.SStockLines sl INNER JOIN ["
                    + _DBName
                    + "].dbo.SStock s on sl.SelectionID=s.SelectionID inner join PType P on sl.pid=P.pid INNER JOIN [user] U ON s.UserId=U.userid inner join SStockLinesQty SSL on sl.LineID=SSL.LineID WHERE s.billstateint=32 {0}{1} GROUP BY U.userName;"
                    + "select ncc.Name CollectAmount,SUM(PV.Payment) UnnameTotalPayment INTO #UserPayment from ["
                    + _DBName
                    + "].dbo.SPaymentVoucher PV with(nolock) inner join ["
                    + _DBName
                    + "].dbo.SStock SK with(nolock) on PV.SelectionID=SK.SelectionID inner join CTPNetClient ncc with(nolock) on SK.sctpid=ncc.CTPID WHERE PV.Status=1 group by ncc.Name;"
                    + "select * from (select ROW_NUMBER() over(order by isnull(a.userName,b.CollectAmount)) RowNum,isnull(a.userName,b.CollectAmount) userName,isnull(a.Qty,0) Qty,isnull(a.Discounts,0) Discounts,isnull(a.Amount,0) SaleTotal,isnull(c.Amount,0) BackTotal,isnull(a.Amount,0)-isnull(c.Amount,0) ReceivableAmount,isnull(b.UnnameTotalPayment,0) CollectionAmount from #usersalelist a "
                    + "full join #UserPayment b on a.userName=b.CollectAmount "
                    + "left join(select u.userName,SUM(sl.UnitPriceTotal) Amount from ["
                    + _DBName
                    + "].dbo.SStockLines sl INNER JOIN ["
                    + _DBName
                    + "].dbo.SStock s on sl.SelectionID=s.SelectionID INNER JOIN [user] u on s.UserId=u.userid inner join PType P on sl.pid=P.pid INNER JOIN SReturn sr on s.SelectionID=sr.PSelectionID inner join SStockLinesQty SSL on sl.LineID=SSL.LineID WHERE s.billstateint=32 {0}{1} GROUP BY u.userName) c ON isnull(a.userName,b.CollectAmount)=c.userName) T where RowNum>{2} and RowNum<={3};"
                    + "select count(1) UserCount from #usersalelist a full join #UserPayment b on a.userName=b.CollectAmount";
                // Paging keeps row numbers above (PageIndex-1)*PageSize up to PageIndex*PageSize,
                // e.g. PageIndex 3 and PageSize 20 give rows 41 to 60.
                m = String.Format(_sql, k, n, (model.PageIndex - 1) * model.PageSize, model.PageIndex * model.PageSize);

                // The batch returns the page rows first and the UserCount row second, which is the
                // order read below.
                DataTable[] _dt = db.DataSetSql<DataTable>(m, null, null, null, CommandType.Text);

                if (_dt.Count() > 0)
                {
                    dt = _dt[0];
                    TotalCount = Convert.ToInt32(_dt[1].Rows[0][0]);
                    if (dt.Rows.Count > 0)
                    {
                        // Uncollected is receivable minus collected, e.g. 500 receivable and 320
                        // collected give 180.
                        SumUncollectedTotal = (Convert.ToDecimal(dt.Compute("Sum(ReceivableAmount)", "")) - Convert.ToDecimal(dt.Compute("Sum(CollectionAmount)", ""))).ToString();
                        SumCollectionTotal = dt.Compute("Sum(CollectionAmount)", "").ToString();
                        SumSaleTotal = dt.Compute("Sum(SaleTotal)", "").ToString();
                        SumBackTotal = dt.Compute("Sum(BackTotal)", "").ToString();
                        SumReceivableTotal = dt.Compute("Sum(ReceivableAmount)", "").ToString();
                    }
                }
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return dt;
        }
    }
}
