/*
 * Builds SQL Server text queries and runs them through a Dapper context opened per call from a
 * database name, returning DataTables of driver settlement rows, paged account-limit rows and
 * dispatch bill details. It also returns UPDATE statements for callers to run. Extra conditions
 * are appended as text after fixed WHERE clauses, so a caller's where string must start with AND.
 * GetCollectionAtypeData binds its dates and phone as parameters, while the other queries embed
 * caller strings after doubling single quotes. GetDispatchBillDetailData runs two queries in
 * order, and the second query's text is built from the rows the first one returns.
 */
using DBUtility;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using System.Linq.Expressions;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 定制逻辑
    /// </summary>
    partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// Returns one row per driver from USER_INFO, left-joined to that driver's filtered
        /// delivery rows, car and term data. The money column exposed as SumMoney depends on
        /// model.HuoType. A driver with no matching deliveries still appears, with null delivery
        /// columns.
        /// </summary>
        public override DataTable GetCollectionAtypeData(GetUserDispatchAccountReportModel model, string DBName)
        {
            DataTable dt = new DataTable();
            string CAusername = "";

            string whereCA = "";
            // whereCA is spliced into the WHERE of the inner DELIVERY_INFO derived table, not the
            // outer query. The date range is half-open, StartDate <= EndDate < EndDate parameter,
            // so a row ending exactly on model.EndDate is excluded.
            if (model.TermType == (int)DispatchAccountTermTypeEnum.Each_trailer || model.TermType == (int)DispatchAccountTermTypeEnum.All_Access)
            {
                whereCA += " AND EndDate < @EndDate AND EndDate >= @StartDate";
            }
            // The HuoType checks are separate ifs, but they compare against different enum values,
            // so at most one of them adds a non-zero filter.
            if (model.HuoType == (int)WriteTypeEnum.Fright)
            {
                whereCA += " AND SumMoney!= 0 ";
            }
            if (model.HuoType == (int)WriteTypeEnum.GoodsPayment)
            {
                whereCA += " AND MJPayMoney !=0 ";
            }
            if (model.HuoType == (int)WriteTypeEnum.CDues)
            {
                whereCA += " AND ComMoney != 0 ";
            }
            // These four filters line up with the SumMoney selection in the query below. An
            // unmatched HuoType adds no filter, yet the nested ternary still falls back to
            // OverWayMoney for SumMoney.
            if (model.HuoType == (int)WriteTypeEnum.Over_the_road)
            {
                whereCA += " AND OverWayMoney != 0 ";
            }

            // The query is a CTE named TableA, closed further down. Inside it, a derived table
            // reuses the alias DELIVERY_INFO, so the outer joins to USER_INFO, CAR_INFO and
            // TERM_INFO see its renamed columns. In each list column, every field is prefixed with
            // '&'. STUFF(x,1,1,'') then drops the first character and REPLACE turns the remaining
            // '&' into commas, so '&A&B' becomes 'A,B'. Difference, View_TransitWeight and
            // TotalOverWayMoney join two value lists with '.' and cast the result to
            // Decimal(18,3). The WHERE 1 = 1 lets later code append AND conditions without special
            // cases.
            CAusername = "WITH TableA AS (SELECT " +
                                "USER_INFO.[Name], " +
                                "USER_INFO.Phone, " +
                                "USER_INFO.IdentityCard, " +
                                "USER_INFO.BankCard, " +
                                "USER_INFO.BankName, " +
                                "USER_INFO.UserType, " +
                                "USER_INFO.Account, " +
                                "USER_INFO.DriverCars, " +
                                "CAR_INFO.Platenumber AS CarPlatenumber, " +
                                "USER_INFO.Home, " +
                                "USER_INFO.Relief," +
                                "CAR_INFO.License," +
                                "CAR_INFO.OtherQualification," +
                                "TERM_INFO.Total," +
                                "TERM_INFO.StartDate," +
                                "TERM_INFO.EndDate," +
                                "DELIVERY_INFO.OutTicketTime  AS DeliveryTime," +
                                "DELIVERY_INFO.Code AS DeliveryCode," +
                                "DELIVERY_INFO.ConsigneeCode AS Code," +
                                "DELIVERY_INFO.ConsigneeName AS ConsigneeName," +
                                "DELIVERY_INFO.GoodsCode ," +
                                "DELIVERY_INFO.GoodsName ," +
                                "DELIVERY_INFO.TotalQuantity ," +
                                "DELIVERY_INFO.LoadTxt AS Loading," +
                                "DELIVERY_INFO.UnloadTxt AS Unloading," +
                                "DELIVERY_INFO.Loss," +
                                "DELIVERY_INFO.Difference," +
                                "DELIVERY_INFO.View_TransitWeight AS TransitWeight," +
                                "DELIVERY_INFO.TransportOrder," +
                                "DELIVERY_INFO.Receiver," +
                                "DELIVERY_INFO.Payee," +
                                "DELIVERY_INFO.loadingStation," +
                                "DELIVERY_INFO.unloadStation," +
                                "DELIVERY_INFO.ComMoney," +
                                "DELIVERY_INFO.MJPayMoney," +
                                "DELIVERY_INFO.ActualComMoney," +
                                "DELIVERY_INFO.CooperativeRates," +
                                "DELIVERY_INFO.Damagedcargo," +
                                "DELIVERY_INFO.Violationofdiscipline," +
                                "DELIVERY_INFO.Tare," +
                                "DELIVERY_INFO.Cash," +
                                "DELIVERY_INFO.OtherCharges," +
                                "DELIVERY_INFO.Rebates," +
                                "DELIVERY_INFO.Oilfee," +
                                "DELIVERY_INFO.Driverloansandfines," +
                                "DELIVERY_INFO.SubsidyIncome," +
                                "DELIVERY_INFO.TotalOverWayMoney," +
                                (model.CAType == 1 ? "DELIVERY_INFO. NonLoadedTransport " : "CAST(DELIVERY_INFO.TransportTonne AS Decimal(18,3)) ") + " AS FreightPerTon," +//关于修改运费计算方式   CAType =0 按吨/Km计算   =1 按件计算
                                (model.CAType == 1 ? "'按件'" : " DELIVERY_INFO.TransportType " ) + " AS TransportType," +//关于修改运费计算方式   CAType =0 按吨/Km计算   =1 按件计算
                                "DELIVERY_INFO.RouteDistance," +
                                "DELIVERY_INFO.EstablishTime," +

                                    (model.HuoType == (int)WriteTypeEnum.Fright ? "DELIVERY_INFO.SumMoney" : (model.HuoType == (int)WriteTypeEnum.GoodsPayment ? "DELIVERY_INFO.MJPayMoney" : (model.HuoType == (int)WriteTypeEnum.CDues ? "DELIVERY_INFO.ComMoney" : "DELIVERY_INFO.OverWayMoney"))) + " AS SumMoney " +
                            "FROM USER_INFO LEFT JOIN   " +
                                "(SELECT " +
                                "DELIVERY_INFO.Id, " +
                                "DELIVERY_INFO.Code," +
                                "DELIVERY_INFO.DriverId," +
                                "DELIVERY_INFO.CarId," +
                                "DELIVERY_INFO.OutTicketTime," +
                                "DELIVERY_INFO.TransportOrderId," +
                                "DELIVERY_INFO.TotalNumber," +
                                "DELIVERY_INFO.DeliveryId," +
                                "Deliveryorders.Code  AS DELIVERYCode," +
                                "Deliveryorders.EstablishTime," +
                                "REPLACE(STUFF(SN.value_list, 1, 1, ''), '&', ',') AS GoodsCode," +
                                "REPLACE(STUFF(SN.value_list2, 1, 1, ''), '&', ',') AS GoodsName," +
                                "REPLACE(STUFF(SN.value_list3, 1, 1, ''), '&', ',') AS TotalQuantity," +
                                "REPLACE(STUFF(SN.value_list4, 1, 1, ''), '&', ',') AS ConsigneeCode," +
                                "REPLACE(STUFF(SN.value_list5, 1, 1, ''), '&', ',') AS ConsigneeName," +
                                "REPLACE(STUFF(SN.value_list18, 1, 1, ''), '&', ',') AS loadingStation," +
                                "REPLACE(STUFF(SN.value_list19, 1, 1, ''), '&', ',') AS unloadStation," +
                                "deliveryorders.LoadTxt AS LoadTxt," +
                                "deliveryorders.UnloadTxt AS UnloadTxt," +
                                "deliveryorders.SumMoney," +
                                "deliveryorders.SumReturnPayment," +
                                "deliveryorders.MJpayMoney," +
                                "deliveryorders.ComMoney," +
                                "deliveryorders.CooperativeRates," +
                                "deliveryorders.ActualComMoney," +
                                "deliveryorders.GoodsJsonData," +
                                "deliveryorders.Damagedcargo," +
                                "deliveryorders.Violationofdiscipline," +
                                "deliveryorders.Tare," +
                                "deliveryorders.Cash," +
                                "deliveryorders.OtherCharges," +
                                "deliveryorders.Rebates," +
                                "deliveryorders.Oilfee," +
                                "deliveryorders.Driverloansandfines," +
                                "deliveryorders.SubsidyIncome," +
                                "deliveryorders.OverWayMoney," +
                                "deliveryorders.TransportTonne," +
                                "Deliveryorders.NonLoadedTransport," +
                                "deliveryorders.TransportType," +
                                "deliveryorders.RouteDistance," +
                                "CAST(COALESCE(SN.value_list20, '')  AS int) AS RetridID," +
                                "CAST(COALESCE(SN.value_list6, '')  AS int) AS RetridGoodID," +
                                "CAST(COALESCE(SN.value_list14, '') AS int) AS RetridGoodSumFreight," +

                                        "CAST(STUFF(SN.value_list7, 1, 1, '') AS Decimal(18,3)) " + "AS Loss," +

                                        "CAST(CAST(COALESCE(SN.value_list7,'') AS varchar) + '.' + CAST(COALESCE(SN.value_list8,'') AS varchar) AS Decimal(18,3)) " + "AS Difference," +

                                        "CAST(CAST(COALESCE(SN.value_list15,'') AS varchar) + '.' + CAST(COALESCE(SN.value_list16,'') AS varchar) AS Decimal(18,3)) " + "AS View_TransitWeight," +

                                        "CAST(CAST(COALESCE(SN.value_list9,'') AS varchar) + '.' + CAST(COALESCE(SN.value_list10,'') AS varchar) AS Decimal(18,3)) " + "AS TotalOverWayMoney," +

                                "Deliveryorders.TransportOrder," +
                                "Deliveryorders.Receiver," +
                                "Deliveryorders.Payee " +
                                "FROM DELIVERY_INFO " +
                                "LEFT JOIN DELIVERY_PACK_INFO " +
                                "ON DELIVERY_INFO.Id = DELIVERY_PACK_INFO.DeliveryId " +
                                "LEFT JOIN Deliveryorders ON DELIVERY_INFO.DeliveryId = Deliveryorders.Id   " +
                                "CROSS APPLY " +
                                "(SELECT " +
                                    "'&' + CONVERT(VARCHAR(50), DELIVERY_INFO.TransportOrderId) AS value_list20," +
                                    "'&' + Deliveryorders.GoodsCode AS value_list,  " +
                                    "'&' + Deliveryorders.GoodsName AS value_list2, " +
                                    "'&' + Cast(CAST(Deliveryorders.TotalQuantity AS decimal(16,0)) AS varchar) AS value_list3, " +

                                    "'&' + Deliveryorders.ConsigneeCode AS value_list4, " +
                                    "'&' + Deliveryorders.ConsigneeName AS value_list5, " + 
                                    "'&' + CONVERT(VARCHAR(50), DELIVERY_PACK_INFO.Id) AS value_list6, " +

                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.Loss,0) AS Decimal(18,3)) AS varchar) AS value_list7, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.Difference,0) AS Decimal(18,3)) AS varchar) AS value_list8, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.TotalOverWayMoney,0) AS Decimal(18,3)) AS varchar) AS value_list9, " +

                                    "'&' + CONVERT(VARCHAR(50), DELIVERY_PACK_INFO.ComMoney) AS value_list10, " +
                                    "'&' + CONVERT(VARCHAR(50), DELIVERY_INFO.SubableSignature1) AS value_list11, " +
                                    "'&' + CONVERT(VARCHAR(50), DELIVERY_INFO.SubableSignature1) AS value_list12, " +
                                    "'&' + CONVERT(VARCHAR(50), Deliveryorders.EstablishTime) AS value_list13, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.SubsidyIncome,0) AS Decimal(18,3)) AS varchar) AS value_list14, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.loadingStation,0) AS Decimal(18,3)) AS varchar) AS value_list15, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.unloadStation,0) AS Decimal(18,3)) AS varchar) AS value_list16, " +
                                    "'&' + CAST(CAST(COALESCE(Deliveryorders.TransportOrder,0) AS Decimal(18,3)) AS varchar) AS value_list17, " +

                                    "'&' + Deliveryorders.loadingStation AS value_list18," +                                    
                                    "'&' + Deliveryorders.unloadStation AS value_list19" +
                                    " FROM LOADING_PACK_INFO " +
                                    "WHERE LOADING_PACK_INFO.LoadingId = DELIVERY_INFO.Id " +
                                    "FOR XML PATH('') " +
                                ") SN " +
                                "WHERE (DELIVERY_INFO.Biz_State <=5 OR DELIVERY_INFO.Biz_State >= 31) AND DELIVERY_INFO.Is_deleted = 0 AND ( Deliveryorders.Isdelete IS NULL OR Deliveryorders.Isdelete = 0 )" + whereCA + " " +
                                ") AS DELIVERY_INFO " +
                                "ON DELIVERY_INFO.DriverId = USER_INFO.Id " +
                                "LEFT JOIN CAR_INFO ON CAR_INFO.Id = DELIVERY_INFO.CarId " +
                                "LEFT JOIN TERM_INFO ON DELIVERY_INFO.Code = TERM_INFO.DeliveryOrderCode " +
                                "WHERE 1 = 1 ";

            // An empty or null phone means no driver filter. Otherwise the value either matches
            // the phone exactly or appears anywhere in the name, so "13" also matches any name
            // containing "13".
            if (!string.IsNullOrEmpty(model.CarUserPhone))
            {
                CAusername += "AND (USER_INFO.Phone = @CarUserPhone OR USER_INFO.Name LIKE '%' + @CarUserPhone + '%') ";
            }

            // Closes the CTE opened by "WITH TableA AS (". The optional phone condition must be
            // appended before this line, or it would land outside the CTE.
            CAusername += " )" + "SELECT * FROM TableA;";

            using (DbContext db = DapperUtils.getDefaultContext(DBName))
            {
                // All three parameters are always supplied, even when whereCA or the phone clause
                // does not reference them. Values stay bound rather than concatenated into the
                // SQL.
                var parameters = new { EndDate = model.EndDate, StartDate = model.StartDate, CarUserPhone = model.CarUserPhone };
                dt = DapperExtensions.DapperHelper.ExecuteTableFromXml(db, CAusername, parameters, null, null, System.Data.CommandType.Text);
            }
            return dt;
        }
        /// <summary>
        /// 删除应付临时表数据-编辑按钮
        /// </summary>
        /// <returns></returns>
        public override string GetRemoveEtypeInfoForUpdate(string where)
        {
            // Used by the edit action: live ETYPE_INFO rows with Biz_State 2 are set to state 1
            // and flagged deleted. The caller's where text follows the fixed condition directly,
            // so it must begin with " AND".
            return " UPDATE ETYPE_INFO SET Biz_State=1, Fix_Time=GETDATE(), Is_Deleted=1 WHERE access_code='deliverOrder' AND Biz_State=2 " + where;
        }
        /// <summary>
        /// 删除应付临时表数据-取消出车单
        /// </summary>
        /// <returns></returns>
        public override string GetRemoveEtypeInfoForCancelCarLoad(string where)
        {
            // Reverses the edit-button statement above: deleted rows with state 1 go back to state
            // 2 and are undeleted. Both statements filter on access_code 'deliverOrder' and stamp
            // Fix_Time with the server time.
            return " UPDATE ETYPE_INFO  SET Biz_State = 2, Fix_Time = GETDATE(), Is_Deleted = 0 WHERE access_code = 'deliverOrder' AND Biz_State=1 " + where;
        }

        /// <summary>
        /// Runs a count query and then a page query over ACC_INFO joined to ORG_INFO and USER_INFO.
        /// Both use the same validity conditions and the same whereR, so the Total written through
        /// the ref matches the filtered set being paged.
        /// </summary>
        public override DataTable GetCopyZenmefenLimitData(string ZenmefenUserID, string Search, int Page, int PageSize, ref int Total, string DBName)
        {
            using (DbContext db = DapperUtils.getDefaultContext(DBName))
            {

                string whereR = "";
                if (!string.IsNullOrEmpty(ZenmefenUserID))
                {
                    // Doubling single quotes keeps the user id inside its string literal. A null
                    // or empty id adds no condition, which returns rows for all users.
                    whereR += " AND a.ZenmefenUserID = '" + ZenmefenUserID.Replace("'", "''") + "' ";
      
                }
                if (!string.IsNullOrEmpty(Search))
                {
                    // The escaped search text is inserted three times between CommandText
                    // fragments, so the resulting condition is whatever those fragments assemble
                    // around the same term.
                    string search = Search.Replace("'", "''");
                    whereR = whereR + CommandText.DeliveryAccess + search + CommandText.ZenmefenLimitSearch2 + search + CommandText.ZenmefenLimitSearch3 + search + CommandText.ZenmefenLimitSearch4;
                }
                // DATEDIFF counts boundaries crossed, not elapsed time. A validity date in the
                // next calendar month gives 1 and passes, while a date later in the current month
                // gives 0 and is excluded. verification_time must fall on a later day. A null
                // value passes each test.
                string ABCBank = "SELECT COUNT(0) FROM ACC_INFO a LEFT JOIN ORG_INFO b ON a.FacID = b.FacID LEFT JOIN USER_INFO c ON a.ZenmefenUserID = c.Id WHERE ( DATEDIFF( MONTH, GETDATE(), ab_ValidTime ) >= 1 OR ab_ValidTime IS NULL ) AND ( DATEDIFF( MONTH, GETDATE(), abc_ValidTime ) >= 1 OR abc_ValidTime IS NULL ) AND ( DATEDIFF( DAY, GETDATE(), verification_time ) >= 1 OR verification_time IS NULL ) " + whereR;
                // Total is assigned before the page query runs, so the caller receives the full
                // filtered count even if the requested page is empty.
                Total = db.ExecuteSingle<int>(ABCBank, null, null, null, System.Data.CommandType.Text);
                // Page is 1-based: Page 3 with PageSize 20 gives OFFSET 40 ROWS FETCH NEXT 20,
                // which is rows 41 to 60. OFFSET needs an ORDER BY, and ORDER BY (SELECT NULL)
                // satisfies that without imposing any order. A Page below 1 produces a negative
                // OFFSET.
                string ABCBank2 = "SELECT * FROM ( SELECT b.FacName, c.Account, c.Name, c.Phone, c.IdentityCard, c.Home,a.* FROM ACC_INFO a LEFT JOIN ORG_INFO b ON a.FacID = b.FacID LEFT JOIN USER_INFO c ON a.ZenmefenUserID = c.Id WHERE ( DATEDIFF( MONTH, GETDATE(), ab_ValidTime ) >= 1 OR ab_ValidTime IS NULL ) AND ( DATEDIFF( MONTH, GETDATE(), abc_ValidTime ) >= 1 OR abc_ValidTime IS NULL ) AND ( DATEDIFF( DAY, GETDATE(), verification_time ) >= 1 OR verification_time IS NULL ) " + whereR + ") " + $" a ORDER BY (SELECT NULL) OFFSET {(Page - 1) * PageSize} ROWS FETCH NEXT {PageSize} ROWS ONLY ";
                return DapperHelper.ExecuteTableFromXml(db, ABCBank2, null, null, null, System.Data.CommandType.Text);
            }
        }

        //装货单详情数据
        public override DataTable GetDispatchBillDetailData(string Vchcode, string BillType, string BillTypeID, ref DataTable dtSum, string DBName)
        {
            // time stays null for both queries in this method and is passed through unchanged to
            // ExecuteTableFromXml.
            int? time = null;
            string table = CommandText.Carlevel;
            string wherea = CommandText.GoodName;
            string whereb = CommandText.GoodName;
            // Selects the source table and the column fragments for the detail query. ShortC and
            // the default case set the same values as the initial assignments, and ShortC2 and
            // ShortC3 share one branch.
            switch (BillType)
            {
                case CommandText.ShortC:
                    {
                        table = CommandText.Carlevel;
                        wherea = CommandText.GoodName;
                        whereb = CommandText.GoodName;
                    }
                    break;
                case CommandText.ShortC2:
                case CommandText.ShortC3:
                    {
                        table = CommandText.DeliveryOrder;
                        wherea = CommandText.Vchcode;
                        whereb = CommandText.GoodsCode;
                    }
                    break;
                case CommandText.ShortC4:
                    {
                        table = CommandText.DeliveryOrder;
                        wherea = CommandText.Vchcode;
                        whereb = CommandText.MainName;
                    }
                    break;
                default:
                    {
                        table = CommandText.Carlevel;
                        wherea = CommandText.GoodName;
                        whereb = CommandText.GoodName;
                    }
                    break;
            }

            //取总单位数量+总重量
            using (DbContext db = DapperUtils.getDefaultContext(DBName))
            {

                string sql = "";
                // ShortC uses a four-slot template. Every other bill type uses displaysql2, which
                // takes whereb as an extra second argument, so the argument order differs between
                // the two calls.
                if (BillType == CommandText.ShortC)
                {//调度单情况
                    // A null Vchcode or BillTypeID becomes an empty string. Quotes are doubled
                    // because both values are formatted directly into the SQL text.
                    sql = String.Format(CommandText.displaysql, wherea, table, (Vchcode ?? "").Replace("'", "''"), (BillTypeID ?? "").Replace("'", "''"));
                }
                else
                {//配送、工厂出车情况
                    sql = String.Format(CommandText.displaysql2, wherea, whereb, table, (Vchcode ?? "").Replace("'", "''"), (BillTypeID ?? "").Replace("'", "''"));
                }
                // The detail rows are read first because each row contributes text to the totals
                // query built next.
                DataTable dt = DapperHelper.ExecuteTableFromXml(db, sql, null, null, time, System.Data.CommandType.Text);

                // The totals batch starts from displaySums, grows by one formatted display
                // statement per detail row, and ends with tableB. With no detail rows it contains
                // only the opening and closing parts.
                sql = String.Format(CommandText.displaySums);
                string LoadTxt = "";
                string UnloadTxt = "";
                foreach (DataRow dr in dt.Rows)
                {
                    LoadTxt = StringHandle.ToString(dr[CommandText.loadTxt]);
                    UnloadTxt = StringHandle.ToString(dr[CommandText.unloadTxt]);
                    // Missing load or unload text is replaced by CommandText.null1 before
                    // formatting, so the display template never receives an empty value there.
                    if (string.IsNullOrEmpty(LoadTxt))
                    { LoadTxt = CommandText.null1; }
                    if (string.IsNullOrEmpty(UnloadTxt))
                    { UnloadTxt = CommandText.null1; }
                    // Each detail row supplies SumFreight, Id, Code and DriverId as they are, and
                    // only the two text fields get their quotes doubled. The order of these
                    // arguments must match the slots in CommandText.display.
                    sql += String.Format(CommandText.display, dr[CommandText.SumFreight], dr[CommandText.Id], dr[CommandText.Code], dr[CommandText.DriverId], LoadTxt.Replace("'", "''"), UnloadTxt.Replace("'", "''"));
                }
                sql += String.Format(CommandText.tableB);

                // Replaces whatever table the caller passed in through dtSum with the result of
                // the whole batch. The method returns the detail rows separately.
                dtSum = DapperHelper.ExecuteTableFromXml(db, sql, null, null, time, System.Data.CommandType.Text);

                return dt;
            }
        }

    }
}
