/*
 * Works out which of two role types applies to the current user, looking up the role from the
 * request's IP address and user code. It then returns that role type inside a serialized response
 * object.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Model;
using BLL;
using DBUtility;
using Microsoft.VisualBasic;
using EVTAVIA;




namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 获取 对账单用户字段
        /// </summary>
        public string GetDifBillUserField()
        {
            ResponseData rData = new ResponseData();
            try
            {
                string UserRole = CommonHelper.GetUserRole(CommonHelper.GetIPAddress(this), CommonHelper.GetUserCode(this));
                // A role containing RoleType1 is reported as RoleType1, and any other role falls
                // back to RoleType2. Both branches count as success, and the role type is carried
                // in resultMsg.
                if (CommonHelper.Contain(UserRole, CommonHelper.RoleType1))
                {
                    rData.resultType = ResultType.success;
                    rData.resultMsg = CommonHelper.RoleType1;
                }
                else
                {
                    rData.resultType = ResultType.success;
                    rData.resultMsg = CommonHelper.RoleType2;
                }

                return JsonHelper.DataContractJsonSerializerObject(rData);
            }
            catch (Exception ex)
            {
                // Errors still return JSON, with the exception message as resultMsg, so callers
                // must check resultType.
                rData.resultType = ResultType.failed;
                rData.resultMsg = ex.Message;
                return JsonHelper.DataContractJsonSerializerObject(rData);
            }
        }
    }
}
