using System;
using System.Data;
using BLL.Interface;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>
    /// The stock, balance and sales reports of the print/report web methods. The connection the
    /// caller names is the report server's; each report is read from the account set's database
    /// (DbName) by its edition (EditionName), which connects on the configured server itself.
    /// </summary>
    public static class WLReportClass
    {
        public static DataTable GetStockARTotalReports(string connection, GetStockARTotalReport m) { return new GetStockReport().GetStockARTotalReport(m.EditionName, m.DbName, m.STypeID_, m.KTypeID_, m.LoginID); }

        public static DataTable GetSaleTotalReports(string connection, GetStockARTotalReport m) { return new GetStockReport().GetSaleTotalReport(m); }

        public static HashObject GetStockReportRootObjectReport(string connection, GetStockReportRootObject m)
        {
            string priceType = "", priceName = "";
            DataTable dt = BasePhoneInterface.GetPhoneInterface(m.EditionName).GetStockReport(m, ref priceType, ref priceName);
            return new HashObject { { "ReferencePriceType", priceType }, { "ReferencePriceName", priceName }, { "List", dt } };
        }

        public static HashObjectList GetStockReports(string connection, GetStockReportRootObject m)
        {
            return new GetStockReport().GetLinearList(m.EditionName, m.SortID, m.KTypeID_, m.PTypeID_, m.STypeID_, m.classLinear, m.CountNub, m.LoginID, m.DbName, m.NotZero);
        }

        public static HashObjectList GetStockDetailReportRootObjectReports(string connection, GetStockDetailReportRootObject m) { return new GetStockReport().GetStockDetailReport(m); }

        public static object GetStockCargoReports(string connection, GetStockAreaReportRootObject m)
        {
            return new GetStockReport().GetStockCargoReport(m.EditionName, m.DbName, m.KTypeID_, m.CountNub, m.LoginID, m.CargoID);
        }
    }

    public static class ReportCommonClass
    {
        /// <summary>The report server: the configured account-set server (appSettings ConnectionStringPrefix).</summary>
        public static string GetReportConnection() { return System.Configuration.ConfigurationManager.AppSettings["ConnectionStringPrefix"]; }
    }

    public static class CDAL
    {
        public static class LogHelper
        {
            public static void Error(string content) { DBUtility.LogHelper.Error(content); }
        }
    }

    /// <summary>Unix times (seconds since 1970-01-01 UTC) of the stock reports.</summary>
    public static class TimeHelper
    {
        public static int UnixTimeStamp { get { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; } }

        /// <summary>The release time: the start of the current day (UTC).</summary>
        public static int UnixTimeRelease { get { return (int)(DateTime.UtcNow.Date - new DateTime(1970, 1, 1)).TotalSeconds; } }

        public static string GetUnix() { return UnixTimeStamp.ToString(); }
    }

    /// <summary>The bill number of an uploaded print bill, written onto each of its rows.</summary>
    public class BillNumberBinder
    {
        public string BillNumberID { get; set; }

        public void ApplyBillRules(BillList row) { row.BillNumberID = BillNumberID; }
    }
}
