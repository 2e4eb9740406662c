/*
 * Serves phone-client requests by overriding base gateway members. Some overrides record a fresh
 * log message in an inherited field, log it, and pass themselves to a new Sales object that does
 * the work. Others call SQL Server directly: CheckCommodity runs a stored procedure and reads its
 * output parameters, and GetSaleDetailReport builds a grouped sales-quantity query from the
 * request fields. The connection for each call is chosen by the request's store number.
 */
using System;
using static Model.JsonClass;
using System.Collections.Generic;
using System.Data;

namespace DBUtility.PhoneInterface
{
    partial class PhoneReportGateway : CMPJ_19_0
    {
        #region Constructor

        public PhoneReportGateway()
        {

        }

        #endregion
        #region Override Methods

        /// <summary>
        /// The new log message goes into the inherited insertBtype field before logging, and this
        /// gateway is passed to Sales, so Sales can use that state.
        /// </summary>
        public override List<object> AddBtype(AddNewBtypeRootObject model, string UpdateReason, string Distance, string DataType)
        {
            insertBtype = GetNewLogMsg();
            DBUtilityMySql.Log.InvokeFunc.LogParam(insertBtype, DBUtilityMySql.Log.InvokeFunc.FuncEnum.HttpPhoneServiceData, "");
            return new Sales().AddBtype(this, model, "", "", "");
        }

        /// <summary>
        /// 配货新货品
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            // Same logging order as AddBtype, but the message is stored in insertPtype.
            insertPtype = GetNewLogMsg();
            DBUtilityMySql.Log.InvokeFunc.LogParam(insertPtype, DBUtilityMySql.Log.InvokeFunc.FuncEnum.HttpPhoneServiceData, "");
            return new Sales().InsertPtype(this, UPback);
        }

        public override string CheckCommodity(PTypeRootObject UPback)
        {
            string r = string.Empty;
            try
            {
                SqlDbParameters m = new SqlDbParameters();
                // A noticeID that cannot be read as a Guid becomes Guid.Empty under the helper's
                // name; the procedure still runs.
                m.Add("@noticeID", c.EntityConv.ToGuidEmpty(UPback.noticeID));
                m.Add("@PassWord", "YOUR_PASSWORD");
                m.Add("@IsSuccess", 0, DbType.Int32, ParameterDirection.Output, null, null, null);
                m.Add("@returnMsg", string.Empty, DbType.String, ParameterDirection.Output, null, null, null);
                // @storeno is sent as an empty input value. The store number only selects the
                // connection below.
                m.Add("@storeno", string.Empty, DbType.String, ParameterDirection.Input, null, null, null);
                using (DbContext m_DbContext = DbContext.ConnectSqlServer(ConnectSqlConstring.BasicDataConn, UPback.storeno))
                {
                    m_DbContext.ExecuteNonQuery("CheckCommodityAddPhone", m, null, null);
                    // The procedure's message is read first and then replaced when @IsSuccess is
                    // 0, so callers get either that message or the fixed error text.
                    r = m.Get<string>("@returnMsg");
                    if (m.Get<int>("@IsSuccess") == 0)
                    {
                        r = "错误状态!";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from connecting to reading outputs, comes back as its message text,
                // never as an exception.
                r = c.EntityConv.ToString(ex.Message);
            }
            return r;
        }
        /// <summary>
        /// 销售统计
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override DataTable GetSaleDetailReport(GetSaleDetailReportRootObject m)
        {
            string sql = string.Empty;
            string where = string.Empty;
            string D = string.Empty;
            string saleWhere = string.Empty;
            string limit = string.Empty;
            string date = m.date;
            // Picks the date condition on DateCreated. For example, "2" keeps rows created one
            // calendar day before today. Any other value, including null, keeps rows from the
            // current year. Cases "5" and "6" compare only the month number.
            switch (date)
            {
                case "1":
                    D = "datediff(day,DateCreated,getdate())=0";
                    break;
                case "2":
                    D = "datediff(day,DateCreated,getdate())=1";
                    break;
                case "3":
                    D = "DateCreated>=dateadd(day,-datepart(dw,getdate())+1,getdate())";
                    break;
                case "4":
                    D = "datediff(WEEK,DateCreated,getdate())=1";
                    break;
                case "5":
                    D = "Month(DateCreated)=Month(getdate())";
                    break;
                case "6":
                    D = "Month(DateCreated)=Month(dateadd(month,-1,getdate()))";
                    break;
                default:
                    D = "DateDiff(Year,dateCreated,getdate())=0";
                    break;
            }
            //部门限制
            limit = limit + GetSql(m.storeno, "ShopLimit", "ShopType", m.UID);
            // Each limit piece is appended right after "1=1" in the subquery, so each non-empty
            // piece must start with its own connector.
            limit = limit + GetSql(m.storeno, "GroupLimit", "GroupID", m.UID);
            limit = limit + GetSql(m.storeno, "SalesLimit", "SalesUID", m.UID);
            limit = limit + GetSql(m.storeno, "UserLimit", "CreateUID", m.UID);
            limit = limit + GetSql(m.storeno, "ClassifyLimit", "ClassifyCode", m.UID);
            where = where + "s.StockTime >= '" + SqlText(m.beginDate) + "' AND s.StockTime <= '" + SqlText(m.endDate) + "' AND ";
            // Sale numbers are picked from rows whose StockTime lies in the range, inclusive at
            // both ends. The outer query then takes every row of those sales.
            saleWhere = saleWhere + "r.StockTime >= '" + SqlText(m.beginDate) + "' AND r.StockTime <= '" + SqlText(m.endDate) + "' AND ";
            if (!string.IsNullOrEmpty(m.stockListUID))
                where = where + "s.Number = '" + SqlText(m.stockListUID) + "' AND ";
            if (!string.IsNullOrEmpty(m.realName))
                where = where + "u.Realname = '" + SqlText(m.realName) + "' AND ";
            where = where + QtyCount("CreateUID", m.days);
            // A value of "0" means any classified row; any other non-empty value matches that
            // classify code exactly.
            if (m.cloth == "0")
            {
                where = where + "g.ClassifyCode IS NOT NULL AND ";
            }
            else if (!string.IsNullOrEmpty(m.cloth))
            {
                where = where + "g.ClassifyCode = '" + SqlText(m.cloth) + "' AND ";
            }
            // Here "0" means any row with a user name; other values are matched against the user's
            // phone.
            if (m.searchWords == "0")
            {
                where = where + "u.Realname IS NOT NULL AND ";
            }
            else if (!string.IsNullOrEmpty(m.searchWords))
            {
                where = where + "u.Phone = '" + SqlText(m.searchWords) + "' AND ";
            }
            if (m.saleType == 1)
            {
                where = where + "s.SType <> 0 AND ";
            }
            // Quantities are summed as absolute values, so returns and sales both add to Qty,
            // grouped per creator and classify.
            sql = string.Format("SELECT s.CreateUID, u.Realname, g.ClassifyCode, g.ClassifyName, SUM(ABS(s.Qty)) Qty FROM Retail_Salelist s WITH(NOLOCK) LEFT JOIN A_User u ON s.CreateUID = u.UID LEFT JOIN C_GoodsClassify g ON s.ClassifyCode = g.ClassifyCode WHERE s.Number IN (SELECT r.Number FROM Retail_Salelist r WITH(NOLOCK) WHERE " + saleWhere + "1=1" + limit + ") AND {0} GROUP BY s.CreateUID, u.Realname, g.ClassifyCode, g.ClassifyName", where + D);
            using (DbContext reportContext = DbContext.ConnectSqlServer(ConnectSqlConstring.BusinessDataConn, m.storeno))
            {
                return reportContext.ExecuteDataSet(sql).Tables[0];
            }
        }
        #endregion

        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal. Null stays
            // null, so the concatenation inserts nothing.
            return value == null ? null : value.Replace("'", "''");
        }
    }

    /// <summary>
    /// Adds nothing to PhoneReportGateway beyond a public parameterless constructor.
    /// </summary>
    class PhoneReportGatewayExtended : PhoneReportGateway
    {
        #region Constructor

        public PhoneReportGatewayExtended()
        {

        }

        #endregion
    }
}
