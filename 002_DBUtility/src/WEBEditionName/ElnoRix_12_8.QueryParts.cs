using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8
    {
        /// <summary>The link the edition's customer-line queries open (the configured server).</summary>
        private static IConnectionStringProvider connectionName { get { return ConnectionStringProvider.GetConnection(); } }

        /// <summary>A new ID for an imported vehicle schedule's driver.</summary>
        private string GetCarLoadBillScheduling_user_openid() { return GetGUID_20(); }

        /// <summary>The database of the bill views, as (prefix, database name): the account set's own, no prefix.</summary>
        private string[] DBNameSelectForGYS(string DBName) { return new[] { "", DBName }; }

        /// <summary>The prefix ("[database].dbo.") under which the account set's procedure runs.</summary>
        private string DBNameSelectForGYSForCT(string DBName, string procedure) { return "[" + DBName.Replace("]", "]]") + "].dbo."; }

        /// <summary>The field-name list of the bill kind's main-file fields: the account set the fields are kept for.</summary>
        private string GetBillCommon1ManageFieldsSql<T>(string billType, string DBName) { return DBName; }

        /// <summary>"[ AND ]field IN ('a','b')" for a comma-separated value; empty for no value.</summary>
        private string GetFilterCondition(bool withAnd, string field, string values) { return CommonMethod.GetWhere(this, withAnd, "", field, values); }

        /// <summary>The customer sort list before it is read (an empty table).</summary>
        private static DataTable SortBtypeListZhengze() { return new DataTable(); }

        // The photo-list conditions: each ends in the joining operator, the list closes with 1=1.
        private const string billTimeOPForString = " AND ";

        private static string PhotoCondition(bool apply, string field, string op, string value) { return apply ? field + " = '" + (value ?? "").Replace("'", "''") + "'" + op : ""; }

        private static string GetPhotoToCustomerForString(bool apply, string field, string op, string value) { return PhotoCondition(apply, field, op, value); }
        private static string GetPhotoForImgTypeString(bool apply, string field, string op, string value) { return PhotoCondition(apply, field, op, value); }
        private static string GetPhotoForUserIDString(bool apply, string field, string op, string value) { return PhotoCondition(apply, field, op, value); }
    }
}
