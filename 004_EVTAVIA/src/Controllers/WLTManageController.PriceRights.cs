/*
 * Handles quote-rights settings: a quick group assignment, the settings page, a query listing a
 * login's price rights, and a batch insert or update of those rights. The list and update actions
 * return a WebResResult serialized by Debug(), with code 0 at the start, 1 on success and 2 on
 * failure. The other two actions return plain text or a view. Both SQL actions pass the login ID
 * through EscapeSqlValue before formatting it into a SQL template, and they open the connection
 * with the controller's LoginType.
 */
using BLL;
using DBUtility;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 报价权限设置
        /// <summary>
        /// 权限分组快速设置
        /// </summary>
        /// <returns></returns>
        public ActionResult FastRightsGroupSetting()
        {
            try
            {
                // A missing or empty RightsGroupID returns "NotEnoughFunc" without touching the
                // database.
                if (!string.IsNullOrEmpty(Request["RightsGroupID"]))
                {
                    StringBuilder sb = Common.SBCommonVariable();
                    DataTable dt = RightsDetailsBLL.GetRightsGroupData(GetLoginUser().LoginID, Request["RightsGroupID"], LoginType);
                    // Groups with 16 or fewer rows are answered with "ErrorManage" and nothing is
                    // saved.
                    if (dt.Rows.Count > 16)
                    {
                        sb.Append("<ul class=\"zznb\">" + Request["ProjectAll"] + "</ul>");
                        // Only every third row from index 2 contributes an item; for example, 18
                        // rows use indexes 2, 5, 8, 11, 14 and 17, giving six items after the
                        // opening list element.
                        for (int i = 2; i < dt.Rows.Count; i += 3)
                        {
                            sb.Append(RightsDetailsBLL.GetRightsGroupItem(GetLoginUser().LoginID, Request["ProjectAll"], dt.Rows[i]["ID"].ToString(), "1"));
                        }
                        // The assembled markup is saved as one value, and any positive
                        // affected-row count counts as success.
                        if (RightsDetailsBLL.SaveRightsGroupData(GetLoginUser().LoginID, sb.ToString(), LoginType) > 0)
                        {
                            return Content("保存成功");
                        }
                        return Content("保存失败");
                    }
                    else
                    {
                        return Content("ErrorManage");
                    }
                }
                else
                {
                    return Content("NotEnoughFunc");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a text response rather than rethrown.
                return Content(Common.GetExceptionMsg(ex));
            }
        }
        /// <summary>
        /// 报价权限设置页面
        /// </summary>
        /// <returns></returns>
        public ActionResult WLTPriceRightsSetting()
        {
            dynamic viewbag = this.ViewBag;
            // ProjectAll is taken from the request unchanged and handed to the view.
            viewbag.ProjectAll = Request["ProjectAll"];
            return View();
        }
        #region 客户报价权限树形
        /// <summary>
        /// 客户报价权限列表
        /// </summary>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        public string GetPriceRightsList(string LoginID)
        {
            WebResResult result = new WebResResult();
            result.setCode(0);
            DataTable dt = new DataTable();
            try
            {
                using (DbContext dbc = new DbContext(Common.GetConnectionString(), LoginType))
                {
                    // The escaped login ID fills the {0} placeholder of the query template.
                    string query = string.Format(RightsDetailsBLL.GetPriceRightsList, EscapeSqlValue(LoginID));
                    dt = dbc.ExecuteQueryTable(query, null);
                }
                result.setOK(dt);
                result.setCode(1);
                return result.Debug();
            }
            catch (Exception ex)
            {
                // On failure the result still carries an empty table, so the payload is present
                // with code 2.
                result.setOK(new DataTable());
                result.setCode(2);
                result.setError(Common.GetExceptionMsg(ex));
                return result.Debug();
            }
        }
        #endregion
        #region 更新询价报价权限
        public string UpdateWLTPriceRights(string LoginID, string Type, List<PriceList> PriceList)
        {
            WebResResult result = new WebResResult();
            result.setCode(0);
            DataTable dt = new DataTable();
            string strsql = string.Empty;
            string strmsg = string.Empty;
            try
            {
                // A null PriceList makes Count() throw, which ends up in the catch block as code
                // 2.
                if (PriceList.Count() > 0)
                {
                    using (DbContext dbc = new DbContext(Common.GetConnectionString(), LoginType))
                    {
                        for (int i = 0; i < PriceList.Count(); i++)
                        {
                            // Type is trimmed before the comparison, so " 1 " selects the update
                            // path; any other value inserts, and a null Type throws into the catch
                            // block.
                            if (Type.Trim().Equals("1"))//修改
                            {
                                // DateTime.Now is read per item, so each statement gets its own
                                // timestamp in yyyy-MM-dd HH:mm:ss form.
                                object[] parameters = { EscapeSqlValue(LoginID), PriceList[i].WLTTypeId, PriceList[i].WLTStatus, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                                strsql += string.Format(UpdateWLTRightsWithProc, parameters);
                            }
                            else//新增
                            {
                                strsql += string.Format(AddWLTRights, EscapeSqlValue(LoginID), PriceList[i].WLTTypeId);
                            }

                        }
                        // All statements are concatenated and run in a single ExecuteCommand call
                        // after the loop; nothing is executed per item.
                        dbc.ExecuteCommand(strsql);
                        result.setCode(1);
                    }
                    return result.Debug();
                }
                else
                {
                    result.setOK("");
                    result.setCode(2);
                    result.setError("没有选择报价权限！");
                    return result.Debug();

                }
            }
            catch (Exception ex)
            {
                result.setOK("");
                result.setCode(2);
                result.setError(Common.GetExceptionMsg(ex));
                return result.Debug();
            }
        }
        #endregion
        #endregion

        private static string EscapeSqlValue(string value)
        {
            // Null is returned as null; otherwise each single quote is doubled, so a'b becomes
            // a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
