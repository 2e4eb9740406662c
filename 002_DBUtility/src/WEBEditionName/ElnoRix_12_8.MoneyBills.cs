/*
 * Runs money-bill and employee queries against the database named by DBName. Each method builds
 * SQL text from decrypted fragments and caller values, and sends it through DbHelperSQL on a new
 * DbContext made from DbContext.SysTemDBName and DBName. Single-quoted literals are built from
 * values passed through EscapeSqlValue. The list method's optional filters go to
 * StringPlus.GetWhereSql instead. The list method builds one filter string and uses it for both a
 * row-count query and a paged query. No state is shared between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Singletons;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// From only decides whether the loginID filter is added. Its content is never read.
        /// </summary>
        public override DataTable GetEmployeeAll(string DBName, string loginID, string From)
        {
            DataTable dt = new DataTable();
            string wherefrom = string.Empty;
            // When From is null, empty or whitespace, wherefrom stays empty, so the format slot
            // below is filled with nothing and no loginID filter applies.
            if (String.IsNullOrWhiteSpace(From) == false)
            {
                // loginID is placed between two fixed fragments with its quotes doubled, so O'Neil
                // becomes O''Neil.
                wherefrom = DESEncrypt.Decrypt("3LJGTd3Bi5Br99dhh7wKGbnMnv8bREFj3+pDEPwkiVblUSovt1B3gNCtbBtaXNtXitQL3zxDsjDDDi/PPlAFbQ==") + EscapeSqlValue(loginID) + StringResources.GetString(2527423);
            }
            DbContext dbcontext = new DbContext(DbContext.SysTemDBName, DBName);
            try
            {
                string sql = string.Format(DESEncrypt.Decrypt("aNrjlJhpjKSy3sCldEnOhcm57Qj3xbMSRq+AhJWJFLhGQ8RuNuWb/8hzfNMg3WDn2e9Ft39c6GKbv8bk7HwNTEzEpL2A/LuIiXFErXvAf7rH9fuu"), wherefrom);
                // Returns the table at index EnumState.零.ToInt() of the query's DataSet.
                dt = DbHelperSQL.Query(dbcontext, sql, null, null, (int?)null, CommandType.Text).Tables[EnumState.零.ToInt()];
            }
            finally
            {
                // The finally block disposes the context whether the query returns or throws. A
                // thrown exception still propagates to the caller.
                if (dbcontext != null) dbcontext.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// Each non-blank argument adds one clause to the filter string, in the order shown. Blank
        /// arguments add nothing, so all-blank input leaves the filter empty.
        /// </summary>
        public override DataTable GetMoneyBillTableList(string beginbilldate, string endbilldate, string beginusedate, string endusedate, string loginid, string btypeid, string moneyname, string ExplainName, string billtypeid, string state, string atypeid, string accountid, int page, int pagesize, ref int count, string DBName)
        {
            string GetMoneyBilltableListWhere = "";
            // Both ends must be non-blank. Giving only beginbilldate adds no bill-date clause.
            if ( (string.IsNullOrWhiteSpace(beginbilldate) == false && string.IsNullOrWhiteSpace(endbilldate) == false) )
            {
                // Six slots are concatenated in order: the current filter, a decrypted prefix, the
                // escaped start, a literal "~", the escaped end and a decrypted suffix. With start
                // X and end Y this appends prefix + X~Y + suffix.
                string[] paramsArray = new string[EnumState.六.ToInt()];
                paramsArray[EnumState.零.ToInt()] = GetMoneyBilltableListWhere;
                paramsArray[EnumState.一.ToInt()] = DESEncrypt.Decrypt("3wjdELJ9c0WOO/XIcojMMh9TGg+JySzLa4PBAjJPpQY=");
                paramsArray[EnumState.二.ToInt()] = EscapeSqlValue(beginbilldate);
                paramsArray[EnumState.三.ToInt()] = "~";
                paramsArray[EnumState.四.ToInt()] = EscapeSqlValue(endbilldate);
                paramsArray[EnumState.五.ToInt()] = DESEncrypt.Decrypt("RIN0sZNNJ6s=");
                GetMoneyBilltableListWhere = string.Concat(paramsArray);
            }
            // Uses the same six-slot layout as the bill-date block with a different prefix, and
            // appends after whatever that block produced.
            if ((string.IsNullOrWhiteSpace(beginusedate) == false && string.IsNullOrWhiteSpace(endusedate) == false))
            {
                string[] paramsArray = new string[EnumState.六.ToInt()];
                paramsArray[EnumState.零.ToInt()] = GetMoneyBilltableListWhere;
                paramsArray[EnumState.一.ToInt()] = DESEncrypt.Decrypt("3wjdELJ9c0WOO/XIcojMMpKjEHdNVuZf0dOooI/SKJmnGeDjTyTbgLW4xzayConf");
                paramsArray[EnumState.二.ToInt()] = EscapeSqlValue(beginusedate);
                paramsArray[EnumState.三.ToInt()] = "~";
                paramsArray[EnumState.四.ToInt()] = EscapeSqlValue(endusedate);
                paramsArray[EnumState.五.ToInt()] = DESEncrypt.Decrypt("RIN0sZNNJ6s=");
                GetMoneyBilltableListWhere = string.Concat(paramsArray);
            }
            if (string.IsNullOrWhiteSpace(loginid) == false)
            {
                // Each remaining filter passes the current string, a column fragment, the raw
                // value and a trailing fragment to StringPlus.GetWhereSql, and keeps the result as
                // the new filter.
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("G5TD9nikO6WIu57VHTBgb+TaVrW+WmLUAQsX2qh37bQ="), loginid, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            if (string.IsNullOrWhiteSpace(btypeid) == false)
            {
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("34AM++65zXKB1OLGPaKYases4vqGMcVG/3vOm2hd1po="), btypeid, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            if (string.IsNullOrWhiteSpace(moneyname) == false)
            {
                // moneyname and ExplainName share a trailing fragment that differs from the one
                // used by the id filters above.
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("3AScx/+QcqjU+dgbjeGZB2J54dacexmFsN8GsfcUS8o="), moneyname, DESEncrypt.Decrypt("pzqcLoV0JSc="));
            }
            if (string.IsNullOrWhiteSpace(ExplainName) == false)
            {
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("s5AhDtyZJcnmZE+UQVQuCvFh3dU3ujCR"), ExplainName, DESEncrypt.Decrypt("pzqcLoV0JSc="));
            }
            if (string.IsNullOrWhiteSpace(billtypeid) == false)
            {
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("ZsWGFicyyFMbw+1RLSBnn9lu7NXiitYy9EVRUUtkNT0="), billtypeid, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            if (string.IsNullOrWhiteSpace(state) == false)
            {
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("HbfC9m14ND5YWFadUULHo1pylA+3XOm7tToqIOs53l0="), state, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            if (string.IsNullOrWhiteSpace(atypeid) == false)
            {
                // atypeid and accountid take their trailing fragment from
                // StringResources.GetString(50560) instead of a decrypted string.
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("VwY7G7WkV/BSoyJM8NTUU/NP3e1selOf1ulobMLxf+8="), atypeid, StringResources.GetString(50560));
            }
            if (string.IsNullOrWhiteSpace(accountid) == false)
            {
                GetMoneyBilltableListWhere = StringPlus.GetWhereSql(GetMoneyBilltableListWhere, DESEncrypt.Decrypt("EERsc1MAulplEmauQhGgZ33OJYeGvdBc3U27Low9Mtw="), accountid, StringResources.GetString(50560));
            }
            // count is set from Rows.Count of the filtered query's result table, so it does not
            // depend on page or pagesize.
            count = Convert.ToInt32(DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), string.Format(DESEncrypt.Decrypt("3l3vbVetxHaaP+ZJhgMD0KAHbzax3iSPI/wOFX5MPM+9M4IqALTAB4YOncIZTQOsvyaiU2ufFqzFLCYOmXj0yg=="), GetMoneyBilltableListWhere), null).Tables[EnumState.零.ToInt()].Rows.Count);
            // Format slots are pagesize, the filter, then page. The filter is the same string used
            // for count, so the total and the page agree.
            return DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), string.Format(DESEncrypt.Decrypt("vlWul3p+CnmOE6j71srRtyGDUn9AcNNt3gWkUmQ82WOe3vvq5myt5bhFXtMZosRj2TnvTRpzZ79duO8kdaD8CQ=="), pagesize, GetMoneyBilltableListWhere, page), null).Tables[EnumState.零.ToInt()];
        }
        public override string GetTypeIDByUserCode(string usercode, string DBName)
        {
            // The escaped usercode sits between a decrypted prefix and a StringResources fragment.
            // The scalar is turned into a string by EnumerableHelper.ToStr.
            return EnumerableHelper.ToStr(DbHelperSQL.GetSingle(new DbContext(DbContext.SysTemDBName, DBName), DESEncrypt.Decrypt("3l3vbVetxHaaP+ZJhgMD0C6+5XVhNN4JpN+atyB1z4o52nQf0lsj57MfXXVEDJ/a/8up42KmC6WFipqyDDZntw==") + EscapeSqlValue(usercode) + StringResources.GetString(485680)));
        }
        public override int GetTypeIDByUserCode(string busercode, string logincode, string bfullname, string fullname, string DBName)
        {
            // Format slots are filled in the order busercode, fullname, logincode, bfullname,
            // which is not the parameter order.
            string sql = string.Format(DESEncrypt.Decrypt("ozCzfZcKdrSzdZX9ZV2Z3VycyF10ADkiWCj3fx0z0h6LfIsM9KKiEW5oXS1tSgN7"), EscapeSqlValue(busercode), EscapeSqlValue(fullname), EscapeSqlValue(logincode), EscapeSqlValue(bfullname));
            // The scalar is cast straight to int, so a null or non-int result throws at the cast.
            return (int)DbHelperSQL.GetSingle(new DbContext(DbContext.SysTemDBName, DBName), sql);
        }
        public override int GetNumByBUserCode(string busercode, string DBName)
        {
            // Uses one format slot, filled with the escaped busercode. The direct int cast behaves
            // like the one above.
            return (int)DbHelperSQL.GetSingle(new DbContext(DbContext.SysTemDBName, DBName), string.Format(DESEncrypt.Decrypt("3l3vbVetxHaaP+ZJhgMD0HTbonL9dV0ilRNKCN54LZSc52KUn3OOuyIHYmAeip/Pm7Buqfe3L5xGn8OAQNHfEg=="), EscapeSqlValue(busercode)));
        }
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote. A null value stays null, which string concatenation and
            // string.Format render as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
