using System;
using System.Data;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace Singletons
{
    // GraspBillRedAccount: the red-reversal request's fields, its log entry and the procedure call.
    internal static class SingletonHolder1053 { internal static string Invoke(GraspBillRedAccountModel m) { return m.BillType; } }
    internal static class SharedHolder123 { internal static string Invoke(GraspBillRedAccountModel m) { return m.BillTypeID; } }
    internal static class Holder079 { internal static void Invoke(GraspBillRedAccountModel m, string v) { m.BillTypeID = v; } }
    internal static class InstanceHolder086 { internal static string Invoke(GraspBillRedAccountModel m) { return m.BillID; } }
    internal static class Holder014 { internal static string Invoke(GraspBillRedAccountModel m) { return m.RedReason; } }
    internal static class BillRedAccountFiller
    {
        internal static void Invoke(BasePhoneInterface p, GraspBillRedAccountModel m, ref string success, ref string msgType, ref string detail) { p.GraspBillRedAccount(m, ref success, ref msgType, ref detail); }
    }
    internal static class SharedHolder54 { internal static object Call(string BillID, string BillType) { return new { BillID, BillType }; } }
    internal static class EmptyHolder06 { internal static string Call(string a, string b) { return string.Concat(a, b); } }
    internal static class EmptyHolder52 { internal static string Call(string a, string b) { return string.Concat(a, b); } }
    internal static class IntTryParser { internal static bool Call(string s, ref int value) { return int.TryParse(s, out value); } }
    internal static class InstanceHolder1410 { internal static string Invoke(string s, int start, int length) { return s.Substring(start, length); } }
    internal static class NullableInitializer { internal static void Reset(ref int? value) { value = null; } }
    internal static class InstanceHolder049 { internal static DataRowCollection Invoke(DataTable dt) { return dt.Rows; } }
    internal static class RowCountGetter { internal static int Invoke(DataRowCollection rows) { return rows.Count; } }
    internal static class SingletonHolder1092 { internal static DataRow Invoke(DataRowCollection rows, int index) { return rows[index]; } }
    internal static class SingletonHolder0182 { internal static object Invoke(DataRow row, int index) { return row[index]; } }
    internal static class LogModelFactory { internal static Belrator_LogModel Call() { return new Belrator_LogModel(); } }
    internal static class SingletonHolder0563 { internal static void Invoke(Belrator_LogModel l, string v) { l.LogType = v; } }
    internal static class Choice62 { internal static void Invoke(Belrator_LogModel l, string v) { l.ModuleType = v; } }
    internal static class Holder118 { internal static void Invoke(Belrator_LogModel l, string v) { l.Comment = v; } }
    internal static class SingletonHolder0092 { internal static void Invoke(Belrator_LogModel l, string v) { l.DataCode = v; } }
    internal static class InstanceHolder1403 { internal static void Invoke(Belrator_LogModel l, string v) { l.Content = v; } }
    internal static class InstanceHolder021 { internal static void Invoke(Belrator_LogModel l, string v) { l.DataID = v; } }
    internal static class InstanceHolder143 { internal static BLL.Interface.SubmitBill Call() { return new BLL.Interface.SubmitBill(); } }
    internal static class InstanceHolder77 { internal static bool Invoke(BLL.Interface.SubmitBill s, Belrator_LogModel l) { return s.GetOpertion(l); } }
    internal static class DefaultHolder142 { internal static RALMEVEL.HashObject.HashObject Call() { return new RALMEVEL.HashObject.HashObject(); } }
    internal static class Marker02 { internal static void Invoke(RALMEVEL.HashObject.HashObject ho, string key, object value) { ho.Add(key, value); } }
    internal static class RequestFieldHolder { internal static string Invoke(RootObject m) { return m.BillNumberID; } }
    internal static class SingletonHolder142 { internal static string Invoke(SubmitCheckModel m) { return m.GraspBillID; } }
}
