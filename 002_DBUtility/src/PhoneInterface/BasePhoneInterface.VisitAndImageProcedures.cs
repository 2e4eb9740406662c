using System.Data;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// More data calls of the phone web service that no edition implements: like the base's other
    /// such members, each reads the account set's stored procedure of its name with the request's values.
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetEtypeVersionById(TestVersionOfETypeObject model) { return FirstTable(RunProcedure(model.DbName, "GetEtypeVersionById", model)); }
        public virtual DataTable GetOrderDesignDetByLogIDAndCustomerIDAndSellID(BaiFangRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetOrderDesignDetByLogIDAndCustomerIDAndSellID", model)); }
        public virtual DataTable GetVisitPlanSaleReportByLogIDAndCusIDAndSellID(BaiFangRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetVisitPlanSaleReportByLogIDAndCusIDAndSellID", model)); }
        public virtual DataTable GetAndits(GetAnditsRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetAndits", model)); }
        public virtual DataTable GetBTypeLastBaiduSign(GetBtypeLastSign model) { return FirstTable(RunProcedure(model.DbName, "GetBTypeLastBaiduSign", model)); }
        public virtual DataTable GetGoodsNumberTrack(GetGoodsNumberTrackRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetGoodsNumberTrack", model)); }
        public virtual DataTable GetSignTotalData(GetSignTotalDataObject model) { return FirstTable(RunProcedure(model.DbName, "GetSignTotalData", model)); }
        public virtual DataTable GetDocumentClass(GetDocumentClass model) { return FirstTable(RunProcedure(model.DbName, "GetDocumentClass", model)); }
        public virtual DataTable GetGraspBillFileList(GraspBillFileList model) { return FirstTable(RunProcedure(model.DbName, "GetGraspBillFileList", model)); }
        public virtual bool SubmitPhotoReply(PhotoReply model) { return FirstTable(RunProcedure(model.DbName, "SubmitPhotoReply", model)).Rows.Count > 0; }
        public virtual DataTable GetPhotoReplyList(PhotoReplyList model) { return FirstTable(RunProcedure(model.DbName, "GetPhotoReplyList", model)); }
        public virtual DataTable GetReportDaySumMary(ReportDaySumObject model) { return FirstTable(RunProcedure(model.DbName, "GetReportDaySumMary", model)); }
        public virtual bool NewSaveSubmitBill(SubmitMoneyBillModel model) { return FirstTable(RunProcedure(model.DbName, "NewSaveSubmitBill", model)).Rows.Count > 0; }
        public virtual bool UpdateWltDatabase(UpdateWltDatabaseRootObject model) { return FirstTable(RunProcedure(model.DbName, "UpdateWltDatabase", model)).Rows.Count > 0; }
        public virtual DataTable GetDistributionAgreementBillList(GetDistributionAgreementBillList model) { return FirstTable(RunProcedure(model.DbName, "GetDistributionAgreementBillList", model)); }
        public virtual DataTable GetDistributionAgreementBillBody(GetDistributionAgreementBillBody model) { return FirstTable(RunProcedure(model.DbName, "GetDistributionAgreementBillBody", model)); }
        public virtual DataTable GetPTypeDistributionAgreementPrice(GetPTypeDistributionAgreementPrice model) { return FirstTable(RunProcedure(model.DbName, "GetPTypeDistributionAgreementPrice", model)); }
        public virtual DataTable ZtUnique(string DbName) { return FirstTable(RunProcedure(DbName, "ZtUnique", null)); }

        // The phone's image upload of a bill (tables of uploaded images and their rows).
        public virtual DataTable SearchUploadImageInfo(string DbName, string UserToken) { return FirstTable(RunProcedure(DbName, "SearchUploadImageInfo", new { UserToken })); }
        public virtual DataTable SearchBillInfo(string DbName, string Key) { return FirstTable(RunProcedure(DbName, "SearchBillInfo", new { Key })); }
        public virtual DataTable SearchBillAccInfo(string DbName, string UserToken) { return FirstTable(RunProcedure(DbName, "SearchBillAccInfo", new { UserToken })); }
        public virtual DataTable SearchAccImageInfo(string DbName, string UserToken) { return FirstTable(RunProcedure(DbName, "SearchAccImageInfo", new { UserToken })); }
        public virtual int InsertUploadImage(string DbName, Model.UploadImage model) { return FirstTable(RunProcedure(DbName, "InsertUploadImage", model)).Rows.Count; }
        public virtual int InsertUploadImageList(string DbName, Model.UploadImage_list model) { return FirstTable(RunProcedure(DbName, "InsertUploadImageList", model)).Rows.Count; }
    }
}
