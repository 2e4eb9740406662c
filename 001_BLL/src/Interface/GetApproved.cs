/*
 * Serves the mobile approval calls for bills: listing pending bills, reading who audited a bill
 * and why it was reassigned, running approve, reverse or reassign, checking for manual approvals,
 * and counting bills to audit. Each method first gets a BasePhoneInterface for the caller's
 * edition from DB_PhoneInterface and does its data work through it. Most methods map a bill type
 * to a table name with GetTableName, some falling back to the raw bill type when that name is
 * empty. Both audit methods open a log with AddLogStart before the audit call, then write it with
 * AddLog and SaveLog after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static Model.JsonClass;//加载模型

namespace BLL.Interface
{
    /// <summary>
    /// 获取审核单据并且单据审核方法
    /// </summary>
    public class GetApproved : ApprovedBLL
    {
        /// <summary>
        /// 获取待审核的单据列表
        /// </summary>
        public DataTable GetData(GetBillDateorPersonRootObject UPback)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(UPback.EditionName);
            DataTable TempTable = new DataTable();
            // The raw result of the last-7-days query goes through ExchangeTitleDescribe before it
            // is returned, so callers see the converted column titles.
            TempTable = ExtensionClass.ExchangeTitleDescribe(PhoneInterface.dtGetLast7DayBills_UserViewRole(UPback));
            return TempTable;
        }
        /// <summary>
        /// 检查单据是否已经被其他人审核了
        /// </summary>
        public List<Andits> IsAndits(string DbName, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillIndexType)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(editionname);
            List<Andits> arr = new List<Andits>();
            DataTable TempTable = new DataTable();
            string tableName = GetTableName(BillIndexType, DbName);
            // GetTableName can return an empty name, and then the bill type itself is used as the
            // table name.
            if (Convert.ToString(tableName) == "")
            {
                tableName = BillIndexType;
            }
            TempTable = ExtensionClass.ExchangeTitleDescribe(PhoneInterface.dt_GetLastValSaveUserNameAndTime(DbName, STypeID_, OperatorId, BillNumberId, tableName));
            int nCurrentPage = TempTable.Rows.Count;//总记录数
            // Fixed at -1, so the first branch below always runs and the result is capped only by
            // SystemConfig.nMaxRecord.
            int nCurrenRecord = -1;//每页记录数
            int nFrom;//开始记录数
            int nTo;//结束记录数
            //计算开始和结束的记录数
            if (nCurrenRecord == -1)
            {
                nFrom = 0;
                // Example: with 3 rows and an nMaxRecord above 3, nTo is clamped to 3 below and
                // rows 0 to 2 are read.
                nTo = SystemConfig.nMaxRecord;
            }
            else
            {
                nFrom = PublicMethod.First_Record * (nCurrenRecord - 1) - PublicMethod.First_Record;
                nTo = PublicMethod.First_Record * nCurrenRecord - PublicMethod.First_Record;
            }
            if (nFrom > nCurrentPage)
                return arr;
            if (nTo > nCurrentPage)
                nTo = nCurrentPage;
            // The loop steps by PublicMethod.First_Record rather than by one, so each row it
            // reaches gives one Andits entry.
            for (int i = nFrom; i < nTo; i = i + PublicMethod.First_Record)
            {
                arr.Add(new Andits()
                {
                    Reason = Convert.ToString(TempTable.Rows[i]["换人原因"].ToString()),
                    Auditing = Convert.ToString(TempTable.Rows[i]["审核人"].ToString())
                });
            }
            return arr;
        }
        /// <summary>
        /// 更新单据审核人【单据审核方法】
        /// </summary>
        /// <param name="editionname">金蝶版本</param>
        /// <param name="DbName">当前账套名称</param>
        /// <param name="STypeID_">金蝶表系统ID值</param>
        /// <param name="nBillID">单据的ID值</param>
        /// <param name="OperatorId">操作人的ID</param>
        /// <param name="strReturnBillCode">返回单据的代码</param>
        /// <param name="AudStat">0-审核1-退审2-换人审核</param>
        public bool IsReview(string DbName, string STypeID_, string editionname, string OperatorId, string nBillID, string AudStat, string AudExplain, string BillIndexType, string strReturnBillCode, GetReviewRootObject model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(editionname);
            SubmitBill _BLLSubmit = new SubmitBill();
            Belrator_LogModel Belrator_LogModel = new Belrator_LogModel();
            bool rtncode = false;
            string tableName = GetTableName(BillIndexType, DbName);
            // The log is opened with the table name as GetTableName returned it, before the
            // empty-name fallback below is applied.
            Belrator_LogModel = _BLLSubmit.AddLogStart(DbName, ConvertSuccessfulBillList(model), tableName, BillIndexType, editionname);
            if (Convert.ToString(tableName) == "")
            {
                tableName = BillIndexType;
            }
            // The explanation is prefixed with the first cell of the user lookup for the bill
            // list, so an empty lookup result throws at Rows[0] before any audit is attempted.
            AudExplain = "【经手人:" + PhoneInterface.dt_IsUserInfo(DbName, ConvertSuccessfulBillList(model), "''", 1).Rows[0][0].ToString() + " 】" + " 审核单据," + AudExplain;
            //调用单据审核方法
            rtncode = PhoneInterface.IsReview(DbName, STypeID_, OperatorId, nBillID, AudStat, AudExplain, tableName, strReturnBillCode, ConvertSuccessfulBillList(model));
            //金蝶添加日志
            _BLLSubmit.AddLog(Belrator_LogModel, DbName);
            Belrator_LogModel.SchemeName = editionname;
            // This method logs the converted bill list as both the bill ID and the bill code,
            // unlike IsAudit, which logs LoginID as the bill ID.
            Belrator_LogModel.ScmBillID = ConvertSuccessfulBillList(model);
            Belrator_LogModel.SchemeID = "1";
            Belrator_LogModel.LogMoudle = "单据审核";
            Belrator_LogModel.ScmBillCode = ConvertSuccessfulBillList(model);
            Belrator_LogModel.LogRemark = rtncode ? "审核成功" : "审核失败";
            Belrator_LogModel.LogText = AudExplain;
            _BLLSubmit.SaveLog(Belrator_LogModel);
            return rtncode;
        }
        /// <summary>
        /// 兼容老版本的审核方法,保留以防意外
        /// </summary>
        public bool IsAudit(string DbName, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillType, string AudExplain, string LoginID)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(editionname);
            string tableName = GetTableName(BillType, DbName);
            SubmitBill _BLLSubmit = new SubmitBill();
            Belrator_LogModel Belrator_LogModel = new Belrator_LogModel();
            bool rtncode = false;
            Belrator_LogModel = _BLLSubmit.AddLogStart(DbName, BillNumberId, tableName, BillType, editionname);
            if (Convert.ToString(tableName) == "")
            {
                tableName = BillType;
            }
            //调用单据审核方法
            rtncode = PhoneInterface.IsAudit(DbName, editionname, STypeID_, OperatorId, BillNumberId, tableName, AudExplain);
            //金蝶添加日志
            _BLLSubmit.AddLog(Belrator_LogModel, DbName);
            Belrator_LogModel.SchemeName = editionname;
            Belrator_LogModel.ScmBillID = LoginID;
            Belrator_LogModel.SchemeID = "1";
            Belrator_LogModel.LogMoudle = "单据审核";
            Belrator_LogModel.ScmBillCode = BillNumberId;
            Belrator_LogModel.LogRemark = rtncode ? "审核成功" : "审核失败";
            Belrator_LogModel.LogText = AudExplain;
            _BLLSubmit.SaveLog(Belrator_LogModel);
            return rtncode;
        }
        /// <summary>
        /// 检查被审核的单据是否被手工审核过
        /// </summary>
        public RALMEVEL.HashObject.HashObject IsNoApproved(GetApprovedRootObject model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(model.EditionName);
            // BillCode is overwritten in the caller's model with the resolved table name, and no
            // fallback is applied if that name is empty.
            model.BillCode = GetTableName(model.BillCode, model.DbName);
            if (string.IsNullOrEmpty(model.BeginDate))
            {
                // A missing date range defaults to the whole current calendar year, from January 1
                // to December 31.
                model.BeginDate = DateTime.Now.Year.ToString() + "-01-01";
            }
            if (string.IsNullOrEmpty(model.EndDate))
            {
                model.EndDate = DateTime.Now.Year.ToString() + "-12-31";
            }
            DataTable TempTable = new DataTable();
            TempTable = PhoneInterface.IsNoApproved(model);
            // currentpage is one-based and GetPageTable takes a zero-based index, so page 1
            // becomes index 0; a non-numeric value makes Convert.ToInt32 throw.
            TempTable = base.GetPageTable(TempTable, Convert.ToInt32(model.currentpage) - 1);

            return new RALMEVEL.HashObject.HashObject("1", "", "", TempTable);
        }
        /// <summary>
        /// 检查表是否可以审核
        /// </summary>
        public bool IsAudit(string EditionName,string DbName, string Billtype)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(EditionName);
            string tableName = GetTableName(Billtype, DbName);
            // Unlike the other methods, an empty table name is passed through here without falling
            // back to Billtype.
            return PhoneInterface.IsAudit(DbName, tableName);
        }
        /// <summary>
        /// 获取审核数量
        /// </summary>
        public RALMEVEL.HashObject.HashObject GetAuditBillQty(GetAuditBillQty model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DB_PhoneInterface(model.EditionName);

            // Uses the same current-year default as IsNoApproved, but the bill type is not mapped
            // to a table name first.
            if (string.IsNullOrEmpty(model.BeginDate))
            {
                model.BeginDate = DateTime.Now.Year.ToString() + "-01-01";
            }
            if (string.IsNullOrEmpty(model.EndDate))
            {
                model.EndDate = DateTime.Now.Year.ToString() + "-12-31";
            }
            DataTable TempTable = new DataTable();
            TempTable = PhoneInterface.GetAuditBillQty(model);//获取移动审核参数

            return new RALMEVEL.HashObject.HashObject("1", "", "", TempTable);
        }

        /// <summary>
        /// One row of the audit check in IsAndits: the reason the auditor was changed and the
        /// auditor's name, both as text.
        /// </summary>
        public class Andits
        {
            public string Reason { get; set; }

            public string Auditing { get; set; }
        }
    }
}
