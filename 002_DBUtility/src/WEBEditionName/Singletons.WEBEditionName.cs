using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using DBUtility.WEBEditionName;
using Model;
using Newtonsoft.Json;
using static Model.Web_Query;

// The obfuscator's helper classes that only the WEBEditionName folder calls: each forwards to one
// framework, project or model call, written from its call sites. Partial, like the part's shared ones.
namespace Singletons
{

    internal static partial class InstanceHolder1027
    {
        internal static int Invoke<T>(List<T> list) { return list.Count; }
    }

    internal static partial class SingletonHolder0064
    {
        internal static T Invoke<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class SingletonHolder0058
    {
        internal static int GetCount<T>(List<T> list) { return list.Count; }
    }

    internal static partial class SingletonHolder0546
    {
        internal static int GetCount<T>(List<T> list) { return list.Count; }
    }

    internal static partial class InstanceHolder108
    {
        internal static T GetItem<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class SingletonHolder0786
    {
        internal static T GetItem<T>(List<T> list, int index) { return list[index]; }
    }

    internal static partial class InstanceHolder059
    {
        internal static object CreateParameters(string Id, string DisplayBillID, string BeginDate, string EndDate, string STypeRecID, string AuditID, string LoginID)
        {
            return new { Id, DisplayBillID, BeginDate, EndDate, STypeRecID, AuditID, LoginID };
        }
    }

    internal static partial class SingletonHolder0858
    {
        internal static object CreateParameters(string Id, string DisplayBillID, string MonthNum, string BeginDate, string EndDate, int RowNum)
        {
            return new { Id, DisplayBillID, MonthNum, BeginDate, EndDate, RowNum };
        }
    }

    internal static partial class EmptyHolder56
    {
        internal static object CreateParameters(string Id, string RowNum, string FileName, string FilePath)
        {
            return new { Id, RowNum, FileName, FilePath };
        }
    }

    // DeleteUserRights / DeleteUserTeam parameters.
    internal static partial class InstanceHolder0947
    {
        internal static object Create(string LoginID, string DeleteTime) { return new { LoginID, DeleteTime }; }
    }

    internal static partial class SingletonHolder0136
    {
        internal static object Create(string TeamID, string DeleteTime) { return new { TeamID, DeleteTime }; }
    }

    // GetCommodityDisplayAgreementData: a part of the agreement with its head values and rows.

    internal static partial class SingletonHolder0632
    {
        internal static object Build(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Create(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Invoke(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
    }

    internal static partial class HarborSlot2
    {
        internal static object Build(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Create(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
        internal static object Invoke(string BillNumber, string BillDate, DataTable Data) { return new { BillNumber, BillDate, Data }; }
    }

    internal static partial class InstanceHolder384
    {
        /// <summary>A new key for the record the edition is about to write.</summary>
        internal static string GetValue(BaseWEBEditionName edition) { return Guid.NewGuid().ToString(); }
    }

    internal static partial class CedarLedger
    {
        /// <summary>Saves an uploaded picture (base64) as folder/remark/fileName and gives the saved file's path.</summary>
        internal static string Translate(BaseWEBEditionName edition, string folder, string remark, string fileName, string base64)
        {
            string directory = System.IO.Path.Combine(folder, remark);
            System.IO.Directory.CreateDirectory(directory);
            string path = System.IO.Path.Combine(directory, fileName);
            System.IO.File.WriteAllBytes(path, Convert.FromBase64String(base64));
            return path;
        }
    }

    internal static partial class StaticHolder060
    {
        /// <summary>The first column of the first row as text, within the timeout in seconds.</summary>
        internal static string GetValue(string connectionString, string sql, int commandTimeout)
        {
            using (DbContext db = new DbContext(connectionString)) { return Convert.ToString(db.ExecuteSingle<object>(null, sql, null, null, commandTimeout)); }
        }
    }
    internal static partial class InstanceHolder0712 { internal static JsonClass.SubmitAddOrEditBtype Invoke() { return new JsonClass.SubmitAddOrEditBtype(); } }

    internal static partial class InstanceHolder0113
    {
        /// <summary>Runs the stored procedure with the named values as its parameters.</summary>
        internal static DataSet Invoke(string connectionString, string procedure, DataTable table, Dictionary<string, object> parameters)
        {
            var dynamicParameters = new Dapper.DynamicParameters();
            foreach (var pair in parameters) dynamicParameters.Add(pair.Key, pair.Value);
            using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataSet(procedure, dynamicParameters, null, null, CommandType.StoredProcedure); }
        }
    }

    internal static partial class InstanceHolder1045 { internal static DataTable Invoke(DataSet set) { return set.Tables[0]; } }
}
