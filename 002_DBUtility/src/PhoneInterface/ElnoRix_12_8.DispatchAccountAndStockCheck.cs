/*
 * Reads shift-handover logs for one dialect, and holds shared base-class queries for stock-check
 * status and for submitting a stock-check posting. Each method builds its SQL text, runs it
 * through its own connection opened with PubLogicConnection(model), and returns the rows from
 * SqlWithParams as a DataTable. The handover query builds its WHERE clause from whichever filters
 * the model supplies. The schema name and any user-id list are spliced into the SQL text, while
 * the other values go in as named parameters.
 */
namespace DBUtility.PhoneInterface
{
    using Dapper;
    using static Model.JsonClass;
    using System.Data;

    /// <summary>
    /// ElnoRix_12_8标准接口
    /// </summary>
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {


        /// <summary>
        /// 查询账号交接日志
        /// </summary>
        /// <param name="model">参数</param>
        /// <returns>数据表</returns>
        public override DataTable GetUserDispatchAccountReport(GetUserDispatchAccountReportModel model)
        {
            // The empty table is replaced by the query result, so it is returned only if the query
            // itself produces nothing.
            DataTable dt = new DataTable();

            // Each filter appends a clause starting with " AND ", so the clauses can follow the
            // fixed "WHERE 1=1" in any combination; with no filters, every log row is returned.
            string sWhere = string.Empty;
            string sSql = string.Empty;
            var parameters = new DynamicParameters();

            // The owner schema of the warehouse objects for this database prefixes both table
            // names in the query.
            string sSchema = SearchWarehouseOwner(model.DBName, "warehouse");

            #region 查询
            // The date range applies only when both bounds are given; a lone BeginDate or EndDate
            // is ignored.
            if (!string.IsNullOrEmpty(model.BeginDate) && !string.IsNullOrEmpty(model.EndDate))
            {
                sWhere = string.Concat(sWhere, " AND createDate >= @BeginDate AND createDate <= @EndDate");
                parameters.Add("BeginDate", model.BeginDate);
                parameters.Add("EndDate", model.EndDate);
            }

            if (!string.IsNullOrEmpty(model.UserID))
            {
                sWhere = string.Concat(sWhere, " AND dispatchUser = @UserID");
                parameters.Add("UserID", model.UserID);
            }

            // When IsShowMoreTypes is "2" and no UserID is given, the rows are limited to the id
            // list from GetDispatchUserIds, inserted as literal SQL text; for example, an empty
            // UserID adds " AND dispatchUser IN (...)" to sWhere.
            if (model.IsShowMoreTypes == "2")
            {
                if (string.IsNullOrEmpty(model.UserID))
                {
                    sWhere = string.Concat(sWhere, string.Format(" AND dispatchUser IN ({0})", GetDispatchUserIds(model.DBName, model.IsShowMoreTypes, "")));
                }
            }
            #endregion

            using (var oDb = PubLogicConnection(model))
            {
                #region 语句
                // Status codes 1, 2 and 3 map to handover labels, and any other value maps to the
                // abnormal label. The LEFT JOIN keeps log rows with no matching staff, leaving
                // dispatchUserName null, and newest ids come first.
                sSql = string.Format(string.Concat(@"SELECT t.id, dispatchUser, fullName AS dispatchUserName, money, startTime, endTime, (CASE status WHEN 1 THEN '交班中'
WHEN 2 THEN '接班中' WHEN 3 THEN '交接班完成' ELSE '异常请在后台查看' END) AS statusStr, createDate, endSalaryAmount, startSalaryAmount, shiftSignPassword, lunchBreakTwo
FROM ", sSchema, @".shiftLog AS t
LEFT JOIN ", sSchema, @".stf_staffs AS b
ON dispatchUser = b.fid
WHERE 1=1 {0} ORDER BY t.id DESC "), sWhere);
                #endregion 语句

                dt = oDb.SqlWithParams(sSql, parameters, commandType: CommandType.Text);
            }
            return dt;
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 查看盘点状态
        /// </summary>
        public virtual DataTable GetStockCheckStatus(GetStockCheckStatus Model)
        {
            #region  查询数据

            #region 创建接口
            DataTable dtCheck = new DataTable();
            // The first lookup matches FirstInstruction against bAppov; its rows only decide which
            // branch runs next.
            string GetCheckStatusSql = ConvertSql("SELECT /*dialect*/,(SELECT * FROM{=Table} WITH(NOLOCK) WHERE bAppov = @FirstInstruction) y ");
            #endregion 创建接口

            using (var oDb = PubLogicConnection(Model))
            {
                dtCheck = oDb.SqlWithParams(GetCheckStatusSql, new { Model.FirstInstruction }, commandType: CommandType.Text);
            }
            // When the bAppov lookup finds rows, the table is queried again by CreateWarehouseID
            // on a fresh connection, and that result is returned instead.
            if (dtCheck.Rows.Count > 0)
            {
                GetCheckStatusSql = ConvertSql("SELECT /*dialect*/,(SELECT * FROM{=Table} WITH(NOLOCK) WHERE CreateWarehouseID=@FirstInstruction) y ");
                using (var oDb = PubLogicConnection(Model))
                {
                    dtCheck = oDb.SqlWithParams(GetCheckStatusSql, new { Model.FirstInstruction }, commandType: CommandType.Text);
                }
                return dtCheck;
            }
            // Reached only when the bAppov lookup returned no rows; the result again comes from
            // matching CreateWarehouseID.
            GetCheckStatusSql = ConvertSql("SELECT /*dialect*/,(SELECT * FROM{=Table} WITH(NOLOCK) WHERE CreateWarehouseID=@FirstInstruction) y ");
            using (var oDb = PubLogicConnection(Model))
            {
                dtCheck = oDb.SqlWithParams(GetCheckStatusSql, new { Model.FirstInstruction }, commandType: CommandType.Text);
            }
            return dtCheck;
            #endregion 查询数据
        }
        /// <summary>
        /// 提交盘点过账
        /// </summary>
        public virtual DataTable SubmitStockCheckNewCheck(SubmitStockCheckNewCheck Model)
        {
            #region  提交盘点数据
            DataTable dtCheck = new DataTable();

            #region insert语句

            #region 创建接口
            // Calls the INV_PutWayOrderGenerate procedure with the order number first and the
            // model code second.
            string PostCheckStatusSql = ConvertSql("EXEC /*dialect*/{=PLSQL}INV_PutWayOrderGenerate @PutWayOrderNo,@ModelCode");
            #endregion

            #endregion insert语句
            using (var oDb = PubLogicConnection(Model))
            {
                // CheckFlag is Reset when LocationQty equals S_INSTRUCTION_ERROR and Set for any
                // other value; all four fields go in as named parameters alongside the formatted
                // SQL text, which binds the order number and model code.
                dtCheck = oDb.SqlWithParams(PostCheckStatusSql, new { Model.PutWayOrderNo, Model.ModelCode, CheckFlag = Model.LocationQty == Const.S_INSTRUCTION_ERROR ? Const.S_SRTING_Reset : Const.S_SRTING_Set, Model.FirstInstruction }, commandType: CommandType.Text);
            }

            // Returns whatever rows the procedure yields, which may be an empty table.
            return dtCheck;
            #endregion  提交盘点数据
        }
    }
}
