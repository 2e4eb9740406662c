using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>The web pages whose rights a user is given (a rights row's PageID is the page's name).</summary>
    public enum Hc318page2 { ShopHttpBillEdit }

    /// <summary>The phone checks a page's commit can ask for.</summary>
    public enum CommitPhoneNumber { AgainCheck }

    /// <summary>A user's data-rights script (Sqlwhere) for a table of a page (TableType 1: the page's main table).</summary>
    public class PageSqlRight
    {
        public string PageID { get; set; }
        public int TableType { get; set; }
        public string Sqlwhere { get; set; }
    }

    /// <summary>
    /// The users' page rights in their account set: WLTPageRight (LoginID, PageID, TableType, Sqlwhere) holds a
    /// row of TableType 0 for each page the user may edit and the data-rights scripts of the page's tables.
    /// </summary>
    public static class Hc318page2method
    {
        /// <summary>Whether the user holds the page's right.</summary>
        public static bool HasRight(UserInfo user, Hc318page2 page)
        {
            return WebDb.TableOf(user.DBName, "select 1 from WLTPageRight where LoginID=@userId and PageID=@pageId and TableType=0",
                new { userId = user.UserID ?? "", pageId = page.ToString() }).Rows.Count > 0;
        }

        /// <summary>Whether a commit on the page asks for the user's phone (the check): only where the user may commit and the
        /// account set's settings (SystemConfig, key "page.check") turn the check on.</summary>
        public static bool CommitPhoneCheck(UserInfo user, bool hasBar, Hc318page2 page, CommitPhoneNumber check)
        {
            return hasBar && WebDb.TableOf(user.DBName, "select 1 from SystemConfig where ConfigKey=@key and ConfigValue='1'",
                new { key = page + "." + check }).Rows.Count > 0;
        }
    }

    public partial class UserInfo
    {
        /// <summary>The user's data-rights scripts of the pages' tables (WLTPageRight rows of TableType above 0).</summary>
        public List<PageSqlRight> h312page2sql
        {
            get
            {
                var rights = new List<PageSqlRight>();
                foreach (DataRow row in WebDb.TableOf(DBName, "select PageID, TableType, Sqlwhere from WLTPageRight where LoginID=@userId and TableType>0", new { userId = UserID ?? "" }).Rows)
                    rights.Add(new PageSqlRight { PageID = Convert.ToString(row["PageID"]), TableType = Convert.ToInt32(row["TableType"]), Sqlwhere = Convert.ToString(row["Sqlwhere"]) });
                return rights;
            }
        }
    }

    public partial class HttpBillDal
    {
        /// <summary>Whether the query finds a row in the signed-in user's account set.</summary>
        public bool Exists(string sql)
        {
            return WebDb.TableOf(WebDb.DbName, sql).Rows.Count > 0;
        }

        /// <summary>One page of the bill's goods; total is the count of all its goods (the two flags leave the rows as they are).</summary>
        public DataTable DataTableList(UserInfo userInfo, string billNid, int pagesize, int page, ref int total, bool isExport, bool isHaveBar)
        {
            var param = new { billNid = billNid ?? "", first = (page - 1) * pagesize + 1, last = page * pagesize };
            total = Convert.ToInt32(WebDb.TableOf(userInfo.DBName, "select count(1) from T_HttpBillPtype where BillID=@billNid", param).Rows[0][0]);
            return WebDb.TableOf(userInfo.DBName, "select * from (select *, row_number() over (order by PTypeID) as RowNo from T_HttpBillPtype where BillID=@billNid) t where RowNo between @first and @last", param);
        }

        /// <summary>Picks all the bill's goods for the user (T_HttpPromoPtype).</summary>
        public bool UpdateAllPromoType(string billNid, UserInfo userInfo, GraspBaseDataEnum category)
        {
            return WebDb.ExecuteOf(userInfo.DBName, "insert into T_HttpPromoPtype (UserID, PTypeID) select @userId, PTypeID from T_HttpBillPtype where BillID=@billNid",
                new { userId = userInfo.UserID ?? "", billNid = billNid ?? "" }) >= 0;
        }

        /// <summary>Takes the goods off the bill.</summary>
        public bool DelHttpPtype(string typeid, string billnid, UserInfo userInfo, GraspBaseDataEnum category)
        {
            return WebDb.ExecuteOf(userInfo.DBName, "delete from T_HttpBillPtype where BillID=@billnid and PTypeID=@typeid", new { billnid = billnid ?? "", typeid = typeid ?? "" }) > 0;
        }
    }

    public static class HttpBillExtensions
    {
        /// <summary>The query's rows, run as the command type says.</summary>
        public static DataTable GetTable(this DbContext db, string sql, object param, IDbTransaction transaction, CommandType commandType)
        {
            return db.ExecuteDataTable(sql, param, transaction, null, commandType);
        }

        /// <summary>The whole hours the distributor's in/out bills of the company and year span, from the first bill's start to the
        /// last bill's end, in the signed-in user's account set (0 when it has none); the category is the distributor's kind.</summary>
        public static int GetWholeNumOfHoursBetweenDate(this GraspBaseData baseData, string companyId, int year, GraspBaseDataEnum category, string btypeid)
        {
            return Convert.ToInt32(WebDb.TableOf(WebDb.DbName, "select isnull(datediff(hour, min(StaDate), max(EndDate)), 0) from T_HttpBill where BTypeID=@btypeid and Company=@companyId and year(StaDate)=@year",
                new { btypeid = btypeid ?? "", companyId = companyId ?? "", year }).Rows[0][0]);
        }
    }
}
