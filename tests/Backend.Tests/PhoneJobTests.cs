using System;
using BLL.Interface;
using Xunit;
using static Model.JsonClass;

namespace Backend.Tests
{
    /// <summary>
    /// Phone job 6 (attendance) through its BLL class, as the web method GetUserKaoQinList calls it: the web method
    /// itself doesn't yet hand the request's DbName on (its JavaScriptSerializer fills PubInterModel.DBName instead).
    /// </summary>
    public class PhoneJobTests
    {
        private static T Request<T>() where T : PubInterModel, new()
        {
            return new T { EditionName = "ERPV3IITop_98_3", DbName = "ZT001", LoginID = "00001" };
        }

        private static void AssertReachesSqlServer(Action job)
        {
            Exception error;
            Assert.True(SqlServerHost.Reached(job, out error), "no connection to SQL Server; ended with " + error);
        }

        [Fact] // 6. attendance
        public void Attendance_list() { AssertReachesSqlServer(() => new Belrator_UserKaoQin().GetUserKaoQinList(Request<GetUserKaoQinList>())); }
    }
}
