/*
 * Serves web requests that save promotion types, mark the items of a promotion order with a fixed
 * remark, rename the title of a bill's user-defined field, and look up product, stock, customer
 * and employee rows by lists of IDs. Every method answers with a WebResResult serialized to a JSON
 * string. The write methods get a database helper from WebHelper.GetDB using the current request
 * and run parameterized SQL. They report success only when the statement affected at least one
 * row. The four lookups pass the request's ID list to a BaseHandler method and wrap the table it
 * returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using Newtonsoft.Json;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //根据sysID修改促销类型，sysID为空时新增
        public string UpdatePromotionType(string sysID, string fullName, string giftType)
        {
            // The result starts without a success status. Every branch that does not reach a
            // successful write only sets msg.
            WebResResult webResResult = new WebResResult();
            try
            {
                // A non-empty sysID means an existing row is edited, and a null or empty one means
                // a new row is inserted.
                if (!string.IsNullOrEmpty(sysID))
                {
                    var dh = WebHelper.GetDB("*", HttpContext.Request);

                    string[] paraNames_Check = { "fullName", "sysID" };
                    object[] paraValue_Check = { fullName, sysID };
                    // The name check leaves out the row being edited, so saving a promotion type
                    // under its own current name passes, while a name held by any other row is
                    // rejected.
                    if (dh.Query("select fsysid from OMS_SYN.B_PromotionType where ffullname=@fullName and fsysid<>@sysID", paraNames_Check, paraValue_Check).Tables[0].Rows.Count > 0)
                    {
                        webResResult.msg = "[" + fullName + "]已存在";
                    }
                    else
                    {
                        string[] paraNames_Update = { "fullName", "giftType", "sysDate", "sysID" };
                        object[] paraValue_Update = new object[paraNames_Update.Length];
                        paraValue_Update[0] = fullName;
                        paraValue_Update[1] = giftType;
                        paraValue_Update[2] = DateTime.Now.ToString("yyyy-MM-dd");
                        paraValue_Update[3] = sysID;
                        // The date column receives today's date as text, so each edit restamps the
                        // row. An unknown sysID updates zero rows and reports failure rather than
                        // inserting.
                        if (dh.ExecuteSql("update OMS_SYN.B_PromotionType set ffullname=@fullName,fgifttype=@giftType,fdate=@sysDate where fsysid=@sysID", paraNames_Update, paraValue_Update) > 0)
                        {
                            webResResult.msg = WebResMsg.OPERATION_SUCCESS;
                            webResResult.status = WebResStatus.Success;
                        }
                        else
                        {
                            webResResult.msg = WebResMsg.OPERATION_FAILED;
                        }
                    }
                }
                else
                {
                    var dh = WebHelper.GetDB("*", HttpContext.Request);
                    // This reads every ID of the table before the name check, and the highest
                    // numeric ID is used only to derive the new IDs.
                    int count = 0;
                    foreach (DataRow idRow in dh.Query("select fsysid from OMS_SYN.B_PromotionType").Tables[0].Rows)
                    {
                        int idValue;
                        // IDs that do not parse as integers, and values not above zero, are
                        // skipped. On an empty table count stays 0 and the first row gets "001".
                        if (int.TryParse(Convert.ToString(idRow["fsysid"]), out idValue) && idValue > count)
                            count = idValue;
                    }

                    string[] paraNames_Check = { "fullName" };
                    object[] paraValue_Check = { fullName };
                    // Inserts check the name against every row, since there is no own row to
                    // exclude yet.
                    if (dh.Query("select fsysid from OMS_SYN.B_PromotionType where ffullname=@fullName", paraNames_Check, paraValue_Check).Tables[0].Rows.Count > 0)
                    {
                        webResResult.msg = "[" + fullName + "]已存在";
                    }
                    else
                    {
                        string[] paraNames_Insert = { "sysID", "sortID", "fullName", "giftType", "sysDate" };
                        object[] paraValue_Insert = new object[paraNames_Insert.Length];
                        // The new sysID is the highest existing numeric ID plus one, padded to three
                        // digits, and the sort ID is the same number unpadded. With a highest ID of
                        // 12 this gives "013" and "13"; from 999 on the sysID simply grows longer,
                        // e.g. "1000".
                        paraValue_Insert[0] = (count + 1).ToString("000");
                        paraValue_Insert[1] = (count + 1).ToString();
                        paraValue_Insert[2] = fullName;
                        paraValue_Insert[3] = giftType;
                        paraValue_Insert[4] = DateTime.Now.ToString("yyyy-MM-dd");
                        // The ID is computed from a read made before this insert, so it relies on
                        // no other insert landing in between.
                        if (dh.ExecuteSql("insert into OMS_SYN.B_PromotionType(fsysid,fsortid,ffullname,fgifttype,fdate) values(@sysID,@sortID,@fullName,@giftType,@sysDate)", paraNames_Insert, paraValue_Insert) > 0)
                        {
                            webResResult.msg = WebResMsg.ADD_SUCCESS;
                            webResResult.status = WebResStatus.Success;
                        }
                        else
                        {
                            webResResult.msg = WebResMsg.ADD_FAILED;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, including a database error, is reported through msg as its
                // message text, and the method still returns JSON.
                webResResult.msg = ex.Message;
            }
            return JsonConvert.SerializeObject(webResResult);
        }

        //根据sysID作废单据商品明细
        public string StopBillSaleItem(string sysID)
        {
            // Success here means at least one row matched the given order sysID.
            WebResResult webResResult = new WebResResult();
            try
            {  //执行
                // This uses the single-parameter overload with an explicit NVarChar type. Every
                // item row of that order gets the same fixed remark text, and the rows are not
                // deleted. Calling it again rewrites the same text and still reports success.
                if (WebHelper.GetDB("*", HttpContext.Request).ExecuteSql("update OMS_SYN.B_PromotionOrderItem set ga_Remark='该单被审批不通过，作废单据' where FPromotionOrderSysID=@sysID", "sysID", sysID, SqlDbType.NVarChar) > 0)
                {
                    webResResult.msg = WebResMsg.OPERATION_SUCCESS;
                    webResResult.status = WebResStatus.Success;
                }
                else
                {
                    webResResult.msg = WebResMsg.OPERATION_FAILED;
                }
            }
            catch (Exception ex)
            {
                webResResult.msg = ex.Message;
            }
            return JsonConvert.SerializeObject(webResResult);
        }
        //修改单据自定义字段标题
        public string UpdateBillUserField(string titleName,string field,string billType)
        {
            // This method has no try block, so an exception from the update leaves the method
            // instead of becoming a JSON message.
            WebResResult webResResult = new WebResResult();
          
            string[] paraNames_ActiveOrder = { "titleName", "field", "billType" };
            object[] paraValue_ActiveOrder = new object[paraNames_ActiveOrder.Length];
            paraValue_ActiveOrder[0] = titleName;
            paraValue_ActiveOrder[1] = field;
            paraValue_ActiveOrder[2] = billType;
            string createSql = "update OMS_SYN.B_BillUserField set ftitlename=@titleName where ffield=@field and fbilltype=@billType";
            // A row is matched by both the field and the bill type, so the same field name can
            // carry a different title for each bill type. If no such row exists, nothing is
            // created and the result is a failure.
            if (WebHelper.GetDB("*", HttpContext.Request).ExecuteSql(createSql, paraNames_ActiveOrder, paraValue_ActiveOrder) > 0)
            {
                webResResult.msg = WebResMsg.OPERATION_SUCCESS;
                webResResult.status = WebResStatus.Success;
            }
            else
            {
                webResResult.msg = WebResMsg.OPERATION_FAILED;
            }
            return JsonConvert.SerializeObject(webResResult);
        }


        // api:EVTAVIA:WLTManage:GetAllPtypeByPtypeIds
        //查询商品是否被删除
        /// <summary>
        /// 查询商品是否被删除
        /// </summary>
        /// <param name="model">内码</param>
        public string GetAllPtypeByPtypeIds(GetAllPtypeByPtypeIds_Request model)
        {
            try
            {
                // The result depends on BaseHandler.GetAllPtypeByPtypeIds, which receives the
                // request as well as the ID list. A null model causes an exception here, which the
                // catch turns into a Fail result.
                DataTable dt = new BaseHandler(dh).GetAllPtypeByPtypeIds(model.ptypeIds, HttpContext.Request);
                // The row count is sent next to the rows, so the caller can compare it with how
                // many IDs it asked for.
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Success, new DTOutPut(dt, dt.Rows.Count)));
            }
            catch (Exception ex)
            {
                // On failure the message text stands in place of the data, with status Fail.
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Fail, ex.Message));
            }
        }
        // api:EVTAVIA:WLTManage:GetAllStockByKtypeIds
        //查询仓库是否被删除
        /// <summary>
        /// 查询仓库是否被删除
        /// </summary>
        /// <param name="model">内码</param>
        public string GetAllStockByKtypeIds(GetAllStockByKtypeIds_Request model)
        {
            try
            {
                // The stock lookup follows the same steps as the product lookup, using the
                // warehouse ID list ktypeIds.
                DataTable dt = new BaseHandler(dh).GetAllStockByKtypeIds(model.ktypeIds, HttpContext.Request);
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Success, new DTOutPut(dt, dt.Rows.Count)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Fail, ex.Message));
            }
        }

        //查询客户是否被删除
        /// <summary>
        /// 查询客户是否被删除
        /// </summary>
        /// <param name="model">内码</param>
        public string GetAllBtypeByBtypeIds(GetAllBtypeByBtypeIds_Request model)
        {
            try
            {
                // Customer IDs are read from btypeIds and go through the same steps.
                DataTable dt = new BaseHandler(dh).GetAllBtypeByBtypeIds(model.btypeIds, HttpContext.Request);
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Success, new DTOutPut(dt, dt.Rows.Count)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Fail, ex.Message));
            }
        }
        //查询职员是否被删除
        /// <summary>
        /// 查询职员是否被删除
        /// </summary>
        /// <param name="model">内码</param>
        public string GetAllEmployeeByEtypeIds(GetAllEmployeeByEtypeIds_Request model)
        {
            try
            {
                // Employee IDs are read from etypeIds, and the rows come back with their count,
                // just as in the other three lookups.
                DataTable dt = new BaseHandler(dh).GetAllEmployeeByEtypeIds(model.etypeIds, HttpContext.Request);
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Success, new DTOutPut(dt, dt.Rows.Count)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new WebResResult(WebResStatus.Fail, ex.Message));
            }
        }
    }
}
