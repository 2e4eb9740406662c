using System;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The audit log calls of the bill layer: a log entry opened for a bill, written, saved.</summary>
    public partial class SubmitBill
    {
        public Belrator_LogModel AddLogStart(string DbName, string BillID, string TableName, string BillType, string EditionName)
        {
            Belrator_LogModel log = new Belrator_LogModel();
            log.DbName = DbName;
            log.EditionName = EditionName;
            log.ScmBillID = BillID;
            log.LogModule = TableName;
            log.DataCode = BillType;
            log.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return log;
        }

        public void AddLog(Belrator_LogModel log, string DbName) { this.dal.AddLog(log, DbName); }

        public void SaveLog(Belrator_LogModel log) { this.dal.SaveLog(log); }

        public RALMEVEL.HashObject.HashObject GetOrSetBill(DispatchBill bill) { return this.dal.GetOrSetBill(bill); }
    }
}
