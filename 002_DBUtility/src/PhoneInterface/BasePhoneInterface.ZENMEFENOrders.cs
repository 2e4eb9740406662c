/*
 * Serves phone-client requests against site databases: it changes a customer password after
 * checking the old one, lists orders by date, year, salesperson and status group, fetches the
 * latest bill numbers, and marks an order as confirmed for third-party dispatch. Each method
 * builds its connection string from DBConn.Conn_ZenraRo and the request's SiteCode and runs
 * parameterized SQL through SqlHelper. The two query methods start from a "1=1" condition and
 * append a clause and its matching SqlParameter together, so the SQL text and the parameter list
 * stay in step. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Model.OrderClassModel;
using static Model.RalmevelZenmefenModel;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 客户通用密码修改
        /// <summary>
        /// 客户通用密码修改
        /// </summary>
        /// <param name="Model">客户密码修改相关参数</param>
        /// <param name="ResCode">修改密码结果返回值</param>
        /// <param name="ResMessage">修改密码是否成功</param>
        /// <returns>true代表修改密码成功,false修改密码失败</returns>
        public bool ZENMEFENModifyPassword(ZENMEFENModifyPasswordReqData Model, ref string ResCode, ref string ResMessage)
        {
            // The old password must match together with the ID. An empty result therefore covers
            // both an unknown ID and a wrong old password.
            string SqlStr = "SELECT * FROM [T_ZenmefenInfo] WHERE ZenmefenID=@ZenmefenID AND ZenmefenPassword=@OldPassword";
            DataTable DataList = new DataTable();
            try
            {
                #region 获取客户的基本信息
                // Null request fields are bound as empty strings, so a missing ID or password
                // matches no row rather than binding a null parameter.
                DataList = SqlHelper.ExecuteDataTable(DBConn.GetConnStr(DBConn.Conn_ZenraRo, Model.SiteCode), CommandType.Text, SqlStr,
                    new SqlParameter("@ZenmefenID", Model.ZenmefenID ?? ""),
                    new SqlParameter("@OldPassword", Model.OldPassword ?? ""));
                #endregion

                #region 修改密码
                if (DataList.Rows.Count > 0)
                {
                    // This update is keyed by ID alone. The old-password check was done by the
                    // preceding SELECT, which is a separate statement.
                    SqlStr = "UPDATE [T_ZenmefenInfo] SET ZenmefenPassword=@ZenmefenPassword WHERE ZenmefenID=@ZenmefenID";
                    int count = SqlHelper.ExecuteNonquery(DBConn.GetConnStr(DBConn.Conn_ZenraRo, Model.SiteCode), CommandType.Text, SqlStr,
                        new SqlParameter("@ZenmefenID", Model.ZenmefenID ?? ""),
                        new SqlParameter("@ZenmefenPassword", Model.ZenmefenPassword ?? ""));
                    // count is the number of rows affected. Zero means no row with that ID was
                    // changed.
                    if (count > 0)
                    {
                        ResCode = "1";
                        return true;
                    }
                    ResCode = "0";
                    ResMessage = "修改失败!";
                    return false;
                }
                ResCode = "0";
                ResMessage = "客户不存在!";
                return false;
                #endregion
            }
            catch (Exception ex)
            {
                // A failure is logged and reported only through the false return. ResCode and
                // ResMessage keep whatever values the caller passed in.
                WConsole.WriteLine("方法KHTModifyPassword 出现异常，原因为" + ex.Message);
                return false;
            }
        }
        #endregion

        #region 查询订单列表
        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="Model">查询订单列表相关参数</param>
        /// <param name="ResCode">返回状态码</param>
        /// <param name="ResMessage">返回信息</param>
        /// <returns>获取到的订单列表</returns>
        public DataTable ZENMEFENGetOrderOfBillList(ZENMEFENGetOrderOfBillList Model, ref string ResCode, ref string ResMessage)
        {
            // The setting is read up front but only affects the status "3" branch below.
            string ConfirmFlag = GetSystemSetting(Model.SiteCode, "OrderConfirmFlag");
            // The "1=1" seed lets every filter append " AND ..." without tracking whether it is
            // the first one.
            string WhereSql = "1=1";
            List<SqlParameter> Params = new List<SqlParameter>();

            // The range applies only when both ends are given. With StartDate set and EndDate
            // empty, no date clause is added.
            if (!string.IsNullOrEmpty(Model.StartDate) && !string.IsNullOrEmpty(Model.EndDate))
            {
                WhereSql += " AND StartDate>=@StartDate AND EndDate<=@EndDate";
                Params.Add(new SqlParameter("@StartDate", Model.StartDate));
                Params.Add(new SqlParameter("@EndDate", Model.EndDate));
            }
            if (!string.IsNullOrEmpty(Model.Year))
            {
                // This is ANDed with any date range, so both conditions must hold when both are
                // supplied.
                WhereSql += " AND YEAR(StartDate)=@Year";
                Params.Add(new SqlParameter("@Year", Model.Year));
            }
            // SaleUserId narrows the result only for OrderSource "6". Other sources ignore it.
            if (Model.OrderSource == "6")
            {
                if (!string.IsNullOrEmpty(Model.SaleUserId))
                {
                    WhereSql += " AND CreateUserID=@SaleUserId";
                    Params.Add(new SqlParameter("@SaleUserId", Model.SaleUserId));
                }
            }

            // Status "0", or any value outside "1" to "5", adds no status or DelFlag clause, so
            // deleted rows are returned too. A NULL DelFlag or OrderStatus column is treated as
            // '0'.
            if (Model.OrderStatus != "0")
            {
                if (Model.OrderStatus == "1")
                {
                    WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0') IN('2','3','4','5')";
                }
                if (Model.OrderStatus == "2")
                {
                    WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0')='8'";
                }
                if (Model.OrderStatus == "3")
                {
                    // With OrderConfirmFlag "1", group 3 is stored status 9 only. Any other
                    // setting, for example "0", gives IN('9','11').
                    if (ConfirmFlag == "1")
                    {
                        WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0')='9'";
                    }
                    else
                    {
                        WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0') IN('9','11')";
                    }
                }
                if (Model.OrderStatus == "4")
                {
                    WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0')='10'";
                }
                if (Model.OrderStatus == "5")
                {
                    WhereSql += " AND ISNULL(DelFlag,'0')='0' AND ISNULL(OrderStatus,'0') IN('6','7')";
                }
            }

            // WhereSql holds only fixed text and parameter names, while request values travel in
            // Params. The requested status is echoed as QueryStatus on every row.
            string SqlStr = string.Format("SELECT @OrderStatus AS QueryStatus,* FROM [CtoServer].[dbo].[CtoOrder] WHERE {0} ORDER BY BillNo DESC", WhereSql);
            Params.Add(new SqlParameter("@OrderStatus", Model.OrderStatus ?? ""));
            // Tables[0] is the single result set produced by the SELECT.
            return SqlHelper.ExecuteDataset(DBConn.GetConnStr(DBConn.Conn_ZenraRo, Model.SiteCode), CommandType.Text, SqlStr, Params.ToArray()).Tables[0];
        }
        #endregion

        #region 查询订单头明细
        /// <summary>
        /// 查询订单头明细
        /// </summary>
        /// <param name="Model">查询订单参数</param>
        /// <param name="ResCode">返回状态码</param>
        /// <param name="ResMessage">返回信息</param>
        /// <returns>获取到的订单列表</returns>
        public DataTable ZENMEFENGetOrderOfBillHead(ZENMEFENGetOrderOfBillHead Model, ref string ResCode, ref string ResMessage)
        {
            string WhereSql = "1=1";
            List<SqlParameter> Params = new List<SqlParameter>();

            // Year and Month filter independently. Month "3" without Year matches March of every
            // year.
            if (!string.IsNullOrEmpty(Model.Year))
            {
                WhereSql += " AND YEAR(StartDate)=@Year";
                Params.Add(new SqlParameter("@Year", Model.Year));
            }
            if (!string.IsNullOrEmpty(Model.Month))
            {
                WhereSql += " AND MONTH(StartDate)=@Month";
                Params.Add(new SqlParameter("@Month", Model.Month));
            }

            // Returns at most ten bill numbers, highest BillNo first. Here a row counts as not
            // deleted unless DelFlag is exactly '1', which is looser than the
            // ISNULL(DelFlag,'0')='0' test in the list query.
            string SqlStr = string.Format("SELECT TOP 10 BillNo FROM [CtoServer].[dbo].[CtoOrder] WHERE (DelFlag IS NULL OR DelFlag<>'1') AND {0} ORDER BY BillNo DESC", WhereSql);
            return SqlHelper.ExecuteDataset(DBConn.GetConnStr(DBConn.Conn_ZenraRo, Model.SiteCode), CommandType.Text, SqlStr, Params.ToArray()).Tables[0];
        }
        #endregion

        #region 第三方配送确认
        /// <summary>
        /// 第三方配送确认
        /// </summary>
        /// <param name="Model">第三方配送确认相关参数</param>
        /// <param name="ResCode">操作结果返回值</param>
        /// <param name="ResMessage">操作结果信息</param>
        /// <returns>操作结果</returns>
        public bool ZENMEFENOrderBillDispatchAffirm(ZENMEFENOrderBillDispatchAffirm Model, ref string ResCode, ref string ResMessage)
        {
            // Both sides are trimmed so padded bill numbers still match. The [Read] condition
            // makes the update one-shot: a second call on the same bill changes zero rows.
            string SqlStr = "UPDATE [T_Order] SET [Read]='.' WHERE RTRIM(LTRIM(BillNo))=@BillNo AND ([Read] IS NULL OR RTRIM(LTRIM([Read]))<>'.')";
            int count = SqlHelper.ExecuteNonquery(DBConn.GetConnStr(DBConn.Conn_ZenraRo, Model.SiteCode), CommandType.Text, SqlStr,
                new SqlParameter("@BillNo", Model.BillNo ?? ""));

            // A zero count cannot tell an unknown bill from one that is already confirmed, so both
            // get the same message.
            if (count > 0)
            {
                ResCode = "1";
                ResMessage = "确认成功!";
            }
            else
            {
                ResCode = "0";
                ResMessage = "无此订单或已确认!";
            }

            // The result is true either way. Callers read the outcome from ResCode.
            return true;
        }
        #endregion
    }
}
