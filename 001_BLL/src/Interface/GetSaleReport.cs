/*
 * Builds a sale-report payload from a DataTable. Aggregate expressions computed over the whole
 * table supply header totals and a derived ratio. The table is then optionally cut to a page and
 * sorted by method name. The result is a HashObjectList holding a single HashObject with the four
 * header values and the report model built from the processed table.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using DBUtility.PhoneInterface;
using DBUtility;
using System.Text;
using RALMEVEL.HashObject;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Data.SqlClient;
using Singletons;



namespace BLL.Interface
{
    public partial class GetSaleReport : BaseInterfaceBLL
    {
        public GetSaleReport()
        {
        }

        /// <summary>
        /// Static dictionary shared by all instances of the class.
        /// </summary>
        private static Dictionary<string, DataTable> dict = new Dictionary<string, DataTable>();
        private HashObjectList GetTableSaleReport(DataTable dt, string CountNub, string MethodName)
        {
            string DataTableHeader = StringTable.GetString(3486);
            string NumberHeader = StringTable.GetString(3486);
            string MoneyHeader = StringTable.GetString(3486);
            string NumberMoneyHeader = StringTable.GetString(3486);

            // Each header starts as a sentinel string, and the aggregates over the full, unpaged
            // table then replace three of them. The ratio test compares NumberHeader against that
            // same sentinel.
            DataTableHeader = Convert.ToString(dt.Compute(StringTable.GetString(31309), ""));
            NumberHeader = Convert.ToString(dt.Compute(StringTable.GetString(30915), ""));
            MoneyHeader = Convert.ToString(dt.Compute(StringTable.GetString(35848), ""));
            bool HasRatio;
            // The ratio is computed only when the count header differs from the sentinel,
            // JSONGetSQLCount rejects it, and the money header's JSONGetSQLCount result matches a
            // constant. Otherwise HasRatio comes from a constant alone.
            if (NumberHeader != StringTable.GetString(3486) && !ReportRules.JSONGetSQLCount(NumberHeader))
                HasRatio = (ReportRules.JSONGetSQLCount(MoneyHeader) ? 1 : 0) == IntConstants.GetInt(7372);
            else
                HasRatio = IntConstants.GetInt(7376) != 0;
            if (HasRatio)
            {
                double Ratio = Convert.ToDouble(MoneyHeader) / Convert.ToDouble(NumberHeader) * IntConstants.GetDouble(7380);
                NumberMoneyHeader = Ratio.ToString();
            }

            // Paging applies only when CountNub is not the sentinel. Its value is shifted by a
            // constant before being passed to GetPageTable.
            if (CountNub != StringTable.GetString(3486))
                dt = GetPageTable(dt, Convert.ToInt32(CountNub) - IntConstants.GetInt(7388));
            // Sorting runs on the table returned by paging, not on the full table.
            dt = EditTableManager.MethodNameSort(BaseMethodManager.MethodNameSort(), dt, MethodName);
            HashObjectList hashObjectList = new HashObjectList();
            HashObject dic = new HashObject();
            dic.Add(StringTable.GetString(10234), DataTableHeader);
            dic.Add(StringTable.GetString(11316), NumberHeader);
            dic.Add(StringTable.GetString(10247), MoneyHeader);
            dic.Add(StringTable.GetString(10266), NumberMoneyHeader);
            dic.Add(StringTable.GetString(4730), ResultEntity.ReportModel(SQLTop.ReportModel(), dt));
            hashObjectList.Add(dic);
            return hashObjectList;
        }
    }
}
