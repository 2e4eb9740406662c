using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using static Model.JsonClass;
using DBUtility;
using DBUtility.PhoneInterface;

// More of the obfuscator's helper classes that only the phone data layer calls (see
// Singletons.PhoneInterface.cs): each forwards to one framework or project call, or reads or sets
// one member of the object it is handed.
namespace Singletons
{
    // The phone's reply row: Success, MsgType, Detail.
    internal static partial class SingletonHolder1276 { internal static void Invoke(JsonClass.ReturnList item, string value) { item.Success = value; } }
    internal static partial class Token027 { internal static void Invoke(JsonClass.ReturnList item, string value) { item.MsgType = value; } }
    internal static partial class Holder021 { internal static void Invoke(JsonClass.ReturnList item, string value) { item.Detail = value; } }

    internal static partial class DateParser2 { internal static DateTime Invoke(string value) { return Convert.ToDateTime(value); } }
    internal static partial class DateParser { internal static DateTime ParseDateTime(string value) { return Convert.ToDateTime(value); } }
    internal static partial class SelfHolder050 { internal static DateTime Invoke(DateTime value) { return value; } }
    internal static partial class Marker151 { internal static int Invoke(DateTime a, DateTime b) { return DateTime.Compare(a, b); } }

    /// <summary>Saves an image the request carries; the result holds the saved file's name first.</summary>
    internal static partial class InstanceHolder0309 { internal static object[] Invoke(PublicHelper helper, string image, string name, string dbName) { return helper.SaveImage(image, name, dbName); } }
    internal static partial class SingletonHolder0259 { internal static object Invoke(object[] values, int index) { return values[index]; } }

    internal static partial class InstanceHolder33 { internal static bool IsValid(string connectionString, string sql) { return DbHelperSQL.Exists(connectionString, sql); } }
    internal static partial class AuditBillImageObject { internal static string GetBillId(JsonClass.GetUserKaoQinAuditBillImageObject model) { return model.BillID; } }
    internal static partial class InstanceHolder0252 { internal static SendMessageXG CreateSender() { return new SendMessageXG(); } }
    internal static partial class Marker141
    {
        internal static void Send(SendMessageXG sender, string billID, string teamID, string submitUserID, string state, string allAudit, string dbName, string editionName, string ztCode)
        {
            sender.SendApprovalMessage(billID, teamID, submitUserID, state, allAudit, dbName, editionName, ztCode);
        }
    }

    // GetPTypeOnlineColligateData's request: warehouse, store and product ids.
    internal static partial class InstanceHolder1373 { internal static string GetValue(GetPTypeImageRootListObject m) { return m.KTypeID; } }
    internal static partial class InstanceHolder0579 { internal static string GetValue(GetPTypeImageRootListObject m) { return m.STypeID; } }
    internal static partial class SingletonHolder0543 { internal static List<int> GetIds(GetPTypeImageRootListObject m) { return m.PTypeRecIDs ?? new List<int>(); } }

    // GetBusinessTripData's request.
    internal static partial class InstanceHolder12710 { internal static string GetValue(GetBusinessTripDataObject m) { return m.BeginDate; } }
    internal static partial class Holder104 { internal static string GetValue(GetBusinessTripDataObject m) { return m.EndDate; } }
    internal static partial class ModelValueReader { internal static string GetValue(GetBusinessTripDataObject m) { return m.BTypeID; } }
    internal static partial class InstanceHolder11011 { internal static string GetValue(GetBusinessTripDataObject m) { return m.UserID; } }

    // LookBTypeNote's request.
    internal static partial class Holder0952 { internal static string GetValue(LookBTypeNoteRootObject m) { return m.BTypeID_; } }
    internal static partial class FilterValueReader { internal static string GetValue(LookBTypeNoteRootObject m) { return m.MemoTypeID; } }
    internal static partial class MarkerType066 { internal static string GetValue(LookBTypeNoteRootObject m) { return m.BeginDate; } }
    internal static partial class InstanceHolder082 { internal static string GetValue(LookBTypeNoteRootObject m) { return m.EndDate; } }
    internal static partial class SharedInstance119 { internal static string GetValue(LookBTypeNoteRootObject m) { return m.State; } }
    internal static partial class MarkerType064 { internal static string GetValue(LookBTypeNoteRootObject m) { return m.UserID; } }

    // UpdateBIllDispatchState's request and its push messages.
    internal static partial class SharedHolder105 { internal static string GetFlag(GetDispatchBillListModel m) { return m.IsBusiness; } }
    internal static partial class SingletonHolder0497 { internal static string GetText(GetDispatchBillListModel m) { return m.BillId; } }
    internal static partial class InstanceHolder0643 { internal static SendMessageXG.SendMessageDispatchModel CreateDispatchModel() { return new SendMessageXG.SendMessageDispatchModel(); } }
    internal static partial class SingletonHolder0164 { internal static void SetActiveType(SendMessageXG.SendMessageDispatchModel m, int v) { m.carBillOrOther = v; } }
    internal static partial class SingletonHolder0783 { internal static void SetActionType(SendMessageXG.SendMessageDispatchModel m, int v) { m.isEtypeOrMore = v; } }
    internal static partial class SingletonHolder68 { internal static void SetIosAction(SendMessageXG.SendMessageDispatchModel m, int v) { m.state = v; } }
    internal static partial class InstanceHolder24 { internal static void SetCtrlId(SendMessageXG.SendMessageDispatchModel m, int v) { m.editUserOrDate = v; } }
    internal static partial class InstanceHolder722 { internal static void SetRemark(SendMessageXG.SendMessageDispatchModel m, string v) { m.LoginID = v; } }
    internal static partial class SharedHolder018 { internal static void SetUserIds(SendMessageXG.SendMessageDispatchModel m, string v) { m.LoginName = v; } }
    internal static partial class SingletonHolder0985 { internal static void SetEntId(SendMessageXG.SendMessageDispatchModel m, string v) { m.DBName = v; } }
    internal static partial class SingletonHolder0294 { internal static void SetStatus(SendMessageXG.SendMessageDispatchModel m, string v) { m.EditionName = v; } }
    internal static partial class InstanceHolder0202 { internal static void SetMessage(SendMessageXG.SendMessageDispatchModel m, string v) { m.DispatchStopContent = v; } }
    internal static partial class InstanceHolder0239 { internal static string GetUserIds(BasePhoneInterface phone, string loginId, string dbName) { return new SendMessageXG().GetLoginName(loginId, dbName); } }
    internal static partial class DispatchSender { internal static void Send(SendMessageXG sender, DataTable receivers, SendMessageXG.SendMessageDispatchModel m) { sender.SendInformation(receivers, m); } }

    // Transactions on a context.
    internal static partial class SingletonHolder0213 { internal static IDbTransaction BeginTransaction(DbContext c) { return c.BeginTransaction(); } }
    internal static partial class EmptyInstanceHolder57 { internal static IDbTransaction GetTransaction(DbContext c) { return c.Transaction; } }
    internal static partial class SingletonHolder0214 { internal static void Commit(DbContext c) { c.Commit(); } }
    internal static partial class InstanceHolder12612 { internal static bool HasTransaction(DbContext c) { return c.IsInTransaction; } }
    internal static partial class Holder140 { internal static void Rollback(DbContext c) { c.Rollback(); } }
    internal static partial class InstanceHolder0346 { internal static object CreateParameters(string loginId) { return new { LoginID = loginId }; } }

    // SubmitGraspBillPrintSuccess's request.
    internal static partial class SharedHolder79 { internal static string GetBillId(SubmitGraspBillPrintSuccess m) { return m.BillID; } }
    internal static partial class Vapor { internal static string GetToken(SubmitGraspBillPrintSuccess m) { return m.BillNo; } }
    internal static partial class Holder0422 { internal static string BuildContent(string billId, string dbName) { return dbName + ":" + billId; } }

    // ZENMEFENGetPTypeDetailInfoByID's request.
    internal static partial class InstanceHolder0604 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.DBName; } }
    internal static partial class SingletonHolder95 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.Type; } }
    internal static partial class SingletonHolder56 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.detailType; } }
    internal static partial class Singleton125 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.stockType; } }
    internal static partial class SingletonHolder1379 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.pid; } }
    internal static partial class Holder086 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.priceType; } }
    internal static partial class Holder0163 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.whcode; } }
    internal static partial class InstanceHolder793 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.searchKey; } }
    internal static partial class SelfHolder092 { internal static void Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m, string v) { m.priceSource = v; } }
    internal static partial class InstanceHolder1365 { internal static void Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m, string v) { m.priceType = v; } }
    internal static partial class InstanceHolder0232 { internal static void Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m, string v) { m.stockType = v; } }
    internal static partial class SelfHolder0132 { internal static void Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m, string v) { m.pname = v; } }

    /// <summary>The account set's settings (Sysdata) the phone statements read.</summary>
    internal static partial class AccountSetting
    {
        internal static string Get(string dbName, string name)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), dbName))
            {
                return Convert.ToString(db.GetSingle("select Value from Sysdata where SubName=@name", new { name }));
            }
        }
    }
    internal static partial class SingletonHolder0376 { internal static string Invoke(BasePhoneInterface phone, string dbName, string name) { return AccountSetting.Get(dbName, name); } }
    internal static partial class EmptyOffsetHolder { internal static string Invoke(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "PTypeDetailFields"); } }
    internal static partial class InstanceHolder1106 { internal static string Invoke(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "PTypeDetailCondition"); } }
    internal static partial class EmptyHolder152 { internal static string GetConfigValue(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "DispatchWeight"); } }
    internal static partial class SingletonHolder0855 { internal static string GetFirmValue(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "OutDeptName"); } }

    /// <summary>The rows of the table that pass the filter (all when there is none).</summary>
    internal static partial class DetailTableFilter
    {
        internal static DataTable Invoke(BasePhoneInterface phone, string detailType, string dbName, string stockType, DataTable table, string priceType, string rowFilter)
        {
            if (string.IsNullOrEmpty(rowFilter)) return table;
            DataTable result = table.Clone();
            foreach (DataRow row in table.Select(rowFilter)) result.ImportRow(row);
            return result;
        }
    }

    /// <summary>The user's view of a table: rows of the user's own (the field is the user) unless the user is the administrator.</summary>
    internal static partial class EmptyHolder138
    {
        internal static string GetViewSql(BasePhoneInterface phone, string dbName, string table, string field, string loginId)
        {
            return InstanceHolder03210.HasRight(phone, dbName, loginId) ? string.Empty : string.Format(" and {0}.{1}='{2}'", table, field, (loginId ?? "").Replace("'", "''"));
        }
    }
    internal static partial class InstanceHolder03210 { internal static bool HasRight(BasePhoneInterface phone, string dbName, string loginId) { return string.Equals(loginId, "admin", StringComparison.OrdinalIgnoreCase); } }

    internal static partial class SingletonHolder0867
    {
        internal static DataTable Query(BasePhoneInterface phone, string sql, string dbName) { return DbHelperSQL.Query(PublicHelper.sConn(dbName), sql).Tables[0]; }
    }

    /// <summary>One page of the statement's rows; the options hold the count flag, page index and page size in that order.</summary>
    internal static partial class InstanceHolder14412
    {
        internal static DataTable ReturnPagedTable(string connectionString, string sql, DataTable dt, Dictionary<string, object> options)
        {
            List<object> values = options.Values.ToList();
            int pageIndex = Convert.ToInt32(values[1]), pageSize = Convert.ToInt32(values[2]);
            DataTable all = DbHelperSQL.Query(connectionString, sql).Tables[0];
            DataTable page = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(Math.Max(pageIndex - 1, 0) * pageSize).Take(pageSize)) page.ImportRow(row);
            return page;
        }
    }

    /// <summary>Tells the bill's user that the bill changed (a push to that user).</summary>
    internal static partial class MarkerType041
    {
        internal static bool NotifyRefresh(BasePhoneInterface phone, GetDispatchBillListModel model, string billId, string receiver)
        {
            Belrator_XGPushModel message = XGPush.CreateMessage();
            message.DBName = model.DbName;
            message.BillID = billId;
            message.Receiver = receiver;
            new XGPush().PushSingleAccount(message);
            return true;
        }
    }
}
