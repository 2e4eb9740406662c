/*
 * Loads a display agreement and its related display bill data into a dictionary of eight named
 * entries. It first gives every entry an empty default, then builds one batch SQL text from
 * resource fragments and the escaped bill IDs, and runs it to get an array of result tables. Some
 * tables are copied into the dictionary as they are. Others get extra columns whose per-row values
 * come from follow-up queries on the same database context, and that context is disposed once all
 * queries finish or one throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Model.Web_Query;
using Singletons;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// Returns the dictionary even when the batch yields nothing usable, in which case every
        /// entry keeps the default set below; an exception from any query propagates to the caller,
        /// and no partial dictionary is returned.
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementData(string AgreementBillID, string DisplayBillID, string DBName)
        {
            // DisbClas is used only to map the first result table into a typed model.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            DispatchBillPubClass DisbClas = new DispatchBillPubClass();
            // Three entries default to an empty anonymous object and five to an empty DataTable,
            // so callers always find all eight keys; Add would throw if two resource keys were
            // equal.
            dic.Add(StringResources.GetString(1845510), new { });
            dic.Add(StringResources.GetString(1845559), new DataTable());
            dic.Add(StringResources.GetString(1845600), new DataTable());
            dic.Add(StringResources.GetString(1845651), new DataTable());
            dic.Add(StringResources.GetString(1845714), new DataTable());
            dic.Add(StringResources.GetString(1845765), new DataTable());
            dic.Add(StringResources.GetString(1845830), new { });
            dic.Add(StringResources.GetString(1845869), new { });

            // Holds the composed batch SQL text that is sent to the database.
            string ResultXML = string.Empty;
            string Numbers = string.Empty;
            // Shared across all rows of the last loop through a ref argument; it is set once here
            // and never reset per row.
            int reliability = IntConstants.GetInt(110328);
            // Placeholder array; it is replaced by the query result before any table is read.
            DataTable[] ds = new DataTable[IntConstants.GetInt(110332)];
            // One context serves the batch and every follow-up query, so it must stay open until
            // the last loop ends.
            DbContext dbContext = Sql_Builder.Builder(SQL_STATEMENT.GetSqlTipe(), DBName);
            try
            {
                // Escaped once and reused in every fragment and sub-query, so each ID is quoted
                // the same way throughout.
                string agreementBillIDSql = EscapeSqlValue(AgreementBillID);
                string displayBillIDSql = EscapeSqlValue(DisplayBillID);
                // Each slot gets either resource text or one of the two escaped IDs, and
                // string.Concat joins the slots in array order.
                string[] Sql = new string[IntConstants.GetInt(110336)];
                Sql[IntConstants.GetInt(110340)] = StringResources.GetString(1845916);
                Sql[IntConstants.GetInt(110344)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110348)] = StringResources.GetString(3645007);
                Sql[IntConstants.GetInt(110352)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110356)] = StringResources.GetString(1848176);
                Sql[IntConstants.GetInt(110360)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110364)] = StringResources.GetString(1848231);
                Sql[IntConstants.GetInt(110368)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110372)] = StringResources.GetString(3646653);
                Sql[IntConstants.GetInt(110376)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110380)] = StringResources.GetString(3647991);
                Sql[IntConstants.GetInt(110384)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110388)] = StringResources.GetString(1851497);
                Sql[IntConstants.GetInt(110392)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110396)] = StringResources.GetString(3649089);
                Sql[IntConstants.GetInt(110400)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110404)] = StringResources.GetString(3649849);
                Sql[IntConstants.GetInt(110408)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110412)] = StringResources.GetString(1857469);
                Sql[IntConstants.GetInt(110416)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110420)] = StringResources.GetString(1858797);
                Sql[IntConstants.GetInt(110424)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110428)] = StringResources.GetString(1859327);
                Sql[IntConstants.GetInt(110432)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110436)] = StringResources.GetString(3654393);
                Sql[IntConstants.GetInt(110440)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110444)] = StringResources.GetString(3657073);
                Sql[IntConstants.GetInt(110448)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110452)] = StringResources.GetString(3657681);
                Sql[IntConstants.GetInt(110456)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110460)] = StringResources.GetString(3658859);
                Sql[IntConstants.GetInt(110464)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110468)] = StringResources.GetString(3660919);
                Sql[IntConstants.GetInt(110472)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110476)] = StringResources.GetString(1867937);
                Sql[IntConstants.GetInt(110480)] = displayBillIDSql;
                Sql[IntConstants.GetInt(110484)] = StringResources.GetString(3662669);
                Sql[IntConstants.GetInt(110488)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110492)] = StringResources.GetString(3664645);
                Sql[IntConstants.GetInt(110496)] = agreementBillIDSql;
                Sql[IntConstants.GetInt(110500)] = StringResources.GetString(3666933);
                // Passing the concatenation to string.Format makes it parse the text as a format
                // string: doubled braces collapse to one, and any placeholder within the array's
                // range becomes empty because its elements are null.
                ResultXML = string.Format(string.Concat(Sql), new object[IntConstants.GetInt(110504)]);
                // One round trip returns one DataTable per statement in the batch, and the tables
                // below are read by position.
                ds = ResultTables.Query(dbContext, ResultXML, null, null, null, (CommandType)IntConstants.GetInt(110508));

                // Guards every indexed read below on the number of returned tables; if the guard
                // fails, all entries keep their defaults.
                if (ds.Count() > IntConstants.GetInt(110512))
                {
                    if (ds[IntConstants.GetInt(110516)].Rows.Count > IntConstants.GetInt(110520))
                    {
                        // FirstOrDefault keeps only the first mapped model, and a row count above
                        // the threshold is required before mapping.
                        dic[StringResources.GetString(1845510)] = DisbClas.GetModelFromDB<DisplayAgreementBillDataModel>(ds[IntConstants.GetInt(110524)]).FirstOrDefault();
                    }
                    if (ds[IntConstants.GetInt(110528)].Rows.Count > IntConstants.GetInt(110532))
                    {
                        dic[StringResources.GetString(1845600)] = ds[IntConstants.GetInt(110536)];
                    }
                    if (ds[IntConstants.GetInt(110540)].Rows.Count > IntConstants.GetInt(110544))
                    {
                        // The new DataTable-typed column lets each row carry its own nested detail
                        // table.
                        ds[IntConstants.GetInt(110548)].Columns.Add(StringResources.GetString(1873668), typeof(DataTable));
                        foreach (DataRow item in ds[IntConstants.GetInt(110552)].Rows)
                        {
                            // The inner Format inserts the display ID and the row's escaped field
                            // value, and the outer Format reparses the result as a format string
                            // with null arguments.
                            Numbers = string.Format(string.Format(StringResources.GetString(3668189), displayBillIDSql, EscapeSqlValue(item[StringResources.GetString(622198)])), new object[IntConstants.GetInt(110556)]);
                            // One extra query per row runs on the shared context, so a table with
                            // N rows costs N further round trips.
                            item[StringResources.GetString(1873668)] = DapperExtensions.ExecuteDataTable(dbContext, Numbers, null, null, null, (CommandType)IntConstants.GetInt(110560));
                        }
                        dic[StringResources.GetString(1845559)] = ds[IntConstants.GetInt(110564)];
                    }
                    if (ds[IntConstants.GetInt(110568)].Rows.Count > IntConstants.GetInt(110572))
                    {
                        ds[IntConstants.GetInt(110576)].Columns.Add(StringResources.GetString(1874845), typeof(DataTable));
                        foreach (DataRow item in ds[IntConstants.GetInt(110580)].Rows)
                        {
                            // Same per-row pattern as above, but the sub-query is keyed by both
                            // bill IDs plus a different field of the row.
                            Numbers = string.Format(string.Format(StringResources.GetString(3669333), agreementBillIDSql, displayBillIDSql, EscapeSqlValue(item[StringResources.GetString(1876688)])), new object[IntConstants.GetInt(110584)]);
                            item[StringResources.GetString(1874845)] = DapperExtensions.ExecuteDataTable(dbContext, Numbers, null, null, null, (CommandType)IntConstants.GetInt(110588));
                        }
                        dic[StringResources.GetString(1845651)] = ds[IntConstants.GetInt(110592)];
                    }
                    if (ds[IntConstants.GetInt(110596)].Rows.Count > IntConstants.GetInt(110600))
                    {
                        ds[IntConstants.GetInt(110604)].Columns.Add(StringResources.GetString(1876709), typeof(DataTable));
                        foreach (DataRow item in ds[IntConstants.GetInt(110608)].Rows)
                        {
                            // The template takes six arguments, with each ID and the row's field
                            // value appearing twice.
                            string format = StringResources.GetString(3671169);
                            object[] args = new object[IntConstants.GetInt(110612)];
                            args[IntConstants.GetInt(110616)] = agreementBillIDSql;
                            args[IntConstants.GetInt(110620)] = displayBillIDSql;
                            args[IntConstants.GetInt(110624)] = EscapeSqlValue(item[StringResources.GetString(622198)]);
                            args[IntConstants.GetInt(110628)] = displayBillIDSql;
                            args[IntConstants.GetInt(110632)] = agreementBillIDSql;
                            args[IntConstants.GetInt(110636)] = EscapeSqlValue(item[StringResources.GetString(622198)]);
                            Numbers = string.Format(string.Format(format, args), new object[IntConstants.GetInt(110640)]);
                            item[StringResources.GetString(1876709)] = DapperExtensions.ExecuteDataTable(dbContext, Numbers, null, null, null, (CommandType)IntConstants.GetInt(110644));
                        }
                        dic[StringResources.GetString(1845714)] = ds[IntConstants.GetInt(110648)];
                    }
                    if (ds[IntConstants.GetInt(110652)].Rows.Count > IntConstants.GetInt(110656))
                    {
                        dic[StringResources.GetString(1845765)] = ds[IntConstants.GetInt(110660)];
                    }
                    if (ds[IntConstants.GetInt(110664)].Rows.Count > IntConstants.GetInt(110668))
                    {
                        // Builds the entry from two field values read from a row of the indexed
                        // tables, together with the full table.
                        dic[StringResources.GetString(1845830)] = AgreementPart.Create(
                            ds[IntConstants.GetInt(110672)].Rows[IntConstants.GetInt(110676)][StringResources.GetString(1879056)].ToString(),
                            ds[IntConstants.GetInt(110680)].Rows[IntConstants.GetInt(110684)][StringResources.GetString(1879085)].ToString(),
                            ds[IntConstants.GetInt(110688)]);
                    }
                    else
                    {
                        // With no rows the entry is still built from the same two fields, but an
                        // empty DataTable is passed in place of the detail table.
                        dic[StringResources.GetString(1845830)] = AgreementPart.Create(
                            ds[IntConstants.GetInt(110692)].Rows[IntConstants.GetInt(110696)][StringResources.GetString(1879056)].ToString(),
                            ds[IntConstants.GetInt(110700)].Rows[IntConstants.GetInt(110704)][StringResources.GetString(1879085)].ToString(),
                            new DataTable());
                    }
                    if (ds[IntConstants.GetInt(110708)].Rows.Count > IntConstants.GetInt(110712))
                    {
                        // Two nested-table columns and one string column are added before the loop
                        // fills them row by row.
                        ds[IntConstants.GetInt(110716)].Columns.Add(StringResources.GetString(1879108), typeof(DataTable));
                        ds[IntConstants.GetInt(110720)].Columns.Add(StringResources.GetString(1879147), typeof(DataTable));
                        ds[IntConstants.GetInt(110724)].Columns.Add(StringResources.GetString(1879198), typeof(string));
                        foreach (DataRow item in ds[IntConstants.GetInt(110728)].Rows)
                        {
                            // The row's field value and the escaped agreement ID fill the
                            // sub-query template.
                            Numbers = string.Format(string.Format(StringResources.GetString(1879213), EscapeSqlValue(item[StringResources.GetString(1880717)]), agreementBillIDSql), new object[IntConstants.GetInt(110732)]);
                            item[StringResources.GetString(1879108)] = DapperExtensions.ExecuteDataTable(dbContext, Numbers, null, null, null, (CommandType)IntConstants.GetInt(110736));
                            // Receives the unescaped original IDs and the row's field as plain
                            // text, and may update reliability through the ref parameter.
                            item[StringResources.GetString(1879147)] = GetDisCommPlanUnitQtyConform(AgreementBillID, DisplayBillID, DBName, ref reliability, item[StringResources.GetString(1880717)].ToString());
                            // Records reliability as text after the call; since it is not reset, a
                            // row keeps whatever value the previous call left if this call does
                            // not assign it.
                            item[StringResources.GetString(1879198)] = reliability.ToString();
                        }
                        dic[StringResources.GetString(1845869)] = AgreementPart.Create(
                            ds[IntConstants.GetInt(110740)].Rows[IntConstants.GetInt(110744)][StringResources.GetString(1880750)].ToString(),
                            ds[IntConstants.GetInt(110748)].Rows[IntConstants.GetInt(110752)][StringResources.GetString(1880787)].ToString(),
                            ds[IntConstants.GetInt(110756)]);
                    }
                    else
                    {
                        // Fallback when there are no rows: the two header fields are still read,
                        // but the detail argument is an empty DataTable.
                        dic[StringResources.GetString(1845869)] = AgreementPart.Create(
                            ds[IntConstants.GetInt(110760)].Rows[IntConstants.GetInt(110764)][StringResources.GetString(1880750)].ToString(),
                            ds[IntConstants.GetInt(110768)].Rows[IntConstants.GetInt(110772)][StringResources.GetString(1880787)].ToString(),
                            new DataTable());
                    }
                }
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when a
                // follow-up query throws.
                if (dbContext != null) dbContext.Dispose();
            }
            return dic;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// ab'c becomes ab''c; Convert.ToString turns null or DBNull into an empty string.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
