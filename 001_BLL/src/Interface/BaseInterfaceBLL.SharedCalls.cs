using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// The rest of the interface base class: the calls its subclasses make under their own names.
    /// Every edition lookup ends in the one edition factory (BasePhoneInterface.GetPhoneInterface),
    /// every result in the phone's standard reply (Success, MsgType, Detail, ResData) and every page
    /// cut in GetPageTable.
    /// </summary>
    public partial class BaseInterfaceBLL
    {
        // The edition class of an account set, by its EditionName.
        protected static BasePhoneInterface CreateBaseDALInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        protected static BasePhoneInterface PhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        protected static BasePhoneInterface _BasePhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        // The edition of the account set on the database dbName, with its database helper.
        protected BasePhoneInterface Init_BasePhoneInterface(string dbName) { return PhoneInterfaceManger.getPhoneInterfaceVersion(dbName); }
        protected static BasePhoneInterface DB_PhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        protected static BasePhoneInterface GetPhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        protected static BasePhoneInterface BaseQueryCheck(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        protected const bool DEFAULT_VALUE_TRUE = true;
        // The success status of the upload/photo replies (HashRetcode.SUCCESS).
        public static string APPResult = ((int)RALMEVEL.Enum.HashEnum.HashRetcode.SUCCESS).ToString();
        // A request's page number, and the first page's number.
        protected static int GetModelAuthority(string page) { int i; return int.TryParse(page, out i) ? i : 0; }
        protected const int Authority = 1;
        // The account set (database) a request model names.
        protected static string GetConnstrng(PubInterModel model) { return model.DbName; }
        // The edition name a request model carries.
        protected static string GetCompanyNameFromModel(PubInterModel model) { return model.EditionName; }
        protected static string GetIPCode(PubInterModel model) { return model.EditionName; }
        // The bill an audit request names.
        protected static string ConvertSuccessfulBillList(GetReviewRootObject model) { return model.NBillID; }
        // The EditionName of the account set whose database the request names.
        protected static string GetEditonByDBName(PubInterModel model) { return BasePhoneInterface.GetAccountSetEditionName(model.DbName); }

        // The report calls of the phone's bill and delivery queries: the edition's own.
        protected static DataTable GetBillListByQCodeDA(BasePhoneInterface bpi, GetBillListByQCodeModel Model) { return bpi.GetBillListByQCode(Model); }
        protected static DataTable GetBillReportOfBillBodyDA(BasePhoneInterface bpi, GetBillReportOfBillBodyObject model) { return bpi.GetBillReportOfBillBody(model); }
        protected static DataTable GetCheckFillBillList(BasePhoneInterface bpi, GetCheckFillBillListObject mode, int pageSize, int pageIndex) { return bpi.GetCheckFillBillList(mode, pageSize, pageIndex); }
        protected static DataTable GetTaskScheduleYearListDA(BasePhoneInterface bpi, GetTaskScheduleYearListObject back) { return bpi.GetTaskScheduleYearList(back); }
        protected static DataTable GetDispatchCarLoadBillListDA(BasePhoneInterface bpi, GetDispatchCarLoadBillListModel model, ref bool state) { return bpi.GetDispatchCarLoadBillList(model, ref state); }
        protected static DataTable GetDispatchBillStatusList(BasePhoneInterface bpi, GetDispatchBillStatusListModel model) { return bpi.GetDispatchBillStatusList(model); }
        protected static DataTable GetDispatchBillCourseData(BasePhoneInterface bpi, GetDispatchBillCourse model) { return bpi.GetDispatchBillCourse(model); }
        protected static DataTable GetStoreDeliveryApplyOfBillListDA(BasePhoneInterface bpi, GetStoreDeliveryApplyOfBillListModel model) { return bpi.GetStoreDeliveryApplyOfBillList(model); }
        protected static DataTable GetStoreDeliveryApplyOfBillHeadDA(BasePhoneInterface bpi, GetStoreDeliveryApplyOfBillHeadModel model) { return bpi.GetStoreDeliveryApplyOfBillHead(model); }
        protected static DataTable GetStoreDeliveryApplyOfBillBodyDA(BasePhoneInterface bpi, GetStoreDeliveryApplyOfBillBodyModel model) { return bpi.GetStoreDeliveryApplyOfBillBody(model); }
        protected static DataTable GetStoreDeliveryOfBillListDA(BasePhoneInterface bpi, GetStoreDeliveryOfBillList model) { return bpi.GetStoreDeliveryOfBillList(model); }
        protected static DataTable GetStoreDeliveryOfBillHeadDA(BasePhoneInterface bpi, GetStoreDeliveryOfBillHead model) { return bpi.GetStoreDeliveryOfBillHead(model); }
        protected static DataTable GetStoreDeliveryOfBillBodyDA(BasePhoneInterface bpi, GetStoreDeliveryOfBillBody model) { return bpi.GetStoreDeliveryOfBillBody(model); }
        protected static DataTable GetStockCheckStatus(BasePhoneInterface bpi, GetStockCheckStatus Model) { return bpi.GetStockCheckStatus(Model); }
        protected static DataTable SubmitStockCheckNewCheckDA(BasePhoneInterface bpi, SubmitStockCheckNewCheck Model) { return bpi.SubmitStockCheckNewCheck(Model); }

        protected static DataTable GetBillReportOfBillListDA(BasePhoneInterface bpi, GetBillReportOfBillListObject model) { return bpi.GetBillReportOfBillList(model); }
        protected static void ExecTran(BasePhoneInterface bpi, GetDispatchBillListModel model) { bpi.ExecTran(model); }
        protected static DataTable GetOrderCallList(BasePhoneInterface bpi, OrderCallList model, int PageSize, int PageIndex) { return bpi.GetOrderCallList(model, PageSize, PageIndex); }
        protected static bool GetCheckDownLoadStateDA(BasePhoneInterface bpi, GetCheckDownLoadStateObject model) { return bpi.GetCheckDownLoadState(model); }
        protected static DataTable GetOrderReportOfBTypeDA(BasePhoneInterface bpi, GetOrderReportOfBTypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume) { return bpi.GetOrderReportOfBType(model, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume); }
        protected static DataTable GetOrderReportOfPTypeDA(BasePhoneInterface bpi, GetOrderReportOfPTypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume) { return bpi.GetOrderReportOfPType(model, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume); }
        protected static DataTable GetOrderReportOfETypeDA(BasePhoneInterface bpi, GetOrderReportOfETypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume) { return bpi.GetOrderReportOfEType(model, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume); }
        protected static DataTable GetSalesDetail(BasePhoneInterface bpi, GetTaskScheduleReportObject model, string p2, string p3) { return bpi.GetSalesDetail(model, p2, p3); }
        protected static DataTable GetSendMsgObjArray(BasePhoneInterface bpi, DispatchMessPublic data) { return bpi.GetSendMsgObjArray(data); }
        protected static DataTable GetCCMsgObjArray(BasePhoneInterface bpi, DispatchMessPublic data) { return bpi.GetCCMsgObjArray(data); }
        protected static bool DeleteDispatchBill(BasePhoneInterface bpi, GetBillListByQCodeModel model, ref int DeleteCount) { return bpi.DispatchBillCancel(model, ref DeleteCount); }
        protected static bool SavechechBill(BasePhoneInterface bpi, SubmitStockCheckNewCheck model) { return bpi.SavechechBill(model); }
        protected static DataTable GetStockDateCheck(BasePhoneInterface bpi, GetStockCheckStatus model, string EndDate) { return bpi.GetStockDateCheck(model, EndDate); }
        protected static bool SubmitStoreDeliveryBillCheckDA(BasePhoneInterface bpi, SubmitStoreDeliveryBillCheck model, ref string fMsgId, ref string fMsgLog) { return bpi.SaveDeliveryBillCheck(model); }

        // The phone's standard reply.
        protected static HashObject CreateStandardHashObject() { return new HashObject(); }
        protected static HashObject SetSucessHashObject(HashObject ho, string success, string msgType, string detail, object resData)
        {
            ho.Add("Success", success);
            ho.Add("MsgType", msgType);
            ho.Add("Detail", detail);
            ho.Add("ResData", resData);
            return ho;
        }
        protected ReturnModel ErrorCode { get { return new ReturnModel(); } }
        protected static HashObject InterfaceHashObject(ReturnModel model, string success, string msgType, string detail, object resData) { return model.GetReturnObject(success, msgType, detail, resData); }
        protected static HashObject GetBackReturnValue(string success, string msgType, string detail, object resData) { return new ReturnModel().GetReturnObject(success, msgType, detail, resData); }
        protected Belrator_LogModel GetBelrator_LogModel() { return new Belrator_LogModel(); }
        // An exception of a phone call, written to the error log under the account set and the call.
        protected static void Check_Error(string dbName, string apiMethodName, string content) { LogHelper.Error(dbName, apiMethodName, content); }
        protected static HashObject ReturnResult(string code, string success, string msgType, string detail, object resData) { return SetSucessHashObject(new HashObject(), success, msgType, detail, resData); }
        protected static HashObject PhoneReturnXJ(ReturnModel model, string success, string msgType, string detail, object resData) { return model.GetReturnObject(success, msgType, detail, resData); }
        protected static HashObject PhoneCreateHashObject(ReturnModel model, string success, string msgType, string detail, object resData) { return model.GetReturnObject(success, msgType, detail, resData); }
        protected static ReturnModel GetHashReturn() { return new ReturnModel(); }
        protected static HashObject GetJsonHasObject(ReturnModel model, int successKey, string msgType, string detail, object resData) { return model.GetReturnObject(GetText(successKey), msgType, detail, resData); }
        protected static string GetText(int key) { return Singletons.StringTable.GetString(key); }

        // Page cuts (page numbers are zero-based here).
        protected static DataTable GetPageCount(BaseInterfaceBLL bll, DataTable dt, int page) { return bll.GetPageTable(dt, page); }
        protected static DataTable JsonDataTable(BaseInterfaceBLL bll, DataTable dt, int page) { return bll.GetPageTable(dt, page); }
        public DataTable GetSerialNumberGoods(DataTable dt, int page) { return GetPageTable(dt, page); }
        protected DataTable AddRowNum(DataTable dt, int page) { return GetPageTable(dt, page); }
        protected DataTable ReverseData(DataTable dt, int page) { return GetPageTable(dt, page); }
        protected DataTable GetDataTablePagingAfter(DataTable dt, int page) { return GetPageTable(dt, page); }
        protected List<Dictionary<string, object>> GetDataTablePagingAfter(List<Dictionary<string, object>> dt, int page) { return GetPageTable(dt, page); }

        // Tables and rows as name/value lists.
        protected static DataTable NewDataTable() { return new DataTable(); }
        protected static DataTable CreateTable() { return new DataTable(); }
        protected static Dictionary<string, object> DefDictionary() { return new Dictionary<string, object>(); }
        protected static Dictionary<string, object> GetSaleReachHashObj() { return new Dictionary<string, object>(); }
        protected static DataTable GetSaleReachDtObj() { return new DataTable(); }
        protected static DataTable CreateEmptyParaTable() { return new DataTable(); }
        // The edition of the account set named in a request's JSON.
        protected static BasePhoneInterface GetBasePhoneInterface(string json) { return BasePhoneInterface.GetPhoneInterface(Newtonsoft.Json.JsonConvert.DeserializeObject<PubInterModel>(json).EditionName); }
        protected static DataTable GetBusinessTripDataLogic(BasePhoneInterface p, GetBusinessTripDataObject m, ref int count, int pageSize, int pageIndex) { return p.GetBusinessTripData(m, ref count, pageSize, pageIndex); }
        protected static List<Dictionary<string, object>> DataTableToDictionary(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => DataChangeToStr(dt, dt, r)).ToList();
        }
        protected static Dictionary<string, object> DataChangeToStr(DataTable unused, DataTable dt, DataRow row)
        {
            var d = new Dictionary<string, object>();
            foreach (DataColumn c in dt.Columns) d[c.ColumnName] = Convert.ToString(row[c.ColumnName]);
            return d;
        }
        protected static List<Dictionary<string, object>> DataChangeToStr(DataTable unused, DataTable dt) { return DataTableToDictionary(dt); }
        // A column the reply must carry, added empty when the query did not return it.
        protected static DataColumn CreateCloumns() { return new DataColumn(); }
        protected static DataTable AddColumn(DataColumn column, DataTable dt, string columnName)
        {
            if (!dt.Columns.Contains(columnName)) { column.ColumnName = columnName; column.DataType = typeof(string); dt.Columns.Add(column); }
            return dt;
        }
    }

    /// <summary>The phone's standard reply object: Success, MsgType, Detail and ResData.</summary>
    public class ReturnModel
    {
        public HashObject GetReturnObject(string success, string msgType, string detail, object resData)
        {
            HashObject ho = new HashObject();
            ho.Add("Success", success);
            ho.Add("MsgType", msgType);
            ho.Add("Detail", detail);
            ho.Add("ResData", resData);
            return ho;
        }
    }

    /// <summary>The same reply, as the phone's report calls name it.</summary>
    public class PhoneReturnModel : ReturnModel { }

    /// <summary>
    /// The edition class of the account set on a database, with its database helper; it stands
    /// wherever a BasePhoneInterface is wanted.
    /// </summary>
    public class PhoneAction
    {
        private readonly BasePhoneInterface edition;
        public PhoneAction(string dbName) { edition = PhoneInterfaceManger.getPhoneInterfaceVersion(dbName); }
        public static implicit operator BasePhoneInterface(PhoneAction action) { return action.edition; }
    }
}
