/*
 * Looks up phone-number records for a batch of customers, and lists or deletes collection
 * statistics, answering each action with a WebResResult serialized to JSON. GetPhoneNumber runs
 * one query per input row against the Web_Query phone table and picks the match style from the
 * HTTP method. It then tags every matched row with that input's IsValid value and collects the
 * results into one list. GetCollectionData hands the filtering and paging to WLTManageBLL, and
 * DeleteCollectionInfo removes one tb_Collection row by Nub. Every action opens its own DbContext
 * or BLL call, disposes it itself, and reports any exception text with RetCode.系统错误.
 */
using BLL;
using DBUtility;
using static Model.Web_Query;
using Newtonsoft.Json;
using Quartz.Impl;
using Quartz.Impl.Triggers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Web.Security;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 外拨通管理  统计
    /// </summary>
    public partial class WLTManageController : BaseController
    {

        #region 统计整理
        /// <summary>
        /// 手机号
        /// </summary>
        /// <param name="TableList"></param>
        /// <returns></returns>
        public string GetPhoneNumber(List<UpdateCustomerModel> TableList)
        {
            // The code starts as 成功 and becomes 分页查询成功 only after at least one input row matches,
            // so an empty or unmatched batch still reports 成功 with an empty list.
            WebResResult webResult = new WebResResult();

            DataTools.SetWebResResult(webResult, RetCode.成功);
            string sql = string.Empty;
            string Mobile = "";
            string TelNumber = "";
            List<PhoneNumberModel> phoneList = new List<PhoneNumberModel>();


            try
            {
                DbContext db = (new BLL.tb_SetUp_Manage()).GetCurrSysDbContext(this);
                try
                {
                    // Each input row gets its own query, and matches are appended without
                    // de-duplication. If two inputs match the same record, that record appears
                    // twice.
                    for (int i = 0; i < TableList.Count; i++)
                    {
                        DataTable dt = new DataTable();
                        TelNumber = TableList[i].TelNumber;


                        // GET matches numbers ending in the given digits through a
                        // leading-wildcard LIKE. POST and every other method require an exact
                        // match on TelNumber or LocalPhone.
                        if (this.Request.HttpMethod == "GET")
                        {
                            // Only the segment after the first dash is kept, so "010-12345678" is
                            // searched as "12345678" and "a-b-c" as "b". A null TelNumber throws
                            // here and ends the whole batch in the catch below.
                            if (TableList[i].TelNumber.Contains("-"))
                            {
                                TelNumber = TableList[i].TelNumber.Split('-')[1];
                            }

                            // Single quotes are doubled so that the number stays inside the SQL
                            // string literal.
                            sql = $"SELECT * FROM  {DbName.Web_QueryDb}.dbo.tb_Web_Query_PhoneNumber WHERE  TelNumber LIKE '%{TelNumber.Replace("'", "''")}' OR LocalPhone LIKE '%{TelNumber.Replace("'", "''")}'";


                        }
                        else if(this.Request.HttpMethod == "POST")
                        {


                            //通过多办条件查询号码

                            if (TableList[i].TelNumber.Contains("-"))
                            {
                                TelNumber = TableList[i].TelNumber.Split('-')[1];
                            }

                            sql = $"SELECT * FROM  {DbName.Web_QueryDb}.dbo.tb_Web_Query_PhoneNumber WHERE TelNumber = '{TelNumber.Replace("'", "''")}' OR LocalPhone = '{TelNumber.Replace("'", "''")}'";




                        }
                        else
                        {
                            if (TableList[i].TelNumber.Contains("-"))
                            {
                                TelNumber = TableList[i].TelNumber.Split('-')[1];
                            }


                            sql = $"SELECT * FROM  {DbName.Web_QueryDb}.dbo.tb_Web_Query_PhoneNumber WHERE   TelNumber='{TelNumber.Replace("'", "''")}' OR LocalPhone='{TelNumber.Replace("'", "''")}'";

                        }

                        dt = db.ExecuteDataTable(sql, null, null, null, CommandType.Text);

                        if (dt.Rows.Count > 0)
                        {

                            // The column is added per result table because each query yields a new
                            // DataTable. Every matched row receives the IsValid value of the input
                            // row that produced it.
                            DataColumn dataColumn = dt.Columns.Add("IsValid", typeof(string));


                            for (int x = 0; x < dt.Rows.Count; x++)
                            {

                                dt.Rows[x][dataColumn] = TableList[i].IsValid.ToString();

                            }


                            //序列化
                            string saveStsu= JsonConvert.SerializeObject(dt);


                            // Round-tripping through JSON maps the DataTable columns onto
                            // PhoneNumberModel properties by name, so a renamed column or property
                            // leaves that field at its default.
                            List<PhoneNumberModel> resList = JsonConvert.DeserializeObject<List<PhoneNumberModel>>(saveStsu);

                            phoneList.AddRange(resList);
                            DataTools.SetWebResResult(webResult, RetCode.分页查询成功);
                        }

                    }

                    // The list is attached only after the loop finishes. If any query throws, the
                    // partial results are dropped and only the error is returned.
                    DataTools.SetWebResResult(webResult, phoneList);
                    DataTools.SetWebResResult(webResult, Mobile);
                }
                finally
                {
                    // Disposal sits in finally so that the connection is released even when a
                    // query throws, before the outer catch builds the error result.
                    if (db != null)
                        db.Dispose();
                }
                return JsonConvert.SerializeObject(webResult);
            }
            catch (Exception ex)
            {
                DataTools.SetWebResResult(webResult, ex.ToString());
                DataTools.SetWebResResult(webResult, RetCode.系统错误);
                return JsonConvert.SerializeObject(webResult);
            }
        }
        #endregion
        #region 催收情况

        public ActionResult CollectionInformation()
        {
            return View();
        }

        /// <summary>
        /// 获取催收统计数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetCollectionData(GetCollectionModel model)
        {               
            WebResResult webResult = new WebResResult();            
            int totalCount = 0;

            try
            { 
              // The BLL call performs the query using the current AdminId and fills totalCount
              // through ref, so both the page table and the overall count are returned together.
              DataTable dt = new WLTManageBLL().GetCollectionList(AdminId, model, this, ref totalCount);//调用BLL

                DataTools.SetWebResResult(webResult, RetCode.成功);
                DataTools.SetWebResResult(webResult, dt);
                DataTools.SetWebResResult(webResult, totalCount);


                return JsonConvert.SerializeObject(webResult);
            }
            catch (Exception exp)
            {
                DataTools.SetWebResResult(webResult, exp.ToString());
                DataTools.SetWebResResult(webResult, RetCode.系统错误  );
               
                return JsonConvert.SerializeObject(webResult);
                 
            }
             
        }

        /// <summary>
        /// 删除催收统计信息
        /// </summary>
        /// <param name="Nub">编号</param>
        /// <returns></returns>
        public string DeleteCollectionInfo(string Nub)
        {
            WebResResult webResult = new WebResResult();
            string sql = string.Empty;

            try
            {
                // A blank or whitespace Nub is rejected before any connection is opened, and the
                // description of CollectionName.统计 is returned with 参数错误.
                if (string.IsNullOrWhiteSpace(Nub))
                {
                    DataTools.SetWebResResult(webResult, RetCode.参数错误);
                    DataTools.SetWebResResult(webResult, Enums.CollectionName.统计.ToDescription());
                    return JsonConvert.SerializeObject(webResult);  //返回错误信息
                }

                sql = string.Format("DELETE FROM tb_Collection WHERE Nub = @Nub");

                DbContext db = new tb_SetUp_Manage().GetCurrSysDbContext(this);
                try
                {
                    // Nub is passed as a parameter value instead of being concatenated into the
                    // SQL. Zero affected rows, meaning no such Nub exists, is reported as 删除失败
                    // with 参数错误 and not as a system error.
                    if (db.ExecuteNonQuery(sql, new ParameterValue<string>(Nub), null) > 0)
                    {
                        DataTools.SetWebResResult(webResult, "删除成功");
                        DataTools.SetWebResResult(webResult, RetCode.成功);
                    }
                    else
                    {
                        DataTools.SetWebResResult(webResult, "删除失败");
                        DataTools.SetWebResResult(webResult, RetCode.参数错误);
                    }
                }
                finally
                {
                    if (db != null)
                        db.Dispose();
                }


                return JsonConvert.SerializeObject(webResult);
            }
            catch (Exception exp)
            {
                DataTools.SetWebResResult(webResult, exp.ToString());
                DataTools.SetWebResResult(webResult, RetCode.系统错误  );
                                
                return JsonConvert.SerializeObject(webResult);
            }
        }
        #endregion 催收情况
    }
}
