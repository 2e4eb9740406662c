/*
 * Data-access helpers that build SQL text, double every single quote in caller input, and run it
 * through DbHelperSQLP on the connection string that
 * BaseWEBEditionNameInfo.ConnectionStringFactory returns for the given database name. They read
 * option values from SC_ProgramOptions, maintain image types in SC_Image_Type, delete rows from
 * SC_Image_ImageInfo and query SC_USER_USERINFO. UpdataTypeName calls IsImgType before its update.
 * GetRegisteList logs the local device number through the private WriteLog before querying.
 * GetIfRegister reads a registration column and then checks the first matching user's EnMachine
 * value.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SqlClient;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 基类	
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {

        /// <summary>
        /// 一年有效期验证
        /// </summary>
        public string ifdatecount(string weeks, string DBName)
        {
            string reg = "";
            // The weeks argument is used as the SC_ProgramOptions row ID.
            string strsql = string.Format("select value from SC_ProgramOptions where ID='{0}'", (weeks ?? "").Replace("'", "''"));



            System.Data.DataTable ds = DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), strsql).Tables[0];
            if (ds.Rows.Count > 0)
            {
                // Rows 0, 2, 4 and so on are visited, and each pass replaces reg instead of
                // appending to it, so three rows A, B, C leave reg as ",C".
                for (int i = 0; i < ds.Rows.Count; i += 2)
                {
                    reg = "," + Convert.ToString(ds.Rows[i]["value"]);
                }
                // This only runs when at least one row exists, so reg holds at least the comma;
                // dropping it turns ",C" into "C". With no rows the result is "".
                reg = reg.Substring(1, reg.Length - 1);//截掉第一个字符
            }


            return reg;
        }

        /// <summary>
        /// 检查是否已经输入激活码
        /// </summary>
        public bool ifdatejiaban(string weeks, string DBName)
        {
            bool reg = false;
            string strsql = string.Format("select value from SC_ProgramOptions where ID='{0}'", (weeks ?? "").Replace("'", "''"));


            System.Data.DataTable ds = DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), strsql).Tables[0];
            if (ds.Rows.Count > 0)
            {
                // Only the first row's first column is read: "0" gives true, any other value gives
                // false, and no rows also gives false.
                if (Convert.ToString(ds.Rows[0][0]) == "0")
                {
                    reg = true;
                }
                else
                {
                    reg = false;
                }

            }

            return reg;
        }

        /// <summary>
        /// 更新禁用操作
        /// </summary>
        public bool UpdateImgType(string isstop, string typeusercode, string DBName)
        {
            // Placeholder {2} is the current timestamp, appended after a pipe to Enmoduser, with
            // NULL treated as empty, so each change adds one "|timestamp" entry.
            string strsql = "update SC_Image_Type set isstop='{0}',Enmoduser=isnull(Enmoduser,'')+'|{2}', modify_date=getdate() where typeusercode='{1}'";
            string sql = string.Format(strsql, (isstop ?? "").Replace("'", "''"), (typeusercode ?? "").Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            int i = DBUtility.DbHelperSQLP.ExecuteSql(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), sql);
            // True when at least one row matched typeusercode.
            return i > 0 ? true : false;
        }


        /// <summary>
        /// 添加扫描类型
        /// </summary>
        public bool AddImgType(string typename, string DBName)
        {
            // A fresh GUID in hyphenated "D" form becomes the row ID.
            string tyepid = Guid.NewGuid().ToString("D");
            string sql = "Insert SC_Image_Type(ID,typeuserCode,typename,EnCreateUser,create_date) values('{0}','{1}','{2}','{3}',getdate())";
            object[] obj = new object[5];
            obj[0] = tyepid;
            // The same escaped typename fills both typeuserCode and typename.
            obj[1] = (typename ?? "").Replace("'", "''");
            obj[2] = (typename ?? "").Replace("'", "''");
            // The creation timestamp is stored in EnCreateUser.
            obj[3] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string valname = string.Format(sql, obj);
            int i = DBUtility.DbHelperSQLP.ExecuteSql(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), valname);
            return i > 0 ? true : false;
        }


        /// <summary>
        /// 类型是否存在
        /// </summary>
        /// <param name="typename">类型名称</param>
        /// <param name="DBName">用户名</param>
        public bool IsImgType(string typename, string DBName)
        {
            // SUM returns NULL when no row has this name, which is why the next line checks for
            // DBNull.
            string sql = string.Format("select sum(isstop) as cont from SC_Image_Type where typename='{0}'", (typename ?? "").Replace("'", "''"));

            System.Data.DataTable dt = DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), sql).Tables[0];
            // True only when the name exists and its isstop values sum above zero; rows with
            // isstop 1 and 0 sum to 1, giving true.
            return dt.Rows[0][0] != DBNull.Value && Convert.ToInt32(dt.Rows[0][0]) > 0 ? true : false;
        }






        /// <summary>
        /// 修改扫描类型
        /// </summary>
        public bool UpdataTypeName(string typename, string num, string DBName)
        {
            // When IsImgType reports the name, this returns true without running the update.
            if (IsImgType(typename, DBName))
            {
                return true;
            }
            // {0} sets both typename and typeuserCode, {1} selects the row by ID, and {2} appends
            // the timestamp to Enmoduser.
            string strsql = "update SC_Image_Type set typename='{0}',typeuserCode='{0}',Enmoduser=isnull(Enmoduser,'')+'|{2}', modify_date=getdate() where ID='{1}'";
            string sql = string.Format(strsql, (typename ?? "").Replace("'", "''"), (num ?? "").Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            int i = DBUtility.DbHelperSQLP.ExecuteSql(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), sql);
            return i > 0 ? true : false;

        }

        /// <summary>
        /// 删除图片
        /// </summary>
        public bool deleteImgData(string BillId, string typeid, string DBName)
        {
            // The escaped BillId is reused in both the lookup and the delete.
            string billId = (BillId ?? "").Replace("'", "''");
            string strsql = string.Format("delete from SC_Image_ImageInfo where BillId='{0}' and typeid='{1}'", billId, (typeid ?? "").Replace("'", "''"));
            // If BillId also matches an Imageid, an OR clause is added. Since AND binds tighter
            // than OR, the delete then removes rows matching (BillId and typeid) or that Imageid.
            if (DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), "select Imageid from SC_Image_ImageInfo where Imageid='" + billId + "'").Tables[0].Rows.Count > 0)
            {
                strsql += " or Imageid='" + billId + "'";
            }
            int i = DBUtility.DbHelperSQLP.ExecuteSql(BaseWEBEditionNameInfo.ConnectionStringFactory(DBName), strsql);
            return i > 0 ? true : false;
        }

        /// <summary>
        /// 获取所有登录用户
        /// </summary>
        public System.Data.DataTable GetRegisteList(string VirualName, string DbName)
        {
            // The VirualName parameter is reused to hold the WHERE clause.
            if (string.IsNullOrEmpty(VirualName) == false)
            {
                VirualName = string.Format("where virualid='{0}'", VirualName.Replace("'", "''"));
            }
            else
            {
                // With no virtual name, users are filtered by the directory whose Virname is
                // '请选择'.
                VirualName = "where virualid=(select ID from SC_Virualdirectory where Virname='请选择')";
            }




            RalmevelProductVersion objRalmevel = new RalmevelProductVersion();
            // The device number is logged and also returned in every row as the LocalMachine
            // column.
            string Regnum = objRalmevel.GetHdInfo(RALMEVELPubClass.PCHardWareInfo, "SBBH");//获取设备编号





            WriteLog(string.Format("登录机器编号:{0}", Regnum));




            // This returns at most 2000 users, newest login first. EnMachine is cut to its last 16
            // characters, and CONVERT style 120 cut to 16 characters gives dates as "yyyy-mm-dd
            // hh:mi".
            string strsql = "select top 2000 ID,username,usercode,accountid,userpwd,isadmin,status,isstop,IsCheck,IsLocaluser,Phy_ResolutionModifyWidth,Phy_ResolutionModifyHeight,right(EnMachine,16) as EnMachine,'" + (Regnum ?? "").Replace("'", "''") + "' as LocalMachine,CONVERT(VARCHAR(16),LoginDate,120) AS LoginDate,CONVERT(VARCHAR(16),AdminDate,120) AS AdminDate,CONVERT(VARCHAR(16),UserInDate,120) AS UserInDate,CONVERT(VARCHAR(16),UserOutDate,120) AS UserOutDate,description   from SC_USER_USERINFO " + VirualName + " order by LoginDate desc";





            return DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DbName), strsql).Tables[0];


        }


        private void WriteLog(string content)
        {
            // Logs go to a Log folder under the server root, which is created if it does not
            // exist.
            string logdir = CommonClass.APIHelper.APIHelper.ServerRootPath() + "Log\\";

            if (Directory.Exists(logdir) == false)//判断是否存在
            {
                DirectoryInfo dirinfo = Directory.CreateDirectory(logdir);
            }


            DateTime now = DateTime.Now;
            // Each day gets its own file, named by date.
            string thefile = logdir + now.ToString("yyyy-MM-dd") + ".txt";


            StringBuilder sb = new StringBuilder();
            sb.Append(now.ToString() + "\t原因:" + content + "\t\r\n");
            sb.Append("______________________________________________日志结束______________________________________________");




            StreamWriter sw = null;
            // An existing daily file is appended to; otherwise a new one is created.
            if (File.Exists(thefile))
            {
                sw = File.AppendText(thefile);

            }
            else
            {
                sw = File.CreateText(thefile);
            }


            sw.WriteLine(sb.ToString());
            sw.Flush();
            sw.Close();
        }


        /// <summary>
        /// 检查是否已经登记
        /// </summary>
        public string GetIfRegister(string DbName, string Virtual)
        {
            string isreginfo = "";

            string reg = "";
            // The column name comes from RegColumnName, and the row read is the one whose ID is
            // 'ifdatecount'.
            string strsql = @"select " + DateTimeToCtype.SysRegisteCode.RegColumnName + " AS RegInfo from SC_ProgramOptions where ID='{0}'";




            reg = DbHelperSQLP.GetSingle(BaseWEBEditionNameInfo.ConnectionStringFactory(DbName), string.Format(strsql, "ifdatecount")).ToStr();
            // If the registration value fails this check, the method returns "".
            if (DateTimeToCtype.SysRegisteCode.RegCheckStrFactory(reg))
            {
                // Non-admin users (isadmin='0') are checked, narrowed to one accountid when
                // Virtual is given.
                String CheckFlag = "select * from SC_USER_USERINFO where isadmin='0'";



                if (string.IsNullOrEmpty(Virtual) == false)
                {
                    CheckFlag = "select * from SC_USER_USERINFO where isadmin='0' and accountid='" + Virtual.Replace("'", "''") + "'";
                }

                DataTable dtCount = DBUtility.DbHelperSQLP.Query(BaseWEBEditionNameInfo.ConnectionStringFactory(DbName), CheckFlag).Tables[0];




                if (dtCount.Rows.Count > 0)
                {
                    // Only the first row's EnMachine is checked: an empty result from
                    // RcaCheckCodePlus gives "ok", anything else "regerror", and no rows leaves
                    // "".
                    if (EnCodeConfigFile.RcaCheckCodePlus(dtCount.Rows[0]["EnMachine"].ToString()) == "")
                    {
                        isreginfo = "ok";


                    }
                    else
                    {
                        isreginfo = "regerror";
                    }
                }

            }
            return isreginfo;
        }
    }
}
