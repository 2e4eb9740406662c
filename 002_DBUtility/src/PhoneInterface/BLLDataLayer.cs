using System;
using System.Data;
using Dapper;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Bill submission, posting and audit data calls of the business layer's SubmitBill.
    /// </summary>
    public partial class SubmitBill
    {
        public string GetGraspBillBaseInfoPermission(Model.JsonClass.GetGraspBillBaseInfoPermissionReqModel model, ref int BillApplyControlInt)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetGraspBillBaseInfoPermission", model);
            int control;
            if (int.TryParse(AccountSetProcedure.LastValue(ds, "BillApplyControlInt"), out control)) BillApplyControlInt = control;
            return AccountSetProcedure.FirstCell(ds);
        }
        public Tuple<int, string> SubmitColligateBill(string DbName, string BillNumberID)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "SubmitColligateBill", new { DbName, BillNumberID });
            return Tuple.Create(AccountSetProcedure.First(ds).Rows.Count, AccountSetProcedure.FirstCell(ds));
        }
        public Tuple<bool, string> SubmitQuickSaleBillCheck(Model.JsonClass.RootObject back)
        {
            DataSet ds = AccountSetProcedure.Run(back.DbName, "SubmitQuickSaleBillCheck", new { back.DbName, back.EditionName, back.BillNumberID, back.QuickSaleBillType });
            return Tuple.Create(AccountSetProcedure.First(ds).Rows.Count > 0, AccountSetProcedure.FirstCell(ds));
        }
        public Tuple<bool, string, string, string> PassBill(string DbName, string VchCode, string BillType, string BillTypeID)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "PassBill", new { DbName, VchCode, BillType, BillTypeID });
            return Tuple.Create(AccountSetProcedure.First(ds).Rows.Count > 0, AccountSetProcedure.LastValue(ds, "Success"), AccountSetProcedure.LastValue(ds, "MsgType"), AccountSetProcedure.LastValue(ds, "Detail"));
        }
        public void CMPJDelData(string DbName, string BillNumberID)
        {
            AccountSetProcedure.Run(DbName, "CMPJDelData", new { DbName, BillNumberID });
        }
        public void AddLog(Model.JsonClass.Belrator_LogModel log, string DbName)
        {
            AccountSetProcedure.Run(DbName, "AddLog", log);
        }
        public void SaveLog(Model.JsonClass.Belrator_LogModel log)
        {
            AccountSetProcedure.Run(log.DbName, "SaveLog", log);
        }
        public RALMEVEL.HashObject.HashObject GetOrSetBill(Model.JsonClass.DispatchBill bill)
        {
            return AccountSetProcedure.Row(AccountSetProcedure.Run(bill.DbName, "GetOrSetBill", bill));
        }

        public System.Data.DataTable HHPosting(string DbName, string LoginID, string vchcode, string BillIndexType, string editionname)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "HHPosting", new { DbName, LoginID, vchcode, BillIndexType, editionname });
            return AccountSetProcedure.First(ds);
        }
        public bool GetCargoCheckDaata(string DbName, string KTypeRecID, string klocationid)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "GetCargoCheckDaata", new { DbName, KTypeRecID, klocationid });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool GetDaata(string DbName, string DbNameid)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "GetDaata", new { DbName, DbNameid });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool IsAuditingBill(string DbName, string OperatorETypeID, string BillIndexType, string showReasonMx, string vchcode)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "IsAuditingBill", new { DbName, OperatorETypeID, BillIndexType, showReasonMx, vchcode });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool AuditingBillOrderPayBill(string DbName, string OperatorETypeID, string BillIndexType, string vchcode)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "AuditingBillOrderPayBill", new { DbName, OperatorETypeID, BillIndexType, vchcode });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public string GerVchcodeById(string DbName, string billnumberid)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "GerVchcodeById", new { DbName, billnumberid });
            return AccountSetProcedure.FirstCell(ds);
        }
        public bool updateBillDate(string DbName, string EditionName, int BTypeRecID, string billDate)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "updateBillDate", new { DbName, EditionName, BTypeRecID, billDate });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool IsSubmitBillQS(string DbName, string EditionName, string BillType, string QuickSaleBillType, string billnumberid, ref string Msg, ref string Error, ref string CmApiErrorCode)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "IsSubmitBillQS", new { DbName, EditionName, BillType, QuickSaleBillType, billnumberid });
            Msg = AccountSetProcedure.LastValue(ds, "Msg");
            Error = AccountSetProcedure.LastValue(ds, "Error");
            CmApiErrorCode = AccountSetProcedure.LastValue(ds, "CmApiErrorCode");
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool IsHHAuditBill(string DbName, string Vchtype, string vchcode, string BillDlyAccount)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "IsHHAuditBill", new { DbName, Vchtype, vchcode, BillDlyAccount });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public string CMPostingCheck(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "CMPostingCheck", new { DbName, LoginID, Cmode, vchcode, editionname });
            return AccountSetProcedure.FirstCell(ds);
        }
        public System.Data.DataTable CMPosting(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "CMPosting", new { DbName, LoginID, Cmode, vchcode, editionname });
            return AccountSetProcedure.First(ds);
        }
        public bool UplodeFile(Model.JsonClass.RootObject model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "UplodeFile", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool ExecSubmitBill(Model.JsonClass.SubmitDraftBillObject objModel, ref string Msg, ref string Error, ref string CmApiErrorCode)
        {
            DataSet ds = AccountSetProcedure.Run(objModel.DbName, "ExecSubmitBill", objModel);
            Msg = AccountSetProcedure.LastValue(ds, "Msg");
            Error = AccountSetProcedure.LastValue(ds, "Error");
            CmApiErrorCode = AccountSetProcedure.LastValue(ds, "CmApiErrorCode");
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool DeleteBelratorBill(string DbName, string BillNumberID)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "DeleteBelratorBill", new { DbName, BillNumberID });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool DeleteBelratorZENMEFENBill(string DbName, string BillNumberID)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "DeleteBelratorZENMEFENBill", new { DbName, BillNumberID });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool SubmitUserLocationData(Model.JsonClass.SubmitUserLocationData model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "SubmitUserLocationData", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public int UpdateBillTime(string DbName, string BillNumberID, string ColumnName)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "UpdateBillTime", new { DbName, BillNumberID, ColumnName });
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    /// <summary>
    /// Daily-report data calls of the business layer's Daily.
    /// </summary>
    public partial class Daily
    {

        public int Add(string DbName, Model.Daily model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Daily_Add", AccountSetProcedure.With(model, new { DbName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
        public System.Data.DataSet GetList(string DbName, string strWhere)
        {
            return AccountSetProcedure.Run(DbName, "Daily_GetList", new { DbName, strWhere });
        }
        public bool SubmitDailyData(Model.JsonClass.SubmitDailyData model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "SubmitDailyData", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public System.Data.DataTable GetMyDailyReportOfOneDay(Model.JsonClass.GetMyDailyReportOfOneDay model, ref string IsHaveMyWorkingDaily, ref string MyInputReport)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetMyDailyReportOfOneDay", model);
            IsHaveMyWorkingDaily = AccountSetProcedure.LastValue(ds, "IsHaveMyWorkingDaily");
            MyInputReport = AccountSetProcedure.LastValue(ds, "MyInputReport");
            return AccountSetProcedure.First(ds);
        }
        public System.Data.DataTable GetOtherDailyOfOneDay(Model.JsonClass.GetOtherDailyOfOneDay model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetOtherDailyOfOneDay", model);
            return AccountSetProcedure.First(ds);
        }
        public RALMEVEL.HashObject.HashObject GetOneDailyData(Model.JsonClass.GetOneDailyData model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetOneDailyData", model);
            return AccountSetProcedure.Row(ds);
        }
        public System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> GetDailyReport(Model.JsonClass.GetDailyReport model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetDailyReport", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
        }
        public System.Data.DataTable GetPersonDailyList(Model.JsonClass.GetPersonDailyList model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetPersonDailyList", model);
            return AccountSetProcedure.First(ds);
        }
    }
}

namespace DBUtility
{
    /// <summary>
    /// The data calls that no edition or data class implements read their data the way the
    /// edition base does for such members: the account set's stored procedure of the member's
    /// name, with the request's fields and the member's arguments as its parameters.
    /// </summary>
    internal static class AccountSetProcedure
    {
        internal static DataSet Run(string DbName, string procedure, object param)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                return db.ExecuteDataSet(procedure, param as DynamicParameters ?? With(param, null), commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>The request's fields a procedure parameter can take (text, numbers, dates and the like, not its objects and lists) and the named arguments, as one parameter set.</summary>
        internal static DynamicParameters With(object model, object args)
        {
            DynamicParameters p = new DynamicParameters();
            foreach (System.Reflection.PropertyInfo m in (model ?? new object()).GetType().GetProperties())
                if (m.GetIndexParameters().Length == 0 && (m.PropertyType.IsValueType || m.PropertyType == typeof(string) || m.PropertyType == typeof(byte[]))) p.Add(m.Name, m.GetValue(model));
            p.AddDynamicParams(args);
            return p;
        }

        internal static DataTable First(DataSet ds) { return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable(); }

        /// <summary>The first cell of the first result, or "" when it has no row.</summary>
        internal static string FirstCell(DataSet ds) { DataTable t = First(ds); return t.Rows.Count > 0 && t.Columns.Count > 0 ? Convert.ToString(t.Rows[0][0]) : ""; }

        /// <summary>A column of the first row of the last result (its totals and outputs), or "".</summary>
        internal static string LastValue(DataSet ds, string column)
        {
            DataTable last = ds.Tables.Count > 0 ? ds.Tables[ds.Tables.Count - 1] : new DataTable();
            return last.Rows.Count > 0 && last.Columns.Contains(column) ? Convert.ToString(last.Rows[0][column]) : "";
        }

        internal static decimal LastDecimal(DataSet ds, string column) { decimal d; return decimal.TryParse(LastValue(ds, column), out d) ? d : 0; }

        /// <summary>The first row of the first result as named values.</summary>
        internal static RALMEVEL.HashObject.HashObject Row(DataSet ds)
        {
            RALMEVEL.HashObject.HashObject row = new RALMEVEL.HashObject.HashObject();
            DataTable t = First(ds);
            foreach (DataColumn c in t.Columns) row.Add(c.ColumnName, t.Rows.Count > 0 ? t.Rows[0][c] : null);
            return row;
        }
    }
}

namespace DBUtility
{
    public partial class DispatchBillPubClass
    {
        public string SubmitBSBillBack(Model.Web_Query.SubmitBSBillBackModel modelBSBillBack, ref System.Collections.Generic.List<Model.JsonClass.DispatchData> dispatchList)
        {
            DataSet ds = AccountSetProcedure.Run(modelBSBillBack.DBName, "SubmitBSBillBack", modelBSBillBack);
            dispatchList = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Model.JsonClass.DispatchData>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
            return AccountSetProcedure.LastValue(ds, "Success");
        }

        public System.Collections.Generic.List<Model.JsonClass.ReturnResData> GetModeWorkFlow(Model.JsonClass.SubmitSaleBillDispatchData model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "GetModeWorkFlow", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Model.JsonClass.ReturnResData>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
        }
        public System.Collections.Generic.List<Model.JsonClass.ReturnResData> SubmitWareHouse(Model.JsonClass.SubmitSaleBillDispatchData model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "SubmitWareHouse", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Model.JsonClass.ReturnResData>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
        }
        public System.Collections.Generic.List<Model.JsonClass.ReturnResData> SubmitReceipt(Model.JsonClass.SubmitSaleBillDispatchData receiptModel)
        {
            DataSet ds = AccountSetProcedure.Run(receiptModel.DbName, "SubmitReceipt", receiptModel);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Model.JsonClass.ReturnResData>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
        }
        public string SubmitGathering(Model.JsonClass.SubmitSaleBillDispatchGatheringData modelGathering)
        {
            DataSet ds = AccountSetProcedure.Run(modelGathering.DbName, "SubmitGathering", modelGathering);
            return AccountSetProcedure.FirstCell(ds);
        }
        public void SubmitBsGathering(Model.JsonClass.SubmitBsGatheringModel modelBsGathering)
        {
            DataSet ds = AccountSetProcedure.Run(modelBsGathering.DbName, "SubmitBsGathering", modelBsGathering);
        }
        public System.Data.DataTable GetServerDataParam(string DbName)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "GetServerDataParam", new { DbName });
            return AccountSetProcedure.First(ds);
        }
    }

    public partial class GraspBaseData
    {

        public string BaseDataLogic(string UserID, string DbName, DBUtility.GraspBaseDataEnum PTypes, string PTypes4)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "BaseDataLogic", new { UserID, DbName, PTypes, PTypes4 });
            return AccountSetProcedure.FirstCell(ds);
        }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_BillIndex
    {

        public int Add(string DbName, Model.JsonClass.BillIndex model, string EditionName)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Belrator_BillIndex_Add", AccountSetProcedure.With(model, new { DbName, EditionName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class Belrator_BillIndex_List
    {

        public int Add(string EDITIONNAME, string DbName, Model.Belrator_BillIndex_List model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Belrator_BillIndex_List_Add", AccountSetProcedure.With(model, new { EDITIONNAME, DbName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class Belrator_BillSubmitOfInventoryControlDAL
    {

        public bool Insert_BillSubmitOfInventoryControl(string DbName, System.Collections.Generic.List<Model.Belrator_BillSubmitOfInventoryControl> model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Insert_BillSubmitOfInventoryControl", new { DbName });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public string GetCheckStock(string DbName, string BillType, ref string IsokControl)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "GetCheckStock", new { DbName, BillType });
            IsokControl = AccountSetProcedure.LastValue(ds, "IsokControl");
            return AccountSetProcedure.FirstCell(ds);
        }
        public bool UpDateInventoryControl(string DbName, System.Collections.Generic.List<Model.Belrator_BillSubmitOfInventoryControl> Models)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "UpDateInventoryControl", new { DbName });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
    }

    public partial class Belrator_CusCard
    {

        public int Add(string DbName, string EditionName, Model.JsonClass.BillIndex model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Belrator_CusCard_Add", AccountSetProcedure.With(model, new { DbName, EditionName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class Belrator_CusCard_list
    {

        public int Add(string DbName, string EditionName, Model.JsonClass.BillList model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Belrator_CusCard_list_Add", AccountSetProcedure.With(model, new { DbName, EditionName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class belrator_cusstock
    {

        public int Add(string DbName, string EditionName, Model.JsonClass.BillIndex model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "belrator_cusstock_Add", AccountSetProcedure.With(model, new { DbName, EditionName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class belrator_cusstock_list
    {

        public int Add(string DbName, string EditionName, Model.JsonClass.BillList model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "belrator_cusstock_list_Add", AccountSetProcedure.With(model, new { DbName, EditionName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class LoginIF
    {

        public bool LoginTime(string DbName, string userid, string billDate, ref string msg)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "LoginTime", new { DbName, userid, billDate });
            msg = AccountSetProcedure.LastValue(ds, "msg");
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public bool IsLoginUser(DBUtility.PhoneInterface.BasePhoneInterface Get_BasePhoneInterface, Model.JsonClass.RootObject model)
        {
            DataSet ds = AccountSetProcedure.Run(model.DbName, "IsLoginUser", AccountSetProcedure.With(model, new { Get_BasePhoneInterface }));
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
    }

    public partial class MyCustomerNetworkDB
    {

        public int Add(string DbName, Model.MyCustomerNetwork model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "MyCustomerNetworkDB_Add", AccountSetProcedure.With(model, new { DbName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "MyCustomerCommunicateAdd", AccountSetProcedure.With(model, new { DbName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }

    public partial class Pigeon
    {

        public bool Add(string DbName, Model.Pigeon model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Pigeon_Add", AccountSetProcedure.With(model, new { DbName }));
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
    }

    public partial class Plan
    {

        public int Add(string DbName, Model.Plan model)
        {
            DataSet ds = AccountSetProcedure.Run(DbName, "Plan_Add", AccountSetProcedure.With(model, new { DbName }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
    }
}
