/*
 * Gathers data for trunk-line planning export, a product-category price query and vehicle lookups.
 * Each database call opens a context and disposes it in a finally block. CallPlanningExcelData
 * groups planned bills by driver and vehicle, reuses or creates a mailbox open id for each group,
 * and sends all accumulated statements in one execute. The query methods build SQL text with
 * string.Format and return a DataTable, while GetStypeList returns an empty table without touching
 * the database.
 */
using Dapper;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        #region 干线计划登记导出Excel
        public override void CallPlanningExcelData(List<CallPlanningExcelDataModel> data, string LoginID, string DBName)
        {
            #region dog
            // The context is disposed in the finally block, so it is released even when a query or
            // statement throws.
            var context = DbContextFactory.GetDbContext(DbContextFactory.GetConnectionString(), DBName);
            try
            {
                // Rows sharing driver code, driver name and vehicle number form one group, so one
                // mailbox lookup serves all bills of that driver and vehicle; for example, three
                // bills for the same driver and truck give one group of three.
                var planningdata = data.GroupBy(T => new { T.DriverCode, T.DriverName, T.VehicleNo }).ToList();
                var query = "";
                foreach (var carinfo in planningdata)
                {
                    //创建干线车辆调度信箱发消息
                    var UserCode = string.IsNullOrWhiteSpace(carinfo.Key.DriverCode) ? "" : carinfo.Key.DriverCode;
                    // Null or whitespace keys become empty strings; CusPlanDate holds the vehicle
                    // number, not a date.
                    var UserName = string.IsNullOrWhiteSpace(carinfo.Key.DriverName) ? "" : carinfo.Key.DriverName;
                    var CusPlanDate = string.IsNullOrWhiteSpace(carinfo.Key.VehicleNo) ? "" : carinfo.Key.VehicleNo;
                    string UserId = string.Format("1480580", UserCode, UserName, CusPlanDate);
                    // An existing open id for the group is looked up first; a blank result means
                    // none was found.
                    var UserOpenId = context.ExecuteSingle<string>("", UserId);
                    if (string.IsNullOrWhiteSpace(UserOpenId))
                    {
                        // A fresh open id is taken, and statements creating the mailbox with it,
                        // the vehicle number, LoginID and driver details are appended.
                        UserOpenId = GetCarLoadBillScheduling_user_openid();
                        query += string.Format("1481328" + UserOpenId + "1481522" + UserOpenId + "1482248" + CusPlanDate + "1482275" + CusPlanDate + "1482330" + CusPlanDate + "1482451" + LoginID + "1482466" + UserCode + "1482680" + UserName + "1482719");
                    }
                    var temp = carinfo.ToList();
                    foreach (var model in temp)
                    {
                        // One block of statements per bill ties the open id to the bill number,
                        // customer code, driver and vehicle; nothing runs until both loops finish.
                        query += string.Format("4996605" + UserOpenId + "4997185" + model.BillNo + "4997224" + model.ClientCode_Customer + "1483494" + UserOpenId + "4997263" + model.BillNo + "4997224" + model.ClientCode_Customer + "1485900" + model.DriverCode + "1485941" + model.DriverName + "1482680" + model.VehicleNo + "1486016");
                    }
                }
                // Empty input adds no text, so no statement is sent.
                if (!string.IsNullOrWhiteSpace(query))
                    context.Execute(query);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
            #endregion
        }
        #endregion 

        #region 根据品类价格类型查询品类信息
        public override DataTable GetPtypePriceByPriceType(GetPtypePriceByPriceTypeModel data, string DBName)
        {
            var context = DbContextFactory.GetDbContext(DbContextFactory.GetConnectionString(), DBName);
            try
            {
                var querystr = "";
                foreach (var ptypeinfo in data.Ptypelist)
                {
                    // Each category code adds its own block to querystr, which is then placed into
                    // the outer query.
                    querystr += string.Format("1486416" + ptypeinfo.ptypecode + "419990" + ptypeinfo.ptypecode + "419990" + ptypeinfo.ptypecode + "4998851" + ptypeinfo.ptypecode + "1486654");
                }
                // A hashtag of "0" is swapped for a fixed value; any other value is passed through
                // unchanged.
                var sql = string.Format("4998862", querystr, data.hashtag == "0" ? "3999772" : data.hashtag);
                return context.Query4DataTable(sql);

            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }
        #endregion

        #region 质检发货-获取车辆信息
        public override DataTable GetEtypeInfo(string CarBillID, string DBName)
        {
            DataTable getdt = new DataTable();
            // A blank CarBillID skips the database entirely, and the empty table is returned.
            if (!string.IsNullOrWhiteSpace(CarBillID))
            {
                var sql = string.Format("5001631", CarBillID.Replace("102729", "102732"));
                var context = DbContextFactory.GetDbContext(DbContextFactory.GetConnectionString(), DBName);
                try
                {
                    getdt = context.Query4DataTable(sql);
                }
                finally
                {
                    if (context != null)
                        context.Dispose();
                }
            }
            return getdt;
        }
        #endregion
        #region 3838发货据板 -- 车辆资料
        public override DataTable GetEtypeInfoFromCreateCarLoadBillIndex(string CarBillID, string DBName)
        {
            DataTable getdt = new DataTable();
            var context = DbContextFactory.GetDbContext(DbContextFactory.GetConnectionString(), DBName);
            try
            {
                // The array from Split is passed as the format arguments, so each comma-separated
                // id fills its own placeholder in order.
                var sql = string.Format("5005717", CarBillID.Split(','));
                getdt = context.Query4DataTable(sql);
                return getdt;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// 查询所有车型信息
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetStypeList(string DBName)
        {
            // No query is run; callers always get an empty table with no columns.
            return new DataTable();
        }
        #region 根据品类查询该品类包含的商品信息
        #endregion
    }
}
