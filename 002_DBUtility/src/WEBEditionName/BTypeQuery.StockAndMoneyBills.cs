/*
 * Reads product types, finished-product lists, stock, employees, money bills and print counts from
 * the Routing database selected by DBName, and returns them as DataTables or scalars. Every method
 * gets its connection string from MyVariable.RoutingDBConnString(DBName) and creates its own
 * DbHelperSQL or DbContext for each query, so calls share no state and need no set order. SQL text
 * is built with string formatting and concatenation. Each caller-supplied text value goes through
 * EscapeSqlLiteral and is placed inside single quotes. Optional filters are added only when their
 * argument is non-empty.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// WEB版本的数据库操作类
    /// </summary>
    partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// 产品类型表
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetBtypeidToSelect(string DBName)
        {
            // Returns product types whose RelationalType is 0, 2, 7 or null, since null counts as
            // 0. LineID comes from a two-step T_Relation lookup: type 3 under this row, then type
            // 4 under that, with matching RelataedID. If that lookup gives a SubordinateID above
            // 0, that ID is used. Otherwise LineID is the name of a parent T_Btype row matching
            // the prefix pattern, with the prefix removed and the other literal replaced by a
            // space.
            return new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query("SELECT  RelationalID , \r\n        RelationalCode ,\r\n        RelationalName ,\r\n        QuotePrice1 ,\r\n        QuotePrice2 ,\r\n        QuotePrice3 ,\r\n        QuotePrice4 ,\r\n        QuotePrice5 ,\r\n        QuotePrice6 ,\r\n        QuotePrice7 ,\r\n        QuotePrice8 ,\r\n        QuotePrice9 ,\r\n        QuotePrice10 ,\r\n        IsEnable ,\r\n        Remark ,\r\n        CreateID ,\r\n        CreateDate ,\r\n        LastUpdateBy ,\r\n        LastUpdateDate ,\r\n        RelationalType ,\r\n        ISNULL(BarCode,'') BarCode,\r\n         case when (select TOP 1 b.SubordinateID from Routing..T_Relation a inner join Routing..T_relation b on a.SubordinateID=b.ParentID where a.ParentID=T_Btype.RelationalID AND A.RelatedType = 0 AND A.RelataedID = B.RelataedID AND B.RelatedType = 1 AND A.SubordinateType = 3 AND B.SubordinateType = 4)>0 \r\n     then (select TOP 1 b.SubordinateID from Routing..T_Relation a inner join Routing..T_relation b on a.SubordinateID=b.ParentID where a.ParentID=T_Btype.RelationalID AND A.RelatedType = 0 AND A.RelataedID = B.RelataedID AND B.RelatedType = 1 AND A.SubordinateType = 3 AND B.SubordinateType = 4) \r\n else (select REPLACE(REPLACE(RelationalName,'产线_',''),'完成',' ')  from Routing..T_Btype where RelationalID in (select ParentID from Routing..T_Relation where SubordinateID=T_Btype.RelationalID ) and RelationalName like '产线_%') end LineID \r\nFROM    Routing..T_Btype where isnull(RelationalType,0) in(0,2,7) order by LineID").Tables[0];

        }

        /// <summary>
        /// 返回完成产品表
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetBtypeFinishTableList(int page,int pagesize,ref DataTable count,string begindate, string enddate, string loginid, string lode, string DBName)
        {
            // Formatting with new object[1] fills {0} with an empty string, so this query has no
            // extra filter. It is used only to read the Station of the first row.
            string strApi =string.Format(@"SELECT  a.RelationalID , 
            a.RelationalCode , 
            a.RelationalName , 
            a.QuotePrice1 , 
            a.QuotePrice2 , 
            a.QuotePrice3 , 
            a.QuotePrice4 , 
            a.QuotePrice5 , 
            a.QuotePrice6 , 
            a.QuotePrice7 , 
            a.QuotePrice8 , 
            a.QuotePrice9 , 
            a.QuotePrice10 , 
            a.IsEnable , 
            a.Remark , 
            a.CreateID , 
            a.CreateDate , 
            a.LastUpdateBy , 
            a.LastUpdateDate , 
            a.RelationalType , 
            a.ProdCode,
            a.BarCode,
            ISNULL(a.LineID,'') LineID ,
            a.Station
    FROM    v_stract a
    WHERE   a.IsEnable = 0
            {0}
    ORDER BY a.ProdCode", new object[1]);
            DataTable dtbtype = new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query(strApi).Tables[0];
            int count1 = 0;
            // An empty result leaves count1 at 0, so the date filter in strWhere then uses
            // e.BillDate.
            if (dtbtype.Rows.Count > 0)
            {
                // When the first row's Station equals this literal, strWhere's date range is
                // tested against the detail date d.BillDate instead of the main bill date
                // e.BillDate.
                if (Convert.ToString(dtbtype.Rows[0]["Station"]) == "205520")
                {
                    count1 = 1;
                }
            }
            string strWhere = "";
            string strWhere1 = "";
            string strWhere2 = "";

            // Both ends are needed for a date range, and BETWEEN includes both of them. If only
            // one date is given, no date filter is added.
            if ((!string.IsNullOrEmpty(begindate)) && (!string.IsNullOrEmpty(enddate)))
            {
                if (count1 == 1)
                {
                    strWhere += string.Format(" AND d.BillDate BETWEEN '{0}' AND '{1}'", EscapeSqlLiteral(begindate), EscapeSqlLiteral(enddate));
                }
                else {
                    strWhere += string.Format(" AND e.BillDate BETWEEN '{0}' AND '{1}'", EscapeSqlLiteral(begindate), EscapeSqlLiteral(enddate));
                }
                // strWhere1 always tests e.BillDate. It fills {1} next to strWhere, so both ranges
                // apply inside the same EXISTS.
                strWhere1 += string.Format(" AND e.BillDate BETWEEN '{0}' AND '{1}'", EscapeSqlLiteral(begindate), EscapeSqlLiteral(enddate));
                strWhere2 += string.Format(" AND e.BillDate BETWEEN '{0}' AND '{1}'", EscapeSqlLiteral(begindate), EscapeSqlLiteral(enddate));
            }
            
            // loginid filters on the label table's BillCode, and lode filters on the product
            // type's RelationalCode. Either one can be empty, and then it is skipped.
            if (!string.IsNullOrEmpty(loginid))
            {
                strWhere += " AND g.BillCode = '" + EscapeSqlLiteral(loginid) + "'";
            }
            if (!string.IsNullOrEmpty(lode))
            {
                strWhere += " AND a.RelationalCode = '" + EscapeSqlLiteral(lode) + "'";
            }

            // strWhere fills {0} and strWhere1 fills {1}, both inside the EXISTS. Any extra
            // arguments are ignored by string.Format.
            string strsql =string.Format(@"SELECT  a.RelationalID ,
            a.RelationalCode ,
            a.RelationalName ,
            a.QuotePrice1 ,
            a.QuotePrice2 ,
            a.QuotePrice3 ,
            a.QuotePrice4 ,
            a.QuotePrice5 ,
            a.QuotePrice6 ,
            a.QuotePrice7 ,
            a.QuotePrice8 ,
            a.QuotePrice9 ,
            a.QuotePrice10 ,
            a.IsEnable ,
            a.Remark ,
            a.CreateID ,
            a.CreateDate ,
            a.LastUpdateBy ,
            a.LastUpdateDate ,
            a.RelationalType ,
            a.ProdCode,
            a.BarCode,
            ISNULL(a.LineID,'') LineID 
    FROM    Routing..T_Btype a
    WHERE   a.isenable=0
            AND EXISTS ( 
                 SELECT d.DetailAID,e.BillDate FROM    Routing..T_Produce d
                            INNER JOIN Routing..T_ProduceMain e ON d.InterID = e.InterID
							INNER JOIN Routing..T_LabelCode G ON g.ProdID=d.DetailID
                    WHERE   d.DetailAID = a.RelationalID {0} {1}
			)
ORDER BY a.ProdCode", strWhere, strWhere1, strWhere2);
            // The ref parameter receives every matching row without paging, so its row count gives
            // the total for the page list.
            count = new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query(strsql).Tables[0];

            // Paging numbers rows by ProdCode and takes the first pagesize rows whose number is
            // above pagesize * page, so page is zero-based. With pagesize 20, page 0 gives rows
            // 1-20 and page 2 gives rows 41-60. Both numbers are placed in the SQL as unquoted
            // integers.
            string strSQL1 = string.Format(@"SELECT top {3}  * from (select *,ROW_NUMBER() OVER (ORDER BY a.ProdCode) as number from (SELECT  a.RelationalID ,
            a.RelationalCode ,
            a.RelationalName ,
            a.QuotePrice1 ,
            a.QuotePrice2 ,
            a.QuotePrice3 ,
            a.QuotePrice4 ,
            a.QuotePrice5 ,
            a.QuotePrice6 ,
            a.QuotePrice7 ,
            a.QuotePrice8 ,
            a.QuotePrice9 ,
            a.QuotePrice10 ,
            a.IsEnable ,
            a.Remark ,
            a.CreateID ,
            a.CreateDate ,
            a.LastUpdateBy ,
            a.LastUpdateDate ,
            a.RelationalType ,
            a.ProdCode,
            a.BarCode,
            ISNULL(a.LineID,'') LineID 
    FROM    Routing..T_Btype a
    WHERE   a.isenable=0
            AND EXISTS ( 
                 SELECT d.DetailAID,e.BillDate FROM    Routing..T_Produce d
                            INNER JOIN Routing..T_ProduceMain e ON d.InterID = e.InterID
							INNER JOIN Routing..T_LabelCode G ON g.ProdID=d.DetailID
                    WHERE   d.DetailAID = a.RelationalID {0} {1}
			)
) a)x where x.number >({3}* {4})", strWhere, strWhere1, strWhere2, pagesize, page);

            // Returns the single page built in strSQL1. It has the same columns plus the
            // ROW_NUMBER column "number".
            return new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query(strSQL1).Tables[0];
        }

        /// <summary>
        /// 返回物料表
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetStockAll(string DBName)
        {
            // Returns every column of every T_Stock row whose IsEnable is 0.
            return new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query("SELECT * FROM [Routing].dbo.[T_Stock] WHERE IsEnable=0 ").Tables[0];
        }

        /// <summary>
        /// 返回喷码员表
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override System.Data.DataTable GetEmployeeAll(string DBName, string loginID, string From)
        {
            DataTable table = new DataTable();

            string strSQL = string.Empty;
            // Only whether From is empty matters here; its value is never read. When From is set,
            // only employees whose ProdCode is among the bill codes granted to loginID in
            // T_CodeAuthority are returned.
            if (!string.IsNullOrEmpty(From))
            {
                strSQL = "and ProdCode in (select Billcode from Routing..T_CodeAuthority where LoginID='" + EscapeSqlLiteral(loginID) + "')";
            }


            DbContext context = new DbContext(MyVariable.RoutingDBConnString(DBName));
            // The finally block disposes the context even if the query throws. In that case the
            // exception reaches the caller and no table is returned.
            try
            {
                string cmdText = string.Format(@"SELECT  a.EmployeeID , a.EmployeeName FROM  Routing..T_Employee a where a.IsEnable=0 {0}", strSQL);
                DbContext queryContext = context;
                string queryText = cmdText;
                int? unsetValue = null;
                // CommandType.Text makes the string run as SQL rather than being taken as a stored
                // procedure name.
                table = queryContext.RunProcedure(queryText, null, null, unsetValue, CommandType.Text);
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
            return table;

        }

        /// <summary>
        /// 外带库存入库单列表(子单据)
        /// </summary>
        /// <returns></returns>
        public override DataTable GetMoneyBillTableList(string beginbilldate, string endbilldate, string beginusedate, string endusedate, string loginid, string btypeid, string moneyname, string ExplainName, string billtypeid, string state, string atypeid, string accountid, int page, int pagesize, ref int count, string DBName)
        {
            string strWhere = "";
            // Each date pair is applied only when both of its ends are given. Bill dates are
            // tested on the main bill b, and use dates on the detail row a.
            if ((!string.IsNullOrEmpty(beginbilldate)) && (!string.IsNullOrEmpty(endbilldate)))
            {
                strWhere = string.Concat(new string[] { strWhere, " and b.BillDate between '", EscapeSqlLiteral(beginbilldate), "' and '", EscapeSqlLiteral(endbilldate), "'" });
            }
            if ((!string.IsNullOrEmpty(beginusedate)) && (!string.IsNullOrEmpty(endusedate)))
            {
                strWhere = string.Concat(new string[] { strWhere, " and a.UseDate between '", EscapeSqlLiteral(beginusedate), "' and '", EscapeSqlLiteral(endusedate), "'" });
            }
            if (!string.IsNullOrEmpty(loginid))
            {
                strWhere = strWhere + " and b.BillCode = '" + EscapeSqlLiteral(loginid) + "'";
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                strWhere = strWhere + " and b.RelationalBillCode = '" + EscapeSqlLiteral(btypeid) + "'";
            }
            if (!string.IsNullOrEmpty(moneyname))
            {
                // Only quotes are doubled, so a % or _ in moneyname or ExplainName still acts as a
                // LIKE wildcard inside the '%...%' substring match.
                strWhere = string.Concat(new object[] { strWhere, " and b.RelationalBillName like '%", EscapeSqlLiteral(moneyname), "%'" });
            }
            if (!string.IsNullOrEmpty(ExplainName))
            {
                strWhere = string.Concat(new object[] { strWhere, " and c.RelationalName like '%", EscapeSqlLiteral(ExplainName), "%'" });
            }
            if (!string.IsNullOrEmpty(billtypeid))
            {
                strWhere = strWhere + " and b.RelationalType = '" + EscapeSqlLiteral(billtypeid) + "'";
            }
            if (!string.IsNullOrEmpty(state))
            {
                strWhere = strWhere + " and a.BillState = '" + EscapeSqlLiteral(state) + "'";
            }
            if (!string.IsNullOrEmpty(atypeid))
            {
                strWhere = strWhere + " and a.MoneyID = '" + EscapeSqlLiteral(atypeid) + "' ";
            }
            if (!string.IsNullOrEmpty(accountid))
            {
                strWhere = strWhere + " and a.AFirstID = '" + EscapeSqlLiteral(accountid) + "' ";
            }
            // The count query uses the same joins, the BillState = 0 condition and the same
            // strWhere as the list query, so count equals the number of rows the list returns.
            count = new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query("SELECT  1 FROM Routing..T_MoneyBill a INNER JOIN T_MoneyBillMain b ON a.InterID = b.InterID INNER JOIN T_EmployeeType c ON b.CreateID = c.UserCode WHERE b.BillState = 0 " + strWhere).Tables[0].Rows.Count;
            // The format text uses only {1}, so pagesize and page do not change the SQL. The
            // result is every matching bill, newest CreateDate first. The CASE maps BillState '0'
            // and '1' to text labels, and the WHERE keeps only state 0.
            return new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).Query(string.Format("SELECT  * FROM    ( SELECT a.* , b.BillCode , b.CreateID , b.BillDate , b.CreateDate , b.UserCode , b.UserDate , b.RelationalType , b.RelationalName , b.RelationalBillName , ( CASE b.BillState WHEN '0' THEN '开帐' WHEN '1' THEN '审核' END ) AS State , c.FullName FROM Routing..T_MoneyBill a INNER JOIN T_MoneyBillMain b ON a.InterID = b.InterID INNER JOIN T_EmployeeType c ON b.CreateID = c.UserCode WHERE b.BillState = 0 {1} )X ORDER BY CreateDate desc", (object)pagesize, strWhere, (object)page)).Tables[0];
        }

        /// <summary>
        /// 返回登陆账户代号对应的对应类型
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override string GetTypeIDByUserCode(string usercode, string DBName)
        {
            string strsql = "SELECT RelationalType from T_EmployeeType where UserCode='" + EscapeSqlLiteral(usercode) + "'";

            // Convert.ToString turns a null or DBNull result into an empty string, so an unknown
            // user code gives "" rather than null.
            return Convert.ToString(new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).GetSingle(strsql));
        }


        #region 库存系统
        /// <summary>
        /// 员工当班次数和总次数
        /// </summary>
        /// <param name="busercode"></param>
        /// <param name="logincode"></param>
        /// <param name="bfullname"></param>
        /// <param name="fullname"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override int GetTypeIDByUserCode(string busercode, string logincode, string bfullname, string fullname, string DBName)
        {
            DbHelperSQL helper = new DbHelperSQL(MyVariable.RoutingDBConnString(DBName));
            // Arguments map as {0}=busercode (BarCode and BillCode), {1}=fullname (CreateName),
            // {2}=logincode (LoginID) and {3}=bfullname (FullName). The result adds the
            // T_InComeFirstPrint Num to the sum of IsCellEnterprise over the matching production
            // details. ISNULL makes either part 0 when it has no rows.
            String strapi = string.Format(@"select isnull(sum(Num),0)+isnull((select Num from Routing..T_InComeFirstPrint where BillCode='{0}' and CreateName='{1}' and LoginID='{2}' and FullName='{3}'),0) Num from (select InterID from Routing..T_ProduceMain where BarCode='{0}' and CreateName='{1}' and LoginID='{2}' and FullName='{3}')As a
 left join (select IsCellEnterprise Num,InterID from Routing..T_Produce)as b on a.InterID=b.InterID", EscapeSqlLiteral(busercode), EscapeSqlLiteral(fullname), EscapeSqlLiteral(logincode), EscapeSqlLiteral(bfullname));
            return (int)helper.GetSingle(strapi);
        }

        /// <summary>
        /// 员工总次数
        /// </summary>
        /// <param name="busercode"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override int GetNumByBUserCode(string busercode, string DBName)
        {
            // Same total as the overload above, matched on the bill code alone, and TOP 1 keeps a
            // single first-print row. For example, a first-print Num of 3 plus details with 2 and
            // 5 gives 10. A bill code with no rows gives 0.
            int num = (int)new DbHelperSQL(MyVariable.RoutingDBConnString(DBName)).GetSingle(string.Format(@"select isnull((select TOP 1 Num FROM Routing..T_InComeFirstPrint where BillCode='{0}'),0)+isnull(sum(Num),0)Num from (select InterID from Routing..T_ProduceMain where BarCode='{0}')As a
 left join (select IsCellEnterprise Num,InterID from Routing..T_Produce)as b on a.InterID=b.InterID", EscapeSqlLiteral(busercode)));

            return num;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
