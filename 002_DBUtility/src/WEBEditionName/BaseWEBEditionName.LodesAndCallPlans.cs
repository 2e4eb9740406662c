/*
 * Reads and updates customer levels, login users, customer rights and call-planning bills by
 * building SQL text and running it through the helper that FactoryDbHelper.GetDBHelper returns for
 * the named database. Removals here set flags such as is_delete or is_lode instead of deleting
 * rows. The paged listings first run a count query with the same filter, then select a ROW_NUMBER
 * window ordered by modifytime descending. Removing a plan customer chains steps: flag the
 * customer, decrement the plan's num, then flag the plan once it has no remaining customers.
 */
using System;
using System.Data;
using System.Text;


namespace DBUtility.WEBEditionName
{
   public abstract partial class BaseWEBEditionName
    {
        #region 客户等级

       public int ifExistLodeName(string lodeName,string lodecode,string DBName)
       {
           // When both lodeName and lodecode are given, only the name is checked; the result
           // counts matching rows whether or not they are flagged is_delete.
           string sql = "";
           if (!string.IsNullOrEmpty(lodeName))
           {
               sql = "select * from cus_customerlode where customerlodename = '" + EscapeSqlValue(lodeName) + "'";
           }
           else if (!string.IsNullOrEmpty(lodecode))
           {
               sql = "select * from cus_customerlode where lodecode = '" + EscapeSqlValue(lodecode) + "'";
           }
           DataTable dt = FactoryDbHelper.GetDBHelper(DBName).Query(sql).Tables[0];
           return dt.Rows.Count;
       }

       public int DeleteBtypeLode(string num, string DBName)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("update cus_customerlode set is_delete=1 where num = '" + EscapeSqlValue(num) + "'");
           return FactoryDbHelper.GetDBHelper(DBName).Update(strSql.ToString());
       }

       public DataTable GetTableBtypeLodeBysale(int page, int pagesize, ref int count, string strWhere, string DBName)
       {
           // strWhere is appended to the text as given, so it must begin with a connector such as
           // "and"; the same filter feeds both the count and the page query so count matches the
           // rows being paged.
           string filter = string.Format("select * from cus_customerlode where 1=1 and is_delete =0 {0}", strWhere);
           count = (int)FactoryDbHelper.GetDBHelper(DBName).QueryCountBySql(filter);

           StringBuilder strSql = new StringBuilder();
           // page is used as a row offset rather than a page number: page=20, pagesize=10 selects
           // rownum 21 to 30.
           strSql.Append(string.Format("select * from ( select ROW_NUMBER() over(order by modifytime desc) as rownum,* from cus_customerlode where 1=1 and is_delete =0 {0}) as btype where rownum>={1} and rownum<={2}", strWhere, page + 1, page + pagesize));

           return FactoryDbHelper.GetDBHelper(DBName).Query(strSql.ToString()).Tables[0];
       }

       public int DelCusLode(string num, string lodeid, string DBName)
       {
           StringBuilder strSql = new StringBuilder();
           // Only clears is_lode on the customer row whose num and lodeid both match; the level
           // row itself is untouched.
           strSql.Append("update cus_customer set is_lode=0 where num = '" + EscapeSqlValue(num) + "' and lodeid = '" + EscapeSqlValue(lodeid) + "'");
           return FactoryDbHelper.GetDBHelper(DBName).Update(strSql.ToString());
       }

       /// <summary>
       /// 登录用户列表
       /// </summary>
       public DataTable GetBelratorUser(int page, int pagesize, ref int count,string type, string DBName)
       {
           string _sql = string.Empty;
           // Type "5" adds a filter that drops the row with bianhao 'admin' from both the count
           // and the page.
           if (type == "5")
           {
               _sql = "and bianhao<>'admin'";
           }
           string strWhere = string.Format("SELECT * FROM v_login_user where 1=1 and is_use=0 and is_delete=0 {0}", _sql);
           count = (int)FactoryDbHelper.GetDBHelper(DBName).QueryCountBySql(strWhere);

           StringBuilder strSql = new StringBuilder();
           strSql.Append(string.Format("select * from ( select ROW_NUMBER() over(order by modifytime desc) as rownum,* from v_login_user where 1=1 and is_use=0 and is_delete=0 {0}) as t where rownum>={1} and rownum<={2}", _sql, page + 1, page + pagesize));

           return FactoryDbHelper.GetDBHelper(DBName).Query(strSql.ToString()).Tables[0];
       }

       /// <summary>
       /// 获取自己的记录列表
       /// </summary>
       public DataTable GetData(int page, int pagesize, ref int count, string loginid, string DBName)
       {
           // Filters on a single id, so count is normally 0 or 1, but the same offset paging as
           // the other listings is applied.
           string strWhere = string.Format("SELECT * FROM v_login_user where id='{0}' and is_use=0 and is_delete=0", EscapeSqlValue(loginid));
           count = (int)FactoryDbHelper.GetDBHelper(DBName).QueryCountBySql(strWhere);

           StringBuilder strSql = new StringBuilder();
           strSql.Append(string.Format("select * from ( select ROW_NUMBER() over(order by modifytime desc) as rownum,* from v_login_user where id='{0}' and is_use=0 and is_delete=0) as t where rownum>={1} and rownum<={2}", EscapeSqlValue(loginid), page + 1, page + pagesize));

           return FactoryDbHelper.GetDBHelper(DBName).Query(strSql.ToString()).Tables[0];
       }


       public int DelJurisdiction(string num, string rightid, string DBName)
       {
           StringBuilder strSql = new StringBuilder();
           // Clears is_right on the customer_right row matching both rightid and num.
           strSql.Append("update cus_customer_right set is_right=0 where  rightid = '" + EscapeSqlValue(rightid) + "' and num = '" + EscapeSqlValue(num) + "'");
           return FactoryDbHelper.GetDBHelper(DBName).Update(strSql.ToString());
       }

       /// <summary>
       /// 删除计划表明细
       /// </summary>
       public int DelCallPlanning(string billid, string DBName)
       {
           // Both statements go to one Update call, so the detail rows and the customer rows of
           // the bill are flagged together; the return value is whatever Update reports for the
           // batch.
           StringBuilder strSql = new StringBuilder();
           //明细记录
           strSql.Append("update oa_call_planning_detail set is_delete=1 where oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "';");
           //客户记录
           strSql.Append("update oa_call_planning_cus set is_delete=1 where oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "';");

           return FactoryDbHelper.GetDBHelper(DBName).Update(strSql.ToString());
       }

       /// <summary>
       /// 删除计划客户，客户全部删除时删除计划
       /// </summary>
       public int DelCallPlanningCustomer(string billid, string customerid, string num, string DBName,string EditionName)
       {
           StringBuilder strSql = new StringBuilder();
           //客户记录
           GraspBaseData gbData = new GraspBaseData();
           // The value from ByBillIDCustomerSort is matched against the sort column, so the
           // customer is found by its sort position within the bill together with num.
           int count = gbData.ByBillIDCustomerSort(DBName, EditionName, GraspBaseDataEnum.oa_call_planning_cus, customerid);

           strSql.Append("update oa_call_planning_cus set is_delete='1' where oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "' and sort='" + count.ToString() + "' and num='" + EscapeSqlValue(num) + "'");
           int result= FactoryDbHelper.GetDBHelper(DBName).Update(strSql.ToString());

           // The plan is adjusted only if the customer row was actually flagged; otherwise 0 rows
           // flows back unchanged.
           if (result > 0)
           {
               StringBuilder strSql2 = new StringBuilder();
               //删除客户记录时，计划表的记录数更新
               strSql2.Append("update oa_call_planning set num=num-1 where oa_call_planning_id='" + EscapeSqlValue(billid) + "' and num='" + EscapeSqlValue(num) + "';");
               // The update produces no result set, so Tables[0] holds the rows from this select,
               // which are the bill's customers not flagged as deleted.
               strSql2.Append("select * from oa_call_planning_cus where  is_delete<>1 and oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "'");
               DataTable dt = FactoryDbHelper.GetDBHelper(DBName).Query(strSql2.ToString()).Tables[0];
               //如果全部删除了，就删除计划表
               if (dt.Rows.Count <= 0)
               {
                   StringBuilder strSql3 = new StringBuilder();
                   strSql3.Append("update oa_call_planning set is_delete=1 where oa_call_planning_id='" + EscapeSqlValue(billid) + "'");
                   // result is replaced by the plan update's count, so callers see the customer
                   // update's count unless the plan itself was flagged.
                   result = FactoryDbHelper.GetDBHelper(DBName).Update(strSql3.ToString());
               }
           }
           return result;
       }

       public DataTable GetEmBaiCusPlanById(string billid,ref int sort,string DBName)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("select * from oa_call_planning_cus where oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "' order by sort desc");
           DataTable dt = FactoryDbHelper.GetDBHelper(DBName).Query(strSql.ToString()).Tables[0];
           // sort counts every customer row of the bill, deleted ones included: 5 rows with 2
           // deleted gives sort=5, while the second query returns 3 rows.
           sort = dt.Rows.Count;

           StringBuilder str = new StringBuilder();
           str.Append("select * from oa_call_planning_cus where is_delete <> 1 and oa_call_planning_bill_id='" + EscapeSqlValue(billid) + "' order by sort desc");
           dt = FactoryDbHelper.GetDBHelper(DBName).Query(str.ToString()).Tables[0];

           return dt;
       }

        #endregion
    }
}
