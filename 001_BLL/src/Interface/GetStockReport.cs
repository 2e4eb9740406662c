/*
 * Serves the stock, receivable and payable reports and the stock-quantity lookups. Each public
 * method resolves a database handle for the request's EditionName through
 * GraspBaseDataBLL.InstanceLocalDbData and runs one data-layer query, mostly on
 * GetStockReportDAL.Instance. It then shapes the rows: it pages them, attaches image resources
 * through File_PTypeFile, adds any missing columns, or matches rows to the requested product IDs.
 * Finally it wraps the result in a HashObject or HashObjectList with the rows as JSON. The class
 * keeps no fields, so calls do not depend on each other or on call order. GetBillMath, GetMath and
 * GetBillTotal format the amounts of an already loaded bill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RALMEVEL.HashObject;
using DBUtility.PhoneInterface;
using MobileBaseInterface.Model;
using static Model.JsonClass;
using DBUtility;
using Model;

namespace BLL.Interface
{
	/// <summary>
	/// Holds no state of its own; the page size NewPageSize comes from BaseInterfaceBLL, and every
	/// method reaches data only through the singletons it calls, so one instance can serve any
	/// sequence of requests.
	/// </summary>
	public class GetStockReport : BaseInterfaceBLL
	{
		public GetStockReport()
		{
		}

		/// <summary>
		/// 获取进销存流水账查询  报表
		/// </summary>
		public HashObjectList GetStockDetailReport(GetStockDetailReportRootObject model)
		{
			DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
          
			// The handle is chosen by edition name and passed unchanged into the query, so a
			// request's EditionName decides which data layer answers it.
			DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
			// Passed by ref, so the query can replace it. If the query leaves it alone, the caller
			// receives "0" under the Count key.
			string sKDate = "0";
			// Returns the full unpaged result; paging happens afterwards in memory, not in the
			// query.
			dtResult = FindStockQtyTransform.Instance.GetStockDetailReport(BaseData, model, ref sKDate);
			// CountNub is a 1-based page number and GetPageTable takes a 0-based index, so page 1
			// becomes 0. The value for the Count key is set before paging, so it covers the whole
			// result rather than the page shown.
			dtResult = GetPageTable(dtResult, DBUtility.CommonHelper.StrToInt(model.CountNub) - 1);

			// Runs after paging, so image files are resolved only for the rows of the page
			// actually returned.
			dtResult = CommonRegionDAL.File_PTypeFile(ConfigSet.Instance.GetResourcesFile("Img"), dtResult, StringConstant.ImgLarge);

			// The response is always a list holding exactly one HashObject, with the page rows as
			// JSON and the value filled by the query.
			HashObjectList oHashObjectList = new HashObjectList();
			HashObject oHashObject = new HashObject();
			oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtResult));
			oHashObject.Add(StringConstant.Count, sKDate);
			oHashObjectList.Add(oHashObject);

			return oHashObjectList;
		}

        /// <summary>
        /// 应收款统计  合计 
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public DataTable GetStockARTotalReport(string EditionName, string DbName, string stypeid, string KTypeID_, string Loginid)
        {
            // Pure pass-through: no paging, no extra columns, and the caller receives the data
            // layer's table unchanged.
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(EditionName);
            return DataDLL.report.GetStockReportDAL.Instance.GetStockARTotalReport(BaseData, DbName, stypeid, KTypeID_, Loginid);
        }
        /// <summary>
        /// 销售统计   按客户
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetSaleTotalReport(GetStockARTotalReport model)
        {
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);

            // Unlike the detail report, no paging is applied here, so every row the query returns
            // goes back to the caller.
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetSaleTotalReport(BaseData, model);

            return dtResult;
        }




        /// <summary>
        /// 进销存分析视图
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="SortID">代表当前哪个排序  0 成本价  默认  1 销售价 2 最近采购价 3 最近销售价  4 最近采购加权总价 5 最近销售加权总价</param>
        /// <param name="KTypeID_"></param>
        /// <param name="PTypeID_"></param>
        /// <param name="j"></param>
        /// <param name="CountNub"></param>
        /// <param name="UserId"></param>
        /// <param name="DbName"></param>
        /// <param name="NotZero">0代表不显示零 1显示零</param>
        /// <returns></returns>
        public HashObjectList GetLinearList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string CountNub, string UserId, string DbName, int NotZero)
		{

			DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(EditionName);
			DataTable dtReport = DataDLL.Common.CommonHelper.Create_DataTable();

			// Despite its name this holds the page size. Paging for this report is done inside the
			// query by size and offset, not by GetPageTable.
			int pageIndex = BaseInterfaceBLL.NewPageSize;
			// Converts the 1-based page in CountNub into a row offset. For example, with a page
			// size of 20, CountNub "3" gives (3 - 1) * 20 = 40, and CountNub "1" gives 0.
			int startIndex = (DBUtility.CommonHelper.StrToInt(CountNub) - 1) * pageIndex;

			int TotalCount = 1000;      //代表是数据库中总共有多少条数据
            // Both strings are output values of the query; they go back to the caller under the
            // CaigouPrice and DateTime keys.
            string ibct_NameSort = "", strOk = "";
			dtReport = DataDLL.report.GetStockReportDAL.Instance.GetLinearList(BaseData, EditionName, SortID, KTypeID_, PTypeID_,STypeID_, j, UserId, DbName, NotZero, ref TotalCount, pageIndex, startIndex, ref ibct_NameSort, ref strOk);

            // Each check adds a string column only when the query did not produce it. The JSON
            // then always carries these keys, and the Contains test stops Columns.Add from
            // throwing on a name that already exists, so repeating a check does nothing.
            if ((dtReport.Columns.Contains(StringConstant.KWTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.KWTypeRecID, typeof(string));
            }
            if ((dtReport.Columns.Contains(StringConstant.BTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.BTypeRecID, typeof(string));
            }

            if ((dtReport.Columns.Contains(StringConstant.KWTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.KWTypeRecID, typeof(string));
            }

            if ((dtReport.Columns.Contains(StringConstant.TranTypeID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.TranTypeID, typeof(string));
            }

            if ((dtReport.Columns.Contains(StringConstant.BandPKQtyCheck) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.BandPKQtyCheck, typeof(string));
            }
            if ((dtReport.Columns.Contains(StringConstant.BTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.BTypeRecID, typeof(string));
            }
            if ((dtReport.Columns.Contains(StringConstant.BandKCQtyCheck) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.BandKCQtyCheck, typeof(string));
            }
            if ((dtReport.Columns.Contains(StringConstant.BandArAryCheck) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.BandArAryCheck, typeof(string));
            }
            if ((dtReport.Columns.Contains(StringConstant.KTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtReport.Columns.Add(StringConstant.KTypeRecID, typeof(string));
            }

			HashObjectList oHashObjectList = new HashObjectList();
			HashObject oHashObject = new HashObject();
			// Only the rows of the requested page come back, because the query already applied
			// pageIndex and startIndex.
			oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtReport));
			oHashObject.Add(StringConstant.CaigouPrice, ibct_NameSort);
            oHashObject.Add(StringConstant.DateTime, strOk);
            
			oHashObjectList.Add(oHashObject);
			return oHashObjectList;
		}


		/// <summary>
		/// 获取库存明细账  报表已启用
		/// </summary>
		public List<GetStockCargo> GetStockCargoReport(string EditionName, string DbName, string KTypeID_, string CountNub, string LoginID, string CargoID)
		{
			// Stays empty when the requested page lies past the end of the data, and that empty
			// list is returned as is.
			List<GetStockCargo> oListData = new List<GetStockCargo>();
			DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(EditionName);
			DataTable dtData = DataDLL.Common.CommonHelper.Create_DataTable();
			// The query returns every row for the cargo. This method pages in memory with a fixed
			// page size of 10, not NewPageSize.
			dtData = DataDLL.report.GetStockReportDAL.Instance.GetStockCargoReport(BaseData, DbName, KTypeID_, LoginID, CargoID);

			var pagelen = dtData.Rows.Count;
			var page = CommonHelper.StrToInt(CountNub);
			int start, end;

			// Computes a half-open row window. Page 1 gives rows 0 to 9, and page 3 gives start 20
			// and end 30, the same as the general formula.
			if (page == 1)
			{
				start = 0;
				end = 10;
			}
			else
			{
				start = 10 * (page - 1);
				end = 10 * page;
			}

			// With 25 rows, page 3 has its end clamped to 25 and yields 5 rows, while page 4
			// starts at 30 and returns the empty list. A start equal to the row count also yields
			// nothing, because the loop does not run.
			if (start > pagelen) return oListData;
			if (end > pagelen) end = pagelen;


			// The totals cover all rows, not just the current page. A Total or Qty cell that is
			// empty after StrToDBNull is skipped rather than counted as zero.
			double SumQty = 0, SumTotal = 0;

			for (int i = 0; i < dtData.Rows.Count; i += 1)
			{
				if (!CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Total]).IsNullOrEmpty())
				{
                    SumTotal += CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Total]).ToDouble();
				}
				if (!CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Qty]).IsNullOrEmpty())
				{
                    SumQty += CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Qty]).ToDouble();
				}
			}



			// Copies only the rows inside the window into result objects. Every field goes through
			// StrToDBNull, so each cell arrives as a string.
			for (int i = start; i < end; i += 1)
			{
				// Another reference to the same list, so each Add lands in the list the method
				// returns.
				List<GetStockCargo> oListConfigData = oListData;
				GetStockCargo oConfigData = new GetStockCargo();
				oConfigData.CargoID = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.CargoID]);
				oConfigData.CargoName = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.CargoName]);
				oConfigData.PTypeID_ = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.PTypeID_]);
				oConfigData.PTypeCode = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.PTypeCode]);
				oConfigData.PTypeName = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.PTypeName]);
				oConfigData.Standard = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Standard]);
				oConfigData.Type = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Type]);
				oConfigData.Area = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Area]);
				oConfigData.PerMitNo = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.PerMitNo]);
				oConfigData.Vendor = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Vendor]);
				oConfigData.Qty = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Qty]);
				oConfigData.Unit = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.Unit]);
				oConfigData.UQty = CommonHelper.StrToDBNull(dtData.Rows[i][StringConstant.UQty]);
				// The grand totals are repeated on every item of the page as strings, so the
				// client can read them from any single row.
				oConfigData.SumQty = SumQty.ToString();
				oConfigData.SumTotal = SumTotal.ToString();
				oListConfigData.Add(oConfigData);
			}
			return oListData;
		}
        /// <summary>
        /// 按废料-辅材-修配-商品-材料显示库存报表
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="STypeID_"></param>
        /// <returns></returns>
        public HashObjectList GetStockAreaReport(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string CountNub, string UserId, string DbName, string CargoID,string IsMoveBill,string KWTypeID, GetStockAreaReportRootObject model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(EditionName);
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            int TotalCount = 0;

            var sqlSelect = "";
            var sqlOrderBy = "";


            // Passed by ref to the query and returned under the RecordCount key; it stays "0" if
            // the query does not set it.
            string strLinqList = "0";
           dtResult = InterfaceBaseDAL.StockAreaReport(BaseData, model, ref strLinqList);
            // Both values are read from the full unpaged table, with an empty string as the
            // fallback. They go back under CaigouPrice and DateTime, not under the names of the
            // columns they come from.
            sqlSelect = DBUtility.CommonHelper.DBONull(dtResult, StringConstant.CostPrice, "").ToString();
            sqlOrderBy = DBUtility.CommonHelper.DBONull(dtResult, StringConstant.LinqList, "").ToString();

            // A CountNub of "0" skips paging and returns every row. Any other value is treated as
            // a 1-based page and passed to GetPageTable as page minus one.
            if (CountNub != "0")
            {
                dtResult = GetPageTable(dtResult, CommonHelper.StrToInt(CountNub) - 1);
            }
            // Image files are attached after paging, so only the rows being returned are
            // processed.
            dtResult = CommonRegionDAL.File_PTypeFile(ConfigSet.Instance.GetResourcesFile("Img"), dtResult, StringConstant.ImgStockArea);

            HashObjectList oHashObjectList = new HashObjectList();
            HashObject oHashObject = new HashObject();
            oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtResult));
            oHashObject.Add(StringConstant.CaigouPrice, sqlSelect);
            oHashObject.Add(StringConstant.DateTime, sqlOrderBy);
            oHashObject.Add(StringConstant.RecordCount, strLinqList);
            oHashObjectList.Add(oHashObject);
            return oHashObjectList;
        }

        /// <summary>
        /// 保存商品的安全库存数据
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool SavePtypeStockQty(GetPTypeStockQtyObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            // Returns the data layer's success flag unchanged; no check or conversion happens at
            // this level.
            return DataDLL.report.GetStockReportDAL.Instance.SavePtypeStockQty(BaseData, back);


        }


        /// <summary>
        /// 删除商品的安全库存数据
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool DelPtypeStockQty(GetPTypeStockQtyObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            // Like the save call, this hands the request to the data layer and returns its flag as
            // is.
            return DataDLL.report.GetStockReportDAL.Instance.DelPtypeStockQty(BaseData, back);
        }

        /// <summary>
        /// 获取商品的安全库存数据
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetPTypeStockQty(GetPTypeStockQtyObject back)
        {
            
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            DataTable dt = DataDLL.Common.CommonHelper.Create_DataTable();
            // For this one KWTypeID value the query's table is returned directly. Any other value
            // goes through the batch path below, which builds one answer per requested product.
            if (back.KWTypeID == "31002")
            {
                dt = DataDLL.report.GetStockReportDAL.Instance.GetPTypeStockQty(BaseData, back);
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dt);
            }
            else
            {
                GetBatchPTypeStockQtyObject model = new GetBatchPTypeStockQtyObject();
                string PTypeIDs = string.Empty;
                DBUtility.GraspBaseData BASE;
                List<PTypeQty> listQty;
                PTypeQty oQty;
                // Joins the requested product IDs with '^'. For example, IDs A and B build "A^B^",
                // which TrimEnd turns into "A^B".
                for (int i = 0; i < back.PTypeQty.Count(); i += 1)
                {
                    PTypeIDs += back.PTypeQty[i].PTypeID + "^";
                }
                model.EditionName = back.EditionName;
                model.LoginID = back.LoginID;
                model.DbName = back.DbName;
                model.SKTypeID_ = back.SKTypeID_;
                model.KTypeID_ = back.KTypeID_;
                // These filter fields are set to empty strings instead of being copied from the
                // request, so they never take values from the caller.
                model.FQty = "";
                model.CargoID = back.CargoID;
                model.KWTypeID = back.KWTypeID;
                model.YearCount = back.YearCount;
                model.PTypeIDs = PTypeIDs.TrimEnd(new char[] { '^' });
                model.FTotal = "";
                model.Year = "";
                model.Month = "";
				model.ChackDate = "";
                dt = DataDLL.report.GetStockReportDAL.Instance.GetBatchPTypeStockQty(BaseData, model);

                BASE = GraspBaseDataBLL.Instance;
                listQty = new List<PTypeQty>();
                oQty = null;
                // Walks the requested products in request order, so the output follows the
                // caller's list and not the order of the query rows.
                for (int i = 0; i < back.PTypeQty.Count(); i += 1)
                {
                    oQty = new PTypeQty();
                    // Converts the product ID into its numeric record ID for this database and
                    // edition; the record ID is set on every item, matched or not.
                    int recId = BASE.GraspBaseDataID(back.DbName, back.EditionName, GraspBaseDataEnum.PType, back.PTypeQty[i].PTypeID);
                    oQty.PTypeRecID = recId.ToString();
                    for (int r = 0; r < dt.Rows.Count; r += 1)
                    {
                        // An exact, case-sensitive string match against the PTypeID column. A
                        // matched item takes that row's StockQty value.
                        if (back.PTypeQty[i].PTypeID == dt.Rows[r][StringConstant.PTypeID].ToString())
                        {
                            oQty.PTypeID = back.PTypeQty[i].PTypeID.ToString();
                            oQty.StockQty = dt.Rows[r][StringConstant.StockQty].ToString();
                            listQty.Add(oQty);
                        }
                    }
                    // A product with no matching row still appears, with stock "0". For example, a
                    // request for A and B with a row only for A at 5 yields A = 5 and B = 0.
                    if (string.IsNullOrEmpty(oQty.StockQty))
                    {
                        oQty.PTypeID = back.PTypeQty[i].PTypeID.ToString();
                        oQty.StockQty = "0";
                        listQty.Add(oQty);
                    }
                }
                // The list is sent as the data of a Success response, with empty message fields.
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", listQty);
            }


        }

        /// <summary>
        /// 获取商品的安全库存数据
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetXNPTypeStockQty(GetPTypeStockQtyObject back)
        {

            DataTable dt = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            // Same split as GetPTypeStockQty, but both branches query the XN/NP stored data
            // instead of the regular stock tables.
            if (back.KWTypeID == "31002")
            {
                dt = DataDLL.report.GetStockReportDAL.Instance.GetXNPTypeStockQty(BaseData, back);
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dt);
            }
            else
            {
                GetBatchPTypeStockQtyObject model = new GetBatchPTypeStockQtyObject();
                string PTypeIDs = string.Empty;
                DBUtility.GraspBaseData BASE;
                List<PTypeQty> listQty;
                PTypeQty oQty;
                for (int i = 0; i < back.PTypeQty.Count(); i += 1)
                {
                    PTypeIDs += back.PTypeQty[i].PTypeID + "^";
                }
                model.EditionName = back.EditionName;
                model.LoginID = back.LoginID;
                model.DbName = back.DbName;
                model.SKTypeID_ = back.SKTypeID_;
                model.KTypeID_ = back.KTypeID_;
                model.FQty = "";
                model.CargoID = back.CargoID;
                model.KWTypeID = back.KWTypeID;
                model.YearCount = back.YearCount;
                model.PTypeIDs = PTypeIDs.TrimEnd(new char[] { '^' });
                model.FTotal = "";
                model.Year = "";
                model.Month = "";
				model.ChackDate = "";
                // The batch query here returns rows keyed by PTypeID_, with the amount in the Qty
                // column, and the matching below reads those columns.
                dt = DataDLL.report.GetStockReportDAL.Instance.GetBatchNPPTypeStockQty(BaseData, model);

                BASE = GraspBaseDataBLL.Instance;
                listQty = new List<PTypeQty>();
                oQty = null;
                for (int i = 0; i < back.PTypeQty.Count(); i += 1)
                {
                    oQty = new PTypeQty();
                    int recId = BASE.GraspBaseDataID(back.DbName, back.EditionName, GraspBaseDataEnum.PType, back.PTypeQty[i].PTypeID);
                    oQty.PTypeRecID = recId.ToString();
                    for (int r = 0; r < dt.Rows.Count; r += 1)
                    {
                        // Compares against PTypeID_ rather than PTypeID, because that is the key
                        // column this query returns.
                        if (back.PTypeQty[i].PTypeID == dt.Rows[r][StringConstant.PTypeID_].ToString())
                        {
                            oQty.PTypeID = back.PTypeQty[i].PTypeID.ToString();
                            oQty.StockQty = dt.Rows[r][StringConstant.Qty].ToString();
                            listQty.Add(oQty);
                        }
                    }
                    // Products without a matching row default to "0", so every requested ID
                    // appears in the output.
                    if (string.IsNullOrEmpty(oQty.StockQty))
                    {
                        oQty.PTypeID = back.PTypeQty[i].PTypeID.ToString();
                        oQty.StockQty = "0";
                        listQty.Add(oQty);
                    }
                }
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", listQty);
            }
        }

        /// <summary>
        /// 获取商品的安全库存数据
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetBatchPTypeStockQty(GetBatchPTypeStockQtyObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            // The query receives the raw PTypeIDs string; the split and clean-up below affect only
            // the matching.
            DataTable dt = DataDLL.report.GetStockReportDAL.Instance.GetBatchPTypeStockQty(BaseData, back);
            DBUtility.GraspBaseData BASE = GraspBaseDataBLL.Instance;
            List<PTypeQty> listQty = new List<PTypeQty>();
            PTypeQty oQty = null;
            // A null PTypeIDs throws a NullReferenceException here. An empty string splits into
            // one empty ID, which still produces one item with stock "0".
            string[] PTypeIDs = back.PTypeIDs.Split(new char[] { '^' });
            for (int i = 0; i < PTypeIDs.Length; i += 1)
            {
                // Removes every SingleQuote occurrence and writes the cleaned ID back into the
                // array, so the record lookup, the comparison and the returned PTypeID all use the
                // cleaned form.
                PTypeIDs[i] = PTypeIDs[i].Replace(StringConstant.SingleQuote, "");
                oQty = new PTypeQty();
                int recId = BASE.GraspBaseDataID(back.DbName, back.EditionName, GraspBaseDataEnum.PType, PTypeIDs[i]);
                oQty.PTypeRecID = recId.ToString();
                for (int r = 0; r < dt.Rows.Count; r += 1)
                {
                    // Matches against the PTypeID column and takes StockQty from the matched row.
                    if (PTypeIDs[i] == dt.Rows[r][StringConstant.PTypeID].ToString())
                    {
                        oQty.PTypeID = PTypeIDs[i].ToString();
                        oQty.StockQty = dt.Rows[r][StringConstant.StockQty].ToString();
                        listQty.Add(oQty);
                    }
                }
                // No matching row means the product is still returned, with stock "0".
                if (string.IsNullOrEmpty(oQty.StockQty))
                {
                    oQty.PTypeID = PTypeIDs[i].ToString();
                    oQty.StockQty = "0";
                    listQty.Add(oQty);
                }
            }
            return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", listQty);
        }
        public HashObject GetBatchNPPTypeStockQty(GetBatchPTypeStockQtyObject back)
        {
            DataTable dt = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.GraspBaseData BASE = GraspBaseDataBLL.Instance;
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            List<PTypeQty> listQty = new List<PTypeQty>();
            PTypeQty oQty = null;
            dt = DataDLL.report.GetStockReportDAL.Instance.GetBatchNPPTypeStockQty(BaseData, back);
            // Unlike GetBatchPTypeStockQty, the IDs are split but not stripped of quotes, so they
            // must match the PTypeID_ values exactly as they were sent.
            string[] PTypeIDs = back.PTypeIDs.Split(new char[] { '^' });
            for (int i = 0; i < PTypeIDs.Length; i += 1)
            {
                oQty = new PTypeQty();
                int recId = BASE.GraspBaseDataID(back.DbName, back.EditionName, GraspBaseDataEnum.PType, PTypeIDs[i]);
                oQty.PTypeRecID = recId.ToString();
                for (int r = 0; r < dt.Rows.Count; r += 1)
                {
                    // The key is PTypeID_ and the amount is read from Qty, the column names this
                    // query returns.
                    if (PTypeIDs[i] == dt.Rows[r][StringConstant.PTypeID_].ToString())
                    {
                        oQty.PTypeID = PTypeIDs[i].ToString();
                        oQty.StockQty = dt.Rows[r][StringConstant.Qty].ToString();
                        listQty.Add(oQty);
                    }
                }
                if (string.IsNullOrEmpty(oQty.StockQty))
                {
                    oQty.PTypeID = PTypeIDs[i].ToString();
                    oQty.StockQty = "0";
                    listQty.Add(oQty);
                }
            }
            return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", listQty);
        }





        /// <summary>
        /// 按废料-辅材-修配-商品-材料显示库存报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetXNStockAreaReport(GetXNStockAreaReport back)
        {
            HashObjectList data = new HashObjectList();
            HashObject oHashObject = new HashObject();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetXNStockAreaReport(BaseData, back);
            // Adds each column the query did not return, so the JSON always has these keys. The
            // Contains check keeps Columns.Add from throwing on a duplicate name.
            if ((dtResult.Columns.Contains(StringConstant.KWTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtResult.Columns.Add(StringConstant.KWTypeRecID, typeof(string));
            }
            if ((dtResult.Columns.Contains(StringConstant.BTypeRecID) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtResult.Columns.Add(StringConstant.BTypeRecID, typeof(string));
            }
            if ((dtResult.Columns.Contains(StringConstant.Unit) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtResult.Columns.Add(StringConstant.Unit, typeof(string));
            }
            if ((dtResult.Columns.Contains(StringConstant.BatchNoClass) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtResult.Columns.Add(StringConstant.BatchNoClass, typeof(string));
            }
            if ((dtResult.Columns.Contains(StringConstant.PTypeLogClass) ? 1 : 0) == 0)
            {
                DataColumn dcColor = dtResult.Columns.Add(StringConstant.PTypeLogClass, typeof(string));
            }

            // A CountNub of "0" returns all rows, and any other value is a 1-based page passed to
            // GetPageTable as page minus one.
            if (back.CountNub != "0")
            {
                dtResult = GetPageTable(dtResult, CommonHelper.StrToInt(back.CountNub) - 1);
            }

            // These two values are read after paging, from the page table. If DBONull finds
            // nothing, DefaultYearMonth is used. YNYear goes under DateTime and YNMonth under
            // CaigouPrice.
            oHashObject.Add(StringConstant.DateTime, DBUtility.CommonHelper.DBONull(dtResult, StringConstant.YNYear, StringConstant.DefaultYearMonth).ToString());
            oHashObject.Add(StringConstant.CaigouPrice, DBUtility.CommonHelper.DBONull(dtResult, StringConstant.YNMonth, StringConstant.DefaultYearMonth).ToString());
            oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtResult));

            data.Add(oHashObject);
            return data;
        }





        /// <summary>
        /// 应收帐 列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObjectList GetReceivableList(Model.JsonClass.GetReceivableListReportRootObject model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();

            // Passed by ref so the query can return the grand total. It starts at zero, so the
            // response shows 0 if the query sets nothing.
            decimal totalAmount = 0;
            totalAmount = 0;
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetReceivableList(BaseData, model, ref totalAmount);

            // Paging is always applied here; there is no "0" value that returns every row. Page 1
            // becomes index 0.
            dtResult = GetPageTable(dtResult, CommonHelper.StrToInt(model.CountNub) - 1);
            dtResult = CommonRegionDAL.File_PTypeFile(ConfigSet.Instance.GetResourcesFile("Img"), dtResult, StringConstant.ImgReceivable);

            HashObjectList oHashObjectList = new HashObjectList();
            HashObject oHashObject = new HashObject();
            // Added as a decimal, not a string, after paging, so it still holds the total over the
            // whole unpaged result.
            oHashObject.Add(StringConstant.Count, totalAmount);
            oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtResult));
            oHashObjectList.Add(oHashObject);
            return oHashObjectList;
        }

        /// <summary>
        /// 应付帐 列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObjectList GetPayableListReport(Model.JsonClass.GetReceivableListReportRootObject model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();

            // Filled by the query with the total over every row and returned as a decimal under
            // Count, while the rows are paged.
            decimal totalAmount = 0;
            totalAmount = 0;
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetPayableListReport(BaseData, model, ref totalAmount);

            // Always pages; CountNub "1" selects index 0, like the receivable list.
            dtResult = GetPageTable(dtResult, CommonHelper.StrToInt(model.CountNub) - 1);
            dtResult = CommonRegionDAL.File_PTypeFile(ConfigSet.Instance.GetResourcesFile("Img"), dtResult, StringConstant.ImgPayable);

            HashObjectList oHashObjectList = new HashObjectList();
            HashObject oHashObject = new HashObject();
            oHashObject.Add(StringConstant.Count, totalAmount);
            oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dtResult));
            oHashObjectList.Add(oHashObject);
            return oHashObjectList;
        }

        /// <summary>
        /// 获取点结转账 之后 的往来部分余额金额
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BTypeID_"></param>
        /// <returns></returns>
        public DataTable GetBTypeARAPTotalBalance(string EditionName,string DbName, string LoginID, string STypeID_, string BTypeID_ )
        {
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(EditionName);
            // Turns a '^'-separated ID list into a quoted list for the query. A null becomes
            // empty. Each SingleQuote inside is doubled before the whole string is wrapped, so the
            // wrapping quotes are not doubled. Replacing '^' runs last, so the doubling step never
            // touches what QuoteSeparator inserts. An empty input reaches the query as two
            // SingleQuote strings.
            BTypeID_ = (BTypeID_ ?? string.Empty).Replace(StringConstant.SingleQuote, StringConstant.SingleQuote + StringConstant.SingleQuote);
            BTypeID_ = StringConstant.SingleQuote + BTypeID_ + StringConstant.SingleQuote;
            BTypeID_ = BTypeID_.Replace("^", StringConstant.QuoteSeparator);

            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetBTypeARAPTotalBalance(BaseData,DbName,LoginID, STypeID_, BTypeID_);
            return dtResult;
        }
        
        /// <summary>
        ///报表  按仓别分组和所有商品混合列出来
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetStockCargoAreaReport(GetStockCargoAreaReportObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            int pageIndex = BaseInterfaceBLL.NewPageSize;
            // The 1-based page number is read from SalesManID here, not from CountNub. For
            // example, SalesManID "2" gives an offset of one page size.
            int startIndex = (CommonHelper.StrToInt(back.SalesManID) - 1) * pageIndex;

            string strCostPrice = "";
            string strLinqList = "";

            // The query runs outside the try block, so its exceptions reach the caller; only
            // building the response is caught.
            var dt = DataDLL.report.GetStockReportDAL.Instance.GetStockCargoAreaReport(BaseData, back, pageIndex, startIndex, ref strCostPrice, ref strLinqList);
            try
            {
                HashObject oHashObject = new HashObject();
                // strLinqList goes back under DateTime and strCostPrice under CaigouPrice. The
                // whole HashObject is nested as the data of the Success response.
                oHashObject.Add(StringConstant.DateTime, strLinqList);
                oHashObject.Add(StringConstant.CaigouPrice, strCostPrice);
                oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dt));
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", oHashObject);
            }
            catch
            {
                // The failure response carries status "0", Fail and FailMessage with empty data,
                // in place of a thrown exception.
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

        /// <summary>
        ///报表  按仓库商品列出来
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetCargoPTypeReport(GetCargoPTypeReportObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            int pageIndex = BaseInterfaceBLL.NewPageSize;
            // Converts the 1-based CountNub into a row offset for the query; page 1 starts at
            // offset 0.
            int startIndex = (CommonHelper.StrToInt(back.CountNub) - 1) * pageIndex;

            string strCostPrice = "";
            string strLinqList = "";
            // Runs before the try block, so a failing query is not turned into the Fail response.
            var dt = DataDLL.report.GetStockReportDAL.Instance.GetCargoPTypeReport(BaseData, back, pageIndex, startIndex, ref strCostPrice, ref strLinqList);
            try
            {
                HashObject oHashObject = new HashObject();
                oHashObject.Add(StringConstant.DateTime, strLinqList);
                oHashObject.Add(StringConstant.CaigouPrice, strCostPrice);
                oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dt));
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", oHashObject);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }
       

        /// <summary>
        ///报表  库存预警商品报表 
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetInventoryWarnReport(GetInventoryWarnReportObject back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            int pageIndex = BaseInterfaceBLL.NewPageSize;
            // Paging is done in the query by page size and offset; the rows come back without the
            // extra strings the other area reports return.
            int startIndex = (CommonHelper.StrToInt(back.CountNub) - 1) * pageIndex;
            // Thrown exceptions from this query propagate, because only the wrapping below is
            // inside the try block.
            var dt = DataDLL.report.GetStockReportDAL.Instance.GetInventoryWarnReport(BaseData, back, pageIndex, startIndex);
            try
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dt);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

     


        /// <summary>
        ///报表  按仓库商品列出来
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObject GetStockKWTypeAreaReport(GetStockKWTypeAreaReport back)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(back.EditionName);
            int pageIndex = BaseInterfaceBLL.NewPageSize;
            // Same offset arithmetic as the other area reports: (CountNub - 1) times NewPageSize.
            int startIndex = (CommonHelper.StrToInt(back.CountNub) - 1) * pageIndex;

            string strCostPrice = "";
            string strLinqList = "";

            // Returns the page rows and fills both strings. They go back under DateTime and
            // CaigouPrice, as in GetStockCargoAreaReport.
            var dt = DataDLL.report.GetStockReportDAL.Instance.GetStockKWTypeAreaReport(BaseData, back, pageIndex, startIndex, ref strCostPrice, ref strLinqList);
            try
            {
                HashObject oHashObject = new HashObject();
                oHashObject.Add(StringConstant.DateTime, strLinqList);
                oHashObject.Add(StringConstant.CaigouPrice, strCostPrice);
                oHashObject.Add(StringConstant.EntityJson, DataDLL.Common.CommonHelper.DataTableToJSON(dt));
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", oHashObject);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

        /// <summary>
        /// APP的应收账款/应付账款统计表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeAPARTotal(GetBTypeAPARTotalObject model)
        {
            DBUtility.GraspBaseData BASE = GraspBaseDataBLL.Instance;
            // Unlike the area reports, the whole body sits inside the try block. Failures in the
            // record lookups or the query also become the Fail response.
            try
            {
                DataTable dt = DataDLL.Common.CommonHelper.Create_DataTable();
                DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Record IDs are resolved only for IDs that are present; otherwise the model's
                // RecID fields keep whatever the request already held.
                if (!string.IsNullOrEmpty(model.BTypeID))
                {
                    model.BTypeRecID = BASE.GraspBaseDataID(model.DbName, model.EditionName, GraspBaseDataEnum.BType, model.BTypeID);
                }
                if (!string.IsNullOrEmpty(model.KTypeID))
                {
                    model.KTypeRecID = BASE.GraspBaseDataID(model.DbName, model.EditionName, GraspBaseDataEnum.KType, model.KTypeID);
                }
                dt = DataDLL.report.ArApReportDAL.Instance.GetBTypeAPARTotal(BaseData, model, "0");
                // Image files are attached to the summary table before it is converted into a
                // dictionary.
                dt = CommonRegionDAL.File_PTypeFile(ConfigSet.Instance.GetResourcesFile("Img"), dt, StringConstant.ImgAPARTotal);
                dict = DataDLL.Common.CommonHelper.DataTableToDictionary(dt);
                HashObject oHash = new HashObject();
                // The dictionary built from the table is sent as the data of a Success response.
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dict);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }
        /// <summary>
        /// 格式化单据的金额和明细行
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public RootObject GetBillMath(RootObject m)
        {
            // BalanceTotal is formatted into a separate BalanceTotalStr field and keeps its raw
            // value, while BalanceCount is overwritten in place. The same object is modified and
            // returned.
            m.BillHead.BalanceTotalStr = GetMath(m.BillHead.BalanceTotal);
            m.BillHead.BalanceCount = GetMath(m.BillHead.BalanceCount);
            // A null Details or BillGatherData collection makes foreach throw a
            // NullReferenceException.
            foreach (BillList data in m.Details)
            {
                // Each amount field of every detail line is overwritten with its GetMath form, so
                // values with a '%' stay as they are and empty ones become "0".
                data.Tax = GetMath(data.Tax);
                data.TaxTotal = GetMath(data.TaxTotal);
                data.TraceTotal = GetMath(data.TraceTotal);
                data.StorageTotal = GetMath(data.StorageTotal);
                data.ChareTotal = GetMath(data.ChareTotal);
                data.PreShore = GetMath(data.PreShore);
                data.AfterShore = GetMath(data.AfterShore);
                data.ChareTotal = GetMath(data.ChareTotal);
                data.LiquidatedDamages = GetMath(data.LiquidatedDamages);
            }
            foreach (BillGatherDataList data in m.BillGatherData)
            {
                // Gather rows get the same treatment, so their totals lose trailing zeros and
                // empty totals become "0".
                data.HTotalShip = GetMath(data.HTotalShip);
                data.HTotalColumn = GetMath(data.HTotalColumn);
            }
            return m;
        }

        /// <summary>
        /// 去掉小数点后多余的0
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static string GetMath(string m)
        {
            // A null or empty input returns "0", so blank amounts are shown as zero.
            if (m.IsNullOrEmpty()) return "0";

            // Any value that contains '%' is returned unchanged, with no numeric formatting.
            if (m.ToCharArray().Contains('%') == true) return m;
            // Going through double and then decimal drops trailing zeros. For example, "12.500"
            // becomes "12.5" and "3.00" becomes "3". The output follows the current culture's
            // number format.
            var r = Convert.ToDecimal(m.ToDouble());
            return r.ToString();
        }

        public string GetBillTotal(RootObject m)
        {
            // double.TryParse sets its output to 0 when parsing fails, so an empty or non-numeric
            // field counts as zero rather than throwing.
            double TotalSum = 0, mTotal = 0;
            var mResult = double.TryParse(m.BillHead.HTotalColumn, out mTotal);
            TotalSum = TotalSum + mTotal;
            // A discarded bill returns only its header total. Any other bill subtracts
            // LiquidatedDamages and every payment. For example, 100 minus damages of 10 and
            // payments of 30 and 20 gives 40, while the same figures on a discarded bill give 100.
            if (m.BillHead.BillProcessID != ((int)BillProcess.Discard).ToString())
            {
                var lResult = double.TryParse(m.BillHead.LiquidatedDamages, out mTotal);
                TotalSum = TotalSum - mTotal;
                foreach (Model.JsonClass.BillPayList oPay in m.SendPayList)
                {
                    var pResult = double.TryParse(oPay.PayAmount, out mTotal);
                    TotalSum = TotalSum - mTotal;
                }
            }
            // Returned through double's ToString, so a whole result such as 40 comes back as "40".
            return TotalSum.ToString();
        }

        //===========以下位点击商品后弹出框所需功能================
        public HashObject GetPTypeStockCargoQty(GetPTypeStockCargoQtyObject model)
        {
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
            // The query runs before the try block, so its exceptions propagate; only the Success
            // wrapping is guarded.
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetPTypeStockCargoQtyObject(BaseData, model);
            try
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dtResult);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

        public HashObject GetStockHasQtyCargoList(GetStockHasQtyCargoList model)
        {
            DataTable dtResult = DataDLL.Common.CommonHelper.Create_DataTable();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
            // As in the other popup lookups, only building the response can turn into the Fail
            // result, not the query.
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetStockHasQtyCargoList(BaseData, model);
            try
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dtResult);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

        public HashObject GetPTypeStockCostPrice(PGetPTypeStockCostPrice model)
        {
            List<PTypeList> dtResult = new List<PTypeList>();
            DBUtility.PhoneInterface.BasePhoneInterface BaseData = GraspBaseDataBLL.InstanceLocalDbData(model.EditionName);
            // The query already returns a typed list, which is sent as the data of the Success
            // response.
            dtResult = DataDLL.report.GetStockReportDAL.Instance.GetPTypeStockCostPrice(BaseData, model);
            try
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), StringConstant.Success, "", "", dtResult);
            }
            catch
            {
                return DataDLL.Common.CommonHelper.DataTableToHashObject(CommonHelper.Create_DataTable(), "0", StringConstant.Fail, StringConstant.FailMessage, "");
            }
        }

        /// <summary>
        /// One row of GetStockCargoReport. Every field is a string, and SumQty and SumTotal repeat
        /// the totals over all rows on each item.
        /// </summary>
        public class GetStockCargo
        {
            public GetStockCargo()
            {
            }
            public string CargoID { get; set; }
            public string CargoName { get; set; }
            public string PTypeID_ { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string Standard { get; set; }
            public string Type { get; set; }
            public string Area { get; set; }
            public string PerMitNo { get; set; }
            public string Vendor { get; set; }
            public string Qty { get; set; }
            public string Unit { get; set; }
            public string UQty { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
        }

        /// <summary>
        /// One entry per requested product from the stock-quantity lookups. Those methods fill only
        /// PTypeRecID, PTypeID and StockQty and leave the other fields null.
        /// </summary>
        public class PTypeQty
        {
            public PTypeQty()
            {
            }
            public string KTypeRecID { get; set; }
            public string KTypeID { get; set; }
            public string PTypeRecID { get; set; }
            public string PTypeID { get; set; }
            public string CargoID { get; set; }
            public string KWTypeID { get; set; }
            public string StockQty { get; set; }
        }
	}
}
