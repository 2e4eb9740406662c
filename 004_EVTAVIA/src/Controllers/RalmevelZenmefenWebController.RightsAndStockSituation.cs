/*
 * Web-facing actions that handle client rights, list rights with paging, load client system data,
 * and query or submit stock situation data, each returning a JSON string. Every method starts with
 * a WebResResult whose Code is 0 and raises it to 1 only on success. Exceptions are caught and
 * turned into an error JSON response instead of being propagated. Some actions run SQL through a
 * DbContext built from the inherited DBType and ConnectionString; the stock actions delegate to
 * the object returned by Scheduling.GetToken for the current customer.
 */
using System;
using System.Linq;
using System.Data;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController : BaseController
    {
        /// <summary>
        /// 处理客户端权限
        /// </summary>
        public string HandleZenmefenRight(Model.Web_Query.HandleZenmefenRightModel data)
        {
            WebResResult result = new WebResResult();
            // Code stays 0 on any path that does not reach the success assignment, so callers read
            // 0 as failure.
            result.Code = 0;
            try
            {
                using (DbContext Context = new DbContext(DBType, ConnectionString))
                {
                    // Values are bound by name into the SQL, and customerId comes from the base
                    // controller so the change applies to the current customer only.
                    object parameters = new
                    {
                        mid = data.MID,
                        retailPhone = data.RetailPhone,
                        oprtPhone = data.OprtPhone,
                        oprtOrder = data.OprtOrder,
                        customerId = base.zenmefenCustomerId,
                    };

                    // Success depends only on Execute completing without an exception; the
                    // affected row count does not change the response.
                    int count = Context.Execute(Sql.Web_Query.RalmevelZenmefenWeb.handlekhtright, parameters);
                }
                result.Code = 1;
                return result.ToJson();
            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                return result.ToJson();
            }
        }
        /// <summary>
        /// 获取客户端权限列表
        /// </summary>
        public string GetBelratorZenmefenRightList(Model.Web_Query.GetBelratorZenmefenRightListModel data)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                using (DbContext Context = new DbContext(DBType, ConnectionString))
                {
                    // The offset is derived from a 1-based pageIndex: pageIndex 3 with pageCount
                    // 20 gives offset 40 and limit 20, the third page.
                    object parameters = new
                    {
                        keyWord = data.KeyWord,
                        customerId = base.zenmefenCustomerId,
                        limit = data.pageCount,
                        offset = (data.pageIndex - 1) * data.pageCount,
                    };
                    // Format with no arguments still parses the text, so any single brace in the
                    // SQL would throw FormatException.
                    string sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getbelratorkhtrightlist);

                    // The batch is expected to return the total count in the first table and the
                    // page rows in the second.
                    DataTable[] dts = Context.ExecuteDataSet(sql, parameters).Tables.Cast<DataTable>().ToArray();
                    // With no tables, Code stays 0 and Data is an empty string. With only one
                    // table, dts[1] throws and the catch block reports the error.
                    if (dts.Count() > 0)
                    {
                        // The cast requires the first cell to hold a boxed Int32; any other
                        // numeric type throws InvalidCastException, which the catch handles.
                        int totalCount = (int)dts[0].Rows[0][0];
                        result.Count = totalCount;
                        result.Data = dts[1];
                        result.Code = 1;
                    }
                    else
                    {
                        result.Data = "";
                    }
                }
                return result.ToJson();
            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                result.Data = "";
                return result.ToJson();
            }
        }
        /// <summary>
        /// 获取客户端系统数据
        /// </summary>
        public string GetRalmevelZenmefenSysDataList(string TeamNum)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                using (DbContext Context = new DbContext(DBType, ConnectionString))
                {
                    string sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getkhtdetailinfobyctcode);
                    DataTable dtkhtetailInfo = Context.ExecuteDataTable(sql, new { TeamNum });

                    string cylName = "";
                    string gysName = "";

                    // Only this one team number gets the extra name lookups; every other team gets
                    // empty strings here and zeros below.
                    if (TeamNum == "ralmevel624473040cf5e5f639a")
                    {
                        sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getwltkhtsysdatacylname);
                        cylName = Context.ExecuteSingle<string>("", sql);
                        sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getwltkhtsysdatagysname);
                        gysName = Context.ExecuteSingle<string>("", sql);
                    }
                    int limit = 0, order = 0, kepTeam = 0;
                    if (TeamNum == "ralmevel624473040cf5e5f639a")
                    {
                        sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getcrmcustomercurrentyesterdaynumbykhtcustomerid);
                        int yy = Context.ExecuteSingle<int>(0, sql);
                        // The count is split by 5 into quotient and remainder: for example, yy =
                        // 23 gives limit 4 and order 3.
                        limit = yy / 5;
                        order = yy % 5;
                        sql = string.Format(Sql.Web_Query.RalmevelZenmefenWeb.getcrmcustomerndfgoodnumberbykhtcustomerid);
                        kepTeam = Context.ExecuteSingle<int>(0, sql);
                    }

                    // These result fields are not part of the success response, which is the
                    // anonymous object below; result only matters on the exception path.
                    result.Code = 1;
                    result.Data = dtkhtetailInfo;
                    return new
                    {
                        code = 1,
                        dtkhtetailInfo = dtkhtetailInfo,
                        cylss = cylName,
                        gys = gysName,
                        limitInt = limit.ToString("0"),
                        orderInt = order.ToString("0"),
                        kepTeam = kepTeam,
                    }.ToJson();
                }
            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                result.Data = "";
                return result.ToJson();
            }
        }
        /// <summary>
        /// 查询货类库存标准
        /// </summary>
        public string GetZenmefenPtypeStockStandard(Model.Web_Query.GetZenmefenPtypeStockStandardModel data)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                int recordCount = 0;
                // recordCount is passed by ref so the call can fill in the total used for paging.
                DataTable dt = Scheduling.GetToken(base.zenmefenCustomerId).GetZenmefenPtypeStockStandard(data, ref recordCount, base.ConnectionString);

                result.Code = 1;
                result.Data = dt;
                result.Count = recordCount;
                return result.ToJson();
            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                result.Data = "";
                return result.ToJson();
            }
        }
        /// <summary>
        /// 提交库存情况
        /// </summary>
        public string SaveStockSituationData(string PtypeID)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                bool SaveStockSituationData = Scheduling.GetToken(base.zenmefenCustomerId).SaveStockSituationData(PtypeID, base.ConnectionString);
                // A false return keeps Code at 0 and returns a retry message instead of throwing.
                if (SaveStockSituationData)
                {
                    result.Code = 1;
                    result.Data = "库存统报提交成功！";
                    return result.ToJson();
                }
                else
                {
                    result.Data = "系统错误,请重试！";
                    return result.ToJson();
                }

            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                result.Data = "系统错误,请重试！";
                return result.ToJson();
            }
        }

        public string SaveStockSituationDataPtype(Model.Web_Query.SaveStockSituationDataPtypeModel data)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                using (DbContext Context = new DbContext(DBType, ConnectionString))
                {
                    // The returned flag does not affect the response; Code becomes 1 whenever the
                    // call returns without throwing.
                    bool SaveStockSituationData = Scheduling.GetToken(base.zenmefenCustomerId).SaveStockSituationData(data, base.ConnectionString);
                    result.Code = 1;
                    return result.ToJson();
                }
            }
            catch (Exception ex)
            {
                result.Error(ex.Message);
                result.Data = "系统错误,请重试！";
                return result.ToJson();
            }
        }

    }
}
