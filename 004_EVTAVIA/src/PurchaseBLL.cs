using System.Data.SqlClient;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>
    /// The copyright holder of a work's pictures (WLTManageController.SaveWLTCopyRights): the bank-net and
    /// GC picture records of a message take the holder's name and today's date, as the works record does.
    /// </summary>
    public class PurchaseBLL
    {
        public int UpdateBankNetPics(string conn, string msgId, string holderName, string dbName)
        {
            return UpdateHolder(conn, dbName, "UPDATE BankNetPics SET modify_date=@date, copy_right_holder_name=@holder WHERE msg_id=@id", msgId, holderName);
        }

        public int UpdateGCPics(string conn, string msgId, string holderName, string dbName)
        {
            return UpdateHolder(conn, dbName, "UPDATE GCPics SET modify_date=@date, copy_right_holder_name=@holder WHERE msg_id=@id", msgId, holderName);
        }

        private static int UpdateHolder(string conn, string dbName, string sql, string msgId, string holderName)
        {
            return new DbHelperSQL(conn, dbName).ExecuteSql(sql, new[] {
                new SqlParameter("@date", System.DateTime.Today),
                new SqlParameter("@holder", holderName),
                new SqlParameter("@id", msgId) });
        }
    }
}
