/*
 * Handles KHT platform requests posted as JSON that carry Account, Method and ReqContent fields.
 * ZenmefenApiInterface parses ReqContent, passes any top-level Account value to
 * PubConstant.SetAccount, and resolves Method to a class name through getClassName. It then hands
 * the class name, method and parsed content to PhoneApiManager.GetResponse. Names not found in the
 * four method-name arrays, and any exception, produce a fail response. Helpers verify a request
 * token and rewrite filtered text.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Net.Http;
using System.Web.Http;
using Model;
using System.Security.Cryptography;
using System.Data;
using BLL;
using DBUtility;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// KHT平台专用接口类
    /// </summary>
    public class WltZenmefenAppController : ApiController
    {
        /// <summary>
        /// Method names grouped by business area. getClassName only tests whether a name appears in
        /// any of these arrays.
        /// </summary>
        protected readonly string[] ShoppingStr;
        protected readonly string[] GetOrderStr;
        protected readonly string[] UserMgtStr;
        protected readonly string[] GetAPARStr;

        public WltZenmefenAppController()
        {
            //商品资料接口
            ShoppingStr = new string[] { "getShoppingInfoByUpdTime",
                                        "getSingleShoppingInfo",
                                        "getShopInfoByAnzCode",
                                        "getCenshopInfoByAnzCode",
                                        "getARInfoByAnzcode",
                                        "addExparToLocal",
                                        "addWareHouse",
                                        "getWareHouse" };
            //单据通过接口
            GetOrderStr = new string[] { "getChkInOrder",
                                         "getChkOutOrder",
                                         "getSaleInOrder",
                                         "getSaleOutOrder",
                                         "getSickChkOutOrder",
                                         "getSingleChkInOrder",
                                         "getSingleChkOutOrder",
                                         "getSingleSaleInOrder",
                                         "getSingleSaleOutOrder",
                                         "getSingleSickChkOutOrder",
                                         "getBuyOrder",
                                         "fqpMobileRet"
            };
            //账号体系接口
            UserMgtStr = new string[] { "AdminAddAccount",
                                        "AdminDelAccount",
                                        "AdminSetAccount",
                                        "AdminGetAccount"
            };
            //往来账接口
            GetAPARStr = new string[] { "InserGysAparData",
                                        "InserCustomerAparData",
                                        "UodUnitAPAR",
                                        "updGysAparData",
                                        "updCustomerAparData"

            };
        }

        #region   KHT平台JSON数据调用接口，使用POST方式

        [HttpPost]
        /// <summary>
        /// KHT平台专用Post方式JSON数据接口
        /// </summary>
        /// <returns></returns>
        public HttpResponseMessage ZenmefenApiInterface(dynamic jsonData)
        {

            string Account = string.Empty;
            string Method = string.Empty;
            string ReqContent = string.Empty;
            dynamic root = string.Empty;
            ZenmefenRequestParaModel model = null;
            HttpResponseMessage response;
            string ClassName = string.Empty;

            try
            {
                // A null ReqContent throws on ToString below, so a request without it ends in the
                // catch block and gets the fail response.
                model = JsonConvert.DeserializeObject<ZenmefenRequestParaModel>(jsonData.ToString().Trim());
                Account = Common.strManager.ToJson(model.Account).Trim();
                Method = Common.strManager.ToJson(model.Method).Trim();
                ReqContent = Common.strManager.ToJson(model.ReqContent).Trim();
                // Only a JSON object yields a JObject with a Property lookup. If ReqContent is an
                // array or a plain value, property stays null and no account is set.
                root = JsonConvert.DeserializeObject<dynamic>(model.ReqContent.ToString().Trim());
                var property = root is JObject ? root.Property("Account") : null;
                if (property != null)
                {
                    var value = property.Value;
                    if (value != null)
                    {
                        PubConstant.SetAccount(value.ToString());
                    }
                }
                //1.根据请求数据的方法名 构建返回的数据结构
                ClassName = getClassName(Method);
                // An empty class name means Method matched none of the four arrays. The request is
                // then refused before PhoneApiManager is reached.
                if (ClassName == "")
                {
                    return Common.strManager.getContentJson("fail", "非法的请求方法!", "");
                }
                else
                {
                    response = PhoneApiManager.GetResponse(ClassName, Method, root);
                }
                return response;
            }
            catch (Exception e)
            {
               // The whole exception is logged, but the caller gets the same fail message as for
               // an unknown method.
               Common.LogHelper.Error(Common.strManager.ToJson(e));
               return Common.strManager.getContentJson("fail", "非法的请求方法!", "");
            }
           
        }

        /// <summary>
        /// 根据类型名 获取类名
        /// </summary>
        /// <param name="Method"></param>
        /// <returns></returns>
        protected string getClassName(string Method)
        {
            string ClassName = string.Empty;

            // Contains uses ordinal, case-sensitive string equality. For example, "getchkinorder"
            // matches nothing and yields an empty string, and so does a null Method. A name in any
            // of the four arrays yields the same class name.
            if (ShoppingStr.Contains(Method))
                ClassName = "EVTAVIA.Controllers.WltZenmefenAppController";
            else if (GetOrderStr.Contains(Method))
                ClassName = "EVTAVIA.Controllers.WltZenmefenAppController";
            else if (UserMgtStr.Contains(Method))
                ClassName = "EVTAVIA.Controllers.WltZenmefenAppController";
            else if (GetAPARStr.Contains(Method))
                ClassName = "EVTAVIA.Controllers.WltZenmefenAppController";

            return ClassName;

        }

        #endregion      

        #region 参数加密验证

        /// <summary>
        /// 验证参数正确性，防止篡改
        /// </summary>
        /// <param name="Method"></param>
        /// <param name="Date"></param>
        /// <param name="Token"></param>
        /// <param name="ReqData"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        protected static bool IsJsonVerify(string Method, string Date, string Token, string ReqData,string Key)
        {
            bool isJsonVerify = false;
            try
            {
                //处理Key
                Key = GetKey(Key);
                // The padded 32-character key is Base64-decoded, so a key like "abc" becomes "abc"
                // plus 29 'K's and decodes to 24 bytes. The ASCII round trip turns each byte above
                // 127 into '?', so the length stays 24 and Rijndael runs with a 192-bit key.
                // Characters that are not valid Base64 make the decode throw, and the method
                // returns false.
                byte[] keyArray = System.Text.Encoding.ASCII.GetBytes(System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(Key)));
                // A SHA-256 digest is always 32 bytes, which is two 16-byte blocks. That is why
                // PaddingMode.None can encrypt it in ECB mode without a block-size error.
                byte[] toEncryptArray = Common.strManager.GetSha256(Method + Date + ReqData);

                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                rDel.Padding = PaddingMode.None;

                ICryptoTransform cTransform = rDel.CreateEncryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                string myToken = Convert.ToBase64String(resultArray, 0, resultArray.Length);

                // The Base64 text is compared exactly, so the token must match in case and must
                // have no extra whitespace.
                if (myToken == Token)
                {
                    isJsonVerify = true;
                }
            }
            catch (Exception ex)
            {
                // A null Key also ends up here, because GetKey reads its Length. Any failure is
                // logged and reported as a failed verification.
                Common.LogHelper.Error("ZenmefenAppBase IsJsonVerify:" + Common.strManager.ToJson(ex));
                return false;
            }
            return isJsonVerify;
        }

        public static string GetKey(string key)
        {
            // Shorter keys are padded with 'K' and longer keys are cut, so the result always has
            // exactly 32 characters. A null key throws a NullReferenceException here.
            while(key.Length<32)
            {
                key = key + "K";
            }
            key = key.Substring(0, 32);
            return key;
        }

        /// <summary>
        /// 过滤部分内容
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        private string FilterVal(string Val)
        {
            // Null and empty input both return an empty string, so callers never get null back.
            if (Val == null) return string.Empty;
            if (Val == string.Empty) return string.Empty;
            string Value = Val;
            Value = Value.Replace("(", "");
            Value = Value.Replace(")", "");
            // The replacements run in sequence, and each one works on the previous result. For
            // example, "a=b;" becomes "a≧b；". Matching is ordinal and case-sensitive, so "Drop" or
            // "DELETE" pass through unchanged. Line breaks written as "\r\n" become "<br/>".
            Value = Value.Replace("=", "≧");
            Value = Value.Replace("<=", "<=");
            Value = Value.Replace(">=", ">=");
            Value = Value.Replace("==", "==");
            Value = Value.Replace("+", "+");
            Value = Value.Replace("*", "×");
            Value = Value.Replace("/", "／");
            Value = Value.Replace(";", "；");
            Value = Value.Replace("--", "－－");
            Value = Value.Replace("//", "／／");
            Value = Value.Replace("!", "！");
            Value = Value.Replace("drop", "ｄｒｏｐ");
            Value = Value.Replace("delete", "ｄｅｌｅｔｅ");
            Value = Value.Replace("update", "ｕｐｄａｔｅ");
            Value = Value.Replace("\r\n", "<br/>");
            return Value;
        }

        #endregion

       
    }
}
