namespace DBUtility
{
    /// <summary>The dispatch pages' database and their car load bill query.</summary>
    public static class WebsiteUtils
    {
        /// <summary>The connection of the dispatch database.</summary>
        public static string DBOracle { get { return SqlHelper.Dispatch_DB; } }

        /// <summary>The car load bills query; {0} takes the bills' condition.</summary>
        public static string GetCarLoadBillSql(string corpCode) { return "select * from A_CARLOADBILLINDEX where {0}"; }
    }

    public partial class DispatchBillPubClass
    {
        /// <summary>Recounts the dispatch card's amount (procedure ResetDispatchCardAmount); answers the count of rows it changed.</summary>
        public string ResetDispatchCardAmount(string dispatchCardNo, string classId)
        {
            using (DbContext db = new DbContext(SqlHelper.Dispatch_DB))
                return db.Execute("exec ResetDispatchCardAmount @DispatchCardNo, @ClassID", new { DispatchCardNo = dispatchCardNo ?? "", ClassID = classId ?? "" }).ToString();
        }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        /// <summary>Sends the car dispatch message to the receivers.</summary>
        public void SendMessageCAR(System.Data.DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
    }
}
