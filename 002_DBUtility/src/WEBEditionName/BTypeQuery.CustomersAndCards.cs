/*
 * Queries customer records and card-issue records, building each SQL statement from fragments
 * fetched by module code through GetSQLFromModuleCode, with values such as parid, name and dates
 * passed through EscapeSqlValue before they are spliced in. Each method resolves a DbContext for
 * the named database, runs the text through a D_ helper, and returns either a DataTable or an
 * integer read from the first cell. Paging arguments are formatted into the templates as the first
 * and last row numbers to return.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery: BaseWEBEditionName
    {
        /// <summary>
        /// Each later assignment replaces sqlCustomer rather than appending to it, so a non-blank
        /// btypeid wins over name, name wins over parid, and a blank parid falls back to fragment
        /// 91220 nested into the 10300 template.
        /// </summary>
        public override DataTable GetCustomer(string btypeid, string name, int pagesize, int page, string parid, string DBName)
        {
            string sqlCustomer = "";
            if (string.IsNullOrWhiteSpace(parid))
                sqlCustomer = this.GetSQLFromModuleCode("10300", this.GetSQLFromModuleCode("91220"));
            else
                sqlCustomer = this.GetSQLFromModuleCode("10300", EscapeSqlValue(parid));

            if (!string.IsNullOrWhiteSpace(name))
                sqlCustomer = this.GetSQLFromModuleCode("911", EscapeSqlValue(name));
            if (!string.IsNullOrWhiteSpace(btypeid))
                sqlCustomer = this.GetSQLFromModuleCode("91217", EscapeSqlValue(btypeid));

            // page is treated as a row offset, not a page index: the template receives page+1 and
            // page+pagesize as first and last rows, so page=20, pagesize=10 selects rows 21 to 30,
            // and the next page needs page advanced by pagesize.
            string getAllCustsql = string.Format(this.GetSQLFromModuleCode("91016"), sqlCustomer, page + 1, page + pagesize);
            // Only the first table of the returned DataSet is used.
            return this.D_GetDataSet(this.GetDbContext(DBName), getAllCustsql).Tables[0];
        }

        public override DataTable GetCustomerAdds(string parid, string DBName, string showNoneLode)
        {
            string custsql = "";
            string whereNoneLodeSql = string.Empty;

            // A blank parid leaves custsql empty, so the final template receives no parent
            // condition.
            if (!string.IsNullOrWhiteSpace(parid))
            {
                // parid is compared against the text stored for module code 10300; a match selects
                // fragment 97020 instead of filtering by parid.
                if (parid.Equals(this.GetSQLFromModuleCode("10300")))
                {
                    custsql = custsql + string.Format(this.GetSQLFromModuleCode("97020"));
                }
                else
                {
                    custsql +=  this.GetSQLFromModuleCode("31001", EscapeSqlValue(parid));
                }
            }
            // showNoneLode is matched exactly, case-sensitively, against the texts for codes 911
            // and 91290; any other value leaves whereNoneLodeSql empty, so no extra condition is
            // applied.
            if (!string.IsNullOrWhiteSpace(showNoneLode))
            {
                if (showNoneLode.Equals(this.GetSQLFromModuleCode("911")))
                {
                    whereNoneLodeSql = this.GetSQLFromModuleCode("31002");
                }
                else if (showNoneLode.Equals(this.GetSQLFromModuleCode("91290")))
                {
                    whereNoneLodeSql = this.GetSQLFromModuleCode("31003");
                }
            }
            var getAllCustsql = this.GetSQLFromModuleCode("10926", custsql, whereNoneLodeSql);
            return this.D_GetDataSet(this.GetDbContext(DBName), getAllCustsql).Tables[0];
        }
        /// <summary>
        /// Builds the filter with the same precedence as GetCustomer (btypeid over name over
        /// parid), but uses fragment 31004 for btypeid and a template without paging arguments.
        /// </summary>
        public override int GetCustomerCount(string btypeid, string name, string parid, string DBName)
        {
            string sqlCustomer = "";
            if (string.IsNullOrWhiteSpace(parid))
                sqlCustomer = this.GetSQLFromModuleCode("10300", this.GetSQLFromModuleCode("91220"));
            else
                sqlCustomer = this.GetSQLFromModuleCode("10300", EscapeSqlValue(parid));

            if (!string.IsNullOrWhiteSpace(name))
                sqlCustomer = this.GetSQLFromModuleCode("911", EscapeSqlValue(name));
            if (!string.IsNullOrWhiteSpace(btypeid))
                sqlCustomer = this.GetSQLFromModuleCode("31004", EscapeSqlValue(btypeid));

            string getAllCustsql = string.Format(this.GetSQLFromModuleCode("31005"), sqlCustomer);
            // The first cell of the first row is converted to int by Util.GetIntValue.
            return Util.GetIntValue(this.D_GetFistRowColumnValue(this.GetDbContext(DBName), getAllCustsql));
        }
        /// <summary>
        /// Uses the same offset-style paging as GetCustomer; parid is escaped but not checked for
        /// blank.
        /// </summary>
        public override DataTable GetCustomerBack(int pagesize, int page, string parid, string DBName)
        {
            string getAllCustsql = string.Format(this.GetSQLFromModuleCode("91148"), EscapeSqlValue(parid), page + 1, page + pagesize);
            return this.D_GetDataSet(this.GetDbContext(DBName), getAllCustsql).Tables[0];
        }
        /// <summary>
        /// Count counterpart of GetCustomerBack, filtering on the same escaped parid.
        /// </summary>
        public override int GetCustomerCountBack(string parid, string DBName)
        {
            string getAllCustsql = this.GetSQLFromModuleCode("50004", EscapeSqlValue(parid));
            return Util.GetIntValue(this.D_GetFistRowColumnValue(this.GetDbContext(DBName), getAllCustsql));
        }
        public override DataTable GetCustomerCard(string begindate, string enddate, string btypeid, string loginid, int pageSize, int page, ref int count, string DBName)
        {
            //  发卡记录查询
            string whereSql = string.Empty;
            DataTable dtd = new DataTable();
            {
                // Conditions are appended in the order btypeid, loginid, begindate, enddate with
                // no separator added here, so how they join depends on the fragments themselves.
                if (!string.IsNullOrWhiteSpace(btypeid))
                {
                    whereSql += this.BuildConditionSql(true, this.GetSQLFromModuleCode("31006"), btypeid);
                }
                if (!string.IsNullOrWhiteSpace(loginid))
                {
                    // Each text value is escaped and wrapped between its opening fragment and the
                    // shared closing fragment 31008.
                    whereSql += this.GetSQLFromModuleCode("31007") + EscapeSqlValue(loginid) + this.GetSQLFromModuleCode("31008");
                }

                if (!string.IsNullOrWhiteSpace(begindate))
                {
                    whereSql += this.GetSQLFromModuleCode("31009") + EscapeSqlValue(begindate) + this.GetSQLFromModuleCode("31008");
                }

                if (!string.IsNullOrWhiteSpace(enddate))
                {
                    whereSql += this.GetSQLFromModuleCode("31010") + EscapeSqlValue(enddate) + this.GetSQLFromModuleCode("31008");
                }
                DbContext bdConn = this.GetDbContext(DBName);

                try
                {
                    // Here page is 1-based: page=3, pageSize=10 gives rows 21 to 30, unlike the
                    // offset style in GetCustomer.
                    string sqlCustomer = string.Format(this.GetSQLFromModuleCode("31011"), whereSql, (page - 1) * pageSize + 1, page * pageSize);
                    DataTable[] dss = this.D_GetDataTables(bdConn, sqlCustomer, null, null, null);
                    // The query is read as rows followed by a total; with fewer than two tables
                    // dtd stays an empty DataTable and count keeps the caller's value.
                    if (dss.Count() > 1)
                    {
                        dtd = dss[0];
                        count = Util.GetIntValue(dss[1].Rows[0][0].ToString());
                    }
                }
                finally
                {
                    // Disposed in finally so the context is released even when the query throws.
                    if (bdConn != null) bdConn.Dispose();
                }

                return dtd;
            }
        }
        /// <summary>
        /// contion is inserted into fragment 31012 as given.
        /// </summary>
        public override DataTable GetCustomerCardStat(string contion, ref DataTable dtTitle, string DBName)
        {
            DataTable dt = new DataTable();
            string getAllCustsql = string.Empty;
            try
            {
                DbContext bdConn = this.GetDbContext(DBName);
                try
                {
                    getAllCustsql = this.GetSQLFromModuleCode("31012", contion);
                    dt = this.D_GetData(bdConn, getAllCustsql);
                    // dtTitle is set to the same DataTable instance that is returned, not a copy.
                    dtTitle = dt;
                }
                finally
                {
                    if (bdConn != null)
                    {
                        bdConn.Dispose();
                    }
                }
            }
            catch (Exception)
            {

                // The catch only rethrows, keeping the original stack trace.
                throw;
            }
            return dt;
        }
        public override DataTable GetDetails(string billnumberid, string DBName)
        {
            DataTable[] dss = new DataTable[0];
            DataTable dtDetails = new DataTable();
            DbContext bdConn = this.GetDbContext(DBName);
            try
            {
                string sqlDetail = this.GetSQLFromModuleCode("31013", EscapeSqlValue(billnumberid));
                // When more than one result set comes back, the fourth (index 3) is returned;
                // otherwise the method returns an empty DataTable.
                dss = this.D_GetDataTables(bdConn, sqlDetail);
                if (dss.Count() > 1)
                {
                    dtDetails = dss[3];
                }
            }
            finally
            {
                if (bdConn != null) bdConn.Dispose();
            }
            return dtDetails;
        }

    }
}
