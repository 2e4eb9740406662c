/*
 * Data-access helpers for bill submission and stock. They read IsSubmitStock from the newest
 * XYDD_ORDER row, overwrite a stock quantity in BD_STOCK, check, change and delete the
 * V_JALDAZA_FIHZCXHT rows kept per BillNumberID, and look up a warehouse's CTypeID. Every method
 * builds SQL text, doubling single quotes with EscapeSql, and runs it against the database named
 * by DbName through DbHelperSQL, using a connection string from SqlHelper.BuildConnectionString.
 * The methods keep no shared state, so the order of calls is left to callers.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_BillSubmitOfInventoryControlDAL
    {
        //判断线下订单状态

        public String GetSaleOrderStates(string DbName)
        {
            String sql = "";
            String Return = string.Empty;
            try
            {

                // Reads only the row with the highest BillNumberID. An empty table leaves Return
                // as an empty string, and Convert.ToString also turns a NULL IsSubmitStock into an
                // empty string.
                sql = "SELECT top 1 IsSubmitStock from XYDD_ORDER ORDER BY BillNumberID desc";

                DataTable TableSale = DbHelperSQL.Query(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), sql).Tables[0];

                if (TableSale.Rows.Count > 0)
                {
                    Return = Convert.ToString(TableSale.Rows[0][0]);
                }



                return Return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //收款更新库存 
        public bool UpDateStockQty(String DbName, string BillNumberID, string KTypeID, string CargoID, string PTypeID, string GoodsOrder, string StockQty, string GoodsNumber, string ProduceDate, string ValidDate)
        {
            //更新库存
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ");
            // FQty is set to StockQty exactly as given. BillNumberID is set to the bill, or
            // cleared to NULL when no bill number is passed.
            strSql.AppendFormat("BD_STOCK set FQty='{0}' ", EscapeSql(StockQty));

            if (!string.IsNullOrEmpty(BillNumberID))
            {
                strSql.AppendFormat(",BillNumberID='{0}' ", EscapeSql(BillNumberID));
            }
            else
            {
                strSql.Append(",BillNumberID=null ");
            }
            // Warehouse, cargo type and product type always filter the rows. The optional filters
            // below narrow the update to one batch. GoodsOrder is skipped only when it is exactly
            // empty, so a null GoodsOrder still adds GoodsOrder=''. The other three filters are
            // skipped for null or whitespace.
            strSql.AppendFormat("where FKTypeID='{0}' ", EscapeSql(KTypeID));
            strSql.AppendFormat("and FCargoID='{0}' ", EscapeSql(CargoID));
            strSql.AppendFormat("and FPTypeID='{0}' ", EscapeSql(PTypeID));
            if (GoodsOrder != "")
            {
                strSql.AppendFormat("and GoodsOrder='{0}' ", EscapeSql(GoodsOrder));
            }
            if (!string.IsNullOrWhiteSpace(GoodsNumber))
            {
                strSql.AppendFormat("and FBatchCode='{0}' ", EscapeSql(GoodsNumber));
            }
            if (!string.IsNullOrWhiteSpace(ProduceDate))
            {
                strSql.AppendFormat("and ProduceDate='{0}' ", EscapeSql(ProduceDate));
            }
            if (!string.IsNullOrWhiteSpace(ValidDate))
            {
                strSql.AppendFormat("and ValidDate='{0}' ", EscapeSql(ValidDate));
            }

            int OpRow = DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString());
            // Returns true if any row matched. With no optional filters set, every batch of that
            // warehouse, cargo and product combination gets the same FQty.
            if (OpRow > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //是否开启库存下单
        public bool GetControlinventory(string DbName, string InventoryControl, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 FMustInput ");
            strSql.Append("from V_JALDAZA_FIHZCXHT(nolock) ");
            strSql.Append("where FDocState='17' ");
            // Without a bill number the check spans all rows with FDocState '17'. It is then true
            // if any one of them carries the requested FMustInput.
            if (!string.IsNullOrEmpty(BillNumberID))
            {
                strSql.AppendFormat("and BillNumberID='{0}' ", EscapeSql(BillNumberID));
            }
            else
            {
                strSql.Append(" ");
            }

            // isnull maps a NULL FMustInput to 0, so passing InventoryControl "0" also matches
            // rows where the flag was never set.
            strSql.AppendFormat("and isnull(FMustInput,0)='{0}' ", EscapeSql(InventoryControl));

            DataTable dt = DbHelperSQL.Query(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// 删除收款标记
        /// </summary>
        public bool DeleteTableIsBillTag(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM V_JALDAZA_FIHZCXHT ");
            // A null or empty bill number returns false before any SQL is built or run.
            if (!string.IsNullOrEmpty(BillNumberID))
            {
                strSql.AppendFormat("WHERE BillNumberID='{0}'", EscapeSql(BillNumberID));
            }
            else
            {
                return false;
            }
            if (DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString()) > 0)
            {
                return true;

            }
            else
            {
                return false;
            }
        }
        

        

        /// <summary>
        /// 修改收款标记
        /// </summary>
        public bool UpdateBillTagLog(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE V_JALDAZA_FIHZCXHT ");
            if (!string.IsNullOrEmpty(BillNumberID))
            {
                strSql.AppendFormat("WHERE BillNumberID='{0}'", EscapeSql(BillNumberID));
            }
            // Returns true only when the statement reports at least one affected row.
            if (DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //查询出货仓的货主
        public string GetCargoTypeid(string DbName, string KTypeID)
        {
            // When a warehouse has several rows, only the first returned CTypeID is used. No row
            // gives an empty string, and so does a NULL CTypeID.
            String sql =String.Format("select  CTypeID from dbo.AP_KhoCargoType (nolock) where  KtypeId='{0}'", EscapeSql(KTypeID));

            DataTable Table = DbHelperSQL.Query(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), sql).Tables[0];

            if (Table.Rows.Count > 0)
            {
                return Convert.ToString(Table.Rows[0]["CTypeID"]);
            }
            else return "";

        }

        /// <summary>
        /// Same quote doubling as in Belrator_BillIndex_List: a'b becomes a''b, and null stays
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
