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
        /// 获取个人修改客户列表
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="uploadliginid"></param>
        /// <param name="shnehezt"></param>
        /// <param name="uploadzt"></param>
        /// <param name="stardate"></param>
        /// <param name="enddate"></param>
        /// <param name="customerId"></param>
        /// <param name="loginUser"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetModifyCustomerList(string datatype, string uploadliginid, string shnehezt, string uploadzt, string stardate, string enddate, string customerId, string loginUser, string DBName)
        {
            DataTable dataTable = new DataTable();
            string strTJ = string.Empty;//条件

            StringBuilder sql = new StringBuilder();
            if (false == string.IsNullOrEmpty(datatype))
            {
                // Each optional filter is skipped on null or empty input, so passing nothing lists
                // all requests with Checkout '3'.
                strTJ = strTJ + string.Format(" and  r3.BtypeClassCode ='{0}' ", EscapeSqlValue(datatype));
            }
            if (false == string.IsNullOrEmpty(uploadliginid))
            {
                strTJ = strTJ + string.Format(" and E.Account = '{0}'", EscapeSqlValue(uploadliginid));
            }
            if (false == string.IsNullOrEmpty(shnehezt))
            {
                //9213:通过 ，-1:未通过 
                if ("9213".Equals(shnehezt))
                {
                    strTJ = strTJ + " and r5.Statu = '1'";
                }
                else
                {
                    strTJ = strTJ + " and r5.Statu = '-1'";
                }
            }
            if (false == string.IsNullOrEmpty(uploadzt))
            {
                // Upload state uses the same code. "9213" keeps requests that have a submitter,
                // and any other non-empty value keeps those without one.
                if ("9213".Equals(uploadzt))
                {
                    strTJ = strTJ + " and r5.SubmitID is not null";
                }
                else
                {
                    strTJ = strTJ + " and r5.SubmitID is null";
                }
            }
            if (false == string.IsNullOrEmpty(loginUser))
            {
                strTJ = strTJ + string.Format(" and AO.Account = '{0}'", EscapeSqlValue(loginUser));
            }
            if (false == string.IsNullOrEmpty(stardate))
            {
                // The start date is inclusive and the end date below is exclusive, so a whole day
                // is covered by passing the next day as enddate.
                strTJ = strTJ + string.Format(" and r5.AuditDate >='{0}'", EscapeSqlValue(stardate));
            }
            if (false == string.IsNullOrEmpty(enddate))
            {
                strTJ = strTJ + string.Format(" and r5.AuditDate <'{0}'", EscapeSqlValue(enddate));
            }
            if (false == string.IsNullOrEmpty(customerId))
            {
                strTJ = strTJ + string.Format(" and r3.BtypeID = '{0}'", EscapeSqlValue(customerId));
            }

            // When parentid is null or '90388', the customer's own name, Attr and Area are shown.
            // Otherwise the first matching parent BType row supplies them. UNION removes duplicate
            // ID/key/label rows across the field branches.
            sql.Append(@" select r3.BtypeID,r3.BtypeClassCode,case  when r5.SubmitID='' then '' 
                        when r5.SubmitID is null then '' 
                        when r5.SubmitID!='' then E.Account END SubmitID,case  when r5.AuditID='' then '' 
                        when r5.AuditID is null then '' 
                        when r5.AuditID!='' then AO.Account END AuditID,
                          case when isnull(r3.parentid,'90388')='90388' 
                         then r3.BtypeName else (select top 1 BtypeName from btype where BtypeID=r3.parentid) end as BtypeName,r5.Principal,r5.Tel,r5.Phone,r5.AddrList,
                         case when isnull(r3.parentid,'90388')='90388' then r5.Attr else 
                         (select top 1 Attr from btype where BtypeID=r3.parentid) end as Attr ,case when isnull(r3.parentid,'90388')='90388' then 
                         r5.Area else (select top 1 Area from btype where BtypeID=r3.parentid) end as Area,r5.VisitDay,r5.ARCredit,case when r5.Statu=1 then '同意' else '拒绝'
                                    end as Statu,r5.Statu as str,r5.submitid as Gusmetid,r5.AuditID as Auditidzt,(select typevalue from enumtype where typeid=r5.TypeClass) as btypeClass,r5.SubmitDate
                                    from  (
                                    select ID,PrimaryKey,'经办人名' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Principal'
                                    union
                                    select ID,PrimaryKey,'座机' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Tel'
                                    union
                                    select ID,PrimaryKey,'手机号' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Phone'
                                    union
                                    select ID,PrimaryKey,'地址' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='AddrList'
                                    union
                                    select ID,PrimaryKey,'区域' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Area'
                                    union
                                    select ID,PrimaryKey,'客户等级' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Attr'
                                    )r4 left join
                                    BType r3 on r4.BtypeName=r3.BtypeName
                                     left join 
                                      Modify_Btype r5 on   r5.id=r4.id 
                                     left join SM_Emp E
                                     on r5.submitid=E.EmpID
                                     left join SM_Emp AO
                                     on r5.AuditID=AO.EmpID
                         ");
            // Every filter in strTJ begins with " and", so it must follow this where clause. Rows
            // with no matching BType record are dropped by the r3.id test, and only requests with
            // Checkout '3' are listed.
            sql.Append(" where r3.id is not null and r5.Checkout='3' " + strTJ + " order by r5.AuditDate desc ");
            dataTable = DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql.ToString()).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// 删除删除修改信息
        /// </summary>
        /// <param name="id">删修改信息(Modify_Btype.ID)</param>
        /// <returns>删除条目数</returns>
        public override int DeleteModifyBtype(string id, string DBName)
        {           
            // This returns the number of deleted rows, which is 0 when no request has this ID.
            string sql = string.Format(@"delete from Modify_Btype where ID='{0}'", EscapeSqlValue(id));

            return DbContext.ExecuteNonQuery(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql);
        }

        /// <summary>
        /// 获取修改信息的提交人账号
        /// </summary>
        /// <param name="typeid">修改信息ID</param>
        /// <param name="DBName">数据库名称</param>
        /// <returns></returns>
        public override DataTable UpdateBtypeModify(string typeid, string DBName)
        {
            DataTable dataTable = new DataTable();
           
            StringBuilder sql = new StringBuilder();

            sql.Append("select top 1  m.Account,m.EmpID from modify_btype r ");
            // The left join keeps the request row when the submitter has no SM_Emp record, so
            // Account and EmpID come back as DBNull. An unknown id gives an empty table.
            sql.Append("left join SM_Emp m on r.SubmitID=m.EmpID where id='" + EscapeSqlValue(typeid) + "'");
            dataTable = DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql.ToString()).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// 修改更改
        /// </summary>
        /// <param name="typeid">id</param>
        /// <param name="newPerson">经办人</param>
        /// <param name="newTel">电话</param>
        /// <param name="newPhone">手机</param>
        /// <param name="newAddress">地址</param>
        /// <param name="btypeName">客户简称</param>
        /// <param name="Etypeid">员工id</param>
        /// <returns></returns>
        public override int SaveModifyBtype(string typeid, string newPerson, string newTel, string newPhone, string newAddress, string btypeName, string btypeClass, string btypeArea, string Etypeid, string VisitDay, string ARCredit, string DBName)
        {
            string checkout;
            DateTime df = DateTime.Now;
            // The checkout period is six digits, with the year followed by a two-digit month taken
            // from the server clock.
            checkout = df.ToString("yyyyMM");
            string sql = @"usp_ModifyCustomerInfo";
            string sqlText = string.Format(sql, EscapeSqlValue(newPerson), EscapeSqlValue(newTel), EscapeSqlValue(newAddress), EscapeSqlValue(typeid),
                EscapeSqlValue(newPhone), EscapeSqlValue(btypeName), checkout, EscapeSqlValue(Etypeid), EscapeSqlValue(btypeClass),
                EscapeSqlValue(btypeArea), EscapeSqlValue(VisitDay), EscapeSqlValue(ARCredit));
            return DbContext.ExecuteNonQuery(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sqlText);
        }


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
            DataTable dataTable = new DataTable();

            string strTJ = string.Empty;//条件

            if (false == string.IsNullOrEmpty(typeValue))
            {
                strTJ = strTJ + string.Format(" and T.TypeClass = '{0}'", EscapeSqlValue(typeValue));
            }
            if (false == string.IsNullOrEmpty(btypeID))
            {
                // The search text is matched as a substring against name, code, pinyin code and
                // ERP code. An empty string is skipped above, so it does not match every customer.
                strTJ = strTJ + string.Format(" and T.BtypeID in (select BtypeID from BType where(BtypeName like '%{0}%' or EnCode like '%{0}%' or Pycode like '%{0}%' or Erpcode like '%{0}%'))", EscapeSqlValue(btypeID));
            }
            if (false == string.IsNullOrEmpty(submitValue))
            {
                // This uses the same mapping as the unpaged list: "9213" gives status '1', and any
                // other non-empty value gives '-1'.
                if ("9213".Equals(submitValue))
                {
                    strTJ = strTJ + " and T.Statu = '1'";
                }
                else
                {
                    strTJ = strTJ + " and T.Statu = '-1'";
                }
            }
            if (false == string.IsNullOrEmpty(userValue))
            {
                strTJ = strTJ + string.Format(" and AO.Account = '{0}'", EscapeSqlValue(userValue));
            }
            // The date range only applies when both ends are given; a single date alone is
            // ignored. BETWEEN includes both the start and the end time on Adddate.
            if (false == string.IsNullOrEmpty(startDate) && false == string.IsNullOrEmpty(endDate))
            {
                // The column name is fixed here and not taken from input, so only the date values
                // are escaped.
                strTJ = strTJ + string.Format(" and T.{0} between cast('{1}' as datetime) and cast('{2}' as datetime) ", "Adddate", EscapeSqlValue(startDate), EscapeSqlValue(endDate));
            }

            // The row number is computed over the filtered rows ordered by ID, so page bounds
            // apply after filtering. For example, page 3 with pageSize 20 gives rows 41 to 60. The
            // second SELECT counts the whole filtered set for the total.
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
            // The using block disposes the context after both result sets are read, even if the
            // query throws.
            using (DbContext mysqlcontext = DbContextFactory.Instance.CreateDbContext(dBName))
            {
                ImportResult = mysqlcontext.ExecuteDataTables(sqlText, null, null, null, CommandType.Text);
                // The total is only set when both result sets come back. Otherwise an empty table
                // is returned and total keeps the caller's value.
                if (ImportResult.Count() > 1)
                {
                    dataTable = ImportResult[0];
                    // COUNT(1) always yields exactly one row, so reading row 0, column 0 gives the
                    // total across all pages.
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
            // All accounts are returned in EmpID order, with no filter, for use in the reviewer
            // and submitter lists.
            string sqlText = "select EmpID,Account from SM_Emp order by EmpID ";
            return DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DbName), sqlText).Tables[0];
        }

        /// <summary>
        /// 转义拼接到SQL语句中的文本值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps the value inside the quoted literal it is formatted
            // into. A null stays null, and string.Format then inserts it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
