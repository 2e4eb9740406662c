using DBUtility.WEBEditionName;

namespace DBUtility.WEBEditionName
{
	internal partial class ElnoRix_12_8 : BaseWEBEditionName
	{
		public override bool CheckMobileWhenUpdateBtype(string btypeid, string mobile, string DBName)
		{
			// A blank mobile always passes; otherwise it fails when Get_AdjResult on the matching
			// rows is false, and a non-blank btypeid excludes that record from the match.
			if (!mobile.IsNullOrWhiteSpace() && !Base.Get_AdjResult(Base.Get_List(PublicClass.GetDbConn(DBName), "select * from btype where mobile = '" + EscapeSql(mobile) + "'" + (btypeid.IsNullOrWhiteSpace() ? "" : " and id <> '" + EscapeSql(btypeid) + "'"))))
			{
				return false;
			}
			return true;
		}

		public static void UpdateBtypeUpdateTag(string DbName, string typeid)
		{
			string strSql = "exec Pro_Get_BTypeUpdate '" + EscapeSql(typeid) + "'";
			int num = PublicClass.spSql(PublicClass.GetDbConn(DbName), strSql);
		}

		private static string EscapeSql(string value)
		{
			// Doubling single quotes keeps the value inside its SQL string literal; null passes
			// through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
