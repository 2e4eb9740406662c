using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using DBUtility.WEBEditionName;
using Model;
using Newtonsoft.Json;
using static Model.Web_Query;

// Helper classes that only the WEBEditionName folder calls, written from its call sites. Partial, like
// the part's shared ones.
namespace Singletons
{

    /// <summary>The statement parameters of a signed display agreement: its head, a month stage and a picture.</summary>
    internal static partial class DisplayAgreementParameters
    {
        internal static object Head(string Id, string DisplayBillID, string BeginDate, string EndDate, string STypeRecID, string AuditID, string LoginID)
        {
            return new { Id, DisplayBillID, BeginDate, EndDate, STypeRecID, AuditID, LoginID };
        }

        internal static object MonthStage(string Id, string DisplayBillID, string MonthNum, string BeginDate, string EndDate, int RowNum)
        {
            return new { Id, DisplayBillID, MonthNum, BeginDate, EndDate, RowNum };
        }

        internal static object Picture(string Id, string RowNum, string FileName, string FilePath)
        {
            return new { Id, RowNum, FileName, FilePath };
        }
    }

    /// <summary>DeleteUserRights / DeleteUserTeam parameters.</summary>
    internal static partial class DeleteTimeParameters
    {
        internal static object ForUser(string LoginID, string DeleteTime) { return new { LoginID, DeleteTime }; }
        internal static object ForTeam(string TeamID, string DeleteTime) { return new { TeamID, DeleteTime }; }
    }

    /// <summary>GetCommodityDisplayAgreementData: a part of the agreement with its head values and rows.</summary>
    internal static partial class AgreementPart
    {
        internal static object Create(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
    }

    internal static partial class UploadedPicture
    {
        /// <summary>Saves an uploaded picture (base64) as folder/remark/fileName and gives the saved file's path.</summary>
        internal static string Save(BaseWEBEditionName edition, string folder, string remark, string fileName, string base64)
        {
            string directory = System.IO.Path.Combine(folder, remark);
            System.IO.Directory.CreateDirectory(directory);
            string path = System.IO.Path.Combine(directory, fileName);
            System.IO.File.WriteAllBytes(path, Convert.FromBase64String(base64));
            return path;
        }
    }

    internal static partial class FirstValueText
    {
        /// <summary>The first column of the first row as text, within the timeout in seconds.</summary>
        internal static string Query(string connectionString, string sql, int commandTimeout)
        {
            using (DbContext db = new DbContext(connectionString)) { return Convert.ToString(db.ExecuteSingle<object>(null, sql, null, null, commandTimeout)); }
        }
    }

    internal static partial class ProcedureDataSet
    {
        /// <summary>Runs the stored procedure with the named values as its parameters.</summary>
        internal static DataSet Execute(string connectionString, string procedure, DataTable table, Dictionary<string, object> parameters)
        {
            var dynamicParameters = new Dapper.DynamicParameters();
            foreach (var pair in parameters) dynamicParameters.Add(pair.Key, pair.Value);
            using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataSet(procedure, dynamicParameters, null, null, CommandType.StoredProcedure); }
        }
    }
}
