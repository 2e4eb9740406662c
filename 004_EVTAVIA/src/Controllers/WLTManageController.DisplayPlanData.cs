/*
 * Exposes query endpoints for display-plan execution, salesperson display plans, the user's
 * organisation codes, commodity types and commodity display totals, each returning a JSON string.
 * The two display-plan methods share one flow: log the conditions, run a boolean check in the
 * business layer, and fetch a DataTable only when that check passes. The other methods either call
 * one business-layer method or run SQL directly on a database context. Every method catches all
 * exceptions and still returns JSON, so errors come back as response content rather than
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Model;
using Newtonsoft.Json;
using BLL;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 陈列方案执行情况   ***


        /// <summary>
        /// Returns display-plan execution detail for the posted conditions; the business layer is
        /// called twice, each time with a fresh entity from AuthModel.Conn.
        /// </summary>
        public string GetDisplayPlanPtypeData(GetDisplayPlanPtypeDataModel data)
        {

            WebResResult result = new WebResResult();
            DBUtility.DispatchBillPubClass BillPubClass = new DBUtility.DispatchBillPubClass(); //初始化公共属性
            DealBillPubClass(BillPubClass, RequestToken, UserID, "", "", "");//【处理公共属性】
            // The result starts as a success with an empty message, so only paths that call Failed
            // or overwrite the message report an error.
            result.SetSuccess("");
            bool webRescode = false;
            try
            {
                // The conditions are serialized and logged before any query, so a request that
                // later fails still leaves its input in the log.
                LogHelper.LogMsg("--[陈列方案执行明细]查询条件：" + getJson(data));
                // This overload takes the model converted to a DataRow plus user id and name and
                // yields only a bool; the DataTable overload below runs only when it returns true.
                webRescode = bWLTManageClass.GetDisplayPlanPtypeData(getEntity(AuthModel.Conn), getDataRow(data), UserID, UserName);
                if (webRescode)
                {
                    //数据库查询数据成功-返回数据
                    System.Data.DataTable Dt = bWLTManageClass.GetDisplayPlanPtypeData(getEntity(AuthModel.Conn), data, UserID);
                    result.data = Dt;
                    result.SetSuccess(WebAPIMessageAll.Success);

                }
                else
                {
                    // When the check fails, data holds the bGlobalData.ReturnObj() value, the
                    // message is the generic search-exception text and code is set to
                    // Http_Success.
                    result.data = bGlobalData.ReturnObj();
                    result.Failed(WebAPIMessage.Search_Exception);

                    result.message = WebAPIMessageAll.Search_Exception;
                    result.code = Http_Success;
                }

                return JsonUtils.ObjectToJson(result);
            }
            catch (Exception ex)
            {
                // The filtered exception text is assigned first, then Failed and the next line
                // replace it, so the returned message is WebAPIMessageAll.Search_Exception.
                result.message = errSource.Filter(ex);
                result.Failed(WebAPIMessage.Search_Exception);
                result.message = WebAPIMessageAll.Search_Exception;

                return JsonUtils.ObjectToJson(result);
            }
        }

        #endregion
        #region 陈列方案_销售员      ***


        /// <summary>
        /// Follows the same check-then-fetch flow as GetDisplayPlanPtypeData, with the salesperson
        /// query, its own model type and its own log tag.
        /// </summary>
        public string GetDisplayPlanAtypePtypeData(GetDisplayPlanAtypePtypeDataModel data)
        {

            WebResResult result = new WebResResult();
            DBUtility.DispatchBillPubClass BillPubClass = new DBUtility.DispatchBillPubClass(); //初始化公共属性
            DealBillPubClass(BillPubClass, RequestToken, UserID, "", "", "");//【处理公共属性】
            result.SetSuccess("");
            bool webRescode = false;
            try
            {
                LogHelper.LogMsg("--[陈列方案_销售员]查询条件：" + getJson(data));
                webRescode = bWLTManageClass.GetDisplayPlanAtypePtypeData(getEntity(AuthModel.Conn), getDataRow(data), UserID, UserName);
                if (webRescode)
                {
                    //数据库查询数据成功-返回数据
                    System.Data.DataTable Dt = bWLTManageClass.GetDisplayPlanAtypePtypeData(getEntity(AuthModel.Conn), data, UserID);
                    result.data = Dt;
                    result.SetSuccess(WebAPIMessageAll.Success);

                }
                else
                {
                    result.data = bGlobalData.ReturnObj();
                    result.Failed(WebAPIMessage.Search_Exception);

                    result.message = WebAPIMessageAll.Search_Exception;
                    result.code = Http_Success;
                }

                return JsonUtils.ObjectToJson(result);
            }
            catch (Exception ex)
            {
                result.message = errSource.Filter(ex);
                result.Failed(WebAPIMessage.Search_Exception);
                result.message = WebAPIMessageAll.Search_Exception;

                return JsonUtils.ObjectToJson(result);
            }
        }

        #endregion
        #region 获取我的系统陈列方案数据
        public string GetDisplayPlanSysData()
        {
            WebResResult result = new WebResResult();
            result.SetSuccess("");
            try
            {
                string parentOrgCode;
                int? parentid = null;


                // The context is opened for the current user and disposed when the using block
                // exits, including through the return inside it.
                using (DBUtility.DbContext Conn = bPlanClass.GetDbContext(getEntity(AuthModel.Conn), UserID))
                {

                    string getParentOrgCodeSql = WebSqlHelper.GetOrgCode(UserID);

                    // Runs the SQL text from WebSqlHelper.GetOrgCode for the user and reads a
                    // single string result.
                    parentOrgCode = DBUtility.DapperExtensions.ExecuteSingle<string>(Conn, getParentOrgCodeSql, null, null, null, parentid, CommandType.Text);

                    // The second call to the same helper, with 2 as an extra argument, builds
                    // another query that reuses the same open context.
                    getParentOrgCodeSql = WebSqlHelper.GetOrgCode(UserID, 2);

                    var parentOrgCodeSale = DBUtility.DapperExtensions.ExecuteSingle<string>(Conn, getParentOrgCodeSql, null, null, null, parentid, CommandType.Text);

                    result.SetSuccess(WebAPIMessage.Search_Success);
                    // The two codes are joined with "$", so "A01" and "S07" give "A01$S07"; a null
                    // result concatenates as empty, so a null first code gives "$S07".
                    result.data = parentOrgCode + "$" + parentOrgCodeSale; 

                    return JsonUtils.ObjectToJson(result);
                }

            }
            catch (Exception ex)
            {
                // Failed is not called here; the filtered exception text goes into message and the
                // generic search-exception text into data.
                result.message = errSource.Filter(ex);
                result.data = WebAPIMessageAll.Search_Exception;
                return JsonUtils.ObjectToJson(result);
            }
        }
        #endregion

        #region 商品陈列明细 商品类型
        public string GetStypeList()
        {
            WebResResult result = new WebResResult();
            result.SetSuccess("");
            try
            {
                // Returns whatever the business layer yields for the user, unchanged, as data.
                var data = bWLTManageClass.GetStypeList(getEntity(AuthModel.Conn), UserID);
                result.data = data;
                result.SetSuccess(WebAPIMessage.Search_Success);
                return JsonUtils.ObjectToJson(result);
            }
            catch (Exception ex)
            {
                result.message = errSource.Filter(ex);
                result.data = WebAPIMessageAll.Search_Exception;
                return JsonUtils.ObjectToJson(result);
            }
        }

        #endregion

        #region 根据商品类型获取商品数  商品销售明细
        /// <summary>
        /// 获取合计台数 品类数 同型号商品数
        /// </summary>
        /// <returns></returns>
        public string GetCommodityDisplayAgreementList(GetCommodityDisplayAgreementListModel model)
        {
            WebResResult result = new WebResResult();
            result.SetSuccess("");

            // totalnum starts at Global_Int and is passed as out, so the business-layer call
            // writes the real total into it.
            int totalnum = Global_Int;
            Dictionary<string, object> data = getNewDictionary();

            try
            {
                data = bWLTManageClass.GetCommodityDisplayAgreementList(getEntity(AuthModel.Conn), model,
            out totalnum, UserID); 


                result.SetSuccess(WebAPIMessageAll.SearchSuccess);
                // The response is a flat anonymous object, not a WebResResult; countnum is read
                // from the dictionary key "totalnum", while the totalnum field is the out value.
                return JsonUtils.ObjectToJson(new
                {
                    countnum = bGlobalData.traCommittingtType(data, "totalnum"),
                    catenum = bGlobalData.traCommittingtType(data, "catenum"),
                    typenum = bGlobalData.traCommittingtType(data, "typenum"),
                    message = result.message,
                    username = UserName,
                    totalnum = totalnum
                });
            }
            catch (Exception ex)
            {
                result.Failed(WebAPIMessage.Search_Exception);
                result.message = errSource.Filter(ex);
                // The error response keeps the same shape with ReturnObj() placeholders; totalnum
                // holds Global_Int unless the call assigned it before throwing.
                return JsonUtils.ObjectToJson(new
                {
                    countnum = bGlobalData.ReturnObj(),
                    catenum = bGlobalData.ReturnObj(),
                    typenum = bGlobalData.ReturnObj(),
                    message = result.message,
                    username = UserName,
                    totalnum = totalnum
                });


            }
        }
        #endregion
    }
}
