using System.Data;
using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// The calls the business layer (001_BLL) makes on an edition under these names: the edition
    /// factory, and the reply the phone gets (HashObject).
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public static BasePhoneInterface ExecutorInterface(string EditionName) { return GetPhoneInterface(EditionName); }

        public void AddInfo(HashObject ho, string key, object value) { ho.Add(key, value); }

        public HashObject MakeSuccessResult() { return new HashObject(); }

        public HashObject Belrator_Reply_MakeResulte(HashObject result, string success, string msgType, string detail, object resData) { return HashObject.Create(result, success, msgType, detail, resData); }

        // Members no edition implements: the account set's procedure of the member's name.

        public virtual System.Data.DataTable dt_IsUserInfo(string DbName, string p2, string p3, int p4)
        {
            DataSet ds = RunProcedure(DbName, "dt_IsUserInfo", new { DbName, p2, p3, p4 });
            return AccountSetProcedure.First(ds);
        }
        public virtual bool IsReview(string DbName, string STypeID_, string OperatorId, string nBillID, string AudStat, string AudExplain, string tableName, string strReturnBillCode, string p9)
        {
            DataSet ds = RunProcedure(DbName, "IsReview", new { DbName, STypeID_, OperatorId, nBillID, AudStat, AudExplain, tableName, strReturnBillCode, p9 });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual System.Data.DataTable GetBelrator_BTypeNote(Model.JsonClass.LookBTypeNoteRootObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetBelrator_BTypeNote", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataSet WX_GetPTypeDetailInfo(Model.JsonClass.GetPTypeDetailInfoObject model, out System.Data.DataTable dt1)
        {
            DataSet ds = RunProcedure(model.DBName, "WX_GetPTypeDetailInfo", model);
            dt1 = AccountSetProcedure.First(ds);
            return ds;
        }
        public virtual System.Data.DataTable WX_GetCompanyList(Model.JsonClass.PubInterModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "WX_GetCompanyList", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable WX_GetDBNickName(Model.JsonClass.PubInterModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "WX_GetDBNickName", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable WX_GetProgrammeList(Model.JsonClass.PubInterModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "WX_GetProgrammeList", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable WX_GetModularityInfo(Model.JsonClass.GetModularityInfoModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "WX_GetModularityInfo", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual bool IfDlyndxOrder(string DbName, string billtype, string vchcode)
        {
            DataSet ds = RunProcedure(DbName, "IfDlyndxOrder", new { DbName, billtype, vchcode });
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual System.Data.DataTable GetBillReportOfBillList(Model.JsonClass.GetBillReportOfBillListObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetBillReportOfBillList", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual void ExecTran(Model.JsonClass.GetDispatchBillListModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "ExecTran", model);
        }
        public virtual System.Data.DataTable GetOrderCallList(Model.JsonClass.OrderCallList model, int PageSize, int PageIndex)
        {
            DataSet ds = RunProcedure(model.DbName, "GetOrderCallList", AccountSetProcedure.With(model, new { PageSize, PageIndex }));
            return AccountSetProcedure.First(ds);
        }
        public virtual bool GetCheckDownLoadState(Model.JsonClass.GetCheckDownLoadStateObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetCheckDownLoadState", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        /// <summary>The order reports' shared reply: the rows, their count, and the totals of the procedure's last result.</summary>
        private static System.Data.DataTable OrderReport(DataSet ds, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume)
        {
            System.Data.DataTable rows = AccountSetProcedure.First(ds);
            PageSize = rows.Rows.Count;
            PageIndex = rows.Rows.Count;
            iCount = AccountSetProcedure.LastValue(ds, "iCount");
            iNum = AccountSetProcedure.LastValue(ds, "iNum");
            iMoney = AccountSetProcedure.LastValue(ds, "iMoney");
            iWTMoney = AccountSetProcedure.LastValue(ds, "iWTMoney");
            iWeight = AccountSetProcedure.LastValue(ds, "iWeight");
            iVolume = AccountSetProcedure.LastValue(ds, "iVolume");
            return rows;
        }
        public virtual System.Data.DataTable GetOrderReportOfBType(Model.JsonClass.GetOrderReportOfBTypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume)
        {
            return OrderReport(RunProcedure(model.DbName, "GetOrderReportOfBType", model), ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
        }
        public virtual System.Data.DataTable GetOrderReportOfPType(Model.JsonClass.GetOrderReportOfPTypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume)
        {
            return OrderReport(RunProcedure(model.DbName, "GetOrderReportOfPType", model), ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
        }
        public virtual System.Data.DataTable GetOrderReportOfEType(Model.JsonClass.GetOrderReportOfETypeObject model, ref int PageSize, ref int PageIndex, ref string iCount, ref string iNum, ref string iMoney, ref string iWTMoney, ref string iWeight, ref string iVolume)
        {
            return OrderReport(RunProcedure(model.DbName, "GetOrderReportOfEType", model), ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
        }
        public virtual System.Data.DataTable GetSalesDetail(Model.JsonClass.GetTaskScheduleReportObject model, string p2, string p3)
        {
            DataSet ds = RunProcedure(model.DbName, "GetSalesDetail", AccountSetProcedure.With(model, new { p2, p3 }));
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable GetSendMsgObjArray(Model.JsonClass.DispatchMessPublic data)
        {
            DataSet ds = RunProcedure(data.DbName, "GetSendMsgObjArray", data);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable GetCCMsgObjArray(Model.JsonClass.DispatchMessPublic data)
        {
            DataSet ds = RunProcedure(data.DbName, "GetCCMsgObjArray", data);
            return AccountSetProcedure.First(ds);
        }
        public virtual bool SavechechBill(Model.JsonClass.SubmitStockCheckNewCheck model)
        {
            DataSet ds = RunProcedure(model.DbName, "SavechechBill", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual System.Data.DataTable GetStockDateCheck(Model.JsonClass.GetStockCheckStatus model, string EndDate)
        {
            DataSet ds = RunProcedure(model.DbName, "GetStockDateCheck", AccountSetProcedure.With(model, new { EndDate }));
            return AccountSetProcedure.First(ds);
        }
        public virtual void SelectBtypeAddress(string DbName, int BTypeRecID, string Longitude, string Latitude, string Address)
        {
            DataSet ds = RunProcedure(DbName, "SelectBtypeAddress", new { DbName, BTypeRecID, Longitude, Latitude, Address });
        }
        public virtual System.Data.DataSet GetBtypeLastSign(string DbName, string sqlstr, string SignType)
        {
            return RunProcedure(DbName, "GetBtypeLastSign", new { DbName, sqlstr, SignType });
        }
        public virtual string GetStorageFilter(string DbName, string AppType, string RelateID, string appType, string p5, ref string storageID)
        {
            DataSet ds = RunProcedure(DbName, "GetStorageFilter", new { DbName, AppType, RelateID, appType, p5 });
            storageID = AccountSetProcedure.LastValue(ds, "storageID");
            return AccountSetProcedure.FirstCell(ds);
        }
        public virtual bool PosteSubmitSaleBillDispatchData(Model.JsonClass.SubmitSaleBillDispatchData model)
        {
            DataSet ds = RunProcedure(model.DbName, "PosteSubmitSaleBillDispatchData", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual string GetBillNumber(string DbName, string BillID, string billTypeName, string BillType, string AppType)
        {
            DataSet ds = RunProcedure(DbName, "GetBillNumber", new { DbName, BillID, billTypeName, BillType, AppType });
            return AccountSetProcedure.FirstCell(ds);
        }
        public virtual string NameIncrease(Model.JsonClass.PTypeRootObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "NameIncrease", model);
            return AccountSetProcedure.FirstCell(ds);
        }
        public virtual System.Collections.Generic.List<object> GetRepetitionInfo(Model.JsonClass.PTypeRootObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetRepetitionInfo", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<object>>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.First(ds)));
        }
        public virtual string GetCKByBillNo(Model.JsonClass.PTypeRootObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetCKByBillNo", model);
            return AccountSetProcedure.FirstCell(ds);
        }
        public virtual System.Data.DataTable GetCommodityDisplayPlanList(Model.JsonClass.GetCommodityDisplayPlanListModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetCommodityDisplayPlanList", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual bool IsSignAnCommodityDisplayAgreement(Model.JsonClass.SubmitSignAnCommodityDisplayAgreementModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "IsSignAnCommodityDisplayAgreement", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual System.Data.DataTable GetCommodityDisplayAgreementList(Model.JsonClass.GetCommodityDisplayAgreementListModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetCommodityDisplayAgreementList", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual bool SubmitCDAChargeBillIsRepeat(Model.JsonClass.SubmitCommodityDisplayAgreementChargeBillModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "SubmitCDAChargeBillIsRepeat", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual bool SubmitCommodityDisplayAgreementChargeBill(Model.JsonClass.SubmitCommodityDisplayAgreementChargeBillModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "SubmitCommodityDisplayAgreementChargeBill", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual bool SubmitCommodityDisplayAgreementInspectionBill(Model.JsonClass.SubmitCommodityDisplayAgreementInspectionBillModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "SubmitCommodityDisplayAgreementInspectionBill", model);
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
        public virtual System.Data.DataTable GetXNPTypeStockQty(Model.JsonClass.GetPTypeStockQtyObject model)
        {
            DataSet ds = RunProcedure(model.DBName, "GetXNPTypeStockQty", model);
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Data.DataTable GetPayableListReport(Model.JsonClass.GetReceivableListReportRootObject model, ref decimal totalAmount)
        {
            DataSet ds = RunProcedure(model.DbName, "GetPayableListReport", model);
            totalAmount = AccountSetProcedure.LastDecimal(ds, "totalAmount");
            return AccountSetProcedure.First(ds);
        }
        public virtual System.Collections.Generic.List<Model.JsonClass.GetPercentageRuleDetailModel> GetWorkerPercentageReport(Model.JsonClass.GetPercentageReportInputDto model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetWorkerPercentageReport", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Model.JsonClass.GetPercentageRuleDetailModel>>(Newtonsoft.Json.JsonConvert.SerializeObject(FirstTable(ds)));
        }
        public virtual Model.JsonClass.ReturnList AddBTypeVisit(string DbName, string EditionName, string begindate, string enddate, string BillDate, string BillNumberID, string UserID, string UserName, System.Collections.Generic.List<Model.JsonClass.AddBTypeVisitLisit> Visitplan, string IsHighModle, string Name)
        {
            DataSet ds = RunProcedure(DbName, "AddBTypeVisit", new { DbName, EditionName, begindate, enddate, BillDate, BillNumberID, UserID, UserName, Visitplan = Newtonsoft.Json.JsonConvert.SerializeObject(Visitplan), IsHighModle, Name });
            return new Model.JsonClass.ReturnList { Success = LastValue(ds, "Success"), MsgType = LastValue(ds, "MsgType"), Detail = LastValue(ds, "Detail") };
        }
        public virtual Model.JsonClass.ReturnList GetVisitNotSign(Model.JsonClass.VisitNotSign model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetVisitNotSign", model);
            return new Model.JsonClass.ReturnList { Success = LastValue(ds, "Success"), MsgType = LastValue(ds, "MsgType"), Detail = LastValue(ds, "Detail") };
        }
        public virtual int BelratorUserSignDataAdd(string LoginID, string DbName, Model.Belrator_UserSignData model)
        {
            DataSet ds = RunProcedure(DbName, "BelratorUserSignDataAdd", AccountSetProcedure.With(model, new { LoginID }));
            return AccountSetProcedure.First(ds).Rows.Count;
        }
        public virtual Model.JsonClass.SubmitCheckControlItem ForcedToSubmitBill(Model.JsonClass.SubmitCheckModel model)
        {
            DataSet ds = RunProcedure(model.DbName, "ForcedToSubmitBill", model);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.SubmitCheckControlItem>(Newtonsoft.Json.JsonConvert.SerializeObject(AccountSetProcedure.Row(ds)));
        }
        public virtual string GetRALMEVEL_LogBillCode(string DBName, string BillID, string BIllTypeID, string BillType, string EditTionName)
        {
            return AccountSetProcedure.FirstCell(RunProcedure(DBName, "GetRALMEVEL_LogBillCode", new { DBName, BillID, BIllTypeID, BillType, EditTionName }));
        }
        public virtual System.Collections.Generic.List<dynamic> GetDaySalePTypeList(Model.JsonClass.GetDaySalePTypeList model)
        {
            DataTable table = FirstTable(RunProcedure(model.DbName, "GetDaySalePTypeList", model));
            System.Collections.Generic.List<dynamic> rows = new System.Collections.Generic.List<dynamic>();
            foreach (DataRow row in table.Rows)
            {
                System.Collections.Generic.IDictionary<string, object> item = new System.Dynamic.ExpandoObject();
                foreach (DataColumn column in table.Columns) item[column.ColumnName] = row[column] == System.DBNull.Value ? null : row[column];
                rows.Add(item);
            }
            return rows;
        }
    }
}
