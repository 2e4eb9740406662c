/*
 * Builds a business day report for one company. It joins resource SQL fragments, optional
 * department money fragments and optional date-range filters into one multi-statement SQL text,
 * runs it in a single round trip, and spreads the returned result sets across six caller-supplied
 * dictionaries. Each result set is read by a fixed index, so the order of statements in the SQL
 * array must stay in step with the index lookups below. Most result sets are scanned row by row,
 * and a row's type column decides which dictionary entry it fills. The dictionaries are filled
 * with Add, so they must be non-null and must not already hold any of the keys written here.
 */
using Model;
using static Model.JsonClass;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        #region 接口通用


        #region 通用经办接口


        #region 获取业务日报

        /// <summary>
        /// 获取业务日报
        /// </summary>
        /// <returns></returns>
        public override DataTable GetBusinessDayReport(GetBusinessDayReportModel model,
            ref Dictionary<string, object> BusinessReport, ref Dictionary<string, object> BuyReport, ref Dictionary<string, object> SaleReport,
            ref Dictionary<string, object> PayCollectionReport, ref Dictionary<string, object> CommissionReport, ref Dictionary<string, object> CashBankReport)
        {

            DataTable db_all = new DataTable();

            // Filled by the one query below; each element is one result set, in the order the
            // statements appear in the concatenated SQL.
            DataTable[] dbs;

            #region 经办日报
            // These fragments start empty and stay empty when their condition is not met, so
            // string.Concat splices nothing into the SQL at their positions rather than failing on
            // null.
            string itemTotal = string.Empty;
            string item1 = string.Empty;
            string item2 = string.Empty;
            string item3 = string.Empty;
            string item4 = string.Empty;
            string item5 = string.Empty;
            string item6 = string.Empty;
            string itemOther = string.Empty;
            string dateFilter1 = string.Empty;
            string dateFilter2 = string.Empty;
            string itemSub = string.Empty;
            // The BannerMoney fragments are only built when the department id differs from this
            // resource value; for that value every item string and itemOther stay empty.
            if (model.Cbm_DepartMent_id != StringResources.GetString(337809))
            {
                // Each BannerMoney call gets the company, two resource strings and the department
                // id, and the text it returns is later concatenated straight into the SQL.
                item1 = BannerMoney(model.Company_ID, StringResources.GetString(1898640), StringResources.GetString(5505181), model.Cbm_DepartMent_id);
                item2 = BannerMoney(model.Company_ID, StringResources.GetString(350686), StringResources.GetString(1898529), model.Cbm_DepartMent_id);
                item3 = BannerMoney(model.Company_ID, StringResources.GetString(1898610), StringResources.GetString(5675991), model.Cbm_DepartMent_id);
                item4 = BannerMoney(model.Company_ID, StringResources.GetString(1898580), StringResources.GetString(1898589), model.Cbm_DepartMent_id);
                item5 = BannerMoney(model.Company_ID, StringResources.GetString(1898550), StringResources.GetString(1898559), model.Cbm_DepartMent_id);
                string[] dArray = { item1, item2, item3, item4, item5, item6 };
                // itemTotal joins the fragments in array order; itemSub below joins only items 2
                // to 4, so statements fed itemSub see a narrower set of fragments than those fed
                // itemTotal.
                itemTotal = string.Concat(dArray);
                itemSub = string.Concat(item2, item3, item4);
                // itemOther comes from its own resource pair and is placed only at the two
                // statements that take itemOther in the SQL array.
                itemOther = BannerMoney(model.Company_ID, StringResources.GetString(5671152), StringResources.GetString(5685951), model.Cbm_DepartMent_id);
            }
            // Both dates must be non-empty for either filter to be built; if only one is given,
            // both filters stay empty and the statements run without them.
            if (!string.IsNullOrEmpty(model.StartDate) && !string.IsNullOrEmpty(model.EndDate))
            {
                // Doubling each single quote keeps a quote inside the date text from closing the
                // SQL string literal it is placed in.
                string startDate = model.StartDate.Replace("'", "''");
                string endDate = model.EndDate.Replace("'", "''");
                string[] dArray1 = { StringResources.GetString(5685972), startDate, StringResources.GetString(5686063), endDate, StringResources.GetString(50560) };
                // string.Format here gets an array of nulls whose length comes from IntConstants:
                // each in-range placeholder becomes an empty string, doubled braces collapse to
                // single ones, and a placeholder index past the array length throws
                // FormatException.
                dateFilter1 = string.Format(string.Concat(dArray1), new object[IntConstants.GetInt(239944)]);
                // dateFilter2 has the same shape as dateFilter1 but different surrounding
                // fragments, and it goes only to the statements that take dateFilter2 below.
                string[] dArray2 = { StringResources.GetString(5686158), startDate, StringResources.GetString(5686249), endDate, StringResources.GetString(50560) };
                dateFilter2 = string.Format(string.Concat(dArray2), new object[IntConstants.GetInt(239972)]);
            }
            #endregion
            // Resource fragments alternate with the computed filters, so every item or date filter
            // lands between two fixed SQL pieces; one fragment appears twice because two
            // statements share the same lead-in before itemSub.
            string[] sqlArray =
            {
                StringResources.GetString(5686379), itemTotal,
                StringResources.GetString(5690813), dateFilter1,
                StringResources.GetString(9327982), itemSub,
                StringResources.GetString(9329654), dateFilter1,
                StringResources.GetString(5693297), itemSub,
                StringResources.GetString(5695015), dateFilter1,
                StringResources.GetString(5695537), itemSub,
                StringResources.GetString(9330058), dateFilter1,
                StringResources.GetString(5697653), itemTotal,
                StringResources.GetString(5699275), dateFilter1,
                StringResources.GetString(5699489), itemTotal,
                StringResources.GetString(5701023), dateFilter1,
                StringResources.GetString(5701237), itemTotal,
                StringResources.GetString(9330446), dateFilter1,
                StringResources.GetString(9330692), dateFilter1,
                StringResources.GetString(5704899), dateFilter2,
                StringResources.GetString(5706143), itemTotal,
                StringResources.GetString(9331126), dateFilter1,
                StringResources.GetString(5707189), itemTotal,
                StringResources.GetString(5709441), dateFilter1,
                StringResources.GetString(5709657), itemTotal,
                StringResources.GetString(5710761), dateFilter1,
                StringResources.GetString(5710977), itemTotal,
                StringResources.GetString(5712327), dateFilter1,
                StringResources.GetString(5712547), dateFilter1,
                StringResources.GetString(9331540), dateFilter2,
                StringResources.GetString(9332972), itemTotal,
                StringResources.GetString(5716379), dateFilter1,
                StringResources.GetString(5716715), itemTotal,
                StringResources.GetString(5719023), dateFilter1,
                StringResources.GetString(5719233), itemTotal,
                StringResources.GetString(5720407), dateFilter1,
                StringResources.GetString(9334810), itemTotal,
                StringResources.GetString(5721879), dateFilter1,
                StringResources.GetString(5722093), dateFilter1,
                StringResources.GetString(5722673), dateFilter2,
                StringResources.GetString(5724035), itemTotal,
                StringResources.GetString(9336068), dateFilter1,
                StringResources.GetString(5726089), dateFilter1,
                StringResources.GetString(5729507), dateFilter1,
                StringResources.GetString(5731009), dateFilter1,
                StringResources.GetString(5732515), dateFilter1,
                StringResources.GetString(5734023), dateFilter1,
                StringResources.GetString(5735533), dateFilter1,
                StringResources.GetString(5737033), itemSub,
                StringResources.GetString(5737479), dateFilter1,
                StringResources.GetString(5737737), dateFilter1,
                StringResources.GetString(5739689), dateFilter1,
                StringResources.GetString(5737033), itemSub,
                StringResources.GetString(5740805), dateFilter1,
                StringResources.GetString(9336344), itemOther,
                StringResources.GetString(5743675), dateFilter1,
                StringResources.GetString(9338980), itemOther,
                StringResources.GetString(5745417), dateFilter1,
                StringResources.GetString(9340520), itemTotal,
                StringResources.GetString(5747457), dateFilter1,
                StringResources.GetString(5747671), itemTotal,
                StringResources.GetString(5748645), dateFilter1,
                StringResources.GetString(5748859), dateFilter2,
                StringResources.GetString(5749915), itemTotal,
                StringResources.GetString(5751147), dateFilter1,
                StringResources.GetString(9342402)
            };
            // The whole array is concatenated and passed through string.Format with an array of
            // null arguments, as with the date filters, so brace placeholders in the fragments are
            // emptied and escaped braces unescaped before the text reaches the database.
            string strSqlCmd = string.Format(string.Concat(sqlArray), new object[IntConstants.GetInt(240472)]);
            // The context is opened for the company and disposed right after the query; the
            // returned DataTables are in-memory objects, so they can be read after the connection
            // is gone.
            using (DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.Company_ID))
            {
                // All statements run in one call and come back as an array of tables, one per
                // result set.
                dbs = context.ExecuteQuerySqlMulti(strSqlCmd, null, null, null, CommandType.Text);
            }
            // Only an empty array is guarded here; the indexed lookups below assume the query
            // returned at least as many result sets as the highest index used.
            if (dbs.Count() > 0)
            {
                // The reads below index rows and columns directly, so this row count check is what
                // keeps an empty result set from throwing.
                if (dbs[IntConstants.GetInt(240484)].Rows.Count > 0)
                {
                    // Each BusinessReport entry uses the same resource string as key and column
                    // name, reading that column from one fixed row of one result set; ToString
                    // turns a DBNull value into an empty string.
                    BusinessReport.Add(StringResources.GetString(5751559), dbs[IntConstants.GetInt(240492)].Rows[IntConstants.GetInt(240496)][StringResources.GetString(5751559)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751578), dbs[IntConstants.GetInt(240500)].Rows[IntConstants.GetInt(240504)][StringResources.GetString(5751578)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751595), dbs[IntConstants.GetInt(240508)].Rows[IntConstants.GetInt(240512)][StringResources.GetString(5751595)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751618), dbs[IntConstants.GetInt(240516)].Rows[IntConstants.GetInt(240520)][StringResources.GetString(5751618)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751639), dbs[IntConstants.GetInt(240524)].Rows[IntConstants.GetInt(240528)][StringResources.GetString(5751639)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751658), dbs[IntConstants.GetInt(240532)].Rows[IntConstants.GetInt(240536)][StringResources.GetString(5751658)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751679), dbs[IntConstants.GetInt(240540)].Rows[IntConstants.GetInt(240544)][StringResources.GetString(5751679)].ToString());
                    BusinessReport.Add(StringResources.GetString(5751710), dbs[IntConstants.GetInt(240548)].Rows[IntConstants.GetInt(240552)][StringResources.GetString(5751710)].ToString());
                    BusinessReport.Add(StringResources.GetString(906487), dbs[IntConstants.GetInt(240556)].Rows[IntConstants.GetInt(240560)][StringResources.GetString(906487)].ToString());
                }
                // From here on, most result sets are scanned in full. Each row's type column, read
                // with the same resource key throughout, is compared to resource values to choose
                // the dictionary and key.
                if (dbs[IntConstants.GetInt(240564)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240572)].Rows)
                    {
                        // A row whose type matches this value feeds BuyReport, and a row matching
                        // the next check's value feeds SaleReport; a row matching neither is
                        // ignored.
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46954))
                        {
                            // Add throws ArgumentException on a key that already exists, so two
                            // rows with the same type value in this result set would make the
                            // second Add throw.
                            BuyReport.Add(StringResources.GetString(5751742), row[StringResources.GetString(5751769)].ToString());
                            BuyReport.Add(StringResources.GetString(5751790), row[StringResources.GetString(5751837)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46961))
                        {
                            SaleReport.Add(StringResources.GetString(5751878), row[StringResources.GetString(5751769)].ToString());
                            SaleReport.Add(StringResources.GetString(5751907), row[StringResources.GetString(5751837)].ToString());
                        }
                    }
                }
                // This result set uses the same two type values as the previous one, but copies a
                // column whose name equals the key, adding one more entry to BuyReport or
                // SaleReport.
                if (dbs[IntConstants.GetInt(240576)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240584)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46954))
                        {
                            BuyReport.Add(StringResources.GetString(5751956), row[StringResources.GetString(5751956)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46961))
                        {
                            SaleReport.Add(StringResources.GetString(5751983), row[StringResources.GetString(5751983)].ToString());
                        }
                    }
                }
                // The three type values checked here all write to BuyReport, each under a
                // different key, so up to three entries come from this result set.
                if (dbs[IntConstants.GetInt(240588)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240596)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46119))
                        {
                            // In this loop, two of the three branches read a column named
                            // differently from their key; the loop that follows reads columns
                            // named after their keys.
                            BuyReport.Add(StringResources.GetString(5752012), row[StringResources.GetString(5752029)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46131))
                        {
                            BuyReport.Add(StringResources.GetString(5752054), row[StringResources.GetString(5752079)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46521))
                        {
                            BuyReport.Add(StringResources.GetString(5752112), row[StringResources.GetString(5752112)].ToString());
                        }
                    }
                }
                // Same type values as the previous loop, again all into BuyReport, but each entry
                // reads the column whose name matches its key.
                if (dbs[IntConstants.GetInt(240600)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240608)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46119))
                        {
                            BuyReport.Add(StringResources.GetString(5752149), row[StringResources.GetString(5752149)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46131))
                        {
                            BuyReport.Add(StringResources.GetString(5752166), row[StringResources.GetString(5752166)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46521))
                        {
                            BuyReport.Add(StringResources.GetString(5752191), row[StringResources.GetString(5752191)].ToString());
                        }
                    }
                }
                // This loop and the next mirror the two BuyReport loops above for SaleReport, with
                // their own set of three type values.
                if (dbs[IntConstants.GetInt(240612)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240620)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46027))
                        {
                            // SaleReport is a separate dictionary from BusinessReport, so reusing
                            // a BusinessReport key here does not collide with that entry.
                            SaleReport.Add(StringResources.GetString(5751559), row[StringResources.GetString(5752228)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46149))
                        {
                            SaleReport.Add(StringResources.GetString(5752255), row[StringResources.GetString(5752282)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46473))
                        {
                            SaleReport.Add(StringResources.GetString(5752309), row[StringResources.GetString(5752348)].ToString());
                        }
                    }
                }
                if (dbs[IntConstants.GetInt(240624)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240632)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46027))
                        {
                            SaleReport.Add(StringResources.GetString(5752379), row[StringResources.GetString(5752379)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46149))
                        {
                            SaleReport.Add(StringResources.GetString(5752398), row[StringResources.GetString(5752398)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46473))
                        {
                            SaleReport.Add(StringResources.GetString(5752425), row[StringResources.GetString(5752425)].ToString());
                        }
                    }
                }
                // These two result sets are read like the first one: a single value from a fixed
                // row, added only when the set has rows, so an empty set leaves that key absent.
                if (dbs[IntConstants.GetInt(240636)].Rows.Count > 0)
                {
                    SaleReport.Add(StringResources.GetString(5752464), dbs[IntConstants.GetInt(240644)].Rows[IntConstants.GetInt(240648)][StringResources.GetString(5752464)].ToString());
                }
                if (dbs[IntConstants.GetInt(240652)].Rows.Count > 0)
                {
                    SaleReport.Add(StringResources.GetString(5752487), dbs[IntConstants.GetInt(240660)].Rows[IntConstants.GetInt(240664)][StringResources.GetString(5752487)].ToString());
                }
                // Each of the six type values checked here adds one PayCollectionReport entry; all
                // but one read a column named differently from the key.
                if (dbs[IntConstants.GetInt(240668)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240676)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46367))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752518), row[StringResources.GetString(5752557)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46399))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752594), row[StringResources.GetString(5752594)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752619))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752626), row[StringResources.GetString(5752647)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752676))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752683), row[StringResources.GetString(5752710)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752745))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752752), row[StringResources.GetString(5752773)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752802))
                        {
                            PayCollectionReport.Add(StringResources.GetString(5752809), row[StringResources.GetString(5752836)].ToString());
                        }
                    }
                }
                // Two type values each add one CommissionReport entry; rows with any other type
                // value are skipped.
                if (dbs[IntConstants.GetInt(240680)].Rows.Count > 0)
                {
                    foreach (DataRow row in dbs[IntConstants.GetInt(240688)].Rows)
                    {
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46744))
                        {
                            CommissionReport.Add(StringResources.GetString(5752871), row[StringResources.GetString(5752916)].ToString());
                        }
                        if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46879))
                        {
                            CommissionReport.Add(StringResources.GetString(5752935), row[StringResources.GetString(5752988)].ToString());
                        }
                    }
                }
                // DataTable.Compute evaluates an aggregate expression over the rows that pass the
                // filter. The same filter is used for all three totals, and if no row passes, the
                // result is DBNull, which ToString turns into an empty string.
                if (dbs[IntConstants.GetInt(240692)].Rows.Count > 0)
                {
                    CashBankReport.Add(StringResources.GetString(5753009), dbs[IntConstants.GetInt(240700)].Compute(StringResources.GetString(1718198), StringResources.GetString(199313)).ToString());
                    CashBankReport.Add(StringResources.GetString(5753046), dbs[IntConstants.GetInt(240704)].Compute(StringResources.GetString(5753069), StringResources.GetString(199313)).ToString());
                    CashBankReport.Add(StringResources.GetString(5753096), dbs[IntConstants.GetInt(240708)].Compute(StringResources.GetString(5753113), StringResources.GetString(199313)).ToString());
                }
                // Unlike the other entries, this one stores the whole result set table as the
                // value. It is added even when that table has no rows, because it sits outside the
                // row-count check.
                CashBankReport.Add(StringResources.GetString(5753134), dbs[IntConstants.GetInt(240712)]);
            }
            return db_all;
        }
        #endregion
        #endregion
        #endregion
    }
}
