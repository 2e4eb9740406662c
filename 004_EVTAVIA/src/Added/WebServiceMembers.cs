using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using BLL.Interface;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>
    /// Calls the phone web service (the only caller) makes on business objects that hand the request model to the
    /// account set's edition, with the phone's standard reply (Success, MsgType, Detail, ResData).
    /// </summary>
    public static class WebServiceMembers
    {
        private static BasePhoneInterface Edition(PubInterModel model) { return BasePhoneInterface.GetPhoneInterface(model.EditionName); }

        private static HashObject Reply(string success, string detail, object data)
        {
            HashObject ho = new HashObject();
            ho.Add("Success", success);
            ho.Add("MsgType", "");
            ho.Add("Detail", detail);
            ho.Add("ResData", data);
            return ho;
        }

        public static HashObject GetBillReportOfBillHead(this GetBusinessInReport bll, GetBillReportOfBillHeadObject model)
        {
            return Reply("1", "", Edition(model).GetBillReportOfBillHead(model));
        }

        public static HashObject GetDispatchPercentageByEmployee(this GetDispatchTeamUserBLL bll, GetDispatchPercentageByEmployee model)
        {
            return Reply("1", "", Edition(model).GetDispatchPercentageByEmployee(model));
        }

        public static HashObject SubmitDispatchRecover(this GetDispatchTeamUserBLL bll, SubmitDispatchRecover model)
        {
            string detail = "";
            bool ok = Edition(model).SubmitDispatchRecover(model, ref detail);
            return Reply(ok ? "1" : "0", detail, "");
        }

        public static HashObject SubmitDispatchStop(this GetDispatchTeamUserBLL bll, SubmitDispatchStop model)
        {
            string detail = "";
            bool ok = Edition(model).SubmitDispatchStop(model, ref detail);
            return Reply(ok ? "1" : "0", detail, "");
        }
            public static HashObject GetBillDateorPerson(this GetApproved bll, GetBillDateorPersonRootObject model)
        {
            return Reply("1", "", Edition(model).GetBillDateorPerson(model));
        }

        /// <summary>CountNub is the 1-based page; a page holds BaseInterfaceBLL.NewPageSize rows.</summary>
        public static HashObject GetRalmevelUser(this WeChatBaseBll bll, PBSGetObject model)
        {
            int page;
            int.TryParse(model.CountNub, out page);
            return Reply("1", "", Edition(model).GetRalmevelUser(model, page - 1, BaseInterfaceBLL.NewPageSize));
        }
            /// <summary>The customer's day-settlement summary (the edition's GetBTypeDaySaleSumReport).</summary>
        public static HashObject GetDaySaleReport(this GetDaySaleList bll, GetBTypeDaySaleModel model)
        {
            return Reply("1", "", Edition(model).GetBTypeDaySaleSumReport(model));
        }

        /// <summary>The customer's day-settlement details (the edition's GetBTypeDaySaleDetailReport).</summary>
        public static HashObject GetDaySaleDetailReport(this GetDaySaleList bll, GetBTypeDaySaleModel model)
        {
            return Reply("1", "", Edition(model).GetBTypeDaySaleDetailReport(model));
        }
    }
}
