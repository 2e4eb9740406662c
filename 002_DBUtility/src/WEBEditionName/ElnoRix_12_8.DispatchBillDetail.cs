/*
 * Builds SQL text by combining AppSet format strings with caller values whose single quotes are
 * doubled, runs it through a DbContext opened for the named database, and returns the rows as
 * DataTables. The filtered reader adds optional fragments, the paged reader runs a count query and
 * then a page query over one shared filter, and the dispatch-bill reader chooses table and column
 * names by bill type and then builds a second query from the detail rows it read. Each reader
 * opens and disposes its own context. Two helpers only wrap a caller's where clause in a format
 * string.
 */
using System;
using System.Linq;
using System.Data;

using Dapper;
using Model;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8:BaseWEBEditionName
    {
        /// <summary>
        /// Each filter fragment is appended only when its input is non-empty; with every input
        /// empty the query is just the two fixed parts joined together.
        /// </summary>
        public override DataTable GetCollectionAtypeData(GetUserDispatchAccountReportModel model, string DBName)
        {
            DataTable dtRet = new DataTable();

            string sql = "", where = "";
            // The Type/AccountType fragment needs both values, so one without the other adds
            // nothing.
            if (!string.IsNullOrEmpty(model.Type) && !string.IsNullOrEmpty(model.AccountType))
            {
                where += string.Format(AppSet.FormatA1702169, EscapeSqlValue(model.Type), EscapeSqlValue(model.AccountType));
            }
            // The id list is escaped first, and then one AppSet substring is swapped for another
            // before the list goes into the fragment.
            if (!string.IsNullOrEmpty(model.TypeIDs))
            {
                where += string.Format(AppSet.FormatA1702473, EscapeSqlValue(model.TypeIDs).Replace(AppSet.FormatA102729, AppSet.FormatA102732));
            }
            if (!string.IsNullOrEmpty(model.AccountTypeIDs))
            {
                where += string.Format(AppSet.FormatA1718338, EscapeSqlValue(model.AccountTypeIDs).Replace(AppSet.FormatA102729, AppSet.FormatA102732));
            }
            if (!string.IsNullOrEmpty(model.PropType))
            {
                // The property fragment is stored back on the model, so the caller can read
                // PropWhere after the call as well as having it appended here.
                model.PropWhere = AppSet.P3_3_3.PG_AddProp_InCar(this, true, AppSet.FormatA1718399, model.PropType);
                where += model.PropWhere;
            }

            sql = string.Format(AppSet.FormatA5210901 + where + AppSet.FormatA5215033);
            // The context lives only for this one query and is disposed before the table is
            // returned.
            using (DbContext context = DBManger.GetLocalInstance().GetContext(DBName))
                dtRet = context.FindList(sql, null, null, null, CommandType.Text);
            return dtRet;
        }

        /// <summary>
        /// The where text is inserted exactly as given with no escaping, so callers must pass
        /// finished SQL.
        /// </summary>
        public override string GetRemoveEtypeInfoForUpdate(string where)
        {
            return string.Format(AppSet.FormatA5215229, where);
        }

        public override string GetRemoveEtypeInfoForCancelCarLoad(string where)
        {
            return string.Format(AppSet.FormatA5218711, where);
        }

        /// <summary>
        /// Total is filled by a count over the same filter text that the page query uses, so both
        /// stay consistent.
        /// </summary>
        public override DataTable GetCopyZenmefenLimitData(string ZenmefenUserID, string Search, int Page, int PageSize, ref int Total, string DBName)
        {
            using (DbContext context = DBManger.GetLocalInstance().GetContext(DBName))
            {
                string sql = "";

                if (!string.IsNullOrEmpty(ZenmefenUserID))
                {
                    // With no user id, sql starts empty and the search fragment, if any, becomes
                    // the whole filter.
                    sql += AppSet.FormatA1748315 + EscapeSqlValue(ZenmefenUserID) + AppSet.FormatA51021;
                }

                if (!string.IsNullOrEmpty(Search))
                {
                    string[] arrWhere = new string[10];
                    arrWhere[0] = sql;
                    arrWhere[1] = AppSet.FormatA5222095;
                    arrWhere[2] = EscapeSqlValue(Search);
                    arrWhere[3] = AppSet.FormatA1748358;
                    arrWhere[4] = EscapeSqlValue(Search);
                    arrWhere[5] = AppSet.FormatA1748407;
                    arrWhere[6] = EscapeSqlValue(Search);
                    arrWhere[7] = AppSet.FormatA1748456;
                    arrWhere[8] = EscapeSqlValue(Search);
                    // The same escaped search text fills four slots, one after each of the four
                    // fixed fragments, following any user-id filter already in sql.
                    sql = string.Concat(arrWhere);
                }

                string sqlCount = string.Format(AppSet.FormatA5222146, sql);
                Total = DapperExtensions.ExecuteSingle<int>(context, AppSet.Num12, sqlCount, null, null, null, CommandType.Text);

                // The range end is Page * PageSize, e.g. Page 3 with PageSize 20 ends at 60; the
                // start is placed after the previous page's end using AppSet.Num1.
                string sqlPage = string.Format(AppSet.FormatA5222712, sql, (Page - AppSet.Num1) * PageSize + AppSet.Num1, Page * PageSize);
                return context.FindList(sqlPage, null, null, null, CommandType.Text);
            }
        }

        public override DataTable GetDispatchBillDetailData(string Vchcode, string BillType, string BillTypeID, ref DataTable dtSum, string DBName)
        {
            string VchTable = AppSet.FormatA3567833;
            string vchID = AppSet.FormatA3567860;
            string vchType = AppSet.FormatA3567860;
            // Two bill-type cases share one mapping, and the default falls back to the same names
            // as the first case.
            switch (BillType)
            {
                case AppSet.FormatA46100:
                    VchTable = AppSet.FormatA3567833;
                    vchID = AppSet.FormatA3567860;
                    vchType = AppSet.FormatA3567860;
                    break;
                case AppSet.FormatA46032:
                case AppSet.FormatA46154:
                    VchTable = AppSet.FormatA3567887;
                    vchID = AppSet.FormatA3567904;
                    vchType = AppSet.FormatA3567921;
                    break;
                case AppSet.FormatA46342:
                    VchTable = AppSet.FormatA3567887;
                    vchID = AppSet.FormatA3567904;
                    vchType = AppSet.FormatA3567940;
                    break;
                default:
                    VchTable = AppSet.FormatA3567833;
                    vchID = AppSet.FormatA3567860;
                    vchType = AppSet.FormatA3567860;
                    break;
            }
            using (DbContext context = DBManger.GetLocalInstance().GetContext(DBName))
            {
                string sql = "";
                // The first bill type uses a query that takes no id column, so vchID is passed
                // only to the union query.
                if (BillType == AppSet.FormatA46100)
                {
                    string detailsSql = AppSet.FormatA5227748;
                    sql = string.Format(detailsSql, vchType, VchTable, EscapeSqlValue(Vchcode), EscapeSqlValue(BillTypeID));
                }
                else
                {
                    string unionSql = AppSet.FormatA5230380;
                    sql = string.Format(unionSql, vchType, vchID, VchTable, EscapeSqlValue(Vchcode), EscapeSqlValue(BillTypeID));
                }

                DataTable dt = context.FindList(sql, null, null, null, CommandType.Text);

                // The summary query starts from a fixed head, gets one fragment per detail row,
                // and is closed after the loop.
                sql = string.Format(AppSet.FormatA5233582);

                string PartName = ""; //配件名称
                string itemname = ""; //项目名称
                foreach (DataRow dr in dt.Rows)
                {
                    PartName = dr[AppSet.FormatA227386].ToString();
                    itemname = dr[AppSet.FormatA227405].ToString();
                    // Empty part or item names are replaced with a fallback constant so that every
                    // fragment receives a value.
                    if (string.IsNullOrEmpty(PartName))
                    {
                        PartName = AppSet.FormatA227424;
                    }
                    if (string.IsNullOrEmpty(itemname))
                    {
                        itemname = AppSet.FormatA227424;
                    }
                    // With no detail rows, only the head and the closing part are sent.
                    sql += string.Format(AppSet.FormatA5234026, EscapeSqlValue(dr[AppSet.FormatA1761394]), EscapeSqlValue(dr[AppSet.FormatA229346]), EscapeSqlValue(dr[AppSet.FormatA229365]), EscapeSqlValue(dr[AppSet.FormatA229384]), EscapeSqlValue(PartName), EscapeSqlValue(itemname));
                }

                sql += string.Format(AppSet.FormatA1761407);

                // The summary goes back through the ref parameter dtSum, while the detail rows are
                // the return value.
                dtSum = context.FindList(sql, null, null, null, CommandType.Text);
                return dt;
            }
        }

        /// <summary>
        /// Null and DBNull both become an empty string through Convert.ToString, and every single
        /// quote is doubled before the value goes inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
