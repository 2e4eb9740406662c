/*
 * Attendance checks against a SQLite database selected by name through
 * SQLiteHelper.GetLocalSchema. Each method builds its SQL text by concatenation and runs it with
 * SQLiteHelper.ExecuteDataTable. Most methods pass their values through SqlText and wrap them in
 * single quotes. The boolean methods reduce the result to row presence or to a field of the first
 * row, and the others return the table itself. The methods share no state and need no call order;
 * several leave out rows whose UserStatus is 6.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using static Model.JsonClass;
using Newtonsoft.Json;


namespace DBUtility.PhoneInterface
{
    public partial class Belrator_UserKaoQin
    {
        /// <summary>
        /// Returns true only when the team's first rule row has OnHoliday text exactly "False" and
        /// weeks is not a substring of WeekList; for example, with WeekList "1,3,5", weeks "2"
        /// gives true and "3" gives false. No rule row, or any other OnHoliday text, gives false.
        /// </summary>
        public bool IsWeekAttendanceValid(string DbName, string weeks, string TeamID)
        {
            bool flag = false;
            string SQLStringifdate = "select * from Attendance_RulesSet where TeamID='" + SqlText(TeamID) + "'";
            DataTable dtset = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate);
            if (dtset.Rows.Count >= 1)
            {
                // Compares the column's text form, so only the exact string "False" counts.
                if (dtset.Rows[0]["OnHoliday"].ToString() == "False")
                {
                    if (dtset.Rows[0]["WeekList"].ToString().IndexOf(weeks) >= 0)
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }


            }
            return flag;
        }
        /// <summary>
        /// Looks up Attendance_Holiday with Year matched to weeks and Holiday matched to TeamID. It
        /// returns true when the first matching row's Type is anything other than the literal
        /// below, and false when that Type matches or when no row is found.
        /// </summary>
        public bool ifdates(string DbName, string weeks, string TeamID)
        {
            bool flag = false;
            string[] s = new string[5];
            s[0] = "select * from Attendance_Holiday where  Year='";
            s[1] = SqlText(weeks);
            s[2] = "' and Holiday='";
            s[3] = SqlText(TeamID);
            s[4] = "'";
            string SQLStringifdate = string.Concat(s);
            DataTable dt = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate);
            if (dt.Rows.Count >= 1)
            {
                if (dt.Rows[0]["Type"].ToString() == "法定节假日")
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Runs the same query as ifdates but tests Type against a different literal. It is true
        /// only when a row exists and its Type differs from that literal.
        /// </summary>
        public bool ifdatesjiaban(string DbName, string weeks, string TeamID)
        {
            bool flag = false;
            string[] s = new string[5];
            s[0] = "select * from Attendance_Holiday where  Year='";
            s[1] = SqlText(weeks);
            s[2] = "' and Holiday='";
            s[3] = SqlText(TeamID);
            s[4] = "'";
            string SQLStringifdate = string.Concat(s);
            DataTable dt = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate);
            if (dt.Rows.Count >= 1)
            {
                if (dt.Rows[0]["Type"].ToString() == "特殊节假日")
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// IDNumber is matched with LIKE '%id%', so id can match any part of the stored number.
        /// Only rows with Soft=1 in the team are counted. Any exception thrown while querying
        /// returns false.
        /// </summary>
        public bool ifloginids(string DbName, string id, string TeamID)
        {
            try
            {
                string[] s = new string[5];
                s[0] = "select * from Attendance_User where IDNumber like '%";
                s[1] = SqlText(id);
                s[2] = "%' and Soft=1 and  TeamID=";
                s[3] = "'" + SqlText(TeamID) + "'";
                s[4] = " and UserStatus<>6";
                string SQLStringifdate = string.Concat(s);
                DataTable dtlogin = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate);
                return (SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate).Rows.Count > 0);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// CreateTime is matched as a substring, so a day string matches every check-in timestamp
        /// whose text contains it. The method returns true if at least one row matches the user,
        /// check type, team and time slot.
        /// </summary>
        public bool GetIfQian(string DbName, string date, string login, string signtype, string TeamID,string TimeID)
        {
            bool isqian = false;
            string[] s = new string[16];
            s[0] = "select * from Attendance_CheckInOut where CreateTime like '%";
            s[1] = SqlText(date);
            s[2] = "%' and UserID=";
            s[3] = "'" + SqlText(login) + "'";
            s[4] = " and CheckType=";
            s[5] = "'" + SqlText(signtype) + "'";
            s[6] = " and TeamID=";
            s[7] = "'" + SqlText(TeamID) + "'";
            s[8] = " and TimeID=";
            s[9] = "'" + SqlText(TimeID) + "'";
            s[10] = " and UserStatus<>6 ";
            string strsql = string.Concat(s);
            DataTable dtqian = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), strsql);
            if (dtqian.Rows.Count > 0)
            {
                isqian = true;
            }
            return isqian;
        }
        public DataTable GetLoginid(string DbName, string phonenum, string date)
        {
            DataTable dt = new DataTable();
            // Appending " 23:59:59.999" to date makes the text comparison on CreateTime include
            // the whole given day.
            string[] s = new string[]
           {
                "select * from Attendance_User where (BelongToSoft=1 and Soft=1)  and UserMobile='"
               ,SqlText(phonenum)
               ,"' and CreateTime<='"
               ,SqlText(date)
               ," 23:59:59.999' and UserStatus<>6"
           };
            string SQLStringifdate = string.Concat(s);
            dt = SQLiteHelper.ExecuteDataTable(SQLiteHelper.GetLocalSchema(DbName), SQLStringifdate);
            return dt;
        }

        public DataTable GetAttendanceTeamList( GetAttendanceTeamListModel model)
        {
            // teamid is written into the SQL as its JSON literal, not through SqlText, so a string
            // value arrives in double quotes and a number arrives bare.
            var strsql = $"select * from Attendance_Group where ParentTeamID={JsonConvert.SerializeObject(model.teamid)}";
            return SQLiteHelper.ExecuteDataTable( SQLiteHelper.GetLocalSchema( model.dbname),strsql);
        }  
    }

}
