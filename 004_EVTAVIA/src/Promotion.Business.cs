using System;
using System.Data;
using DBUtility.WEBEditionName;

namespace EVTAVIA
{
    // Promotion bills of the web pages (WLTManageController 20-21): the promotion server is the
    // account set; period promotions and their rows go through the web edition, the branch bills
    // (PromoBill) and their wholesale prices are plain statements on the account set.
    public class WLTPromoBLL
    {
        public static readonly WLTPromoBLL Instance = new WLTPromoBLL();

        private static BaseWEBEditionName Edition { get { return WebDb.Edition; } }

        /// <summary>The promotion server of the business: its account set.</summary>
        public string GetPromoServer(string businessId) { return businessId; }

        /// <summary>The latest promotion bill code of this type made on this device (one row, empty when none).</summary>
        public DataTable GetPromoDateAndCodeNew(string dbName, string promoType, string deviceId)
        {
            return WebDb.TableOf(dbName, "select isnull(max(BillCode),'') from PromoBill where PromoType=@promoType and DeviceID=@deviceId", new { promoType = promoType ?? "", deviceId = deviceId ?? "" });
        }

        /// <summary>Moves the branch bill into the head office's promotions (its state becomes 1).</summary>
        public bool InsertIntoPromo(string dbName, string billNumberId, string deviceId, string billType, string employeeId)
        {
            return WebDb.ExecuteOf(dbName, "update PromoBill set State=1, Operator=@employeeId where BillNumberID=@billNumberId and BillType=@billType", new { billNumberId, billType, employeeId = employeeId ?? "" }) > 0;
        }

        public bool ClearPromo(string dbName, string deviceId, string id, string billType, string employeeId)
        {
            return Edition.ClearPromo(dbName, id, billType, employeeId);
        }

        /// <summary>Drops the bill's draft promotion rows of this device.</summary>
        public void ClearPromoData(string deviceId, string billNumber, string billType)
        {
            WebDb.Execute("delete from PromoBillDetail where BillNumberID=@billNumber and BillType=@billType and DeviceID=@deviceId", new { billNumber, billType, deviceId = deviceId ?? "" });
        }

        public DataTable GetPeriodPromotion(string dbName, string btypeId, string billNid, int pageSize, int page, out int count, string deviceId, string billType, string employeeId)
        {
            count = 0;
            return Edition.GetPromoBtype(btypeId, billNid, pageSize, page, ref count, dbName, billType, employeeId);
        }

        /// <summary>Sets the bill's wholesale price.</summary>
        public bool SetPrices(string dbName, string price, string billNumberId, string deviceId, string billType, string employeeId)
        {
            decimal value;
            if (!decimal.TryParse(price, out value)) return false;
            return WebDb.ExecuteOf(dbName, "update PromoBill set WholesalePrice=@value where BillNumberID=@billNumberId and BillType=@billType", new { value, billNumberId = billNumberId ?? "", billType = billType ?? "" }) > 0;
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The reply of the promotion pages' data calls (code 200 success, 300 failure).</summary>
    public class AppApiResult
    {
        public int code { get; set; }
        public string message { get; set; }
        public object data { get; set; }

        public string ToJson() { return Newtonsoft.Json.JsonConvert.SerializeObject(this); }
    }

    /// <summary>The signed-in company's passport as the promotion pages read it.</summary>
    public static class CurrentPassportInfo
    {
        /// <summary>The company code of the current request's user.</summary>
        public static string Comcode { get { EVTAVIA.Controllers.WebUser u = WebDb.User; return u == null ? "" : u.CompanyId; } }
    }

    /// <summary>The gift promotions' codes and buying conditions (PromoRule, PromoBuyRow) of an account set.</summary>
    public static class RALMEVELOrderBLL
    {
        /// <summary>The latest promotion code of the type (one row, empty when none).</summary>
        public static DataTable UpCodeAuto(string comcode, string promoType, string dbName)
        {
            return WebDb.TableOf(dbName, "select isnull(max(PromCode),'') PromCode from PromoRule where PromoType=@promoType", new { promoType = promoType ?? "" });
        }

        private static DataTable BuyRow(string promCode, string dbName, int row)
        {
            return WebDb.TableOf(dbName, "select * from PromoBuyRow where PromCode=@promCode and RowIndex=@row order by ItemCode", new { promCode = promCode ?? "", row });
        }

        public static DataTable GetPromoBuyRow0(string comcode, string promCode, string dbName) { return BuyRow(promCode, dbName, 0); }
        public static DataTable GetPromoBuyRow1(string comcode, string promCode, string dbName) { return BuyRow(promCode, dbName, 1); }
        public static DataTable GetPromoBuyRow2(string comcode, string promCode, string dbName) { return BuyRow(promCode, dbName, 2); }
        public static DataTable GetPromoBuyRow3(string comcode, string promCode, string dbName) { return BuyRow(promCode, dbName, 3); }
        public static DataTable GetPromoBuyRow4(string comcode, string promCode, string dbName) { return BuyRow(promCode, dbName, 4); }
    }
}

namespace EVTAVIA
{
    /// <summary>The promotion bill entry's merchants and rows (through the web edition, on the request's account set).</summary>
    public static class bill_mentBLL
    {
        /// <summary>The units of the goods (Name, Number).</summary>
        public static DataTable GetUnit(string companyId, string typeId, string userId)
        {
            return WebDb.Edition.GetPtypeUnitList(typeId, WebDb.DbName);
        }

        public static bool SetUpdate(string companyId, string typeId, string fieldValue, string fieldName, string fieldValue2, string fieldName2, string billNumberId, string userId, string billType, string userGuid)
        {
            return WebDb.Edition.SetPromoptype(typeId, fieldValue, fieldName, fieldValue2, fieldName2, billNumberId, WebDb.DbName, billType, userGuid);
        }

        public static DataTable GetHistoryList(string companyId, string btypeId, string billNid, int pageSize, int page, out int recordCount, string userId, string billType, string userGuid)
        {
            recordCount = 0;
            return WebDb.Edition.GetPromoBtype(btypeId, billNid, pageSize, page, ref recordCount, WebDb.DbName, billType, userGuid);
        }
    }
}
