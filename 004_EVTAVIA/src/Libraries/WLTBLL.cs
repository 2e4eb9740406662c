using System.Data;
using DBUtility;

namespace WLTBLL
{
    /// <summary>The dispatch settings of the company (Entity) and its bills' configured fields.</summary>
    public class WLT_CommonBll
    {
        /// <summary>The company's dispatch operate code (the bill type dispatch writes).</summary>
        public string GetDispatchOperateCode(DbContext db, string entCode)
        {
            using (db)
            {
                return db.ExecuteSingle("", "select GetDispatchOperateCode from Entity where code=@entCode", new { entCode = entCode ?? "" });
            }
        }

        /// <summary>The configured fields of the bill type.</summary>
        public DataTable GetBillCustomFieldsByBillType(DbContext db, string billType, int errorCode, string entCode)
        {
            using (db)
            {
                return db.ExecuteDataTable("exec GetBillCustomFieldsByBillType @billType", new { billType = billType ?? "" });
            }
        }

        /// <summary>Every field the bill type offers.</summary>
        public DataTable GetAllGraspFieldByBillType(DbContext db, string billType, string entCode)
        {
            using (db)
            {
                return db.ExecuteDataTable("exec GetAllGraspFieldByBillType @billType", new { billType = billType ?? "" });
            }
        }
    }
}
