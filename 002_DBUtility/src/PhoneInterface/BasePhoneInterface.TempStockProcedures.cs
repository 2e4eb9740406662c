using System;
using System.Data;
using Dapper;

// What BasePhoneInterface.ZENMEFENStockCheck.cs (the ordering platform's temporary-stock check before a bill is saved)
// calls and no file held: the edition by name, its settings, the contexts on the configured server, the
// temporary-stock procedures of the account set (named as the members, as the DAL's other procedure
// members are) and the stock row check of a report line.
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>An account-set setting (GetSystemSetting).</summary>
        public string GetSysParameter(string dbName, string name) { return GetSystemSetting(dbName, name); }

        /// <summary>Submits the bill type's temporary stock (the account set's procedure SubmitBillStock).</summary>
        public void SubmitBillStock(string DBName, string EditionName, string BillType, string TmpBillID, string OrderSN)
        {
            AccountSetProcedure.Run(DBName, "SubmitBillStock", new { BillType, TmpBillID, OrderSN });
        }

        /// <summary>Submits the bill type's temporary stock by storage position (procedure SubmitBillStockByPosition).</summary>
        public void SubmitBillStockByPosition(string DBName, string EditionName, string BillType, string TmpBillID, string OrderSN)
        {
            AccountSetProcedure.Run(DBName, "SubmitBillStockByPosition", new { BillType, TmpBillID, OrderSN });
        }

        /// <summary>The bill type's temporary-stock report (procedure GetTempStockReport).</summary>
        public DataTable GetTempStockReport(string EditionName, string DBName, string BillType)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(DBName, "GetTempStockReport", new { BillType }));
        }
    }

    public partial class Belrator_BillSubmitOfInventoryControlDAL
    {
        /// <summary>Whether the bill type's temporary stock stands confirmed with the given flag (procedure CheckTempStockConfirmed).</summary>
        public bool CheckTempStockConfirmed(string DbName, string Confirmed, string BillType)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(DbName, "CheckTempStockConfirmed", new { Confirmed, BillType })).Rows.Count > 0;
        }

        /// <summary>Clears the bill type's temporary stock (procedure ClearTempStock).</summary>
        public void ClearTempStock(string DbName, string BillType)
        {
            AccountSetProcedure.Run(DbName, "ClearTempStock", new { BillType });
        }

        /// <summary>
        /// Checks a report line against the stock row (BD_STOCK, the row UpDateStockQty writes): the line's
        /// quantity is cut to the stored one where that is lower; true when the stored quantity covers it.
        /// </summary>
        public bool MobilePhoneCheckSubmitOrderInventory(string DbName, string BillNumberID, string KTypeID, string CargoID, string PTypeID, string GoodsOrder, ref double StockQty, string GoodsNumber, string ProduceDate, string ValidDate)
        {
            string sql = "select isnull(sum(FQty),0) from BD_STOCK where FKTypeID=@KTypeID and FCargoID=@CargoID and FPTypeID=@PTypeID"
                + (GoodsOrder != "" ? " and GoodsOrder=@GoodsOrder" : "")
                + (!string.IsNullOrWhiteSpace(GoodsNumber) ? " and FBatchCode=@GoodsNumber" : "")
                + (!string.IsNullOrWhiteSpace(ProduceDate) ? " and ProduceDate=@ProduceDate" : "")
                + (!string.IsNullOrWhiteSpace(ValidDate) ? " and ValidDate=@ValidDate" : "");
            double stored;
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                stored = Convert.ToDouble(db.ExecuteScalar<object>(sql, new { KTypeID, CargoID, PTypeID, GoodsOrder, GoodsNumber, ProduceDate, ValidDate }));
            }
            bool covered = stored >= StockQty;
            if (!covered) StockQty = stored;
            return covered;
        }
    }

    /// <summary>The edition class named by an edition name.</summary>
    internal static class Factory
    {
        internal static BasePhoneInterface Instance(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
    }

    /// <summary>The server whose databases hold the account sets' settings: the configured one.</summary>
    internal sealed class UConnectionFactory
    {
        private static readonly UConnectionFactory instance = new UConnectionFactory();
        internal static UConnectionFactory Instance() { return instance; }
        internal IConnectionStringProvider CreateSettingConnection() { return ConnectionStringProvider.GetConnection(); }
    }

    internal static class PhoneTextExtensions
    {
        /// <summary>The text as a number; 0 when it is none.</summary>
        internal static double Obj2Double(this string value) { double result; return double.TryParse(value, out result) ? result : 0; }
        /// <summary>Equal texts.</summary>
        internal static bool CompareEquals(this string value, string other) { return string.Equals(value, other); }
    }
}
