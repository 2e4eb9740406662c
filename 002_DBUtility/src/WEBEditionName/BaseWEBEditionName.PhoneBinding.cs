/*
 * Builds SQL text over the appBindPhoneWithTotall table to search, page, check, delete and look up
 * phone bindings. Each query resolves its database through Common.GetDBName and runs through
 * DbHelperSQLT. Caller values pass through EscapeSqlValue before being placed inside quoted
 * literals.
 */
using System;
using System.Data;

namespace DBUtility.WEBEditionName {
	/// <summary>
	/// 实例子应用数据库操作 - 基础类型
	/// </summary>
	public abstract partial class BaseWEBEditionName {
		/// <summary>
		/// 获得指定手机设备的编号
		/// </summary>
		/// <param name="DBName">appDB</param>
		/// <param name="where">查询条件</param>
		/// <returns>DataTable</returns>
		public DataTable GetPhoneSerialNNumber(string DBName, string where) {
			string strWhere = "";
			// A null where throws here; blank or whitespace-only input adds no filter.
			if (where.Trim().Length != 0) {
				string safeWhere = EscapeSqlValue(where);
				string[] sqlConunt = new string[7];
				sqlConunt[0] = "(phoneIMIE like '%";
				sqlConunt[1] = safeWhere;
				sqlConunt[2] = "%' or phoneSN like '%";
				sqlConunt[3] = safeWhere;
				sqlConunt[4] = "%' or phoneNum like '%";
				sqlConunt[5] = safeWhere;
				// The fragment ends in "and " so it joins the fixed deleted=0 condition appended
				// below.
				sqlConunt[6] = "%') and ";
				strWhere = string.Concat(sqlConunt);
			} else {
				strWhere = "";
			}
			string sql =
				string.Concat(
					"select id,phoneIMIE,phoneSN,phoneNum from appBindPhoneWithTotall where ", strWhere,
					"deleted=0 ");
			return DbHelperSQLT.GetDSFromSql(Common.GetDBName(DBName), sql, "t_area").Tables[0];
		}

		/// <summary>
		/// 获得指定手机设备的编号
		/// </summary>
		/// <param name="search">搜索关键字</param>
		/// <param name="page">当前页码</param>
		/// <param name="pageSize">每页数量</param>
		/// <param name="total">总记录</param>
		/// <param name="DBName">appDB</param>
		/// <returns>DataTable</returns>
		public DataTable GetPhoneSerialNumber(string search, int page, int pageSize, ref int total, string DBName) {
			string strWhere = "";
			if (search.Trim().Length != 0) {
				// Starts with " and" because it is placed after deleted=0 in both queries.
				strWhere = string.Concat(strWhere, string.Format(" and (phoneIMIE like '%{0}%')", EscapeSqlValue(search)));
			}
			string sqlCount = string.Format("select count(id) from appBindPhoneWithTotall where deleted=0 {0}", strWhere);
			// total is set before the page query runs; the cast requires the scalar to be an int.
			total = (int) DbHelperSQLT.GetSingleFromSql(Common.GetDBName(DBName), sqlCount);
			// Example: page 3 with pageSize 10 selects rowNum 21 to 30, newest id first; page 0
			// gives -9 to 0 and returns no rows.
			string sql =
				string.Format(
					"select id,phoneIMIE,phoneSN,phoneNum from(select id,phoneIMIE,phoneSN,phoneNum,ROW_NUMBER() OVER (ORDER BY id DESC) as rowNum from appBindPhoneWithTotall where deleted=0 {0} )as tableTemp where rowNum BETWEEN {1} and {2}",
					strWhere, (page - 1)*pageSize + 1, page*pageSize);
			return DbHelperSQLT.GetDSFromSql(Common.GetDBName(DBName), sql, "t_cht").Tables[0];
		}

		/// <summary>
		/// 判断当前设备是否已绑定
		/// </summary>
		/// <param name="IMIE">当前设备唯一IMIE码</param>
		/// <param name="DBName">appDB</param>
		/// <param name="deleted">是否删除</param>
		/// <returns>bool</returns>
		public bool BinOrRelPhoneImie(string DBName, string IMIE, string deleted) {
			string[] sqStrings = new string[6];
			sqStrings[0] = "where phoneIMIE='";
			sqStrings[1] = EscapeSqlValue(IMIE);
			sqStrings[2] = "' and deleted='";
			sqStrings[3] = EscapeSqlValue(deleted);
			sqStrings[4] = "'";
			string wherId = string.Concat(sqStrings);

			string sql = "select count(id) int from appBindPhoneWithTotall " + wherId;
			// True when the helper's result is above zero.
			return DbHelperSQLT.ExecuteSqlFromSql(Common.GetDBName(DBName), sql) > 0;
		}

		/// <summary>
		/// 删除设定绑定IMIE设备
		/// </summary>
		/// <param name="DBName">数据库名称</param>
		public bool DelPhoneIMIE(string DBName, string IMIE) {
			// Removes every row with this IMIE whatever its deleted value, rather than setting the
			// flag.
			string sql = string.Concat("delete from appBindPhoneWithTotall where phoneIMIE='", EscapeSqlValue(IMIE), "'");
			return DbHelperSQLT.ExecuteSqlFromSql(Common.GetDBName(DBName), sql) > 0;
		}

		/// <summary>
		/// 用户绑定到的号码
		/// </summary>
		public string UserBindPhone(string DBName, string IMIE, string LoginID) {
			try {
				string[] sqStrings = new string[4];

				// The phone number is looked up by loginId alone.
				sqStrings[0] = "where loginId='";
				sqStrings[1] = EscapeSqlValue(LoginID);
				sqStrings[2] = "'";
				var temp = string.Concat(sqStrings);

				string sql = String.Concat("select phoneNum from appBindPhoneWithTotall ", temp);
				string phoneNum = DbHelperSQLT.GetSingleFromSql(Common.GetDBName(DBName), sql).ToString();

				// No bound number returns an empty string without the second query.
				if (string.IsNullOrEmpty(phoneNum)) {
					return "";
				}

				// Only placeholder {1} appears, so the count matches on the phone number only.
				string phonesql = string.Format("select count(id) int from appBindPhoneWithTotall where phoneNum='{1}'",
					EscapeSqlValue(LoginID), EscapeSqlValue(phoneNum), EscapeSqlValue(IMIE));

				return DbHelperSQLT.ExecuteSqlFromSql(Common.GetDBName(DBName), phonesql) > 0 ? phoneNum : "";

			} catch(Exception) {
				return "";
			}
		}

	}
}
