/*
 * Stores attendance settings and maintains rows of the LoginData table for the database named by
 * the caller. Every statement is built by concatenating SQL fragments with values passed through
 * EscapeSqlValue, and is run through a data access object obtained from
 * DataFactory.CreateDataAccess on each call. SaveAttendanceData inserts or updates the settings
 * depending on whether the table already has rows. GetLoginData reads login rows, optionally
 * filtered by userclientname. The other methods run updates and turn the affected-row count into a
 * bool. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using DBUtility;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {


        //考勤设置
        public bool SaveAttendanceData(string KaoqinWeeks,string KaoqinBeginTime,
            string KaoqinEndTime,string KaoqinLAteTime,string KaoqinLAteTime2,
            string KaoqinoverTime,string KaoqinoverTime2,string Kaoqincompanyaddress,
            string kaoqincompanylat,string Kaoqinrange,
            string ifPhoto,string DBName)
        {
            bool result =true;

            // The row count alone decides between inserting and updating, so the settings table is
            // handled as a single-row store.
            DataTable dtkq = DataFactory.CreateDataAccess(DBName).Query
                            ("select count(*) from Table_Attendance_Info").Tables[0] ;

            string sqlkq;

            // A count of "0" means nothing is stored yet, so a row is inserted; any other count
            // leads to the update branch.
            if (dtkq.Rows[0][0].ToString() == "0")
            {
                // Each value sits between quote fragments in the same order as the column list, so
                // KaoqinBeginTime comes ninth here. createdate is the current server time
                // formatted with DateTimeHelper.formatDateTime and is not escaped.
                string[] col =
               {
                   "insert into Table_Attendance_Info(KaoqinWeeks,KaoqinEndTime,KaoqinLAteTime,KaoqinLAteTime2,"
                   + "KaoqinoverTime,KaoqinoverTime2,Kaoqincompanyaddress,kaoqincompanylat,KaoqinBeginTime,"
                   + "createdate,Kaoqinrange,ifPhoto) values('",
                   EscapeSqlValue(KaoqinWeeks),
                   "','",
                   EscapeSqlValue(KaoqinEndTime),
                   "','",
                   EscapeSqlValue(KaoqinLAteTime),
                   "','",
                   EscapeSqlValue(KaoqinLAteTime2),
                   "','",
                   EscapeSqlValue(KaoqinoverTime),
                   "','",
                   EscapeSqlValue(KaoqinoverTime2),
                   "','",
                   EscapeSqlValue(Kaoqincompanyaddress),
                   "','",
                   EscapeSqlValue(kaoqincompanylat),
                   "','",
                   EscapeSqlValue(KaoqinBeginTime),
                   "','",
                   DateTime.Now.ToString(DateTimeHelper.formatDateTime),
                   "','",
                   EscapeSqlValue(Kaoqinrange),
                   "','",
                   EscapeSqlValue(ifPhoto),
                   "')"
               };

                sqlkq = String.Concat(col);

                // The insert reports success only when at least one row was written.
                result = DataFactory.CreateDataAccess(DBName).ExecuteSql(sqlkq) > 0 ? true : false;
            }
            else
            {
                // The update has no WHERE clause, so it overwrites every row in the table and
                // refreshes createdate on every save.
                string[] fasf =
               {
                   "update Table_Attendance_Info set KaoqinWeeks='",
                   EscapeSqlValue(KaoqinWeeks),
                   "',KaoqinEndTime='",
                   EscapeSqlValue(KaoqinEndTime),
                   "',KaoqinLAteTime='",
                   EscapeSqlValue(KaoqinLAteTime),
                   "',KaoqinLAteTime2='",
                   EscapeSqlValue(KaoqinLAteTime2),
                   "',KaoqinoverTime='",
                   EscapeSqlValue(KaoqinoverTime),
                   "',KaoqinoverTime2='",
                   EscapeSqlValue(KaoqinoverTime2),
                   "',Kaoqincompanyaddress='",
                   EscapeSqlValue(Kaoqincompanyaddress),
                   "',kaoqincompanylat='",
                   EscapeSqlValue(kaoqincompanylat),
                   "',KaoqinBeginTime='",
                   EscapeSqlValue(KaoqinBeginTime),
                   "',createdate='",
                   DateTime.Now.ToString(DateTimeHelper.formatDateTime),
                   "',Kaoqinrange='",
                   EscapeSqlValue(Kaoqinrange),
                   "',ifPhoto='",
                   EscapeSqlValue(ifPhoto),
                   "'"
               };

                sqlkq = String.Concat(fasf);

                // If the rows were removed between the count and this update, zero rows change and
                // the method returns false.
                result = DataFactory.CreateDataAccess(DBName).ExecuteSql(sqlkq)
                            > 0 ? true : false;
            }

            return result;
        }



        public DataTable GetLoginData(string imie, string virual, string DbName)
        {
            // When imie is null or empty, where stays empty and all login rows are returned.
            string where = "";
            if (!string.IsNullOrEmpty(imie))
            {
                where = BaseSQLString.CombineSQLString(where, "userclientname", imie.Trim(), "=");
            }

            string table = " [LoginData] ";
            string[] col= {
                   " select * from ",
                   table,
                   " ",
                   where,
                   " order by ID"
            };

            // With no filter, this yields " select * from  [LoginData]   order by ID", so results
            // always come back ordered by ID.
            string condiction = String.Concat(col);

            return DataFactory.CreateDataAccess(DbName).Query
                                   (condiction).Tables[0];
        }

        public bool saveLoginData(string str, string DbName)
        {
            // The caller's SQL is run exactly as given. A result of 0 or more counts as success,
            // so a statement that changes no rows still returns true.
            return DataFactory.CreateDataAccess(DbName).ExecuteSql(str)
                                            >= 0 ? true : false;
        }

        public bool UpdateUserUpID(string Guid, string upid, string VirualName, string DbName)
        {
            // Sets upID on the row whose ID equals the Guid argument.
            string[] fsd ={
                "update LoginData set upID='",
                EscapeSqlValue(upid),
                "' where ID='",
                EscapeSqlValue(Guid),
                "'"
            };

            string sql = String.Concat(fsd);

            // Returns true even when no row has a matching ID, because 0 affected rows passes the
            // >= 0 test.
            return DataFactory.CreateDataAccess(DbName).ExecuteSql(sql) >= 0 ? true : false;
        }
        public bool UpdateOne(string imie, string VirualName, string DbName)
        {

            // Starts an update that sets userclientname to imie. CombineSQLString then adds a
            // condition on the same column and value.
            string sqlNum = "update LoginData set userclientname='"
                                 + EscapeSqlValue(imie) + "'";

            sqlNum = BaseSQLString.CombineSQLString(sqlNum, "userclientname",
                                        imie, "=");

            return DataFactory.CreateDataAccess(DbName).ExecuteSql(sqlNum) >= 0 ? true : false;
        }

        public bool LeavingorRestong(string Guid, string deleted, string VirualName, string DbName)
        {
            // VirualName is reused to hold a condition. A name excludes rows whose userclientname
            // equals it, and an empty name gives " 1=1", so only the ID limits the update.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " not userclientname='"
                                + EscapeSqlValue(VirualName) + "'";
            }
            else
            {
                VirualName = " 1=1";
            }

            string[] col = { "update LoginData set deleted='",
                               EscapeSqlValue(deleted), "' where ID='",
                               EscapeSqlValue(Guid), "' and ",
                               VirualName, " " };
            string sqlNum = String.Concat(col);

            int ss = DataFactory.CreateDataAccess(DbName).ExecuteSql(sqlNum);
            // Unlike the other update methods, zero affected rows returns false here. For example,
            // a Guid with no match, or a match excluded by the name condition, both give false.
            return ss <= 0 ? false : true;
        }

    }
}
