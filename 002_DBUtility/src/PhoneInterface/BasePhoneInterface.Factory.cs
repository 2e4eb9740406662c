using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        private static readonly ConcurrentDictionary<string, Type> editionTypes = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// Database helper of the account set this instance was made for (PhoneInterfaceManger sets it).
        /// </summary>
        public DbHelperSQL PhoneDbHelper;

        /// <summary>
        /// The edition factory: creates the edition class named by the account set's EditionName.
        /// Each call gets its own instance, since callers set per-request options on it.
        /// </summary>
        public static BasePhoneInterface GetPhoneInterface(string EditionName)
        {
            Type type = editionTypes.GetOrAdd(EditionName ?? string.Empty, name => typeof(BasePhoneInterface).Assembly.GetType(typeof(BasePhoneInterface).Namespace + "." + name));
            if (type == null || type.IsAbstract || !typeof(BasePhoneInterface).IsAssignableFrom(type))
            {
                throw new ArgumentException("No phone interface edition is named '" + EditionName + "'", "EditionName");
            }
            BasePhoneInterface phoneInterface = (BasePhoneInterface)Activator.CreateInstance(type, true);
            phoneInterface.EditionName = EditionName;
            return phoneInterface;
        }

        /// <summary>
        /// One page of a base-data list: count gets the whole list's row count, the page holds
        /// pageSize rows from row pageIndex on (the callers pass the first row of the page).
        /// </summary>
        protected static DataTable PageRows(DataTable all, ref int count, int pageSize, int pageIndex)
        {
            count = all.Rows.Count;
            DataTable page = all.Clone();
            for (int i = Math.Max(pageIndex, 0); i < all.Rows.Count && i < pageIndex + pageSize; i++)
            {
                page.ImportRow(all.Rows[i]);
            }
            return page;
        }

        /// <summary>
        /// Runs the account set's stored procedure of the member's name, with the request's
        /// fields (or the member's arguments) as its parameters; the members no edition
        /// implements read their data this way.
        /// </summary>
        protected static DataSet RunProcedure(string DbName, string procedure, object param)
        {
            return AccountSetProcedure.Run(DbName, procedure, param);
        }

        protected static DataTable FirstTable(DataSet ds)
        {
            return AccountSetProcedure.First(ds);
        }

        /// <summary>A column of the first row of the procedure's last result (its totals), or "".</summary>
        protected static string LastValue(DataSet ds, string column)
        {
            return AccountSetProcedure.LastValue(ds, column);
        }

        protected static Dictionary<string, object> FirstRow(DataSet ds)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            DataTable table = FirstTable(ds);
            foreach (DataColumn column in table.Columns)
            {
                row[column.ColumnName] = table.Rows.Count > 0 ? table.Rows[0][column] : null;
            }
            return row;
        }

        /// <summary>
        /// The EditionName of the account set whose database is DbName (the program's account-set list, Belrator_ZT).
        /// </summary>
        public static string GetAccountSetEditionName(string DbName)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlCommand cmd = new SqlCommand("select top 1 EditionName from Belrator_ZT where SqlDatatBase=@DbName", conn))
            {
                cmd.Parameters.AddWithValue("@DbName", DbName ?? "");
                conn.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }

    /// <summary>
    /// Picks the edition for a request; it goes through BasePhoneInterface.GetPhoneInterface.
    /// </summary>
    public static class InterfaceFactory
    {
        public static BasePhoneInterface GetInterface(string EditionName)
        {
            return BasePhoneInterface.GetPhoneInterface(EditionName);
        }
    }
}
