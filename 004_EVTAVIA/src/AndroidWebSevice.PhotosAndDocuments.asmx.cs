/*
 * Exposes ASMX web methods on the partial AndroidWebSevice service. Each takes one JSON string,
 * deserializes it into a request type, gets a business object from a factory, calls one method on
 * it and returns that result serialized back to JSON. Most methods first pass the request's
 * IsToken and IsTokenContent to Common.CheckIsToken and stop early when it returns false.
 * GetVipCardRecharge, GetVipCardConsumption, GetBillLookFujin, GetSignTotalData, GetUserLimits and
 * GetRalmevelUser make no such check. The two bill-attachment methods replace the request's
 * UsersId with a decrypted integer before calling down, and no state is kept between calls.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using BLL.Interface;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        #region 客户关怀

        /// <summary>
        /// 会员的充值明细
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>       
        [WebMethod(Description = "会员的充值明细")]
        public string GetVipCardRecharge(string BelratorValue)
        {
            // No token check is made here, so the request goes straight to the business layer once
            // it deserializes.
            VipCardRechargeObject json = JsonConvert.DeserializeObject<VipCardRechargeObject>(BelratorValue);
            // The interface instance comes from a static factory on each call, so this method
            // holds no reference between requests.
            GetVipCard iBLL = BLL.DALFactory.VipCardFactory.GetVipCard();
            // Whatever object GetVipCardRecharge returns becomes the response body, so its shape
            // is the client's contract.
            return JsonConvert.SerializeObject(iBLL.GetVipCardRecharge(json));
        }

        /// <summary>
        ///会员的消费明细
        /// </summary>
        /// <param name="BelratorValue">提交操作数据类 Json</param>
        /// <returns></returns>
        [WebMethod(Description = "会员的消费明细")]
        public string GetVipCardConsumption(string BelratorValue)
        {
            // Same pass-through pattern as the recharge method, again with no token check.
            VipCardConsumptionObject json = JsonConvert.DeserializeObject<VipCardConsumptionObject>(BelratorValue);
            GetVipCard iBLL = BLL.DALFactory.VipCardFactory.GetVipCard();
            return JsonConvert.SerializeObject(iBLL.GetVipCardConsumption(json));
        }

        #endregion 


        #region 经营历程查看相关附件

        /// <summary>
        /// 在经营历程中查看相关附件
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "经营历程单据查看相关附件")]
        public string GetBillLookFujin(string BelratorValue)
        {
            // Attachment lookup from the business history, reached without a token check.
            GetBillLookFujinObject json = JsonConvert.DeserializeObject<GetBillLookFujinObject>(BelratorValue);
            GetBusinessBillListReport iBLL = BLL.DALFactory.BusinessBillListReportFactory.GetBusinessBillListReport();
            return JsonConvert.SerializeObject(iBLL.GetBillLookFujin(json));
        }

        #endregion 


        #region 加入采购类报表，商品采购统计

        /// <summary>
        /// 加入采购类报表，商品采购统计
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "加入采购类报表，商品采购统计")]
        public string GetProcurementGoodsStat(string BelratorValue)
        {
            GetProcurementGoodsStatObject json = JsonConvert.DeserializeObject<GetProcurementGoodsStatObject>(BelratorValue);
            // A JSON body of just null deserializes to a null json, and this member access then
            // throws. A failed check returns an empty string rather than JSON, so clients must
            // treat an empty body as a rejection.
            if ((Common.CheckIsToken(json.IsToken, json.IsTokenContent))==false)
            {
                return "";
            }
            // The factory is only reached after the token passes, so rejected requests never touch
            // the report layer.
            GetBusinessBillListReport iBLL = BLL.DALFactory.BusinessBillListReportFactory.GetBusinessBillListReport();
            return JsonConvert.SerializeObject(iBLL.GetProcurementGoodsStat(json));
        }

        #endregion

        #region 加入采购类报表，供应商采购统计

        /// <summary>
        /// 加入采购类报表，供应商采购统计
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "加入采购类报表，供应商采购统计")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetProcurementSupplierStat(string BelratorValue)
        {
            GetProcurementSupplierStatObject json = JsonConvert.DeserializeObject<GetProcurementSupplierStatObject>(BelratorValue);
            // Same rule as the goods statistics: an invalid token yields an empty string, not an
            // error object.
            if ((Common.CheckIsToken(json.IsToken, json.IsTokenContent)) == false)
            {
                return "";
            }
            GetBusinessBillListReport iBLL = BLL.DALFactory.BusinessBillListReportFactory.GetBusinessBillListReport();
            // Supplier statistics share the BusinessBillListReport object with the goods and
            // detail reports.
            return JsonConvert.SerializeObject(iBLL.GetProcurementSupplierStat(json));
        }
        #endregion

        #region 采购明细报表

        /// <summary>
        /// 采购明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "采购明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetProcurementDetailStat(string BelratorValue)
        {
            GetProcurementDetailObject json = JsonConvert.DeserializeObject<GetProcurementDetailObject>(BelratorValue);
            // Token gate as above. An empty string is the only failure signal the caller gets.
            if ((Common.CheckIsToken(json.IsToken, json.IsTokenContent)) == false)
            {
                return "";
            }
            GetBusinessBillListReport iBLL = BLL.DALFactory.BusinessBillListReportFactory.GetBusinessBillListReport();
            return JsonConvert.SerializeObject(iBLL.GetProcurementDetailStat(json));
        }

        #endregion

        #region 手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户

        /// <summary>
        /// 手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户")]
        public string GetPhotoList(string BelratorValue)
        {
            // The photo query carries its own filters (time, salesman, customer, type), which are
            // passed through unchanged.
            GetPhotoListObject json = JsonConvert.DeserializeObject<GetPhotoListObject>(BelratorValue);
            // Unlike the other methods, the business object is created before the token check, so
            // it is built even for rejected requests.
            BLL.Interface.UploadImage iBLL = BLL.DALFactory.UploadImageFactory.UploadImage();
            if ((Common.CheckIsToken(json.IsToken, json.IsTokenContent)) == false)
            {
                // Rejection here is the serialized string "TokenIsNo", a quoted JSON string. It
                // differs from the empty string the other methods return, so clients of this
                // method must check for it.
                return JsonConvert.SerializeObject("TokenIsNo");
            }
            else
                return JsonConvert.SerializeObject(iBLL.GetPhotoList(json));
        }

        #endregion

        #region 在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数

        /// <summary>
        /// 在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数")]
        public string GetSignTotalData(string BelratorValue)
        {
            GetSignTotalDataObject json =
                JsonConvert.DeserializeObject<GetSignTotalDataObject>(BelratorValue);
            // Mileage and time totals are computed entirely in the sign-data layer, and this
            // method adds no token check.
            BLL.Interface.Belrator_UserSignData iBLL = BLL.DALFactory.UserSignDataFactory.Belrator_UserSignData();
            return JsonConvert.SerializeObject(iBLL.GetSignTotalData(json));
        }

        #endregion

        #region 获取文档列表的接口

        /// <summary>
        /// 获取文档列表的接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取文档列表的接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDocuments(string BelratorValue)
        {
            Model.JsonClass.GetDocuments json =
                JsonConvert.DeserializeObject<Model.JsonClass.GetDocuments>(BelratorValue);
            // The fully qualified Model.JsonClass.GetDocuments separates the request type from the
            // BLL.Interface.GetDocuments interface used below.
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            // The documents factory serves both the document list and the class list.
            BLL.Interface.GetDocuments iBLL = BLL.DALFactory.DocumentsFactory.GetDocuments();
            return JsonConvert.SerializeObject(iBLL.GetDocuments(json));
        }

        #endregion

        #region 获取文档分类接口

        /// <summary>
        /// 获取文档分类接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取文档分类接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDocumentClass(string BelratorValue)
        {
            GetDocumentClass json =
                JsonConvert.DeserializeObject<GetDocumentClass>(BelratorValue);
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            // The same GetDocuments business object as the list method also answers the class
            // request.
            BLL.Interface.GetDocuments iBLL = BLL.DALFactory.DocumentsFactory.GetDocuments();
            return JsonConvert.SerializeObject(iBLL.GetDocumentClass(json));
        }

        #endregion

        #region 订单、草稿、经营历程,获取单据附件列表
        /// <summary>
        /// 订单、草稿、经营历程,获取单据附件列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "订单、草稿、经营历程,获取单据附件列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGraspBillFileList(string BelratorValue)
        {
            GraspBillFileList json =
                JsonConvert.DeserializeObject<GraspBillFileList>(BelratorValue);
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            GetGraspBillFiles iBLL = BLL.DALFactory.GraspBillFilesFactory.GetGraspBillFiles();
            // UsersId arrives encrypted. It is decrypted with Comm.DesDecrypt and parsed as an
            // integer before the call, because the business layer reads the plain id. If the
            // decrypted text is not an integer, int.Parse throws, and nothing here catches it.
            json.UsersId = int.Parse(Comm.DesDecrypt(json.UsersId));
            // The file list is built with the id decrypted above, so this call must stay after
            // that assignment.
            return JsonConvert.SerializeObject(iBLL.GetGraspBillFileList(json));
        }
        #endregion

        #region 下载单据单个附件
        /// <summary>
        /// 下载单据单个附件
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "下载单据单个附件")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGraspBillFile(string BelratorValue)
        {
            GraspBillFile json =
               JsonConvert.DeserializeObject<GraspBillFile>(BelratorValue);
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            GetGraspBillFiles iBLL = BLL.DALFactory.GraspBillFilesFactory.GetGraspBillFiles();
            // Same decrypt-then-parse step as the list method, done after the token check so only
            // accepted requests decrypt.
            json.UsersId = int.Parse(Comm.DesDecrypt(json.UsersId));
            // Returns a single attachment's data as serialized by the business layer.
            return JsonConvert.SerializeObject(iBLL.GetGraspBillFile(json));
        }

        #endregion


        #region 新的照片评论提交接口
        /// <summary>
        /// 提交照片评论数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交照片评论数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitPhotoReply(string BelratorValue)
        {
            PhotoReply json =
              JsonConvert.DeserializeObject<PhotoReply>(BelratorValue);
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            // The reply factory is separate from the upload-image factory used by GetPhotoList.
            Belrator_UpLoadImage_Reply iBLL = BLL.DALFactory.UploadImageReplyFactory.UploadImage_Reply();
            // The result of storing the comment is serialized as is and is the only confirmation
            // the client receives.
            return JsonConvert.SerializeObject(iBLL.SubmitPhotoReply(json));
        }
        #endregion

        #region 获取照片的评论数据 
        /// <summary>
        /// 获取照片的评论数据
        /// </summary>
        [WebMethod(Description = "获取照片的评论数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPhotoReplyList(string BelratorValue)
        {
            PhotoReplyList json =
              JsonConvert.DeserializeObject<PhotoReplyList>(BelratorValue);
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            // Reading and writing photo comments go through the same Belrator_UpLoadImage_Reply
            // object.
            Belrator_UpLoadImage_Reply iBLL = BLL.DALFactory.UploadImageReplyFactory.UploadImage_Reply();
            return JsonConvert.SerializeObject(iBLL.GetPhotoReplyList(json));
        }
        #endregion


        #region 新增接口 获取服务器当前时间
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取服务器当前时间")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDateTime(string BelratorValue)
        {
            Model.JsonClass.GetDateTime json =
              JsonConvert.DeserializeObject<Model.JsonClass.GetDateTime>(BelratorValue);
            // A valid token is required even though only the server time is returned.
            if (Common.CheckIsToken(json.IsToken, json.IsTokenContent) == false)
            {
                return "";
            }
            string dt;
            // DateTime.Now gives the server's local time, not UTC.
            DateTime dt1 = DateTime.Now;
            // dt1 is passed by ref, and the "1" argument selects the formatting applied by
            // GetStringDateTime. The string it returns is what the client receives.
            dt = BLL.DALFactory.UplaodImageBase.GetStringDateTime(ref dt1, "1");
            // Wrapping the text in ServerTime makes the response a JSON object with a Time
            // property rather than a bare string.
            ServerTime serverTime = new ServerTime();
            serverTime.Time = dt;
            return JsonConvert.SerializeObject(serverTime);
        }
        #endregion

        #region 在线获取权限 小程序在用的接口

        #region
        /// <summary>
        /// Serves permission lookups with no token check. It is the only method here that catches
        /// exceptions.
        /// </summary>
        [WebMethod(Description = "在线获取权限 小程序在用的接口")]
        public string GetUserLimits(string BelratorValue)
        {
            // The try covers both deserialization and the business call. Malformed JSON and any
            // failure inside GetUserLimits take the same catch path.
            try
            {
                // The non-generic DeserializeObject with typeof and a cast behaves like the
                // generic form used elsewhere.
                Model.JsonClass.UserLimits json = (UserLimits)JsonConvert.DeserializeObject(BelratorValue,
                typeof(UserLimits));
                WeChatBaseBll iBLL = BLL.DALFactory.WeChatBaseBllFactory.WeChatBaseBll();
                return JsonConvert.SerializeObject(iBLL.GetUserLimits(json));
            }
            catch (Exception)
            {

                // Every exception is turned into whatever Common.Tip returns for code 170011, so
                // the caller never sees a SOAP fault from this method.
                return Common.Tip("170011");
            }
        }
        #endregion

        #endregion



        [WebMethod(Description = "获晨航操作员")]
        public string GetRalmevelUser(string BelratorValue)
        {
            // No token check and no exception handling here, so malformed input surfaces as a
            // fault to the caller.
            PBSGetObject json = (PBSGetObject)JsonConvert.DeserializeObject(BelratorValue,
                typeof(PBSGetObject));
            WeChatBaseBll iBLL = BLL.DALFactory.WeChatBaseBllFactory.WeChatBaseBll();
            // The operator lookup uses the same WeChatBaseBll factory as the permission method
            // above.
            return JsonConvert.SerializeObject(iBLL.GetRalmevelUser(json));
        }
    }
}
