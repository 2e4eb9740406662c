/*
 * Exposes ASMX web methods that each take one JSON string, deserialize it with Json.NET into a
 * request model, pass it to a business-layer object, and return that object's result re-serialized
 * as JSON. The business object is created fresh on every call, and no state is shared between
 * methods. Some methods first validate the caller's mobile code against an app-version constant
 * through InterfaceCommon, and return an empty string without reaching the business layer when
 * that check fails. SubmitMoneyBill may run an extra save step before its main submission.
 */
using System.Web;
using System.Web.Services;
using BLL;
using static Model.JsonClass;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using BLL.Interface;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        [WebMethod(Description = "获取商品信息")]
        public string GetPtypeList(string BelratorValue)
        {
            // BelratorValue must be JSON that maps onto PBSGetObject. The stock, trading-unit,
            // employee, department and SType list methods below accept the same request shape, so
            // a client can build one payload and send it to any of them.
            PBSGetObject parm =JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            // Whatever GetPtypeList returns is serialized whole, so the JSON the client receives
            // follows the shape of the business-layer return type.
            return JsonConvert.SerializeObject(bll.GetPtypeList(parm));
        }

        [WebMethod(Description = "获取仓库信息")]
        public string GetStockList(string BelratorValue)
        {
            PBSGetObject parm = JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetStockList(parm));
        }

        [WebMethod(Description = "获取往来单位信息")]
        public string GetBtypeList(string BelratorValue)
        {
            PBSGetObject parm = JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetBtypeList(parm));
        }


        [WebMethod(Description = "获取经手人信息")]
        public string GetEmployeeList(string BelratorValue)
        {
            PBSGetObject parm = JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);

            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetEmployeeList(parm));
        }


        [WebMethod(Description = "获取门部信息")]
        public string GetDepartmentList(string BelratorValue)
        {
            PBSGetObject parm = JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetDepartmentList(parm));
        }



        [WebMethod(Description = "获取单据类型信息")]
        public string GetBillTypeList(string BelratorValue)
        {
            // This method uses its own request model and passes six of its fields to the business
            // layer one by one. The argument order is DbName, LoginID, EditionName, Billtype,
            // Type, Typename, and it must match the parameter order of GetBillTypeList.
            GetBillTypeObject parm = JsonConvert.DeserializeObject<GetBillTypeObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetBillTypeList(parm.DbName, parm.LoginID, parm.EditionName, parm.Billtype, parm.Type, parm.Typename));
        }



        [WebMethod(Description = "获取分支机构信息")]
        public string GetSTypeList(string BelratorValue)
        {
            PBSGetObject parm = JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetSTypeList(parm));
        }


        [WebMethod(Description = "根据微信号取得用户id信息")]
        public string GetUserInfoList(string BelratorValue)
        {
            Belrator_UserObject parm = JsonConvert.DeserializeObject<Belrator_UserObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            // Arguments go in the order EditionName, DbName, WechatID. This differs from
            // GetBillTypeList, which takes DbName before EditionName, so take care to keep each
            // call matched to its own signature.
            return JsonConvert.SerializeObject(bll.GetUserList(parm.EditionName, parm.DbName, parm.WechatID));
        }

        [WebMethod(Description = "今日抄单汇总数据")]
        public string GetReportDaySumMary(string BelratorValue)
        {
            ReportDaySumObject parm = JsonConvert.DeserializeObject<ReportDaySumObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();

            // The whole ReportDaySumObject is passed through to the business layer unchanged, as
            // the list methods above do.
            return JsonConvert.SerializeObject(bll.GetReportDaySumMary(parm));
        }

        /// <summary>
        /// 商品档案查询
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品档案查询"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeInfoList(string BelratorValue)
        {
            GetPTypeInfoListObject para = JsonConvert.DeserializeObject<GetPTypeInfoListObject>(BelratorValue);

            // When the mobile code fails the check against v83123, the method returns an empty
            // string instead of JSON. Clients must treat an empty body as a rejection and not try
            // to parse it. The business object is never created in that case.
            if (!InterfaceCommon.CheckMobileCode(para.MobileCode, AppVersion.v83123))
            {
                return string.Empty;
            }
            // Product lookups use GetPtypeInfoBLL rather than the WeChatBaseBll used by the
            // methods above.
            GetPtypeInfoBLL Bll = new GetPtypeInfoBLL();
            return JsonConvert.SerializeObject(Bll.GetPTypeInfoList(para));
        }

        /// <summary>
        /// 商品单位信息查询
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品单位信息查询"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeUnitList(string BelratorValue)
        {


            GetPTypeUnitListObject para = JsonConvert.DeserializeObject<GetPTypeUnitListObject>(BelratorValue);
            // This uses the same v83123 mobile-code gate and empty-string response as
            // GetPTypeInfoList.
            if (!InterfaceCommon.CheckMobileCode(para.MobileCode, AppVersion.v83123))
            {
                return string.Empty;
            }
            GetPtypeInfoBLL Bll = new GetPtypeInfoBLL();
            // Only four fields of the request model reach the business layer; any other fields the
            // client sends are ignored here.
            return JsonConvert.SerializeObject(Bll.GetPTypeUnitList(para.EditionName, para.DbName, para.LoginID, para.PTypeID));

        }


        [WebMethod(Description = "微信推送报表"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetReportFormPush(string BelratorValue)
        {
            GetReportFormPushObject para = JsonConvert.DeserializeObject<GetReportFormPushObject>(BelratorValue);
            // The push report also requires a mobile code that passes the v83123 check.
            if (!InterfaceCommon.CheckMobileCode(para.MobileCode, AppVersion.v83123))
            {
                return string.Empty;
            }
            GetPtypeInfoBLL Bll = new GetPtypeInfoBLL();
            // The report is selected by ZtName, WechatID and Date. These values go straight from
            // the request model to the business layer with no validation at this point.
            return JsonConvert.SerializeObject(Bll.GetReportFormPush(para.ZtName, para.WechatID, para.Date));
        }


        [WebMethod(Description = "获取往来单位详情接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeDetailInfo(string BelratorValue)
        {
            GetBTypeDetailInfoObject parm = JsonConvert.DeserializeObject<GetBTypeDetailInfoObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            // The whole request model is forwarded as-is; there is no mobile-code check on this
            // method.
            return JsonConvert.SerializeObject(bll.GetBTypeDetailInfo(parm));
        }


        [WebMethod(Description = "获取商品详情接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeDetailInfo(string BelratorValue)
        {
            GetPTypeDetailInfoObject parm = JsonConvert.DeserializeObject<GetPTypeDetailInfoObject>(BelratorValue);

            WeChatBaseBll bll = new WeChatBaseBll();
            return JsonConvert.SerializeObject(bll.GetPTypeDetailInfo(parm));
        }

        [WebMethod(Description = "75 Client Portrait"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string UploadUserPortrayal(string BelratorValue)
        {
            UploadUserPortrayalObject parm = JsonConvert.DeserializeObject<UploadUserPortrayalObject>(BelratorValue);
            WeChatBaseBll bll = new WeChatBaseBll();
            // Any value UploadUserPortrayal returns is discarded.
            bll.UploadUserPortrayal(parm);
            // The response is always an empty string when the call completes, so the client gets
            // no confirmation beyond the absence of an error.
            return "";
        }


         [WebMethod(Description = "业务员回款统计报表"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetEmpSaleCollectionReport(string BelratorValue)
        {
            EmpSaleCollectionReportModel parm = JsonConvert.DeserializeObject<EmpSaleCollectionReportModel>(BelratorValue);
            // This uses the same v83123 mobile-code gate and empty-string response as the product
            // queries.
            if (!InterfaceCommon.CheckMobileCode(parm.MobileCode, AppVersion.v83123))
            {
                return string.Empty;
            }
            // The business class is named GetEmpSaleCollectionReport, the same as this web method.
            GetEmpSaleCollectionReport bll = new GetEmpSaleCollectionReport();
            return JsonConvert.SerializeObject(bll.GetEmpSaleCollectionReport(parm));
        }



        [WebMethod(Description = "提交费用申请单（7.2）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitMoneyBill(string BelratorValue)
        {
            SubmitMoneyBillModel parm = JsonConvert.DeserializeObject<SubmitMoneyBillModel>(BelratorValue);

            // BillAuthority does not gate the submission. When it returns true for v85016,
            // NewSaveSubmitBill runs first with the same model. Either way,
            // MoneyBill.SubmitMoneyBill runs next, so an authorized request goes through both save
            // paths, in that order.
            if (InterfaceCommon.BillAuthority(parm.MobileCode,AppVersion.v85016))
            {
                SubmitBill submitBill = new SubmitBill();
                submitBill.NewSaveSubmitBill(parm);
            }
            MoneyBill bll = new MoneyBill();

            // Only MoneyBill's result is serialized into the response; nothing from
            // NewSaveSubmitBill is included.
            return JsonConvert.SerializeObject(bll.SubmitMoneyBill(parm));
        }


        [WebMethod(Description = "获取费用申请单列表（7.2）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetMoneyBillList(string BelratorValue)
        {
            // Listing applies no mobile-code or authority check; the request model goes straight
            // to MoneyBill.
            GetMoneyBillListModel parm = JsonConvert.DeserializeObject<GetMoneyBillListModel>(BelratorValue);
            MoneyBill bll = new MoneyBill();
            return JsonConvert.SerializeObject(bll.GetMoneyBillList(parm));
        }


        [WebMethod(Description = "获取费用申请单图片列表（7.2）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetMoneyBillImage(string BelratorValue)
        {
            // One combined model serves the image, audit-detail and repeal methods. A client can
            // therefore send the same payload shape to all three, and a change to that model
            // affects all of them.
            GetMbImage_GetMbAuditDetail_SubmitRepealMb parm = JsonConvert.DeserializeObject<GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);

            MoneyBill bll = new MoneyBill();
            return JsonConvert.SerializeObject(bll.GetMoneyBillImage(parm));
        }

        [WebMethod(Description = "获取费用申请单审核明细（7.2）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetMoneyBillAuditDetail(string BelratorValue)
        {
            GetMbImage_GetMbAuditDetail_SubmitRepealMb parm = JsonConvert.DeserializeObject<GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);
            MoneyBill bll = new MoneyBill();
            return JsonConvert.SerializeObject(bll.GetMoneyBillAuditDetail(parm));
        }


        [WebMethod(Description = "提交撤销费用申请单（7.2）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitRepealMoneyBill(string BelratorValue)
        {
            // Repeal reuses the combined model, so the same fields that identify a bill for image
            // or audit lookup also pick which bill is repealed.
            GetMbImage_GetMbAuditDetail_SubmitRepealMb parm = JsonConvert.DeserializeObject<GetMbImage_GetMbAuditDetail_SubmitRepealMb>(BelratorValue);
            MoneyBill bll = new MoneyBill();
            return JsonConvert.SerializeObject(bll.SubmitRepealMoneyBill(parm));
        }
    }
}
