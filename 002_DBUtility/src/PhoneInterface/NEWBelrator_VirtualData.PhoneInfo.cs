/*
 * Reads and writes phone and device records for a partial class through two data paths. Most
 * methods pick a connection by passing a database name with ConnectionStringsList() to
 * MIRAREX_DbHelperSQLP.SaveStrList_ConnVir. CheckBelrator_DataIsExist instead opens a context from
 * EfutilityHandle. Device lookups key on device_id in wlt_app_virtual_login, and SubmitPhoneInfo
 * either updates that device's row or inserts a new one. Other methods build command text by
 * concatenating fixed tokens with caller values, run through EscapeSql, and read one column of the
 * first returned row.
 */
using System;
using System.Linq;
using System.Data;
using DBUtility;
using Model;//Please add references
using System.Security.Cryptography;
namespace DBUtility.PhoneInterface
{
	public partial class NEWBelrator_VirtualData
    {
        /// <summary>
        /// 查看是否注册
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetIfRegister(string DbName, string name)
        {
            // encname hashes the hardware info with wltver under the "PC13" tag. Apart from name,
            // it is the only value in the command that is not a literal.
            string encname = WLTCore.basehash.getEncryptHashString(wltver, WLTPubClass.PCHardWareInfo, "PC13");
            string jg = "";
            // Each initial element is overwritten below, so only the assigned values reach the
            // command. string.Concat joins the five with no separators.
            string[] Max_SqlParamName = { "WLTTYPE", "wltid", "sysname", "pwd", "code" };
            Max_SqlParamName[0] = "PC13";
            Max_SqlParamName[1] = EscapeSql(name);
            Max_SqlParamName[2] = "PC13USER";
            Max_SqlParamName[3] = encname;
            Max_SqlParamName[4] = "0";
            string sql = string.Concat(Max_SqlParamName);
            DataTable dt = MIRAREX_DbHelperSQLP.GetDataTablegf(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), DbName), sql);
            // With no rows the method returns the empty string set above. Otherwise only the first
            // row's "ret" column is decoded.
            if (dt.Rows.Count > 0)
            {
                jg = WLTCore.basehash.decode(dt.Rows[0]["ret"].ToString());
            }
            return jg;
        }

        public Boolean CheckBelrator_DataIsExist()
        {
            Boolean isexist = false;
            String sql = "select count(1) as v from wlt_tabname";
            // The context takes its database name from EfutilityHandle, not from a caller
            // argument.
            DbContext Efcontext = EfutilityHandle.CreateDbContext(EfutilityHandle.IsgetDbName(), null);
            // The finally block disposes the context even when ExecuteScalar throws, and the
            // exception still reaches the caller.
            try
            {
                // Any positive count, such as 1, gives true. A count of zero gives false.
                isexist = Efcontext.ExecuteScalar<int>(sql) > 0;
            }
            finally
            {
                if (Efcontext != null)
                {
                    Efcontext.Dispose();//释放连接
                }
            }

            return isexist;
        }

        public Boolean ifbangg(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            bool flag = false;
             
            // Only rows with ifbangg=1 for this device are considered.
            string sql = "select * from wlt_app_virtual_login where device_id='" + EscapeSql(DeviceID) + "' and ifbangg=1";
            DataTable dt = MIRAREX_DbHelperSQLP.GetDataTablegf(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), DbName), sql);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is checked. Its last_login_time text goes through
                // WLTFieldSecret.BelratorFieldSecret, and any result above zero sets the flag.
                if(WLTFieldSecret.BelratorFieldSecret(dt.Rows[0]["last_login_time"].ToString()) > 0)
                {
                    flag = true;
                }
            }
            return flag;     
        }

        public Boolean iflizhi(string DbName, string Phonenum, string name)
        {
            bool flag = false;
            string[] Max_SqlParamName = { "WLTTYPE", "device_name", "wltid", "device_id",  "code" };

            Max_SqlParamName[0] = "PC13";
            Max_SqlParamName[1] = EscapeSql(Phonenum);
            Max_SqlParamName[2] = "VIRAPP1_LOGIN";
            Max_SqlParamName[3] = EscapeSql(name);
            Max_SqlParamName[4] = "5047";
            // As in GetIfRegister, the five elements are joined with no separators. Phonenum and
            // name are escaped before the join.
            string sql = string.Concat(Max_SqlParamName);
            DataTable dt = MIRAREX_DbHelperSQLP.GetDataTablegf(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), DbName), sql);
            if (dt.Rows.Count > 0)
            {
                // This is an exact string comparison: a first-row retdesc of "302" yields true,
                // and no rows or any other text yields false.
                if (dt.Rows[0]["retdesc"].ToString() == "302")
                {
                    flag = true;
                }
            }
            return flag;
        }

        public Boolean SubmitPhoneInfo(Model.JsonClass.SubmitPhoneInfoObject model, string VirtualName)
        {
            bool flag = false;
            // The result of this lookup decides between update and insert for model.Device_ID,
            // against the database named by model.DbName.
            string sql = "select * from wlt_app_virtual_login where device_id='" + EscapeSql(model.Device_ID) + "'";
            DataTable dt = MIRAREX_DbHelperSQLP.GetDataTablegf(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), model.DbName), sql);
            {
                // The && short-circuit keeps dt.Rows[0] from being read when there are no rows. A
                // row whose decoded retdesc is 302 or less, for example exactly 302, falls through
                // to the insert branch, as does a missing row.
                if (dt.Rows.Count > 0 && WLTFieldSecret.BelratorFieldSecret(dt.Rows[0]["retdesc"].ToString()) > 302)
                {
                    string[] Max_SqlParamName1 = new string[15];
                    Max_SqlParamName1[0] = "update wlt_app_virtual_login set device_name='";
                    Max_SqlParamName1[1] = EscapeSql(model.DeviceName);
                    Max_SqlParamName1[2] = "',bordservice='";
                    Max_SqlParamName1[3] = EscapeSql(model.BOSRD_SERVICE);
                    Max_SqlParamName1[4] = "',meid='";
                    Max_SqlParamName1[5] = EscapeSql(model.DEVID1);
                    Max_SqlParamName1[6] = "',sim_cpid='";
                    Max_SqlParamName1[7] = EscapeSql(model.CPUID);
                    Max_SqlParamName1[8] = "',phone_stype='";
                    Max_SqlParamName1[9] = EscapeSql(model.PhoneStype);
                    Max_SqlParamName1[10] = "',createdtime='";
                    // createdtime stores only the local date, formatted as yyyy-MM-dd, with no
                    // time part.
                    Max_SqlParamName1[11] = DateTime.Now.ToString("yyyy-MM-dd");
                    Max_SqlParamName1[12] = "' where device_id='";
                    Max_SqlParamName1[13] = EscapeSql(model.Device_ID);
                    Max_SqlParamName1[14] = "'";
                    string sql1 = string.Concat(Max_SqlParamName1);
                    // The update counts as success only when ExecuteSql reports at least one
                    // affected row. Zero leaves the flag false.
                    if (MIRAREX_DbHelperSQLP.ExecuteSql(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), model.DbName), sql1) >= 1)
                    {
                        flag = true;
                    }
                }
                else
                {
                    // WLTTYPE for new rows comes from the class's wlttest value, not from the
                    // model.
                    string wlttype = wlttest;
                    string[] Max_SqlParamName2 = new string[19];
                    Max_SqlParamName2[0] = "insert into wlt_app_virtual_login(WLTTYPE,device_name,bordservice,device_id,meid,sim_cpid,phone_stype,createdtime,VIRTUAL_NAME) values('";
                    Max_SqlParamName2[1] = wlttype;
                    Max_SqlParamName2[2] = "','";
                    Max_SqlParamName2[3] = EscapeSql(model.DeviceName);
                    Max_SqlParamName2[4] = "','";
                    Max_SqlParamName2[5] = EscapeSql(model.BOSRD_SERVICE);
                    Max_SqlParamName2[6] = "','";
                    Max_SqlParamName2[7] = EscapeSql(model.Device_ID);
                    Max_SqlParamName2[8] = "','";
                    Max_SqlParamName2[9] = EscapeSql(model.DEVID1);
                    Max_SqlParamName2[10] = "','";
                    Max_SqlParamName2[11] = EscapeSql(model.CPUID);
                    Max_SqlParamName2[12] = "','";
                    Max_SqlParamName2[13] = EscapeSql(model.PhoneStype);
                    Max_SqlParamName2[14] = "','";
                    Max_SqlParamName2[15] = DateTime.Now.ToString("yyyy-MM-dd");
                    Max_SqlParamName2[16] = "','";
                    Max_SqlParamName2[17] = EscapeSql(VirtualName);
                    Max_SqlParamName2[18] = "')";
                    // The insert text replaces the earlier select in sql. string.Concat turns a
                    // null element into empty text, so a null field is written as ''.
                    sql = string.Concat(Max_SqlParamName2);
                    if (MIRAREX_DbHelperSQLP.ExecuteSql(MIRAREX_DbHelperSQLP.SaveStrList_ConnVir(MIRAREX_DbHelperSQLP.ConnectionStringsList(), model.DbName), sql) >= 1)
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }

        private static string EscapeSql(string value)
        {
            // Each single quote is doubled, so it's becomes it''s inside a quoted literal. A null
            // value stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
