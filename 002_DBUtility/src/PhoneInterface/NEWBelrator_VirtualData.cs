/*
 * Reads and updates registration and device-binding records in the phone database, using Dapper
 * queries over DbContext connections. The query methods build SQL text, often filtered by a
 * machine string derived from the PC hardware info, and return a typed record, a DataTable or a
 * single cell as text. Register and NumberOfUsersUpperCheck make the decisions. They compare
 * registration times and user counts, call the class's update and insert helpers, and return a
 * Chinese status message rather than throwing. Instances share only the static RegistryUrl, which
 * every constructor call overwrites.
 */
using Dapper;
using Model;
using RalmevelSystemData = Model.RalmevelSystemData;
using System;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public partial class NEWBelrator_VirtualData
    {
        /// <summary>
        /// Per-instance helper that turns PCHardWareInfo into the machine string used by the query
        /// methods below.
        /// </summary>
        private RalmevelProductVersion wltver = new RalmevelProductVersion();
        /// <summary>
        /// Static, so all instances see the same value, and constructing any instance resets it to
        /// the concatenation of the two parts.
        /// </summary>
        public static string RegistryUrl = string.Empty;
        public NEWBelrator_VirtualData()
        {
            RegistryUrl = RALMEVELPubClass.wltzcurl1 + RALMEVELPubClass.wltzcurl2;
        }
        public Model.RalmevelSystemData.Belrator_Data GetBelrator_Data(string VirtualPathName)
        {
            RalmevelSystemData.Belrator_Data result = new RalmevelSystemData.Belrator_Data();
          
          
            // Machine string derived from the hardware info. In offline builds it also fills the
            // placeholder record created below.
            string sqlString = wltver.RalmevelGetVerText(RALMEVELPubClass.PCHardWareInfo, "testsdf43");
            StringBuilder sb = new StringBuilder();
            // Only VirtualPathName filters the rows; the table is addressed with the belrator
            // schema prefix.
            sb.Append(" select * from ");
            sb.Append(" belrator.");
            sb.Append("Belrator_Data");
            sb.Append(" where VirtualPathName=@VirtualPathName ");
            // The using block disposes the connection as soon as the single query returns.
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), "911TEST"))
            {
                // Dapper's QueryFirstOrDefault yields null when no row matches, which replaces the
                // record constructed above.
                result =
                 conn.QueryFirstOrDefault<RalmevelSystemData.Belrator_Data>(sb.ToString(),
                  new { MachingString = sqlString, VirtualPathName = VirtualPathName }, null, null, null);
            }
            // Only offline builds substitute a default record; online, a missing row is returned
            // as null, so callers must check for it.
            if (RALMEVELVersion.OfflineVersion)
            {
                if (result == null)
                {
                    result = new RalmevelSystemData.Belrator_Data();
                    result.MachingString = sqlString;
                    // Counts are stored as strings, here both "2".
                    result.MaxCount = "2";
                    result.CurrentCount = "2";
                    result.AddUser = "0000";
                }
            }
            return result;
        }
        public DataTable GetData(string DbName, string name)
        {
            string sqlString = wltver.RalmevelGetVerText(RALMEVELPubClass.PCHardWareInfo, "testsdf43");
            DataTable dt = new DataTable();
            string[] sqlStrings = new string[] { " Select * from ", "Belrator_Client_Bind", " where NetName=@NetName and MachingString=@MachingString " };
            string sql = string.Concat(sqlStrings);
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), "911TEST"))
            {
                // Rows must match both the network name and this machine's string.
                using (IDataReader reader = conn.ExecuteReader(sql, new { NetName = name, MachingString = sqlString }))
                {
                    // DataTable.Load consumes the whole reader; with no matches the table has its
                    // columns but zero rows.
                    dt.Load(reader);
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取指定虚拟名称的注册数量（VirtualPathName=@VirtualPathName）
        /// </summary>
        public string GetZhuceCount(string DbName, string name)
        {
            string result = "";
            // count(*) always returns exactly one row, so Rows[0][0] below exists even when there
            // are no bindings, giving "0". This query uses the DbName connection rather than the
            // fixed one.
            string selectsql = " select count(*) from Belrator_Client_Bind where VirtualPathName=@VirtualPathName";
            DataTable dt = new DataTable();
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), DbName))
            {
                using (IDataReader reader = conn.ExecuteReader(selectsql, new { VirtualPathName = name }))
                {
                    dt.Load(reader);
                }
            }
            result = dt.Rows[0][0].ToString();
            return result;
        }
        public string GetShiyong(string DbName, string name)
        {
            string result = "";
            string sqlString = wltver.RalmevelGetVerText(RALMEVELPubClass.PCHardWareInfo, "testsdf43");
            string[] sqlStrings = new string[] { " select * from Belrator_Data", " where VirtualPathName=@VirtualPathName", " and MachingString=@MachingString " };
            string selectsql = string.Concat(sqlStrings);
            DataTable dtv = new DataTable();
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), "911TEST"))
            {
                using (IDataReader reader = conn.ExecuteReader(selectsql, new { VirtualPathName = name, MachingString = sqlString }))
                {
                    dtv.Load(reader);
                }
            }
            // When no row matches, the result stays an empty string; otherwise it is the first
            // column of the first row, as text.
            if (dtv.Rows.Count > 0)
            {
                result = dtv.Rows[0][0].ToString();
            }
            return result;
        }
        /// <summary>
        /// 处理注册
        /// </summary>
        public string Register(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            string result = string.Empty;
            try
            {
                RalmevelSystemData.Belrator_Data data = new RalmevelSystemData.Belrator_Data();
                // A device already registered under this virtual name returns the re-login message
                // at once, with no writes.
                if (QueryRegValidityInfo(DbName, DeviceID, LoginID, LoginName, VirtualName))
                {
                    if (QueryDeviceRegInfo(DbName,DeviceID,VirtualName))
                    {
                        result= "当前设备已再次登录";
                        return result;
                    }                    
                }             
                // data stays an empty record unless the URL state check succeeds, in which case it
                // is loaded by virtual name.
                if(QueryRegistryUrlState(DbName, "RalmeVel_Belrator_Data"))
                {
                    data = QueryBelratorData(VirtualName);
                }
                // An empty RegTime takes the first-registration path: check AddTime's age, then
                // insert.
                if (string.IsNullOrEmpty(data.RegTime))//为空插入
                {
                    // Probes whether AddTime converts to a DateTime; if not, the raw AddTime text
                    // is returned as the result.
                    try
                    {
                        TimeSpan regts = DateTime.Now.Subtract(Convert.ToDateTime(data.AddTime));
                    }
                    catch
                    {
                        return data.AddTime;
                    }
                    TimeSpan ts = DateTime.Now.Subtract(Convert.ToDateTime(data.AddTime));
                    // Whole hours are truncated: 23.9 hours gives 23 and passes, and 24.0 gives 24
                    // and is rejected.
                    if ((int)ts.TotalHours > 23)
                    {
                        result = "系统注册时间已超过24小时";
                        return result;
                    }
                    // Either successful insert returns the re-login message. The exception message
                    // is returned only when both inserts report false.
                    if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                    {
                        result = "当前设备已再次登录";
                        return result;
                    }
                    string virtualpath = GetVirtualpath();
                    if (Insert_Belrator_Client_Bind(DbName, virtualpath, LoginID, LoginName, DeviceID, VirtualName))
                    {
                        result = "当前设备已再次登录";
                        return result;
                    }
                    result = "系统出现异常";
                    return result;
                }
                // Formatting and reparsing drops the sub-second part of the current time.
                DateTime dtime_new = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                DateTime dtime = Convert.ToDateTime(data.RegTime);
               
                // Here fractional hours are compared: exactly 24.0 hours passes, and 24 hours plus
                // one second is rejected.
                if ((dtime_new.Subtract(dtime)).TotalHours > 24)
                {
                    result = "系统注册时间已超过24小时";
                    return result;
                }
                // Both NetParameter and the virtual-name value are parsed with Convert.ToInt32.
                // Non-numeric text throws, and the outer catch returns the exception's message.
                string sp = data.NetParameter;

                string vn = GetVirtualName(DbName, VirtualName);

                // Example: sp "5", vn "3" takes this branch. Once the update succeeds, the
                // re-login message is returned whether the insert succeeds, returns false or
                // throws.
                if (Convert.ToInt32(sp) > Convert.ToInt32(vn))
                {
                    if (UpDate_Belrator_Data(DbName, DeviceID, VirtualName))
                    {
                        try
                        {
                            if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                            {
                                result = "当前设备已再次登录";
                                return result;
                            }
                        }
                        catch
                        {

                        }
                        result = "当前设备已再次登录";
                        return result;
                    }
                    // After a failed update the insert is still attempted; if it returns false,
                    // control falls through to return an empty string.
                    if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                    {
                        result = "当前设备已再次登录";
                        return result;
                    }
                }
                else if (Convert.ToInt32(sp) == Convert.ToInt32(vn))
                {
                    if (UpDate_Belrator_Data(DbName, DeviceID, VirtualName))
                    {
                        string virtualpath = GetVirtualpath();
                        if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                        {
                            result = "当前设备已再次登录";
                            return result;
                        }
                    }
                    else
                    {
                        result = "系统忙请稍后在试";
                        return result;
                    }
                }
                else
                {
                    result = "系统忙请稍后在试";
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes the returned string instead of propagating.
                return ex.Message;
            }

            // Reached only when a branch's insert returned false, so the result is an empty
            // string.
            return result;
        }
        /// <summary>
        /// 人数校验
        /// </summary>
        public string NumberOfUsersUpperCheck(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName, string currentNumberOfUsers)
        {
            string result = string.Empty;
            // Mirrors Register's count branches, but the current count comes from the caller.
            // Example: "10" against a maximum of 8 takes the greater branch.
            int maxNumber = GetMaxNumberOfUsers(DbName, VirtualName);

            if (Convert.ToInt32(currentNumberOfUsers) > maxNumber) //大于人数上限
            {
                if (UpDate_Belrator_Data(DbName, DeviceID, VirtualName))
                {
                    try
                    {
                        if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                        {
                          result="当前设备已再次登录";
                            return result;
                        }
                    }
                    catch
                    {

                    }
                    result="当前设备已再次登录";
                    return result;
                }
                else
                {
                    // A failed update still tries the insert; false falls through to the empty
                    // result.
                    if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                    {
                        result="当前设备已再次登录";
                        return result;
                    }
                    
                }
            }
            else if (Convert.ToInt32(currentNumberOfUsers) == maxNumber)//等于人数上限
            {
                // At exactly the limit, the update must succeed before inserting; otherwise the
                // busy message is returned.
                if (UpDate_Belrator_Data(DbName, DeviceID, VirtualName))
                {
                    string virtualPath = GetVirtualpath();
                    if (InsertUser_Device(DbName, DeviceID, LoginID, LoginName, VirtualName))
                    {
                        result= "当前设备已再次登录";
                        return result;
                    }
                    
                }
                else
                {
                    result="系统忙请稍后在试";
                    return result;
                }
            }
            else
            {
                // Counts below the maximum return the busy message.
                result="系统忙请稍后在试";
                return result;
            }
            // Reached when an insert returned false, so the result is empty.
            return result;
        }
       
    }
}
