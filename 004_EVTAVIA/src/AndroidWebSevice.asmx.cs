/*
 * Exposes ASMX web methods that each take a JSON string, turn it into a request model with
 * Newtonsoft.Json, pass it to business-layer or report classes, and return the result serialized
 * as JSON. The bill upload first checks whether the bill is already complete in the header and
 * line tables, then fills default employee numbers from app settings and records the header and
 * each line. It calls the domain's phone interface only when both of those steps return nonzero.
 * The report methods check the request's Digest with CheckMd5 before they query through
 * ReportCommonClass.GetReportConnection(), and most of them answer a failed check or an exception
 * with an empty string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Configuration;
using System.ComponentModel;
using static Model.JsonClass;
using DBUtility.PhoneInterface;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        #region 上传打印单信息
        /// <summary>
        /// 打印接口废弃
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "打印接口废弃")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpLoadPrintBelratorBillServer(string BelratorValue)
        {
            // Rlist holds one ReturnValue whose Message reports the outcome, and every exit path
            // serializes this list.
            List<ReturnValue> Rlist = new List<ReturnValue>();
            // MsgText starts as the error message, so any early return reports failure unless the
            // success branch later replaces it with "成功".
            string MsgText = ErrMessage.ESSPrintService_Exception;
            try
            {
                BillNumberBinder PWSGT = new BillNumberBinder();
                // resOut holds the header result and reslut the last line-check result; both start
                // at 0, so a step that throws or never runs leaves the final status test treating
                // the bill as failed.
                int reslut = 0, resOut = 0;
                PWSGT.BillNumberID = "";
                // A malformed BelratorValue throws here, and the outer catch returns the error
                // message.
                RootObject Cuscoll = (RootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(RootObject)); //将Json串反序列表为类集合
                #region 判断单子上传信息

                // docid is docno followed by sysflag, so docno "A100" with sysflag "X" gives
                // "A100X"; this id keys every lookup below and the final upload.
                Cuscoll.BillIndex.docid = Cuscoll.BillIndex.docno + Cuscoll.sysflag;

                #region 改变错误
                try
                {
                    var Blist = new BLL.Interface.Belrator_BillIndex();
                    var Blistidlist = new BLL.Interface.Belrator_BillIndex_List();
                    PWSGT.BillNumberID = "";
                    PWSGT.BillNumberID = Cuscoll.BillIndex.docid;
                    // When the bill number is found in the header table and
                    // IsBillTypenumberComplete also returns true, the request ends with the error
                    // message and nothing is written.
                    if (Blist.IsBillnumber(Cuscoll.sysflag, PWSGT.BillNumberID)) //校验
                    {
                        if (Blist.IsBillTypenumberComplete(Cuscoll.sysflag, PWSGT.BillNumberID))
                        {
                            var objAR = new ReturnValue()
                                {
                                    Message = MsgText
                                };
                            Rlist.Add(objAR);
                            return JsonClass.ObjectToJson(Rlist);
                        }
                    }
                    // The same two-step check runs against the line table, so a match in either
                    // table stops the request before any processing.
                    if (Blistidlist.IsBillTypenumber(Cuscoll.sysflag, PWSGT.BillNumberID))
                    {
                        if (Blistidlist.IsBillTypenumberComplete(Cuscoll.sysflag, PWSGT.BillNumberID))
                        {
                            var objAR = new ReturnValue()
                                {
                                    Message = MsgText
                                };
                            Rlist.Add(objAR);
                            return JsonClass.ObjectToJson(Rlist);
                        }
                    }

                    //员工编号为空时使用默认值
                    Cuscoll.BillIndex.createuser = Cuscoll.BillIndex.createuser == "" ? ConfigurationManager.AppSettings["EmpNumberDefault"] : Cuscoll.BillIndex.createuser;
                    // The default from EmpNumberDefault replaces only an exact empty string, and
                    // the same rule applies to createuser on the line above.
                    Cuscoll.BillIndex.oprator = Cuscoll.BillIndex.oprator == "" ? ConfigurationManager.AppSettings["EmpNumberDefault"] : Cuscoll.BillIndex.oprator;
                    // resOut keeps the header result from GetBillIsCompletedByIwoa; zero counts as
                    // failure in the final status test.
                    resOut = Blist.GetBillIsCompletedByIwoa(Cuscoll.sysflag, Cuscoll.BillIndex, Cuscoll.DomainCode);
                }
                catch (Exception e)
                {
                    // An exception in the checks or in header processing returns the error
                    // message, so no line items are processed.
                    var objAR = new ReturnValue()
                        {
                            Message = MsgText
                        };
                    Rlist.Add(objAR);
                    return JsonClass.ObjectToJson(Rlist);
                }

                #endregion

                #region ERP

                try
                {
                    var Blistidlist = new BLL.Interface.Belrator_BillIndex_List();
                    // ApplyBillRules runs on each line through the shared PWSGT binder, whose
                    // BillNumberID already holds the docid.
                    Cuscoll.DataValue.ForEach(new Action<BillList>(PWSGT.ApplyBillRules));
                    // Serializing and then deserializing converts each BillList into
                    // Model.Belrator_BillIndex_List by matching JSON property names, instead of
                    // mapping fields by hand.
                    var BillIndexList = JsonConvert.DeserializeObject<List<Model.Belrator_BillIndex_List>>(JsonConvert.SerializeObject(Cuscoll.DataValue));
                    foreach (var BillIndex in BillIndexList)
                    {
                        // Each line is checked in order, and reslut keeps only the most recent
                        // result.
                        reslut = Blistidlist.IsBillnumberinBill(Cuscoll.DomainCode, Cuscoll.sysflag, BillIndex);
                        // The loop stops at the first line that returns 0, which leaves reslut at
                        // 0 and marks the bill failed; an empty DataValue also leaves reslut at 0.
                        if (reslut == 0) break;
                    }
                }
                catch (Exception e)
                {
                    // A failure while processing lines returns the error message even if the
                    // header step already succeeded.
                    MsgText = ErrMessage.ESSPrintService_Exception;
                    var objA = new ReturnValue()
                    {
                        Message = MsgText
                    };
                    Rlist.Add(objA);
                    return JsonClass.ObjectToJson(Rlist);
                }

                //更改单据状态
                if (resOut != 0 && reslut != 0)
                {
                    //成功
                    BasePhoneInterface phoneInterface = BasePhoneInterface.CreateInstance(Cuscoll.DomainCode);
                    // This is reached only when the header and every line returned nonzero; the
                    // instance created for DomainCode uploads the bill using sysflag, docid and
                    // docno.
                    phoneInterface.UpLoadBill(Cuscoll.sysflag, Cuscoll.BillIndex.docid, Cuscoll.BillIndex.docno);
                    MsgText = "成功";
                }
                else
                {
                    //失败
                    MsgText = ErrMessage.ESSPrintService_Exception;
                }
                #endregion

                #endregion

                // Both the success and the failure result are wrapped in the same single-item
                // list.
                var obj = new ReturnValue()
                    {
                        Message = MsgText
                    };
                Rlist.Add(obj);
            }
            catch (Exception e)
            {
                // MsgText is still the error message here unless the upload call had already
                // returned, because "成功" is assigned only after it.
                var objAR = new ReturnValue()
                    {
                        Message = MsgText
                    };
                Rlist.Add(objAR);
                return JsonClass.ObjectToJson(Rlist);
            }
            return JsonClass.ObjectToJson(Rlist);

        }

        #endregion

        #region 下载客户单


        /// <summary>
        /// 下载客户单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "下载客户单")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpLoadBtyBcard(string BelratorValue)
        {
            List<ReturnValue> Rlist = new List<ReturnValue>();
            try
            {

                // The business layer's result is serialized as it is, so the success response has
                // whatever shape UpLoadBtyBcard returns rather than the ReturnValue list.
                UpLoadBtyBcardRootObject btyobj = (UpLoadBtyBcardRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(UpLoadBtyBcardRootObject));
                BLL.Interface.Belrator_BillIndex billidex = new BLL.Interface.Belrator_BillIndex();
                return JsonClass.ObjectToJson(billidex.UpLoadBtyBcard(btyobj));
            }
            catch (Exception e)
            {
                // On an exception the caller gets the ReturnValue list shape instead, carrying the
                // error message.
                var objAR = new ReturnValue()
                    {
                        Message = ErrMessage.ESSPrintService_Exception
                    };
                Rlist.Add(objAR);
                return JsonClass.ObjectToJson(Rlist);

            }
        }

        #endregion

        #region 报表数据

        /// <summary>
        /// 余额数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "余额数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockARTotalReport(string BelratorValue)
        {
            try
            {

                GetStockARTotalReport btyobj = (GetStockARTotalReport)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockARTotalReport));
                // The Digest is checked against sysflag; a failed check returns an empty string,
                // the same as an exception, so the caller cannot tell the two apart.
                if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                {
                    return "";
                }
                // The query result is serialized directly as the response body.
                return JsonClass.ObjectToJson(WLReportClass.GetStockARTotalReports(ReportCommonClass.GetReportConnection(), btyobj));
            }
            catch (Exception)
            {

                return "";
            }
        }

        /// <summary>
        /// 销售数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "销售数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSaleTotalReport(string BelratorValue)
        {
            try
            {

                // The sales report uses the same GetStockARTotalReport request model and the same
                // sysflag digest check as the balance report.
                GetStockARTotalReport btyobj = (GetStockARTotalReport)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockARTotalReport));

                if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                {
                    return "";
                }
                return JsonClass.ObjectToJson(WLReportClass.GetSaleTotalReports(ReportCommonClass.GetReportConnection(), btyobj));
            }
            catch (Exception)
            {

                return "";
            }
        }

        /// <summary>
        /// 库存状况报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "库存状况报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockReport(string BelratorValue)
        {
            try
            {
                GetStockReportRootObject btyobj = (GetStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockReportRootObject));
                // The Digest passes if CheckMd5 accepts it against the fixed string
                // "wlreportstkqxsel"; otherwise it is checked again against sysflag, and only a
                // failure of both returns an empty string.
                if (CheckMd5(btyobj.Digest, "wlreportstkqxsel") == false)
                {
                    if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                    {
                        return "";
                    }

                }

                return JsonClass.ObjectToJson(WLReportClass.GetStockReportRootObjectReport(ReportCommonClass.GetReportConnection(), btyobj));

            }
            catch (Exception e)
            {
                // Unlike the other report methods, this one logs the exception and returns its
                // message text as the response.
                CDAL.LogHelper.Error(e.Message);
                return e.Message;
            }

        }

        /// <summary>
        /// 库存状况线性报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "库存状况线性报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockLinearReport(string BelratorValue)
        {
            try
            {
                GetStockReportRootObject btyobj = (GetStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockReportRootObject));

                // Only the sysflag check applies here, without the fixed-string alternative used
                // by the stock status report.
                if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                {
                    return "";
                }
                int Expirn = TimeHelper.UnixTimeStamp;
                // An empty WarehouseCode makes the method set innerflag from TimeHelper.GetUnix()
                // before the query, and a non-empty code leaves innerflag as the client sent it.
                if (btyobj.WarehouseCode == "")
                {
                    btyobj.innerflag = TimeHelper.GetUnix();
                }
                else
                {
                    Expirn = TimeHelper.UnixTimeRelease;
                }


                // This method calls GetStockReports, not the GetStockReportRootObjectReport call
                // used by the stock status report, although both receive the same request model.
                return JsonClass.ObjectToJson(WLReportClass.GetStockReports(ReportCommonClass.GetReportConnection(), btyobj));

            }
            catch (Exception)
            {
                return "";

            }

        }

        /// <summary>
        /// 库存状况明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockDetailReport(string BelratorValue)
        {
            try
            {

                GetStockDetailReportRootObject btyobj = (GetStockDetailReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockDetailReportRootObject));
                // The detail report accepts the same two digest options as the stock status
                // report: the fixed string first, then sysflag.
                if (CheckMd5(btyobj.Digest, "wlreportstkqxsel") == false)
                {
                    if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                    {
                        return "";
                    }

                }
                // An exception in the query returns an empty string, not the logged message that
                // the stock status report returns.
                return JsonClass.ObjectToJson(WLReportClass.GetStockDetailReportRootObjectReports(ReportCommonClass.GetReportConnection(), btyobj));


            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 货位库存报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "货位库存报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockCargoReport(string BelratorValue)
        {
            try
            {

                GetStockAreaReportRootObject btyobj = (GetStockAreaReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockAreaReportRootObject));
                // The cargo-location report uses GetStockAreaReportRootObject and accepts only the
                // sysflag digest.
                if (CheckMd5(btyobj.Digest, btyobj.sysflag) == false)
                {
                    return "";

                }

                return JsonClass.ObjectToJson(WLReportClass.GetStockCargoReports(ReportCommonClass.GetReportConnection(), btyobj));


            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion



    }


}
