/*
 * Reads display-agreement charge bills and counts or lists display agreements for one member; each
 * method opens its own connection from model.Data_Source_ID and disposes it in a finally block.
 * The two bill methods call stored procedures and copy the result sets into a dictionary under
 * fixed keys. They skip the copy when fewer than three sets come back. The two agreement methods
 * build SQL text piece by piece in a string array, choosing date filters by MonthYearType and
 * adding an extra unit filter when AgreementStatus is 1. The count method returns a one-row
 * summary, and the data method returns that summary followed by a detail result set.
 */
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 获取商品陈列协议费账单数据方法
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            // The dictionary is returned even when nothing is added, so callers get an empty
            // dictionary if the procedure yields fewer than three result sets.
            var dic = JSONhelper.GetDicTable();
            List<ChargeBillIndex> IndexList = new List<ChargeBillIndex>();
            DataTable[] tables = new DataTable[3];
            string proc = "SALE.SP_SALE_E014005";
            DbContext cnn = BaseDataProvider.InitializeDatabase(BaseDataProvider.Query, model.Data_Source_ID);
            try
            {
                // Passes MemberID and YearMonth as the procedure's arguments; the three-slot array
                // created above is replaced by whatever the call returns.
                tables = cnn.ExecuteDataTables(proc, new { model.MemberID, model.YearMonth }, null, null, CommandType.StoredProcedure);
                // Indexes 1 and 2 are read below, so at least three result sets must be present;
                // otherwise the dictionary stays empty.
                if (tables.Count() > 2)
                {
                    if (tables[0].Rows.Count > 0)
                    {
                        // The first row of the first set is mapped to one ChargeBillIndex; when
                        // that set has no rows the key is absent rather than null, so readers must
                        // check for it.
                        dic.Add("ChargeBillIndex", BasePhoneInterface.GetModelFromDB<ChargeBillIndex>(tables[0]).FirstOrDefault());
                    }
                    // These two keys hold the raw DataTables and are added even when the tables
                    // contain no rows.
                    dic.Add("ChargeBillDate", tables[1]);
                    dic.Add("ROW", tables[2]);
                }
            }
            finally
            {
                // Runs even when the procedure call throws, so the connection is released before
                // the exception propagates.
                if (cnn != null) cnn.Dispose();
            }
            return dic;
        }
        /// <summary>
        /// 获取商品陈列协议费账单详细数据方法
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            var dic = JSONhelper.GetDicTable();
            DataTable[] Tables = new DataTable[1];
            string proc = "SALE.SP_SALE_E014006";
            DbContext cnn = BaseDataProvider.InitializeDatabase(BaseDataProvider.Query, model.Data_Source_ID);
            try
            {
                // Passes MemberID and BillNo; the one-slot array created above is replaced by the
                // returned sets.
                Tables = cnn.ExecuteDataTables(proc, new { model.MemberID, model.BillNo }, null, null, CommandType.StoredProcedure);
                // This guard ensures three result sets exist, since Tables[1] and Tables[2] are
                // read below.
                if (Tables.Count() > 2)
                {
                    if (Tables[0].Rows.Count > 0)
                    {
                        // Only the first column of the first row is kept, as text; a database null
                        // becomes an empty string through DBNull's ToString. If the first set has
                        // no rows, the key is left out.
                        dic.Add("ChargeBillDetailAC", Tables[0].Rows[0][0].ToString());
                    }
                    dic.Add("ChargeBillDetail", Tables[1]);
                    dic.Add("ROW", Tables[2]);
                }
            }
            finally
            {
                if (cnn != null) cnn.Dispose();
            }
            return dic;
        }
        /// <summary>
        /// 获取B类门店有效的商品陈列协议数量
        /// </summary>
        public override DataTable GetBTypeValidDisplayAgreementCount(GetBTypeValidDisplayAgreementCountModel model)
        {
            // The ParameterConvert result is what gets replaced by the query result below.
            DataTable table = ParameterConvert();
            GraspBaseData GraspBaseData = new GraspBaseData();
            string MyMakeCommissionUnitNO = string.Empty;
            int MyMakeCommissionUnitCusApp = 0;
            string strCusApp = string.Empty;
            // strCusApp is spliced into the SELECT list between the two count columns, so it stays
            // empty and adds nothing unless CenterVenderID passes the numeric check.
            if (Check.IsNumberic(model.CenterVenderID))
            {
                strCusApp = GetSupplierCenterIDStr(model.CenterVenderID, model.MemberID, -1);
            }
            // Only status 1 fills the unit filter text appended to both WHERE clauses; any other
            // status leaves MyMakeCommissionUnitNO empty, so no such filter applies.
            if (Convert.ToInt32(model.AgreementStatus) == 1)
            {
                MyMakeCommissionUnitCusApp = GraspBaseData.GetMyMakeCommissionUnitCusApp(model.MemberID, model.Data_Source_ID, (int)GraspBaseDataEnum.loginType, model.CenterVenderID);
                MyMakeCommissionUnitNO = ISNull(GetCenterWhereString(model.MemberID, (int)GraspBaseDataEnum.loginType, model.CenterVenderID), Check.NoSql());
            }
            string[] temp = new string[15];
            // Each count is wrapped so that a null or negative value reads as 0. Both subqueries
            // are aggregates without GROUP BY, so each yields exactly one row, and the comma join
            // of A and B returns a single summary row.
            temp[0] = " SELECT  CASE WHEN ISNULL(A.TO_BE_SIGN_COUNT,0) < 0 THEN 0 ELSE ISNULL(A.TO_BE_SIGN_COUNT,0) END TO_BE_SIGN_COUNT ,                                              ";
            temp[1] = strCusApp;
            temp[2] = " 		CASE WHEN ISNULL(B.ANNIVERSARY_COUNT,0) < 0 THEN 0 ELSE ISNULL(B.ANNIVERSARY_COUNT,0) END ANNIVERSARY_COUNT                                              ";
            temp[3] = " FROM    (SELECT   COUNT(1) AS TO_BE_SIGN_COUNT ,0 AS ANNIVERSARY_COUNT											                                                  ";
            temp[4] = " 			  FROM	   PromotionBasic AS PB WITH ( NOLOCK )                                                                                                    ";
            temp[5] = " 			  WHERE    PB.Data_is_Valid=1 AND PB.FILIALE_ID = @MemberID AND  PB.IsValid = 1  AND PB.PAPER_TYPE = 17 AND PB.IS_COMMODITY_DISPLAY_AGREEMENT = 1  " + MyMakeCommissionUnitNO + "                        ";
            // Case 1 compares the month: style 112 renders a date as yyyymmdd and VARCHAR(6) keeps
            // yyyymm, so @AgreementStartDate must be six characters in that form. Case 2 keeps all
            // eight characters and checks whether MakeCommissionDate or ApprovalDate falls between
            // the start and end parameters, which must both be yyyymmdd. Fixed-width digit strings
            // compare in date order. Any other MonthYearType leaves temp[6] null and writes no
            // date condition.
            switch (Convert.ToInt32(model.MonthYearType))
            {
                case 1:
                    temp[6] = " AND CONVERT( VARCHAR(6) , PB.MakeCommissionDate , 112 ) = @AgreementStartDate                                                        ";
                    break;
                case 2:
                    temp[6] = " AND ((CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) >= @AgreementStartDate) OR (CONVERT( VARCHAR(8) , PB.ApprovalDate, 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.ApprovalDate , 112 ) >= @AgreementStartDate)) ";
                    break;
            }
            temp[7] = "  ) AS A , (                                                                                                                                              ";
            temp[8] = " SELECT     COUNT(1) AS ANNIVERSARY_COUNT , 0 AS TO_BE_SIGN_COUNT										                                                      ";
            temp[9] = " 			  FROM	   PromotionBasic AS PB WITH ( NOLOCK )                                                                                                    ";
            temp[10] = " 			  WHERE    PB.Data_is_Valid=1 AND PB.FILIALE_ID = @MemberID AND  PB.IsValid = 1  AND PB.PAPER_TYPE = 17 AND PB.IS_COMMODITY_DISPLAY_AGREEMENT = 1  " + MyMakeCommissionUnitNO + "                        ";
            // Uses the same two modes as above, applied to ENTER_DATE in month mode and to
            // ENTER_DATE or AGREEMENT_END_DATE in range mode. Only rows whose AgreementStatus
            // equals the single @AgreementStatus value are counted.
            switch (Convert.ToInt32(model.MonthYearType))
            {
                case 1:
                    temp[11] = " AND CONVERT( VARCHAR(6) , PB.ENTER_DATE , 112 ) = @AgreementStartDate AND PB.AgreementStatus IN(@AgreementStatus)           ";
                    break;
                case 2:
                    temp[11] = " AND ((CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) >= @AgreementStartDate) OR (CONVERT( VARCHAR(8) , PB.AGREEMENT_END_DATE, 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.AGREEMENT_END_DATE , 112 ) >= @AgreementStartDate)) AND PB.AgreementStatus IN(@AgreementStatus) ";
                    break;
            }
            temp[12] = " ) AS B                                                                                                                                                ";
            string strSQL = Appender(temp);
            DbContext cnn = BaseDataProvider.InitializeDatabase(BaseDataProvider.Query, model.Data_Source_ID);
            try
            {
                // Supplies the values for the @-parameters of the same names used in the statement
                // text.
                table = cnn.ExecuteDataTable(strSQL, new { model.MemberID, model.AgreementStartDate, model.AgreementEndDate, model.AgreementStatus });
            }
            finally
            {
                if (cnn != null) cnn.Dispose();
            }
            return table;
        }
        /// <summary>
        /// 获取B类门店有效的商品陈列协议数据
        /// </summary>
        public override DataTable[] GetBTypeValidDisplayAgreementData(GetBTypeValidDisplayAgreementCountModel model)
        {
            var iBackBTypeValidDisplayAgreementCountModellist = new List<BackBTypeValidDisplayAgreementCountModel>();
            var iBackBTypeValidDisplayAgreementCountModel = new BackBTypeValidDisplayAgreementCountModel();
            GraspBaseData GraspBaseData = new GraspBaseData();
            DataTable[] Tables = new DataTable[2];
            string strOtherSql = string.Empty, strSql = string.Empty;
            string MyMakeCommissionUnitNO = string.Empty;
            int MyMakeCommissionUnitCusApp = 0;
            string strCusApp = string.Empty;
            // The preparation matches the count method: the supplier text goes into the summary
            // SELECT list. Status 1 adds the unit filter, here only to the two summary subqueries
            // and not to the detail blocks.
            if (Check.IsNumberic(model.CenterVenderID))
            {
                strCusApp = GetSupplierCenterIDStr(model.CenterVenderID, model.MemberID, -1);
            }
            if (Convert.ToInt32(model.AgreementStatus) == 1)
            {
                MyMakeCommissionUnitCusApp = GraspBaseData.GetMyMakeCommissionUnitCusApp(model.MemberID, model.Data_Source_ID, (int)GraspBaseDataEnum.loginType, model.CenterVenderID);
                MyMakeCommissionUnitNO = ISNull(GetCenterWhereString(model.MemberID, (int)GraspBaseDataEnum.loginType, model.CenterVenderID), Check.NoSql());
            }
            // The statement returns the summary row as its own result set, then places two detail
            // blocks one after another with UNION ALL. All parts of a UNION ALL must have the same
            // number of columns in the same order.
            string[] temp = new string[25];
            temp[0] = " ";
            // Slots 1 through 13 repeat the count query and produce the one-row summary that comes
            // back as the first table.
            temp[1] = " SELECT CASE WHEN ISNULL(A.TO_BE_SIGN_COUNT,0) < 0 THEN 0 ELSE ISNULL(A.TO_BE_SIGN_COUNT,0) END TO_BE_SIGN_COUNT ,                                ";
            temp[2] = strCusApp;
            temp[3] = " 		CASE WHEN ISNULL(B.ANNIVERSARY_COUNT,0) < 0 THEN 0 ELSE ISNULL(B.ANNIVERSARY_COUNT,0) END ANNIVERSARY_COUNT                                ";
            temp[4] = " FROM    (SELECT   COUNT(1) AS TO_BE_SIGN_COUNT ,0 AS ANNIVERSARY_COUNT							                                             ";
            temp[5] = " 			  FROM	   PromotionBasic AS PB WITH ( NOLOCK )                                                                                    ";
            temp[6] = " 			  WHERE    PB.Data_is_Valid=1 AND PB.FILIALE_ID = @MemberID AND  PB.IsValid = 1  AND PB.PAPER_TYPE = 17  AND PB.IS_COMMODITY_DISPLAY_AGREEMENT = 1" + MyMakeCommissionUnitNO + " ";
            switch (Convert.ToInt32(model.MonthYearType))
            {
                case 1:
                    temp[7] = " AND CONVERT( VARCHAR(6) , PB.MakeCommissionDate , 112 ) = @AgreementStartDate                                         ";
                    break;
                case 2:
                    temp[7] = " AND ((CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) >= @AgreementStartDate) OR (CONVERT( VARCHAR(8) , PB.ApprovalDate, 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.ApprovalDate , 112 ) >= @AgreementStartDate))";
                    break;
            }
            temp[8] = "  ) AS A , (                                                                                                                                             ";
            temp[9] = " SELECT     COUNT(1) AS ANNIVERSARY_COUNT , 0 AS TO_BE_SIGN_COUNT									                                             ";
            temp[10] = " 			  FROM	   PromotionBasic AS PB WITH ( NOLOCK )                                                                                    ";
            temp[11] = " 			  WHERE    PB.Data_is_Valid=1 AND PB.FILIALE_ID = @MemberID AND  PB.IsValid = 1  AND PB.PAPER_TYPE = 17 AND PB.IS_COMMODITY_DISPLAY_AGREEMENT = 1" + MyMakeCommissionUnitNO + " ";
            switch (Convert.ToInt32(model.MonthYearType))
            {
                case 1:
                    temp[12] = " AND CONVERT( VARCHAR(6) , PB.ENTER_DATE , 112 ) = @AgreementStartDate AND PB.AgreementStatus IN(@AgreementStatus)   ";
                    break;
                case 2:
                    temp[12] = " AND ((CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) >= @AgreementStartDate) OR (CONVERT( VARCHAR(8) , PB.AGREEMENT_END_DATE, 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.AGREEMENT_END_DATE , 112 ) >= @AgreementStartDate)) AND PB.AgreementStatus IN(@AgreementStatus) ";
                    break;
            }
            temp[13] = " ) AS B                                                                                                                                          ";
            // The semicolon ends the summary statement, so the detail query that follows comes
            // back as a second result set.
            temp[14] = " ;                                                                                                                                               ";
            // The first detail block puts a fixed label in USER_NAME and echoes @MemberID as
            // USER_NO, so rows from the two blocks can be told apart by that label. Rates are
            // shown as text: a SUPPLIER_GIVE_RATE of 12.5 becomes 12.50 under NUMERIC(18,2), RTRIM
            // turns it into text, and '%' is appended, yielding 12.50%.
            temp[15] = " ( SELECT '待签约端架协议数' AS USER_NAME , @MemberID USER_NO , PB.PROMOTION_ID ,'' AS PROTOCOL_LIST ,                            ";
            // APPLY_STATUS joins the entry date as yyyymmdd, a space, and the stored status.
            temp[16] = " 			  PB.PROTOCOL_NO ,(CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) + ' ' + PB.APPLY_STATUS ) AS APPLY_STATUS ,                                           ";
            temp[17] = " 			  RTRIM(CONVERT( NUMERIC( 18 , 2 ) , PH.SUPPLIER_GIVE_RATE )) + '%' AS SUPPLIER_GIVE_RATE ,	 RTRIM(CONVERT( NUMERIC( 18 , 2 ) , PH.DEPOT_SPLIT_RATE )) + '%' AS DEPOT_SPLIT_RATE ,	PB.AGREEMENT_START_DATE                                                                      ";
            temp[18] = " 			FROM  	   PromotionHead AS PH WITH ( NOLOCK ) , PromotionBasic AS PB WITH ( NOLOCK ) ,				                                     ";
            temp[19] = " 					   CusApp AS CA WITH ( NOLOCK )                                                                                              ";
            temp[20] = " 		    WHERE      PB.Data_is_Valid=1 AND PH.Data_is_Valid=1 AND PB.Data_is_Valid=1 AND CA.Data_is_Valid=1 AND PB.FILIALE_ID = @MemberID AND  PB.IsValid = 1  AND PB.PAPER_TYPE = 17  AND PB.IS_COMMODITY_DISPLAY_AGREEMENT = 1                                 ";
            // This block is filtered by the MakeCommissionDate or ApprovalDate condition chosen by
            // MonthYearType, with the same formats as in the summary; an unmatched type leaves
            // temp[21] null.
            switch (Convert.ToInt32(model.MonthYearType))
            {
                case 1:
                    temp[21] = " AND CONVERT( VARCHAR(6) , PB.MakeCommissionDate , 112 ) = @AgreementStartDate                                              ";
                    break;
                case 2:
                    temp[21] = " AND ((CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.MakeCommissionDate , 112 ) >= @AgreementStartDate) OR (CONVERT( VARCHAR(8) , PB.ApprovalDate, 112 ) <= @AgreementEndDate AND CONVERT( VARCHAR(8) , PB.ApprovalDate , 112 ) >= @AgreementStartDate)) ";
                    break;
            }
            // Result column names come from the first block, so the second block's label text
            // appears under USER_NAME and @MemberID under USER_NO.
            temp[22] = " ORDER	BY		   PB.ENTER_DATE ) UNION ALL ( SELECT '已签约端架协议数',                                                   ";
            temp[23] = " @MemberID ,PB.PROMOTION_ID ,'' AS PROTOCOL_LIST , PB.PROTOCOL_NO ,CONVERT( VARCHAR(8) , PB.ENTER_DATE , 112 ) + ' ' + PB.APPLY_STATUS AS APPLY_STATUS , RTRIM(CONVERT( NUMERIC( 18 , 2 ) , PH.SUPPLIER_GIVE_RATE )) + '%' AS SUPPLIER_GIVE_RATE,    RTRIM(CONVERT( NUMERIC( 18 , 2 ) , PH.DEPOT_SPLIT_RATE )) + '%' AS DEPOT_SPLIT_RATE,PB.AGREEMENT_START_DATE  ";
            temp[24] = "   ORDER	BY		   PB.ENTER_DATE )  ORDER	BY		   ENTER_DATE                                                                      ";
            string strSQL = Appender(temp);
            DbContext cnn = BaseDataProvider.InitializeDatabase(BaseDataProvider.Query, model.Data_Source_ID);
            try
            {
                // Passes the same four parameters as the count method; the returned array replaces
                // the two-slot array, with the summary first and the detail rows second.
                Tables = cnn.ExecuteDataTables(strSQL, new { model.MemberID, model.AgreementStartDate, model.AgreementEndDate, model.AgreementStatus });
            }
            finally
            {
                if (cnn != null) cnn.Dispose();
            }
            // Returned without checking how many sets came back, so callers must check the length
            // before reading the detail table.
            return Tables;
        }
    }
}
