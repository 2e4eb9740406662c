/*
 * Exposes web methods that each take one JSON string, BelratorValue, and return a JSON string
 * built by business-layer objects. Every method follows the same path: it deserializes the string
 * into a request model, applies an AgentID/UserID check that can end the call early, gets a
 * business object from its factory's Instance(), and serializes that object's result through
 * ToJsonFactory.Instance. The class keeps no fields, so all per-request data lives in the
 * deserialized entity. Report methods answer the early-exit case with an empty string, while
 * UpdateWltDatabase answers with a JSON list carrying an error code.
 */
using System.Web;
using System.Web.UI;
using LitJson;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Web.Script.Services;
using BLL.Interface;
using static Model.JsonClass;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using OMS;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// 现金银行余额报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "现金银行余额报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetATypeTotalReport(string BelratorValue)
        {
            // WLTJsonAPI turns the JSON into the type given by typeof, and the cast assumes
            // ToClassObject returns exactly that type.
            Model.JsonClass.GetATypeTotalReportRootObject Entity = (Model.JsonClass.GetATypeTotalReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetATypeTotalReportRootObject));
            // The report methods share this check, and it stops the call only when both conditions
            // hold. For example, AgentID "83123" with UserID "0" returns "", but AgentID "83123"
            // with UserID "5" runs the report normally.
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    // The method returns an empty string rather than JSON, so callers expecting a
                    // JSON document must handle this case.
                    return "";
                }
            }
            // The comparison matches only an exactly empty PW, so a null PW is passed through
            // unchanged.
            if (Entity.PW == "")
            {
                // The empty password is replaced with the description text of
                // EnumMemu.SHGJPWAfter, and the business layer sees that value instead.
                Entity.PW = EnumHelper.GetDescription(EnumMemu.SHGJPWAfter);
            }
            // The same business object type also serves the detail report in
            // GetATypeDetailTotalReport.
            BLL.Interface.GetATypeTotalReport getATypeTotalReport = BLL.Interface.GetATypeTotalReportFactory.Instance();
            // GetJSONTitle builds the report from the entity, and ToJsonFactory turns that result
            // into the returned string.
            return BLL.Interface.ToJsonFactory.Instance(getATypeTotalReport.GetJSONTitle(Entity));
        }

        /// <summary>
        ///银行帐户明细帐功能
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "银行帐户明细帐功能")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetATypeDetailTotalReport(string BelratorValue)
        {
            // The flow matches the cash and bank balance report but uses the detail request model.
            Model.JsonClass.GetATypeTotalDetailReportRootObject Entity = (Model.JsonClass.GetATypeTotalDetailReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetATypeTotalDetailReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }
            // The password default must be set before the business call so that the filled-in
            // value reaches GetJSONTitle.
            if (Entity.PW == "")
            {
                Entity.PW = EnumHelper.GetDescription(EnumMemu.SHGJPWAfter);
            }
            BLL.Interface.GetATypeTotalReport getATypeTotalReport = BLL.Interface.GetATypeTotalReportFactory.Instance();
            // The explicit type argument selects the generic GetJSONTitle overload for the detail
            // model, while the balance report calls GetJSONTitle without one.
            return BLL.Interface.ToJsonFactory.Instance(getATypeTotalReport.GetJSONTitle<Model.JsonClass.GetATypeTotalDetailReportRootObject>(Entity));
        }

        /// <summary>
        /// 商品销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeSaleReport(string BelratorValue)
        {

            // Unlike the two cash and bank methods, no PW default is applied here, so PW reaches
            // the business layer exactly as sent.
            Model.JsonClass.GetPTypeSaleReportRootObject Entity = (Model.JsonClass.GetPTypeSaleReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetPTypeSaleReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }

            BLL.Interface.GetSaleReport getSaleReport = BLL.Interface.GetSaleReportFactory.Instance();
            // GetSaleAllReport is also what the customer sales report calls with the same model
            // type. Any difference between the product and customer outputs must therefore come
            // from fields inside the request.
            return BLL.Interface.ToJsonFactory.Instance(getSaleReport.GetSaleAllReport(Entity));
        }

        /// <summary>
        /// 客户销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeSaleReport(string BelratorValue)
        {
            // The code is identical to GetPTypeSaleReport: same model, same gate, same business
            // call.
            Model.JsonClass.GetPTypeSaleReportRootObject Entity = (Model.JsonClass.GetPTypeSaleReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetPTypeSaleReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }
            BLL.Interface.GetSaleReport getSaleReport = BLL.Interface.GetSaleReportFactory.Instance();
            return BLL.Interface.ToJsonFactory.Instance(getSaleReport.GetSaleAllReport(Entity));
        }

        /// <summary>
        /// 职员销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetEmployeeSaleReport(string BelratorValue)
        {
            // The employee report uses its own request model, and its business call is
            // GetSaleEmployeeAllReport.
            Model.JsonClass.GetEmployeeSaleReportRootObject Entity = (Model.JsonClass.GetEmployeeSaleReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetEmployeeSaleReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }

            BLL.Interface.GetSaleReport getSaleReport = BLL.Interface.GetSaleReportFactory.Instance();
            return BLL.Interface.ToJsonFactory.Instance(getSaleReport.GetSaleEmployeeAllReport(Entity));


        }

        /// <summary>
        /// 部门销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "部门销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetDTypeSaleReport(string BelratorValue)
        {
            // The department report reuses the product sale request model but routes it to
            // GetSaleDPTAllReport.
            Model.JsonClass.GetPTypeSaleReportRootObject Entity = (Model.JsonClass.GetPTypeSaleReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetPTypeSaleReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }

            BLL.Interface.GetSaleReport getSaleReport = BLL.Interface.GetSaleReportFactory.Instance();
            return BLL.Interface.ToJsonFactory.Instance(getSaleReport.GetSaleDPTAllReport(Entity));
        }

        /// <summary>
        /// 销售明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "销售明细报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetSaleDetailReport(string BelratorValue)
        {
            // The detail report has its own request model and, after the gate, calls
            // GetSaleDetailReport on the sale report object.
            Model.JsonClass.GetSaleDetailReportRootObject Entity = (Model.JsonClass.GetSaleDetailReportRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetSaleDetailReportRootObject));
            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }

            BLL.Interface.GetSaleReport getSaleReport = BLL.Interface.GetSaleReportFactory.Instance();
            return BLL.Interface.ToJsonFactory.Instance(getSaleReport.GetSaleDetailReport(Entity));
        }


        /// <summary>
        /// 商品历销数据接口（调整）
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "商品历销数据接口（调整）")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeHistorySaleReport(string BelratorValue)
        {
            // History data comes from a separate business object, GetSaleDetailReport, obtained
            // from its own factory rather than from GetSaleReportFactory.
            Model.JsonClass.GetPTypeHistorySaleReportObject Entity = (Model.JsonClass.GetPTypeHistorySaleReportObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetPTypeHistorySaleReportObject));

            if (Entity.AgentID.ToInt32() == 83123)
            {
                if (Entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }
            BLL.Interface.GetSaleDetailReport getSaleDetailReport = BLL.Interface.GetSaleDetailReportFactory.Instance();
            return BLL.Interface.ToJsonFactory.Instance(getSaleDetailReport.GetPTypeHistorySaleReport(Entity));
        }




        /// <summary>
        /// 数据包更新接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据包更新接口")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string UpdateWltDatabase(string BelratorValue)
        {
            // The update request is deserialized the same way as the reports, but its result is
            // always wrapped in a list.
            Model.JsonClass.UpdateWltDatabaseRootObject entity = (Model.JsonClass.UpdateWltDatabaseRootObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(UpdateWltDatabaseRootObject));
            // The response is a one-element list of Successs whose code holds either an error
            // description or the business layer's result string.
            List<Successs> successsReturn = new List<Successs>();
            string ErrorCodeValidation = "";
            // The first rejection compares AgentID with an int that MathHelper.SubString extracts
            // from an AndroidLimitStruct value, and that int is recomputed on every call. A match
            // returns the DataStatusError description as the code, and no database update runs.
            if (entity.AgentID.ToInt32() == MathHelper.SubString<int>(RequestAndroid.AndroidLimitStruct.JSSynolorInt.ToStringS()))
            {
                ErrorCodeValidation = (EnumHelper.GetDescription(EnumMemu.DataStatusError));
                successsReturn.Add(new Successs() { code = ErrorCodeValidation });
                return BLL.Interface.ToJsonFactory.Instance(successsReturn);
            }
            else if (entity.AgentID.ToInt32() == 83123)
            {
                // Unlike in the report methods, AgentID 83123 is rejected here whatever the UserID
                // is, and the answer is still JSON rather than an empty string.
                ErrorCodeValidation = (EnumHelper.GetDescription(EnumMemu.DataStatusError));
                successsReturn.Add(new Successs() { code = ErrorCodeValidation });
                return BLL.Interface.ToJsonFactory.Instance(successsReturn);
            }

            BLL.Interface.UpdateWltDatabase updateWltDatabase = BLL.Interface.UpdateWltDatabaseFactory.Instance();
            ErrorCodeValidation = EnumHelper.GetDescription(EnumMemu.Success);
            // The string returned by UpdateWltDatabaseFactory becomes the code sent to the client.
            ErrorCodeValidation = updateWltDatabase.UpdateWltDatabaseFactory(entity);
            successsReturn.Add(new Successs() { code = ErrorCodeValidation });

            // The client receives a serialized list even on success, for example [{"code":
            // "<result>"}].
            return BLL.Interface.ToJsonFactory.Instance(successsReturn);
        }





        /// <summary>
        /// 获取商品图片更新数据接口（7.3）
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "获取商品图片更新数据接口（7.3）")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeImageList(string BelratorValue)
        {
            // Image data for products goes through the same gate before the product info business
            // object is called.
            Model.JsonClass.GetPTypeImageRootListObject entity = (Model.JsonClass.GetPTypeImageRootListObject)WLTJsonAPI.Instance().ToClassObject(BelratorValue, typeof(GetPTypeImageRootListObject));
            if (entity.AgentID.ToInt32() == 83123)
            {
                if (entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }
            BLL.Interface.GetPtypeInfoBLL getPtypeInfoBLL = BLL.Interface.GetPtypeInfoBLLFactory.Instance();
            // GetPTypeInfoOnlinePic builds the image update list from the request entity.
            return BLL.Interface.ToJsonFactory.Instance(getPtypeInfoBLL.GetPTypeInfoOnlinePic(entity));

        }

        /// <summary>
        /// 获取商品在线综合数据接口（库存、售价、图片）（7.3+）
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "获取商品在线综合数据接口（库存、售价、图片）（7.3+）")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeOnlineColligateData(string BelratorValue)
        {
            // This method parses with Json.NET directly instead of WLTJsonAPI, so its parsing
            // rules and errors on malformed input come from JsonConvert. It uses the same request
            // model as GetPTypeImageList.
            Model.JsonClass.GetPTypeImageRootListObject entity = Newtonsoft.Json.JsonConvert.DeserializeObject<GetPTypeImageRootListObject>(BelratorValue);
            if (entity.AgentID.ToInt32() == 83123)
            {
                if (entity.UserID.ToInt32() == 0)
                {
                    return "";
                }
            }
            BLL.Interface.GetPtypeInfoBLL getPtypeInfoBLL = BLL.Interface.GetPtypeInfoBLLFactory.Instance();
            // The gate and business object match GetPTypeImageList, but this method calls
            // GetPTInfoOnlineDetail to build the combined result.
            return BLL.Interface.ToJsonFactory.Instance(getPtypeInfoBLL.GetPTInfoOnlineDetail(entity));

        }




    }
}
