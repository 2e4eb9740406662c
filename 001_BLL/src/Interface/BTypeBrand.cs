/*
 * Runs brand-level receivable and payable report queries and wraps each result for the caller.
 * Every method picks a BasePhoneInterface through BaseQueryCheck using the request's EditionName.
 * The paged methods then turn the one-based page number CountNub into a row offset with
 * NewPageSize and call the matching data method, which fills the table and several ref summary
 * values. Each result table passes through GetPageCount, and the table plus summaries go into one
 * HashObject inside a HashObjectList. Four methods rewrite CurrencyName on the request before
 * querying, while GetBTypeBrandYSTotal returns the data layer's table as is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility.PhoneInterface;
using DBUtility;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// BaseQueryCheck, NewPageSize and GetPageCount are used unqualified here, so every method
    /// depends on them being reachable from this class.
    /// </summary>
    public class BTypeBrand:BaseInterfaceBLL
    {
        public BTypeBrand()
        {
        }



        #region BTypeBrandYSTotal

        /// <summary>
        /// Has no paging, no summary values and no wrapping: the request goes straight to the data
        /// layer and its DataTable comes straight back.
        /// </summary>
        public DataTable GetBTypeBrandYSTotal(BTypeBrandYSTotal  UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);
            return bpi.GetBTypeBrandYSTotal(UPback);
        }
        #endregion



        #region BTypeBrandYSArApSumTotal

        public HashObjectList GetBTypeBrandYSArApSumTotal(BTypeBrandYSArApSumTotal UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);

            HashObjectList hol = new HashObjectList();

            int PageSize = NewPageSize;
            // CountNub is one-based, so with CountNub "3" and a PageSize of 20 this gives 40 rows
            // skipped. A CountNub that is null or not numeric makes int.Parse throw before any
            // query runs.
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;

            // -1 and the "0" strings below reach the output only if the data layer leaves the
            // matching ref argument unassigned.
            int TotalRecord = int.Parse("-1");
            string BrandArea = "0";
            string ArAPType = "0";
            string CurrencyName = "0";
            string ClassName = "0";

            // All four summaries are strings passed by ref, so their order must match the data
            // method's parameters. Swapping two would swap values under the output keys without
            // any compile error.
            DataTable dt = bpi.GetBTypeBrandYSArApSumTotal(UPback, ref BrandArea, ref ArAPType, ref CurrencyName, ref ClassName, ref TotalRecord, PageSize, MinRow);

            // GetPageCount receives the zero-based page index, the same basis MinRow was computed
            // from.
            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));

            // The list always holds this single HashObject, so callers read element zero for both
            // "data" and the summaries.
            HashObject hoTemp = HashObject.GetNewLists();
            hoTemp.Add("data", HashObject.NewByDataTable(dt));
            hoTemp.Add("TotalRecord", TotalRecord);
            hoTemp.Add("BrandArea", BrandArea);
            hoTemp.Add("ArAPType", ArAPType);
            hoTemp.Add("CurrencyName", CurrencyName);
            hoTemp.Add("ClassName", ClassName);


            hol.Add(hoTemp);

            return hol;
        }
        #endregion

       #region BTypeBrandYSArApTotal

        /// <summary>
        /// Takes the same request type as the sum-total query. TotalRecord is filled by the data
        /// call but never added to the result, so callers get only "data" and the four summary
        /// strings.
        /// </summary>
        public HashObjectList GetBTypeBrandYSArApTotal(BTypeBrandYSArApSumTotal UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);

        

            int PageSize = NewPageSize;
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;
            int TotalRecord = int.Parse("-1");

            string SellTypeArea = "0";
            string ArAPMoneyTotal = "0";
            string ArApRetMoneyTotal = "0";
            string BillNum = "0";

            // Null or empty CurrencyName skips the conversion and reaches the data layer
            // unchanged.
            if (string.IsNullOrEmpty(UPback.CurrencyName) == false)
			{
			     // Each occurrence of the text 人民币 becomes "2" before StrToChartString runs. The
			     // result is written back onto the request object, so the caller's instance is
			     // changed too.
			     UPback.CurrencyName = StrConvert.StrToChartString("CurrencyName", UPback.CurrencyName.Replace("人民币", "2"), "CurrencyName");
			}



            // The four summary strings come back by ref in this order: sell-type area, money
            // total, returned-money total, bill count.
            DataTable dt = bpi.GetBTypeBrandYSArApTotal(UPback, ref SellTypeArea, ref ArAPMoneyTotal, ref ArApRetMoneyTotal, ref BillNum, ref TotalRecord, PageSize, MinRow);
            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));
            HashObjectList hol = new HashObjectList();

            HashObject hoTemp = HashObject.GetNewLists();

            hoTemp.Add("data", HashObject.NewByDataTable(dt));

            hoTemp.Add("SellTypeArea", SellTypeArea);
            hoTemp.Add("ArAPMoneyTotal", ArAPMoneyTotal);
            hoTemp.Add("ArApRetMoneyTotal", ArApRetMoneyTotal);
            hoTemp.Add("BillNum", BillNum);

            hol.Add(hoTemp);

            return hol;
        }
        #endregion


        #region GetBTypeBrandYSArApTotalDetail

        /// <summary>
        /// Returns only one summary, LastMoney, alongside the paged rows. TotalRecord is filled by
        /// the data call but left out of the result.
        /// </summary>
        public HashObjectList GetBTypeBrandYSArApTotalDetail(BTypeBrandYSArApTotalDetail UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);

            HashObjectList hol = new HashObjectList();

            int PageSize = NewPageSize;
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;

            int TotalRecord = int.Parse("-1");
            string LastMoney = "0";

          
			if (string.IsNullOrEmpty(UPback.CurrencyName) == false)
			{
			     // Same currency rewrite as in the total query, and it also mutates the caller's
			     // request.
			     UPback.CurrencyName = StrConvert.StrToChartString("CurrencyName", UPback.CurrencyName.Replace("人民币", "2"), "CurrencyName");
			}
            DataTable dt = bpi.GetBTypeBrandYSArApTotalDetail(UPback, ref LastMoney, ref TotalRecord, PageSize, MinRow);

            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));

            HashObject hoTemp = HashObject.GetNewLists();
            hoTemp.Add("data", HashObject.NewByDataTable(dt));
            hoTemp.Add("LastMoney", LastMoney);

            hol.Add(hoTemp);

            return hol;
        }
        #endregion

        #region BTypeBrandArApSumTotal

        /// <summary>
        /// Builds the same output shape and keys as GetBTypeBrandYSArApSumTotal but calls
        /// GetBTypeBrandArApSumTotal on the data layer. CurrencyName is passed through without the
        /// currency rewrite.
        /// </summary>
        public HashObjectList GetBTypeBrandArApSumTotal(BTypeBrandYSArApSumTotal UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);

            HashObjectList hol = new HashObjectList();

            int PageSize = NewPageSize;
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;

            int TotalRecord = int.Parse("-1");
            string BrandArea = "0";
            string ArAPType = "0";
            string CurrencyName = "0";
            string ClassName = "0";


            DataTable dt = bpi.GetBTypeBrandArApSumTotal(UPback, ref BrandArea, ref ArAPType, ref CurrencyName, ref ClassName, ref TotalRecord, PageSize, MinRow);

            HashObject hoTemp = HashObject.GetNewLists();
            // GetPageCount runs after hoTemp is created, which is harmless because hoTemp stays
            // empty until the first Add.
            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));
            hoTemp.Add("data", HashObject.NewByDataTable(dt));
            hoTemp.Add("TotalRecord", TotalRecord);
            hoTemp.Add("BrandArea", BrandArea);
            hoTemp.Add("ArAPType", ArAPType);
            hoTemp.Add("CurrencyName", CurrencyName);
            hoTemp.Add("ClassName", ClassName);

            hol.Add(hoTemp);

            return hol;
        }
        #endregion




       #region BTypeBrandArApTotal

        /// <summary>
        /// Counterpart of GetBTypeBrandYSArApTotal that calls the data layer's
        /// GetBTypeBrandArApTotal. Like it, this method leaves TotalRecord out of the output.
        /// </summary>
        public HashObjectList GetBTypeBrandArApTotal(BTypeBrandYSArApSumTotal UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);         

            int PageSize = NewPageSize;
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;
            int TotalRecord = int.Parse("-1");

            string SellTypeArea = "0";
            string ArAPMoneyTotal = "0";
            string ArApRetMoneyTotal = "0";
            string BillNum = "0";

            if (string.IsNullOrEmpty(UPback.CurrencyName) == false)
			{
			     UPback.CurrencyName = StrConvert.StrToChartString("CurrencyName", UPback.CurrencyName.Replace("人民币", "2"), "CurrencyName");
			}

            // The summary values are filled in the same ref order as in the YS version, so the
            // output keys line up the same way.
            DataTable dt = bpi.GetBTypeBrandArApTotal(UPback, ref SellTypeArea, ref ArAPMoneyTotal, ref ArApRetMoneyTotal, ref BillNum, ref TotalRecord, PageSize, MinRow);
            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));
            HashObjectList hol = new HashObjectList();

            HashObject hoTemp = HashObject.GetNewLists();

            hoTemp.Add("data", HashObject.NewByDataTable(dt));

            hoTemp.Add("SellTypeArea", SellTypeArea);
            hoTemp.Add("ArAPMoneyTotal", ArAPMoneyTotal);
            hoTemp.Add("ArApRetMoneyTotal", ArApRetMoneyTotal);
            hoTemp.Add("BillNum", BillNum);

            hol.Add(hoTemp);

            return hol;
        }
        #endregion

       #region GetBTypeBrandArApTotalDetail

        /// <summary>
        /// Counterpart of GetBTypeBrandYSArApTotalDetail against GetBTypeBrandArApTotalDetail. It
        /// returns "data" and LastMoney only.
        /// </summary>
        public HashObjectList GetBTypeBrandArApTotalDetail(BTypeBrandYSArApTotalDetail UPback)
        {
            BasePhoneInterface bpi = BaseQueryCheck(UPback.EditionName);

            HashObjectList hol = new HashObjectList();

            int PageSize = NewPageSize;
            int MinRow = (int.Parse(UPback.CountNub) - int.Parse("1")) * PageSize;

            int TotalRecord = int.Parse("-1");
            string LastMoney = "0";

            if (string.IsNullOrEmpty(UPback.CurrencyName) == false)
			{
			   UPback.CurrencyName = StrConvert.StrToChartString("CurrencyName", UPback.CurrencyName.Replace("人民币", "2"), "CurrencyName");
			}

            // The rewritten CurrencyName travels inside UPback, so the data layer sees the
            // converted value and not the caller's original text.
            DataTable dt = bpi.GetBTypeBrandArApTotalDetail(UPback, ref LastMoney, ref TotalRecord, PageSize, MinRow);

            dt = GetPageCount(this, dt, int.Parse(UPback.CountNub) - int.Parse("1"));

            HashObject hoTemp = HashObject.GetNewLists();
            hoTemp.Add("data", HashObject.NewByDataTable(dt));
            hoTemp.Add("LastMoney", LastMoney);

            hol.Add(hoTemp);


            return hol;
        }
        #endregion










    }
}
