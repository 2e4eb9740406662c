using System.Collections.Generic;
using System.Data;
using System.Web;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The customer settings pages of the web management (WLTManageController.UpdateBtypeModify and
    // SaveModifyBtype): plain statements on the signed-in user's account set.

    /// <summary>The signed-in user's values as the settings pages read them (key "userid").</summary>
    public static class CooUserInfo
    {
        public static IDictionary<string, object> GetUserInfo(BaseController controller)
        {
            WebUser user = controller.CurrentUser;
            return new Dictionary<string, object> { { "userid", user == null ? "" : user.UserID } };
        }
    }

    /// <summary>The payment and account settings record of a user (BtypePaySetting).</summary>
    public class BtypeSettingStore
    {
        public DataTable GetTableList(HttpRequestBase request, string userId, HttpSessionStateBase session)
        {
            return WebDb.Table("select * from BtypePaySetting where UserID=@userId", new { userId });
        }
    }

    /// <summary>The subclass records (BtypeModify, one per subclass number) the settings page edits.</summary>
    public class BtypeModifyApi
    {
        public int SaveModifyBtype(string btypeName, string btypeNo, string stypeName, string stypeNo, string barcode, string scienceTime, string confirmTime,
            string scienceMethod, string fingerType, string isVipStype, string shapePicPath, WebUser user)
        {
            return WebDb.Execute("update BtypeModify set btypeName=@btypeName, btypeNo=@btypeNo, stypeName=@stypeName, barcode=@barcode, scienceTime=@scienceTime, confirmTime=@confirmTime, "
                + "scienceMethod=@scienceMethod, fingerType=@fingerType, isVipStype=@isVipStype, shapePicPath=@shapePicPath, operator=@userName where stypeNo=@stypeNo",
                new { btypeName, btypeNo, stypeName, stypeNo, barcode, scienceTime, confirmTime, scienceMethod, fingerType, isVipStype, shapePicPath, userName = user == null ? "" : user.UserName });
        }
    }
}
