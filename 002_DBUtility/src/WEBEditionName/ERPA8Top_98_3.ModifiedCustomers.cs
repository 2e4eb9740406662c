/*
 * Supplies two data lookups: a paged, filtered list of modified customer records and the full
 * login user table. Each non-blank filter argument appends an "AND ..." fragment, with string
 * values quote-doubled, and the fragment and page row numbers are formatted into a stored SQL
 * template.
 */
using Model;
using System;
using System.Data;
using System.Linq;
using DBUtility;

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataTable GetModifyCustomerTableList(string userValue, string submitValue, string auditValue, string typeValue, string startDate, string endDate, string btypeID, int page, int pageSize, string dBName, ref int total)
        {
            DataTable dt = new DataTable();
            // Each fragment begins with AND and ends with a space, so fragments can be chained in
            // any order.
            string whereStr = string.Empty;
            if (!string.IsNullOrWhiteSpace(typeValue))
            {
                whereStr += string.Format("AND t_BD_Btype.FTypeID = '{0}' ", EscapeSqlLiteral(typeValue));
            }
            if (!string.IsNullOrWhiteSpace(btypeID))
            {
                whereStr += string.Format("AND t_BD_Btype.ID = '{0}' ", EscapeSqlLiteral(btypeID));
            }
            if (!string.IsNullOrWhiteSpace(submitValue))
            {
                // Only the exact, case-sensitive string "true" selects rows whose state is 1; any
                // other non-blank value selects rows whose state is not 1.
                if (submitValue.Equals("true"))
                {
                    whereStr += string.Format("AND t_BD_ModifyCustomer.FSubmitCheckState = 1 ");
                }
                else
                {
                    whereStr += string.Format("AND t_BD_ModifyCustomer.FSubmitCheckState <> 1 ");
                }
            }
            if (!string.IsNullOrWhiteSpace(userValue))
            {
                whereStr += string.Format("AND C.Fname_l2 = N'{0}' ", EscapeSqlLiteral(userValue));
            }
            // The date range is applied only when both ends are given; a single date on its own is
            // ignored.
            if (!string.IsNullOrWhiteSpace(startDate) && !string.IsNullOrWhiteSpace(endDate))
            {
                string[] str = {whereStr, "AND Date BETWEEN '", EscapeSqlLiteral(startDate), "' AND '", EscapeSqlLiteral(endDate),
                "' "};
                whereStr = string.Concat(str);
            }
            DbContext dbContext = PetaPoco.DbConfigHelp.GetDbContext(dBName);
            DataTable[] dts;
            try
            {
                // Placeholders 1 and 2 are the first and last row numbers of the page: page 2 with
                // pageSize 20 gives rows 21 through 40.
                string sql = string.Format(KFAA8Top.ERPA8.CustomerModify.GetTabelList, whereStr, (page - 1) * pageSize + 1, page * pageSize);
                dts = dbContext.GetDataTables(sql, null, null, null, CommandType.Text);
                // The template returns several result sets, and the rows come from the second one.
                // TotalNum is read from that set's first row. If only one set comes back, an empty
                // table is returned; then, or when the second set has no rows, total keeps its
                // incoming value.
                if (dts.Count() > 1)
                {
                    dt = dts[1];
                    if (dt.Rows.Count > 0)
                        total = Convert.ToInt32(dt.Rows[0]["TotalNum"]);
                }
            }
            finally
            {
                // Runs even when the query throws, so the context is released while the exception
                // still reaches the caller.
                if (dbContext != null)
                    dbContext.Dispose();
            }
            return dt;
        }

        public override DataTable GetLoginUserList(string DbName)
        {
            string str = string.Format("Select * from T_Sec_User");
            // Returns every column and row of T_Sec_User from the database named by DbName.
            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DbName), str, true);
        }



    }
}
