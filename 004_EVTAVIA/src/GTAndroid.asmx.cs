/*
 * Exposes web methods for a mobile client that read and write sales, login, customer, visit and
 * version data, each answering in JSON through the script-method attribute. Most take a single
 * JSON text, BelratorValue, turn it into a request object with Common.DeserializeObject, reject it
 * early when required fields are empty, then create a new business-layer object for that one call
 * and pass the request on. Results go back as a serialized object, a raw string from the business
 * layer, a bool for the save methods, or Common.HTTP_status when checks or lookups fail. No state
 * is kept between calls, and GetAddress alone calls a map geocoding service over HTTP.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Xml;
using System.Text;
using BLL.Interface;
using Model;


namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 销售台账
        /// <summary>
        /// 销售排行榜
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "销售排行榜")]
        public string GetSaleTopDataList(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.GetSaleTopDataListRootObject pValue = (Model.JsonClass.GetSaleTopDataListRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetSaleTopDataListRootObject));
            // No field check happens here, so whatever the deserialized request holds, including
            // empty dates, goes straight to the date-range query.
            BLL.Interface.GetSaleInfo bll = new BLL.Implementation.GetSaleInfo();
            // The ranking from the business layer is serialized to JSON text here, so the client
            // receives a string that it must parse again on its side.
            string result = Model.ZalbelioServer.Tool.Common.SerializeObject(bll.GetSaleTopDataByDateRange(pValue));
            //返回数据
            return result;

        }
        #endregion
        #region 登录
        /// <summary>
        /// 修改密码
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "修改密码")]
        public string LogUpdatePwd(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.LogUpdatePwdRootObject pValue = (Model.JsonClass.LogUpdatePwdRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.LogUpdatePwdRootObject));
            //执行修改密码
            if (Convert.ToString(pValue.LogID) == "" || Convert.ToString(pValue.AddTime) == "")
            {
                // An empty LogID or AddTime ends the call before any business object is created,
                // and the client gets the serialized HTTP_status value instead of a result.
                return Model.ZalbelioServer.Tool.Common.SerializeObject(Model.ZalbelioServer.Tool.Common.HTTP_status);
            }
            else {
                BLL.Interface.LoginIF bll = new BLL.Implementation.LoginBLL();
                // LogUpdatePwd already returns a string, so it goes back unchanged, without
                // another SerializeObject pass.
                string result = bll.LogUpdatePwd(pValue);
                //返回数据
                return result;
            } 
        }
        #endregion
        #region 我的客户网
        /// <summary>
        /// 我的客户网
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "我的客户网")]
        public bool MyCustomerNetwork(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.MyCustomerNetworkRootObject pValue = (Model.JsonClass.MyCustomerNetworkRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.MyCustomerNetworkRootObject));
            bool result = true;
            // Both the login id and the add time must be non-empty; otherwise nothing is saved and
            // the caller simply sees false.
            if (Convert.ToString(pValue.LogID) == "" || Convert.ToString(pValue.AddTime) == "")
            {
                return false;
            }
            else
            {
                //保存地址 数据 客户销售拜访关系表
                Model.MyCustomerNetwork entity = new Model.MyCustomerNetwork();
                BLL.Interface.MyCustomerNetworkBLL bll = new BLL.Implementation.MyCustomerNetworkBLL();
                // The caller's LogID becomes the record's AddID, which ties the saved location to
                // the login that sent it.
                entity.AddID = pValue.LogID;
                entity.Address = pValue.Address;
                entity.Longitude = pValue.Longitude;
                entity.Latitude = pValue.Latitude;
                entity.Country = pValue.Country;
                entity.Province = pValue.Province;
                entity.City = pValue.City;
                entity.county = pValue.county;
                entity.DetailAddress = pValue.DetailAddress;
                entity.IMEI = pValue.IMEI;
                entity.PhoneType = pValue.PhoneType;
                entity.Bussiness = pValue.Bussiness;
                entity.BusinessType = pValue.BusinessType;
                // AddRess is not taken from the request. It holds the URL-encoded physical path of
                // the site root as resolved by Server.MapPath, and it is separate from the
                // client-supplied Address above.
                entity.AddRess = Server.UrlEncode(Server.MapPath("/"));
                // The save returns a count for the database named by DbName. Any count above zero
                // maps to true, so zero or a negative value returns false.
                result = (bll.SavaMyCustomerNetwork(pValue.DbName, entity) > 0) ? true : false;
                return result;
            }
        }
        #endregion
        #region 客户沟通记录
        /// <summary>
        /// 客户沟通记录
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "客户沟通记录")]
        public bool MyCustomerCommunicate(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.MyCustomerCommunicateRootObject pValue = (Model.JsonClass.MyCustomerCommunicateRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.MyCustomerCommunicateRootObject));

            bool result = true;
            // Five fields are required here: the customer, the communication mode and the content
            // are added to the id and time checks used by the location save.
            if (Convert.ToString(pValue.LogID) == "" || Convert.ToString(pValue.AddTime) == "" || Convert.ToString(pValue.CustomerID) == "" || Convert.ToString(pValue.Communication) == "" || Convert.ToString(pValue.BusinessContent) == "")
            {
                return false;
            }
            else
            {
                Model.MyCustomerCommunicate entity = new Model.MyCustomerCommunicate();
                BLL.Interface.MyCustomerNetworkBLL bll = new BLL.Implementation.MyCustomerNetworkBLL();
                entity.AddID = pValue.LogID;
                entity.CustomerID = pValue.CustomerID;
                entity.Communication = pValue.Communication;
                entity.BusinessContent = pValue.BusinessContent;
                // The stored time is the server clock at the moment of saving, not the client's
                // AddTime, which is only checked for presence.
                entity.AddTime = DateTime.Now;
                result = (bll.SaveMyCustomerCommunicate(pValue.DbName, entity) > 0) ? true : false;
                return result;
            }
        }
        #endregion
        #region 打卡
        /// <summary>
        /// 测试-，根据经纬度获取地址
        /// </summary>
        /// <returns></returns>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "测试--根据经纬度获取地址")]
        public string GetAddress(string lng, string lat)
        {
            try
            {
                // Latitude comes before longitude in the location parameter, the reverse of their
                // order in the method signature, and output=xml asks for an XML reply that is
                // parsed below.
                string url = @"http://api.map.baidu.com/geocoder?location=" + lat + "," + lng + "&output=xml&key=YOUR_BAIDU_MAP_AK";
                System.Net.WebRequest myReq = System.Net.WebRequest.Create(url);
                myReq.ContentType = "application/x-www-form-urlencoded";
                XmlDocument xd = new XmlDocument();
                string parameterinfo2 = xd.InnerXml;
                byte[] bytes = Encoding.UTF8.GetBytes(parameterinfo2);
                if (bytes.Length > 0 && myReq.Method != "GET")
                {
                    System.IO.Stream reqStream = myReq.GetRequestStream();
                    reqStream.Write(bytes, 0, bytes.Length);
                    reqStream.Close();
                }
                // GetResponse sends the request and blocks until the reply arrives, and any
                // network or HTTP failure throws and lands in the catch at the end.
                System.Net.WebResponse myRep = myReq.GetResponse();
                System.IO.Stream newStream = myRep.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(newStream, System.Text.Encoding.GetEncoding("utf-8"));
                string rets = sr.ReadToEnd();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(rets);
                // The status is read with a path relative to the root element. If that node is
                // missing, InnerText on null throws and the caller receives the service-error text
                // rather than either lookup message.
                string strcode = doc.DocumentElement.SelectSingleNode("GeocoderSearchResponse/status").InnerText;
                if (strcode == "OK")
                {
                    XmlNodeList xx = doc.DocumentElement.SelectNodes("GeocoderSearchResponse");
                    if (xx.Count > 0)
                    {
                        //判断是否有返回值
                        return xx.Item(0).InnerText;
                    }
                    else
                    {
                        return "获取位置失败";
                    }
                }
                else
                {
                    return "未解析到位置";
                }
            }
            catch (Exception ex)
            {
                // Every exception, from the request, the read or the XML parse, becomes this fixed
                // message, so callers cannot tell the causes apart.
                return "服务错误";
            }
        }
        #endregion
        [WebMethod(Description = "测试")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string ComposeText(string aa)
        {

            // The first argument appears twice: for aa = "hi" the result is "hi:aaaaa。hi".
            return string.Format(@"{0}:{1}。{0}", aa, "aaaaa");
        }
        #region 系统
        [WebMethod]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string TestVersion(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.TestVersionOfETypeObject pValue = (Model.JsonClass.TestVersionOfETypeObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.TestVersionOfETypeObject));
            // Without a VersionId, the reply is a return tip built from HTTP_status and two empty
            // strings, with no version data attached.
            if (Convert.ToString(pValue.VersionId) == "")
            {
                return Model.ZalbelioServer.Tool.Common.SerializeObject(Model.ZalbelioServer.Tool.Common.CreateReturnTip(Model.ZalbelioServer.Tool.Common.HTTP_status, "", ""));
            }
            else
            {
                BLL.Interface.TestVersion bll = new BLL.Implementation.TestVersion();
                // The version found for the request is passed as the fourth argument. The found
                // and not-found cases therefore share one reply shape and differ only in that
                // payload.
                return Model.ZalbelioServer.Tool.Common.SerializeObject(Model.ZalbelioServer.Tool.Common.CreateReturnTip(Model.ZalbelioServer.Tool.Common.HTTP_status, "", "", bll.GetEtypeVersionById(pValue)));
            }
        }
        #endregion
        #region 拜访
        /// <summary>
        /// 拜访：业务员客户拜访数据（7.8调整）（客户拜访功能）
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "拜访：业务员客户拜访数据（7.8调整）（客户拜访功能）")]
        public string GetEmpVisitData(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.GetEmpVisitDataRootObject pValue = (Model.JsonClass.GetEmpVisitDataRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetEmpVisitDataRootObject));
            // Deserialization sits outside this try, so malformed JSON throws out of the web
            // method, while failures inside the business query become HTTP_status.
            try
            {
                BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Implementation.Belrator_EmBaiCusPlann();
                return Model.ZalbelioServer.Tool.Common.SerializeObject(bll.GetOrderDesignDetByUserIdAndMonth(pValue));
            }
            catch (Exception ex)
            {
                // Unlike the password method, HTTP_status is returned as it is here, not passed
                // through SerializeObject.
                return Model.ZalbelioServer.Tool.Common.HTTP_status;
            }
        }
        /// <summary>
        /// 拜访：拜访详情数据（7.8调整）（客户拜访功能）------基本信息
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "拜访详情---基本信息")]
        public string VisitPlanCusInfo(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.BaiFangRootObject pValue = (Model.JsonClass.BaiFangRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.BaiFangRootObject));
            // CustomerID and SellID are required on top of the id and time, and any empty one
            // returns HTTP_status without calling the business layer.
            if (Convert.ToString(pValue.LogID) == "" || Convert.ToString(pValue.AddTime) == "" || Convert.ToString(pValue.CustomerID) == "" || Convert.ToString(pValue.SellID) == "")
            {
                return Model.ZalbelioServer.Tool.Common.HTTP_status;
            }
            else
            {
                try
                {
                    BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Implementation.Belrator_EmBaiCusPlann();
                    return Model.ZalbelioServer.Tool.Common.SerializeObject(bll.GetOrderDesignDetByLogIDAndCustomerIDAndSellID(pValue));
                }
                catch (Exception ex)
                {
                    return Model.ZalbelioServer.Tool.Common.HTTP_status;
                }
            }
        }
        /// <summary>
        /// 拜访：拜访详情数据（7.8调整）（客户拜访功能）------业务动态 
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "拜访详情---业务动态")]
        public string VisitPlanSaleReport(string BelratorValue)
        {
            //参数 执行反序列化
            Model.JsonClass.BaiFangRootObject pValue = (Model.JsonClass.BaiFangRootObject)Model.ZalbelioServer.Tool.Common.DeserializeObject(BelratorValue, typeof(Model.JsonClass.BaiFangRootObject));
            // This method uses the same request type and the same four required fields as the
            // basic-info method, and only the business query called below differs.
            if (Convert.ToString(pValue.LogID) == "" || Convert.ToString(pValue.AddTime) == "" || Convert.ToString(pValue.CustomerID) == "" || Convert.ToString(pValue.SellID) == "")
            {
                return Model.ZalbelioServer.Tool.Common.HTTP_status;
            }
            else
            {
                try
                {
                    BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Implementation.Belrator_EmBaiCusPlann();
                    return Model.ZalbelioServer.Tool.Common.SerializeObject(bll.GetVisitPlanSaleReportByLogIDAndCusIDAndSellID(pValue));
                }
                catch (Exception ex)
                {
                    return Model.ZalbelioServer.Tool.Common.HTTP_status;
                }
            }
        }
        #endregion 




    }

}
