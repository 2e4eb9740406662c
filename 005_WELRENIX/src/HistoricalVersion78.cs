using System;
using System.Text;
using DBUtility;
using App;
namespace WELRENIX
{
	/// <summary>
	/// HistoricalVersion78 holds three upgrade steps: TableStructure, TableData and
	/// TableChuOldData. Each one builds SQL text from StringTable entries and runs it through
	/// DbHelperSQL.ExecuteSql, Install.ExecuteVersionScript, or both. Each returns true when no
	/// exception reaches its catch block, and otherwise logs the exception message and returns
	/// false.
	/// </summary>
	public class HistoricalVersion78
	{
		/// <summary>
		/// One Install instance, created with this object, makes every AddColumn and
		/// UpdateColumnDefault fragment in TableStructure.
		/// </summary>
		private Install ins = new Install();
		/// <summary>
		/// Looked up once when the object is created and passed as the second argument to every
		/// Install.ExecuteVersionScript call in this class, so all three steps send the same value
		/// with their script text.
		/// </summary>
		private string versionScript = StringTable.Get(1445348);
		/// <summary>
		/// Nothing to do here, because the field initializers already create ins and read
		/// versionScript before this body runs.
		/// </summary>
		public HistoricalVersion78()
		{
		}
		/// <summary>
		/// Builds three buffers and runs them. fieldSql comes from the fieldInfo rows, strSql from
		/// the AddColumn and UpdateColumnDefault fragments, and dataSql is run at once through
		/// ExecuteSql. Afterwards the three are passed together, in the order strSql, fieldSql,
		/// dataSql, to ExecuteVersionScript. TableData calls this after its first ExecuteSql and
		/// carries on whatever this returns.
		/// </summary>
		public bool TableStructure()
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Each row holds a table, a column and a third value, and fieldFormat is filled
				// from them. There are 28 rows. Several tables appear on more than one row with
				// different columns, and the column at index 1 of rows 12 and 13 is the same key
				// for two different tables. The third value is the 1370040 entry on all but three
				// rows, which use 1124993.
				string[,] fieldInfo = new string[,]{
{StringTable.Get(1187336),StringTable.Get(1370025),StringTable.Get(1370040)},
{StringTable.Get(1187336),StringTable.Get(1370053),StringTable.Get(1370040)},
{StringTable.Get(1187336),StringTable.Get(1370074),StringTable.Get(1370040)},
{StringTable.Get(1187336),StringTable.Get(1370097),StringTable.Get(1370040)},
{StringTable.Get(1187336),StringTable.Get(1187643),StringTable.Get(1370040)},
{StringTable.Get(1370116),StringTable.Get(1370097),StringTable.Get(1370040)},
{StringTable.Get(1370116),StringTable.Get(1370163),StringTable.Get(1370040)},
{StringTable.Get(1370116),StringTable.Get(1235999),StringTable.Get(1370040)},
{StringTable.Get(1235891),StringTable.Get(1292101),StringTable.Get(1370040)},
{StringTable.Get(1292788),StringTable.Get(1292101),StringTable.Get(1370040)},
{StringTable.Get(1292654),StringTable.Get(1370074),StringTable.Get(1370040)},
{StringTable.Get(1370178),StringTable.Get(1370235),StringTable.Get(1370040)},
{StringTable.Get(1370260),StringTable.Get(1370235),StringTable.Get(1370040)},
{StringTable.Get(1235299),StringTable.Get(1370053),StringTable.Get(1124993)},
{StringTable.Get(1235299),StringTable.Get(1245000),StringTable.Get(1370040)},
{StringTable.Get(1293515),StringTable.Get(1370053),StringTable.Get(1124993)},
{StringTable.Get(1293515),StringTable.Get(1245000),StringTable.Get(1370040)},
{StringTable.Get(1293178),StringTable.Get(1370025),StringTable.Get(1370040)},
{StringTable.Get(1293305),StringTable.Get(1370315),StringTable.Get(1370040)},
{StringTable.Get(1293305),StringTable.Get(1370340),StringTable.Get(1370040)},
{StringTable.Get(1292921),StringTable.Get(1370025),StringTable.Get(1370040)},
{StringTable.Get(1244067),StringTable.Get(1370369),StringTable.Get(1370040)},
{StringTable.Get(1244501),StringTable.Get(1292101),StringTable.Get(1370040)},
{StringTable.Get(1244576),StringTable.Get(1245000),StringTable.Get(1370040)},
{StringTable.Get(1222316),StringTable.Get(1370408),StringTable.Get(1370040)},
{StringTable.Get(1222316),StringTable.Get(1370421),StringTable.Get(1370040)},
{StringTable.Get(1370436),StringTable.Get(1370491),StringTable.Get(1124993)},
{StringTable.Get(1370436),StringTable.Get(1245000),StringTable.Get(1370040)}
				};
				StringBuilder fieldSql = new StringBuilder();
				string tableName = string.Empty;
				string fieldName = string.Empty;
				string fieldType = string.Empty;
				// AppendFormat is given exactly three arguments, so this format may only use
				// placeholders {0} to {2}. A higher index throws FormatException, which the catch
				// turns into a false result.
				string fieldFormat = StringTable.Get(1370522);
				StringBuilder dataSql;
				// For row 0, for example, the format is filled with the 1187336, 1370025 and
				// 1370040 entries, and the 23975 entry is appended after it. Every one of the 28
				// pieces is followed by that separator, including the last one.
				for (int i = 0; i < fieldInfo.GetLength(0); i++)
				{
					// The array already holds strings, so ToString only hands back the same value.
					// It would throw NullReferenceException if a lookup had returned null.
					tableName = fieldInfo[i, 0].ToString();
					fieldName = fieldInfo[i, 1].ToString();
					fieldType = fieldInfo[i, 2].ToString();
					fieldSql.AppendFormat(fieldFormat, tableName, fieldName, fieldType).Append(StringTable.Get(23975));
				}
				fieldSql.AppendLine();
				strSql.Append(ins.AddColumn(StringTable.Get(1370726), StringTable.Get(1292265), StringTable.Get(1124716), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235746), StringTable.Get(1292265), StringTable.Get(1124716), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1370771), StringTable.Get(1292265), StringTable.Get(1124716), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1187373), StringTable.Get(1158060), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1370824), StringTable.Get(1158060), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1370851), StringTable.Get(1158060), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1370874), StringTable.Get(1158060), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1370907), StringTable.Get(1158060), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292443), StringTable.Get(1244797), StringTable.Get(1244137), StringTable.Get(1235629)));
				strSql.Append(ins.AddColumn(StringTable.Get(1124664), StringTable.Get(1370936), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244067), StringTable.Get(1370965), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244067), StringTable.Get(1371000), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244067), StringTable.Get(1371035), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244067), StringTable.Get(1371070), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244067), StringTable.Get(1371105), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244501), StringTable.Get(1204870), StringTable.Get(1187763), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1244501), StringTable.Get(1371140), StringTable.Get(1187763), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1293515), StringTable.Get(1292078), StringTable.Get(1124993), StringTable.Get(1205092)));
				strSql.Append(ins.AddColumn(StringTable.Get(1293515), StringTable.Get(1371157), StringTable.Get(1124993), StringTable.Get(1205092)));
				strSql.Append(ins.AddColumn(StringTable.Get(1293515), StringTable.Get(1371190), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1293515), StringTable.Get(1371217), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1293515), StringTable.Get(1371252), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1371285), StringTable.Get(1371334), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371355), StringTable.Get(1158060), StringTable.Get(1371380)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1236593), StringTable.Get(1158060), StringTable.Get(1371380)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371403), StringTable.Get(1158060), StringTable.Get(1371380)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371436), StringTable.Get(1158060), StringTable.Get(1371380)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1244654), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371473), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371490), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1292078), StringTable.Get(1371519), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371528), StringTable.Get(1371519), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1244200), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371573), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371600), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371625), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371660), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1235299), StringTable.Get(1371695), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1371726), StringTable.Get(1371799), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1371726), StringTable.Get(1371824), StringTable.Get(1158364), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1371853), StringTable.Get(1371900), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1371937), StringTable.Get(1371982), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372013), StringTable.Get(1372086), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1157923), StringTable.Get(1235614), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372111), StringTable.Get(1371982), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1292325), StringTable.Get(1372162), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1124664), StringTable.Get(1372181), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372200), StringTable.Get(1372237), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372299), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372326), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372351), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372368), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372385), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1244200), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372406), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372431), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372254), StringTable.Get(1372450), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372467), StringTable.Get(1372502), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372467), StringTable.Get(1372519), StringTable.Get(1124993), StringTable.Get(1187790)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372467), StringTable.Get(1372540), StringTable.Get(1244137), StringTable.Get(1158022)));
				strSql.AppendLine(ins.AddColumn(StringTable.Get(1187336), StringTable.Get(1372559), StringTable.Get(1124716), StringTable.Get(1158022)));
				strSql.AppendLine(ins.AddColumn(StringTable.Get(1187336), StringTable.Get(1372594), StringTable.Get(1158060), StringTable.Get(1158022)));
				strSql.AppendLine(ins.AddColumn(StringTable.Get(1187336), StringTable.Get(1372629), StringTable.Get(1124993), StringTable.Get(1372654)));
				strSql.Append(ins.AddColumn(StringTable.Get(1372675), StringTable.Get(970505), StringTable.Get(1124716), StringTable.Get(1158022)));
				dataSql = new StringBuilder();
				dataSql.Append(StringTable.Get(1372704));
				dataSql.Append(StringTable.Get(3303));
				dataSql.Append(StringTable.Get(1373004));
				dataSql.Append(StringTable.Get(20559));
				// If this throws, none of the UpdateColumnDefault fragments are built and
				// ExecuteVersionScript is never reached for this step.
				DbHelperSQL.ExecuteSql(dataSql.ToString());
				// Each UpdateColumnDefault call takes a table, a column and a third string, and
				// appends its result to strSql after all the column fragments above.
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1371285), StringTable.Get(1371334), StringTable.Get(1373278)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1187336), StringTable.Get(1373361), StringTable.Get(1373376)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1292788), StringTable.Get(1373441), StringTable.Get(1373510)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1370178), StringTable.Get(1370235), StringTable.Get(1373656)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1370260), StringTable.Get(1370235), StringTable.Get(1373751)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1293515), StringTable.Get(1245000), StringTable.Get(1373844)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1293515), StringTable.Get(1373913), StringTable.Get(1373968)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1222316), StringTable.Get(1370408), StringTable.Get(1374037)));
				strSql.Append(ins.UpdateColumnDefault(StringTable.Get(1222316), StringTable.Get(1370421), StringTable.Get(1374104)));
				// The order of the concatenation sets the order of the script: column fragments
				// and default updates first, then the fieldInfo statements, then dataSql.
				// Reordering it changes what exists when each statement runs.
				Install.ExecuteVersionScript(string.Concat(strSql.ToString(), fieldSql.ToString(), dataSql.ToString()), versionScript);
				return true;
			}
			catch (Exception ex)
			{
				// The logger gets the 27978 entry and a two-element array: a tag for this step
				// (1374173) and the exception text. Control then falls through to return false.
				RALMEVELLog.WriteLogMsg(StringTable.Get(27978), new string[] { StringTable.Get(1374173), ex.Message });
			}
			return false;
		}
		/// <summary>
		/// The statements are built in one StringBuilder. EditionName and version only decide
		/// whether some blocks are included. The two opening lines are run first, TableStructure is
		/// called next, and everything after is appended to the same buffer. The final script
		/// therefore still begins with those two lines.
		/// </summary>
		public bool TableData(string EditionName, double version)
		{
			StringBuilder strSql = new StringBuilder();
			try
			{
				strSql.AppendLine(StringTable.Get(1374204));
				strSql.AppendLine(StringTable.Get(1374366));
				// These two lines run before TableStructure adds its columns, so they execute
				// against the table layout as it was before this upgrade.
				DbHelperSQL.ExecuteSql(strSql.ToString());
				// TableStructure catches its own exceptions and returns false instead of throwing.
				// A failure there does not stop TableData, which goes on to build and run the
				// rest.
				bool hasNewTableInNoSipRegJob = TableStructure();
				// The comparison is strict. Version 96.5 adds the formatted line with EditionName
				// as {0}, while version 97 skips it.
				if (version < 97)
				{
					strSql.AppendFormat(StringTable.Get(1374423), EditionName);
				}
				// Appended for every version, with EditionName again filling {0}.
				strSql.AppendFormat(StringTable.Get(1374504), EditionName);
				// No arguments are passed, so the text is added unchanged. If it contains a
				// placeholder such as {0}, AppendFormat throws FormatException and the method
				// returns false.
				strSql.AppendFormat(StringTable.Get(1374589));
				strSql.AppendLine(StringTable.Get(1377187));
				strSql.AppendLine(StringTable.Get(1377304));
				strSql.AppendLine(StringTable.Get(1377319));
				strSql.AppendLine(StringTable.Get(1377380));
				strSql.AppendLine(StringTable.Get(1377485));
				strSql.AppendLine(StringTable.Get(1377564));
				strSql.AppendLine(StringTable.Get(1377671));
				strSql.AppendLine(StringTable.Get(1377805));
				strSql.AppendLine(StringTable.Get(1377890));
				strSql.AppendLine(StringTable.Get(1377979));
				strSql.AppendLine(StringTable.Get(1378173));
				strSql.AppendLine(StringTable.Get(1378226));
				strSql.AppendLine(StringTable.Get(1378261));
				strSql.AppendLine(StringTable.Get(1378288));
				strSql.AppendLine(StringTable.Get(1378319));
				strSql.AppendLine(StringTable.Get(1378402));
				strSql.AppendLine(StringTable.Get(1250812));
				// String == is an exact, case-sensitive ordinal comparison. This four-line block
				// is included only when EditionName matches the 1378463 entry character for
				// character, and a null EditionName simply skips it.
				if (EditionName == StringTable.Get(1378463))
				{
					strSql.AppendLine(StringTable.Get(1378472));
					strSql.AppendLine(StringTable.Get(3303));
					strSql.AppendLine(StringTable.Get(1378644));
					strSql.AppendLine(StringTable.Get(1250812));
				}
				strSql.AppendLine(StringTable.Get(1378786));
				strSql.AppendLine(StringTable.Get(1378934));
				strSql.AppendLine(StringTable.Get(1379055));
				strSql.AppendLine(StringTable.Get(1379136));
				strSql.AppendLine(StringTable.Get(1379195));
				strSql.AppendLine(StringTable.Get(1379318));
				strSql.AppendLine(StringTable.Get(1379413));
				strSql.AppendLine(StringTable.Get(1379490));
				strSql.AppendLine(StringTable.Get(1379547));
				strSql.AppendLine(StringTable.Get(1250467));
				strSql.AppendLine(StringTable.Get(1379612));
				strSql.AppendLine(StringTable.Get(1379681));
				strSql.AppendLine(StringTable.Get(1379734));
				strSql.AppendLine(StringTable.Get(1379789));
				strSql.AppendLine(StringTable.Get(1379800));
				strSql.AppendLine(StringTable.Get(1379968));
				strSql.AppendLine(StringTable.Get(1380021));
				strSql.AppendLine(StringTable.Get(1380098));
				strSql.AppendLine(StringTable.Get(1380193));
				strSql.AppendLine(StringTable.Get(1380238));
				strSql.AppendLine(StringTable.Get(1380309));
				strSql.AppendLine(StringTable.Get(1380193));
				strSql.AppendLine(StringTable.Get(1380428));
				strSql.AppendLine(StringTable.Get(1380523));
				strSql.AppendLine(StringTable.Get(1380618));
				strSql.AppendLine(StringTable.Get(1380780));
				strSql.AppendLine(StringTable.Get(1380926));
				strSql.AppendLine(StringTable.Get(1381051));
				strSql.AppendLine(StringTable.Get(1381174));
				strSql.AppendLine(StringTable.Get(1381350));
				strSql.AppendLine(StringTable.Get(1381465));
				strSql.AppendLine(StringTable.Get(1381586));
				strSql.AppendLine(StringTable.Get(1381705));
				strSql.AppendLine(StringTable.Get(1250467));
				strSql.AppendLine(StringTable.Get(1381907));
				strSql.AppendLine(StringTable.Get(1250812));
				strSql.AppendLine(StringTable.Get(1382121));
				strSql.AppendLine(StringTable.Get(1382275));
				strSql.AppendLine(StringTable.Get(1382362));
				strSql.AppendLine(StringTable.Get(1382437));
				strSql.AppendLine(StringTable.Get(1382665));
				strSql.AppendLine(StringTable.Get(1382714));
				strSql.AppendLine(StringTable.Get(1385478));
				strSql.AppendLine(StringTable.Get(1382362));
				strSql.AppendLine(StringTable.Get(1385624));
				strSql.AppendLine(StringTable.Get(1385818));
				strSql.Append(StringTable.Get(1385857));
				strSql.Append(StringTable.Get(1385984));
				strSql.Append(StringTable.Get(1386039));
				strSql.AppendLine(StringTable.Get(1386897));
				strSql.AppendLine(StringTable.Get(1250467));
				strSql.AppendLine(StringTable.Get(1387175));
				strSql.AppendLine(StringTable.Get(1379789));
				strSql.AppendLine(StringTable.Get(1387609));
				strSql.AppendLine(StringTable.Get(1387734));
				strSql.AppendLine(StringTable.Get(1387745));
				strSql.AppendLine(StringTable.Get(1398821));
				if (version < NumberTable.GetDouble(5060))
				{
					strSql.AppendLine(StringTable.Get(1398830));
					strSql.AppendLine(StringTable.Get(1399016));
					strSql.AppendLine(StringTable.Get(1399196));
					strSql.AppendLine(StringTable.Get(1250467));
					strSql.AppendLine(StringTable.Get(1399295));
					strSql.AppendLine(StringTable.Get(20559));
					strSql.AppendLine(StringTable.Get(1400447));
					strSql.AppendLine(StringTable.Get(1250467));
					strSql.AppendLine(StringTable.Get(1400552));
					strSql.AppendLine(StringTable.Get(1250812));
				}
				strSql.AppendLine(StringTable.Get(1401712));
				strSql.AppendLine(StringTable.Get(1401896));
				strSql.AppendLine(StringTable.Get(1401949));
				strSql.AppendLine(StringTable.Get(1402091));
				strSql.AppendLine(StringTable.Get(1402237));
				if (EditionName.Substring(NumberTable.Get(5068), NumberTable.Get(5072)) == StringTable.Get(22335))
				{
					strSql.AppendLine(StringTable.Get(1402651));
				}
				strSql.AppendLine(StringTable.Get(1403029));
				strSql.AppendLine(StringTable.Get(1403114));
				strSql.AppendLine(StringTable.Get(1403264));
				strSql.AppendLine(StringTable.Get(1403430));
				Install.ExecuteVersionScript(strSql.ToString(), versionScript);
				DbHelperSQL.ExecuteSql(strSql.ToString());
				return true;
			}
			catch (Exception ex)
			{
				// The tag 1406568 is different from the ones used in the other two methods, so a
				// log entry shows which step failed.
				RALMEVELLog.WriteLogMsg(StringTable.Get(27978), new string[] { StringTable.Get(1406568), ex.Message });
			}
			return false;
		}
		/// <summary>
		/// Builds one statement from five StringTable entries. Each entry first goes through
		/// StringPlus.NoCRLF, and NoCRLF2 then combines it with the text gathered so far, in the
		/// order 1406599, 1411081, 1412567, 1434693, 1441737. The result is passed to
		/// ExecuteVersionScript and then to ExecuteSql.
		/// </summary>
		public bool TableChuOldData()
		{
			string strSql = string.Empty;
			try
			{
				strSql = DBUtility.StringPlus.NoCRLF(StringTable.Get(1406599));
				strSql = DBUtility.StringPlus.NoCRLF2(strSql, DBUtility.StringPlus.NoCRLF(StringTable.Get(1411081)));
				strSql = DBUtility.StringPlus.NoCRLF2(strSql, DBUtility.StringPlus.NoCRLF(StringTable.Get(1412567)));
				strSql = DBUtility.StringPlus.NoCRLF2(strSql, DBUtility.StringPlus.NoCRLF(StringTable.Get(1434693)));
				strSql = DBUtility.StringPlus.NoCRLF2(strSql, DBUtility.StringPlus.NoCRLF(StringTable.Get(1441737)));
				// If ExecuteVersionScript throws, ExecuteSql on the next line never runs and the
				// method returns false.
				Install.ExecuteVersionScript(strSql, versionScript);
				// strSql is already a string, so ToString returns the same text that was passed to
				// ExecuteVersionScript.
				DbHelperSQL.ExecuteSql(strSql.ToString());
				return true;
			}
			catch (Exception ex)
			{
				// Logged with this step's own tag, 1445313. As in the other two methods, the
				// exception is not rethrown, so callers learn of the failure only from the false
				// return value.
				RALMEVELLog.WriteLogMsg(StringTable.Get(27978), new string[] { StringTable.Get(1445313), ex.Message });
			}
			return false;
		}
	}
}
