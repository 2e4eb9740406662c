/*
 * Builds one SQL text for a day's sale list and runs it on the account's database, returning the
 * rows as typed objects. A filter string is built from the request fields and account settings,
 * and a permission clause comes from DataPermission. The DataType value picks one of three query
 * templates, and the GatherMode value picks the column set, the sort string and the list of
 * resource fragments added as the query's tail. The DBPath account setting decides whether the
 * first column block, the second, or both go into the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Model;
using Newtonsoft.Json.Linq;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    partial class ElnoRix_12_8 : BasePhoneInterface
    {

        public override List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model)
        {
            int? scriptTimeOut = null;
            CommandType? commandType = null;

            string DBPath = string.Empty;
            // DBPath is compared with two resource strings further down to choose which column
            // block or blocks to use.
            DBPath = AccountSetting.Get(model.DbName, "DBPath");

            string PWhere = StringResources.GetString(2078432);
            // The emptiness test gives 1 for empty and 0 otherwise, and the ETypeID clause is
            // added only when that number equals the looked-up constant.
            if ((string.IsNullOrEmpty(model.ETypeID) ? 1 : 0) == IntConstants.GetInt(281072))
            {
                PWhere += SqlCondition.TableFieldValue(this, IntConstants.GetInt(281076) != 0, StringResources.GetString(5769768), StringResources.GetString(194783), model.ETypeID);
            }

            if (string.IsNullOrEmpty(model.STypeID_))
            {
                // When the request has no STypeID_, the user's org codes are fetched and written
                // onto the model, so the clause on the next statement is always added.
                string defaultValue = UserOrgCodes.GetOrgCodes(this, model.DbName, model.LoginID);
                model.STypeID_ = defaultValue;
            }
            PWhere = string.Concat(PWhere, StringResources.GetString(6455299), EscapeSql(model.STypeID_), StringResources.GetString(50560));

            string orgFilter = AccountSetting.Get(model.DbName, "PTypeClassCodes");
            if ((string.IsNullOrEmpty(orgFilter) ? 1 : 0) == IntConstants.GetInt(281080))
            {
                PWhere = string.Concat(PWhere, StringResources.GetString(6455377), orgFilter, StringResources.GetString(44828));
            }

            if ((string.IsNullOrEmpty(model.BillDate) ? 1 : 0) == IntConstants.GetInt(281084))
            {
                PWhere = string.Concat(PWhere, StringResources.GetString(6455410), EscapeSql(model.BillDate), StringResources.GetString(50560));
            }

            // A null permission result becomes an empty string, so the format then has no
            // permission clause.
            string BWhere = DataPermission.Condition(this, model.DbName, StringResources.GetString(350686), StringResources.GetString(6455441), model.LoginID) ?? string.Empty;

            string Columns2 = StringResources.GetString(11116974);
            string sortstr = StringResources.GetString(8419678);
            if (model.GatherMode == StringResources.GetString(6455640))
            {
                Columns2 = StringResources.GetString(11117025);
                sortstr = StringResources.GetString(8419794);
            }

            // Outside the matching gather mode, placeholders {3} and {4} get empty strings, so the
            // templates need no separate versions for each mode.
            bool skipSecond = model.GatherMode != StringResources.GetString(6455640);
            string secondColumns = skipSecond ? "" : Columns2;
            string secondExtra = skipSecond ? "" : StringResources.GetString(6461281);

            StringBuilder BWhereSql = new StringBuilder();
            string queryType = model.DataType;
            if (queryType == StringResources.GetString(46032))
            {
                string first = string.Format(StringResources.GetString(11117054), Columns2, secondColumns);
                string second = string.Format(StringResources.GetString(11122402), Columns2, secondColumns);
                // A three-way choice: the first DBPath value uses only the first block, the second
                // value uses both, and any other value, including empty, uses only the second.
                string columns = DBPath == StringResources.GetString(401127) ? first
                    : DBPath == StringResources.GetString(5989109) ? first + second
                    : second;
                string format = string.Concat(StringResources.GetString(11127766), BWhere, StringResources.GetString(11132052));
                // Arguments map as {0} filter, {1} chosen columns, {2} Columns2, {3} second
                // columns, {4} extra text, {5} sort string.
                BWhereSql.AppendFormat(format, PWhere, columns, Columns2, secondColumns, secondExtra, sortstr);
            }
            else if (queryType == StringResources.GetString(6461328))
            {
                string first = string.Format(StringResources.GetString(11132204), Columns2, secondColumns);
                string second = string.Format(StringResources.GetString(11135696), Columns2, secondColumns);
                string columns = DBPath == StringResources.GetString(401127) ? first
                    : DBPath == StringResources.GetString(5989109) ? string.Concat(first, StringResources.GetString(178340), second)
                    : second;
                string format = string.Concat(StringResources.GetString(11139194), BWhere, StringResources.GetString(11132052));
                BWhereSql.AppendFormat(format, PWhere, columns, Columns2, secondColumns, secondExtra, sortstr);
            }
            else
            {
                string first = string.Format(StringResources.GetString(11139884), Columns2, secondColumns);
                string second = string.Format(StringResources.GetString(11147414), Columns2, secondColumns);
                string columns = DBPath == StringResources.GetString(401127) ? first
                    : DBPath == StringResources.GetString(5989109) ? first + second
                    : second;
                string format = string.Concat(StringResources.GetString(11154948), BWhere, StringResources.GetString(11132052));
                // Only five arguments are passed, so this template gets no sort string and can't
                // use {5}.
                BWhereSql.AppendFormat(format, PWhere, columns, Columns2, secondColumns, secondExtra);
            }

            int[] tailParts;
            // The fragments are appended in array order after the formatted body, so their order
            // makes up the end of the SQL text.
            if (model.GatherMode == StringResources.GetString(6455640))
            {
                tailParts = new[] { 8442854, 11158792, 6479761, 11158994, 11159396, 6480523, 11159638, 11159745, 11159901, 11160057, 11160211, 11160567, 11160612, 11160673 };
            }
            else
            {
                tailParts = new[] { 6481022, 11160730, 11160930, 11161136, 1891127, 11161376, 11159745, 11159901, 11160057, 6481518, 11161485, 6481602 };
            }
            BWhereSql.Append("");
            foreach (int part in tailParts)
            {
                BWhereSql.Append(StringResources.GetString(part));
            }

            List<GetDaySalePTypeListData> list = new List<GetDaySalePTypeListData>();
            DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            try
            {
                // No parameter object is passed; every value is already written into the SQL text.
                list = DapperExtensions.Query<GetDaySalePTypeListData>(db, BWhereSql.ToString(), null, null, IntConstants.GetInt(281168) != 0, scriptTimeOut, commandType).ToList();
            }
            finally
            {
                // The finally block disposes the context even when the query throws, and in that
                // case the exception propagates instead of an empty list being returned.
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return list;
        }

    }
}
