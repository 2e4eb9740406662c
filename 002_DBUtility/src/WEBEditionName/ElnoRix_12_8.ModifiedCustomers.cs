/*
 * Builds SQL text for customer data and runs it against the database named by the caller. It
 * covers a paged list of add and modify application records with their changed fields, the users
 * holding a web-login permission, and filtered customer lookups with their counts. Each method
 * first assembles a filter string from its arguments, doubling single quotes in each
 * caller-supplied value before inlining it. It then passes the finished text to a DbContext from
 * DbFactory. The lookup methods share one mapping of selector codes to columns: "0" Bname, "1"
 * CustomerID, "2" CompanyID, "5" Foid, "3" BtypeID.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;

using Model;
namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// Returns one page of application rows, or an empty table when the query yields fewer than
        /// two result tables; total is only assigned when a second table comes back.
        /// </summary>
        public override DataTable GetModifyCustomerTableList(string userValue, string submitValue, string auditValue, string typeValue, string startDate, string endDate, string btypeID, int page, int pageSize, string dBName, ref int total)
        {
            DataTable dt = new DataTable();
            // Each clause starts with " and" so the whole string can follow the fixed "WHERE 1 =
            // 1" in the query text.
            string where = string.Empty;
            if (typeValue.IfNoEmpty())
            {
                where += $" and dt.Btype = '{typeValue.Replace("'", "''")}'";
            }
            // btypeID is matched against the CompanyID column, not the Btype column.
            if (btypeID.IfNoEmpty())
            {
                where += $" and dt.CompanyID = '{btypeID.Replace("'", "''")}'";
            }
            if (submitValue.IfNoEmpty())
            {
                // "0" selects add records; any other non-empty value, such as "1" or "x", selects
                // modify records.
                if (submitValue.Equals("0"))
                {
                    where += " and dt.Operation = 'add'";
                }
                else
                {
                    where += " and dt.Operation = 'modify'";
                }
            }
            if (userValue.IfNoEmpty())
            {
                where += $" and dt.RegisterUser = '{userValue.Replace("'", "''")}'";
            }
            // The date range applies only when both bounds are given; a start date without an end
            // date adds no filter. The dates are compared as quoted text.
            if (startDate.IfNoEmpty() && endDate.IfNoEmpty())
            {
                string[] replaceArr = new string[] { where, " AND  dt.RegisterDate >= '", startDate.Replace("'", "''"), "' AND  dt.RegisterDate <= '", endDate.Replace("'", "''"), "'" };
                where = string.Concat(replaceArr);
            }

            // The context is created before the try block, so the finally block below disposes it
            // whether the query succeeds or throws.
            DbContext main = DbFactory.GetDbContext(dBName);
            try
            {
                // The first UNION branch labels every add record '新增'. The second labels a modify
                // row '修改' when its field row has an OldValue and '新增' when it does not. That
                // branch also reports OldValue swapped: '有' becomes '无' and the reverse, and for
                // the field '是否是视同子公司的医院集团' '1' becomes '0' and the reverse. The caller filter
                // goes in at {0}, and rows are ordered by CompanyID, RegisterDate, Serial,
                // Operation descending, then FieldName.
                string sql = string.Format(@"  Select * From (SELECT dt.CompanyID,dt.Btype,b.Bname,case when b.IfClub=0 then '否' else =b.IfClub end Club,'新增' Operation,dt.Reason,dt.RegisterUser,
                                    dt.Communicationwithpharmacy,dt.RegisterDate,dt.Serial,dt.DataSource,fdo.FieldName,fdo.OldValue,fdo.NewValue,fdo.Reason,dt.Remark,
                                    dt.AuditResultDate,dt.AuditResult
                                            FROM  exclusiveApply   AS dt 
JOIN ( SELECT cb.ExclusiveApplyForm  AS ! ,cb.""SerialNumber"" AS A,cb.""AuditStatus"" AS B,cb.""CreateUser"" AS C
                                FROM  ""BTop_CustomerMethod_Audit""cb
                                INNER JOIN( SELECT H.ExclusiveApplyForm,max(H.""ModifyTime"") AS A1 FROM ""BTop_CustomerMethod""  H 
                                            WHERE H.""ApplyType""=0
                                            GROUP BY H.ExclusiveApplyForm )AS c1
                                      ON cb.ExclusiveApplyForm   =   c1.ExclusiveApplyForm
                                WHERE cb.""ApplyType""=0
                                GROUP BY cb.ExclusiveApplyForm )AS aa ON aa.! =dt.CustomerFormNumber AND aa.A=dt.Serial
JOIN AccountConfig AS jo ON jo.! = dt.CompanyID 
                    LEFT JOIN BaseCustomer AS b   ON b.CustomerID=dt.Btype
LEFT JOIN exclusiveApplysFields AS fdo ON  fdo.CustomerFormNumber  = dt.CustomerFormNumber AND fdo.Serial = dt.Serial
WHERE dt.IfDENY =0 and dt.Operation ='add'
UNION ALL 
     SELECT dt.CompanyID, dt.Btype, b.Bname, case when b.IfClub=0 then '否' else =b.IfClub end Club, 
            case when d.OldValue is null then '新增' else '修改' end Operation,
            dt.Reason, dt.RegisterUser, dt.Communicationwithpharmacy,dt.RegisterDate, dt.Serial, dt.DataSource, d.FieldName, 
            case when d.OldValue='有' then  '无'
                when d.OldValue='无' then '有'
               when (d.OldValue='1' and d.FieldName='是否是视同子公司的医院集团') then '0'
               when (d.OldValue='0' and d.FieldName='是否是视同子公司的医院集团') then '1'
               else d.OldValue
                    end OldValue, d.NewValue, d.Reason, 
                dt.Remark, dt.AuditResultDate, dt.AuditResult 
            FROM exclusiveApply dt 
				    JOIN ( SELECT T.CustomerFormNumber  AS !,T.""SerialNumber"" AS A,T.""AuditStatus"" AS B,T.""CreateUser"" AS C
		FROM  ""BTop_CustomerMethod_Audit""  T
		INNER JOIN(
		SELECT H.CustomerFormNumber,max(H.""SerialNumber"") AS A1 FROM ""BTop_CustomerMethod_Audit"" H 
        WHERE H.""ApplyType""=0 AND H.""AuditStatus"" IN(1,5,6) GROUP BY H.CustomerFormNumber )AS T1
                                      ON T.CustomerFormNumber   =   T1.CustomerFormNumber AND T.""SerialNumber""= T1.A1
		WHERE   T.""ApplyType""=0
		GROUP BY T.CustomerFormNumber,T.""SerialNumber"" )AS aa ON aa.! =dt.CustomerFormNumber AND aa.A=dt.Serial JOIN AccountConfig AS jo ON jo.! = dt.CompanyID 
					LEFT JOIN BaseCustomer AS b   ON b.CustomerID=dt.Btype LEFT JOIN exclusiveApplysFields AS d ON d.CustomerFormNumber = dt.CustomerFormNumber and d.Serial = dt.Serial    
			WHERE IfDENY   = 0 AND ApplyType = 0 and dt.Operation ='modify' )AS dt
                                        WHERE 1 = 1 #sql# {0}  #sql# AND dt.ApplyType = 0 # AND dt.RegisterDate >=@beforeday #  # AND  dt.RegisterDate <= @now #  ORDER BY CompanyID , RegisterDate , Serial , Operation DESC,FieldName", where, (page - 1) * pageSize + 1, page * pageSize);
                // The second result table is read as the row total from its first cell.
                DataTable[] result = main.QueryMultiple(sql, null, null, null, CommandType.Text);
                if (result.Count() > 1)
                {
                    dt = result[0];
                    // Convert.ToInt32 accepts whichever numeric type the driver returns for the
                    // count.
                    total = Convert.ToInt32(result[1].Rows[0][0]);
                }
            }
            finally
            {
                if (main != null) main.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Lists users who have a permission assignment whose Powerlevel, converted to text, equals
        /// 'WEB登陆'. GROUP BY UserID gives one row per user even when several assignments match.
        /// </summary>
        public override DataTable GetLoginUserList(string DbName)
        {
            string sql = @"SELECT
	                a.""UserID"",
	                b.""UserName""--,d.*
                FROM
	                ""AccountConfig""  m
                INNER JOIN ""BTopUser"" AS a ON a.CompanyID = m.CompanyID
                INNER JOIN ""BasePersonnelInfo"" AS b ON a.BasePersonnelInfoID = b.id
                INNER JOIN ""BTopPermissionAssinUser"" AS c ON c.""UserID"" = a.""UserID""
                WHERE
	                --m.""CompanyID"" = ""{CompanyID}"" AND
	                convert( VARCHAR, c.""Powerlevel"") = 'WEB登陆' 
                GROUP BY
	                ""UserID""
                ORDER BY
	                ""UserID""";
            return DbFactory.GetDbContext(DbName).QuerySql(sql).Tables[0];
        }

        /// <summary>
        /// Returns customer rows starting at the offset given by page. The count overload below
        /// builds the same filter from the same arguments.
        /// </summary>
        public override DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            string parsql = "";
            // With no parid the filter keeps only non-denied, non-system-exclusive customers; with
            // a parid it restricts to that parent instead.
            if (parid.IfEmpty())
            {
                parsql = $" & DenyState = 0 & IfSystemExclusive = 0";
            }
            else
            {
                parsql = $" & Parid = '{parid.Replace("'", "''")}'";
            }
            // A search assignment replaces the parid clause rather than appending to it, so the
            // parid is ignored whenever search text is given. An unrecognised selType keeps the
            // parid clause.
            if (nameORcode.IfNoEmpty())
            {
                if (selType.Equals("0"))
                {
                    // Name searches match anywhere in Bname; the other selectors match only as a
                    // prefix, e.g. "12" finds "123" but not "512".
                    parsql = $" & Bname like '%" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("1"))
                {
                    parsql = $" & CustomerID like '" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("2"))
                {
                    parsql = $" & CompanyID like '" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("5"))
                {
                    parsql = $" & Foid like '" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("3"))
                {
                    parsql = $" & BtypeID like '" + nameORcode.Replace("'", "''") + @"%'";
                }

            }
            // page is placed into OFFSET unchanged as the number of rows to skip. For example,
            // pagesize 10 and page 20 return rows 21 to 30 of the filtered set.
            string sql = $@"select * from (select Bname,CustomerID,BTopCompany,CompanyID,Bid,BtypeID,Foid from ""BaseCustomer""  WHERE DenyState = 0 & IfSystemExclusive = 0 #sql# {parsql} #sql# LIMIT {pagesize} OFFSET {page}) Q";
            return DbFactory.GetDbContext(DBName).QuerySql(sql).Tables[0];
        }

        /// <summary>
        /// Fills total with the filtered row count and returns the page of rows for page numbers
        /// counted from 1.
        /// </summary>
        public override DataTable GetSimpleCallPlanBtype(string selectType, string search, string parid, int pageSize, int page, ref int total, string DBName)
        {
            string wheresql = "";
            // Without search text the base filter is used, narrowed to parid when one is given.
            // With search text only the selector clause applies.
            if (search.IfEmpty())
            {
                if (parid.IfEmpty())
                {
                    wheresql += " #sql#  DenyState = 0 & IfSystemExclusive = 0 #sql# ";
                }
                else
                {
                    wheresql += $" #sql#  DenyState = 0 & IfSystemExclusive = 0 & Parid = '{parid.Replace("'", "''")}' #sql# ";
                }
            }
            if (search.IfNoEmpty())
            {
                if (selectType.Equals("0"))
                {
                    wheresql += $" & Bname like '%{search.Replace("'", "''")}%'";
                }
                else if (selectType.Equals("1"))
                {
                    wheresql += $" & CustomerID like '{search.Replace("'", "''")}%'";
                }
                else if (selectType.Equals("2"))
                {
                    wheresql += $"  & CompanyID like '{search.Replace("'", "''")}%'";
                }
                else if (selectType.Equals("5"))
                {
                    wheresql += $"  & Foid like '{search.Replace("'", "''")}%'";
                }
                else if (selectType.Equals("3"))
                {
                    wheresql += $"  & BtypeID like '{search.Replace("'", "''")}%'";
                }
                // The closing marker pairs with the one written in the search branch; an
                // unrecognised selectType leaves only this marker.
                wheresql += " #sql# ";
            }
            string tsql = $"Select count(*) From \"BaseCustomer\" Where 1=1 {wheresql}";
            // The count uses the same wheresql as the page query, so total matches the filtered
            // set, whatever integer type the count comes back as.
            total = Convert.ToInt32(DbFactory.GetDbContext(DBName).QueryScalar(tsql));
            // The offset is derived from a 1-based page: pageSize 20 and page 3 give offset 40,
            // returning rows 41 to 60.
            string sql = $@"Select ""Bname"",""CustomerID"" ,""BTopCompany"",""CompanyID"" ,""Bid"",""BtypeID"" ,""Foid"" From ""BaseCustomer""  Where 1=1 {wheresql}  Limit {pageSize} offset {(page - 1) * pageSize}";
            return DbFactory.GetDbContext(DBName).QuerySql(sql).Tables[0];
        }
        /// <summary>
        /// 获取经销商总数
        /// </summary>
        public override int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName)
        {
            string parsql = "";
            if (parid.IfEmpty())
            {
                parsql = $" & DenyState = 0 & IfSystemExclusive = 0";
            }
            else
            {
                parsql = $" & Parid = '{parid.Replace("'", "''")}'";
            }
            if (nameORcode.IfNoEmpty())
            {
                if (selType.Equals("0"))
                {
                    parsql = $" & Bname like '%"+nameORcode.Replace("'", "''")+@"%'";
                }
                else if (selType.Equals("1"))
                {
                    parsql = $" & CustomerID like '"+ nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("2"))
                {
                    parsql = $" & CompanyID like '" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("5"))
                {
                    parsql = $" & Foid like '" + nameORcode.Replace("'", "''") + @"%'";
                }
                else if (selType.Equals("3"))
                {
                    parsql = $" & BtypeID like '" + nameORcode.Replace("'", "''") + @"%'";
                }

            }
            // string.Format is called without arguments, so the text is the prefix and parsql
            // concatenated.
            string sql = string.Format("select count(*) from \"BaseCustomer\" WHERE  1=1  #sql# " + parsql);
            return Convert.ToInt32(DbFactory.GetDbContext(DBName).QueryScalar(sql));
        }



        /// <summary>
        /// Turns a comma-separated string into a quoted SQL list: "a, b'c" becomes 'a','b''c'. Each
        /// item is trimmed and has its quotes doubled, and an empty input yields a single
        /// empty-quoted item ''.
        /// </summary>
        private static string ToInList(string values)
        {
            return string.Join(",", values.Split(',').Select(v => "'" + v.Trim().Replace("'", "''") + "'"));
        }
    }
}
