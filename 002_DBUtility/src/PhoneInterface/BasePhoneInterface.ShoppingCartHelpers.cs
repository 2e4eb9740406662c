using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Dapper;
using Model;
using Newtonsoft.Json;

// What BasePhoneInterface.ZENMEFENShoppingCart.cs (the ordering platform's stock and shopping-cart members) calls and no
// file held: the edition by name, the batch stock read under its shorter name, the request's run as the
// account set's procedure of the member's name, the logged request's fields and the log's database.
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>The edition class named by the account set's edition name.</summary>
        private static BasePhoneInterface Create(string EditionName) { return GetPhoneInterface(EditionName); }

        /// <summary>The batch stock of the products (GetBatchPTypeStockQty).</summary>
        public DataTable GetStockPub(JsonClass.GetBatchPTypeStockQtyObject model) { return GetBatchPTypeStockQty(model); }

        /// <summary>An array of the given length for the log statement's values.</summary>
        private static object[] InitObjArr(int length) { return new object[length]; }
    }

    public partial class Belrator_BillSubmitOfInventoryControlDAL
    {
        /// <summary>The warehouse quantity of a bill's product (UpDateStockQty).</summary>
        public bool UpdateWarehQtyOfPtype(string DbName, string BillNumberID, string KTypeID, string CargoID, string PTypeID, string GoodsOrder, string StockQty, string GoodsNumber, string ProduceDate, string ValidDate)
        {
            return UpDateStockQty(DbName, BillNumberID, KTypeID, CargoID, PTypeID, GoodsOrder, StockQty, GoodsNumber, ProduceDate, ValidDate);
        }
    }

    /// <summary>The outcome of a phone request that ran without error.</summary>
    internal static class DefinePhoneMethod
    {
        internal const string Default = "0";
    }

    internal static class Reflection
    {
        /// <summary>
        /// Runs a phone request as the account set's procedure of the member's name, with the request
        /// model's values as its parameters. The first table comes back; the error text is
        /// DefinePhoneMethod.Default when the procedure ran, else the error's message.
        /// </summary>
        internal static void ProcessRequestMethod(BasePhoneInterface edition, string methodName, MethodBase method, object model, out DataTable dt, out string ErrorRemap)
        {
            dt = new DataTable();
            try
            {
                DynamicParameters parameters = new DynamicParameters();
                foreach (PropertyInfo property in model.GetType().GetProperties())
                {
                    if (property.PropertyType == typeof(string) || property.PropertyType.IsValueType)
                        parameters.Add("@" + property.Name, property.GetValue(model, null));
                }
                using (DbContext db = ContextFactory.CreateContext(EntityHelper.Class_DBName(model)))
                {
                    dt = db.ExecuteDataTable(methodName ?? method.Name, parameters, null, null, CommandType.StoredProcedure);
                }
                ErrorRemap = DefinePhoneMethod.Default;
            }
            catch (Exception ex)
            {
                ErrorRemap = ex.Message;
            }
        }
    }

    /// <summary>The values of a request model that the request log keeps (empty where the model has no such field).</summary>
    internal static class EntityHelper
    {
        private static string Field(object model, string name)
        {
            PropertyInfo property = model == null ? null : model.GetType().GetProperty(name);
            return property == null ? string.Empty : Convert.ToString(property.GetValue(model, null));
        }
        /// <summary>The whole model, as JSON.</summary>
        internal static string Class_EntityModel(object model) { return JsonConvert.SerializeObject(model); }
        internal static string Class_ResMessage(object model) { return Field(model, "ResMessage"); }
        internal static string Class_EditionName(object model) { return Field(model, "EditionName"); }
        internal static string Class_DBName(object model) { return Field(model, "DBName"); }
        internal static string Class_UserID(object model) { return Field(model, "UserID"); }
        internal static string Class_UserName(object model) { return Field(model, "UserName"); }
        internal static string Class_ClientName(object model) { return Field(model, "ClientName"); }
        internal static string Class_ClientId(object model) { return Field(model, "ClientId"); }
        internal static string Class_PhoneLogID(object model) { return Field(model, "PhoneLogID"); }
        internal static string Class_TempOutPriceRemark(object model) { return Field(model, "TempOutPriceRemark"); }
        internal static string Class_TempModel(object model) { return Field(model, "TempModel"); }
        internal static string Class_ID(object model) { return Field(model, "ID"); }
    }

    /// <summary>The data layer of a user's requests: the program's main database keeps the request log.</summary>
    internal sealed class BaseDALFactory
    {
        internal string MainConnectionString { get { return PubConstant.ConnectionString; } }
        internal static BaseDALFactory Create(string userId) { return new BaseDALFactory(); }
    }
}

namespace Singletons
{
    internal static partial class ContextFactory
    {
        /// <summary>A context on the account set's database of the configured server (the version type in use).</summary>
        internal static DBUtility.DbContext CreateContext(string versionType, string dbName) { return CreateContext(dbName); }
    }
}
