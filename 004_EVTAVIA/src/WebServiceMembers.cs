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
            private static int Page(string countNub) { int page; int.TryParse(countNub, out page); return page - 1; }

        private static HashObject OrderReply(System.Data.DataTable dt, string iCount, string iNum, string iMoney, string iWTMoney, string iWeight, string iVolume)
        {
            HashObject data = new HashObject();
            data.Add("List", dt);
            data.Add("iCount", iCount);
            data.Add("iNum", iNum);
            data.Add("iMoney", iMoney);
            data.Add("iWTMoney", iWTMoney);
            data.Add("iWeight", iWeight);
            data.Add("iVolume", iVolume);
            return Reply("1", "", data);
        }

        public static HashObject GetOrderReportOfBType_NEW(this GetBusinessInReport bll, GetOrderReportOfBTypeObject model)
        {
            int pageSize = BaseInterfaceBLL.NewPageSize, pageIndex = Page(model.CountNub);
            string c = "0", n = "0", m = "0", w = "0", g = "0", v = "0";
            System.Data.DataTable dt = Edition(model).GetOrderReportOfBType(model, ref pageSize, ref pageIndex, ref c, ref n, ref m, ref w, ref g, ref v);
            return OrderReply(dt, c, n, m, w, g, v);
        }

        public static HashObject GetOrderReportOfPType_NEW(this GetBusinessInReport bll, GetOrderReportOfPTypeObject model)
        {
            int pageSize = BaseInterfaceBLL.NewPageSize, pageIndex = Page(model.CountNub);
            string c = "0", n = "0", m = "0", w = "0", g = "0", v = "0";
            System.Data.DataTable dt = Edition(model).GetOrderReportOfPType(model, ref pageSize, ref pageIndex, ref c, ref n, ref m, ref w, ref g, ref v);
            return OrderReply(dt, c, n, m, w, g, v);
        }

        public static HashObject GetOrderReportOfEType_NEW(this GetBusinessInReport bll, GetOrderReportOfETypeObject model)
        {
            int pageSize = BaseInterfaceBLL.NewPageSize, pageIndex = Page(model.CountNub);
            string c = "0", n = "0", m = "0", w = "0", g = "0", v = "0";
            System.Data.DataTable dt = Edition(model).GetOrderReportOfEType(model, ref pageSize, ref pageIndex, ref c, ref n, ref m, ref w, ref g, ref v);
            return OrderReply(dt, c, n, m, w, g, v);
        }

        /// <summary>The stock of the storage areas, a page of BaseInterfaceBLL.NewPageSize rows.</summary>
        public static HashObject GetStockKWTypeAreaReport_New(this GetStockReport bll, GetStockKWTypeAreaReport model)
        {
            string sumQty = "0", sumTotal = "0";
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetStockKWTypeAreaReport(model, BaseInterfaceBLL.NewPageSize, Page(model.CountNub), ref sumQty, ref sumTotal));
            data.Add("SumQty", sumQty);
            data.Add("SumTotal", sumTotal);
            return Reply("1", "", data);
        }

        /// <summary>The customers (the edition's GetCustomerList), a page of BaseInterfaceBLL.NewPageSize rows.</summary>
        public static HashObject GetBtypeList(this WeChatBaseBll bll, PBSGetObject model)
        {
            int count = 0;
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetCustomerList(model, ref count, BaseInterfaceBLL.NewPageSize, Page(model.CountNub)));
            data.Add("Count", count);
            return Reply("1", "", data);
        }

        public static HashObject GetDaySalePTypeList(this GetDaySaleList bll, GetDaySalePTypeList model)
        {
            return Reply("1", "", Edition(model).GetDaySaleList(model));
        }

        public static HashObject GetDispatchTeamUser(this GetDispatchTeamUserBLL bll, DispatchTeamUser model)
        {
            return new GetDispatchTeamUserDAL().GetDispatchTeamUserInfo(model);
        }

        /// <summary>The goods' pictures (the edition's GetPTypeImageList).</summary>
        public static HashObject GetPTypeInfoOnlinePic(this GetPtypeInfoBLL bll, GetPTypeImageRootListObject model)
        {
            return Reply("1", "", Edition(model).GetPTypeImageList(model));
        }

        /// <summary>The goods' details (the edition's GetPTypeOnlineColligateData).</summary>
        public static HashObject GetPTInfoOnlineDetail(this GetPtypeInfoBLL bll, GetPTypeImageRootListObject model)
        {
            return Reply("1", "", Edition(model).GetPTypeOnlineColligateData(model));
        }

        /// <summary>The red reversal request is the business object's BillRedAccountMath.</summary>
        public static HashObject GraspBillRedAccountRequest(this GraspBillRedAccount bll, GraspBillRedAccountModel model)
        {
            return bll.BillRedAccountMath(model);
        }
    }
}
