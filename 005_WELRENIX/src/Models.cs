using System;
using System.Collections.Generic;
using System.Data;

namespace WELRENIX
{
    /// <summary>One right of the user-permission list (Initial_Belrator_UserLimit), with the account (zhh) it came from.</summary>
    public class Initial_Belrator_UserLimitNewModel
    {
        public string zhh { get; set; }
        public string LimitCode { get; set; }
        public string LimitName { get; set; }
        public string ParentCode { get; set; }
        public int LimitType { get; set; }
        public int LimitLevel { get; set; }
        public int IsShow { get; set; }
        public int IsEnable { get; set; }
        public int IsAdd { get; set; }
        public int IsEdit { get; set; }
        public int IsDelete { get; set; }
        public int IsQuery { get; set; }
        public int IsExport { get; set; }
        public int IsImport { get; set; }
        public int IsPrint { get; set; }
        public int IsAudit { get; set; }
        public int IsDownload { get; set; }
        public int IsUpload { get; set; }
        public string Icon { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>A PC seat (Belrator_UserPCInfo).</summary>
    public class Belrator_UserPCInfoModel
    {
        public string PCId { get; set; }
        public string PCName { get; set; }
        public string Virtual { get; set; }
        public string SerVer { get; set; }
    }

    /// <summary>A PC seat's state as sent to the registration server.</summary>
    public class UserPCZTModel
    {
        public string CID { get; set; }
        public DateTime? LDDate { get; set; }
        public string SerVer { get; set; }
        public string PCID { get; set; }
        public string Virtual { get; set; }
        public string ZT { get; set; }
        public DateTime? STime { get; set; }
        public DateTime? BSTime { get; set; }
        public string XGZT { get; set; }
        public string OPer { get; set; }
    }
}

namespace Business
{
    /// <summary>A query text (_InfoData) with its input parameters.</summary>
    public class PubReturnExTable
    {
        public string _InfoData;
        public readonly List<IDataParameter> InputPars = new List<IDataParameter>();

        public void AddInputPar(string name, SqlDbType type, int size, string value, string remark)
        {
            InputPars.Add(new System.Data.SqlClient.SqlParameter(name, type, size) { Value = value, SourceColumn = remark });
        }
    }
}
