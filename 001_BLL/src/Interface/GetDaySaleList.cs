/*
 * Serves day-sale report requests: each public method gets a back-end data interface from
 * InterfaceFactory using the IP code of the request model, fetches rows, and reworks them in
 * memory before wrapping them in a HashObject result with a status code string. The rework is
 * totals via LINQ Sum or DataTable.Compute, paging with Skip/Take or the inherited
 * GetDataTablePagingAfter, and grouping of detail rows by customer name. GetBTypeDaySaleSumReport
 * joins two fetches, the summary table and the first table of GetCollectionTotalDetailReport's
 * data set, into one dictionary. Methods with try/catch report failures as code "404" with
 * exception text, while GetPtypeList and GetDaySalePTypeUnitPriceDetail let exceptions reach the
 * caller.
 */
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    /// <summary>
    /// Declares no fields of its own, so calls share no state here; each method resolves its own
    /// interface through GetIPCode from BaseInterfaceBLL.
    /// </summary>
    public class GetDaySaleList : BaseInterfaceBLL
    {
        public GetDaySaleList()
        {

        }
        /// <summary>
        /// Both totals are summed over the full list before paging, so DayTurnover and CounterSum
        /// cover every row the interface returned, not only the page sent back. Convert.ToDecimal
        /// throws on non-numeric AmountIn or ConfigNum, and with no catch here the exception
        /// reaches the caller.
        /// </summary>
        public HashObject GetPtypeList(Model.JsonClass.GetDaySalePTypeList model)
        {
            HashObject htmlBack = HashObject.Create();
            DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(model));

            GetDaySalePTypeListOutputDto BackObj = new GetDaySalePTypeListOutputDto();

            BackObj.DataList = basePhoneInterface.GetDaySalePTypeList(model);

            var total = BackObj.DataList.Sum(x => Convert.ToDecimal(x.AmountIn));

            BackObj.DayTurnover = total.ToString();

            total = BackObj.DataList.Sum(x => Convert.ToDecimal(x.ConfigNum));

            BackObj.CounterSum = total.ToString();

            // int.Parse throws when PageSize is empty or not a number, and nothing here catches
            // it.
            var pageSize = int.Parse(model.PageSize);
            var PageIndex = 6992;

            //处理分页
            if (pageSize > RALMEVEL.ERPBLL.ERPCommon.ERPConst.One)
            {
                // The parsed PageSize acts as a page number: for a value n above ERPConst.One, (n
                // − ERPConst.One) × PageIndex rows are skipped and PageIndex rows taken. At or
                // below ERPConst.One the whole list is returned.
                BackObj.DataList = BackObj.DataList.Skip((pageSize - RALMEVEL.ERPBLL.ERPCommon.ERPConst.One) * PageIndex).Take(PageIndex).ToList();
            }

            return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "200", "", "", BackObj);
        }

        /// <summary>
        /// 客户商品单价明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetDaySalePTypeUnitPriceDetail(Model.JsonClass.GetDaySalePTypeUnitPriceDetailInputDto model)
        {
            HashObject htmlBack = HashObject.Create();
            DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(model));

            // Same paging scheme as GetPtypeList, with 7004 rows per page and no totals, so the
            // page is the only thing computed here.
            var BackObj = basePhoneInterface.GetDaySalePTypeUnitPriceDetail(model);

            var pageSize = int.Parse(model.PageSize);
            var PageIndex = 7004;

            //处理分页
            if(pageSize>RALMEVEL.ERPBLL.ERPCommon.ERPConst.One){
                BackObj=  BackObj.Skip((pageSize-RALMEVEL.ERPBLL.ERPCommon.ERPConst.One)*PageIndex).Take(PageIndex).ToList();
            }



            return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "200", "", "", BackObj);
        }

        /// <summary>
        /// 客户商品汇总报表  主结果  不分页
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetBTypeDaySaleSumReport(Model.JsonClass.GetBTypeDaySaleModel Model)
        {
            // code starts at "404" and turns to "200" once the interface is obtained. The catch
            // sets it back, so the returned code shows whether every fetch and sum finished.
            string code = "404";
            string message = "";
            string responseText = string.Empty;
            DataTable AfterUseData = new DataTable();

            Dictionary<string, object> Dic = new Dictionary<string, object>();
            HashObject htmlBack = HashObject.Create();
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(Model));
                code = "200";
                responseText = "";
                AfterUseData = basePhoneInterface.GetBTypeDaySaleSumReport(Model);

                // Compute sums each named column over all rows. A missing column makes Compute
                // throw, which the catch turns into code 404.
                if (AfterUseData.Rows.Count > 0)
                {
                    htmlBack.Add("TotalUse", AfterUseData.Compute("Sum(TotalUse)", "").ToString());
                    htmlBack.Add("TotalRetrun", AfterUseData.Compute("Sum(TotalRetrun)", "").ToString());
                    htmlBack.Add("TotalBlcAbolish", AfterUseData.Compute("Sum(TotalBlcAbolish)", "").ToString());
                    htmlBack.Add("TotalEliminated", AfterUseData.Compute("Sum(TotalEliminated)", "").ToString());
                    htmlBack.Add("TotalRetreat", AfterUseData.Compute("Sum(TotalRetreat)", "").ToString());
                    htmlBack.Add("TotalGiftNum", AfterUseData.Compute("Sum(TotalGiftNum)", "").ToString());
                    htmlBack.Add("TotalJoinIn", AfterUseData.Compute("Sum(TotalJoinIn)", "").ToString());
                    htmlBack.Add("TotalJoinOut", AfterUseData.Compute("Sum(TotalJoinOut)", "").ToString());
                    htmlBack.Add("TotalLess", AfterUseData.Compute("Sum(TotalLess)", "").ToString());
                    htmlBack.Add("TotalHaveRecord", AfterUseData.Compute("Sum(TotalHaveRecord)", "").ToString());
                    htmlBack.Add("TotalSaleQty", AfterUseData.Compute("Sum(TotalSaleQty)", "").ToString());
                    htmlBack.Add("TotalSaleAmount", AfterUseData.Compute("Sum(TotalSaleAmount)", "").ToString());
                }
                else
                {
                    // With no rows each total is the literal string "0/0" rather than a number, so
                    // clients get a different format for the empty case.
                    htmlBack.Add("TotalUse", "0/0");
                    htmlBack.Add("TotalRetrun", "0/0");
                    htmlBack.Add("TotalBlcAbolish", "0/0");
                    htmlBack.Add("TotalEliminated", "0/0");
                    htmlBack.Add("TotalRetreat", "0/0");
                    htmlBack.Add("TotalGiftNum", "0/0");
                    htmlBack.Add("TotalJoinIn", "0/0");
                    htmlBack.Add("TotalJoinOut", "0/0");
                    htmlBack.Add("TotalLess", "0/0");
                    htmlBack.Add("TotalHaveRecord", "0/0");
                    htmlBack.Add("TotalSaleQty", "0/0");
                    htmlBack.Add("TotalSaleAmount", "0/0");
                }

                // The second query is built from the same request fields. Its first table becomes
                // ATypeGatherList items, and an empty table leaves ATL as an empty list rather
                // than null.
                GetCollectionTotalSumReportObj BackObj = new GetCollectionTotalSumReportObj();


                BackObj.StartDate = Model.StartDate;
                BackObj.IPCode = GetIPCode(Model);
                BackObj.EndDate = Model.EndDate;
                BackObj.UserCode = Model.UserCode;
                BackObj.TypeID = Model.TypeID;
                BackObj.TypeCode = Model.TypeCode;
                BackObj.BTypeCode = Model.BTypeCode;
                BackObj.GTypeCode = Model.BTypeCode;
                BackObj.PTypeName = "";

                DataSet set = basePhoneInterface.GetCollectionTotalDetailReport(BackObj);
                List<ATypeGatherList> ATL = new List<ATypeGatherList>();
                // Tables[0] is indexed directly, so a data set without tables throws and is
                // reported through the catch.
                if (set.Tables[0].Rows.Count > 0)
                {
                    DBUtility.Common.JsonHelper jsonhelper = new DBUtility.Common.JsonHelper();
                    var ss = set.Tables[0];
                    ATL = jsonhelper.DataTableToList<ATypeGatherList>(ss);
                }
                // Dic is filled only after both queries succeed. On an exception it stays empty
                // and is still returned as the data with code 404.
                Dic.Add("DataTable", htmlBack);
                Dic.Add("ATypeGatherList", ATL);

            }
            catch (Exception ex)
            {
                code = "404";
                responseText = "请求出错" + ex.Message;
                message = "";
            }

            return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), code, responseText, message, Dic);
        }

        /// <summary>
        /// 客户商品汇总报表   明细种皮
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject GetBTypeDaySaleDetailReport(Model.JsonClass.GetBTypeDaySaleModel Model)
        {
            string code = "404";
            string message = "";
            string responseText = string.Empty;
            DataTable AfterUseData = new DataTable();

            HashObject htmlBack = HashObject.Create();
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(Model));
                code = "200";
                responseText = "";
                AfterUseData = basePhoneInterface.GetBTypeDaySaleDetailReport(Model);

                if (AfterUseData.Rows.Count > 0)
                {
                    //分页  
                    if (Model.PageSize != "")
                    {
                        // GetDataTablePagingAfter receives PageSize minus ERPConst.One, so
                        // PageSize works as a page number. An empty string skips paging,
                        // non-numeric text makes int.Parse throw and yields 404, and an empty
                        // result is returned unpaged.
                        AfterUseData = GetDataTablePagingAfter(AfterUseData, int.Parse(Model.PageSize) - RALMEVEL.ERPBLL.ERPCommon.ERPConst.One);
                    }



                }
                else
                {
                    responseText = "";
                }

            }
            catch (Exception ex)
            {
                code = "404";
                responseText = "请求出错" + ex.Message;
                message = ""; ;
            }

            // AfterUseData is returned even after an exception, holding what it had when the error
            // happened, an empty table if the fetch itself failed.
            return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), code, responseText, message, AfterUseData);
        }

        /// <summary>
        /// 客户商品汇总
        /// </summary>
        /// <returns></returns>
        public HashObject GetCollectionTotalSumReport(Model.JsonClass.GetCollectionTotalSumReportObj back)
        {


            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(back));

                DataTable dt = new DataTable();
                DataTable ds = new DataTable();
                ds = basePhoneInterface.GetCollectionTotalSumReport(back);


                RALMEVEL.HashObject.HashObject htmlBack = HashObject.Create();


                // PTypeSubHJ is the sum of GetCollectionTotalReportEnd over every row, and TmpSub
                // is the same table serialized to JSON, so the client gets both the total and the
                // rows.
                htmlBack.Add("PTypeSubHJ", ds.Compute("Sum(GetCollectionTotalReportEnd)", "").ToString());
                htmlBack.Add("TmpSub", new DBUtility.Common.JsonHelper().DataTableToJson(ds));


                return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "200", "", "", htmlBack);


            }
            catch (Exception ex)
            {
                // Unlike the methods that catch into responseText with a prefix, this puts the
                // full ex.ToString(), stack trace included, in the response text and an empty
                // string as data.
                return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "404", ex.ToString(), "", "");
            }


        }


        /// <summary>
        /// 客户商品汇总二级详细
        /// </summary>
        /// <returns></returns>
        public HashObject GetCollectionTotalDetailReport(Model.JsonClass.GetCollectionTotalSumReportObj back)
        {



            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = DBUtility.PhoneInterface.InterfaceFactory.GetInterface(GetIPCode(back));

                DataSet ds = basePhoneInterface.GetCollectionTotalDetailReport(back);

                List<Dictionary<string, object>> outobj = new List<Dictionary<string, object>>();
                // One entry is built per distinct BTypeName, taken from the first row of that
                // customer, and it carries all of that customer's rows as its sub-table.
                HashSet<string> seenBType = new HashSet<string>();
                foreach (DataRow ROW in ds.Tables[0].Rows)
                {
                    // HashSet.Add returns false for a name already seen, so later rows of that
                    // customer are skipped at this level. They still appear in the sub-table built
                    // from the first row.
                    if (!seenBType.Add(ROW["BTypeName"].ToString()))
                    {
                        continue;
                    }
                    DataTable inobj1 = new DataTable();
                    // Clone copies only the columns and ImportRow copies each matching row, so the
                    // sub-table has the source schema and only this customer's rows.
                    inobj1 = ds.Tables[0].Clone();
                    DataRow[] drdata;
                    // Single quotes in the name are doubled so the filter stays a valid string
                    // literal: a name A'B gives the filter BTypeName ='A''B'. Each distinct name
                    // runs a full Select over the table.
                    drdata = ds.Tables[0].Select("BTypeName ='" + ROW["BTypeName"].ToString().Replace("'", "''") + "'");
                    foreach (var item in drdata)
                    {
                        inobj1.ImportRow(item);
                    }

                    Dictionary<string, object> InObj = new Dictionary<string, object>();

                    // BigType, BigTypeName and PTypeSubHJ come from the customer's first row. If
                    // they differ across that customer's rows, only the first value is reported.
                    InObj.Add("BTypeName", ROW["BTypeName"].ToString());
                    InObj.Add("BigType", ROW["BigType"].ToString());
                    InObj.Add("BigTypeName", ROW["BigTypeName"].ToString());
                    InObj.Add("PTypeSubHJ", ROW["PTypeSubHJ"].ToString());
                    InObj.Add("TmpSub", inobj1);

                    outobj.Add(InObj);
                }

                return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "200", "",
                    "", outobj);



            }
            catch (Exception ex)
            {
                return HashObject.Create(RALMEVEL.HashObject.InterfaceFactory.GetResult(), "404", ex.ToString(),
                    "", "");
            }


        }




        /// <summary>
        /// 客户商品销售汇总报表分页
        /// </summary>
        public class ATypeGatherList
        {
            public ATypeGatherList()
            {

            }
            /// <summary>
            /// Within this class, filled only in GetBTypeDaySaleSumReport from the first table of
            /// the detail data set, and returned under the ATypeGatherList key. All four values are
            /// kept as text.
            /// </summary>
            public string ATypeID { get; set; }

            public string ATypeCode { get; set; }

            public string ATypeName { get; set; }

            public string ATypeTotal { get; set; }
        }
    }
}
