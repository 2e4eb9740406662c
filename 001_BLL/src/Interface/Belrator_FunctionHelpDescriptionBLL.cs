/*
 * Looks up help-description data through the edition-specific data interface and returns it as a
 * standard response hash carrying a Belrator_FunctionHelpDescription object. The edition name
 * comes from the request model. The returned table's rows are copied field by field into that
 * object, and the flag and description strings depend on whether any rows exist. Failures are
 * logged and reported with flag "0", but the same response shape is still returned.
 */
using System;
using System.Data;
using System.Web.Security;
using W3.Json;
using RALMEVEL.HashObject;
using RALMEVEL.Tools;
using System.Data.SqlClient;
using static Model.JsonClass;
using DBUtility.PhoneInterface;
using Model;

namespace BLL.Interface
{
    public class Belrator_FunctionHelpDescriptionBLL :BaseInterfaceBLL
    {
        public Belrator_FunctionHelpDescriptionBLL() { }

        /// <summary>
        /// 获取说明
        /// </summary>
        /// <returns></returns>
        public HashObject GetFunctionHelpDescription(GetFunctionHelpDescriptionObject model)
        {
            // These defaults stay "0" and empty when the query returns no rows, so an empty result
            // gives a freshly constructed info object rather than an error text.
            string successValue = "0";
            string desc = string.Empty;
            string temp = string.Empty;
            Belrator_FunctionHelpDescription info = new Belrator_FunctionHelpDescription();
            try
            {
                BasePhoneInterface dal = CreateBaseDALInterface(StandardJsonClass.GetEditionName(model));
                DataTable dt = new DataTable();
                dt = dal.GetFunctionHelpDescription(model);
                if (dt.Rows.Count > (int)GetFunctionHelpDescriptionError.Row0)
                {
                    successValue = "1";
                    desc = "无错误";
                    for (int i = (int)GetFunctionHelpDescriptionError.Row0; i < dt.Rows.Count; i = i + (int)GetFunctionHelpDescriptionError.Row1)
                    {
                        info.LoginStaff = dt.Rows[i]["LoginStaff"].ToString();
                        info.TransferStaff = dt.Rows[i]["TransferStaff"].ToString();
                        info.CargoTrade = dt.Rows[i]["CargoTrade"].ToString();
                        info.BusRoute = dt.Rows[i]["BusRoute"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                successValue = "0";
                desc = "访问失败";
                temp = "呼叫中心无关键字称_数出问题了";
                PubConstant.log.ErrorLog("DataInterfaceService呼叫中心无关键字称_数" + ex.Message);
            }
            return SetSucessHashObject(CreateStandardHashObject(),successValue, desc, temp, info);
        }
    }
}
