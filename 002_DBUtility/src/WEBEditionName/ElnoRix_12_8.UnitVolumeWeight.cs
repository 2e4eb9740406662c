/*
 * Updates a product's volume, weight and unit in p_Type, then pushes the product to matching
 * records through a sync procedure. A report method runs a dispatch-account stored procedure and
 * returns its first table along with a count and column totals. Each method opens its own
 * DbContext and disposes it in a finally block. QuoteSqlValue turns raw values into quoted
 * literals for the update batch.
 */
using static Model.Web_Query;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// 单车重量修改
        /// </summary>
        /// <param name="data"></param>
        /// <param name="DBName"></param>
        public override void InsertPTypeUnitVolumeWeightByField(UpdateVolumeWeightModel data, string DBName)
        {

            // Builds the procedure prefix from DBNameSelectForGYS: items 0 and 2 are prefixes and
            // items 1 and 3 are names, and "ct" goes before a name whose prefix is non-blank; {"",
            // "A", "p", "B"} gives "ActB".
            string seqsql = "";
            string[] objArray = DBNameSelectForGYS(DBName);//0为前缀,1为库名
            if (string.IsNullOrWhiteSpace(objArray[0]))
            {
                seqsql += objArray[1];
            }
            else
            {
                seqsql += "ct" + objArray[1];
            }
            if (string.IsNullOrWhiteSpace(objArray[2]))
            {
                seqsql += objArray[3];
            }
            else
            {
                seqsql += "ct" + objArray[3];
            }
            string sql = "";
            DbContext dbContext = new DbContext(DbFactory.Smart(), DBName);

            try
            {
                // The "纸箱" bar type writes the Box columns; any other type writes the plain
                // BarCode columns, and isnull stores 0 when a value is null.
                if (data.BarType.Equals("纸箱"))
                {
                    sql += " UPDATE p_Type SET BoxBarCodeVolume=isnull(@VolumeValue,0),BoxBarCodeWeight= isnull(@WeightValue,0),Modifier=@Modifier,ModifyTime=@ModifyTime WHERE Pid=@Pid ";
                }
                else
                {
                    sql += " UPDATE p_Type SET BarCodeVolume=isnull(@VolumeValue,0),BarCodeWeight= isnull(@WeightValue,0),Modifier=@Modifier,ModifyTime=@ModifyTime WHERE Pid=@Pid ";
                }
                // Sets PtypeCompanyPid for the product and then runs the procedure named by the
                // prefix plus "PNowToD7" in the same batch.
                string[] sqlArray = {
                    " UPDATE p_Type SET PtypeCompanyPid=",
                    QuoteSqlValue(data.UnitID),
                    ",Modifier = @Modifier,ModifyTime = @ModifyTime WHERE Pclassify = 1 and pid = ",
                    QuoteSqlValue(data.Pid),
                    "; exec ",
                    seqsql,
                    "PNowToD7 "
                  };
                sql += string.Format(String.Concat(sqlArray));
                // Only the "纸箱" bar type also sets PidUnit.
                if (data.BarType.Equals("纸箱"))
                {
                    string[] boxArray = {
                        " UPDATE p_Type SET PidUnit=",
                        QuoteSqlValue(data.UnitID),
                        ",Modifier = @Modifier,ModifyTime = @ModifyTime WHERE Pclassify = 1 and pid = ",
                        QuoteSqlValue(data.Pid),
                        "; "
                      };
                    sql += string.Format(String.Concat(boxArray));
                }
                // All statements built above go out as one command.
                dbContext.ExecuteSqlCommand(sql);
                // Finds every cttp_type row whose Code matches this product's Code.
                string sql2 = "Select Pid From cttp_type Where Code = (select Code from p_Type where Pid = @Pid)";
                //读取数据，并不会触发服务事件 
                DataTable dt2 = dbContext.FromSql(sql2, new { Pid = data.Pid }, null, null, CommandType.Text);
                // Errors raised while syncing are caught and ignored, so the update already
                // executed stays in place.
                try
                {
                    // Joins the matched Pids into one quoted parameter; rows 5 and 9 give "
                    // @pidEid='5,9'".
                    string p_idEid = " @pidEid='";
                    foreach (DataRow dr in dt2.Rows)
                    {
                        p_idEid = string.Concat(p_idEid, Convert.ToString(dr["Pid"]), ",");
                    }
                    p_idEid = p_idEid.TrimEnd(',');
                    p_idEid = string.Concat(p_idEid, "'");

                    // SyncpTypeToCT runs only when at least one matching row was found.
                    if (dt2.Rows.Count > 0)
                    {
                        sql2 = "exec SyncpTypeToCT" + p_idEid;
                        dbContext.ExecuteSqlCommand(sql2);

                    }
                }

                catch (Exception)
                {
                }

            }
            finally
            {
                dbContext.Dispose();
            }

        }
        /// <summary>
        /// Doubles every single quote and wraps the result as an N'' Unicode literal, so O'Neil
        /// becomes N'O''Neil'; a null value throws on Replace.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return "N'" + value.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Returns the first result table; TotalCount and the five sums are written only when
        /// results come back.
        /// </summary>
        public DataTable GetUserDispatchAccountReportdata(GetUserDispatchAccountReportModel model, string DBName, ref int TotalCount, ref string SumSaleTotal, ref string SumBackTotal, ref string SumReceivableTotal, ref string SumCollectionTotal, ref string SumUncollectedTotal)
        {
            DataTable data = new DataTable();
            string where = string.Empty;
            var obj = this;
            string returnDBname = obj.DBNameSelectForGYSForCT(DBName, "s_CollectiondispatchBill");
            // A dispatchflag of 0 or 2 adds a filter on that flag; 1 adds none.
            if (model.dispatchflag == 0 || model.dispatchflag == 2) //订单类型（0为出货明细，1是订单明细，2是随车开单）
            {
                where += string.Format(@" AND {0}.dispatchflag = {1} ", model.Dispatchbilltablename, model.dispatchflag);
            }
            // A PrintStatus of 0 means all, so no filter is added.
            if (model.PrintStatus != 0) //订单状态(是否已经结款0为全部，1为未结款，2为已结款)
            {
                where += string.Format(@" AND {0}.PrintStatus = {1}", model.Dispatchbilltablename, model.PrintStatus);
            }
            DbContext dbContext = new DbContext(DbFactory.Smart(), DBName);
            try
            {
                string strSqlData = @"exec " + returnDBname + @"s_DispatchAccountReport ";
                DataTable[] dataTable;
                dataTable = dbContext.Context.Database.SqlQuery<DataTable>(strSqlData, null, null, System.Data.CommandType.StoredProcedure).ToArray();
                // With any results, the code reads the second and third tables as well, so the
                // procedure must return at least three.
                if (dataTable.Count<DataTable>() > 0)
                {
                    data = dataTable[0];
                    // Dividing by 1.0 and taking the ceiling leaves the row count unchanged; 37
                    // rows give 37.
                    TotalCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(dataTable[1].Rows.Count / 1.0)));
                    // Sums are taken from the first table only when the third table has rows;
                    // otherwise the ref values keep what the caller passed.
                    if (Convert.ToDecimal(dataTable[2].Rows.Count) > 0)
                    {
                        SumUncollectedTotal = Convert.ToString(data.Compute("sum(SumUncollectedTotal)", ""));
                        SumCollectionTotal = Convert.ToString(data.Compute("sum(SumCollectionTotal)", ""));
                        SumSaleTotal = Convert.ToString(data.Compute("sum(SumSaleTotal)", ""));
                        SumBackTotal = Convert.ToString(data.Compute("sum(SumBackTotal)", ""));
                        SumReceivableTotal = Convert.ToString(data.Compute("sum(SumReceivableTotal)", ""));
                    }
                }

            }
            finally
            {
                dbContext.Dispose();
            }
            return data;
        }
    }
}
