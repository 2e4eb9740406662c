using System;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;

namespace Singletons
{
    // Request and reply fields, read and set.
    internal static class Marker055 { internal static string Invoke(JsonClass.PubInterModel m) { return m.EditionName; } }
    internal static class SingletonHolder0733 { internal static string Invoke(JsonClass.PubInterModel m) { return m.DbName; } }
    internal static class InstanceHolder12 { internal static void Invoke(JsonClass.PubInterModel m, string dbName) { m.DbName = dbName; } }
    internal static class BatchStockSetterA { internal static void Invoke(JsonClass.PubInterModel m, string editionName) { m.EditionName = editionName; } }
    internal static class Choice63 { internal static void Invoke(SubmitDraftBillObject m, string v) { m.BillNumberID = v; } }
    internal static class SingletonHolder0892 { internal static void Invoke(SubmitDraftBillObject m, string v) { m.IfEditBill = v; } }
    internal static class BillTypeSetterHolder { internal static void Invoke(SubmitDraftBillObject m, string v) { m.BillType = v; } }
    internal static class InstanceHolder173 { internal static void Invoke(SubmitDraftBillObject m, bool v) { m.PriceTrack = v; } }
    internal static class Marker140 { internal static void Invoke(SubmitDraftBillObject m, string v) { m.BillImage = v; } }
    internal static class SingletonHolder0243 { internal static void Invoke(SubmitDraftBillObject m, string v) { m.billimage2 = v; } }
    internal static class InstanceHolder353 { internal static void Invoke(SubmitDraftBillObject m, string v) { m.billimage3 = v; } }
    internal static class SingletonHolder061 { internal static void Invoke(ReturnList r, string v) { r.Success = v; } }
    internal static class InstanceHolder0072 { internal static void Invoke(ReturnList r, string v) { r.MsgType = v; } }
    internal static class InstanceHolder592 { internal static void Invoke(ReturnList r, string v) { r.Detail = v; } }
    internal static class InstanceHolder0682 { internal static string Invoke(BillGathering g) { return g.DispatchBackType; } }
    internal static class InstanceHolder100 { internal static string Invoke(BillGathering g) { return g.PayTotal; } }
    internal static class Choice50 { internal static string Invoke(SubmitCheckControlItem c) { return c.ControlItem; } }
    internal static class InstanceHolder79 { internal static void Invoke(Dictionary<string, object> d, string key, object value) { d.Add(key, value); } }
    internal static class InstanceHolder1255 { internal static int Invoke(ref int value) { return value; } }

    // Framework calls.
    internal static class Marker054 { internal static BLL.Interface.ReturnModel NewReturnModel() { return new BLL.Interface.ReturnModel(); } }
    internal static class ResponseBuilder
    {
        internal static RALMEVEL.HashObject.HashObject BuildResponse(BLL.Interface.ReturnModel m, string success, string msgType, string detail, object resData) { return m.GetReturnObject(success, msgType, detail, resData); }
    }
    internal static class Marker1362 { internal static bool Invoke(string a, string b) { return a == b; } }
    internal static class StringEmptyCheck { internal static bool Invoke(string a, string b) { return a == b; } }
    internal static class EmptyHolder103 { internal static string Invoke(string a, string b) { return string.Concat(a, b); } }
    internal static class SingletonHolder0293 { internal static decimal Invoke(string value) { return Convert.ToDecimal(value); } }
    internal static class DecimalAddHolder { internal static decimal Invoke(decimal a, decimal b) { return a + b; } }
    internal static class EnumValueHolder { internal static object Invoke(Type type, string name) { return System.Enum.Parse(type, name); } }
    internal static class SharedHolder81 { internal static DateTime Invoke() { return DateTime.Now; } }
    internal static class DefaultHolder079 { internal static string Invoke(ref DateTime time, string format) { return time.ToString(format); } }
    internal static class DefaultValueHolder056 { internal static Exception Invoke() { return new NotImplementedException(); } }
    internal static class MessageHolder { internal static void Invoke(string message) { DBUtility.LogHelper.Error(message); } }

    // The edition of an account set, and its calls.
    internal static class SingletonHolder0573 { internal static BasePhoneInterface CreatePhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); } }
    internal static class SingletonHolder0842 { internal static bool Invoke(BasePhoneInterface p, SubmitDispatchGiveBackBillList m) { return p.SubmitDispatchGiveBackBillList(m); } }
    internal static class SharedInstanceHolder099 { internal static bool Invoke(BasePhoneInterface p, DispatchMessPublic m) { return p.SubDispatchUserBill(m); } }
    internal static class BillCommentHolder { internal static void Invoke(BasePhoneInterface p, RootObject m) { p.DispatchGraspBillComment(m); } }
    internal static class InstanceHolder67 { internal static bool Invoke(BasePhoneInterface p, SubmitGraspBillPrintSuccess m) { return p.SubmitGraspBillPrintSuccess(m); } }
    internal static class Marker093 { internal static RALMEVEL.HashObject.HashObject Invoke(BasePhoneInterface p, GetUserLocationMapArea m) { return p.GetUserLocationMapArea(m); } }
    internal static class InstanceHolder126
    {
        internal static bool Invoke(BasePhoneInterface p, string dbName, string workBenchID, string serverTime, string eventID, string text, string eventDetailID) { return p.SaveBelrator_UserSignLinkEvent(dbName, workBenchID, serverTime, eventID, text, eventDetailID); }
    }
    internal static class InstanceHolder492 { internal static bool Invoke(BasePhoneInterface p, Belrator_LogModel m) { return p.GetOpertion(m); } }
    internal static class SingletonHolder137 { internal static SubmitCheckControlItem Invoke(BasePhoneInterface p, SubmitCheckModel m) { return p.ForcedToSubmitBill(m); } }
    internal static class SingletonHolder0372 { internal static string Invoke(BasePhoneInterface p, string dbName, string billID, string billTypeID, string billType, string editionName) { return p.GetRALMEVEL_LogBillCode(dbName, billID, billTypeID, billType, editionName); } }
    internal static class Marker98 { internal static string Invoke(DBUtility.PhoneInterface.SubmitBill dal, GetGraspBillBaseInfoPermissionReqModel m, ref int control) { return dal.GetGraspBillBaseInfoPermission(m, ref control); } }
    internal static class SingletonHolder0993 { internal static int Invoke(BLL.Interface.Belrator_BillIndex b, DispatchBill m) { return b.Insert_DispatchBillIndex(m); } }
}
