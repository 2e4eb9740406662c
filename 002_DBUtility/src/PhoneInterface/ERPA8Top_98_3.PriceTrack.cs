/*
 * Builds one SQL query text from stored string pieces and runs it against the database chosen by
 * the model's connection item, returning the rows as a DataTable. Parameters are gathered first:
 * the member ID always, a split PTypeID list in one branch, and resolved billing item codes in
 * another. The billing branch runs a separate lookup query on its own context first, and its
 * results feed the main query's parameters. Two formula strings from GetCalculateItemCodeFormula
 * are spliced directly into the text, and a second context then executes it.
 */
using System;
using System.Data;
using System.Text;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface;

internal partial class ERPA8Top_98_3 : BasePhoneInterface
{
}
public abstract partial class BasePhoneInterface
{
	/// <summary>
	/// Virtual, so a derived interface may replace it; ERPA8Top_98_3 adds no members here and so
	/// inherits this version.
	/// </summary>
	public virtual DataTable GetPriceTrackOnLine(GetPriceTrackOnLineRootObject Model)
	{
		StringBuilder stringBuilder = new StringBuilder();
		DataTable dataTable = new DataTable();
		string text = "";
		string text2 = "";
		string text3 = string.Empty;
		string text4 = string.Empty;
		string text5 = string.Empty;
		// text6 and text7 both start as the raw billing item code, so they keep that value when
		// the lookup returns no rows or no tables are indexed.
		string text6 = Model.BillingItemCode;
		string text7 = Model.BillingItemCode;
		SqlDbParameters sqlDbParameters = new SqlDbParameters();
		sqlDbParameters.Add(StringResources.GetString(5668516), Model.MemberID);
		// The branch is chosen by comparing the emptiness flag (1 for null or empty PTypeID, 0
		// otherwise) with a constant.
		if ((string.IsNullOrEmpty(Model.PTypeID) ? 1 : 0) == IntConstants.GetInt(172696))
		{
			// A one-element separator array is built from constants, and the split pieces are
			// passed as a single array-valued parameter.
			char[] separator = new char[IntConstants.GetInt(172700)];
			separator[IntConstants.GetInt(172704)] = (char)IntConstants.GetInt(172708);
			string[] value = Model.PTypeID.Split(separator);
			// text and text2 stay empty unless this branch runs; text later prefixes text3 to
			// text5, and text2 is appended near the end of the query.
			text = StringResources.GetString(6024102);
			text2 = StringResources.GetString(6024157);
			sqlDbParameters.Add(StringResources.GetString(6024210), value);
		}
		if ((string.IsNullOrEmpty(Model.BillingItemCode) ? 1 : 0) == IntConstants.GetInt(172712))
		{
			// The lookup uses its own context, disposed in the finally block even if the query
			// throws.
			DbContext dbContext = Builder.DbContext(Builder.DbConfig(), Model.DBConnectionItem);
			try
			{
				StringList2<string> cmd = new StringList2<string>(Model.BillingItemCode);
				int? cmdTimeout = null;
				DataSet dataSet = dbContext.ExecuteDataSet(StringResources.GetString(6024227), cmd, null, cmdTimeout, (CommandType)IntConstants.GetInt(172716));
				// Row counts are checked before any row is indexed, so empty results leave the
				// defaults in place.
				if (dataSet.Tables[IntConstants.GetInt(172720)].Rows.Count > IntConstants.GetInt(172724))
				{
					if (dataSet.Tables[IntConstants.GetInt(172728)].Rows.Count > IntConstants.GetInt(172732))
					{
						text6 = dataSet.Tables[IntConstants.GetInt(172736)].Rows[IntConstants.GetInt(172740)][IntConstants.GetInt(172744)].ToString();
					}
					if (dataSet.Tables[IntConstants.GetInt(172748)].Rows.Count > IntConstants.GetInt(172752))
					{
						text7 = dataSet.Tables[IntConstants.GetInt(172756)].Rows[IntConstants.GetInt(172760)][IntConstants.GetInt(172764)].ToString();
					}
				}
			}
			finally
			{
				if (dbContext != null)
				{
					((IDisposable)dbContext).Dispose();
				}
			}
			// text3 to text5 are assigned only here, so they remain empty when this branch is
			// skipped; when both branches run, each begins with the PTypeID fragment.
			text3 = text + StringResources.GetString(6024901);
			text4 = text + StringResources.GetString(6024956);
			text5 = text + StringResources.GetString(6025011);
			sqlDbParameters.Add(StringResources.GetString(6025060), text6);
			sqlDbParameters.Add(StringResources.GetString(6025083), text7);
			// The unresolved code is passed as well as the two resolved ones.
			sqlDbParameters.Add(StringResources.GetString(6025106), Model.BillingItemCode);
		}
		string strFileName = string.Empty;
		string strBillColumnName = string.Empty;
		// Both formula strings are fetched before the text is built because they are inserted as
		// raw SQL text, not as parameters.
		strFileName = GetCalculateItemCodeFormula(this, Model.DBConnectionItem, StringResources.GetString(1898640), StringResources.GetString(6025123), Model.AccessToken);
		strBillColumnName = GetCalculateItemCodeFormula(this, Model.DBConnectionItem, StringResources.GetString(350686), StringResources.GetString(5908792), Model.AccessToken);
		stringBuilder.Append(StringResources.GetString(6025140));
		stringBuilder.Append(StringResources.GetString(6025235));
		stringBuilder.Append(StringResources.GetString(6025322));
		stringBuilder.Append(StringResources.GetString(6025492));
		stringBuilder.Append(StringResources.GetString(933885));
		stringBuilder.Append(StringResources.GetString(6025666));
		stringBuilder.Append(StringResources.GetString(6025860));
		stringBuilder.Append(StringResources.GetString(6026336));
		stringBuilder.Append(StringResources.GetString(6026526));
		stringBuilder.Append(StringResources.GetString(6027006));
		stringBuilder.Append(StringResources.GetString(6027144));
		stringBuilder.Append(StringResources.GetString(6027628));
		stringBuilder.Append(StringResources.GetString(6027772));
		stringBuilder.Append(StringResources.GetString(6027789));
		stringBuilder.Append(StringResources.GetString(6027816));
		stringBuilder.Append(StringResources.GetString(6028104));
		stringBuilder.Append(StringResources.GetString(6028270));
		stringBuilder.Append(StringResources.GetString(6028416));
		stringBuilder.Append(StringResources.GetString(6028564));
		stringBuilder.Append(StringResources.GetString(6028734));
		stringBuilder.Append(StringResources.GetString(6028884));
		stringBuilder.Append(StringResources.GetString(6029058));
		stringBuilder.Append(StringResources.GetString(6029210));
		stringBuilder.Append(strFileName);
		stringBuilder.Append(StringResources.GetString(6029255));
		stringBuilder.Append(StringResources.GetString(6029292));
		// Each of text3, text4 and text5 is appended to a fixed piece, adding nothing when empty.
		stringBuilder.Append(StringResources.GetString(6029327) + text3);
		stringBuilder.Append(StringResources.GetString(6029823));
		stringBuilder.Append(StringResources.GetString(6029862));
		stringBuilder.Append(StringResources.GetString(6029897) + text4);
		stringBuilder.Append(StringResources.GetString(6029823));
		stringBuilder.Append(StringResources.GetString(6030399));
		stringBuilder.Append(StringResources.GetString(6030434) + text5);
		stringBuilder.Append(StringResources.GetString(6030894));
		stringBuilder.Append(StringResources.GetString(6030959));
		stringBuilder.Append(strBillColumnName);
		stringBuilder.Append(StringResources.GetString(6031060));
		stringBuilder.Append(StringResources.GetString(6031161) + text2);
		stringBuilder.Append(StringResources.GetString(6031224));
		stringBuilder.Append(StringResources.GetString(6031235));
		stringBuilder.Append(StringResources.GetString(6031344));
		stringBuilder.Append(StringResources.GetString(6031469));
		stringBuilder.Append(StringResources.GetString(6031693));
		// The using block disposes the second context once the table has been read.
		using (DbContext dbContext2 = Builder.DbContext(Builder.DbConfig(), Model.DBConnectionItem))
		{
			DbContext obj = dbContext2;
			string cmdText = stringBuilder.ToString();
			SqlDbParameters dbParams = sqlDbParameters;
			int? cmdTimeout = null;
			dataTable = obj.ExecuteSqlTable(cmdText, dbParams, null, cmdTimeout, (CommandType)IntConstants.GetInt(172768));
		}
		// The empty table created at the start is replaced by the query result.
		return dataTable;
	}
}
