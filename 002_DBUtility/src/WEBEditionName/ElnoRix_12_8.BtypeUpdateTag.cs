/*
 * Runs the stored procedure Pro_Get_BTypeUpdate with one type id on the database named by DbName.
 */
using DBUtility.WEBEditionName;

namespace DBUtility.WEBEditionName
{
	internal partial class ElnoRix_12_8 : BaseWEBEditionName
	{

		public static void UpdateBtypeUpdateTag(string DbName, string typeid)
		{
			string strSql = "exec Pro_Get_BTypeUpdate '" + EscapeSql(typeid) + "'";
			int num = PublicClass.spSql(PublicClass.GetDbConn(DbName), strSql);
		}

		private static string EscapeSql(string value)
		{
			// Doubling each quote keeps the id inside its SQL literal, so O'B becomes O''B, and
			// null stays null.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
