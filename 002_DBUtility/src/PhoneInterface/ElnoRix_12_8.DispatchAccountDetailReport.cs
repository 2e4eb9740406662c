/*
 * Builds and runs a two-statement MySQL-style SQL batch for a dispatch-account payment report: a
 * detail query over fee-back rows with one row per PaySourceCode, and an elimination-rate query,
 * both optionally filtered by dispatch batch. GetUserDispatchAccountDetailReport assembles the SQL
 * fragments in order, runs the batch through an agency gateway with a one-hour timeout, and splits
 * the result tables between its return value and its ref parameter. EscapeSqlValue quotes the
 * caller-supplied batch value before it is concatenated into either statement.
 */
using System;
using System.Linq;
using System.Data;


using Model;
using DBUtility;
using System.Data.Common;
using System.Web;
using Ionic.Zip;
using static Model.JsonClass;

using log4net;


namespace DBUtility.PhoneInterface
{
    partial class ElnoRix_12_8 : BasePhoneInterface
    {
    

        /// <summary>
        /// The detail table is returned and GatheringATypeData receives the rate table only when
        /// the batch yields at least two result sets; otherwise an empty table is returned and
        /// GatheringATypeData keeps what the caller passed in.
        /// </summary>
        public override DataTable GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model, ref DataTable GatheringATypeData)
        {
            DataTable dataTable = new DataTable();
            DataTable[] rSet = new DataTable[2];
            string strSql = string.Empty;
            string strWhere = string.Empty;
            string strA = string.Empty;
            // createMobileType 0 maps to PC and 1 to the field-side mobile label; any other value,
            // NULL included, falls to the collector-side label. The online difference treats NULLs
            // as 0, so PayOnline 100 and FeeMoney 80 give 20 and the mismatch text; deleted rows
            // always get an empty flag.
            string moneyItems = "u.name as 外勤,u.no as 工号,if(createMobileType=0,'PC端',if(createMobileType=1,'手机端-外勤端','手机端-催员端')) AS 创建终端,bd.name as 小队"
         + ",da.CaseCode as 案件编号, da.Name as 委案客户姓名" +
        ",case wt.Name when 'F'  then '本金'   when 'S'  then '服务费'  when 'P'  then '保证金'  end 价税构成" +
        ",round(da.AccountsReceivable," + decimalDigits + ") as 案件委案金额" +
        ",round((SELECT SUM(dttwo.AccountsReceivable)  from T_SzdsDispatchAccountDetail dttwo WHERE dttwo.SzdsDispatchBatchId=da.SzdsDispatchBatchId AND dttwo.SzdsDispatchAccountId=da.SzdsDispatchAccountId AND dttwo.IsValid=1),2) as 未结清案件服务费金额" +
        ",round(fb.FeeMoney," + decimalDigits + ") as 实收金额, fb.createTime 实收时间,da.SettlementDate 案件结清日,if(IFNULL(fb.isDel,0) = 0,'是','否') as 是否有效,fb.Remark as 线下流转备注" +
        ",IFNULL(fb.PayOnline,0)-IFNULL(fb.FeeMoney,0) 在线拨入金额,if(IFNULL(fb.isDel,0) = 0,if(IFNULL(fb.PayOnline,0)-IFNULL(fb.FeeMoney,0)=0,'','线下金额与线上金额不一致'),'') AS 金额是否一致";
            string moneyFrom = "  t_input_fee_backDetail fb";

            if (!string.IsNullOrWhiteSpace(model.啄木鸟拨号工作组名称))
            {
                // Convert.ToInt64 throws FormatException when the dial group name is not numeric;
                // the returned fragment is placed between the derived-table alias and GROUP BY.
                strA = strA + getT_CollectionUserInfoTable("a.FollowupId", Convert.ToInt64(model.啄木鸟拨号工作组名称));
            }

            // Keeps a row only if it has the lowest id among all rows sharing its PaySourceCode,
            // counted across the whole table regardless of the outer filters.
            string tempSql = "SELECT * FROM `t_input_fee_backDetail` fb WHERE (SELECT count(0) from t_input_fee_backdetail f WHERE f.PaySourceCode = fb.PaySourceCode and f.id <= fb.id) =1 and fb.projType = 3  AND fb.MoneyKind = 'AccountMoney' AND fb.IsDel = 0 and fb.OrgType='" + OrgType.Collection.ToString() + "' ";
            // Manual AccountMoney rows whose PaySourceCode group has as many AccountMoney rows as
            // ServiceRate, Pay360 and PayAdvance rows combined, e.g. 2 AccountMoney against 1
            // ServiceRate plus 1 Pay360.
            tempSql += " UNION ALL SELECT a.* FROM `t_input_fee_backdetail` a INNER JOIN ( SELECT PaySourceCode, sum( MoneyKind = 'AccountMoney' )- sum( MoneyKind = 'ServiceRate' )- sum( MoneyKind = 'Pay360' ) - sum( MoneyKind = 'PayAdvance' ) AS result FROM `t_input_fee_backdetail` GROUP BY PaySourceCode ) b ON a.PaySourceCode = b.PaySourceCode WHERE projType = 3 AND ismanual = 1 AND RESULT = 0 AND IsDel = 0  AND MoneyKind = 'AccountMoney' and OrgType='" + OrgType.Collection.ToString() + "' ";
            // AccountMoney rows whose PaySourceCode also has a live zero-fee ServiceRate row.
            tempSql += " UNION ALL SELECT qt.* FROM `t_input_fee_backdetail` qt INNER JOIN ( SELECT PaySourceCode FROM `t_input_fee_backdetail` WHERE MoneyKind = 'ServiceRate' AND FeeMoney =0 AND projType = 3 AND OrgType = '" + OrgType.Collection.ToString() + "' AND IsDel = 0 ) b ON qt.PaySourceCode = b.PaySourceCode WHERE qt.MoneyKind = 'AccountMoney' AND qt.projType = 3 AND qt.OrgType = '" + OrgType.Collection.ToString() + "' AND qt.IsDel = 0";

            if (!string.IsNullOrWhiteSpace(tempSql))
            {
                // A row can match more than one UNION ALL branch; grouping by PaySourceCode
                // collapses these to one fb row per code.
                moneyFrom = @" (SELECT * from 
                        (" + tempSql + @"
                    )tdd" + strA + @" GROUP BY tdd.PaySourceCode) fb";
            }
            strSql = strSql + " inner join" + moneyFrom + " on fb.AccountId=da.SzdsDispatchAccountId";

            if (!string.IsNullOrWhiteSpace(model.委案批次名称))
            {
                // The same escaped batch filter is applied again to the rate query further down.
                strWhere = strWhere + " and da.SzdsDispatchBatchId='" + EscapeSqlValue(model.委案批次名称) + "'";
            }
            if (!string.IsNullOrWhiteSpace(strSql))
            {
                strSql = strSql + strWhere;
                // The trailing semicolon ends the detail statement so the rate query appended
                // below runs as a second statement and returns a second result set.
                strSql = "select " + moneyItems + " " + strSql + " left join t_sys_user u on fb.CreateUserId=u.UserID"
                     + " left join t_sys_user bd on u.IMEI=bd.UserID where da.IsValid=1 and wt.IsValid=1  ;";
            }

            // The rate is total package amount divided by a quarter of the distinct Num sums; with
            // Totals summing to 30 and Nums 40 and 80, it is 30 / (120 / 4) = 1. Equal Num values
            // count once, and a zero denominator gives NULL rather than a division error.
            string GatheringATypeSql = @"SELECT IFNULL(SUM(p1.Total),0) / NULLIF( SUM(DISTINCT datb.`Num`) / 4, 0) AS 消除率 FROM ( SELECT SUM(Total) AS Total,CalculateId FROM `T_SZDS_Package_Detail` GROUP BY CalculateId ) AS p1 INNER JOIN 
            ( SELECT (IFNULL(SUM(LatestRecoveredAmount),0) + IFNULL(SUM(LatestAmountWriteOff),0) + IFNULL((SUM( IFNULL( detail.AccountsReceivable, 0 ))),0)- IFNULL((SUM(detail.FeeAmount)),0) ) AS Num, DispatchAccountDetailNewId FROM `T_SZDS_DispatchAccount_Detail_NEW` detail WHERE detail.isValid = 1 AND detail.BatchIsValid = 1 {0} GROUP BY detail.DispatchAccountDetailNewId ) AS datb ON p1.CalculateId = datb.DispatchAccountDetailNewId";

            // Status 2 counts only details with a valid phone-detail row, status 1 only those with
            // a valid field record; any other value uses the unjoined query.
            if (model.工作状态 == "2")
            {
                GatheringATypeSql = @"SELECT IFNULL(SUM(p1.Total),0) / NULLIF( SUM(DISTINCT datb.`Num`) / 4, 0) AS 消除率 FROM ( SELECT SUM(Total) AS Total,CalculateId FROM `T_SZDS_Package_Detail` GROUP BY CalculateId ) AS p1 INNER JOIN 
            ( SELECT (IFNULL(SUM( IFNULL( detail.LatestRecoveredAmount, 0 )),0) + IFNULL(SUM(detail.LatestAmountWriteOff),0) + IFNULL((SUM( IFNULL( detail.AccountsReceivable, 0 ))),0)- IFNULL((SUM(detail.FeeAmount)),0) ) AS Num, DispatchAccountDetailNewId FROM `T_SZDS_DispatchAccount_Detail_NEW` detail INNER JOIN  T_SZDS_PhoneDetail_New pd on detail.PhoneDetailNewId = pd.PhoneDetailNewId AND pd.IsValid = 1  where detail.isValid = 1 AND detail.BatchIsValid = 1 {0} GROUP BY detail.DispatchAccountDetailNewId ) AS datb ON p1.CalculateId = datb.DispatchAccountDetailNewId";
            }
            else if (model.工作状态 == "1")
            {
                GatheringATypeSql = @"SELECT IFNULL(SUM(p1.Total),0) / NULLIF( SUM(DISTINCT datb.`Num`) / 4, 0) AS 消除率 FROM ( SELECT SUM(Total) AS Total,CalculateId FROM `T_SZDS_Package_Detail` GROUP BY CalculateId ) AS p1 INNER JOIN 
            ( SELECT (IFNULL(SUM(IFNULL( detail.LatestRecoveredAmount, 0 )),0) + IFNULL(SUM(detail.LatestAmountWriteOff),0) + IFNULL((SUM( IFNULL( detail.AccountsReceivable, 0 ))),0)- IFNULL((SUM(detail.FeeAmount)),0) ) AS Num, DispatchAccountDetailNewId FROM `T_SZDS_DispatchAccount_Detail_NEW` detail INNER JOIN  T_SZDS_Field_record pd on detail.DispatchAccountDetailNewId = pd.AccountDetailNewId AND pd.IsValid = 1  where detail.isValid = 1 AND detail.BatchIsValid = 1 {0} GROUP BY detail.DispatchAccountDetailNewId ) AS datb ON p1.CalculateId = datb.DispatchAccountDetailNewId";
            }

            // The {0} placeholder must be filled on every path, with an empty string when there is
            // no batch, or it would reach the database as literal text.
            if (!string.IsNullOrWhiteSpace(model.委案批次名称))
            {
                GatheringATypeSql = string.Format(GatheringATypeSql, " and detail.SzdsDispatchBatchId='" + EscapeSqlValue(model.委案批次名称) + "' ");
            }
            else
            {
                GatheringATypeSql = string.Format(GatheringATypeSql, string.Empty);
            }
            strSql = strSql + GatheringATypeSql;


            var CGateway = ApplicationContext.Current.GetAgencyGateway(false, model.HospitalId);
            int? commTimeout = null;
            try
            {
                // 3600 seconds.
                commTimeout = 60 * 60;
                rSet = CGateway.ExecuteDataSet(strSql, CommandType.Text, commandTimeoutSenconds: commTimeout);
                if (rSet.Count() > 1)
                {
                    dataTable = rSet[0];
                    GatheringATypeData = rSet[1];
                }
            }
            finally
            {
                // Runs even when ExecuteDataSet throws, so the gateway is released before the
                // exception propagates.
                if (CGateway != null)
                {
                    ((IDisposable)CGateway).Dispose();
                }
            }

            return dataTable;
        }

        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled and single quotes doubled, so O'Brien becomes O''Brien; a
            // null input is returned as null.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}
