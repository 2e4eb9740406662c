/*
 * Runs SQL Server commands for visit plans, attendance records, holidays, personnel and a stored
 * longitude/latitude value, each against the database named by DBName. Every method builds its SQL
 * text by concatenation, passes user values through EscapeSqlValue, and runs it through the shared
 * ExecuteSql, Query or GetSingle helpers on a connection from DbAccessHelper.SqlConn. Holidays are
 * soft-deleted: SaveHoliday writes RecordType 0, DelHolidayData sets it to 1, and GetHolidayList
 * returns only RecordType 0 rows. Person records are disabled the same way, through the Status
 * column.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
namespace DBUtility.WEBEditionName
{
   public abstract partial class BaseWEBEditionName
    {
        #region 计划拜访接口
        /// <summary>
        /// 删除拜访计划
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public int DelSimpleCallPlanning(string billid, string DBName)
        {
            StringBuilder sql = new StringBuilder();

            // Keeps the row with the highest num for this billid and deletes the rest; with nums
            // 3, 5 and 8, rows 3 and 5 go and 8 stays. With no rows for billid, MAX is NULL, the
            // comparison is never true and nothing is deleted.
            sql.AppendFormat(@"{0}{1}{2}{3}{4}", "DELETE FROM SimpleCallPlanning WHERE billid = '", EscapeSqlValue(billid), "' AND num < (SELECT MAX(a.num) FROM (SELECT num, billid FROM SimpleCallPlanning WHERE billid = '", EscapeSqlValue(billid), "') a)");

          return  ExecuteSql(DbAccessHelper.SqlConn(DBName), sql.ToString());
        }

        /// <summary>
        /// 修改拜访计划
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="customerid"></param>
        /// <param name="num"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int DelNewSimpleCallPlanning(string billid, string customerid, string num, string DBName, string EditionName)
        {
            StringBuilder sql = new StringBuilder();
            GraspBaseData gbd = new GraspBaseData();
            //接口表数据(接口数据保留)
            int newnum = gbd.GetNextID(DBName, EditionName, GraspBaseDataEnum.SimSimpleCallPlanning, customerid);
            // Copies the rows whose Num equals num under the new billid and the num from
            // GetNextID, setting the last column to 'N'. The INSERT has no column list, so the
            // SELECT order must match the table's column order. DISTINCT collapses identical
            // source rows into one.
            sql.AppendFormat(@"{0}{1}{2}{3}{4}{5}{6}", "INSERT INTO SimpleCallPlanning SELECT Distinct '", EscapeSqlValue(billid), "',customerid,", newnum.ToString(), ",customertype,'N' FROM SimpleCallPlanning WHERE Num = '", EscapeSqlValue(num), "'");

         
            int type = ExecuteSql(DbAccessHelper.SqlConn(DBName), sql.ToString());

            //如果登录计划销售后，客户类型点送回计划销售子表
            if (type > -1)
            {
                StringBuilder sqlupdate = new StringBuilder();
                // Marks the source rows by writing the new billid into their customertype.
                sqlupdate.AppendFormat(@"{0}{1}{2}{3}{4}", "UPDATE SimpleCallPlanning SET customertype ='", EscapeSqlValue(billid), "' WHERE Num = '", EscapeSqlValue(num), "';");
                // Both statements go in one batch; the UPDATE yields no result set, so Tables[0]
                // below holds this SELECT's rows.
                sqlupdate.AppendFormat(@"{0}{1}{2}", " SELECT * FROM DMS_SimpleCallPlanning WHERE billid = '", EscapeSqlValue(billid), "'");

                DataTable dt = Query(DbAccessHelper.SqlConn(DBName), sqlupdate.ToString()).Tables[0];
                // The DMS_SimpleCallPlanning rows for billid are flagged '1' only when some exist.
                // The method still returns the INSERT's result, not the result of either update.
                if (dt.Rows.Count > 0)
                {
                    StringBuilder sqldt = new StringBuilder();
                    sqldt.AppendFormat(@"{0}{1}{2}", "UPDATE DMS_SimpleCallPlanning SET customertype ='1' WHERE billid = '", EscapeSqlValue(billid), "'");
                    int type2 = ExecuteSql(DbAccessHelper.SqlConn(DBName), sqldt.ToString());
                }
            }
            return type;
        }
        #endregion

        #region 考勤管理接口
        /// <summary>
        /// 查询考勤记录
        /// </summary>
        /// <param name="Billid"></param>
        /// <param name="typeName"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public DataTable ImageViewShow(string Billid, string typeName, string DBName)
        {
            string sqlType = string.Empty;
            #region 类型
            // A null, empty or whitespace typeName adds no DeviationSort filter, so every record
            // for Billid is returned.
            if (string.IsNullOrWhiteSpace(typeName) == false)
            {
                sqlType = string.Format(@"{0}{1}{2}", " AND tb_saqRcord.DeviationSort = '", EscapeSqlValue(typeName), "'");
            }
            #endregion

            #region 主sql
            // Style 23 gives yyyy-mm-dd text and style 108 gives hh:mi:ss. The LEFT JOIN matches a
            // location row on the same calendar day, and records with no match still appear with
            // NULL location columns. The yyyy-mm-dd text sorts in date order, so the newest day
            // comes first.
            string sql = string.Format(@"{0}{1}{2}{3}{4}",
                "SELECT CONVERT(varchar(100), CONVERT(varchar(100), SaveDate, 23)) AS SaveDate,SaveDate AS saveDateTime,"
                + "CONVERT(varchar(100), CONVERT(varchar(100), MorningTime,108)) AS MorningTime,"
                + "CONVERT(varchar(100), CONVERT(varchar(100), AfternoonTime,108)) AS AfternoonTime,"
                + "Address_, AddressType, Lng, Lat, tb_Lngandlat.DateTimeS,tb_Lngandlat.DateTimeX, tb_Lngandlat.DeviationDistance,"
                + "tb_saqRcord.Billid AS Billid, X2, DeviationSort, x1,ImageName FROM tb_saqRcord LEFT JOIN"
                + " tb_Lngandlat ON tb_saqRcord.Billid = tb_Lngandlat.Billid AND"
                + " CONVERT(varchar(100), SaveDate, 23) =CONVERT(varchar(100), DateTimeS, 23) WHERE tb_saqRcord.Billid = '",
                EscapeSqlValue(Billid), "'", sqlType, " ORDER BY SaveDate DESC");
            #endregion

           return  Query(DbAccessHelper.SqlConn(DBName), sql).Tables[0];
        }

        /// <summary>
        /// 保存人员假日
        /// </summary>
        /// <param name="KaoqinDate"></param>
        /// <param name="type"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public int SaveHoliday(string KaoqinDate, string type, string DBName)
        {
            // The IF NOT EXISTS guard means a repeated KaoqinDate and TypeId pair inserts nothing.
            string sql = string.Format(@"{0}{1}{2}{3}{4}", "IF NOT EXISTS (SELECT Num FROM tb_KaoqinXiuxi WHERE KaoqinDate = '", EscapeSqlValue(KaoqinDate), "' AND TypeId = '", EscapeSqlValue(type), "')");
            // ModifiedDate is stored as local time text in yyyyMMdd HH:mm form. RecordType 0 marks
            // the row as active for GetHolidayList.
            sql = string.Format(@"{0}{1}{2}{3}{4}{5}{6}{7}", sql, " INSERT INTO tb_KaoqinXiuxi (KaoqinDate,TypeId,ModifiedDate,RecordType) VALUES('", EscapeSqlValue(KaoqinDate), "','", EscapeSqlValue(type), "','", DateTime.Now.ToString("yyyyMMdd HH:mm"), "',0)");

           return ExecuteSql(DbAccessHelper.SqlConn(DBName), sql);
        }

        /// <summary>
        /// 删除假日数据
        /// </summary>
        /// <param name="num"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public int DelHolidayData(string num, string DBName)
        {
            // Soft delete: RecordType 1 hides the row from GetHolidayList but keeps it in the
            // table.
            string sql = string.Format(@"{0}{1}{2}", "UPDATE tb_KaoqinXiuxi SET RecordType = '1' WHERE Num = '", EscapeSqlValue(num), "'");

           return ExecuteSql(DbAccessHelper.SqlConn(DBName), sql);
        }

        /// <summary>
        /// 获取假日列表
        /// </summary>
        /// <param name="aType"></param>
        /// <param name="teamid"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public DataTable GetHolidayList(string aType, string teamid, string DBName)
        {
            // The INNER JOIN drops holiday rows whose PersonId has no SalesTeam row.
            string sql = string.Format(@"{0}{1}{2}", "SELECT tb_KaoqinXiuxi.* FROM tb_KaoqinXiuxi INNER JOIN SalesTeam scf ON tb_KaoqinXiuxi.PersonId = scf.Num WHERE tb_KaoqinXiuxi.RecordType = 0 AND scf.Team = '", EscapeSqlValue(teamid), "'");
            if (string.IsNullOrWhiteSpace(aType) == false)
            {
                sql = string.Format(@"{0}{1}{2}{3}", sql, " AND tb_KaoqinXiuxi.TypeId = '", EscapeSqlValue(aType), "'");
            }

           return Query(DbAccessHelper.SqlConn(DBName), sql).Tables[0];
        }


        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="LoginID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public int DelPersonData(string LoginID, string DBName)
        {
            // Only active (Status '0') rows are changed, so a second call for the same LoginID
            // affects no rows.
            string sql = string.Format(@"{0}{1}{2}", "UPDATE Person SET Status = '1' WHERE Status = '0' AND LoginID = '", EscapeSqlValue(LoginID), "'");

            return ExecuteSql(DbAccessHelper.SqlConn(DBName), sql);
        }

        /// <summary>
        /// 修改经纬度
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="lonLat"></param>
        /// <returns></returns>
        public bool UpdateLatitudeLongitude(string DBName, string lonLat)
        {
            //查询任务经纬度,如果没有则新增
            string sql = "SELECT TOP 1 Num FROM Lng_And_Lat";
            string sqlEitor = string.Empty;

            object firstNum = GetSingle(DbAccessHelper.SqlConn(DBName), sql);
         // The result is unboxed straight to int, so Num must be an int column. A NULL, missing or
         // non-positive Num leads to the INSERT branch.
         if(firstNum != null && firstNum != DBNull.Value && (int)firstNum > 0)
            {
                // The UPDATE has no WHERE clause, so it rewrites Lng_AndLat on every row in
                // Lng_And_Lat.
                sqlEitor = string .Concat(@"UPDATE Lng_And_Lat SET Lng_AndLat ='", EscapeSqlValue(lonLat), "'");
            }
            else
            {
                sqlEitor = string.Format(@"INSERT INTO Lng_And_Lat (Lng_AndLat,DateTimeX) VALUES('{0}','{1}')", EscapeSqlValue(lonLat), DateTime.Now.ToString("yyyyMMdd HH:mm"));
            }

            // Returns true when ExecuteSql reports a value above 0.
            return ExecuteSql(DbAccessHelper.SqlConn(DBName), sqlEitor) > 0 ? true : false;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null input returns null, which String.Format and AppendFormat
        /// render as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
   }
}
