/*
 * Builds one large multi-statement SQL query for a business-day summary, runs it against the
 * database named in the model, and spreads the resulting tables into six caller-supplied
 * dictionaries. Per-user data-permission fragments, an optional date range and an optional type
 * filter are spliced as plain text into a fixed sequence of SQL fragments before the query runs.
 * The tables come back as one array, and each later block reads a fixed position in it. Each
 * position is mapped by row-type values and column names into report entries. EscapeSqlValue is
 * the shared helper that prepares the user-supplied text values before they are spliced in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
  internal partial class ERPA8Top_98_3 : BasePhoneInterface
  {

    /// <summary>
    /// Doubles every single quote in the value so it can sit inside a single-quoted SQL string
    /// literal, for example it's becomes it''s; a null input comes back as null rather than
    /// throwing, and no other characters are altered.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }
  }
  public abstract partial class BasePhoneInterface
  {
    /// <summary>
    /// Fills BusinessReport, BuyReport, SaleReport, PayCollectionReport, CommissionReport and
    /// CashBankReport by calling Add on them, so all six must be non-null and must not already hold
    /// the keys used below, or Add throws. The report data reaches the caller only through these
    /// dictionaries.
    /// </summary>
    public virtual System.Data.DataTable GetBusinessDayReport(GetBusinessDayReportModel model, ref Dictionary<string, object> BusinessReport, ref Dictionary<string, object> BuyReport, ref Dictionary<string, object> SaleReport, ref Dictionary<string, object> PayCollectionReport, ref Dictionary<string, object> CommissionReport, ref Dictionary<string, object> CashBankReport)
    {
      // The table returned at the end is this one; nothing in this method adds rows or columns to
      // it.
      System.Data.DataTable dataTable = new DataTable();
      // Placeholder array only; it is replaced wholesale by the result of ResultTables.Query
      // before any element is read.
      DataTable[] dts = new DataTable[IntConstants.GetInt(167548)];
      // All filter fragments start empty, so any filter whose branch below is skipped simply
      // contributes nothing when the SQL text is concatenated.
      string allConditions = string.Empty;
      string condition1 = string.Empty;
      string condition2 = string.Empty;
      string condition3 = string.Empty;
      string condition4 = string.Empty;
      string condition5 = string.Empty;
      string condition6 = string.Empty;
      string extraCondition = string.Empty;
      string dateFilter = string.Empty;
      string dateFilter2 = string.Empty;
      string subConditions = string.Empty;
      // Permission fragments are built only when the login differs from the resource string
      // compared here; for that login every condition, including extraCondition, stays empty and
      // the SQL runs without permission restrictions.
      if (model.LoginID != StringResources.GetString(337809))
      {
        // Each call passes a different pair of resource strings plus the login, so each fragment
        // restricts a different table or column. The fragments are plain SQL text appended
        // directly into the query.
        condition1 = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898640), StringResources.GetString(5505181), model.LoginID);
        condition2 = DataPermission.Condition(this, model.DbName, StringResources.GetString(350686), StringResources.GetString(1898529), model.LoginID);
        condition3 = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898610), StringResources.GetString(5675991), model.LoginID);
        condition4 = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898580), StringResources.GetString(1898589), model.LoginID);
        condition5 = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898550), StringResources.GetString(1898559), model.LoginID);
        condition6 = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898499), StringResources.GetString(1898508), model.LoginID);
        // Gathers the six fragments into one array so they can be joined in a single Concat; the
        // join order follows the slots chosen by the index lookups.
        string[] conditions = new string[IntConstants.GetInt(167552)];
        conditions[IntConstants.GetInt(167556)] = condition1;
        conditions[IntConstants.GetInt(167560)] = condition2;
        conditions[IntConstants.GetInt(167564)] = condition3;
        conditions[IntConstants.GetInt(167568)] = condition4;
        conditions[IntConstants.GetInt(167572)] = condition5;
        conditions[IntConstants.GetInt(167576)] = condition6;
        // string.Concat treats null array elements as empty, so a fragment that DataPermission
        // returns as null does not break the join.
        allConditions = string.Concat(conditions);
        // A narrower combination using only the second, third and fourth fragments; it is spliced
        // into the query parts that take subConditions instead of allConditions.
        subConditions = string.Concat(condition2, condition3, condition4);
        // A separate permission fragment computed with its own resource pair; it is used only at
        // the two sqlParts slots that take extraCondition.
        extraCondition = DataPermission.Condition(this, model.DbName, StringResources.GetString(5671152), StringResources.GetString(5685951), model.LoginID);
      }
      // The date filters are built only when this expression is non-zero. With an empty BeginDate
      // the outcome is whatever the first constant lookup returns. Otherwise it is 1 exactly when
      // the empty-or-not flag of EndDate equals the second looked-up constant.
      if ((string.IsNullOrEmpty(model.BeginDate) ? IntConstants.GetInt(167584) : ((string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(167580) ? 1 : 0)) != 0)
      {
        // Five pieces are laid out in order: leading SQL text, escaped BeginDate, joining text,
        // escaped EndDate, closing text. Both dates pass through EscapeSqlValue before being
        // embedded.
        string[] dateParts = new string[IntConstants.GetInt(167588)];
        dateParts[IntConstants.GetInt(167592)] = StringResources.GetString(5685972);
        dateParts[IntConstants.GetInt(167596)] = EscapeSqlValue(model.BeginDate);
        dateParts[IntConstants.GetInt(167600)] = StringResources.GetString(5686063);
        dateParts[IntConstants.GetInt(167604)] = EscapeSqlValue(model.EndDate);
        dateParts[IntConstants.GetInt(167608)] = StringResources.GetString(50560);
        // The argument array is freshly allocated and every element is null, so any numbered
        // placeholder left in the concatenated text formats as an empty string.
        dateFilter = string.Format(string.Concat(dateParts), new object[IntConstants.GetInt(167612)]);
        // Builds a second date filter from the same two dates but with different surrounding text.
        // It is spliced only at the sqlParts slots that take dateFilter2, so different sub-queries
        // can filter on their own date column.
        string[] dateParts2 = new string[IntConstants.GetInt(167616)];
        dateParts2[IntConstants.GetInt(167620)] = StringResources.GetString(5686158);
        dateParts2[IntConstants.GetInt(167624)] = EscapeSqlValue(model.BeginDate);
        dateParts2[IntConstants.GetInt(167628)] = StringResources.GetString(5686249);
        dateParts2[IntConstants.GetInt(167632)] = EscapeSqlValue(model.EndDate);
        dateParts2[IntConstants.GetInt(167636)] = StringResources.GetString(50560);
        dateFilter2 = string.Format(string.Concat(dateParts2), new object[IntConstants.GetInt(167640)]);
      }
      // The type filter is applied when the empty-or-not flag of STypeID matches the looked-up
      // constant. It is appended after any date filter, so with no dates the type clause stands
      // alone.
      if ((string.IsNullOrEmpty(model.STypeID) ? 1 : 0) == IntConstants.GetInt(167644))
      {
        // The same escaped STypeID is appended to both date filters, each wrapped in its own text.
        // The two filters therefore stay parallel for the sub-queries that use dateFilter and
        // dateFilter2.
        dateFilter = string.Concat(dateFilter, string.Format(string.Concat(StringResources.GetString(2177441), EscapeSqlValue(model.STypeID), StringResources.GetString(50560)), new object[IntConstants.GetInt(167648)]));
        dateFilter2 = string.Concat(dateFilter2, string.Format(string.Concat(StringResources.GetString(5686344), EscapeSqlValue(model.STypeID), StringResources.GetString(50560)), new object[IntConstants.GetInt(167652)]));
      }
      // The final SQL is a long alternation of fixed text pieces and the filter fragments above.
      // Each text piece ends where a filter belongs, so moving or removing a slot shifts every
      // fragment after it and yields malformed SQL.
      string[] sqlParts = new string[IntConstants.GetInt(167656)];
      sqlParts[IntConstants.GetInt(167660)] = StringResources.GetString(5686379);
      // allConditions goes into the sub-queries that need every permission restriction; later
      // slots reuse the same text several times, once per sub-query.
      sqlParts[IntConstants.GetInt(167664)] = allConditions;
      sqlParts[IntConstants.GetInt(167668)] = StringResources.GetString(5690813);
      sqlParts[IntConstants.GetInt(167672)] = dateFilter;
      sqlParts[IntConstants.GetInt(167676)] = StringResources.GetString(5691083);
      // Sub-queries at these positions receive only the narrower subConditions, paired with
      // dateFilter in the slot that follows.
      sqlParts[IntConstants.GetInt(167680)] = subConditions;
      sqlParts[IntConstants.GetInt(167684)] = StringResources.GetString(5692757);
      sqlParts[IntConstants.GetInt(167688)] = dateFilter;
      sqlParts[IntConstants.GetInt(167692)] = StringResources.GetString(5693297);
      sqlParts[IntConstants.GetInt(167696)] = subConditions;
      sqlParts[IntConstants.GetInt(167700)] = StringResources.GetString(5695015);
      sqlParts[IntConstants.GetInt(167704)] = dateFilter;
      sqlParts[IntConstants.GetInt(167708)] = StringResources.GetString(5695537);
      sqlParts[IntConstants.GetInt(167712)] = subConditions;
      sqlParts[IntConstants.GetInt(167716)] = StringResources.GetString(5697261);
      sqlParts[IntConstants.GetInt(167720)] = dateFilter;
      sqlParts[IntConstants.GetInt(167724)] = StringResources.GetString(5697653);
      sqlParts[IntConstants.GetInt(167728)] = allConditions;
      sqlParts[IntConstants.GetInt(167732)] = StringResources.GetString(5699275);
      sqlParts[IntConstants.GetInt(167736)] = dateFilter;
      sqlParts[IntConstants.GetInt(167740)] = StringResources.GetString(5699489);
      sqlParts[IntConstants.GetInt(167744)] = allConditions;
      sqlParts[IntConstants.GetInt(167748)] = StringResources.GetString(5701023);
      sqlParts[IntConstants.GetInt(167752)] = dateFilter;
      sqlParts[IntConstants.GetInt(167756)] = StringResources.GetString(5701237);
      sqlParts[IntConstants.GetInt(167760)] = allConditions;
      sqlParts[IntConstants.GetInt(167764)] = StringResources.GetString(5704219);
      sqlParts[IntConstants.GetInt(167768)] = dateFilter;
      sqlParts[IntConstants.GetInt(167772)] = StringResources.GetString(5704463);
      sqlParts[IntConstants.GetInt(167776)] = dateFilter;
      sqlParts[IntConstants.GetInt(167780)] = StringResources.GetString(5704899);
      // At this slot, and at the other dateFilter2 slots further down, the second date form is
      // used instead of dateFilter.
      sqlParts[IntConstants.GetInt(167784)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167788)] = StringResources.GetString(5706143);
      sqlParts[IntConstants.GetInt(167792)] = allConditions;
      sqlParts[IntConstants.GetInt(167796)] = StringResources.GetString(5706777);
      sqlParts[IntConstants.GetInt(167800)] = dateFilter;
      sqlParts[IntConstants.GetInt(167804)] = StringResources.GetString(5707189);
      sqlParts[IntConstants.GetInt(167808)] = allConditions;
      sqlParts[IntConstants.GetInt(167812)] = StringResources.GetString(5709441);
      sqlParts[IntConstants.GetInt(167816)] = dateFilter;
      sqlParts[IntConstants.GetInt(167820)] = StringResources.GetString(5709657);
      sqlParts[IntConstants.GetInt(167824)] = allConditions;
      sqlParts[IntConstants.GetInt(167828)] = StringResources.GetString(5710761);
      sqlParts[IntConstants.GetInt(167832)] = dateFilter;
      sqlParts[IntConstants.GetInt(167836)] = StringResources.GetString(5710977);
      sqlParts[IntConstants.GetInt(167840)] = allConditions;
      sqlParts[IntConstants.GetInt(167844)] = StringResources.GetString(5712327);
      sqlParts[IntConstants.GetInt(167848)] = dateFilter;
      sqlParts[IntConstants.GetInt(167852)] = StringResources.GetString(5712547);
      sqlParts[IntConstants.GetInt(167856)] = dateFilter;
      sqlParts[IntConstants.GetInt(167860)] = StringResources.GetString(5713131);
      sqlParts[IntConstants.GetInt(167864)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167868)] = StringResources.GetString(5714543);
      sqlParts[IntConstants.GetInt(167872)] = allConditions;
      sqlParts[IntConstants.GetInt(167876)] = StringResources.GetString(5716379);
      sqlParts[IntConstants.GetInt(167880)] = dateFilter;
      sqlParts[IntConstants.GetInt(167884)] = StringResources.GetString(5716715);
      sqlParts[IntConstants.GetInt(167888)] = allConditions;
      sqlParts[IntConstants.GetInt(167892)] = StringResources.GetString(5719023);
      sqlParts[IntConstants.GetInt(167896)] = dateFilter;
      sqlParts[IntConstants.GetInt(167900)] = StringResources.GetString(5719233);
      sqlParts[IntConstants.GetInt(167904)] = allConditions;
      sqlParts[IntConstants.GetInt(167908)] = StringResources.GetString(5720407);
      sqlParts[IntConstants.GetInt(167912)] = dateFilter;
      sqlParts[IntConstants.GetInt(167916)] = StringResources.GetString(5720619);
      sqlParts[IntConstants.GetInt(167920)] = allConditions;
      sqlParts[IntConstants.GetInt(167924)] = StringResources.GetString(5721879);
      sqlParts[IntConstants.GetInt(167928)] = dateFilter;
      sqlParts[IntConstants.GetInt(167932)] = StringResources.GetString(5722093);
      sqlParts[IntConstants.GetInt(167936)] = dateFilter;
      sqlParts[IntConstants.GetInt(167940)] = StringResources.GetString(5722673);
      sqlParts[IntConstants.GetInt(167944)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167948)] = StringResources.GetString(5724035);
      sqlParts[IntConstants.GetInt(167952)] = allConditions;
      sqlParts[IntConstants.GetInt(167956)] = StringResources.GetString(5725817);
      sqlParts[IntConstants.GetInt(167960)] = dateFilter;
      sqlParts[IntConstants.GetInt(167964)] = StringResources.GetString(5726089);
      sqlParts[IntConstants.GetInt(167968)] = dateFilter;
      sqlParts[IntConstants.GetInt(167972)] = StringResources.GetString(5729507);
      sqlParts[IntConstants.GetInt(167976)] = dateFilter;
      sqlParts[IntConstants.GetInt(167980)] = StringResources.GetString(5731009);
      sqlParts[IntConstants.GetInt(167984)] = dateFilter;
      sqlParts[IntConstants.GetInt(167988)] = StringResources.GetString(5732515);
      sqlParts[IntConstants.GetInt(167992)] = dateFilter;
      sqlParts[IntConstants.GetInt(167996)] = StringResources.GetString(5734023);
      sqlParts[IntConstants.GetInt(168000)] = dateFilter;
      sqlParts[IntConstants.GetInt(168004)] = StringResources.GetString(5735533);
      sqlParts[IntConstants.GetInt(168008)] = dateFilter;
      sqlParts[IntConstants.GetInt(168012)] = StringResources.GetString(5737033);
      // The fixed text before subConditions here is the same resource string used again a few
      // slots below, so the two sub-queries share the same lead-in text.
      sqlParts[IntConstants.GetInt(168016)] = subConditions;
      sqlParts[IntConstants.GetInt(168020)] = StringResources.GetString(5737479);
      sqlParts[IntConstants.GetInt(168024)] = dateFilter;
      sqlParts[IntConstants.GetInt(168028)] = StringResources.GetString(5737737);
      sqlParts[IntConstants.GetInt(168032)] = dateFilter;
      sqlParts[IntConstants.GetInt(168036)] = StringResources.GetString(5739689);
      sqlParts[IntConstants.GetInt(168040)] = dateFilter;
      sqlParts[IntConstants.GetInt(168044)] = StringResources.GetString(5737033);
      sqlParts[IntConstants.GetInt(168048)] = subConditions;
      sqlParts[IntConstants.GetInt(168052)] = StringResources.GetString(5740805);
      sqlParts[IntConstants.GetInt(168056)] = dateFilter;
      sqlParts[IntConstants.GetInt(168060)] = StringResources.GetString(5741037);
      // extraCondition appears only here and two slots later, each time followed by dateFilter.
      sqlParts[IntConstants.GetInt(168064)] = extraCondition;
      sqlParts[IntConstants.GetInt(168068)] = StringResources.GetString(5743675);
      sqlParts[IntConstants.GetInt(168072)] = dateFilter;
      sqlParts[IntConstants.GetInt(168076)] = StringResources.GetString(5743875);
      sqlParts[IntConstants.GetInt(168080)] = extraCondition;
      sqlParts[IntConstants.GetInt(168084)] = StringResources.GetString(5745417);
      sqlParts[IntConstants.GetInt(168088)] = dateFilter;
      sqlParts[IntConstants.GetInt(168092)] = StringResources.GetString(5745641);
      sqlParts[IntConstants.GetInt(168096)] = allConditions;
      sqlParts[IntConstants.GetInt(168100)] = StringResources.GetString(5747457);
      sqlParts[IntConstants.GetInt(168104)] = dateFilter;
      sqlParts[IntConstants.GetInt(168108)] = StringResources.GetString(5747671);
      sqlParts[IntConstants.GetInt(168112)] = allConditions;
      sqlParts[IntConstants.GetInt(168116)] = StringResources.GetString(5748645);
      sqlParts[IntConstants.GetInt(168120)] = dateFilter;
      sqlParts[IntConstants.GetInt(168124)] = StringResources.GetString(5748859);
      sqlParts[IntConstants.GetInt(168128)] = dateFilter2;
      sqlParts[IntConstants.GetInt(168132)] = StringResources.GetString(5749915);
      sqlParts[IntConstants.GetInt(168136)] = allConditions;
      sqlParts[IntConstants.GetInt(168140)] = StringResources.GetString(5751147);
      sqlParts[IntConstants.GetInt(168144)] = dateFilter;
      sqlParts[IntConstants.GetInt(168148)] = StringResources.GetString(5751377);
      // The concatenated text is passed through string.Format with an all-null argument array, so
      // any numbered placeholder left in the joined pieces becomes empty. Brace characters that
      // are not valid format items make Format throw a FormatException.
      string sql = string.Format(string.Concat(sqlParts), new object[IntConstants.GetInt(168152)]);
      // The connection comes from the shared provider, but the database name is taken from the
      // model, so the same code serves whichever database the caller names.
      DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
      int? timeout = null;
      try
      {
        // A null timeout is passed straight through to the query call.
        timeout = null;
        // All statements run in a single call, and each returned table is picked out later by
        // position. The table order Query returns must therefore line up with the indexes read
        // below.
        dts = ResultTables.Query(db, sql, null, null, timeout, (CommandType) IntConstants.GetInt(168156));
      }
      finally
      {
        // Disposes the context in finally, so it is released even when Query throws; the exception
        // then propagates and none of the dictionaries are touched.
        if (db != null)
          db.Dispose();
      }
      // The table count is checked once against a looked-up constant; every later block indexes
      // into dts directly, so it depends on this guard for the array to be long enough.
      if (dts.Count<DataTable>() > IntConstants.GetInt(168160))
      {
        // Reads only the first row of this table. Each entry uses the same string as both the
        // dictionary key and the column name, so renaming a column in the SQL changes the key the
        // caller sees.
        if (dts[IntConstants.GetInt(168164)].Rows.Count > IntConstants.GetInt(168168))
        {
          BusinessReport.Add(StringResources.GetString(5751559), dts[IntConstants.GetInt(168172)].Rows[IntConstants.GetInt(168176)][StringResources.GetString(5751559)].ToString());
          BusinessReport.Add(StringResources.GetString(5751578), dts[IntConstants.GetInt(168180)].Rows[IntConstants.GetInt(168184)][StringResources.GetString(5751578)].ToString());
          BusinessReport.Add(StringResources.GetString(5751595), dts[IntConstants.GetInt(168188)].Rows[IntConstants.GetInt(168192)][StringResources.GetString(5751595)].ToString());
          BusinessReport.Add(StringResources.GetString(5751618), dts[IntConstants.GetInt(168196)].Rows[IntConstants.GetInt(168200)][StringResources.GetString(5751618)].ToString());
          BusinessReport.Add(StringResources.GetString(5751639), dts[IntConstants.GetInt(168204)].Rows[IntConstants.GetInt(168208)][StringResources.GetString(5751639)].ToString());
          BusinessReport.Add(StringResources.GetString(5751658), dts[IntConstants.GetInt(168212)].Rows[IntConstants.GetInt(168216)][StringResources.GetString(5751658)].ToString());
          BusinessReport.Add(StringResources.GetString(5751679), dts[IntConstants.GetInt(168220)].Rows[IntConstants.GetInt(168224)][StringResources.GetString(5751679)].ToString());
          BusinessReport.Add(StringResources.GetString(5751710), dts[IntConstants.GetInt(168228)].Rows[IntConstants.GetInt(168232)][StringResources.GetString(5751710)].ToString());
          BusinessReport.Add(StringResources.GetString(906487), dts[IntConstants.GetInt(168236)].Rows[IntConstants.GetInt(168240)][StringResources.GetString(906487)].ToString());
        }
        // Walks every row of this table and routes it by the value in the shared type column. One
        // type value sends two columns to BuyReport and the other sends them to SaleReport; rows
        // with any other type are ignored.
        if (dts[IntConstants.GetInt(168244)].Rows.Count > IntConstants.GetInt(168248))
        {
          // The enumerator is driven by hand and disposed in finally, matching what a foreach loop
          // over the rows would do.
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168252)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              // The column value is compared through ToString, so a DBNull in the type column
              // becomes an empty string and matches none of the branches.
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46954))
              {
                // If two rows carry the same type value, the second Add for the same key throws
                // ArgumentException and stops the rest of the report.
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
          finally
          {
            // Disposal runs only when the enumerator implements IDisposable; otherwise it is
            // skipped.
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Adds one more column per matching row, using the same type values and dictionaries as
        // the previous table; the key again doubles as the column name.
        if (dts[IntConstants.GetInt(168256)].Rows.Count > IntConstants.GetInt(168260))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168264)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46954))
                BuyReport.Add(StringResources.GetString(5751956), row[StringResources.GetString(5751956)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46961))
                SaleReport.Add(StringResources.GetString(5751983), row[StringResources.GetString(5751983)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Three different type values each add a distinct key to BuyReport. In two of the branches
        // the value is read from a column whose name differs from the key.
        if (dts[IntConstants.GetInt(168268)].Rows.Count > IntConstants.GetInt(168272))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168276)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46119))
                BuyReport.Add(StringResources.GetString(5752012), row[StringResources.GetString(5752029)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46131))
                BuyReport.Add(StringResources.GetString(5752054), row[StringResources.GetString(5752079)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46521))
                BuyReport.Add(StringResources.GetString(5752112), row[StringResources.GetString(5752112)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Companion table to the previous block, matched on the same three type values; each adds
        // one more BuyReport key, named the same as its source column.
        if (dts[IntConstants.GetInt(168280)].Rows.Count > IntConstants.GetInt(168284))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168288)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46119))
                BuyReport.Add(StringResources.GetString(5752149), row[StringResources.GetString(5752149)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46131))
                BuyReport.Add(StringResources.GetString(5752166), row[StringResources.GetString(5752166)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46521))
                BuyReport.Add(StringResources.GetString(5752191), row[StringResources.GetString(5752191)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Sale-side counterpart of the buy blocks. Its first key uses the same resource string as
        // the first BusinessReport key, which is harmless because the entry goes into a different
        // dictionary.
        if (dts[IntConstants.GetInt(168292)].Rows.Count > IntConstants.GetInt(168296))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168300)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46027))
                SaleReport.Add(StringResources.GetString(5751559), row[StringResources.GetString(5752228)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46149))
                SaleReport.Add(StringResources.GetString(5752255), row[StringResources.GetString(5752282)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46473))
                SaleReport.Add(StringResources.GetString(5752309), row[StringResources.GetString(5752348)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Adds three more SaleReport entries per matching type, each reading the column of the
        // same name.
        if (dts[IntConstants.GetInt(168304)].Rows.Count > IntConstants.GetInt(168308))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168312)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46027))
                SaleReport.Add(StringResources.GetString(5752379), row[StringResources.GetString(5752379)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46149))
                SaleReport.Add(StringResources.GetString(5752398), row[StringResources.GetString(5752398)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46473))
                SaleReport.Add(StringResources.GetString(5752425), row[StringResources.GetString(5752425)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Single-value table: only the first row's column is copied, and only when the row count
        // passes the guard.
        if (dts[IntConstants.GetInt(168316)].Rows.Count > IntConstants.GetInt(168320))
          SaleReport.Add(StringResources.GetString(5752464), dts[IntConstants.GetInt(168324)].Rows[IntConstants.GetInt(168328)][StringResources.GetString(5752464)].ToString());
        // Same pattern as the line above for another single SaleReport value.
        if (dts[IntConstants.GetInt(168332)].Rows.Count > IntConstants.GetInt(168336))
          SaleReport.Add(StringResources.GetString(5752487), dts[IntConstants.GetInt(168340)].Rows[IntConstants.GetInt(168344)][StringResources.GetString(5752487)].ToString());
        // Six type values are checked per row, each mapping to its own PayCollectionReport key.
        // The last four type values come from a different resource range than the earlier tables
        // use, so this table has its own type codes.
        if (dts[IntConstants.GetInt(168348)].Rows.Count > IntConstants.GetInt(168352))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168356)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46367))
                PayCollectionReport.Add(StringResources.GetString(5752518), row[StringResources.GetString(5752557)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46399))
                PayCollectionReport.Add(StringResources.GetString(5752594), row[StringResources.GetString(5752594)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752619))
                PayCollectionReport.Add(StringResources.GetString(5752626), row[StringResources.GetString(5752647)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752676))
                PayCollectionReport.Add(StringResources.GetString(5752683), row[StringResources.GetString(5752710)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752745))
                PayCollectionReport.Add(StringResources.GetString(5752752), row[StringResources.GetString(5752773)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(5752802))
                PayCollectionReport.Add(StringResources.GetString(5752809), row[StringResources.GetString(5752836)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // Two type values map to two CommissionReport entries, each read from a column whose name
        // differs from the key.
        if (dts[IntConstants.GetInt(168360)].Rows.Count > IntConstants.GetInt(168364))
        {
          IEnumerator rowEnumerator = dts[IntConstants.GetInt(168368)].Rows.GetEnumerator();
          try
          {
            while (rowEnumerator.MoveNext())
            {
              DataRow row = (DataRow)rowEnumerator.Current;
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46744))
                CommissionReport.Add(StringResources.GetString(5752871), row[StringResources.GetString(5752916)].ToString());
              if (row[StringResources.GetString(5751725)].ToString() == StringResources.GetString(46879))
                CommissionReport.Add(StringResources.GetString(5752935), row[StringResources.GetString(5752988)].ToString());
            }
          }
          finally
          {
            IDisposable disposable = rowEnumerator as IDisposable;
            if (disposable != null)
              disposable.Dispose();
          }
        }
        // The three figures are computed in memory with DataTable.Compute rather than read from a
        // row. Each call uses its own expression but shares the same filter string.
        if (dts[IntConstants.GetInt(168372)].Rows.Count > IntConstants.GetInt(168376))
        {
          // Compute evaluates the expression over the rows that pass the filter. When an aggregate
          // matches no rows the result is DBNull, which ToString turns into an empty string.
          CashBankReport.Add(StringResources.GetString(5753009), dts[IntConstants.GetInt(168380)].Compute(StringResources.GetString(1718198), StringResources.GetString(199313)).ToString());
          CashBankReport.Add(StringResources.GetString(5753046), dts[IntConstants.GetInt(168384)].Compute(StringResources.GetString(5753069), StringResources.GetString(199313)).ToString());
          CashBankReport.Add(StringResources.GetString(5753096), dts[IntConstants.GetInt(168388)].Compute(StringResources.GetString(5753113), StringResources.GetString(199313)).ToString());
        }
        // The whole table object is stored under this key, not a string value, and outside the
        // row-count check, so the caller gets the table even when it has no rows.
        CashBankReport.Add(StringResources.GetString(5753134), dts[IntConstants.GetInt(168392)]);
      }
      // Returns the table created at the start; callers read the results from the six
      // dictionaries.
      return dataTable;
    }
  }
}
