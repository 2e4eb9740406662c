using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using static Model.JsonClass;
using DBUtility;
using DBUtility.PhoneInterface;

// More helper classes that only the phone data layer calls (see Singletons.PhoneInterface.cs).
namespace Singletons
{
    /// <summary>The goods ids of the image request (none when it has none).</summary>
    internal static partial class PTypeImageIds { internal static List<int> Of(GetPTypeImageRootListObject m) { return m.PTypeRecIDs ?? new List<int>(); } }

    /// <summary>The account set's settings (Sysdata) the phone statements read.</summary>
    internal static partial class AccountSetting
    {
        internal static string Get(string dbName, string name)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), dbName))
            {
                return Convert.ToString(db.GetSingle("select Value from Sysdata where SubName=@name", new { name }));
            }
        }
    }

    /// <summary>The rows of the table that pass the filter (all when there is none).</summary>
    internal static partial class DetailTableFilter
    {
        internal static DataTable Apply(BasePhoneInterface phone, string detailType, string dbName, string stockType, DataTable table, string priceType, string rowFilter)
        {
            if (string.IsNullOrEmpty(rowFilter)) return table;
            DataTable result = table.Clone();
            foreach (DataRow row in table.Select(rowFilter)) result.ImportRow(row);
            return result;
        }
    }

    /// <summary>The user's view of a table: rows of the user's own (the field is the user) unless the user is the administrator.</summary>
    internal static partial class DataPermission
    {
        internal static string Condition(BasePhoneInterface phone, string dbName, string table, string field, string loginId)
        {
            return string.Equals(loginId, "admin", StringComparison.OrdinalIgnoreCase) ? string.Empty : SqlCondition.TableFieldEquals(phone, table, field, loginId);
        }
    }

    /// <summary>One page of the statement's rows; the options hold the count flag, page index and page size in that order.</summary>
    internal static partial class PagedQuery
    {
        internal static DataTable ReturnPagedTable(string connectionString, string sql, DataTable dt, Dictionary<string, object> options)
        {
            List<object> values = options.Values.ToList();
            int pageIndex = Convert.ToInt32(values[1]), pageSize = Convert.ToInt32(values[2]);
            DataTable all = DbHelperSQL.Query(connectionString, sql).Tables[0];
            DataTable page = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(Math.Max(pageIndex - 1, 0) * pageSize).Take(pageSize)) page.ImportRow(row);
            return page;
        }
    }

    /// <summary>Tells the bill's user that the bill changed (a push to that user).</summary>
    internal static partial class BillChangePush
    {
        internal static bool NotifyRefresh(BasePhoneInterface phone, GetDispatchBillListModel model, string billId, string receiver)
        {
            Belrator_XGPushModel message = XGPush.CreateMessage();
            message.DBName = model.DbName;
            message.BillID = billId;
            message.Receiver = receiver;
            new XGPush().PushSingleAccount(message);
            return true;
        }
    }
}
