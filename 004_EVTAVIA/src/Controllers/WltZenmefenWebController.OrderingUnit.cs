/*
 * Edits one unit by turning a JSON list into an id filter, running it against
 * WltJfglDy_QiYeYongHu_tb inside a transaction and returning a Result as JSON. It also builds the
 * registration page's start-up data by combining edition and industry lists for the current user.
 * Both methods report outcome codes and error messages through Result rather than throwing.
 */
using BLL;
using static EVTAVIA.Common;
using DBUtility;
using Model;
using static Model.RalmevelZenmefenModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {
        /// <summary>
        /// 机房编辑
        /// </summary>
        /// <param name="UnitModel"></param>
        /// <returns></returns>
        public string EditOrderingUnit(string UnitModel)
        {
            int IsSucess = 102112;   //1为成功 -1为失败
            try
            {
                // The first element's htid is the value bound to @htid, so the JSON list is read
                // at index 0 before its length is checked.
                List<OrderingUnitModel> Unitlist = JsonConvert.DeserializeObject<List<OrderingUnitModel>>(UnitModel);
                string sqlwhere = string.Empty;
                SqlParameter[] parms = new SqlParameter[] {
                    new SqlParameter("@htid", Unitlist[0].htid)
                };
                if (Unitlist.Count > 0)
                {
                    // For ids "a" and "b'c" the loop builds " and id in('a','b''c')".
                    sqlwhere += " and id in(";
                    for (int i = 0; i < Unitlist.Count; i++)
                    {
                        // A null id becomes an empty literal, and doubling each single quote keeps
                        // an id containing an apostrophe inside its own string literal.
                        sqlwhere += "'" + (Unitlist[i].id ?? string.Empty).Replace("'", "''") + "'";
                        if (i == Unitlist.Count - 1)
                            sqlwhere += ")";
                        else
                            sqlwhere += ",";
                    }
                }
                string sql = "select * from WltJfglDy_QiYeYongHu_tb u where u.htid = @htid " + sqlwhere + "";

                using (DbContext context = new DbContext(this))
                {
                    try
                    {
                        context.BeginTransaction();
                        // IsSucess becomes 1 only when the call reports more than zero affected
                        // rows; otherwise it keeps its starting value.
                        if (context.ExecuteNonQuery(sql, new { htid = Unitlist[0].htid }, context.Transaction) > 0)
                        {
                            IsSucess = 1;
                        }
                        context.Commit();
                    }
                    catch (Exception)
                    {
                        // Rollback runs only while the transaction is still open, then the rethrow
                        // hands the error to the outer catch.
                        if (context.IsActiveTransaction)
                        {
                            context.Rollback();
                        }
                        throw;
                    }
                }
                return new Result(IsSucess, "", "").ToJson(true);
            }
            catch (Exception ex)
            {
                // This also catches JSON deserialization errors and returns the exception text
                // under code 102164.
                return new Result(102164, ex.Message, "").ToJson(true);
            }
        }
        /// <summary>
        /// 获取客户端注册页面初始化配置
        /// </summary>
        /// <returns></returns>
        public String GetRegisterInitConfig()
        {
            //获取版本
            var GjpEditionLst = GetGjpEdition(CommonFun.GetUserId(this));

            //获取行业
            DataTable industry = new WebServiceHelper(CommonFun.GetUserId(this)).invokeGetMethod(
                CommonFun.GetConnectionName(this), "GetIndustryList");
            // The keys "version" and "industry" become the property names in the returned JSON.
            Dictionary<String, object> JsonData = new Dictionary<string, object>();

            JsonData.Add("version", GjpEditionLst);
            JsonData.Add("industry", industry);

            return new Result(102168, "", JsonData).ToJson(true);

        }

    }
}
