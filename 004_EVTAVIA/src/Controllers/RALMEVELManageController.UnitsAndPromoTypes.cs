/*
 * Three AJAX actions pass the controller's companyid and userid, plus request parameters, to
 * bill_mentBLL and return plain text. GetUnitName turns unit rows into a brace-delimited list of
 * Name/Number pairs. SetPromoptype reports an update's outcome as "1" or an empty body.
 * GetNotStock returns one page of history rows with the total count, serialized as JSON.
 */
using BLL;
using DBUtility;
using Model;
using System.Data;
using System.Web;
using System.Web.Mvc;
namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// 获取商家的信息
        /// </summary>
        /// <returns></returns>
        public ActionResult GetUnitName(string typeid)
        {

            DataTable Models = bill_mentBLL.GetUnit(companyid, typeid, userid);
            string returnvalue = "";
            if (Models != null && Models.Rows.Count > 0)
            {
                returnvalue += "{BackData:[";
                foreach (DataRow item in Models.Rows)
                {
                    // Doubled braces in the format string produce literal braces, and every entry
                    // ends with a comma, the last one too. Two rows give
                    // {BackData:[{Text:"A",P1:"1"},{Text:"B",P1:"2"},]}.
                    returnvalue += string.Format("{{Text:\"{0}\",P1:\"{1}\"}},", item["Name"], item["Number"]);
                }
                returnvalue += "]}";
                return Content(returnvalue);
            }
            else
            {
                // A null table or a table with zero rows yields an empty body, not an empty
                // BackData list.
                return Content("");
            }

        }
        /// <summary>
        /// 录入商家与录入促销类型
        /// </summary>
        /// <returns></returns>
        public ActionResult SetPromoptype(string typeid, string fieldValue, string fieldName, string type, string fieldValue2, string fieldName2, string billnumberid, string billType)
        {
            if (bill_mentBLL.SetUpdate(companyid, typeid, fieldValue, fieldName, fieldValue2, fieldName2, billnumberid, userid, billType, userguid))
                return Content("1");
            else
                return Content("");
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="btypeid">当前单位ID</param>
        /// <param name="pagesize">一页显示的行数</param>
        /// <param name="page">当前页数</param>
        /// <param name="billType">单据标识</param>
        public ActionResult GetNotStock(string btypeid, string billNid, int pagesize, int page, string billType)
        {
            // With no bill number supplied, one is derived from the current request.
            if (string.IsNullOrEmpty(billNid)) billNid = BLL.Tools.BillNumber(Request);
            int recordCount = 0;
            // recordCount comes back through the out parameter and is the total the paging is
            // based on, not just this page's row count.
            DataTable ds = bill_mentBLL.GetHistoryList(companyid, btypeid, billNid, pagesize, page, out recordCount, userid, billType, userguid);
            AjaxTableResult<object> result = new AjaxTableResult<object>();
            result.SetData(ds);
            result.SetRecordCount(recordCount);
            // 1 != 1 is always false, so SetVisible always receives false.
            result.SetVisible(1 != 1);
            return Content(JsonHelper.JsonSerializer(result));
        }
    }
}
