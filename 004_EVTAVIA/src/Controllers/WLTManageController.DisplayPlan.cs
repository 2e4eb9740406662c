/*
 * These controller actions each open a database context or a session-bound SQL helper, run one
 * configured SQL statement, and wrap the outcome in a WebResResult that is returned as a JSON
 * string. HandleDisplayPlan applies either a success or a cancel statement to a reconciliation
 * plan, chosen by the submitted state. GetNewBillCodeWithDisplayPlan builds the next bill code for
 * the day from the latest existing one. The other actions return lookup tables. Each action sets
 * code to Fail first and switches to Success only after its database work finishes, so a caught
 * exception leaves Fail with the exception text in msg.
 */
using System;
using System.Web;
using System.Web.Http;
using Model;
using DBUtility;
using Newtonsoft.Json;
using static Model.Web_Query;
using System.Web.Hosting;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {



        /// <summary>
        /// 处理对账计划
        /// </summary>
        /// <param name="data"></param>
        ///  <returns></returns>
        public string HandleDisplayPlan(HandleDisplayPlanModel data)
        {
            WebResResult result = new WebResResult();
            // The result stays Fail unless Execute reports at least one affected row.
            result.code = (int)EWMSEnums.Fail;
            using (DbContext db = eWMSRepository.GetDB(GetUserInfo(), GetDbTypesql(this)))
            {

                // The anonymous object below supplies the named SQL parameters; operate_time is
                // the server's current time in the ConstCollection.currentDateTime format.
                var order_number = data.order_number;
                var session_status = data.session_status;
                var operate_time = DateTime.Now.ToString(ConstCollection.currentDateTime);
                object jsonObj = new
                {
                    order_number = order_number,
                    session_status = session_status,
                    operate_time = operate_time
                };
                try
                {
                    var sql = "";
                    // RadioOK runs the success statement; any other state value runs the cancel
                    // statement.
                    if (data.state == WLTEnums.RadioOK)
                    {
                        sql = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(OrderSqlServerDB.f_HandleDisplayPlanSuccess_Sql,
                              null, null, null);//处理对账计划成功
                        // An update that matches no rows returns 0 and is reported as a failure
                        // without any exception being raised.
                        if (db.Execute(sql, jsonObj) > 0)
                        {
                            result.code = (int)EWMSEnums.Success;
                            // A session_status of "2" selects the MSG0995/MSG0996 pair; any other
                            // value selects MSG0988/MSG0989.
                            result.data = data.session_status == "2" ? WLTMsg.MSG0995 : WLTMsg.MSG0988;
                            return JsonHelper.SerializeObject(result);
                        }
                        else
                        {
                            result.data = data.session_status == "2" ? WLTMsg.MSG0996 : WLTMsg.MSG0989;
                            return JsonHelper.SerializeObject(result);
                        }
                    }
                    else
                    {
                        sql = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(OrderSqlServerDB.f_CancelSettlementBill_Sql,
                              null, null, null);//处理对账计划不成功
                        if (db.Execute(sql, jsonObj) > 0)
                        {
                            result.code = (int)EWMSEnums.Success;
                            result.data = "操作成功！";
                            return JsonHelper.SerializeObject(result);
                        }
                        else
                        {
                            result.data = "操作失败！";
                            return JsonHelper.SerializeObject(result);
                        }
                    }
                }
                catch (Exception error)
                {
                    result.msg = error.ToString();
                    // This reproduces the failure message of the branch that was running, so the
                    // caller sees the same text whether the update matched nothing or threw.
                    result.data = data.state == WLTEnums.RadioOK ? (data.session_status == "2" ? WLTMsg.MSG0996 : WLTMsg.MSG0989) : "操作失败！";
                    return JsonHelper.SerializeObject(result);
                }

            }
        }


        /// <summary>
        /// 获取提成计划价格类型下拉列表
        /// </summary>
        /// <returns>提成计划价格类型列表</returns>
        public string GetCommPlanPriceTypeList()
        {
            WebResResult result = new WebResResult();
            string sql = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(OrderSqlServerDB.f_GetCommPlanPriceTypeListSQL,
                  null, null, null);
            // When the request's data source equals dingding, the inner query becomes the raw DD
            // variant. Either inner query is then wrapped in the Head and End fragments and passed
            // through Get_SelReplace_IDWSqlWltApp.
            if (GetSession(this).data_source(SessionFatory.http_headers_all, SessionFatory.qtk_source).Equals(JWTConstants.dingding))
            {
                sql = OrderSqlServerDB.f_GetCommPlanPriceTypeListSQLDD;
            }

            // Exceptions from building sql above occur before the try, so they are not turned into
            // a JSON failure response.
            result.code = (int)EWMSEnums.Fail;
            try
            {
                using (DbContext db = eWMSRepository.GetDB(GetUserInfo(), GetDbTypesql(this)))
                {
                    var sql2 = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(OrderSqlServerDB.f_GetCommPlanPriceTypeListSQLHead + sql + OrderSqlServerDB.f_GetCommPlanPriceTypeListSQLEnd,
                          null, null, null);
                    var table = db.FillDataSet(sql2);

                  

                    result.code = (int)EWMSEnums.Success;
                    // The filled data set is assigned to data unchanged and serialized as a whole.
                    result.data = table;
                    return JsonHelper.SerializeObject(result);
                }
            }
            catch (Exception error)
            {
                result.msg = error.ToString();
                result.data = WLTMsg.MSG0999;
                return JsonHelper.SerializeObject(result);
            }
        }

        /// <summary>
        ///  获取新对账单据编号（包括处理对账计划）
        /// </summary>
        /// <returns>返回新的对账单据编号</returns>
        public string GetNewBillCodeWithDisplayPlan()
        {
            WebResResult result = new WebResResult();
            result.code = (int)EWMSEnums.Fail;
            string billcode="";
            try
            {
                using (DbContext db = eWMSRepository.GetDB(GetUserInfo(), GetDbTypesql(this)))
                {
                    string currentTime = DateTime.Now.ToString(ConstCollection.currentDate);

                    // Today's date, formatted with currentDate, is concatenated into the SQL text
                    // between two fragments to look up the latest bill code for that date.
                    string sql_old = OrderSqlServerDB.f_GetOldDisplayPlanBillCodeAtDate_Sql + currentTime + OrderSqlServerDB.f_GetOldDisplayPlanBillCodeAtDate_SqlEnd;
                    var sql_old2 = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(sql_old,
                          null, null, null);
                    string oldbillcode = db.ExecuteSingle<string>("", sql_old2, null);

                    // For an existing code, Substring(2) drops the leading two characters ("DZ"),
                    // leaving the date part followed by the sequence.
                    string billremake = oldbillcode == "" ? DateTime.Now.ToString(ConstCollection.currentDate2) : oldbillcode.Substring(2);

                    string num = string.Empty;//流程号
                    // An empty result means no bill exists today, so the sequence starts at 001.
                    if (oldbillcode != "")
                    {
                        // Substring(8) takes everything after the first eight characters, so the
                        // sequence is read correctly only when the currentDate2 date part is eight
                        // characters. Example: "DZ" plus an eight-character date plus "007" leaves
                        // "007", which parses to 7 and is incremented to 8.
                        int AddBillNum = Convert.ToInt32(billremake.Substring(8));
                        AddBillNum += 1;//最后一位起始码

                        // The date part is taken again from DateTime.Now rather than from the old
                        // code. ToString("000") pads 8 to "008"; values above 999 produce four
                        // digits.
                        num = DateTime.Now.ToString(ConstCollection.currentDate2)
                                                 + AddBillNum.ToString("000");
                    }
                    else
                    {
                        num = DateTime.Now.ToString(ConstCollection.currentDate2)
                                                   + "001";
                    }
                    // The code is only computed and returned here; nothing is written to the
                    // database.
                    billcode = "DZ" + num;

                    result.code = (int)EWMSEnums.Success;
                    result.data = billcode;
                    return JsonHelper.SerializeObject(result);
                }
            }
            catch (Exception error)
            {
                result.msg = error.ToString();
                // On failure data is an empty string rather than a message.
                result.data = "";
                return JsonHelper.SerializeObject(result);
            }
        }



        /// <summary>
        /// 获取资金单据付款类型　
        /// </summary>
        /// <returns>付款类型</returns>
        public string GetMoneyBillAtypeList()
        {
            WebResResult result = new WebResResult();
            result.code = (int)EWMSEnums.Fail;
            try
            {
                // The SQL and the database access are delegated to a WLTSql instance created from
                // the current session; no DbContext is opened in this method.
                var data = WLTSql.GetInstance(GetSession(this));
                var table = data.Sql_GetMoneyBillAtypeList(GetDbTypesql(this));
                  

                result.code = (int)EWMSEnums.Success;
                result.data = table;
                return JsonHelper.SerializeObject(result);
            }
            catch (Exception error)
            {
                result.msg = error.ToString();
                result.data = WLTMsg.HQJSB;
                return JsonHelper.SerializeObject(result);

            }
        }

        /// <summary>
        /// 获取现金账户　
        /// </summary>
        /// <returns>获取现金账户</returns>
        public string GetCashAtypeList()
        {
            WebResResult result = new WebResResult();
            result.code = (int)EWMSEnums.Fail;
            try
            {
                // This follows the same delegation pattern as GetMoneyBillAtypeList, using the
                // cash-account query.
                var data = WLTSql.GetInstance(GetSession(this));
                var  table = data.Sql_GetCashAtypeList(GetDbTypesql(this));
                  

                result.code = (int)EWMSEnums.Success;
                result.data = table;
                return JsonHelper.SerializeObject(result);
            }
            catch (Exception error)
            {
                result.msg = error.ToString();
                result.data = WLTMsg.HQJSB;
                return JsonHelper.SerializeObject(result);

            }
        }

        /// <summary>
        /// 获取图片类型列表
        /// </summary>
        /// <returns>JSON</returns>
        public string GetImageTypeList()
        {
            WebResResult result = new WebResResult();
            result.code = (int)EWMSEnums.Fail;
            try
            {
                using (DbContext db = eWMSRepository.GetDB(GetUserInfo(), GetDbTypesql(this)))
                {
                    string sql = WltAppMyConfig.Get_SelReplace_IDWSqlWltApp(OrderSqlServerDB.f_GetImageTypeListSQL,
                          null, null, null);
                    // The whole data set returned by the configured image-type query is placed in
                    // data without further shaping.
                    var table = db.FillDataSet(sql);

                   

                    result.code = (int)EWMSEnums.Success;
                    result.data = table;
                    return JsonHelper.SerializeObject(result);
                }
            }
            catch (Exception error)
            {
                result.msg = error.ToString();
                result.data = WLTMsg.HQJSB;
                return JsonHelper.SerializeObject(result);
            }
        }


    }



  
}
