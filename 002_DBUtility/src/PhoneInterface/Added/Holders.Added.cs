using System;
using Model;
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
}
