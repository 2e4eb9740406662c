using System;
using System.IO;
using DBUtility;
using EVTAVIA;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Phone job 6 (attendance) through its web methods: the month's list on SQL Server, the teams in the account set's local SQLite file.</summary>
    public class PhoneJobTests
    {
        private static readonly AndroidWebSevice Service = new AndroidWebSevice();

        [Fact] // 6. attendance: the month's list (a table) is written as the phone's reply
        public void Attendance_list()
        {
            string reply = null;
            Exception error;
            Assert.True(SqlServerHost.Reached(() => reply = Service.GetUserKaoQinList("{\"EditionName\":\"ERPV3IITop_98_3\",\"DbName\":\"ZT001\",\"LoginID\":\"00001\"}"), out error), "no connection to SQL Server; ended with " + error);
            Assert.Equal(JTokenType.Array, JObject.Parse(reply)["ResData"].Type);

            // the day's state: a failed read is an error, not an empty state
            Assert.True(SqlServerHost.Reached(() => new BLL.Interface.Belrator_UserKaoQin().GetUserKaoQinState(new Model.JsonClass.GetUserKaoQinState { DbName = "ZT001", LoginID = "00001", TeamID = "1" }), out error));
            Assert.IsType<System.Data.SqlClient.SqlException>(error);
        }

        [Fact] // 6. attendance: the teams are read from the account set's local file, which gets the attendance tables
        public void Attendance_teams_from_the_local_file()
        {
            Directory.CreateDirectory(SQLiteHelper.DataDirectory);
            File.Delete(Path.Combine(SQLiteHelper.DataDirectory, "ZT_Attendance"));
            string reply = Service.GetAttendanceTeamList("{\"EditionName\":\"ERPV3IITop_98_3\",\"dbname\":\"ZT_Attendance\",\"teamid\":\"0\"}");
            Assert.Equal("{\"Success\":\"1\",\"MsgType\":\"\",\"Detail\":\"\",\"ResData\":[]}", reply);
        }
    }
}
