/*
 * Helpers on the phone-interface base class that read dispatch orders and customer lists. Each
 * dispatch method builds parameterized SQL, opens a context for the given database name inside a
 * using block, and turns the returned table into a yes/no answer or ref values. GetRalmevelUser
 * instead queries through SqlMySqlHelper on its configured connection and picks its SQL by the
 * caller's display permission. None of the methods keep state between calls.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 函数调用基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 函数基类初始化
        /// </summary>
        protected BasePhoneInterface()
        {

        }

        /// <summary>
        /// 该函数用于计算组合文本内容
        /// </summary>
        /// <param name="str">文本</param>
        public string Strs(string str)
        {
            // IndexOf returns -1 when there is no comma, so the text changes only when its first
            // comma is at index 6 or later. For example "abcdef,g" becomes "abcdef';'g", while
            // "ab,c" comes back unchanged.
            if (str.IndexOf(",") > 5)
            {
                str = str.Replace(",", "'" + "';" + "'");
                str = str.Replace(",", "'");
            }

            return str;
        }

        /// <summary>
        /// 查询旺销通客户表里面的所有内容   不对撤删条件做要求  导出专用
        /// </summary>
        /// <param name="Model">传入jsonModel</param>
        /// <param name="pageIndex">返回的分页数据   1及默认传入1</param>
        /// <param name="pageSize">每页展示的数据条数</param>
        /// <returns>返回 客户表的所有内容信息 全部默认展示</returns>
        public DataTable GetRalmevelUser(PBSGetObject Model, int pageIndex, int pageSize)
        {
            StringBuilder CountSql = new StringBuilder();
            // Users allowed to see all data get every user of the company or of its undeleted
            // departments. Others get only the users linked to them as manager in
            // tb_CM_CustomerManager.
            if (this.CheckAllowDisplayData(Model.ComID, Model.UserID))
            {
                // The bracketed LIKE pattern matches a literal "**" in usertype, so those users
                // are left out. The second column joins zone text and state with a space.
                CountSql.Append(@"SELECT UserName,ZoneText+' '+UserState from View_CM_User WITH(NOLOCK)  where not (usertype like '%[*][*]%') and ( deptid in (select deptid from tb_sys_dept where comid=@ComID and isdelete=0 ) or  comid=@ComID )  ");
            } else
            {
                CountSql.Append(@"select b.UserName,b.ZoneText+' '+b.UserState from tb_CM_CustomerManager a WITH(NOLOCK) 
inner join View_CM_User b WITH(NOLOCK) on a.userid=b.userid
where a.managerID=@UserID and (b.deptid in (select deptid from tb_sys_dept where comid=@ComID and isdelete=0 ) or  b.comid=@ComID ) ");
            }

            // GetCommandParams takes these keys as the parameter names, so they must match the @
            // names used in the SQL text.
            Dictionary<string, object> sqlParams = new Dictionary<string, object>();
            sqlParams.Add("@IsPaging", true);
            sqlParams.Add("@PageIndex", pageIndex);
            sqlParams.Add("@PageSize", pageSize);
            sqlParams.Add("@ComID", Model.ComID);
            sqlParams.Add("@UserID", Model.UserID);

            DataTable resultTable = new DataTable();

            return SqlMySqlHelper.QueryDataTableBySqlText(SqlMySqlHelper.ConnectionName, CountSql.ToString(), SqlMySqlHelper.GetCommandParams(sqlParams));
        }

        /// <summary>
        /// 判断该订单是否属于配送单
        /// </summary>
        /// <returns>中断后续:1 不中断后续流程</returns>
        public bool IsDispatchBill(String dbName, string BillID, string BillType)
        {
            bool is_Dispatch = false;
            //校验该订单是否属于配送单
            string checkSql = @"select OrderNo from tb_SL_DispatchOrder where OrderNo=@BillID and BillType=@BillType";
            var sqlParam = SqlMySqlHelper.GetCommandParams(new
            {
                BillID,
                BillType
            });
            using (var context = Db.GetDbContext(dbName))
            {
                var dispatchBill = context.GetDataTable(checkSql, sqlParam, commandType: CommandType.Text);
                // Any row with this order number and bill type makes the answer true. The using
                // block still disposes the context on this early return.
                if (dispatchBill.Rows.Count > 0)
                {
                    return true;
                }
            }
            return is_Dispatch;
        }


        /// <summary>
        /// 判断是否使用过该 车牌配送单
        /// </summary>
        public bool IsUsedDeliveryCar(String DbName, string CarID)
        {
            bool result = false;
            // An exception while opening the context or querying is logged and swallowed. The
            // caller then gets false, the same answer as for a car never used on a dispatch order.
            try
            {
                string checkSql2 = @"select CarId from tb_SL_DispatchOrder where CarId=@CarId";
                using (var context = Db.GetDbContext(DbName))
                {
                    var GoodsBill = context.GetDataTable(checkSql2, new
                    {
                        CarID
                    }, commandType: CommandType.Text);
                    if (GoodsBill.Rows.Count > 0)
                    {
                        return true;
                    }
                }
            } catch (Exception ex)
            {
                LogHelper.WriteLog("旺销通——BasePhoneInterface-IsUsedDeliveryCar获取车牌信息异常:", ex);
            }
            return result;
        }

        /// <summary>
        /// 判断配送单和车牌对应关系（配送单创建登录人和绑定登录人是否一致）
        /// </summary>
        public void IsDispatchUserBill(String DbName, string BillID, string BillType, ref string LoginName, ref string CarLoadBillID, ref string State)
        {
            DataTable dt = new DataTable();
            string SearchSql = @"select CarloadBillID,OrderNo,CarId,LoginName,BillType,OutTime,CheckTime,State from tb_SL_DispatchOrder where OrderNo=@BillId and @BillType=BillType";
            using (var context = Db.GetDbContext(DbName))
            {
                dt = context.GetDataTable(SearchSql, new
                {
                    BillID,
                    BillType
                }, commandType: CommandType.Text);
            }
            // When no row matches, the ref arguments keep the values the caller passed in. When
            // several rows match, only the first row is read.
            if (dt.Rows.Count > 0)
            {
                LoginName = dt.Rows[0]["LoginName"].ToString();
                CarLoadBillID = dt.Rows[0]["CarLoadBillID"].ToString();
                State = dt.Rows[0]["State"].ToString();
            }
        }
    }
}
