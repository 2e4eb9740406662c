/*
 * Reads display bills, display plans and their payment details from a per-tenant database chosen
 * by DBName. Each method opens its own DbContext through DapperExtensions and disposes it in a
 * finally block, so no connection state is shared between calls. The report method builds filters
 * and one of three source queries, picked by the first five characters of EditionName, and runs
 * one batch. That batch returns a page of rows, a row list used for the total count, and a payment
 * sum.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Model;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region 查询-用户派工报表

        /// <summary>
        /// Fills one page of the report, sets TotalCount and dtSum through the ref parameters, and
        /// returns the page. PageIndex is 1-based: PageIndex 2 with PageSize 20 gives RowNum 21 to
        /// 40.
        /// </summary>
        public DataTable GetUserDispatchAccountReportdata(Model.Web_Query.GetUserDispatchAccountReportModel model, string DBName, string EditionName, ref int TotalCount, ref DataTable dtSum)
        {
            DataTable dt = new DataTable();
            DataTable[] dts = new DataTable[] { };
            string strWhere = string.Empty;
            string strSql = string.Empty;
            string strDate = string.Empty;
            string strSource = string.Empty;
            // UileType is placed inside "in(...)" as the list of accepted BillType values.
            string UileType = GetuiType(DBName, BaseService.Getuitype());
            if (!string.IsNullOrEmpty(model.dt2) && !string.IsNullOrEmpty(model.dt3))
            {
                // The date filter is applied only when both dates are set; dt2 is inclusive and
                // dt3 exclusive, and single quotes are doubled before concatenation.
                strWhere += " and a.FAddTime >= '" + model.dt2.Replace("'", "''") + "' and a.FAddTime < '" + model.dt3.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(model.PersonCode))
            {
                // A comma list becomes a quoted IN list, for example "P1,P2" turns into
                // in('P1','P2').
                strWhere += " and b.PersonCode in('" + model.PersonCode.Replace("'", "''").Replace(",", "','") + "')";
            }
            if ( !string.IsNullOrEmpty(model.YearMon))
            {
                strDate += " and ChargeMon='" + model.YearMon.Replace("'", "''") + "'";
            }
 
            // EditionName must have at least five characters, or Substring throws
            // ArgumentOutOfRangeException.
            if (EditionName.Substring(0, 5) == "30150")
            {
                 // Bills that share all grouped columns collapse into one row that keeps the
                 // largest ID and latest FAddTime and sums Payment. The month filter appears in
                 // both WHERE and HAVING.
                 strSource = @"select MAX(a.ID) as ID, a.DisplayPlanID,
                  a.PersonCode,
                  a.ProjectID,
                  a.Cons_Type,
                  a.TradeID,
                  a.ChargeMon,
                  a.PlanType,
                  a.ReplaceFee,
                  a.DirFee,
                  SUM(a.Payment) as Payment,
                  a.ExecUserID,
                  a.CompanyID,
                  a.PobjCode,
                  a.Arrears,
                  a.Surcharge,
                  a.CancleFee,
                  MAX(a.FAddTime) as FAddTime,
                  a.BillType FROM dbo.tFI_DisplayBill a
                   where 1=1" + strDate + @"
                  group by DisplayPlanID,PersonCode,ProjectID,Cons_Type,TradeID,ChargeMon,PlanType,ReplaceFee,DirFee,ExecUserID,CompanyID,PobjCode,Arrears,Surcharge,CancleFee,BillType
                  having 1=1" + strDate;
            }
            else if (EditionName.Substring(0, 5) == DefineCom.EdiType.Hntg.ToInt().ToStr())
            {
                // This edition reads every bill row with no deduplication.
                strSource = "select a.* FROM dbo.tFI_DisplayBill a";
            }
            else
            {
                // Keeps only the highest-ID bill for each DisplayPlanID.
                strSource = @"select a.* FROM dbo.tFI_DisplayBill a
                  where a.ID in(select MAX(ID) from dbo.tFI_DisplayBill group by DisplayPlanID)";
            }
            // The batch holds three statements sharing source {11} and filters {12}. The first
            // numbers rows by ID descending and cuts the page with {13} and {14}. The second lists
            // the matching IDs, and the third sums Payment over the same rows.
            strSql = string.Format(@"select * from (select ROW_NUMBER() over(order by a.ID desc) as RowNum, a.* from ({11}) a
                  inner join dbo.tCM_Project b on a.ProjectID=b.ProjectID
                  where a.BillType in({0}) {12}) tt where tt.RowNum between {13} and {14};
                  select a.ID from ({11}) a
                  inner join dbo.tCM_Project b on a.ProjectID=b.ProjectID
                  where a.BillType in({1}) {12};
                  select SUM(a.Payment) as Payment from ({11}) a
                  inner join dbo.tCM_Project b on a.ProjectID=b.ProjectID
                  where a.BillType in({2}) {12}",
                UileType, UileType, UileType, UileType, UileType, UileType, UileType, UileType, UileType, UileType, UileType,
                strSource, strWhere, (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize);
            DbContext m_dbc = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DBName);
            try
            {
                dts = m_dbc.ExecuteDataset(strSql, null ,null, null);
                // When any table comes back, the next lines index tables 1 and 2 as well. When
                // none do, an empty table is returned and the ref values keep what the caller
                // passed.
                if (dts.Length > 0)
                {
                    dt = dts[0];
                    TotalCount = dts[1].Rows.Count;
                    dtSum = dts[2];
                }
                return dt;
            }
            finally
            {
                if (m_dbc != null)
                    m_dbc.Dispose();
            }
        }

        #endregion

        #region  缴费详情（报表）

        /// <summary>
        /// Returns every detail row of one plan, newest ID first, with the plan ID sent as a query
        /// parameter.
        /// </summary>
        public DataTable GetDisplayPlanOfUserData(string DisplayBillID, string DBName)
        {
            DbContext m_dbc = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DBName);
            try
            {
                object disPlayObj = new { DisplayPlanID = DisplayBillID };

                string sql = string.Format("select * from dbo.View_DisplayDetail where DisplayPlanID=@DisplayPlanID order by ID desc");

                return m_dbc.ExecuteDataTable(sql, disPlayObj);
            }
            finally
            {
                if (m_dbc != null)
                    m_dbc.Dispose();
            }
        }

        #endregion

        #region 收费详情>> 按收费项目类型展示

        public DataTable GetDisplayPlanChargeAtypeData(string DisplayBillID, string DBName)
        {
            DbContext m_dbc = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DBName);
            try
            {
                object disPlayObj = new { DisplayPlanID = DisplayBillID };
                // The inner joins drop plan rows that have no matching dictionary entry or payment
                // record.
                string sql = string.Format(@"SELECT a.*,b.Value AS  ChargeName,c.PaymentName as TradeName,d.Value as PlanTName from dbo.tFI_DisplayPlan a  
                        inner JOIN tSYS_GlobalDict b on a.ChargeType=b.[Key]  and b.GbType=1582  
                        inner join tFI_Payment c on a.TradeID=c.PaymentID 
                        inner join tSYS_GlobalDict d on a.PlanType=d.[Key] and d.GbType=7 
                	    WHERE  a.DisplayPlanID = @DisplayPlanID ORDER BY DisplayPlanID");
                DataTable planDt = m_dbc.ExecuteDataTable(sql, disPlayObj);
                // Adds a column whose cells each hold a nested DataTable of cost details.
                if (!planDt.Columns.Contains("CostInfo"))
                {
                    planDt.Columns.Add("CostInfo", typeof(DataTable));
                }

                // Runs one extra query per plan row on the same open connection, matching
                // NeedPayObjID to that row's plan-object code column.
                foreach (DataRow item in planDt.Rows)
                {
                    string sqlCost = string.Format(@"Select * from View_DisplayDetail Where DisplayPlanID=@DisplayPlanID and NeedPayObjID=@NeedPayObjID order by ID desc");
                    item["CostInfo"] = m_dbc.ExecuteDataTable(sqlCost, new { DisplayPlanID = DisplayBillID, NeedPayObjID = item[DefineCom.ColPobjCode].ToString() });
                }
                return planDt;
            }
            finally
            {
                if (m_dbc != null)
                    m_dbc.Dispose();
            }
        }

        #endregion

        #region 是否存在查询缴费单号

        /// <summary>
        /// Returns true when at least one display bill row matches the given IDs, and also returns
        /// true for an empty ID string.
        /// </summary>
        public bool ExistsPtypeNumber(string PtypeIDs, string DBName, string EditionName)
        {
            bool result = false;
            string acctTypeIDs = string.Empty;
            string strColName = DefineCom.ColDisplayPlanID;//查询条件字段指向显示计划单号
            // Only the exact empty string returns early here; a null value continues past this
            // check.
            if (PtypeIDs == "")
            {
                return true;
            }
            // For this edition, matching is done on the plan object code column instead of the
            // display plan ID.
            if (EditionName.Substring(0, 5) == DefineCom.EdiType.Hntg.ToInt().ToStr())
            {
                strColName = DefineCom.ColPlaObjCode;//查询条件字段指向计划单号
            }

            if (!DefineCom.StrIsNullOrEmpty(PtypeIDs))
            {
                // GetQueryCondStr builds the WHERE condition from PtypeIDs for the chosen column.
                acctTypeIDs = GetQueryCondStr(true, strColName, PtypeIDs);
            }

            DbContext m_dbc = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DBName);

            try
            {
                string sql = "select count(1) from " + DefineCom.ViewDisplayBill + " where " + acctTypeIDs;
                int count = m_dbc.ExecuteSingle<int>(0, sql);
                // Any count above zero means the number exists.
                if (count > 0)
                {
                    result = true;
                }
                return result;
            }
            finally
            {
                if (m_dbc != null)
                    m_dbc.Dispose();
            }
        }

        #endregion
    }
}
