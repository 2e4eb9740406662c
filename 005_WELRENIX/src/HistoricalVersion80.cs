/*
 * Builds one combined update script from fragments produced by an Install instance, then runs it
 * against the SQLite database in a single call. TableStructure appends create-if-missing fragments
 * for the report and region tables and a column rename in a fixed order. It then passes the whole
 * text to DbHelperSQLite.ExecuteSql together with the eightytest resource. Any exception ends in a
 * warning dialog instead of propagating.
 */
using System;
using System.Text;
using DBUtility;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace WELRENIX
{
    class HistoricalVersion80
    {
        /// <summary>
        /// Shared by the script-building steps and the catch block, which also asks it for the old
        /// version number.
        /// </summary>
        Install ins = new Install();
        /// <summary>
        /// Read once when the object is built and passed unchanged as the second argument of
        /// ExecuteSql.
        /// </summary>
        string versionScript = Resources.eightytest;
        public HistoricalVersion80()
        {

        }
        /// <summary>
        /// Returns true on both the success and the failure path, so a caller sees a failed update
        /// only through the warning dialog.
        /// </summary>
        public bool TableStructure()
        {
            StringBuilder sb = new StringBuilder();
            // Nothing is executed until every fragment is collected, so an exception from any
            // Install call skips execution entirely.
            try
            {
                #region 版本更新脚本

                sb.Append(ins.CreateTableIfNotExists(Resources.DeclarePriceTrendRule, "DeclarePriceTrendRule", "PriceTrendRuleId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.Region, "Region", "RegionId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.RegionCapacityTrend, "RegionCapacityTrend","RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.RegionDailyCapacityTrend, "RegionDailyCapacityTrend", "Id"));
                sb.Append(ins.CreateTableIfNotExists(Resources.RegionDailyCapacityTrendVersion, "RegionDailyCapacityTrendVersion", "VersionId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.RegionPriceTrend, "RegionPriceTrend", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportConsumeValue, "ReportConsumeValue", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportConsumeValue2, "ReportConsumeValue", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportCUserRate, "ReportCUserRate","RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportCUserRate2, "ReportCUserRate", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDayRate, "ReportDayRate","RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDayRate2, "ReportDayRate", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDayRecommendRate30, "ReportDayRecommendRate30", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDayRecommendRate360, "ReportDayRecommendRate360","RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDRBuySetValue, "ReportDRBuySetValue", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDRBuySetValue2, "ReportDRBuySetValue", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDRTotal, "ReportDRTotal", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportDRTotal2, "ReportDRTotal", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportServicePackageBuyWay, "ReportServicePackageBuyWay", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportUpgradeRate, "ReportUpgradeRate", "RecordId"));
                sb.Append(ins.CreateTableIfNotExists(Resources.ReportPayToM, "ReportPayToM", "RecordId"));
                // The column rename is appended after all table fragments, so it runs last within
                // the combined script.
                sb.Append(ins.AlterColumnName(Resources.ConsumeDetailNoRecommendContribute, "ConsumeDetailNoRecommendContribute", "Rate360", "FirstDayRate"));
                 
                #endregion

                DbHelperSQLite.ExecuteSql(sb.ToString(), versionScript);
            }
            catch (Exception e)
            {
                string title = Resources.InfoAdjust;
                // The old version text is trimmed at both ends for display; an exception thrown by
                // getOldVersion here escapes the method.
                string[] msg ={ Resources.DBUpdateFail ,"old version number："+(ins.getOldVersion().TrimEnd()).TrimStart(),Resources.ErrorInfo + e.Message};
                Tools.ShowMessageBoxWarring(title, msg);
            }
            return true;
        }

    }
}
