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
        /// Doubling single quotes keeps the value inside the surrounding quoted literal. A null
        /// value is passed through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataTable GetModifyCustomerTableList(string userValue, string submitValue, string auditValue, string typeValue, string startDate, string endDate, string btypeID, int page, int pageSize, string dBName, ref int total)
        {
            DataTable dt = new DataTable();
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
                // Only the exact lowercase "true" selects submitted records. Any other non-blank
                // value, such as "True" or "false", selects records whose state is not 1.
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
            if (!string.IsNullOrWhiteSpace(startDate) && !string.IsNullOrWhiteSpace(endDate))
            {
                // The date range applies only when both ends are given; a single date is ignored.
                // Both dates go in as quoted string literals, so their format must be one SQL
                // Server can convert.
                string[] str = {whereStr, "AND Date BETWEEN '", EscapeSqlLiteral(startDate), "' AND '", EscapeSqlLiteral(endDate),
                "' "};
                whereStr = string.Concat(str);
            }
            DbContext dbContext = PetaPoco.DbConfigHelp.GetDbContext(dBName);
            DataTable[] dts;
            try
            {
                // The page bounds are inclusive row numbers. Page 3 with pageSize 20 gives 41 and
                // 60. The template's {1} and {2} placeholders take them.
                string sql = string.Format(KFAA8Top.ERPA8.CustomerModify.GetTabelList, whereStr, (page - 1) * pageSize + 1, page * pageSize);
                dts = dbContext.GetDataTables(sql, null, null, null, CommandType.Text);
                // The template returns several result sets, and the rows come from the second one.
                // TotalNum is read from that set's first row. If only one set comes back, an empty
                // table is returned and total keeps its incoming value.
                if (dts.Count() > 1)
                {
                    dt = dts[1];
                    total = Convert.ToInt32(dt.Rows[0]["TotalNum"]);
                }
            }
            finally
            {
                // The context is disposed even when the query or the TotalNum conversion throws.
                if (dbContext != null)
                    dbContext.Dispose();
            }
            return dt;
        }

        public override DataTable GetLoginUserList(string DbName)
        {
            string str = string.Format("Select * from T_Sec_User");
            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DbName), str, true);
        }

        public override DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            string CustomSql = "";
            if (String.IsNullOrWhiteSpace(parid))
            {
                CustomSql = "";
            }
            else
            {
                CustomSql = string.Format(" and FParentID='{0}'", EscapeSqlLiteral(parid));
            }
            // A search term replaces the parent filter rather than adding to it. A selType not
            // listed here keeps the parent filter and ignores the term.
            if (!String.IsNullOrWhiteSpace(nameORcode))
            {
                string safeNameORcode = EscapeSqlLiteral(nameORcode);
                if (selType == "三个码")
                {
                    CustomSql = string.Format(@"and FNumber='{0}'   ", safeNameORcode);
                }
                else if (selType == "条码")
                {
                    CustomSql = string.Format(@"and FName like N'%{0}%' ", safeNameORcode);
                }
                else if (selType == "助记码")
                {
                    CustomSql = string.Format(@"and fmnemonycode= '{0}' ", safeNameORcode);
                }
                else if (selType == "编码")
                {
                    CustomSql = string.Format(@"and fnumber = N'{0}' ", safeNameORcode);
                }
                else if (selType == "简称")
                {
                    CustomSql = string.Format(@"and fname = N'{0}' ", safeNameORcode);
                }
            }
            // Only leaf rows are listed, meaning rows that no other row names as FParentID. The
            // row window is (page-1)*pagesize < rowNum <= page*pagesize, so page 2 with pagesize
            // 10 gives rows 11 to 20.
            string[] strSql ={@"select * from (Select *,ROW_NUMBER() OVER(Order BY fnumber) AS rowNum FROM [t_BD_Btype] where 1=1 ",
			CustomSql,
"  AND (select COUNT(*) from [t_BD_Btype] bt where bt.FParentID=t_BD_Btype.id)=0 )KQ where rowNum >",
(page - 1) * pagesize + "",
" and rowNum <=",
page * pagesize + ""};
            string sql = string.Concat(strSql);
            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql, true);
        }

        public override DataTable GetSimpleCallPlanBtype(string selectType, string search, string parid, int pageSize, int page, ref int total, string DBName)
        {
            string CustomSql = "";
            // Without a search term, the picker browses leaves, optionally under one parent. With
            // a term, parent and leaf limits are dropped and the results are limited to a fixed
            // FTypeID instead.
            if (String.IsNullOrWhiteSpace(search))
            {
                if (String.IsNullOrWhiteSpace(parid))
                {
                    CustomSql += string.Format(@" AND FIsLeaf = 1");
                }
                else
                {
                    CustomSql += string.Format(@" AND FParentID = N'{0}' AND FIsLeaf = 1", EscapeSqlLiteral(parid));
                }
            }
            if (!string.IsNullOrWhiteSpace(search))
            {
                string safeSearch = EscapeSqlLiteral(search);
                // An unlisted selectType adds no text condition, so only the FTypeID limit
                // applies.
                switch (selectType)
                {
                    case "编码":
                        CustomSql += string.Format(@" AND FNumber LIKE N'%{0}%'", safeSearch);
                        break;
                    case "名称":
                        CustomSql += string.Format(@" AND FName LIKE  N'%{0}%'", safeSearch);
                        break;
                    case "助记码":
                        CustomSql += string.Format(@" AND FMnemonyCode LIKE N'%{0}%'", safeSearch);
                        break;
                    case "三个码":
                        CustomSql += string.Format(@" AND (FNumber LIKE N'%{0}%' OR FName LIKE N'%{0}%' OR FmnemonyCode LIKE N'%{0}%')", safeSearch);
                        break;
                    case "简称":
                        CustomSql += string.Format(@" AND FName LIKE N'%{0}%'", safeSearch);
                        break;
                }
                CustomSql += string.Format(@" AND t_BD_Btype.FTypeID = {0}",166206922);
            }
            string sqlPage = string.Format(DBUtility.WEBEditionName.CmCallPlanDetailAPI.getBtype, CustomSql);
            // The count wraps the filtered query before any ORDER BY is added, because a subquery
            // cannot carry ORDER BY without OFFSET. It opens its own context, separate from the
            // page query.
            total = Convert.ToInt32(DbHp.ExecuteScalar(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), string.Format("SELECT COUNT(1) as totnum FROM ({0}) kq", sqlPage)));
            // OFFSET takes {2} and FETCH takes {1}. Page 3 with pageSize 10 skips 20 rows and
            // returns the next 10. OFFSET/FETCH needs SQL Server 2012 or later.
            string sql = string.Format("{0} ORDER BY fnumber OFFSET {2} ROW FETCH NEXT {1} ROW ONLY  ", sqlPage, pageSize, (page - 1) * pageSize);

            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql, true);
        }

        /// <summary>
        /// This count overload builds its filter with the same rules as the paged picker, so a
        /// blank parid and a blank term count every row in t_BD_Btype.
        /// </summary>
        public override int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName)
        {
            string CustomSql = "";
            if (String.IsNullOrWhiteSpace(parid))
            {
                CustomSql = "";
            }
            else
            {
                CustomSql = string.Format(" and FParentID='{0}'", EscapeSqlLiteral(parid));
            }
            if (!String.IsNullOrWhiteSpace(nameORcode))
            {
                string safeNameORcode = EscapeSqlLiteral(nameORcode);
                if (selType == "三个码")
                {
                    CustomSql = string.Format(@"and FNumber='{0}'   ", safeNameORcode);
                }
                else if (selType == "条码")
                {
                    CustomSql = string.Format(@"and FName like N'%{0}%' ", safeNameORcode);
                }
                else if (selType == "助记码")
                {
                    CustomSql = string.Format(@"and fmnemonycode= '{0}' ", safeNameORcode);
                }
                else if (selType == "编码")
                {
                    CustomSql = string.Format(@"and fnumber = N'{0}' ", safeNameORcode);
                }
                else if (selType == "简称")
                {
                    CustomSql = string.Format(@"and fname = N'{0}' ", safeNameORcode);
                }
            }
            string sql = string.Format(@"SELECT Count(1) as Num FROM [t_BD_Btype] where 1=1 {0}", CustomSql);
            return Convert.ToInt32(DbHp.ExecuteScalar(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql));
        }
    }
}
