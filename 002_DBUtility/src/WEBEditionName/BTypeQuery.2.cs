using System.Data;
using System.Data.SqlClient;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        public override int GetRemoveAndRedWord(string DBName)
        {
            DispatchBillPubClass TBC = new DispatchBillPubClass();
            int flag = 0;
            string BillId = string.Empty;
            DataTable DT = new DataTable();
            DbContext db = new DbContext(new DbFactory().GetDb(), DBName);
            try
            {
                BillId = string.Format("RemoveAndRedBillID", new object[] { });
                int? commandTimeout = null;
                DT = db.ReadTableWithSql(BillId, null, null, commandTimeout, CommandType.Text);
                if (DT.Rows.Count > 0)
                {
                    foreach (DataRow row in DT.Rows)
                    {
                        string sql = TBC.CreateBillOrder(row["HbillId"].ToString(), DBName);
                    }
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
            return flag;
        }
        public override DataTable GetStockSelect(string STypeID,string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetStockSelect(false)).Tables[0];
        }
        public override DataTable GetStockSelectN(string DBName, string stypeId)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetStockSelect(true)).Tables[0];
        }
        public override int UpdateBtypeAddress(string address, string btypeid, string DBName)
        {
            DbHelperSQL DBSql = new DbHelperSQL(new DbFactory().GetDb(), DBName);
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@Address", address ?? string.Empty),
                new SqlParameter("@BTypeID", btypeid ?? string.Empty)
            };
            return DBSql.ExecuteSql("UPDATE [Btype] SET [Address]=@Address where BTypeID=@BTypeID", parameters);
        }
        public override DataTable GetTree(string DBName,string TypeT,string id)
        {
            #region
            string WhereStr = string.Empty;
            string ConditionStr = TypeT;
            switch (ConditionStr)
            {
                case "1":
                    WhereStr = " and IsLock=0 ";
                    break;
                default:
                    break;
            }
            SqlParameter parameter = new SqlParameter("@ID", id);
            DbHelperSQL DBSql = new DbHelperSQL(new DbFactory().GetDb(), DBName);
            string sql = WhereStr;
            SqlParameter[] parameters = new SqlParameter[] { parameter };
            return DBSql.Query(sql, parameters).Tables[0];
            #endregion
        }
        public override DataTable GetTodayBillTotalWithMap(string btypeid, string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetTodayBillTotalWithMap(btypeid)).Tables[0];
        }
        public override DataTable GetCustomerInfoWithMap(string btypeid, string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetCustomerInfoWithMap(btypeid, " order by "+ SQLStrings.BoosCount + " asc ")).Tables[0];
        }
    }
}
