/*
 * Pages through scheme records, meaning customer rows joined to ARunTimeScheme, for a query model.
 * It returns one page as a DataTable and reports the total through the ref argument. It first
 * resolves the customer ID, withholding account or account name into one CustomerID through
 * lookups on the customer table. It then builds a shared WHERE fragment and one shared
 * DynamicParameters set. A rows value of 199 takes a shorter path that counts distinct customers;
 * any other value adds IP and remark filters and counts distinct schemes. Both paths send the
 * count and page statements as one batch and read the count first.
 */
using Dapper;
using Model;
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        #region 会员二次签约款项查询

        /// <summary>
        /// 会员二次签约款项查询（简要）
        /// </summary>
        public override DataTable GetWltCusPhoneSign(
            GetWltCusPhoneSignModel data,
            ref int total,
            string DBName)
        {
            // All lookups and both final batches run on this one connection, which is disposed
            // when the method returns from either path.
            using (var conn = _commfun.WebDBconn(SysEnum.CurrSystem.WEB, DBName))
            {
                // customerno and CustomerId are shared by the three lookup blocks below, so later
                // blocks overwrite what earlier ones found.
                string customerno = "";
                string CustomerId = "";
                string withholdingaccount = "";
                string withholdingaccountname = "";
                // rSql first holds each lookup statement in turn, then is cleared and reused as
                // the extra WHERE conditions.
                string rSql = "";
                // Used when no usable orderbyall is given; both paging calls receive this value as
                // the sort field.
                string sortField = "FromAccount";
                var parameters = new DynamicParameters();
                #region 查询条件拼接

                // Each lookup block runs when its input is non-empty or when rows is not 199. So
                // for any other page size all three run even with empty inputs, and only with rows
                // equal to 199 are the empty ones skipped.
                if (!_commfun.IsNullOrEmpty(data.CustomerID) || data.rows != 199)
                {
                    rSql = $"SELECT customerno FROM customer WHERE relacustid = 1 and delstatus = 1 and isdeleted = 0 " +
                        $"AND CustomerID =@CustomerID ";

                    // The number found here is only a bridge: it is looked up again to get the
                    // CustomerID that the filter actually uses.
                    customerno = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>
                    {
                        { "@CustomerID", data.CustomerID}
                     });
                    // If no number comes back, CustomerId is left as it was, so an earlier block's
                    // match survives.
                    if (!_commfun.IsNullOrEmpty(customerno))
                    {
                        rSql = "SELECT CustomerID FROM customer WHERE relacustid = 1 and delstatus = 1 and isdeleted = 0 " +
                            "AND customerno =@customerno";

                        CustomerId = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>{
                        { "@customerno", customerno }
                     });
                    }
                }
                // Same two-step lookup keyed on AccountNo. A match here replaces the CustomerId
                // found by the ID lookup above.
                if (!_commfun.IsNullOrEmpty(data.WithholdingAccount) || data.rows != 199)
                {
                    rSql = $"SELECT customerno FROM customer WHERE relacustid = 1 and delstatus = 1 and isdeleted = 0 " +
                        $"AND AccountNo =@WithholdingAccount";

                    customerno = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>{
                        { "@WithholdingAccount", data.WithholdingAccount }
                     });
                    if (!_commfun.IsNullOrEmpty(customerno))
                    {
                        rSql = "SELECT CustomerID FROM customer WHERE delstatus = 1 and isdeleted = 0 and relacustid = 1" +
                            "AND customerno =@customerno";

                        CustomerId = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>{
                        { "@customerno", customerno }
                     });
                    }
                }

                // Same lookup keyed on CustomerName. It runs last, so when several inputs match,
                // the name match decides the CustomerId used in the filter.
                if (!_commfun.IsNullOrEmpty(data.WithholdingAccountName) || data.rows != 199)
                {
                    rSql = $"SELECT customerno FROM customer WHERE relacustid = 1 and delstatus = 1 and isdeleted = 0 " +
                        $"AND CustomerName =@WithholdingAccountName";

                    customerno = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>{
                        { "@WithholdingAccountName", data.WithholdingAccountName }
                     });
                    if (!_commfun.IsNullOrEmpty(customerno))
                    {
                        rSql = "SELECT CustomerID FROM customer WHERE delstatus = 1 and isdeleted = 0 and relacustid = 1" +
                            "AND customerno =@customerno";

                        CustomerId = conn.ExecuteSingle<String>(rSql, new Dictionary<String, Object>{
                        { "@customerno", customerno }
                     });
                    }
                }

                // Cleared so the lookup SQL left in rSql does not end up in the WHERE clause; from
                // here rSql only collects conditions that start with " and".
                rSql = "";
                // An empty CustomerId adds no customer condition, so the query then spans all
                // non-deleted customers.
                if (!_commfun.IsNullOrEmpty(CustomerId))
                {
                    rSql += " and c.CustomerID = @CustomerId";
                    parameters.Add("@CustomerId", CustomerId);
                }
                // The name is wrapped in % on both sides, so "abc" matches any scheme name
                // containing abc.
                if (!_commfun.IsNullOrEmpty(data.schemeName))
                {
                    rSql += " and s.SchemeName like @schemeName";
                    parameters.Add("@schemeName", "%" + data.schemeName + "%");
                }
                // orderbyall is placed into SQL as text, so it is cleared when it holds any of the
                // listed characters or anything besides letters, digits, underscore, dot and
                // space. "createtime desc" passes and becomes the sort field; "a,b" or "x;y" is
                // emptied and FromAccount is used.
                if (!_commfun.IsNullOrEmpty(data.orderbyall)
                    && (data.orderbyall.IndexOf("]", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf("'", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf(";", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf(":", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf(",", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf("\"", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf("[", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf("=", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf("<", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.IndexOf(">", StringComparison.OrdinalIgnoreCase) != -1
                    || data.orderbyall.Any(ch => !char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != ' ')))
                {
                    data.orderbyall = "";
                }
                if (!_commfun.IsNullOrEmpty(data.orderbyall))
                {
                    sortField = data.orderbyall;
                }

                #endregion
                // Every query built below embeds this same fragment, e.g. " WHERE (c.IsDeleted =
                // 0)  and c.CustomerID = @CustomerId" when a customer was resolved.
                string sqlWhere = _commfun.String_Format(" WHERE (c.IsDeleted = 0) {0} ", rSql);

                #region 大数据查询脚本拼接

                // With rows equal to 199 the IP and remark filters are never applied; only the
                // CustomerId and scheme-name conditions are.
                if (data.rows == 199)
                {
                    // Counts distinct c.CustomerID over the joined rows, so the total here is a
                    // number of customers, not of schemes.
                    string selectCountQuery = WebSqlBuilder.SelectCountReturnQuery(string.Format(@" 
                                            c.customerno AS WithholdingAccount, c.customername AS WithholdingAccountName
                                            FROM customer c 
                                            INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON c.customerid = s.accountid
                                            left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                                            left join ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId
                                            {0} ", sqlWhere), " distinct  c.CustomerID ");

                    // The first SQL gives the output columns and the second the distinct key set
                    // to page over. Page and rows come from the model, and sorting is descending
                    // by sortField with ss.s_createtime passed as the extra column.
                    string bigDataSelectQuery = WebSqlBuilder.SelectJoinDataPageSqlReturnQuery(
                        @"SELECT
                        i.customerno AS FromAccount, i.customername AS FromAccountName,
                        c.customerno AS WithholdingAccount, c.customername AS WithholdingAccountName,
                        case s.stopscheme when 1 then '是' else '否' end as stopscheme , s.schemename, s.effectivetime, 
                        cast(Substring(s.schemeremark, 0, 50) as nvarchar(50)) as schemeremark,
                        '查看' as dbkind,
                        s.createtime, s.status, s.deletestatus
                        FROM customer c 
                        INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON c.customerid = s.accountid
                        left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                        left join  ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId 
                        inner join customer as i on i.customerid=s.chargeaccountid ",
                        string.Format(@"select distinct s.CustomerID,s.deletestatus,
                        s.createtime as s_createtime,s.SchemeId,s.status,s.effectivetime,s.stopscheme 
                        FROM customer c INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON c.customerid = s.accountid
                        left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                        left join  ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId
                        {0} ", sqlWhere), data.page, data.rows, false, sortField, WebSqlBuilder.DESC, "ss.s_createtime");

                    int bigDataTotal = 0;
                    // Count and page statements go in one batch and share one parameter set, so
                    // every @name added above must be used by both or be harmless to both.
                    DataTable bigDataResult = conn.QueryReader(
                        string.Format(@"{0} {1}", selectCountQuery, bigDataSelectQuery),
                        parameters, null, true, null, CommandType.Text)
                        .AfterExecuteQuery((reader) =>
                        {
                            // The first result set holds one row whose first column is the count;
                            // if it has no row the total stays 0.
                            if (reader.Read())
                            {
                                bigDataTotal = (int)WebSqlBuilder.ConvertToInt64(reader.GetValue(0));
                            }
                            // The page rows come from the second result set; when there is none
                            // the method returns null rather than an empty table.
                            return reader.NextResult() ? reader.GetDataTable() : null;
                        });
                    // total is assigned only after the reader callback has run, so it always
                    // matches the batch that produced the returned table.
                    total = bigDataTotal;
                    return bigDataResult;
                }

                #endregion
                string cusip = string.Empty;
                string keysSql = string.Empty;
                // IP and remark conditions are chained into one string, e.g. " and IpAddress like
                // @cusip and ResultRemark like @remark", both with % on each side of the input.
                if (!_commfun.IsNullOrEmpty(data.cusip))
                {
                    cusip = _commfun.String_Format("{0} and IpAddress like @cusip", cusip);
                    parameters.Add("@cusip", "%" + data.cusip + "%");
                }
                if (!_commfun.IsNullOrEmpty(data.remark))
                {
                    cusip = _commfun.String_Format("{0} and ResultRemark like @remark", cusip);
                    parameters.Add("@remark", "%" + data.remark + "%");
                }
                // With no IP or remark given this becomes "select schemeid from
                // ARunTimeSchemeStatus where 1=1", which lets every scheme with a status row
                // through the IN filter.
                string keysSql2 = string.Format(@"
                select schemeid from ARunTimeSchemeStatus where 1=1 {0} ",
                _commfun.String_Format("{0}", cusip));
                // keysSql starts empty, so the result is just keysSql2 with a leading space, ready
                // to sit inside the IN (...) clauses.
                keysSql = _commfun.String_Format("{0} {1}", keysSql, keysSql2);

                #region 默认查询

                //默认查询
                string sql1 = _commfun.String_Format(@"
                select count(distinct schemeid) as rowsnum from 
                (select distinct  c.CustomerID, s.SchemeId,
                            cast(Substring(effectivetime, 0, 19) as datetime) as effectivetime1 ,
                            row_number() over(partition by s.SchemeId order by s.SchemeId)num
                    from 
                            customer as c inner join fafst_capital..ARunTimeScheme as s on c.customerid=s.accountid
                            inner join customer as i on i.customerid=s.chargeaccountid
                            left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                            left join ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId
                    {0}  and s.SchemeId in ({1})) t",
                sqlWhere, keysSql);
                // The inner distinct set ss applies the shared WHERE; the outer joins re-expand
                // each matched customer to all its schemes, then keep only those whose schemeid
                // passed the status subquery.
                string sql2 = _commfun.String_Format(@"
                select t_rows1.* from (
                    select s.CustomerID,i.customerno AS FromAccount, i.customername AS FromAccountName,
                c.customerno AS WithholdingAccount, c.customername AS WithholdingAccountName,
                case s.stopscheme when 1 then '是' else '否' end as stopscheme , s.schemename, s.effectivetime, 
                cast(Substring(s.schemeremark, 0, 50) as nvarchar(50)) as schemeremark,
                '查看' as dbkind,
                s.createtime as s_createtime, s.status, s.deletestatus,s.SchemeId
                    from (select distinct  s.CustomerID,cast(Substring(effectivetime, 0, 19) as datetime) as effectivetime1
                    FROM customer c INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON c.customerid = s.accountid
                    left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                    left join  ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId
                    {0}
                    ) as ss
                INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON ss.CustomerID = s.accountid
                inner join customer as c on c.customerid=s.accountid
                inner join customer as i on i.customerid=s.chargeaccountid
                left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                left join  ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId  where s.schemeid in ({1}) ",
                                   sqlWhere, keysSql);
                // Unlike the 199 path, sorting falls back to t_rows.effectivetime1, the first 19
                // characters of effectivetime cast to datetime.
                string selectDataQuery = WebSqlBuilder.SelectJoinDataPageSqlReturnQuery(sql2,
                       string.Format(@"select distinct s.CustomerID,s.deletestatus,s.SchemeId,
                        s.createtime as s_createtime,s.SchemeId,s.status,s.effectivetime,s.stopscheme  ,
                        cast(Substring(effectivetime, 0, 19) as datetime) as effectivetime1 
                        FROM customer c INNER JOIN fafst_capital.dbo.ARunTimeScheme s ON c.customerid = s.accountid
                        left join  ARunTimeSchemeSetup on s.SettingId=ARunTimeSchemeSetup.SettingId 
                        left join  ARunTimeSchemeStatus st on st.SchemeId = s.SchemeId
                        {0} ", sqlWhere), data.page, data.rows, false, sortField, WebSqlBuilder.DESC, "t_rows.effectivetime1");

                #endregion

                int defaultTotal = 0;
                // Here the count statement from sql1 and the page statement are separated by a
                // semicolon. The reader logic is the same as the 199 path: the count comes from
                // the first result and the table from the second.
                DataTable defaultResult = conn.QueryReader(string.Format(@"{0};{1}", sql1, selectDataQuery),
                    parameters, null, true, null, CommandType.Text)
                    .AfterExecuteQuery((reader) =>
                    {
                        if (reader.Read())
                        {
                            defaultTotal = (int)WebSqlBuilder.ConvertToInt64(reader.GetValue(0));
                        }
                        return reader.NextResult() ? reader.GetDataTable() : null;
                    });
                // This total counts distinct SchemeId values, so it can be larger than the
                // customer count the 199 path would give for the same filters.
                total = defaultTotal;
                return defaultResult;
            }
        }
        #endregion

    }
}
