/*
 * Handles admin actions for deleting special customer level records and for saving customer
 * classes and levels from a posted JSON body. The delete action passes a comma-separated ID string
 * to bTypeLevelStore and returns one of two fixed status strings. Each save action reads the raw
 * request body and calls graspBaseData.ExcuteBySQLTableName once per entry in its "Class" array.
 * It collects each call's result into one text record, then writes that record through
 * OperationLogBLL. Unless an exception is thrown, the reply depends on whether that log write
 * returns a positive count.
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 后台设置额度
    /// </summary>
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// 删除客户特殊等级信息表Belrator_BTypeLeveal
        /// </summary>
        /// <param name="typeID">要删除的数据ID，注意逗号隔开</param>
        /// <returns></returns>
        public System.Web.Mvc.ActionResult DelBtypeLeveles(string typeID)
        {
            // The whole comma-separated typeID string goes to the store unchanged, and the reply
            // is a single success or error string, so the caller cannot tell which IDs failed.
            var result = bTypeLevelStore.deleteANDvalidBTypeLeveleFromList(GetOperationCompanyID(), typeID) ? "删除成功" : "删除发生错误";
            return Json(result);
        }

        /// <summary>
        /// 客户单独分类定额
        /// </summary>
        /// <returns></returns>
        public ActionResult SetCustomeresClass()
        {
            try
            {
                // JObject.Parse throws if the body is empty or is not a JSON object; the catch
                // below then returns the parser's message as the reply.
                string strInput = new System.IO.StreamReader(Request.InputStream).ReadToEnd();
                var jsonRepData = JObject.Parse(strInput);
                //业务主体、操作公司 主键id
                string companyid = jsonRepData["servicecompanyid"].ToString();
                StringBuilder strall = new StringBuilder();
                // If "Class" is absent, the indexer yields null and the foreach throws, which also
                // ends in the catch.
                foreach (var item in jsonRepData["Class"])
                {
                    // Both branches call ExcuteBySQLTableName in the same way. The count only
                    // changes whether the timestamp comes before or after the result in the log
                    // text. "hh" gives a 12-hour clock.
                    if (new BLL.CustomersSettingBLL(GetOperationUserID()).GetCustomerCount(item["name"].ToString(), GetOperationCompanyID()) > 0)
                    {
                        //更改
                        strall.Append("保存分类成功:" + companyid + "---" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:fff") + "---" + graspBaseData.ExcuteBySQLTableName(GetOperationCompanyID(), GetOperationUserID(), DBUtility.GraspBaseDataEnum.total_SaveCustomersClass, item["name"].ToString()) + "    ");
                    }
                    else
                    {
                        //添加
                        strall.Append("保存分类成功:" + companyid + "---" + graspBaseData.ExcuteBySQLTableName(GetOperationCompanyID(), GetOperationUserID(), DBUtility.GraspBaseDataEnum.total_SaveCustomersClass, item["name"].ToString()) + "---" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:fff") + "    ");
                    }
                }
                // Saves done in the loop are not undone when this write fails and the reply is
                // "保存失败".
                if (new BLL.OperationLogBLL().Create(GetOperationCompanyID()).Write(strall.ToString()) > 0)
                {
                    return Json("保存成功");
                }
                return Json("保存失败");
            }
            catch (Exception ex)
            {
                // An error message is returned as a plain JSON string, the same shape as the
                // success reply.
                return Json(ex.Message);
            }
        }

        /// <summary>
        /// 客户单独调整额度
        /// </summary>
        /// <returns></returns>
        public ActionResult SetCustomeresLevel()
        {
            try
            {
                string strInput = new System.IO.StreamReader(Request.InputStream).ReadToEnd();
                var jsonRepData = JObject.Parse(strInput);
                //业务主体、操作公司 主键id
                string companyid = jsonRepData["servicecompanyid"].ToString();
                StringBuilder strall = new StringBuilder();
                // Same flow as SetCustomeresClass, but with total_SaveCustomersLevel and the
                // "保存额度成功" log prefix.
                foreach (var item in jsonRepData["Class"])
                {
                    if (new BLL.CustomersSettingBLL(GetOperationUserID()).GetCustomerCount(item["name"].ToString(), GetOperationCompanyID()) > 0)
                    {
                        //更改
                        strall.Append("保存额度成功:" + companyid + "---" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:fff") + "---" + graspBaseData.ExcuteBySQLTableName(GetOperationCompanyID(), GetOperationUserID(), DBUtility.GraspBaseDataEnum.total_SaveCustomersLevel, item["name"].ToString()) + "    ");
                    }
                    else
                    {
                        //添加
                        strall.Append("保存额度成功:" + companyid + "---" + graspBaseData.ExcuteBySQLTableName(GetOperationCompanyID(), GetOperationUserID(), DBUtility.GraspBaseDataEnum.total_SaveCustomersLevel, item["name"].ToString()) + "---" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss:fff") + "    ");
                    }
                }
                // As in SetCustomeresClass, the reply reflects only the log write, not the
                // individual saves.
                if (new BLL.OperationLogBLL().Create(GetOperationCompanyID()).Write(strall.ToString()) > 0)
                {
                    return Json("保存成功");
                }
                return Json("保存失败");
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }
    }
}
