/*
 * Builds and runs SQL for car load bills and the bills linked to them. It covers looking up
 * uploaded image URLs, exporting one load bill with its print title and remarks, reading vehicle
 * weight and volume, resolving a bill type ID, and reading source bill status. Some methods build
 * SQL text without running it and return it for the caller to execute. Text values are passed
 * through EscapeSqlValue and inlined in quotes, and numeric text is checked by SqlNumericValue
 * first. Queries run either through SQLiteHelper or through a DbContext with DapperExtensions, and
 * that context is disposed in a finally block.
 */
using System;
using System.Data;
using System.Globalization;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {

        /// <summary>
        /// Checks that the text parses as an invariant-culture decimal using NumberStyles.Float,
        /// which allows a sign, a decimal point, an exponent and surrounding whitespace but no
        /// thousands separators. For example, " 12.5 " returns "12.5" and "1e3" returns "1e3",
        /// while "1,000" and null throw FormatException. The result is inlined into SQL without
        /// quotes.
        /// </summary>
        private static string SqlNumericValue(string value)
        {
            // The parsed value is discarded; only whether parsing succeeds matters.
            decimal parsed;
            if (value == null || !decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
            {
                throw new FormatException("Invalid numeric value: " + value);
            }
            // Returns the caller's own trimmed text rather than the parsed decimal, so the digits
            // reach SQL exactly as written.
            return value.Trim();
        }

        /// <summary>
        /// 获取上传单据的图片路径
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="billID">单据编号</param>
        /// <returns></returns>
        public override DataTable GetPhotoUrl(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, string billID, string DBName)
        {
            // Each fragment starts with " and", so the whole string can be appended after "WHERE 1
            // = 1".
            string strWhere = "";
            // Without a bill ID the date range filters on CreateDate; with one it filters on
            // billdate. Both bounds are inclusive and are compared as quoted text.
            if (string.IsNullOrWhiteSpace(billID))
            {
                //没有输入单据编号的情况
                if (beginDate != null && beginDate.Trim() != "")
                {
                    strWhere += " and aa.CreateDate >= '" + EscapeSqlValue(beginDate) + "'";
                }
                if (endDate != null && endDate.Trim() != "")
                {
                    strWhere += " and aa.CreateDate <= '" + EscapeSqlValue(endDate) + "'";
                }
            }
            else
            {
                if (beginDate != null && beginDate.Trim() != "")
                {
                    strWhere += " and aa.billdate >= '" + EscapeSqlValue(beginDate) + "'";
                }
                if (endDate != null && endDate.Trim() != "")
                {
                    strWhere += " and aa.billdate <= '" + EscapeSqlValue(endDate) + "'";
                }
            }

            // Optional filters: a null, empty or whitespace-only argument adds nothing.
            strWhere += (string.IsNullOrWhiteSpace(btypeID) ? "" : " AND aa.BTypeID='" + EscapeSqlValue(btypeID) + "'");
            strWhere += (string.IsNullOrWhiteSpace(imgType) ? "" : " AND aa.ImgType='" + EscapeSqlValue(imgType) + "'");
            strWhere += (string.IsNullOrWhiteSpace(userID) ? "" : " AND aa.UserID='" + EscapeSqlValue(userID) + "'");
            //单据号不为空
            if (billID != null && billID.Trim() != "")
            {
                // Reached under the same condition as the else branch above, so a given bill ID
                // filters on both billdate and BillID.
                strWhere += " and aa.BillID = '" + EscapeSqlValue(billID) + "'";
            }
            string strSql = "";
            string imgTable = "";
            // Picks the image view from the page type text. Any other value leaves imgTable empty,
            // so the FROM clause gets no table name.
            switch (pagetype)
            {
                case "车辆巡更照片":
                    imgTable = "V11_vehicleLogImg";
                    break;
                case "装车图片":
                    imgTable = "V11_loadingImg";
                    break;
                case "司机签字":
                    imgTable = "V11_sign_img";
                    break;
                case "到达证明":
                    imgTable = "V11_vehicleArriveImg";
                    break;
            }
            // URLs containing "/Ud_Images/" have "~/Ud_Images/" replaced with the configured
            // address plus "/Ud_Images/". With address X, "~/Ud_Images/a.jpg" becomes
            // "X/Ud_Images/a.jpg". A URL that contains "/Ud_Images/" without the "~" prefix
            // matches the LIKE test but comes back unchanged.
            strSql = string.Format("SELECT CASE WHEN aa.ImageUrl like '%/Ud_Images/%' THEN replace(aa.ImageUrl,'{0}','{1}') ELSE aa.ImageUrl END AS ImageUrl FROM dbo.{2} aa WITH ( NOLOCK ) WHERE 1 = 1 {3}", "~/Ud_Images/", CMAPIHelper.ConfigVariables.PlatformUniversalImageHttpAddress + "/Ud_Images/", imgTable, strWhere);

            // Only the first result table is returned.
            return SQLiteHelper.Query(SQLiteHelper.GetConnectionString(DBConstant.BasicData), strSql).Tables[0];
        }


        public override DataTable GetCarLoadBillInfoExcel(string carloadbillid, string LoginID, string DBName)
        {
            // The context is disposed in the finally block on every exit, including when either
            // query throws.
            DbContext dbContext = Configure.BuildDbContext(SqlMapper.GetConnectionString(DBName));
            try
            {
                // The first query reads the login's car pattern text, which both branches of t1
                // need.
                string sqlStr = string.Format(SQLModelBasicData.CM_Comm_GetCarLoadBillPattern, EscapeSqlValue(LoginID));
                DbContext patternContext = dbContext;
                string sql = "";
                string clause = sqlStr;
                System.Nullable<int> patternTimeout = default;
                string carLoadBillPattern = DapperExtensions.ExecuteSingle<string>(patternContext, sql, clause, null, null, patternTimeout, default(CommandType));
                // The nine pieces are joined and passed through string.Format with the pattern as
                // {0}. array[1] inlines the pattern directly, and the "{0}" in array[4] is filled
                // by that Format call, so both t1 branches carry the same pattern.
                string[] array = new string[9];
                array[0] = SQLModelBasicData.PM_Header_GetCarLoadBillInfo + " with t1 as (SELECT '";
                array[1] = carLoadBillPattern;
                // The first branch of t1 takes rows with HasRealVeWeight = 1 and a BillCode longer
                // than 11 characters. The second branch takes the complement, so each row of the
                // bill appears in exactly one branch.
                array[2] = "' carpattern,* FROM V11_bscui_nnbscarloadbill_p WHERE ISNULL(HasRealVeWeight,0) = 1 and length(BillCode)>11 and CarLoadBillID='";
                array[3] = EscapeSqlValue(carloadbillid);
                array[4] = "' Union all SELECT '{0}' carpattern,* FROM V11_bscui_nnbscarloadbill_p WHERE (ISNULL(HasRealVeWeight,0) <> 1 or length(BillCode)<=11) and CarLoadBillID='";
                array[5] = EscapeSqlValue(carloadbillid);
                // In t0, createusername_jc is the first four characters of CreateUserName, or the
                // name unchanged when it is null or empty.
                array[6] = "'),t0 as (SELECT *, case when isnull(p.CreateUserName,'')='' then p.CreateUserName else left(p.CreateUserName,4) end as createusername_jc from V11_bscui_nnbscarloadbill_p p where CarLoadBillID='";
                array[7] = EscapeSqlValue(carloadbillid);
                // t2 and the final WHERE use the @CarLoadBillID parameter bound below, while t0
                // and t1 inline the escaped ID. The select shows BillCode plus the short user name
                // for status 20013. It builds carPlatePrintTitle as "NN" + the creation date as
                // yyyymmdd + "-" + warehouse + "-" + BillCode + "-" + pattern. It turns line
                // breaks in the schedule remark into "<br/>". MergeDeliveryRemark falls back from
                // the t0 remark to the t2 remark when the first is null, empty or "无".
                array[8] = "'),t2 as (SELECT DelveryBillID,Remark from  V10_cim_DelveryBatch_B where DelveryBillID in (SELECT DelveryBillAll FROM V11_bscui_nnbscarloadbill_p WHERE CarLoadBillID=@CarLoadBillID)" + @")
SELECT Top 1 aa.CarLoadBillID,bb.DelveryBillAll,bb.CarLoadSoruceBillID, bb.CarLoadSoruceBillCategory,(case when aa.createusername_jc <>'' and BelratorBillStatus = 20013 then bb.BillCode + ' ' +aa.createusername_jc when  BelratorBillStatus = 20031 then '已作废' else bb.BillCode end) as BillCode,
	aa.FinshLoadPhoto,(case when aa.HasRealVeWeight = 1 and bb.BillCode not like '%ZDDP%'  and bb.pumpType not in ('20026','15301','20461') and  bb.BillCode <> '' then 'NN'+replace(CONVERT(varchar(100), bb.CreateDate, 112), '-', '')+'-'+bb.bscVeWarehouseName+'-'+bb.BillCode+ '-' + t1.carpattern 
     when aa.HasRealVeWeight <> 1 and bb.bscVeWarehouseName <> '' and aa.CarLoadBillStatusName = '完成' then 'NN'+replace(CONVERT(varchar(100), bb.CreateDate, 112), '-', '')+'-'+bb.bscVeWarehouseName+'-'+'-' + t1.carpattern ELSE '' end) as carPlatePrintTitle,
	(substring(cast((1000000000+datediff(s,'00:00:00',aa.LoadBatchEndTime)) as char(10)),4,2) + ':' + substring(cast((1000000000+datediff(s,'00:00:00',aa.LoadBatchEndTime)) as char(10)),6,2) + ':' + 
	substring(cast((1000000000+datediff(s,'00:00:00',aa.LoadBatchEndTime)) as char(10)),8,2)) as LoadBatchEndTimefm,
    REPLACE(REPLACE(isnull(d.strContents,''),CHAR(10),'<br/>'),CHAR(13),'<br/>') AS LoadingScheduelRemark,
    cc.Remark as PasteBatchRemark,
    CONVERT(VARCHAR(20), aa.ConfirmDate, 120) AS ConfirmDate,
    cjj.Remark as JJCarRemark,
    --case when (cc.Remark IS  NULL or cc.Remark = '' OR cc.Remark ='无')  AND ( bb.Remark IS NOT NULL  AND bb.Remark <> '' AND bb.Remark <>'无' ) THEN bb.Remark ELSE cc.Remark	END AS MergeDeliveryRemark
    case when (cjj.Remark IS  NULL or cjj.Remark = '' OR cjj.Remark ='无')  AND ( cc.Remark IS NOT NULL  AND cc.Remark <> '' AND cc.Remark <>'无' ) THEN cc.Remark ELSE cjj.Remark	END AS MergeDeliveryRemark
FROM V11_bscui_nnbscarloadbill_p aa LEFT JOIN V11_bscui_nnbsarfarm_bp_c bb ON aa.CarLoadSoruceBillID = bb.ARFarmID
    LEFT JOIN t1 on t1.DelveryBillAll = aa.DelveryBillAll
    LEFT JOIN V11_cui_LoadingScheduelDetail d ON aa.LoadingScheduelBillID = d.LoadingScheduelBillID AND aa.BillIndex = d.BillIndex
    LEFT JOIN t2 cc on aa.DelveryBillAll = cc.DelveryBillID
    LEFT JOIN t0 cjj ON aa.DelveryBillAll = cjj.CarLoadBillID
WHERE aa.CarLoadBillID = @CarLoadBillID";
                // Also overwrites sqlStr with the final SQL text.
                string sqlText = sqlStr = string.Format(string.Concat(array), carLoadBillPattern);
                DbContext queryContext = dbContext;
                string querySql = sqlText;
                // Supplies the @CarLoadBillID parameter used by t2 and the final WHERE clause.
                object param = new { CarLoadBillID = carloadbillid };
                System.Nullable<int> commandTimeout = default;
                return DapperExtensions.Query(queryContext, querySql, param, null, commandTimeout, default(CommandType));
            }
            finally
            {
                bool hasContext = dbContext != null;
                if (hasContext)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }

        /// <summary>
        /// 添加同步库单据
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <param name="accountBill">账套内单据编号</param>
        /// <param name="billID">单据编号</param>
        /// <param name="guid">单据主键Guid</param>
        /// <param name="priority">优先级</param>
        /// <param name="rowNum">行数(子表有多少行,有几行为几)</param>
        /// <returns></returns>
        public override string InsertIntoCLSBS(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight)
        {
            // Returns SQL text without executing it. The statement inserts a row only when none
            // exists with the same BillID, BillType and AccountBillCode, and sets SyncState to 0.
            // For example, volume "3.5" and weight "12" end as the unquoted values 3.5 and 12.
            string strSql = "";
            string tablename = "";

            // An exact, case-sensitive match on "nn".
            if (billType == "nn")
            {
                tablename = "v11_bscui_nnbscarloadbill_p";
            }
            else
            {
                tablename = "V11_bsArFarmOrder_p";
            }

            strSql = strSql + string.Format(@"
                    if not EXISTS(select top 1 * from CLLocalSyncBillState where BillID = '{3}' and BillType = '{1}' and AccountBillCode = '{2}') 
                           insert CLLocalSyncBillState (BillID,BillType,AccountBillCode,Guid,SyncState,Priority,SyncingRowNum,Volume,Weight)values('{3}','{1}','{2}','{4}',0,{5},{6}, {7},{8})", tablename, EscapeSqlValue(billType), EscapeSqlValue(accountBill), EscapeSqlValue(billID), EscapeSqlValue(guid), priority, rowNum, SqlNumericValue(volume), SqlNumericValue(weight));
            return strSql;
        }

        /// <summary>
        /// The first statement matches InsertIntoCLSBS, but here the table choice is keyed on the
        /// CMAPIHelper.BillType.NNHBill constant.
        /// </summary>
        public override string InsertIntoCLSBSN(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight, string loginid, string billcode)
        {
            string strSql = "";
            string tablename = "";

            if (billType == CMAPIHelper.BillType.NNHBill)
            {
                tablename = "V11_bsArFarmOrder_p";
            }
            else
            {
                tablename = "v11_bscui_nnbscarloadbill_p";
            }

            // Volume and weight are validated by SqlNumericValue before anything is appended, so
            // invalid text throws and no SQL is returned.
            strSql = strSql + string.Format(@"
                    if not EXISTS(select top 1 * from CLLocalSyncBillState where BillID = '{3}' and BillType = '{1}' and AccountBillCode = '{2}') 
                           insert CLLocalSyncBillState (BillID,BillType,AccountBillCode,Guid,SyncState,Priority,SyncingRowNum,Volume,Weight)values('{3}','{1}','{2}','{4}',0,{5},{6}, {7},{8})", tablename, EscapeSqlValue(billType), EscapeSqlValue(accountBill), EscapeSqlValue(billID), EscapeSqlValue(guid), priority, rowNum, SqlNumericValue(volume), SqlNumericValue(weight));

            // Appends an upsert on CM_NongKeDataSync keyed by BillID, BillType and Guid. A new row
            // gets newid() and state '64'; an existing row has its state reset to '64' and
            // CreateDate refreshed. {13} is the current local time as yyyy-MM-dd HH:mm:ss.
            strSql = strSql + string.Format(string.Format(@"
                    if not EXISTS(select top 1 * from CM_NongKeDataSync where BillID = '{0}' and BillType = '{1}' and Guid = '{2}') 
                           insert CM_NongKeDataSync (CARSyncBillTaskGuid,BillID,BillType,Guid,NongKeSyncState,Priority,CreateDate,billcode)values(newid(),'{0}','{1}','{2}','64',{4},'{13}','{3}')
                    else
                           update CM_NongKeDataSync set NongKeSyncState = '64',CreateDate = '{13}' where BillID = '{0}' and BillType = '{1}' and Guid = '{2}'
", EscapeSqlValue(billID), EscapeSqlValue(billType), EscapeSqlValue(guid), EscapeSqlValue(billcode), priority, EscapeSqlValue(billID), EscapeSqlValue(billType), EscapeSqlValue(billType), EscapeSqlValue(accountBill), EscapeSqlValue(billID), EscapeSqlValue(guid), priority, EscapeSqlValue(loginid), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlValue(billcode), tablename, EscapeSqlValue(billID)));

            // The two statements are returned together for the caller to run as one batch.
            return strSql;
        }


        /// <summary>
        /// 获取装车单各车辆比重和各车辆体积
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <param name="billID">单据编号</param>
        /// <returns></returns>
        public override DataTable GetCarLoadLode(string billType, string billID, string DBName)
        {
            // Same table choice as InsertIntoCLSBS: "nn" selects the load bill view and any other
            // value selects the farm order view.
            string tablename = "";

            if (billType == "nn")
            {
                tablename = "v11_bscui_nnbscarloadbill_p";
            }
            else
            {
                tablename = "V11_bsArFarmOrder_p";
            }

            // Rows for the bill come back newest RealStartTime first, with weight cast to float as
            // VeWeight.
            string strSql = "select cast(weight AS float) AS VeWeight,VehicleVolume,VehicleVolumea from " + tablename + " where billid = '" + EscapeSqlValue(billID) + "' order by RealStartTime desc ";
            return SQLiteHelper.Query(SQLiteHelper.GetConnectionString(DBName), strSql).Tables[0];
        }

        /// <summary>
        /// BillTypeID is set through the ref parameter before any query runs, so the caller
        /// receives it even when BillID is empty.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillTypeID(string BillID, string BillType, ref string BillTypeID, string DBName)
        {
            string billTableName = "";
            string BusinessType = "";
            string EquipmentProvider = "";
            // The bill type also chooses the BusinessType and EquipmentProvider values that the
            // query filters on.
            if (BillType == CMAPIHelper.BillType.NNHBill)
            {
                billTableName = CMAPIHelper.SQLiteTable.V11_BscuiNnbscarloadbillP;
                BusinessType = CMAPIHelper.DataSyncBillType.ZC;
                EquipmentProvider = CMAPIHelper.EquipmentProvider.StandardFan;
                BillTypeID = CMAPIHelper.BelratorBillType.CarLoadBill;
            }
            else
            {
                billTableName = CMAPIHelper.SQLiteTable.V11_BsArFarmOrderP;
                BusinessType = CMAPIHelper.DataSyncBillType.BZ;
                EquipmentProvider = CMAPIHelper.EquipmentProvider.BelratorBill;
                BillTypeID = CMAPIHelper.BelratorBillType.NNHBill;
            }

            if (!string.IsNullOrEmpty(BillID))
            {
                // ISNULL turns a missing BillTypeID into an empty string.
                string[] sqlModel = {" \n    SELECT",
                    " \n    ISNULL(BillTypeID,'') FROM " + CMAPIHelper.SQLiteTable.V11_CuiSaleBillList,
                    " \n    WHERE BillID = '"+ EscapeSqlValue(BillID) + "'" +
                    " \n    AND BusinessType = '" + BusinessType + "'" +
                    " \n    AND BillType = '" + EscapeSqlValue(BillType) + "'" +
                    " \n    AND EquipmentProvider = '" + EquipmentProvider + "'"
                };
                string sqlText = SQLHepler.MakeSqlTextwn(sqlModel);

                return SQLiteHelper.Query(SQLiteHelper.GetConnectionString(DBName), sqlText).Tables[0];
            }

            // An empty BillID returns a table with no columns and no rows.
            return new DataTable();


        }

        public override DataTable GetCarLoadSourceBillStatusInfo(string CarLoadBillID, string DBName)
        {
            // Disposed in the finally block, as in GetCarLoadBillInfoExcel.
            DbContext dbContext = Configure.BuildDbContext(SqlMapper.GetConnectionString(DBName));
            try
            {
                // Passes the ID as a bound CarLoadBillID parameter rather than inlining it into
                // the SQL.
                object parameters = new { CarLoadBillID = CarLoadBillID };
                string sqlStr = string.Format(SQLModelBasicData.PM_SourceBill_GetCarLoadSourceBillStatusInfo);
                DbContext queryContext = dbContext;
                string sql = sqlStr;
                object param = parameters;
                System.Nullable<int> commandTimeout = default;
                return DapperExtensions.Query(queryContext, sql, param, null, commandTimeout, default(CommandType));
            }
            finally
            {
                bool hasContext = dbContext != null;
                if (hasContext)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }
    }
}
