/*
 * Deletes promo entries for a bill, or in grid mode only checks whether the selected business
 * types still have promos. The bill number and bill type fall back to request values from
 * `this.user`. When "gridid" is present, the action only queries the promo table and deletes
 * nothing; otherwise deletion goes to PromoBLL.
 */
using Microsoft.VisualBasic.FileIO;
using Quartz;
using System;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using DBUtility;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using BLL;
using Model;
using System.Web.Services.Description;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //删除促销表根据类型和单据编号
        public ActionResult DelPromoBtypeByID(string btypeid, string billnumberid, string billType)
        {
            // An empty bill number is taken from the "bclient" value, and an empty bill type from
            // "prdstoreaddress".
            if (string.IsNullOrEmpty(billnumberid))
                billnumberid = this.user.GetString("bclient");
            if (string.IsNullOrEmpty(billType))
                billType = this.user.GetString("prdstoreaddress");

            if (!string.IsNullOrEmpty(this.user.GetString("gridid")))
            {
                dynamic rows = new JavaScriptSerializer().DeserializeObject(this.user.GetString("griddata"));
                // The btypeid argument is discarded here and rebuilt from the grid rows.
                btypeid = "";
                for (int i = 0; i < rows.Length; i++)
                {
                    // The last row gets no trailing comma, so rows with btypeid A and B give
                    // 'A','B' for the IN clause.
                    if (i == rows.Length - 1)
                        btypeid = btypeid + ("'" + SqlEscape(rows[i]["btypeid"].ToString()) + "'");
                    else
                        btypeid = btypeid + ("'" + SqlEscape(rows[i]["btypeid"].ToString()) + "'" + ",");
                }
                // The query runs on the connection string stored as "outsideMySQLConnection" in
                // the current user info.
                DBUtility.DbHelperSQL dbhelpsqlp = new DbHelperSQL(this.GetCurUserInfo().GetString("outsideMySQLConnection"));
                //先判断单据在不在数据中
                string sqlp = "select * from promo where btypeid in ({0}) and billnumber='{1}' and billtype='{2}' and client='{3}'";
                object[] objp = new object[]
                {
                           btypeid,
                           SqlEscape(billnumberid),
                           SqlEscape(billType),
                           SqlEscape(this.user.GetString("client"))
                           };
                // Any matching row means the bill is used by a running promo, so the operation is
                // refused.
                if (dbhelpsqlp.Query(string.Format(sqlp, objp)).Tables[0].Rows.Count > 0)
                {
                    return Success("本单存在执行中的促销,无法操作单据");
                }
                return Success("有效");
            }
            // Both outcomes return through Success, so callers tell them apart only by the message
            // text.
            return new PromoBLL(this.user).DelPromoBtypeByID(btypeid, billnumberid, this.GetCurUserInfo(), billType, this.user.GetString("client"))
                ? Success("删除成功")
                : Success("删除失败");
        }
    }
}
