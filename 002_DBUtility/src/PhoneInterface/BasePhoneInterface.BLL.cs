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
        public virtual System.Data.DataTable WX_GetWltUser(Model.JsonClass.PBSGetObject model, int PageStart, int outPageCount)
        {
            DataSet ds = RunProcedure(model.DbName, "WX_GetWltUser", AccountSetProcedure.With(model, new { PageStart, outPageCount }));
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
    }
}
