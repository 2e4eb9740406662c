/*
 * Returns dispatch team user data as a HashObject. It runs SQL chosen by the interface edition
 * against the ERP data source, tagging the result with a success or failure code.
 */
using System;
using DBUtility;
using System.Web;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Data.SqlClient;
using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 获取调度组用户信息
    /// </summary>
    public class GetDispatchTeamUserDAL
    {
        
        public HashObject GetDispatchTeamUserInfo(DispatchTeamUser model)
        {
            // The edition implementation is picked from EditionName. This line sits outside the
            // try, so a failure here reaches the caller.
            BasePhoneInterface bpi = ERPInterfaceHelper.GetBasePhoneInterface(model.EditionName);
            try
            {
                return DBHelper.ExecuteHashTableProc(ERPInterface.GetErpDataSource(), CommonReturnParams.SUCCESS_C,
                    "", "", bpi.GetSelectOrgSql(model));
            }
            catch (Exception e)
            {
                Log4NetHelp.Error(ERPInterfaceHelper.GetPhoneInterfaceCatchErrorMessage(e));
                // After logging, the same SQL runs again with the failure code and error text, and
                // a second exception propagates.
                return DBHelper.ExecuteHashTableProc(ERPInterface.GetErpDataSource(), CommonReturnParams.FAILURE_C,
                    "", CommonReturnParams.ExcuteStorageProcessError_C, bpi.GetSelectOrgSql(model));
            }
        }
    }
}
