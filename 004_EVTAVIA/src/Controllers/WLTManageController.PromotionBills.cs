/*
 * Controller actions for promotion bills: generating new bill codes, forwarding bills from branch
 * to master control, clearing them, paged listing, and changing the wholesale price. Every action
 * that touches promotion data calls the WLTPromoBLL singleton and passes the current device id.
 * Most of them also pass the promotion server resolved from BusinessId, and some pass EmployeeId.
 * The two code generators share one scheme: read the latest code stored for the device, then
 * either bump its daily counter or start a new one for today.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using BLL;
using Model;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 促销监控端
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        public ActionResult SelectPeriodPromotion()
        {
            return View();
        }

        //获取单号
        public ActionResult GetNewCode(string promotype)
        {
            if (string.IsNullOrEmpty(promotype))
            {
                return Json(Resource.GetString(Resource.MSG_SYS_PARAM_ERROR));
            }
            else
            {
                string RetDate = string.Empty;
                // The first cell of the first row holds the device's latest code for this
                // promotion type, or an empty string if there is none yet.
                DataTable dt = WLTPromoBLL.Instance.GetPromoDateAndCodeNew(WLTPromoBLL.Instance.GetPromoServer(BusinessId), promotype, GetDeviceId);
                string curdate, d2;
                if (dt.Rows[0][0].ToString() != "")
                {
                    //当前单号
                    curdate = dt.Rows[0][0].ToString().Substring(0);
                }
                else
                {
                    //本服务器当前日期
                    curdate = DateTime.Now.ToString(Resource.GetString(Resource.SHORT_DATE));
                }
                d2 = curdate;
                string RetInfo = string.Empty;
                // The code is taken apart by position: two type characters, eight date characters,
                // then a counter from index 10 on. If the prefix does not match, RetInfo stays
                // empty and only CODE_PREFIX is returned.
                if (d2.StartsWith(Resource.GetString(Resource.PROMO_CODE_TYPE)))
                {
                    string codeDate = d2.Substring(2, 8);
                    //当前促销次数
                    int PromoNumber = Convert.ToInt32(d2.Substring(10));
                    // If the stored code is from today, the counter goes up by one. For example, a
                    // counter part "0041" parses to 41 and is written back as 42 using the
                    // CODE_NUMBER format. A code from an earlier day starts over at
                    // FIRST_CODE_NUMBER with today's date.
                    if (codeDate == DateTime.Now.ToString(Resource.GetString(Resource.CODE_DATE)))
                    {
                        PromoNumber = PromoNumber + 1;
                        RetInfo = codeDate + PromoNumber.ToString(Resource.GetString(Resource.CODE_NUMBER));
                    }
                    else
                    {
                        RetInfo = DateTime.Now.ToString(Resource.GetString(Resource.CODE_DATE)) + Resource.GetString(Resource.FIRST_CODE_NUMBER);
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    RetDate = Resource.GetString(Resource.CODE_PREFIX) + RetInfo;
                }
                // This builds an extra number from a fresh GUID: the product of (byte + 1) over
                // all its bytes, minus the current tick count. The product can go beyond the range
                // of long and wrap around unless overflow checking is on.
                long result = 1;
                foreach (byte b in Guid.NewGuid().ToByteArray())
                {
                    result *= b + 1;
                }

                // The reply is one pipe-separated string: bill code, extra number, and server
                // time.
                return Json(string.Concat(new string[] { RetDate, "|", string.Format(Resource.GetString(Resource.UNIQUE_CODE_FORMAT), result - DateTime.Now.Ticks), "|", DateTime.Now.ToString() }));
            }
        }

        //获取单号
        public string GetNewBillCode()
        {
            string RetDate = string.Empty;
            DataTable dt = WLTPromoBLL.Instance.GetPromoDateAndCodeNew(WLTPromoBLL.Instance.GetPromoServer(BusinessId), Resource.GetString(Resource.PROMO_CODE_TYPE), GetDeviceId);
            string curdate, d2;
            if (dt.Rows[0][0].ToString() != "")
            {
                //当前单号
                curdate = dt.Rows[0][0].ToString().Substring(0);
            }
            else
            {
                //本服务器当前日期
                curdate = DateTime.Now.ToString(Resource.GetString(Resource.SHORT_DATE));
            }
            d2 = curdate;
            string RetInfo = string.Empty;
            if (d2.StartsWith(Resource.GetString(Resource.PROMO_CODE_TYPE)))
            {
                string codeDate = d2.Substring(2, 8);
                //当前促销次数
                int PromoNumber = Convert.ToInt32(d2.Substring(10));
                if (codeDate == DateTime.Now.ToString(Resource.GetString(Resource.CODE_DATE)))
                {
                    PromoNumber = PromoNumber + 1;
                    RetInfo = codeDate + PromoNumber.ToString(Resource.GetString(Resource.CODE_NUMBER));
                }
                else
                {
                    RetInfo = DateTime.Now.ToString(Resource.GetString(Resource.CODE_DATE)) + Resource.GetString(Resource.FIRST_CODE_NUMBER);
                }
            }
            if (dt.Rows.Count > 0)
            {
                RetDate = Resource.GetString(Resource.CODE_PREFIX) + RetInfo;
            }
            return RetDate;
        }

        /// <summary>
        /// 从分支到总控
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <returns></returns>
        public ActionResult InsertIntoPromo(string billNumberID, string billType)
        {
            // Both the bill id and the bill type are required. The BLL's true/false result becomes
            // the success or parameter-error message.
            if (!string.IsNullOrEmpty(billNumberID) && !string.IsNullOrEmpty(billType))
            {
                if (WLTPromoBLL.Instance.InsertIntoPromo(WLTPromoBLL.Instance.GetPromoServer(BusinessId), billNumberID, GetDeviceId, billType, EmployeeId))
                {
                    return Json(Resource.GetString(Resource.MSG_SYS_OPERATEOK));
                }
                else
                {
                    return Json(Resource.GetString(Resource.MSG_SYS_PARAM_ERROR));
                }
            }
            else
                return Json(Resource.GetString(Resource.MSG_SYS_PARAM_ERROR));
        }

        /// <summary>
        /// Only Id is checked, so billType may reach the BLL as null. The BLL result is not used,
        /// and the action returns nothing to the client.
        /// </summary>
        public void ClearPromo(string Id, string billType)
        {
            if (!string.IsNullOrEmpty(Id))
            {
                bool ret = WLTPromoBLL.Instance.ClearPromo(WLTPromoBLL.Instance.GetPromoServer(BusinessId), GetDeviceId, Id, billType, EmployeeId);
            }
        }

        /// <summary>
        /// 修改促销数据
        /// </summary>
        /// <param name="billNumber"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public ActionResult ClearPromoData(string billNumber, string billType)
        {
            // Unlike the other actions, this passes no promotion server. The reply is the success
            // message even when the parameters are missing and nothing is cleared.
            if (!string.IsNullOrEmpty(billNumber) && !string.IsNullOrEmpty(billType))
            {
                WLTPromoBLL.Instance.ClearPromoData(GetDeviceId, billNumber, billType);
            }

            return Json(Resource.GetString(Resource.MSG_SYS_OPERATEOK));
        }

        /// <summary>
        /// 根据时段获取促销数据
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        public ActionResult GetPeriodPromotion(string btypeid, string billNid, int pagesize, int page, string BillType)
        {
            // Empty filters fall back to the "all" values, so the query is never run with a blank
            // bill id or type.
            if (string.IsNullOrEmpty(billNid))
                billNid = Resource.GetString(Resource.IN_AND_OUT_TYPE_ALL);
            if (string.IsNullOrEmpty(BillType))
                BillType = Resource.GetString(Resource.ALL);
            int count = 0;

            DataTable dt = WLTPromoBLL.Instance.GetPeriodPromotion(WLTPromoBLL.Instance.GetPromoServer(BusinessId), btypeid, billNid, pagesize, page, out count, GetDeviceId, BillType, EmployeeId);

            AjaxTableResult<object> res = new AjaxTableResult<object>();
            res.AddRows(dt);
            res.AddTotal(count);
            // Success is reported only when the total row count is above zero, so an empty result
            // comes back marked as failed.
            res.SetSuccess(count > 0);

            return Json(res.ToJson());
        }

        /// <summary>
        /// 修改批发价
        /// </summary>
        /// <param name="price"></param>
        /// <param name="billnumberid"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public ActionResult SetPrices(string price, string billnumberid, string billType)
        {
            // Arguments go to the BLL without any checks here, and its boolean result picks which
            // message is returned.
            if (WLTPromoBLL.Instance.SetPrices(WLTPromoBLL.Instance.GetPromoServer(BusinessId), price, billnumberid, GetDeviceId, billType, EmployeeId))
                return Json(Resource.GetString(Resource.MSG_SYS_OPERATEOK));
            else
                return Json(Resource.GetString(Resource.MSG_SYS_PARAM_ERROR));
        }
    }
}
