/*
 * Builds and runs the SQL Server queries behind the review of customer data change requests. The
 * paged list turns each optional filter into an extra " and ..." clause after a fixed "where 1=1".
 * It numbers the matching Modify_Btype rows by ID in a CTE, and one batch returns both the
 * requested page and the count of every match, which is written to total. Text filters pass
 * through EscapeSqlValue before being formatted into quoted literals. The login user list reads
 * employee IDs and accounts over a separate connection path.
 */
using DBUtility;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 用户修改资料审核/行政管理-后台用户账户审核资料修改
    /// </summary>
    internal partial class BTypeQuery : BaseWEBEditionName
    {





        /// <summary>
        /// 获取分页个人修改客户列表
        /// </summary>
        /// <param name="userValue">审核人账号</param>
        /// <param name="submitValue">审核状态:通过 ，未通过 </param>
        /// <param name="auditValue">上传状态</param>
        /// <param name="typeValue">考核类型</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="btypeID">客户</param>
        /// <param name="page">查询页码</param>
        /// <param name="pageSize">行数</param>
        /// <param name="total">总行数</param>
        /// <param name="dBName">数据库名称</param>
        /// <returns></returns>
        public override DataTable GetModifyCustomerTableList(string userValue, string submitValue, string auditValue, string typeValue, string startDate,
            string endDate, string btypeID, int page, int pageSize, string dBName, ref int total)
        {
            // Returned as an empty table with no columns when the batch yields fewer than two
            // result sets; total is then left unchanged.
            DataTable dataTable = new DataTable();

            // Every clause starts with " and ", so any combination of filters can follow "where
            // 1=1" without extra joining logic.
            string strTJ = string.Empty;//条件

            if (false == string.IsNullOrEmpty(typeValue))
            {
                strTJ = strTJ + string.Format(" and T.TypeClass = '{0}'", EscapeSqlValue(typeValue));
            }
            if (false == string.IsNullOrEmpty(btypeID))
            {
                // The customer text is matched as a substring against the name and three code
                // columns, so one value can match several customers.
                strTJ = strTJ + string.Format(" and T.BtypeID in (select BtypeID from BType where(BtypeName like '%{0}%' or EnCode like '%{0}%' or Pycode like '%{0}%' or Erpcode like '%{0}%'))", EscapeSqlValue(btypeID));
            }
            if (false == string.IsNullOrEmpty(submitValue))
            {
                // "9213" keeps requests with Statu 1 (shown as 同意), and any other non-empty value
                // keeps Statu -1. An empty value applies no status filter at all.
                if ("9213".Equals(submitValue))
                {
                    strTJ = strTJ + " and T.Statu = '1'";
                }
                else
                {
                    strTJ = strTJ + " and T.Statu = '-1'";
                }
            }
            if (false == string.IsNullOrEmpty(auditValue))
            {
                // The upload state maps as in the unpaged list: "9213" keeps requests that have a
                // submitter, and any other non-empty value keeps those without one.
                if ("9213".Equals(auditValue))
                {
                    strTJ = strTJ + " and T.SubmitID is not null";
                }
                else
                {
                    strTJ = strTJ + " and T.SubmitID is null";
                }
            }
            if (false == string.IsNullOrEmpty(userValue))
            {
                // AO is the employee joined on AuditID, so this filters by the reviewer's account,
                // not the submitter's.
                strTJ = strTJ + string.Format(" and AO.Account = '{0}'", EscapeSqlValue(userValue));
            }
            // Applied only when both dates are given; a range with one end missing adds no date
            // filter. The between test includes both ends.
            if (false == string.IsNullOrEmpty(startDate) && false == string.IsNullOrEmpty(endDate))
            {
                strTJ = strTJ + string.Format(" and T.{0} between cast('{1}' as datetime) and cast('{2}' as datetime) ", "Adddate", EscapeSqlValue(startDate), EscapeSqlValue(endDate));
            }

            // Page bounds: page 3 with pageSize 10 gives firstrow 21 to 30. The count runs over
            // all of A, not just the page. When a BType row has a parentid other than null or
            // '90388', the name, Attr and Area are taken from the parent row.
            string sqlText = string.Format(@"WITH A AS(
                              SELECT ROW_NUMBER() OVER (ORDER BY T.ID) AS firstrow,
                                     ROW_NUMBER() OVER (ORDER BY T.ID) AS lastrow,
									 r3.BtypeID,r3.BtypeClassCode,case  when T.SubmitID='' then '' 
                        when T.SubmitID is null then '' 
                        when T.SubmitID!='' then E.Account END SubmitID,case  when T.AuditID='' then '' 
                        when T.AuditID is null then '' 
                        when T.AuditID!='' then AO.Account END AuditID,
                          case when isnull(r3.parentid,'90388')='90388' 
                         then r3.BtypeName else (select top 1 BtypeName from btype where BtypeID=r3.parentid) end as BtypeName,T.Principal,T.Tel,T.Phone,T.AddrList,
                         case when isnull(r3.parentid,'90388')='90388' then T.Attr else 
                         (select top 1 Attr from btype where BtypeID=r3.parentid) end as Attr ,case when isnull(r3.parentid,'90388')='90388' then 
                         T.Area else (select top 1 Area from btype where BtypeID=r3.parentid) end as Area,T.VisitDay,T.ARCredit,case when T.Statu=1 then '同意' else '拒绝'
                                    end as Statu,T.Statu as str,T.submitid as Gusmetid,T.AuditID as Auditidzt,T.BtypeClassCode as btypeClass,T.SubmitDate
                                     
                      FROM Modify_Btype T  left join BType r3 on r3.BtypeID=T.BtypeID left join SM_Emp E
                        on T.submitid=E.EmpID left join SM_Emp AO on T.AuditID=AO.EmpID where 1=1 {0}
                                          )
                      SELECT firstrow,lastrow,Principal,Tel,Phone,AddrList,Attr,Area,VisitDay,ARCredit,Statu,str,Gusmetid,Auditidzt,Btypeclass,BtypeID,SubmitDate
                                          FROM A
                      WHERE firstrow>={1} AND firstrow<={2};
                      SELECT COUNT(1) FROM A
                                      ", strTJ, (page-1) * pageSize+1, page * pageSize);
            DataTable[] ImportResult;
            using (DbContext mysqlcontext = DbContextFactory.Instance.CreateDbContext(dBName))
            {
                // The two statements in sqlText come back as two tables: the page rows first, then
                // the count.
                ImportResult = mysqlcontext.ExecuteDataTables(sqlText, null, null, null, CommandType.Text);
                if (ImportResult.Count() > 1)
                {
                    dataTable = ImportResult[0];
                    // The count is the first cell of the second table.
                    total = Convert.ToInt32(ImportResult[1].Rows[0][0]);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 获取登录用户
        /// </summary>
        /// <returns></returns>
        public override DataTable GetLoginUserList(string DbName)
        {
            // Lists every employee, unfiltered, ordered by EmpID.
            string sqlText = "select EmpID,Account from SM_Emp order by EmpID ";
            // Uses the connection string resolved for DbName instead of DbContextFactory, and
            // returns the first table of the data set.
            return DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DbName), sqlText).Tables[0];
        }

        /// <summary>
        /// 转义拼接到SQL语句中的文本值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps the value inside its quoted literal. A null passes
            // through, and string.Format renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
