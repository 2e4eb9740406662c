/*
 * Serves two report queries for the dispatch controller, each passing the current user, the
 * request model and Token to HWDetailInterface and returning the result as a JSON string with a
 * success or failure code. The detail report returns a data table, a total page count, a second
 * table and ten summary values read from the first row of a totals table. The search lookup
 * returns a single table. Neither method lets an exception escape; both report failure inside the
 * JSON instead.
 */
using System;
using System.Data;
using System.Web.Http;
using Model;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 司机调配管理
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
 

          /// <summary>
          /// Always returns JSON; on failure the code is AppConst.Failed with the exception
          /// message, and any tables and totals filled before the exception are still sent.
          /// </summary>
          public string GetUserDispatchAccountDetailReportdata(GetUserDispatchAccountReportModel model)
        {

            DataTable qm = new DataTable();
            DataTable qm2 = new DataTable();
            int intCountTotalPageCount = AppConst.IntOne;
            String ksye = "";
            String jgxh = "";
            String czye = "";
            String shuihao = "";
            String shuizhi = "";
            String heji = "";
            String tongji = "";
            String chengche = "";
            String xuhao = "";
            String qita = "";
            DataTable dttotal = new DataTable();
            try
            {
                qm = HWDetailInterface.GetCarMessage(UserData(), model, Token, out intCountTotalPageCount, out qm2, out dttotal);
                // Only the first totals row is read; with no rows, all ten summary values go back
                // as empty strings.
                if (dttotal.Rows.Count > AppConst.IntZero)
                {
                    ksye = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["st_num"]);
                    jgxh = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["award_num"]);
                    czye = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["dh_num"]);
                    shuihao = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["xs"]);
                    shuizhi = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["xszh"]);
                    heji = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["jd"]);
                    tongji = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["award_num2"]);
                    chengche = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["jdzz"]);
                    xuhao = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["xssl"]);
                    qita = Common.CheckDouble(dttotal.Rows[AppConst.IntZero]["qita"]);
                }
                // The summary values are positional, so the order they are passed here decides
                // which slot of the response each one fills.
                return JsonHelper.JsonClassFormat(
                    JsonHelper.BackJsonForFormat(qm, AppConst.Success, "", intCountTotalPageCount, ksye,
                        jgxh, czye, shuihao, tongji, chengche, shuizhi, heji, xuhao, qita, qm2));
            }
            catch (Exception ex)
            {
                return JsonHelper.JsonClassFormat(JsonHelper.BackJsonForFormat(qm, AppConst.Failed, ex.Message, intCountTotalPageCount, ksye,jgxh, czye, shuihao, tongji, chengche, shuizhi, heji, xuhao, qita,qm2));
            }
        }

        
	public string GetCollectionAtypeData(GetUserDispatchAccountReportModel model)
        {
            WebResResult baseResult = new WebResResult();
            DataTable qm2 = new DataTable();
            try
            {
                qm2 = HWDetailInterface.GetCarMessagesearch(UserData(), model, Token);
                baseResult.code = AppConst.Success;
                baseResult.rows = qm2;
                return JsonHelper.JsonClassFormat(baseResult);
            }
            catch (Exception)
            {
                // Unlike the detail report, failure here sends only the code, without the
                // exception text and without setting rows.
                baseResult.code = AppConst.Failed;
                return JsonHelper.JsonClassFormat(baseResult);
            }
        }
    }
}
