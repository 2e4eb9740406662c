/*
 * Reads and prunes rows of the belrator_cusstock table in the database named by DbName, looking
 * bills up by BillNumberID. gETsTATE and Exists run through SqlHelper on a NetSysHelper.Conn
 * connection and only match BillTypeID 8. GetCusStockBillStateByID uses a Dapper-style scalar
 * query without that filter. ClearBill deletes a bill's type-8 rows whose HuoHao has no matching
 * tblGoodsOut row.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBUtility; 
using SQLHelper = DBUtility.SqlHelper;
namespace DBUtility.PhoneInterface
{
	public partial class belrator_cusstock
	{
		public belrator_cusstock()
		{}
		/// <summary>
		/// 根据客户备货单编号获取备货单当前的状态
		/// </summary>
		public string gETsTATE(string DbName, string BillNumberID)
		{
			StringBuilder strSql = new StringBuilder();
			// Append returns the same builder, so strSqlparameter and strSql are one object and
			// the next Append extends strSql.
			StringBuilder strSqlparameter = strSql.Append("select BillState from belrator_cusstock where ");
			strSqlparameter.Append("BillNumberID=@BillNumberID and BillTypeID='8'");
			DataTable table = SQLHelper.ExecuteDataTable(NetSysHelper.Conn(DbName),CommandType.Text ,strSql.ToString(),new SqlParameter("@BillNumberID",BillNumberID ?? string.Empty));
			string BillState = "";
			// Returns an empty string when no row matches; with several matches only the first
			// row's state counts.
			if (Convert.ToInt32(table.Rows.Count) >0)
			{
				BillState=table.Rows[0]["BillState"].ToString();
			}
			return BillState;
		}


        public string GetCusStockBillStateByID(string DbName, string BillNumberID)
        {
            string query = "select BillState from belrator_cusstock where BillNumberID=@BillNumberID";
            string result = string.Empty;
            using (DbContext dbConnection = DB.GetDbConnection(DbName))
            {
                // No BillTypeID filter here, so a row of any bill type can supply the state.
                result = DapperExtensions.ExecuteScalar<string>(dbConnection, query, new { BillNumberID }, null, null, null);
            }
            return result;
        }
		/// <summary>
		/// 是否存在该备货单
		/// </summary>
		public bool Exists(string DbName, string BillNumberID)
		{
			StringBuilder strSql = new StringBuilder();
			StringBuilder strSqlparameter = strSql.Append("select count(1) from belrator_cusstock where ");
			strSqlparameter.Append("BillNumberID=@BillNumberID and BillTypeID='8'");
            return Convert.ToInt32(SQLHelper.ExecuteScalar(NetSysHelper.Conn(DbName),CommandType.Text ,strSql.ToString(),new SqlParameter("@BillNumberID",BillNumberID ?? string.Empty)))>0;
		}
		/// <summary>
		/// 清除这笔(备货)单下不参加出库的货号
		/// </summary>
		public void ClearBill(string DbName, string BillType,string OrderCode,string BillNumberID)
		{
			// Keeps rows whose HuoHao appears in tblGoodsOut under the same Code and BillNumberID
			// with the given BillType.
			string sql="delete from belrator_cusstock where BillTypeID=8 and Code=@Code and BillNumberID=@BillNumberID and HuoHao not in(select HuoHao from tblGoodsOut where BillTypeID=@BillTypeID and Code=@Code and BillNumberID=@BillNumberID)";
            int result = SQLHelper.ExecuteNonQuery(NetSysHelper.Conn(DbName), CommandType.Text, sql,
                new SqlParameter("@Code", OrderCode ?? string.Empty),
                new SqlParameter("@BillNumberID", BillNumberID ?? string.Empty),
                new SqlParameter("@BillTypeID", BillType ?? string.Empty));
		}
	}
}
