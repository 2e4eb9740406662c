/*
 * Builds a SQL query from fixed fragments, the current user's organisation scope and one request
 * value, then runs it against the Grasp connection. Twelve code columns in the first result row
 * are swapped for their display names, and the table is returned as JSON. Any exception, including
 * an empty result, is turned into a prompt by ExceptionHandler.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Model;
using DBUtility;
using BLL;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {

        #region 更新杀菌乳品牌客户

        /// <summary>
        /// 更新杀菌乳品牌客户
        /// </summary>
        /// <returns></returns>
        public ActionResult GetBelratorUpdateCustomer()
        {

            string OrgID = "1001";

            try
            {
                GraspBaseData wBase = new GraspBaseData();


                using (var db = new DbContext(PubConstant.ConnectionString, DataBaseName))
                {
                    string OrgIDSql = @"rder By GETDATE()";
                    // The value from this lookup replaces the default above and is spliced into
                    // the filter as the creating-user list.
                    OrgID = db.ExecuteSingle<string>("", OrgIDSql, null, null, null);
                }

                String[] filter;

                filter = new string[9];
                filter[0] = " and f.createuser in";
                filter[1] = OrgID;
                filter[2] = "";
                filter[3] = wBase.GetOrgcodeWhere3(WorkContext, GraspBaseDataEnum.Org);
                filter[4] = " and m.OrgID in";
                filter[5] = wBase.GetOrgcodeWhere2(WorkContext, GraspBaseDataEnum.Org);
                filter[6] = "";
                // Quotes are doubled for SQL, and braces are doubled so the later string.Format
                // keeps them literal. For example, a'{b} becomes a''{{b}}, which Format turns back
                // into a''{b}.
                filter[7] = (Request[""] ?? "").Replace("'", "''").Replace("{", "{{").Replace("}", "}}");
                filter[8] = "";


                // With no format arguments, Format only collapses the doubled braces.
                String getSaleOrderSql = string.Format(string.Concat(filter));

                DataTable dtsaleOrder2 = DbHelperSQL.GetHelper(PubConstant.GraspConnectionString, DataBaseName).Query(getSaleOrderSql).Tables[0];

                string[] fieldNames = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
                string[] typeNames = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };

                string[] displayNames = new string[fieldNames.Length];
                for (int k = 0; k < fieldNames.Length; k++)
                {
                    // Rows[0] throws when the query returns no rows, and the catch below handles
                    // it.
                    string code = Convert.ToString(dtsaleOrder2.Rows[0][fieldNames[k]]);
                    displayNames[k] = string.Format("", GetBaseDataName(DataBaseName, typeNames[k], code));
                }

                // Every code is read before any cell is overwritten, so a column listed twice is
                // still looked up by its original code.
                for (int k = 0; k < fieldNames.Length; k++)
                {
                    dtsaleOrder2.Rows[0][fieldNames[k]] = displayNames[k];
                }

                return PromptView(DataToJson.Serialize(dtsaleOrder2));
            }
            catch (Exception ex)
            {
                return PromptView(ExceptionHandler(ex));
            }

        }
        #endregion
    }
}
