/*
 * Builds a business-day summary for one user's database and spreads the figures across six
 * dictionaries supplied by the caller. When the settlement differs from a fixed resource string,
 * it first asks GetProcPartitionTime for several SQL fragments and joins some of them into
 * composite fragments. A short scalar query on one database context decides whether two week
 * fragments are added, and optional begin and end dates become two date-range fragments. All
 * fragments are placed between resource-held texts to form one batch, which runs through
 * AsyncQueryMultiple on a second context. Each returned table is then read by position: its rows
 * are matched on type columns, and the values are passed to CreateOrUpdate on the matching
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using static Model.JsonClass;
using Model;
using System.Transactions;
using Dapper;
using Singletons;
namespace DBUtility.PhoneInterface 
{
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        /// <summary>
        /// Results reach the caller only through the six ref dictionaries; the returned DataTable
        /// is the one created below and is not filled here. No dictionary is checked for null, so
        /// each must be non-null whenever the block that uses it is reached. Values are passed as
        /// strings, except for one table object added to CashBankReport at the end.
        /// </summary>
        public override DataTable GetBusinessDayReport(GetBusinessDayReportModel model, ref Dictionary<string, object> BusinessReport, ref Dictionary<string, object> BuyReport, ref Dictionary<string, object> SaleReport, ref Dictionary<string, object> PayCollectionReport
            , ref Dictionary<string, object> CommissionReport, ref Dictionary<string, object> CashBankReport)
        {
            // Created empty and returned unchanged, so the return value has zero columns and zero
            // rows.
            DataTable dt = new DataTable();
            // Every fragment starts as string.Empty, so any fragment left unassigned adds no text
            // when the SQL parts are concatenated. For example, if the settlement check fails and
            // no dates are given, the batch holds only the resource texts and possibly the two
            // week fragments.
            string SaleBegin = string.Empty, Weekbegin = string.Empty, Weekend = string.Empty, fmenu8 = string.Empty, fmenu1 = string.Empty, fmenu9 = string.Empty, fmenu10 = string.Empty,
                fmenu3 = string.Empty, fmenu5 = string.Empty, fmenu2 = string.Empty, fmenu4 = string.Empty, fmenu19 = string.Empty, fmenu18 = string.Empty, fmenu12 = string.Empty, fmenu14 = string.Empty;
            // This starting value is never read. The scalar query replaces it, and if that query
            // throws, the exception leaves the method after db1 is disposed.
            int SettingsCount = IntConstants.GetInt(269592);
            //获取单据起始时间
            if (model.Settlement != StringResources.GetString(194616))
            {
                // Each call passes the user id, two resource strings and the settlement, and
                // returns text that is inserted into the SQL as it stands. fmenu8, fmenu9 and
                // fmenu10 below are built from these results, so these calls must come first.
                SaleBegin = GetProcPartitionTime(model.Uid, StringResources.GetString(1898640), StringResources.GetString(5505181), model.Settlement);
                fmenu18 = GetProcPartitionTime(model.Uid, StringResources.GetString(1898640), StringResources.GetString(10481454), model.Settlement);
                fmenu19 = GetProcPartitionTime(model.Uid, StringResources.GetString(1898550), StringResources.GetString(10481477), model.Settlement);
                fmenu1 = GetProcPartitionTime(model.Uid, StringResources.GetString(350686), StringResources.GetString(7798506), model.Settlement);
                fmenu2 = GetProcPartitionTime(model.Uid, StringResources.GetString(1898610), StringResources.GetString(10481500), model.Settlement);
                fmenu5 = GetProcPartitionTime(model.Uid, StringResources.GetString(1898580), StringResources.GetString(7798564), model.Settlement);
                fmenu3 = GetProcPartitionTime(model.Uid, StringResources.GetString(1898550), StringResources.GetString(5850996), model.Settlement);
                // The array size and slot positions come from IntConstants, so the order of
                // SaleBegin, fmenu1, fmenu2, fmenu5 and fmenu3 inside fmenu8 follows those
                // constants, not the order of these lines. Any slot left unassigned is null, which
                // string.Concat treats as empty.
                string[] saleParts = new string[IntConstants.GetInt(269596)];
                saleParts[IntConstants.GetInt(269600)] = SaleBegin;
                saleParts[IntConstants.GetInt(269604)] = fmenu1;
                saleParts[IntConstants.GetInt(269608)] = fmenu2;
                saleParts[IntConstants.GetInt(269612)] = fmenu5;
                saleParts[IntConstants.GetInt(269616)] = fmenu3;
                fmenu8 = string.Concat(saleParts);
                // fmenu9 and fmenu10 are built from the same three fragments in the same order, so
                // they always hold equal text even though they fill different places in the batch.
                // For example, fragments "A", "" and "C" give "AC" for both.
                fmenu9 = string.Concat(fmenu1, fmenu2, fmenu5);
                fmenu10 = string.Concat(fmenu1, fmenu2, fmenu5);
                // fmenu4 is fetched after the composites are built, so it is not part of fmenu8,
                // fmenu9 or fmenu10 and appears in the batch only on its own.
                fmenu4 = GetProcPartitionTime(model.Uid, StringResources.GetString(5671152), StringResources.GetString(10481525), model.Settlement);
            }
            // This first context serves only the scalar query. It is disposed in the finally block
            // before the main batch opens a second context for the same user.
            DbContext db1 = SqlSugarHelper.GetInstance().GetDbContext(model.Uid);
            string cmd;
            try
            {
                // The settlement is placed between two resource texts with each single quote
                // doubled, so it stays inside a quoted SQL literal; for example, ab'c becomes
                // ab''c. The ?? turns a null settlement into an empty value instead of a throw in
                // Replace. string.Format then runs with an argument array of nulls sized from
                // IntConstants, so any format item renders as empty, and any literal brace in the
                // text has to be doubled.
                cmd = string.Format(string.Concat(StringResources.GetString(10481546), (model.Settlement ?? string.Empty).Replace("'", "''"), StringResources.GetString(10482682)), new object[IntConstants.GetInt(269620)]);
                // ExecuteSingle returns a single int from the query. Its first argument is a
                // constant from IntConstants, and the trailing nulls are passed as they are.
                SettingsCount = db1.ExecuteSingle<int>(IntConstants.GetInt(269624), cmd, null, null, null, CommandType.Text);
                // The two week fragments are set only when the returned count exceeds this
                // threshold; otherwise both stay empty and their slots in the batch add no text.
                if (SettingsCount > IntConstants.GetInt(269632))
                {
                    // Weekbegin goes through string.Format with an all-null argument array, while
                    // Weekend is taken directly, so only Weekbegin has its braces and format items
                    // processed.
                    Weekbegin = string.Format(StringResources.GetString(10484304), new object[IntConstants.GetInt(269636)]);
                    Weekend = StringResources.GetString(10485628);
                }
            }
            finally
            {
                // Disposal here runs whether or not the query or the comparison throws. cmd keeps
                // the scalar query text until the batch below reassigns it.
                if (db1 != null) db1.Dispose();
            }
            // Both dates must be non-empty. If either is null or empty, fmenu12 and fmenu14 stay
            // empty and every slot they fill in the batch adds nothing, so inside this block the
            // ?? guards never take effect.
            if (!string.IsNullOrEmpty(model.BeginDate) && !string.IsNullOrEmpty(model.EndDate))
            {
                // Parts are placed at IntConstants indices: a resource text, the begin date with
                // quotes doubled, another resource text, the end date with quotes doubled, and a
                // closing resource text. The dates are not parsed, so they reach the SQL exactly
                // as given apart from the doubled quotes.
                string[] rangeParts = new string[IntConstants.GetInt(269648)];
                rangeParts[IntConstants.GetInt(269652)] = StringResources.GetString(7798618);
                rangeParts[IntConstants.GetInt(269656)] = (model.BeginDate ?? string.Empty).Replace("'", "''");
                rangeParts[IntConstants.GetInt(269660)] = StringResources.GetString(7798701);
                rangeParts[IntConstants.GetInt(269664)] = (model.EndDate ?? string.Empty).Replace("'", "''");
                rangeParts[IntConstants.GetInt(269668)] = StringResources.GetString(50560);
                fmenu12 = string.Format(string.Concat(rangeParts), new object[IntConstants.GetInt(269672)]);
                // Same layout as fmenu12 but with different resource text around the dates. The
                // result is a second range condition, used in slots of the batch other than those
                // of fmenu12.
                string[] otherRangeParts = new string[IntConstants.GetInt(269676)];
                otherRangeParts[IntConstants.GetInt(269680)] = StringResources.GetString(10485681);
                otherRangeParts[IntConstants.GetInt(269684)] = (model.BeginDate ?? string.Empty).Replace("'", "''");
                otherRangeParts[IntConstants.GetInt(269688)] = StringResources.GetString(10485764);
                otherRangeParts[IntConstants.GetInt(269692)] = (model.EndDate ?? string.Empty).Replace("'", "''");
                otherRangeParts[IntConstants.GetInt(269696)] = StringResources.GetString(50560);
                fmenu14 = string.Format(string.Concat(otherRangeParts), new object[IntConstants.GetInt(269700)]);
            }
            // The second context runs the whole batch. It is opened only after db1 has been
            // disposed, so the two contexts never overlap.
            DbContext db = SqlSugarHelper.GetInstance().GetDbContext(model.Uid);
            try
            {
                // Resource texts alternate with fragments in slots chosen by IntConstants, so
                // those constants decide the SQL order. fmenu8 and fmenu12 fill nine slots each,
                // fmenu10 four, fmenu4 three, fmenu14 two, and fmenu9, fmenu18, fmenu19, fmenu1,
                // fmenu2, fmenu5, Weekend and Weekbegin one each. An empty fragment adds no text,
                // which joins its neighbouring resource texts directly.
                string[] sqlParts = new string[IntConstants.GetInt(269704)];
                sqlParts[IntConstants.GetInt(269708)] = StringResources.GetString(10485851);
                sqlParts[IntConstants.GetInt(269712)] = Weekend;
                sqlParts[IntConstants.GetInt(269716)] = StringResources.GetString(10490355);
                sqlParts[IntConstants.GetInt(269720)] = fmenu8;
                sqlParts[IntConstants.GetInt(269724)] = StringResources.GetString(10491409);
                sqlParts[IntConstants.GetInt(269728)] = fmenu18;
                sqlParts[IntConstants.GetInt(269732)] = StringResources.GetString(5537650);
                sqlParts[IntConstants.GetInt(269736)] = fmenu19;
                sqlParts[IntConstants.GetInt(269740)] = StringResources.GetString(5537650);
                sqlParts[IntConstants.GetInt(269744)] = fmenu1;
                sqlParts[IntConstants.GetInt(269748)] = StringResources.GetString(5537650);
                sqlParts[IntConstants.GetInt(269752)] = fmenu2;
                sqlParts[IntConstants.GetInt(269756)] = StringResources.GetString(5537650);
                sqlParts[IntConstants.GetInt(269760)] = fmenu5;
                sqlParts[IntConstants.GetInt(269764)] = StringResources.GetString(10492709);
                sqlParts[IntConstants.GetInt(269768)] = Weekbegin;
                sqlParts[IntConstants.GetInt(269772)] = StringResources.GetString(10493289);
                sqlParts[IntConstants.GetInt(269776)] = fmenu10;
                sqlParts[IntConstants.GetInt(269780)] = StringResources.GetString(10494173);
                sqlParts[IntConstants.GetInt(269784)] = fmenu10;
                sqlParts[IntConstants.GetInt(269788)] = StringResources.GetString(10495253);
                sqlParts[IntConstants.GetInt(269792)] = fmenu10;
                sqlParts[IntConstants.GetInt(269796)] = StringResources.GetString(10496819);
                sqlParts[IntConstants.GetInt(269800)] = fmenu8;
                sqlParts[IntConstants.GetInt(269804)] = StringResources.GetString(10497831);
                sqlParts[IntConstants.GetInt(269808)] = fmenu8;
                sqlParts[IntConstants.GetInt(269812)] = StringResources.GetString(10498727);
                sqlParts[IntConstants.GetInt(269816)] = fmenu12;
                sqlParts[IntConstants.GetInt(269820)] = StringResources.GetString(10499377);
                sqlParts[IntConstants.GetInt(269824)] = fmenu8;
                sqlParts[IntConstants.GetInt(269828)] = StringResources.GetString(10500887);
                sqlParts[IntConstants.GetInt(269832)] = fmenu12;
                sqlParts[IntConstants.GetInt(269836)] = StringResources.GetString(10501317);
                sqlParts[IntConstants.GetInt(269840)] = fmenu8;
                sqlParts[IntConstants.GetInt(269844)] = StringResources.GetString(10502743);
                sqlParts[IntConstants.GetInt(269848)] = fmenu12;
                sqlParts[IntConstants.GetInt(269852)] = StringResources.GetString(10502975);
                sqlParts[IntConstants.GetInt(269856)] = fmenu8;
                sqlParts[IntConstants.GetInt(269860)] = StringResources.GetString(10504249);
                sqlParts[IntConstants.GetInt(269864)] = fmenu12;
                sqlParts[IntConstants.GetInt(269868)] = StringResources.GetString(10504489);
                sqlParts[IntConstants.GetInt(269872)] = fmenu8;
                sqlParts[IntConstants.GetInt(269876)] = StringResources.GetString(10506193);
                sqlParts[IntConstants.GetInt(269880)] = fmenu12;
                sqlParts[IntConstants.GetInt(269884)] = StringResources.GetString(10506603);
                sqlParts[IntConstants.GetInt(269888)] = fmenu8;
                sqlParts[IntConstants.GetInt(269892)] = StringResources.GetString(10508041);
                sqlParts[IntConstants.GetInt(269896)] = fmenu12;
                sqlParts[IntConstants.GetInt(269900)] = StringResources.GetString(10508283);
                sqlParts[IntConstants.GetInt(269904)] = fmenu8;
                sqlParts[IntConstants.GetInt(269908)] = StringResources.GetString(10509999);
                sqlParts[IntConstants.GetInt(269912)] = fmenu12;
                sqlParts[IntConstants.GetInt(269916)] = StringResources.GetString(10510411);
                sqlParts[IntConstants.GetInt(269920)] = fmenu4;
                sqlParts[IntConstants.GetInt(269924)] = StringResources.GetString(10512221);
                sqlParts[IntConstants.GetInt(269928)] = fmenu10;
                sqlParts[IntConstants.GetInt(269932)] = StringResources.GetString(10513403);
                sqlParts[IntConstants.GetInt(269936)] = fmenu12;
                sqlParts[IntConstants.GetInt(269940)] = StringResources.GetString(10513741);
                sqlParts[IntConstants.GetInt(269944)] = fmenu9;
                sqlParts[IntConstants.GetInt(269948)] = StringResources.GetString(10514611);
                sqlParts[IntConstants.GetInt(269952)] = fmenu12;
                sqlParts[IntConstants.GetInt(269956)] = StringResources.GetString(10515001);
                sqlParts[IntConstants.GetInt(269960)] = fmenu4;
                sqlParts[IntConstants.GetInt(269964)] = StringResources.GetString(10516617);
                sqlParts[IntConstants.GetInt(269968)] = fmenu14;
                sqlParts[IntConstants.GetInt(269972)] = StringResources.GetString(10517627);
                sqlParts[IntConstants.GetInt(269976)] = fmenu4;
                sqlParts[IntConstants.GetInt(269980)] = StringResources.GetString(10518559);
                sqlParts[IntConstants.GetInt(269984)] = fmenu14;
                sqlParts[IntConstants.GetInt(269988)] = StringResources.GetString(10519569);
                // The full batch passes through string.Format with null arguments, so format items
                // render empty and doubled braces in the resource texts become single braces.
                cmd = string.Format(string.Concat(sqlParts), new object[IntConstants.GetInt(269992)]);
                // AsyncQueryMultiple returns one DataTable per result set. The code below reads
                // the tables at positions given by IntConstants, so the order of result sets
                // produced by the batch has to match those positions.
                DataTable[] Settings = AsyncQueryMultiple(db, cmd, null, null, null, CommandType.Text);
                // The blocks below run only when the array holds more tables than this constant.
                // After that, each block checks only the row count of the table it reads.
                if (Settings.Count() > IntConstants.GetInt(270000))
                {
                    // Only the first row is read. Each key given to BusinessReport is the same
                    // resource string as the column it reads, so renaming a column in the SQL
                    // means changing the key as well. A DBNull value becomes an empty string
                    // through ToString, and a column name missing from the table makes the DataRow
                    // indexer throw ArgumentException.
                    if (Settings[IntConstants.GetInt(270004)].Rows.Count > IntConstants.GetInt(270008))
                    {
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751559), Settings[IntConstants.GetInt(270012)].Rows[IntConstants.GetInt(270016)][StringResources.GetString(5751559)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751578), Settings[IntConstants.GetInt(270020)].Rows[IntConstants.GetInt(270024)][StringResources.GetString(5751578)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751595), Settings[IntConstants.GetInt(270028)].Rows[IntConstants.GetInt(270032)][StringResources.GetString(5751595)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751618), Settings[IntConstants.GetInt(270036)].Rows[IntConstants.GetInt(270040)][StringResources.GetString(5751618)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751639), Settings[IntConstants.GetInt(270044)].Rows[IntConstants.GetInt(270048)][StringResources.GetString(5751639)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751658), Settings[IntConstants.GetInt(270052)].Rows[IntConstants.GetInt(270056)][StringResources.GetString(5751658)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751679), Settings[IntConstants.GetInt(270060)].Rows[IntConstants.GetInt(270064)][StringResources.GetString(5751679)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(5751710), Settings[IntConstants.GetInt(270068)].Rows[IntConstants.GetInt(270072)][StringResources.GetString(5751710)].ToString());
                        BusinessReport.CreateOrUpdate(StringResources.GetString(906487), Settings[IntConstants.GetInt(270076)].Rows[IntConstants.GetInt(270080)][StringResources.GetString(906487)].ToString());
                    }
                    if (Settings[IntConstants.GetInt(270084)].Rows.Count > IntConstants.GetInt(270088))
                    {
                        // Each row is tested on the same type column against two resource values,
                        // and a row matching neither is skipped. If several rows match the same
                        // value, each is passed to CreateOrUpdate in row order, so what ends up
                        // stored depends on that method.
                        foreach (DataRow item in Settings[IntConstants.GetInt(270092)].Rows)
                        {
                            // This branch sends two value columns to BuyReport under keys that
                            // differ from the column names; the next branch reads the same two
                            // columns for SaleReport under other keys.
                            if (item[StringResources.GetString(7842312)].ToString() == StringResources.GetString(46077))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5751742), item[StringResources.GetString(5751769)].ToString());
                                BuyReport.CreateOrUpdate(StringResources.GetString(5751790), item[StringResources.GetString(5751837)].ToString());
                            }
                            if (item[StringResources.GetString(7842312)].ToString() == StringResources.GetString(46097))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5751878), item[StringResources.GetString(5751769)].ToString());
                                SaleReport.CreateOrUpdate(StringResources.GetString(5751907), item[StringResources.GetString(5751837)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270096)].Rows.Count > IntConstants.GetInt(270100))
                    {
                        // Here each key and the column it reads are the same resource string,
                        // unlike the previous block, where the keys differ from the columns.
                        foreach (DataRow item in Settings[IntConstants.GetInt(270104)].Rows)
                        {
                            if (item[StringResources.GetString(7842312)].ToString() == StringResources.GetString(46077))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5751956), item[StringResources.GetString(5751956)].ToString());
                            }
                            if (item[StringResources.GetString(7842312)].ToString() == StringResources.GetString(46097))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5751983), item[StringResources.GetString(5751983)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270108)].Rows.Count > IntConstants.GetInt(270112))
                    {
                        foreach (DataRow item in Settings[IntConstants.GetInt(270116)].Rows)
                        {
                            // Three separate if statements, not else-if, so every condition is
                            // tested for every row. Each sends the same value column to BuyReport
                            // under a different key.
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46119))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752012), item[StringResources.GetString(7842342)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46131))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752054), item[StringResources.GetString(7842342)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46940))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752112), item[StringResources.GetString(7842342)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270120)].Rows.Count > IntConstants.GetInt(270124))
                    {
                        // Matches the same three type values as the previous block, but each
                        // branch reads a column named like its own key instead of one shared value
                        // column.
                        foreach (DataRow item in Settings[IntConstants.GetInt(270128)].Rows)
                        {
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46119))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752149), item[StringResources.GetString(5752149)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46131))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752166), item[StringResources.GetString(5752166)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46940))
                            {
                                BuyReport.CreateOrUpdate(StringResources.GetString(5752191), item[StringResources.GetString(5752191)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270132)].Rows.Count > IntConstants.GetInt(270136))
                    {
                        foreach (DataRow item in Settings[IntConstants.GetInt(270140)].Rows)
                        {
                            // The first key here is the same resource string used for the first
                            // BusinessReport entry, but it goes into SaleReport, which is a
                            // separate dictionary.
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46027))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5751559), item[StringResources.GetString(6057820)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46149))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5752255), item[StringResources.GetString(6057820)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46171))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5752309), item[StringResources.GetString(6057820)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270144)].Rows.Count > IntConstants.GetInt(270148))
                    {
                        foreach (DataRow item in Settings[IntConstants.GetInt(270152)].Rows)
                        {
                            // Same three type values as the block above, but each key again names
                            // the column it reads, so this table needs all three of those columns
                            // present.
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46027))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5752379), item[StringResources.GetString(5752379)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46149))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5752398), item[StringResources.GetString(5752398)].ToString());
                            }
                            if (item[StringResources.GetString(7842327)].ToString() == StringResources.GetString(46171))
                            {
                                SaleReport.CreateOrUpdate(StringResources.GetString(5752425), item[StringResources.GetString(5752425)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270156)].Rows.Count > IntConstants.GetInt(270160))
                    {
                        foreach (DataRow item in Settings[IntConstants.GetInt(270164)].Rows)
                        {
                            // Six comparisons on another type column against six resource values.
                            // Each sends the same amount column to PayCollectionReport under its
                            // own key, and rows matching none of them add nothing.
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(46367))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752518), item[StringResources.GetString(6784998)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(46399))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752594), item[StringResources.GetString(6784998)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(5752619))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752626), item[StringResources.GetString(6784998)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(5752676))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752683), item[StringResources.GetString(6784998)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(5752745))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752752), item[StringResources.GetString(6784998)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(5752802))
                            {
                                PayCollectionReport.CreateOrUpdate(StringResources.GetString(5752809), item[StringResources.GetString(6784998)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270168)].Rows.Count > IntConstants.GetInt(270172))
                    {
                        foreach (DataRow item in Settings[IntConstants.GetInt(270176)].Rows)
                        {
                            // Only two type values are matched here, so rows with any other value
                            // in that column add nothing to CommissionReport.
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(2051023))
                            {
                                CommissionReport.CreateOrUpdate(StringResources.GetString(5752871), item[StringResources.GetString(7842370)].ToString());
                            }
                            if (item[StringResources.GetString(7842355)].ToString() == StringResources.GetString(2051033))
                            {
                                CommissionReport.CreateOrUpdate(StringResources.GetString(5752935), item[StringResources.GetString(7842370)].ToString());
                            }
                        }
                    }
                    if (Settings[IntConstants.GetInt(270180)].Rows.Count > IntConstants.GetInt(270184))
                    {
                        // DataTable.Compute evaluates an aggregate expression over the rows that
                        // match a filter. All three calls use the same filter resource with
                        // different expressions. If no row matches, Compute returns DBNull, and
                        // ToString turns that into an empty string.
                        CashBankReport.CreateOrUpdate(StringResources.GetString(5753009), Settings[IntConstants.GetInt(270188)].Compute(StringResources.GetString(1718198), StringResources.GetString(199313)).ToString());
                        CashBankReport.CreateOrUpdate(StringResources.GetString(5753046), Settings[IntConstants.GetInt(270192)].Compute(StringResources.GetString(5753069), StringResources.GetString(199313)).ToString());
                        CashBankReport.CreateOrUpdate(StringResources.GetString(5753096), Settings[IntConstants.GetInt(270196)].Compute(StringResources.GetString(5753113), StringResources.GetString(199313)).ToString());
                    }
                    // This stores the whole DataTable object rather than a string. It sits outside
                    // the row-count check, so it is added even when that table has no rows.
                    CashBankReport.CreateOrUpdate(StringResources.GetString(5753134), Settings[IntConstants.GetInt(270200)]);
                }
            }
            finally
            {
                // Disposal runs even if the batch or any row read throws, for example on a missing
                // column. Entries passed to the dictionaries before such a failure are not undone
                // by this method.
                if (db != null) db.Dispose();
            }
            // Returns the table created at the start, with no rows or columns added.
            return dt;
        }
    }
}
