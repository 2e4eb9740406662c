using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using DBUtility;
using WELRENIX;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Jobs 43-45: the database installer (005_WELRENIX).</summary>
    public class InstallTests
    {
        private static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        private static List<string> Column(string file, string sql)
        {
            List<string> values = new List<string>();
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(Convert.ToString(reader[0]));
                    }
                }
            }
            return values;
        }

        // Job 44: the step-by-step upgrade reads the server version first; it logs a failure and goes on.
        [Fact]
        public void The_upgrade_runs_on_the_configured_server()
        {
            Exception error;
            Install.VersionValidation = "V8.1";
            Assert.True(SqlServerHost.Reached(() => new Install().UpgradeTableData("ZT001", "ERPV3IITop_98_3", "V8.1", "1", false), out error));
            Assert.Null(error);
        }

        // Job 43: the version check and the version update hand their SQL encrypted to MSSQLHelper, which runs it on the configured server.
        [Fact]
        public void The_version_check_and_update_reach_the_configured_server()
        {
            Exception error;
            Assert.True(SqlServerHost.Reached(() => new Install().SQLServerVersionVerification(), out error));
            Assert.IsType<SqlException>(error);
            Assert.True(SqlServerHost.Reached(() => new Install().UpdateSysdata(), out error));
            Assert.IsType<SqlException>(error);
        }

        // Job 43: on a fresh machine the table structure creates the version file with its version table and records the version.
        [Fact]
        public void The_table_structure_records_the_version_in_a_new_version_file()
        {
            File.Delete(DataFile("version.db"));
            Install.VersionValidation = "V8.1";

            Assert.True(new Install().CreateTableStructure("Standard", "V8.1"));

            Assert.Equal(new[] { "Standard" }, Column(DataFile("version.db"), "select EditionName from WLT_Version where SerVer='V8.1'"));
        }

        // Job 44: upgrade steps 77 and 80 add and rename their columns in the setup tool's SQLite file.
        [Fact]
        public void Upgrade_steps_77_and_80_alter_the_setup_tools_file()
        {
            string file = DataFile("ZenraRo.db");
            File.Delete(file);
            DbHelperSQLite.connectionString = "Data Source=" + file;
            string tables = "t_trade_content t_product t_KarenPrice t_Customer DeclarePriceTrendRule Region RegionCapacityTrend RegionDailyCapacityTrend "
                + "RegionDailyCapacityTrendVersion RegionPriceTrend ReportConsumeValue ReportCUserRate ReportDayRate ReportDayRecommendRate30 "
                + "ReportDayRecommendRate360 ReportDRBuySetValue ReportDRTotal ReportServicePackageBuyWay ReportUpgradeRate ReportPayToM";
            foreach (string table in tables.Split(' '))
            {
                DbHelperSQLite.ExecuteSql("create table " + table + "(Id int)");
            }
            DbHelperSQLite.ExecuteSql("create table ConsumeDetailNoRecommendContribute(Rate360 int)");
            Install.VersionValidation = "V0.80";

            new Install().UpgradeTableStructure();

            Assert.Contains("PZC_GdccsByb", Column(file, "select name from pragma_table_info('t_Customer')"));
            Assert.Contains("RangeMaxValue", Column(file, "select name from pragma_table_info('t_KarenPrice')"));
            Assert.Equal(new[] { "FirstDayRate" }, Column(file, "select name from pragma_table_info('ConsumeDetailNoRecommendContribute')"));
        }

        // Job 45: the seed settings go into the local SQLite file; an edition other than the standard one adds its own.
        [Theory]
        [InlineData("Standard", false)]
        [InlineData("TH_TDTHL", true)]
        public void The_preset_settings_are_written_into_the_local_file(string editionName, bool withEditionSettings)
        {
            File.Delete(DataFile("wlt.db"));

            new Install().PresetData(editionName);

            List<string> codes = Column(DataFile("wlt.db"), "select ParamCode from Sys_Param");
            Assert.Contains("RepMonths", codes);
            Assert.Contains("ControlType", codes);
            Assert.Equal(withEditionSettings, codes.Contains("FurnaceType"));
            Assert.Equal("0|1|2|3|4|5|6|7|8|9|10|11|12", Column(DataFile("wlt.db"), "select ParamValue from Sys_Param where ParamCode='RepMonths'")[0]);
        }

        // Job 45: the Bluetooth print tables, with one default print group however often they are set up.
        [Fact]
        public void The_Bluetooth_print_tables_are_created_with_one_default_group()
        {
            File.Delete(DataFile("local.db"));

            new Belrator_BluetoothPrintFieldStyle().Initial_Bluetooth("Standard", "V8.1");
            new Belrator_BluetoothPrintFieldStyle().Initial_Bluetooth("Standard", "V8.1");

            List<string> tables = Column(DataFile("local.db"), "select name from sqlite_master where type='table'");
            foreach (string table in new[] { "Belrator_BluetoothPrintFieldStyle", "Belrator_BluetoothPrintPaper", "Belrator_BluetoothPrintStyle",
                "Belrator_BluetoothPrintBillTypeDifference", "Belrator_BluetoothPrintTeam", "Belrator_BluetoothH5PrintStyle" })
            {
                Assert.Contains(table, tables);
            }
            Assert.Equal(new[] { "0101" }, Column(DataFile("local.db"), "select PrintTeamId from Belrator_BluetoothPrintTeam"));
        }

        // Job 45: the seats of users already online are taken off the licence's user list.
        [Fact]
        public void Online_users_are_taken_off_the_user_limit_list()
        {
            Initial_Belrator_UserLimitNewModel a1 = new Initial_Belrator_UserLimitNewModel { zhh = "A" };
            Initial_Belrator_UserLimitNewModel a2 = new Initial_Belrator_UserLimitNewModel { zhh = "A" };
            Initial_Belrator_UserLimitNewModel a3 = new Initial_Belrator_UserLimitNewModel { zhh = "A" };
            Initial_Belrator_UserLimitNewModel b = new Initial_Belrator_UserLimitNewModel { zhh = "B" };
            Initial_Belrator_UserLimitNewModel c = new Initial_Belrator_UserLimitNewModel { zhh = "C" };

            List<Initial_Belrator_UserLimitNewModel> left = new Install().UpdateUserLimit(
                new List<Initial_Belrator_UserLimitNewModel> { a1, a2, a3, b, c }, new List<Initial_Belrator_UserLimitNewModel> { a1, b });

            Assert.Equal(new[] { a2, c }, left);
        }
    }
}
