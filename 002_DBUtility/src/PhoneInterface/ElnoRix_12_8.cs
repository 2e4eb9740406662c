/*
 * Builds SQL text from keyed resource strings and runs it against a database chosen by appending
 * DbName to the shared server prefix, returning one table from the result. The ElnoRix_12_8 half
 * holds that class's own queries, one of them optionally paged. The BasePhoneInterface half gives
 * virtual defaults that subclasses can override. Most methods fetch a base query, optionally
 * attach a filter built from strWhere, call DbHelperSQL.Query and pick a table by a looked-up
 * index; one fills a table through PhoneDb.Fill, and several return an empty DataTable without
 * querying.
 */
using System.Data;
using System.Text;
using Singletons;

namespace DBUtility.PhoneInterface
{
    partial class ElnoRix_12_8 : BasePhoneInterface
    {
        /// <summary>
        /// Concatenates five pieces, each placed in a slot whose index is looked up: a fixed head,
        /// an ordering fragment, a second fixed fragment, the filter and a paging tail. The
        /// ordering fragment and the paging tail stay empty when index is null, so only the
        /// filtered, unpaged SQL runs.
        /// </summary>
        public DataTable GetPTypeUnitCYList(string DbName, string strWhere, int? index)
        {
            string orderInfo = string.Empty;
            string orderByInfo = string.Empty;
            string whereJoinInfo = string.Empty;
            // The emptiness test becomes 1 or 0 and is compared with a looked-up integer. On a
            // match, strWhere gets a resource prefix. Otherwise strWhere is used as passed and
            // whereJoinInfo stays empty.
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265372))
            {
                strWhere = string.Concat(StringResources.GetString(10269000), strWhere);
                // This reuses the already prefixed strWhere, so the paging tail carries the same
                // filter as the main query; it must stay after the prefixing above.
                whereJoinInfo = string.Concat(StringResources.GetString(10269051), strWhere);
            }
            string strSql;
            int? indexValue, emptyIndex = null;
            // The paging tail is assembled only here: fixed fragments around the page start and
            // whereJoinInfo, joined in slot order.
            if (index.HasValue)
            {
                orderByInfo = StringResources.GetString(5478890);
                string[] arraystr = new string[IntConstants.GetInt(265376)];
                arraystr[IntConstants.GetInt(265380)] = StringResources.GetString(5478911);
                int pageSlot = IntConstants.GetInt(265384);
                indexValue = index;
                int? pageStart;
                if (!indexValue.HasValue)
                {
                    emptyIndex = null;
                    pageStart = emptyIndex;
                }
                else
                {
                    // The page start is index times a looked-up multiplier; for example, index 3
                    // gives three times that multiplier. This is plain int arithmetic, so in the
                    // default unchecked context a very large index wraps silently.
                    pageStart = new int?(indexValue.GetValueOrDefault() * IntConstants.GetInt(265388));
                }
                indexValue = pageStart;
                // The number goes into the SQL as decimal text; a null int? would turn into an
                // empty string here.
                arraystr[pageSlot] = indexValue.ToString();
                arraystr[IntConstants.GetInt(265392)] = StringResources.GetString(5484791);
                arraystr[IntConstants.GetInt(265396)] = whereJoinInfo;
                arraystr[IntConstants.GetInt(265400)] = StringResources.GetString(5479319);
                orderInfo = string.Concat(arraystr);
            }
            string[] sqlParts = new string[IntConstants.GetInt(265404)];
            sqlParts[IntConstants.GetInt(265408)] = StringResources.GetString(288115);
            sqlParts[IntConstants.GetInt(265412)] = orderByInfo;
            sqlParts[IntConstants.GetInt(265416)] = StringResources.GetString(7643536);
            sqlParts[IntConstants.GetInt(265420)] = strWhere;
            sqlParts[IntConstants.GetInt(265424)] = orderInfo;
            strSql = string.Concat(sqlParts);
            // Any exception from Query is not caught here and reaches the caller. The returned
            // table is the one at a looked-up position in the DataSet.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), strSql).Tables[IntConstants.GetInt(265428)];
        }

        /// <summary>
        /// The whole statement is a single resource string, so the returned rows depend only on the
        /// selected database.
        /// </summary>
        public DataTable GetGsGoodsStocksCYList(string DbName, string strWhere)
        {
            var trueSql = StringResources.GetString(10269104);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql).Tables[IntConstants.GetInt(265432)];
        }







        /// <summary>
        /// This uses the same fixed-query pattern: one resource string, the database from DbName,
        /// and one table taken by a looked-up index.
        /// </summary>
        public DataTable GetBelrator_CommentCYList(string DbName, string strWhere)
        {
            var trueSql = StringResources.GetString(10276358);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265472)];
        }

        /// <summary>
        /// packageSql is assigned twice, and only the resource string matters; EditionName and
        /// strWhere do not enter the SQL text.
        /// </summary>
        public DataTable GetGroupSalePTypeDetailCYList(string DbName, string strWhere, string EditionName)
        {
            string packageSql = string.Empty;
            packageSql = StringResources.GetString(10276948);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), packageSql.ToString()).Tables[IntConstants.GetInt(265476)];
        }




        /// <summary>
        /// This runs a fixed resource query the same way as the methods above, with nothing
        /// appended.
        /// </summary>
        public DataTable GetBillBusineTypeCYList(string DbName, string strWhere)
        {
            var trueSql = StringResources.GetString(10279082);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265496)];
        }




    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// This is the default unless a subclass overrides it. If the emptiness test matches,
        /// strWhere is wrapped with a prefix; otherwise a fixed fallback fragment replaces it
        /// entirely. Either result is appended to the base query.
        /// </summary>
        public virtual DataTable GetBTypeCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265436))
            {
                strWhere = string.Concat(StringResources.GetString(10269868), strWhere);
            }
            else
            {
                strWhere = StringResources.GetString(10269905);
            }
            var trueSql = string.Concat(StringResources.GetString(10269944), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql).Tables[IntConstants.GetInt(265440)];
        }
        /// <summary>
        /// This default gives callers an empty table with no columns and zero rows, and it never
        /// opens a connection.
        /// </summary>
        public virtual DataTable GetBType_Credit(string DbName, string strWhere)
        {
            return new DataTable();
        }
        /// <summary>
        /// The query is one resource string; strWhere does not change it.
        /// </summary>
        public virtual DataTable GetBelratorVipCardInfoCYList(string DbName, string strWhere)
        {
            var trueSql = StringResources.GetString(10275344);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265468)];
        }
        /// <summary>
        /// This follows the same filter pattern as GetBTypeCYList, but the wrapped filter also gets
        /// a closing suffix. The suffix key is the one GetKWTypeCYList and GetPTypeKWTypeCYList
        /// use.
        /// </summary>
        public virtual DataTable GetBrandInfoCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265500))
            {
                strWhere = string.Concat(StringResources.GetString(7658186), strWhere, StringResources.GetString(51021));
            }
            else
            {
                strWhere = StringResources.GetString(7658227);
            }
            var trueSql = string.Concat(StringResources.GetString(10280422), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265504)];
        }
        /// <summary>
        /// This returns an empty table without querying, like the other stubbed defaults here.
        /// </summary>
        public virtual DataTable GetCargoInfoCYList(string DbName, string strWhere)
        {
            return new DataTable();
        }
        /// <summary>
        /// If the emptiness test matches, the prefixed strWhere is used; otherwise a fixed fallback
        /// replaces it. Then the base department query is prepended.
        /// </summary>
        public virtual DataTable GetDepartmentCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265460))
            {
                strWhere = string.Concat(StringResources.GetString(10274316), strWhere);
            }
            else
            {
                strWhere = StringResources.GetString(10274351);
            }
            var trueSql = string.Concat(StringResources.GetString(10274390), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265464)];
        }
        /// <summary>
        /// This uses the same prefix-or-fallback filter as GetStockCYList, with its own resource
        /// keys.
        /// </summary>
        public virtual DataTable GetEmployeeCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265444))
            {
                strWhere = string.Concat(StringResources.GetString(10272342), strWhere);
            }
            else
            {
                strWhere = StringResources.GetString(10272379);
            }
            var trueSql = string.Concat(StringResources.GetString(10272420), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql).Tables[IntConstants.GetInt(265448)];
        }
        /// <summary>
        /// Unlike its neighbours, this fills a fresh DataTable through PhoneDb.Fill and returns
        /// whatever Fill returns. The StringBuilder holds just one resource string.
        /// </summary>
        public virtual DataTable GetGoodsstocksCYList(string DbName, string strWhere)
        {
            DataTable dtData = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append(StringResources.GetString(10281110));
            return PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sb.ToString(), dtData);
        }
        /// <summary>
        /// If the test matches, the filter is wrapped with a prefix and the shared closing suffix;
        /// otherwise a fixed fallback stands in.
        /// </summary>
        public virtual DataTable GetKWTypeCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265480))
            {
                strWhere = string.Concat(StringResources.GetString(10277958), strWhere, StringResources.GetString(51021));
            }
            else
            {
                strWhere = StringResources.GetString(10277997);
            }
            var trueSql = string.Concat(StringResources.GetString(10278036), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265484)];
        }
        /// <summary>
        /// This returns an empty table, so callers see zero rows unless a subclass overrides it.
        /// </summary>
        public virtual DataTable GetPTypeDefaultStockCargoCYList(string DbName, string strWhere)
        {
            return new DataTable();
        }
        /// <summary>
        /// The prefix and fallback keys differ from GetKWTypeCYList, but the closing suffix is the
        /// same one.
        /// </summary>
        public virtual DataTable GetPTypeKWTypeCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265488))
            {
                strWhere = string.Concat(StringResources.GetString(7617300), strWhere, StringResources.GetString(51021));
            }
            else
            {
                strWhere = StringResources.GetString(5466030);
            }
            var trueSql = string.Concat(StringResources.GetString(10278618), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265492)];
        }
        /// <summary>
        /// This default also returns an empty, column-less table without querying.
        /// </summary>
        public virtual DataTable GetSTypeCYList(string DbName, string strWhere)
        {
            return new DataTable();
        }
        /// <summary>
        /// This builds the filter with the prefix-or-fallback rule, prepends the base stock query
        /// and returns a looked-up table.
        /// </summary>
        public virtual DataTable GetStockCYList(string DbName, string strWhere)
        {
            if ((string.IsNullOrEmpty(strWhere) ? 1 : 0) == IntConstants.GetInt(265452))
            {
                strWhere = string.Concat(StringResources.GetString(10273388), strWhere);
            }
            else
            {
                strWhere = StringResources.GetString(10273427);
            }
            var trueSql = string.Concat(StringResources.GetString(10273466), strWhere);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), trueSql.ToString()).Tables[IntConstants.GetInt(265456)];
        }
    }
}
