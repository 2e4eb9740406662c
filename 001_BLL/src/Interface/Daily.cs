/*
 * Business layer for daily reports: thin pass-throughs for adding and listing Model.Daily rows,
 * plus request handlers that call the data-layer Daily class and wrap its results in a standard
 * response hash. Each handler creates its own data-layer instance, runs one query, in some cases
 * cuts the result to one page, and reports flag "1". SubmitDailyData is the exception: it maps the
 * data layer's boolean to "1" or "0". None of the handlers catch exceptions, so data-layer or
 * conversion errors reach the caller.
 */
using BLL.Enum;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using RALMEVEL.HashObject;
using RALMEVEL.Tools;

namespace BLL.Interface
{
    public partial class Daily : BaseInterfaceBLL
    {
        /// <summary>
        /// Shared data-layer instance used only by Add and GetModelList; the request handlers below
        /// create their own.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();

        public Daily() { }

        public int Add(string DbName, Model.Daily model)
        {
            return dal.Add(DbName, model);
        }

        /// <summary>
        /// The where-clause text goes to the data layer unchanged, and only the table at
        /// ListSubscript.First0 of the returned set is converted to the list.
        /// </summary>
        public List<Model.Daily> GetModelList(string DbName, string strWhere)
        {
            DataSet ds = dal.GetList(DbName, strWhere);
            return DataTableToList(ds.Tables[(int)ListSubscript.First0]);
        }
        /// <summary>
        /// 添加日报信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject SubmitDailyData(SubmitDailyData Model)
        {
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            bool isOK = DAL.SubmitDailyData(Model);
            // The data layer's boolean is the only signal: success gives flag "1" and failure "0",
            // with an empty description and payload either way.
            if (isOK)
            {
                return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", "");
            }
            else
            {
                return SetSucessHashObject(CreateStandardHashObject(), "0", "", "", "");
            }
        }
        /// <summary>
        /// 获取我作为职员，某天的日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetMyDailyReportOfOneDay(GetMyDailyReportOfOneDay Model)
        {
            string IsHaveMyWorkingDaily = "0";
            string MyInputReport = "0";
            HashObject htHave = CreateStandardHashObject();
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            // Both ref values start as "0" and keep that value unless the data layer sets them.
            // They are then placed beside WorkformID and the table in an inner hash that becomes
            // the payload.
            DataTable dtJSONData = DAL.GetMyDailyReportOfOneDay(Model, ref IsHaveMyWorkingDaily, ref MyInputReport);
            htHave.Add("WorkformID", Model.WorkformID);
            htHave.Add("IsHaveMyWorkingDaily", IsHaveMyWorkingDaily);
            htHave.Add("MyInputReport", MyInputReport);
            htHave.Add("MyDailyReportOfOneDay", dtJSONData);
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", htHave);
        }
        /// <summary>
        /// 获取我作为下级，某天职员的日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetOtherDailyOfOneDay(GetOtherDailyOfOneDay Model)
        {
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            DataTable dtJSONData = DAL.GetOtherDailyOfOneDay(Model);
            // BillDate is parsed as an integer and lowered by IntFirstPosition.Int1 to form the
            // page argument for GetPageTable. A non-numeric value makes Convert.ToInt32 throw
            // FormatException, and a null one converts to 0.
            dtJSONData = GetPageTable(dtJSONData, Convert.ToInt32(Model.BillDate) - (int)Enum.IntFirstPosition.Int1);
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", dtJSONData);
        }
        /// <summary>
        /// 获取我团队或者我参与团队的日报数据
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetOneDailyData(GetOneDailyData Model)
        {
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            HashObject htData = DAL.GetOneDailyData(Model);
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", htData);
        }
        /// <summary>
        /// 查看日报
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetDailyReport(GetDailyReport Model)
        {
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            List<Dictionary<string, object>> dtJSONData = DAL.GetDailyReport(Model);
            // Same BillDate paging, applied here to a list of dictionaries rather than a
            // DataTable.
            dtJSONData = GetPageTable(dtJSONData, Convert.ToInt32(Model.BillDate) - (int)Enum.IntFirstPosition.Int1);
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", dtJSONData);
        }
        /// <summary>
        /// 查看职员日报列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetPersonDailyList(GetPersonDailyList Model)
        {
            DBUtility.PhoneInterface.Daily DAL = new DBUtility.PhoneInterface.Daily();
            DataTable dtJSONData = DAL.GetPersonDailyList(Model);
            dtJSONData = GetPageTable(dtJSONData, Convert.ToInt32(Model.BillDate) - (int)Enum.IntFirstPosition.Int1);
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", dtJSONData);
        }
    }
}
