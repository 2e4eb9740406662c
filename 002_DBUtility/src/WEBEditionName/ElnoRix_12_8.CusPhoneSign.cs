/*
 * Runs a paged search against the database named by DBName and returns one page of rows plus a
 * total count. Optional fields of the query model add filter fragments for join, where, total and
 * extra clauses, and each fragment's text comes from StringResources. Two preliminary single-value
 * queries first pick the select and total column sets and then build an ID list that narrows the
 * where clause. A chosen template is filled with twelve positional arguments, several of them
 * repeated. The multi-result query then yields the count in one table and the page rows in
 * another.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Model;
using Newtonsoft.Json;
using System.Web.Services.Protocols;
using Singletons;
namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {


        /// <summary>
        /// Writes the row count through total and returns the page table; the context opened below
        /// is disposed on return or on an exception.
        /// </summary>
        public override System.Data.DataTable GetWltCusPhoneSign(Model.Web_Query.GetWltCusPhoneSignModel data, ref int total, string DBName)
        {
            using (DbContext ctx = WebDb.Context(DBName))
            {
                string extraCondition;
                string whereCondition;
                string selectColumns;
                string totalColumns;
                string joinCondition;
                string totalCondition;
                string sql;
                string configValue;
                string idSource;
                DataTable idTable;
                // Every fragment starts empty, so a template placeholder whose filter does not
                // apply is filled with nothing.
                extraCondition = "";
                whereCondition = "";
                selectColumns = "";
                totalColumns = "";
                joinCondition = "";
                totalCondition = "";
                bool hasCardCondition;
                // When ToCardNo is set, the card filter also needs TOPupMobile; when ToCardNo is
                // empty, a configured constant alone decides, so the filter can run with an empty
                // card number.
                if (!ObjHelper.IsEmpty(data.ToCardNo))
                {
                    hasCardCondition = !ObjHelper.IsEmpty(data.TOPupMobile);
                }
                else
                {
                    hasCardCondition = IntConstants.GetInt(160488) != 0;
                }
                if (hasCardCondition)
                {
                    // The same card and mobile pair goes into three fragments, each with its own
                    // prefix, because the template places join, where and total clauses
                    // separately.
                    joinCondition = string.Concat(joinCondition, StringResources.GetString(1768361), EscapeSqlLiteral(data.ToCardNo), StringResources.GetString(212666), EscapeSqlLiteral(data.TOPupMobile), StringResources.GetString(51021));
                    whereCondition = string.Concat(whereCondition, StringResources.GetString(3577818), EscapeSqlLiteral(data.ToCardNo), StringResources.GetString(212666), EscapeSqlLiteral(data.TOPupMobile), StringResources.GetString(51021));
                    totalCondition = string.Concat(totalCondition, StringResources.GetString(1768561), EscapeSqlLiteral(data.ToCardNo), StringResources.GetString(212666), EscapeSqlLiteral(data.TOPupMobile), StringResources.GetString(51021));
                }
                if (!ObjHelper.IsEmpty(data.CusCode))
                {
                    // Each call takes its own flag from a constant; the join and total fragments
                    // share one column text while the where fragment uses another.
                    joinCondition = joinCondition + GetFilterCondition(IntConstants.GetInt(160580) != 0, StringResources.GetString(4130141), data.CusCode);
                    whereCondition = whereCondition + GetFilterCondition(IntConstants.GetInt(160584) != 0, StringResources.GetString(1898529), data.CusCode);
                    totalCondition = totalCondition + GetFilterCondition(IntConstants.GetInt(160588) != 0, StringResources.GetString(4130141), data.CusCode);
                }
                if (!ObjHelper.IsEmpty(data.Buin_Man))
                {
                    // Buin_Man and the CheckNo match feed only extraCondition, which the template
                    // uses twice.
                    extraCondition = string.Concat(extraCondition, StringResources.GetString(1768664), EscapeSqlLiteral(data.Buin_Man), StringResources.GetString(51021));
                }
                if (ObjHelper.Eq(data.CheckNo, StringResources.GetString(44250)))
                {
                    extraCondition = extraCondition + StringResources.GetString(1768697);
                }
                // Formatting with no arguments still parses the resource as a format string, so
                // doubled braces in it become single ones.
                sql = string.Format(StringResources.GetString(1768816), new object[0]);
                // A value that matches neither comparison, including null, falls through to the
                // last branch.
                configValue = DapperExtensions.ExecuteSingle<string>(ctx, StringResources.GetString(401127), sql, null, null, null, System.Data.CommandType.Text);
                if (ObjHelper.Eq(configValue, StringResources.GetString(102656)))
                {
                    selectColumns = selectColumns + StringResources.GetString(3577913);
                    totalColumns = totalColumns + StringResources.GetString(5240468);
                }
                else if (ObjHelper.Eq(configValue, StringResources.GetString(401127)))
                {
                    // This branch and the fallback differ in select columns but add the same total
                    // columns.
                    selectColumns = selectColumns + StringResources.GetString(3577952);
                    totalColumns = totalColumns + StringResources.GetString(5240507);
                }
                else
                {
                    selectColumns = selectColumns + StringResources.GetString(933885);
                    totalColumns = totalColumns + StringResources.GetString(5240507);
                }
                sql = string.Format(StringResources.GetString(1769285), new object[0]);
                idSource = DapperExtensions.ExecuteSingle<string>(ctx, "", sql, null, null, null, System.Data.CommandType.Text);
                // The fetched text has one resource string replaced by another, then sits between
                // a prefix and a suffix to form the ID query.
                sql = string.Format(string.Concat(StringResources.GetString(1769611), idSource.Replace(StringResources.GetString(102729), StringResources.GetString(102732)), StringResources.GetString(1769803)), new object[0]);
                idTable = DapperExtensions.ExecuteDataTable(ctx, sql, null, null, null, System.Data.CommandType.Text);
                // Only a row count above a constant threshold builds an ID list; otherwise a fixed
                // condition is appended instead.
                if (idTable.Rows.Count > IntConstants.GetInt(160620))
                {
                    string idList = "";
                    foreach (DataRow dr in idTable.Rows)
                    {
                        // Each value is followed by a separator, so the trailing one is cut by
                        // TrimEnd using a character taken from a constant.
                        idList = string.Concat(idList, dr[StringResources.GetString(505916)].ToString(), StringResources.GetString(102729));
                    }
                    idList = idList.TrimEnd(new char[] { (char)IntConstants.GetInt(160632) });
                    whereCondition = string.Concat(whereCondition, StringResources.GetString(3577991), idList, StringResources.GetString(1510494));
                }
                else
                {
                    whereCondition = whereCondition + StringResources.GetString(3578032);
                }
                string template;
                // QueryStatusNo picks one of two templates; both receive the same argument array.
                if (ObjHelper.Eq(data.QueryStatusNo, StringResources.GetString(1769966)))
                {
                    template = StringResources.GetString(5240546);
                }
                else
                {
                    template = StringResources.GetString(5249072);
                }
                // The order must match the template: indexes 2, 3, 5 and 6 carry the where
                // fragment and indexes 8 and 9 carry the extra fragment.
                object[] args = new object[12];
                args[0] = joinCondition;
                args[1] = selectColumns;
                args[2] = whereCondition;
                args[3] = whereCondition;
                args[4] = totalColumns;
                args[5] = whereCondition;
                args[6] = whereCondition;
                args[7] = totalCondition;
                args[8] = extraCondition;
                args[9] = extraCondition;
                // The start bound is derived from the page index and size through two constants;
                // the end bound is PageIndex times PageSize, so PageIndex 3 with PageSize 20 ends
                // at 60.
                args[10] = (data.PageIndex - IntConstants.GetInt(160684)) * data.PageSize + IntConstants.GetInt(160688);
                args[11] = data.PageIndex * data.PageSize;
                // The filled text is formatted again with no arguments, so any brace left in it
                // must be doubled or the call throws FormatException.
                sql = string.Format(string.Format(template, args), new object[0]);
                DataTable[] tables = ResultTables.Query(ctx, sql, null, null, null, System.Data.CommandType.Text);
                // The count is read as a decimal and cast to int, which drops any fraction and
                // throws OverflowException when the value is outside the int range.
                total = (int)Convert.ToDecimal(tables[IntConstants.GetInt(160704)].Rows[IntConstants.GetInt(160708)][IntConstants.GetInt(160712)]);
                return tables[IntConstants.GetInt(160716)];
            }
        }

    }
}
