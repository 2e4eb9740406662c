using System.Data;
using EVTAVIA;

namespace OMS.BLL
{
    /// <summary>
    /// The field-service settings of a company's member (WLTManageController.FieldServiceConfiguration):
    /// the device classifications under a parent (ClassifyID, LangText), the device units (Name) and the
    /// field-service records, on the signed-in user's account set.
    /// </summary>
    public static class Util
    {
        public static DataTable GetDeviceClassificationData(string companyId, string memberId, string parentId, EVTAVIA.Controllers.WebUser user)
        {
            return WebDb.Table("select * from DeviceClassification where CompanyID=@companyId and MemberID=@memberId and ParentID=@parentId",
                new { companyId, memberId, parentId });
        }

        public static DataTable GetDeviceUnitData(string companyId, string memberId)
        {
            return WebDb.Table("select * from DeviceUnit where CompanyID=@companyId and MemberID=@memberId", new { companyId, memberId });
        }

        public static DataTable GetFieldServiceData(string companyId, string memberId)
        {
            return WebDb.Table("select * from FieldService where CompanyID=@companyId and MemberID=@memberId", new { companyId, memberId });
        }
    }
}
