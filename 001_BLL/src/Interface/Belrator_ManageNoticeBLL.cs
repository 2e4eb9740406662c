/*
 * Looks up data for a notice ID or a login ID: each method sends an operation name and the given
 * value to Utility.ConnectMethod, then turns the returned string into a DataTable with
 * CommonRecurveConvert, which also receives the database name.
 */
using DBUtility;
using System.Data;

namespace BLL.Interface
{
    public class Belrator_ManageNoticeBLL : BaseInterfaceBLL
    {
        public Belrator_ManageNoticeBLL()
        {
            
        }

        public DataTable GetPigeonLoginId(string DbName, string NoticeID)
        {
            string jsonStr = Utility.ConnectMethod("SearchPigeonLoginId", NoticeID);
            var dDT = CommonRecurveConvert.DataTableFromJavaScript(jsonStr, DbName);

            return dDT;
        }

        public DataTable GetPigeonLoginIdByID(string DBName, string loginID)
        {
            // Same flow as GetPigeonLoginId; only the operation name and the value sent differ.
            string jsonStr = Utility.ConnectMethod("SearchPigeonLoginIdByID", loginID);
            var dDT = CommonRecurveConvert.DataTableFromJavaScript(jsonStr, DBName);

            return dDT;
        }
        
    }
}
