/*
 * Reads and writes code-rule, base-info-right and user-detail rows in a named database, getting
 * each connection from DbHelperFactory. GetNewUserCode reads a counter and a prefix, stores the
 * counter plus one, and returns the prefix followed by the zero-padded new number.
 * UpdateBaseInfoRight runs one batched SQL statement under a transaction and rethrows after
 * rollback. GetCusVisitedInfo runs a stored procedure for a date. OpenMessageRights returns 0, 1
 * or 2 from a login's PostIDs value and the director flag of a related user row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 获取新客户代码
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BaseInfo"></param>
        /// <returns></returns>
        public static string GetNewUserCode(string DbName, string BaseInfo)
        {
            // Holds the prefix; it stays empty when no prefix row is returned.
            string CusCode = "";
            // The leading zeros in the literal do not matter, so this is 1. If no counter row
            // exists, the increment below makes the first code number 2, padded as "00002".
            int IntNewCode = 00001;
            // Any other BaseInfo value, including null, takes the car-code branch.
            if (BaseInfo == "UserInfo")
            {
                string strSY = @"Select CodeName,CodeValue From CodeRule Where CodeName In ('UserCodeNo','UserCodePrefix')";
                DataTable dt = DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DbName).Query(strSY).ConvertTo<DataTable>();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["CodeName"].ToString() == "UserCodeNo")
                        {
                            // Convert.ToInt32 throws a FormatException when CodeValue is not
                            // numeric.
                            IntNewCode = Convert.ToInt32(dt.Rows[i]["CodeValue"].ToString());
                        }
                        if (dt.Rows[i]["CodeName"].ToString() == "UserCodePrefix")
                        {
                            CusCode = dt.Rows[i]["CodeValue"].ToString();
                        }
                    }
                }
                // Example: stored counter "41" and prefix "U" write back 42 and return "U00042".
                // PadLeft only fills up to five digits, so 100000 is appended whole.
                IntNewCode = IntNewCode + 1;
                // The counter is saved before the code is built, so the returned number always
                // equals the stored value.
                strSY = "Update CodeRule Set CodeValue = '" + IntNewCode.ToString() + "' Where CodeName = 'UserCodeNo'";
                DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DbName).ExecuteSql(strSY);

                CusCode = CusCode + IntNewCode.ToString().PadLeft(5, '0');
            }
            else
            {
                // Same scheme as above, using the car counter and car prefix keys.
                string strSY = @"Select CodeName,CodeValue From CodeRule Where CodeName In ('CarCodeNo','CarCodePrefix')";
                DataTable dt = DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DbName).Query(strSY).ConvertTo<DataTable>();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["CodeName"].ToString() == "CarCodeNo")
                        {
                            IntNewCode = Convert.ToInt32(dt.Rows[i]["CodeValue"].ToString());
                        }
                        if (dt.Rows[i]["CodeName"].ToString() == "CarCodePrefix")
                        {
                            CusCode = dt.Rows[i]["CodeValue"].ToString();
                        }
                    }
                }
                IntNewCode = IntNewCode + 1;
                strSY = "Update CodeRule Set CodeValue = '" + IntNewCode.ToString() + "' Where CodeName = 'CarCodeNo'";
                DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DbName).ExecuteSql(strSY);

                CusCode = CusCode + IntNewCode.ToString().PadLeft(5, '0');
            }
            return CusCode;
        }

        /// <summary>
        /// 修改申请单基础信息权限
        /// </summary>
        public bool UpdateBaseInfoRight(string DbName, string RightMode, string ETypeID, string ParID, string szTypeID)
        {
            // This only ever returns true, because every failure path rethrows before reaching the
            // return.
            bool IsSave = true;
            DbContext DBHelper = DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DbName);
            try
            {
                string SQLWhere = "";
                // A null or empty RightMode skips all database work and returns true.
                if (!string.IsNullOrEmpty(RightMode))
                {
                    switch (RightMode)
                    {
                        case "Colleague":
                            // Takes the top row among rows for this type whose DutyID is either
                            // ParID or szTypeID.
                            SQLWhere = " Select top 1 EditOther AS EditsTime,EditSelf AS EditTimes,DeleteOther,RollOther,EditChargeType FROM BaseInofRight WHERE TypeID= @ETypeID And DutyID IN(@ParID,@szTypeID) Order By EditChargeType Desc,EditOther Desc";
                            break;
                        case "Group":
                            SQLWhere = " Select top 1 EditGroup AS EditsTime,EditSelf AS EditTimes,DeleteGroup as DeleteOther,RollGroup as RollOther FROM BaseInofRight WHERE TypeID= @ETypeID And DutyID IN(@ParID,@szTypeID) Order By EditChargeType Desc,EditGroup Desc";
                            break;
                    }
                    StringBuilder strSql = new StringBuilder();
                    // If a matching right row exists, rows under szTypeID are moved to ParID. The
                    // second check runs after that update, and a moved row still matches through
                    // ParID, so a new ETypeID/ParID row is inserted only when nothing matched.
                    strSql.Append(string.Format("If Exists({0})", SQLWhere));
                    strSql.Append(" Update BaseInofRight Set DutyID = @ParID Where TypeID = @ETypeID And DutyID = @szTypeID");
                    strSql.Append(string.Format(" If Not Exists({0})", SQLWhere));
                    strSql.Append(" Insert Into BaseInofRight(TypeID,DutyID) Values(@ETypeID,@ParID)");

                    // Execute receives the helper's Transaction property, and the rollback below
                    // uses that same property.
                    IDbTransaction trans = DBHelper.BeginTransaction();
                    IDataParameter[] parameters ={
                        new SqlParameter("@ParID",ParID),
                         new SqlParameter("@ETypeID",ETypeID),
                         new SqlParameter("@szTypeID",szTypeID)
                         };
                    Int32 rowsAffected;
                    rowsAffected = DBHelper.Execute(strSql.ToString(), parameters, DBHelper.Transaction, null, null);
                    trans.Commit();
                }
            }
            catch (Exception)
            {
                IsSave = false;
                if(DBHelper.Transaction != null)
                {
                    DBHelper.Transaction.Rollback();
                }
                // The exception reaches the caller after rollback, and the finally block disposes
                // the helper on both paths.
                throw;
            }
            finally
            {
                if (DBHelper != null) DBHelper.Dispose();
            }
            return IsSave;
        }

        /// <summary>
        /// 获取到今天为止访问客户的详情
        /// </summary>
        /// <param name="billdate"></param>
        /// <returns></returns>
        public DataTable GetCusVisitedInfo(string billdate, string DBName)
        {
            using (DbContext DBHelper = DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DBName))
            {
                // The object returned by GetDateTimes1 for billdate is passed as the stored
                // procedure's parameter.
                object objData = DbHelperFactory.GetDateTimes1(billdate);//处理时间
                string strSql = "proc_WebRemind";
                // The using block disposes the helper after the result has been converted to a
                // DataTable.
                return DBHelper.Query(strSql, objData, null, null, CommandType.StoredProcedure).ToDataTable();
            }
        }
        /// <summary>
        /// 公司消息菜单权限
        /// </summary>
        /// <param name="loginid"></param>
        /// <returns></returns>
        public int OpenMessageRights(String loginid, string DBName)
        {
            int i = 0;
            string strSql = @"Select PostIDs From WebUserInfoDetail WHERE LoginID = @LoginID";

            // Only the exact string "1" goes on, so any other PostIDs value, or an empty result,
            // returns 0.
            string strPost = StrHelper.ConvertTo<string>(DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DBName).Query(strSql, new SqlParameter("@LoginID", loginid)));
            if(strPost == "1")
            {
                string strOpenMessage = "";
                // Selects detail rows for the logins that the CheckrightWorkno function returns
                // for this login.
                strOpenMessage = @"Select * From WebUserInfoDetail Where LoginID in(Select * FROM CheckrightWorkno(@LoginID))";
                DataTable strWebUserInfoDetail = DbHelperFactory.DbHelper(DbTypePublic.MainType, DbTypePublic.Device, DBName).Query(strOpenMessage, new SqlParameter("@LoginID", loginid)).Tables[0];
                //集合存在 并且高管权限为1
                if (strWebUserInfoDetail.Rows.Count > 0)
                {
                    // Only the first returned row is checked: a flag of "1" gives 1, and any other
                    // value gives 2.
                    if (strWebUserInfoDetail.Rows[0]["IsPCDirector"].ToString() == "1")
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 2;
                    }
                }
            }
            return i;
        }
    }
}
