/*
 * Applies a batch of customer updates through a stored procedure, one call per submitted row, and
 * returns a serialized WebResResult for the page. A config flag chooses which procedure runs. The
 * loop counts successes and collects failed customer codes, and stops once 300 rows have
 * succeeded. It writes one business log entry when anything succeeded. The result's func holds
 * browser script: an alert with the counts, followed by the table reload call or a failure alert.
 */
using BLL;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.Web_Query;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System.Web.Mvc;
using System.Web.UI;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 批量维护数据
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 批量修改

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <returns></returns>
        public string BatchSave(List<UpdateCustomerModel> TableList)
        {
            var result = new WebResResult();

            // Echoes the submitted rows back to the client as {"CustomerList":[...]}.
            result.Parame = "{\"CustomerList\":" + JsonConvert.SerializeObject(TableList) + "}";
            result.func = "HasReloadTable()";
            string SqlCount = "";
            string Msg = string.Empty;
            string cusrepeatCode = string.Empty;
            DataTable dt = new DataTable();
            bool isExistsIsRepeatCustomerCode = IsExistsIsRepeatCustomerCode();
            List<RepeatUserCodeModel> lstReppeatCode = new List<RepeatUserCodeModel>();

            try
            {
                // The setting is compared as the string "1"; any other value selects
                // proc_Customer_BatchUpdate.
                if (BaseHash.ConfigBasic.Instance.IsEnabledCustomerGroup == "1")
                {
                    SqlCount = "sp_B_Customer_Update_tuomin";
                }
                else
                {
                    SqlCount = "proc_Customer_BatchUpdate";
                }

                // One interface object is created here and reused for every row in the loop.
                var _BasePhoneInterface = ConnectionFactory.CreateConnection(DataBaseKind.MsSql2008, (GetDbContext()));

                int succeedCount = 0;


                List<string> lstFailCustomerCodes = new List<string>();//存放修改失败的客户编码


                for (int i = 0; i < TableList.Count; i++)
                {
                    // Only successes count toward the cap, so failed rows never stop the loop
                    // early.
                    if (succeedCount >= 300)
                    {
                        //当修改的值已达到300设定值时，即跳出for循环
                        break;
                    }

                    string _customerCode = TableList[i].CustomerCode;
                    // For this action, a code without a comma gets a leading comma and loses its
                    // last character, e.g. "A01;" becomes ",A01".
                    if (TableList[i].Action == "UpdateCusNews2" && !TableList[i].CustomerCode.Contains(","))
                    {
                        _customerCode = "," + TableList[i].CustomerCode.Substring(0, TableList[i].CustomerCode.Length - 1);
                    }

                    int result1;

                    // An empty code is recorded as a failure without calling the procedure; only a
                    // positive affected-row count counts as success.
                    if (_customerCode.IsNullOrEmpty())
                        result1 = 0;
                    else
                        result1 = _BasePhoneInterface.ExecProcNonQuery(DbContext.Create(DataBaseKind.MsSql2008, BaseHash.ZenraRo.Instance.GetLinkStr), SqlCount, ref Msg, GetUserId(), "", _customerCode, TableList[i].Action, TableList[i].UpdateFieldValue);

                    if (result1 > 0)
                    {
                        succeedCount++;

                        result.rowLength++;//累计修改的行数
                    }
                    else
                    {
                        lstFailCustomerCodes.Add(TableList[i].CustomerCode);
                    }
                }
             
                // This runs after the loop, so at most one log entry is written per batch, however
                // many rows succeeded.
                if (succeedCount > 0)
                {
                    //此处注意要求必须放在for循环后面

                    // 行为记录 
                    BaseBusinessLogBLL.CreateLog(DbContext.Create(DataBaseKind.MsSql2008, BaseHash.ZenraRo.Instance.GetLinkStr), GetUserId(), GetOP(), 5, WebUtil.GetIP(this), "批量修改", "批量修改客户信息！");
                }


                if (lstFailCustomerCodes.Count >= 300)
                {
                    result.func = "alert('批量修改失败！');";
                }
               
                // The count alert is put before the current func. With 5 successes and 2 failures
                // it becomes the alert followed by HasReloadTable().
                result.func = string.Format("alert('批量修改成功{0}条记录,失败{1}条记录! {2}');" + result.func, succeedCount, lstFailCustomerCodes.Count, (lstFailCustomerCodes.Count >= 300 ? "修改过多在弹出的新窗口分批进行操作!" : ""));
                result.msg = 1;

            }
            catch (Exception)
            {
                // Any exception discards the counts and replaces func with a single failure alert.
                result.msg = -1;
                result.func = "alert('批量修改失败！');";
            }

            return JsonHelper.Instance.Serializer(result);
        }

        #endregion
    }
}
