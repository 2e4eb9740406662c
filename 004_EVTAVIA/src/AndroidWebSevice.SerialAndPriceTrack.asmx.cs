/*
 * Serves JSON web-service calls from an Android client for approval history, offline sign-in
 * submission, price tracking, serial-number and batch lookup, VIP card points, and customer lookup
 * by phone and customer photos. Each method takes one JSON string and uses Json.NET to turn it
 * into a request wrapper. It then gets a business object from ConfigFactory, passes it the whole
 * wrapper, and serializes the result back to a JSON string. Some methods first check one required
 * field under the nested BelratorValue object. When that field is empty, they return either an
 * empty string or ResultCommon.LakeCondition instead of calling the business layer.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using BLL;
using BLL.Interface;
using BLL.Config;
using Model;
using static Model.JsonClass;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 查询审核原因  get /api/GetAndits?BelratorValue={'BillNumber':'AG0058'}  /GetAndits?BelratorValue={'BillNumber':'XSD18101061_2','Number':1,'RowsCount':15,'IsCurrent':0}
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核原因")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetAndits(string BelratorValue)
        {
            //序列化
            GetAnditsRootObject arr = JsonConvert.DeserializeObject<GetAnditsRootObject>(BelratorValue);

            // The approval object is fetched before the bill-number check, so the factory is
            // called even for requests that are rejected just below.
            GetApproved approve = BLL.Config.ConfigFactory.GetApprovedLog();
            // This reads the nested BelratorValue object with no null check, so input without that
            // object throws here instead of reaching the empty-string return.
            if (string.IsNullOrEmpty(arr.BelratorValue.BillNumber))
            {
                // The reply is a bare empty string, not a JSON object, so the client gets an empty
                // body rather than a result structure.
                return "";
            }

            // The whole deserialized wrapper is passed along, not only BillNumber, so the other
            // request fields reach the business layer unchanged.
            var result = approve.GetAndits(arr);

            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 审核时间及审核人  此单据的审核时间  此单据的审核人
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "此单据审核时间及审核人")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBillDateorPerson(string BelratorValue)
        {
            // Unlike GetAndits, no field is checked here, so a request with an empty bill number
            // still reaches GetBillDateorPerson.
            GetBillDateorPersonRootObject arr = JsonConvert.DeserializeObject<GetBillDateorPersonRootObject>(BelratorValue);

            GetApproved approve = BLL.Config.ConfigFactory.GetApprovedLog();
            var result = approve.GetBillDateorPerson(arr);
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 自动签到离线数据批量提交接口（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "自动签到离线数据批量提交接口（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitAutoSignByOffLine(string BelratorValue)
        {
            SubmitAutoSignByOffLineObject list = JsonConvert.DeserializeObject<SubmitAutoSignByOffLineObject>(BelratorValue);
            BLL.Interface.Belrator_UserSignData userSign = ConfigFactory.GetBelrator_UserSignData();
            // UserSign is the only field checked before the offline batch is handed to the
            // business layer.
            if (string.IsNullOrEmpty(list.BelratorValue.UserSign))
            {
                // Here LakeCondition goes through SerializeObject, while GetVipCard and
                // GetBTypeImageList return it as it is, so the reply text for a missing condition
                // can differ between endpoints.
                return JsonConvert.SerializeObject(ResultCommon.LakeCondition);
            }
            else
            {
                return JsonConvert.SerializeObject(userSign.SubmitAutoSignByOffLine(list));
            }
        }
        /// <summary>
        /// 查询某个客户的最近一次签到数据记录
        /// 根据客户编号请求出数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询某个客户的最近一次签到数据记录")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeLastBaiduSign(string BelratorValue)
        {
            GetBtypeLastSign arr = JsonConvert.DeserializeObject<GetBtypeLastSign>(BelratorValue);
            BLL.Interface.Belrator_UserSignData userSign = ConfigFactory.GetBelrator_UserSignData();
            string _num = string.Empty;

            // As in SubmitAutoSignByOffLine, an empty UserSign ends the call before any other
            // field is read.
            if (string.IsNullOrEmpty(arr.BelratorValue.UserSign))
            {
                return JsonConvert.SerializeObject(ResultCommon.LakeCondition);
            }
            else
            {
                // The 32 limit is compared against the character count of BillNumber. A
                // 40-character bill number adds a message to _num, and the call still continues.
                if (arr.BelratorValue.BillNumber.Length > 32)
                {
                    _num += "单据内码为：【" + arr.BelratorValue.BillNumber + "】异常数据为【"+ BelratorValue + "】";
                }
                // BTypeID is compared as a number, not by its length, so a BTypeID of 33 adds a
                // message while a BTypeID of 5 does not.
                if (arr.BelratorValue.BTypeID > 32)
                {
                    _num += "请求数据BTypeID为：【"+ arr.BelratorValue.BTypeID+ "】异常数据为【" + BelratorValue + "】";
                }

                // The request goes to GetBTypeLastBaiduSign whatever the two checks above found;
                // _num does not affect what is returned.
                return JsonConvert.SerializeObject(userSign.GetBTypeLastBaiduSign(arr));
            }
        }
        /// <summary>
        /// 价格跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "价格跟踪")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPriceTrackOnLine(string BelratorValue)
        {
            GetPriceTrackOnLineRootObject arr = JsonConvert.DeserializeObject<GetPriceTrackOnLineRootObject>(BelratorValue);
            // PTypeID is required; an empty or missing value gives an empty-string reply, matching
            // GetAndits.
            if (string.IsNullOrEmpty(arr.BelratorValue.PTypeID))
            {
                return "";
            }
            // The price-track object is only created once the guard has passed.
            GetPriceTrack priceTrack = BLL.Config.ConfigFactory.GetPriceTrack();
            return JsonConvert.SerializeObject(priceTrack.GetPriceTrackOnLine(arr));
        }
        /// <summary>
        /// 序列号查询接口
        /// /api/BillHeadGetPTypeBySerial?BelratorValue={'SerialNumber':'ZHA0001261114110001'}
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号查询接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string BillHeadGetPTypeBySerial(string BelratorValue)
        {
            BillHeadGetPTypeBySerialRootObject arr = JsonConvert.DeserializeObject<BillHeadGetPTypeBySerialRootObject>(BelratorValue);
            // A serial number is required for this lookup; without one the reply is an empty
            // string.
            if (string.IsNullOrEmpty(arr.BelratorValue.SerialNumber))
            {
                return "";
            }
            // The serial-tracking methods here all get their business object from the same factory
            // call, GetSerialTrack.
            GetSerialTrack serialTrack = BLL.Config.ConfigFactory.GetSerialTrack();
            return JsonConvert.SerializeObject(serialTrack.BillHeadGetPTypeBySerial(arr));
        }
        /// <summary>
        /// 获取序列号跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取序列号跟踪")]
        public string GetSerialTrackOnLine(string BelratorValue)
        {
            // No field is checked, so the whole request goes straight to GetSerialTrackOnLine.
            GetSerialTrackOnLineRootObject arr = JsonConvert.DeserializeObject<GetSerialTrackOnLineRootObject>(BelratorValue);
            GetSerialTrack serialTrack = BLL.Config.ConfigFactory.GetSerialTrack();
            return JsonConvert.SerializeObject(serialTrack.GetSerialTrackOnLine(arr));
        }

        /// <summary>
        /// 序列号库存状况查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号库存状况查询接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetSerialStock(string BelratorValue)
        {
            // No field is checked before the stock query.
            GetSerialStockRootObject arr = JsonConvert.DeserializeObject<GetSerialStockRootObject>(BelratorValue);
            GetSerialTrack serialTrack = BLL.Config.ConfigFactory.GetSerialTrack();
            return JsonConvert.SerializeObject(serialTrack.GetSerialStock(arr));
        }
        /// <summary>
        /// 根据单据号查询序列号（草稿、经过迹）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据（草稿 经营历程）序列号查询接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetSerialBill(string BelratorValue)
        {
            // No field is checked before the bill serial-number query.
            GetSerialBillRootObject arr = JsonConvert.DeserializeObject<GetSerialBillRootObject>(BelratorValue);
            GetSerialTrack serialTrack = BLL.Config.ConfigFactory.GetSerialTrack();
            return JsonConvert.SerializeObject(serialTrack.GetSerialBill(arr));
        }
        /// <summary>
        /// 会员积分查询
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员积分查询")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetVipCard(string BelratorValue)
        {
            GetVipCardRootObject arr = JsonConvert.DeserializeObject<GetVipCardRootObject>(BelratorValue);
            // An empty card number returns LakeCondition directly, without passing it through
            // SerializeObject.
            if (string.IsNullOrEmpty(arr.BelratorValue.CardNumber))
            {
                return ResultCommon.LakeCondition;
            }

            // The try covers only creating the VIP-card object and running the query. Any
            // exception from either one becomes LakeCondition, while a deserialization failure on
            // the line above is outside the try and still throws.
            try
            {
                GetVipCard getVipCard = BLL.Config.ConfigFactory.GetGetVipCard();
                return JsonConvert.SerializeObject(getVipCard.GetVipCard(arr));
            }
            catch (Exception)
            {
                return ResultCommon.LakeCondition;
            }
        }
        /// <summary>
        /// 查询批次信息
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "批次跟踪")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGoodsNumberTrack(string BelratorValue)
        {
            // No field is checked, so any batch-track request is sent on to GetGoodsNumberTrack.
            GetGoodsNumberTrackRootObject arr = JsonConvert.DeserializeObject<GetGoodsNumberTrackRootObject>(BelratorValue);
            GetGoodsNumber getGoodsNumber = BLL.Config.ConfigFactory.GetGetGoodsNumber();
            return JsonConvert.SerializeObject(getGoodsNumber.GetGoodsNumberTrack(arr));
        }
        /// <summary>
        /// 根据手机号搜索往来单位 或返回默认的往来单位（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取存在手机号的往来单位接口（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCheckPhoneBType(string BelratorValue)
        {
            GetCheckPhoneBTypeObject arr = JsonConvert.DeserializeObject<GetCheckPhoneBTypeObject>(BelratorValue);
            // The phone-number lookup is handled by the object from GetAddBtype, even though the
            // local variable is named serialTrack.
            AddBtypeBLL serialTrack = BLL.Config.ConfigFactory.GetAddBtype();
            return JsonConvert.SerializeObject(serialTrack.GetCheckPhoneBType(arr));
        }
        /// <summary>
        /// 获取当前客户照片列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取客户照片接口（7.3+）")]
        public string GetBTypeImageList(string BelratorValue)
        {
            // Deserialization is outside the try, so malformed JSON throws to the caller. Only
            // failures in the factory or in GetBTypeImageList are turned into LakeCondition.
            LookBtypeImageRootObject look = JsonConvert.DeserializeObject<LookBtypeImageRootObject>(BelratorValue);
            try
            {
                AddBtypeBLL btype = BLL.Config.ConfigFactory.GetAddBtype();

                return JsonConvert.SerializeObject(btype.GetBTypeImageList(look));
            }
            catch (Exception)
            {
                return ResultCommon.LakeCondition;
            }
        }
    }
}
