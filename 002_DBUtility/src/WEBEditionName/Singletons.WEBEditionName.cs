using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using DBUtility.WEBEditionName;
using Model;
using Newtonsoft.Json;
using static Model.Web_Query;

// The obfuscator's helper classes that only the WEBEditionName folder calls: each forwards to one
// framework, project or model call, written from its call sites. Partial, like the part's shared ones.
namespace Singletons
{
    internal static partial class StringArrayFactory
    {
        internal static string[] CreateArray(int length) { return new string[length]; }
    }

    internal static partial class InstanceHolder1027
    {
        internal static int Invoke<T>(List<T> list) { return list.Count; }
    }

    internal static partial class SingletonHolder0064
    {
        internal static T Invoke<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class SingletonHolder0058
    {
        internal static int GetCount<T>(List<T> list) { return list.Count; }
    }

    internal static partial class SingletonHolder0546
    {
        internal static int GetCount<T>(List<T> list) { return list.Count; }
    }

    internal static partial class InstanceHolder108
    {
        internal static T GetItem<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class SingletonHolder0786
    {
        internal static T GetItem<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class InstanceHolder1125
    {
        internal static object Get(DataRow row, int index) { return row[index]; }
        internal static object GetItem(DataRow row, int index) { return row[index]; }
        internal static object GetValue(DataRow row, int index) { return row[index]; }
        internal static object Invoke(DataRow row, int index) { return row[index]; }
    }

    internal static partial class SingletonHolder1059
    {
        internal static int Parse(string value) { return int.Parse(value); }
        internal static int ToInt32(string value) { return Convert.ToInt32(value); }
    }

    internal static partial class InstanceHolder0256
    {
        internal static int GetLength(string value) { return value.Length; }
    }

    internal static partial class InstanceHolder0097
    {
        internal static string Invoke(object value) { return JsonConvert.SerializeObject(value); }
    }

    // SubmitSignAnCommodityDisplayAgreement: the agreement, its month stages and its attachments.
    internal static partial class ValueReader01
    {
        internal static string GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.DisplayBillID; }
    }

    internal static partial class InstanceHolder0462
    {
        internal static string GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.BTypeRecID; }
    }

    internal static partial class InstanceHolder0697
    {
        internal static string GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.STypeRecID; }
    }

    internal static partial class InstanceHolder13310
    {
        internal static string GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.BeginDate; }
    }

    internal static partial class ValueReader02
    {
        internal static string GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.EndDate; }
    }

    internal static partial class SingletonHolder252
    {
        internal static List<MonthStageListModel> GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.MonthStageList; }
    }

    internal static partial class InstanceHolder1482
    {
        internal static List<AccessoryListModel> GetValue(SubmitSignAnCommodityDisplayAgreementMoel model) { return model.AccessoryList; }
    }

    internal static partial class InstanceHolder284
    {
        internal static string GetValue(MonthStageListModel stage) { return stage.MonthNum; }
    }

    internal static partial class Fjord
    {
        internal static string GetValue(MonthStageListModel stage) { return stage.BeginDate; }
    }

    internal static partial class Holder1434
    {
        internal static string GetValue(MonthStageListModel stage) { return stage.EndDate; }
    }

    internal static partial class LanternCache
    {
        internal static string GetValue(AccessoryListModel accessory) { return accessory.RowNum; }
    }

    internal static partial class SingletonHolder057
    {
        internal static string GetValue(AccessoryListModel accessory) { return accessory.FileName; }
    }

    internal static partial class SelfHolder078
    {
        internal static string GetValue(AccessoryListModel accessory) { return accessory.ImageBase64; }
    }

    internal static partial class InstanceHolder059
    {
        internal static object CreateParameters(string Id, string DisplayBillID, string BeginDate, string EndDate, string STypeRecID, string AuditID, string LoginID)
        {
            return new { Id, DisplayBillID, BeginDate, EndDate, STypeRecID, AuditID, LoginID };
        }
    }

    internal static partial class SingletonHolder0858
    {
        internal static object CreateParameters(string Id, string DisplayBillID, string MonthNum, string BeginDate, string EndDate, int RowNum)
        {
            return new { Id, DisplayBillID, MonthNum, BeginDate, EndDate, RowNum };
        }
    }

    internal static partial class EmptyHolder56
    {
        internal static object CreateParameters(string Id, string RowNum, string FileName, string FilePath)
        {
            return new { Id, RowNum, FileName, FilePath };
        }
    }

    // GetWltDataBoardByDispatchPerformance
    internal static partial class InstanceHolder83
    {
        internal static string Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.BeginWorkDate; }
        internal static string GetBeginWorkDate(GetWltDataBoardByDispatchPerformanceModel model) { return model.BeginWorkDate; }
    }

    internal static partial class KelpSentinel
    {
        internal static int Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.PageIndex; }
        internal static int GetPageIndex(GetWltDataBoardByDispatchPerformanceModel model) { return model.PageIndex; }
    }

    internal static partial class KestrelVault
    {
        internal static int Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.PageSize; }
        internal static int GetPageSize(GetWltDataBoardByDispatchPerformanceModel model) { return model.PageSize; }
    }

    internal static partial class ModelTypeAccessor
    {
        internal static string Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.EndWorkDate; }
        internal static string GetEndWorkDate(GetWltDataBoardByDispatchPerformanceModel model) { return model.EndWorkDate; }
    }

    internal static partial class SingletonHolder0989
    {
        internal static string Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.OrderBy; }
        internal static string GetOrderBy(GetWltDataBoardByDispatchPerformanceModel model) { return model.OrderBy; }
    }

    internal static partial class Singleton031
    {
        internal static string Get(GetWltDataBoardByDispatchPerformanceModel model) { return model.OrderType; }
        internal static string GetOrderType(GetWltDataBoardByDispatchPerformanceModel model) { return model.OrderType; }
    }

    // DeleteUserRights / DeleteUserTeam parameters.
    internal static partial class InstanceHolder0947
    {
        internal static object Create(string LoginID, string DeleteTime) { return new { LoginID, DeleteTime }; }
    }

    internal static partial class SingletonHolder0136
    {
        internal static object Create(string TeamID, string DeleteTime) { return new { TeamID, DeleteTime }; }
    }

    internal static partial class InstanceHolder0683
    {
        internal static object CreateParameters(string PtypeID) { return new { PtypeID }; }
    }

    // GetCommodityDisplayAgreementData: a part of the agreement with its head values and rows.
    internal static partial class SelfHolder069
    {
        internal static object Create() { return new { }; }
        internal static object CreateValue() { return new { }; }
    }

    internal static partial class SingletonHolder0632
    {
        internal static object Build(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Create(string BillNumber, string BillDate, DataTable Data) { return Build(BillNumber, BillDate, Data); }
        internal static object Invoke(string BillNumber, string BillDate, DataTable Data) { return Build(BillNumber, BillDate, Data); }
    }

    internal static partial class HarborSlot2
    {
        internal static object Build(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Create(string BillNumber, string BillDate, DataTable Data) { return Build(BillNumber, BillDate, Data); }
        internal static object Invoke(string BillNumber, string BillDate, DataTable Data) { return Build(BillNumber, BillDate, Data); }
    }

    // GetDispatchGiveBackGoodsReport: the report model's filters in their declared order.
    internal static partial class SingletonHolder1105 { internal static string GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.GiveBackBeginDate; } }
    internal static partial class InstanceHolder7 { internal static string GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.GiveBackEndDate; } }
    internal static partial class InstanceHolder1369 { internal static string GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.DeliveryUserID; } }
    internal static partial class Holder0792 { internal static string GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.GiveBackType; } }
    internal static partial class ValueReader03 { internal static string GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.BackPTypeMode; } }
    internal static partial class Holder1364 { internal static int GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.Page; } }
    internal static partial class SingletonHolder0936 { internal static int GetValue(GetDispatchGiveBackGoodsReportDataModel model) { return model.PageSize; } }

    // The uploaded-image lists: the fields in the order the readable list (BaseWEBEditionName.ImagesByEmployee) fills them.
    internal static partial class InstanceHolder243 { internal static void Set(Belrator_UpimageModel item, string value) { item.name = value; } }
    internal static partial class InstanceHolder0666 { internal static void Set(Belrator_UpimageModel item, string value) { item.typeName = value; } }
    internal static partial class SingletonHolder1279 { internal static void Set(Belrator_UpimageModel item, string value) { item.type = value; } }
    internal static partial class SingletonHolder0367 { internal static void Set(Belrator_UpimageModel item, string value) { item.EmpID = value; } }
    internal static partial class SingletonHolder0797 { internal static void Set(Belrator_UpimageModel item, List<Belrator_UpimageDetaModel> details) { item.imgDeta = details; } }
    internal static partial class SingletonHolder002 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.entry_id = value; } }
    internal static partial class Holder008 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.data_id = value; } }
    internal static partial class SingletonHolder0665 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.sid = value; } }
    internal static partial class SingletonHolder0909 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.moduleName = value; } }
    internal static partial class InstanceHolder0314 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.fddate = value; } }
    internal static partial class SharedHolder012 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.eTypeid = value; } }
    internal static partial class SharedHolder131 { internal static void Set(Belrator_UpimageDetaModel detail, string value) { detail.pagetype = value; } }

    internal static partial class InstanceHolder384
    {
        /// <summary>A new key for the record the edition is about to write.</summary>
        internal static string GetValue(BaseWEBEditionName edition) { return Guid.NewGuid().ToString(); }
    }

    internal static partial class CedarLedger
    {
        /// <summary>Saves an uploaded picture (base64) as folder/remark/fileName and gives the saved file's path.</summary>
        internal static string Translate(BaseWEBEditionName edition, string folder, string remark, string fileName, string base64)
        {
            string directory = System.IO.Path.Combine(folder, remark);
            System.IO.Directory.CreateDirectory(directory);
            string path = System.IO.Path.Combine(directory, fileName);
            System.IO.File.WriteAllBytes(path, Convert.FromBase64String(base64));
            return path;
        }
    }

    internal static partial class StaticHolder060
    {
        /// <summary>The first column of the first row as text, within the timeout in seconds.</summary>
        internal static string GetValue(string connectionString, string sql, int commandTimeout)
        {
            using (DbContext db = new DbContext(connectionString)) { return Convert.ToString(db.ExecuteSingle<object>(null, sql, null, null, commandTimeout)); }
        }

        internal static object Invoke(DbHelperSQL helper, string sql, int commandTimeout) { return helper.GetSingle(sql, commandTimeout); }
    }

    // BatchSave of the customer batch savers: the customer fields in the places the readable
    // CustomerBatchSaver3 uses them (same statements and keys).
    internal static partial class CustomerCodeReader { internal static string Invoke(UpdateCustomerModel item) { return item.LoginId; } }
    internal static partial class InstanceHolder1142 { internal static string Invoke(UpdateCustomerModel item) { return item.SaveType; } }
    internal static partial class Holder029 { internal static string Invoke(UpdateCustomerModel item) { return item.ParentUserCode; } }
    internal static partial class SelfHolder031 { internal static string Invoke(UpdateCustomerModel item) { return item.AreaFullName; } }
    internal static partial class Marker003 { internal static string Invoke(UpdateCustomerModel item) { return item.FullName; } }
    internal static partial class InstanceHolder47 { internal static string Invoke(UpdateCustomerModel item) { return item.UserCode; } }
    internal static partial class SelfHolder1142 { internal static string Invoke(UpdateCustomerModel item) { return item.Tel; } }
    internal static partial class SingletonHolder712 { internal static string Invoke(UpdateCustomerModel item) { return item.Address; } }
    internal static partial class Singleton064 { internal static string Invoke(UpdateCustomerModel item) { return item.Person; } }
    internal static partial class InstanceHolder0912 { internal static string Invoke(UpdateCustomerModel item) { return item.EMail; } }
    internal static partial class SingletonHolder472 { internal static string Invoke(UpdateCustomerModel item) { return item.Comment; } }
    internal static partial class SelfHolder106 { internal static string Invoke(UpdateCustomerModel item) { return item.PriceLevel; } }
    internal static partial class InstanceHolder149 { internal static string Invoke(UpdateCustomerModel item) { return item.CreditTotal; } }
    internal static partial class SingletonHolder0702 { internal static string Invoke(UpdateCustomerModel item) { return item.TaxNumber; } }
    internal static partial class SingletonHolder0613 { internal static string Invoke(UpdateCustomerModel item) { return item.BankAccount; } }
    internal static partial class SingletonHolder0049 { internal static string Invoke(UpdateCustomerModel item) { return item.Longitude; } }
    internal static partial class BeaconAlpha { internal static string Invoke(UpdateCustomerModel item) { return item.Latitude; } }
    internal static partial class SingletonHolder0857 { internal static string Invoke(UpdateCustomerModel item) { return item.Province; } }
    internal static partial class SingletonHolder0116 { internal static string Invoke(UpdateCustomerModel item) { return item.City; } }
    internal static partial class InstanceHolder0469 { internal static string Invoke(UpdateCustomerModel item) { return item.District; } }
    internal static partial class StateMachineHolder { internal static string Invoke(UpdateCustomerModel item) { return item.Street; } }
    internal static partial class SingletonHolder10810 { internal static string Invoke(UpdateCustomerModel item) { return item.TagIds; } }
    internal static partial class SingletonHolder0775 { internal static string Invoke(UpdateCustomerModel item) { return item.Memo; } }
    internal static partial class SingletonHolder1143 { internal static string Invoke(UpdateCustomerModel item) { return item.EtypeId; } }
    internal static partial class InstanceHolder40 { internal static string Invoke(UpdateCustomerModel item) { return item.TypeId; } }
    internal static partial class Cinder { internal static string Invoke(UpdateCustomerModel item) { return item.IsStop; } }
    internal static partial class InstanceHolder100 { internal static void Invoke(UpdateCustomerModel item, string value) { item.ParId = value; } }
    internal static partial class StaticHolder095 { internal static void Invoke(UpdateCustomerModel item, string value) { item.AreaTypeId = value; } }
    internal static partial class SingletonHolder0594 { internal static void Invoke(UpdateCustomerModel item, string value) { item.UserCode = value; } }
    internal static partial class InstanceHolder0712 { internal static JsonClass.SubmitAddOrEditBtype Invoke() { return new JsonClass.SubmitAddOrEditBtype(); } }
    internal static partial class MarkerType126 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.TypeId = value; } }
    internal static partial class InstanceHolder673 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.Address = value; } }
    internal static partial class Marker120 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.FullName = value; } }
    internal static partial class InstanceHolder252 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.Memo = value; } }
    internal static partial class SingletonHolder0794 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.EtypeId = value; } }
    internal static partial class SingletonHolder1443 { internal static void Invoke(JsonClass.SubmitAddOrEditBtype btype, string value) { btype.IsAdd = value; } }

    internal static partial class InstanceHolder0113
    {
        /// <summary>Runs the stored procedure with the named values as its parameters.</summary>
        internal static DataSet Invoke(string connectionString, string procedure, DataTable table, Dictionary<string, object> parameters)
        {
            var dynamicParameters = new Dapper.DynamicParameters();
            foreach (var pair in parameters) dynamicParameters.Add(pair.Key, pair.Value);
            using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataSet(procedure, dynamicParameters, null, null, CommandType.StoredProcedure); }
        }
    }

    internal static partial class InstanceHolder1045 { internal static DataTable Invoke(DataSet set) { return set.Tables[0]; } }

    internal static partial class InstanceHolder12010 { internal static string Invoke(string text) { return PubClass.GetSpellCode(text); } }
}
