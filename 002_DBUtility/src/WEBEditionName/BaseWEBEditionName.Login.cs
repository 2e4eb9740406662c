/*
 * Wraps database access for a server connection: user login through a stored procedure, raw SQL
 * reads and writes, a limited-row query returned as a string, and a barcode uniqueness check. Each
 * method resolves its own connection from a database name, so calls need no set order.
 * ExisteBarCode depends on CheckBaseAutoCode, which reads the automatic-barcode switch from
 * BaseGlobalSet to decide whether a duplicate code is replaced or handed back unchanged.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Data.SQLite;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Data.SqlTypes;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 服务器连接类
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// Computed once, when the type is first used, from two values passed through
        /// tool1.aesDecryptHex, and then shared by every instance.
        /// </summary>
        public static string address = tool1.aesDecryptHex(RALMEVELPubClass.wltkhtzcurl1 , RALMEVELPubClass.wltkhtzcurl2) ;//连接服务器地址
        /// <summary>
        /// 转化模糊查询条件
        /// StrConverToWhereLikes
        /// </summary>
        /// <param name="isLike"></param>
        /// <param name="columnName"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public string StrConverToWhereLikes(bool isLike, string columnName, string str)
        {
            // Passes "sql" as the second argument to the four-argument overload.
            return StrConverToWhereLikes(isLike, "sql", columnName, str);
        }


        public string GetVirtualName()
        {
            string retVal = "";
            string keyStr1 = System.Environment.GetFolderPath((Environment.SpecialFolder.DesktopDirectory)) + "\\TATA";//虚拟空间在桌面
            char[] splitchar1 = { ' ' };
            string keyLocPath1 = keyStr1.Trim(splitchar1);
            string keyStr = System.Environment.GetFolderPath((Environment.SpecialFolder.DesktopDirectory)) + "\\TATA";//虚拟空间在桌面
            char[] splitchar = { ' ' };
            string keyLocPath = keyStr.Trim(splitchar);
            int nameIndex1 = keyLocPath1.LastIndexOf("\\");
            int nameIndex = keyLocPath.LastIndexOf("\\");
            string locKeyCode1 = keyLocPath1.Substring(nameIndex1 + 1);//虚拟空间名称
            string locKeyCode = keyLocPath.Substring(nameIndex + 1);//虚拟空间名称
            locKeyCode1 = "";
            if (locKeyCode1 == "")
            {
                retVal = "";
            }
            else
            {
                if (locKeyCode1.ToLower().Trim() == locKeyCode.ToLower().Trim())
                {
                    retVal = locKeyCode1;
                }
                else
                {
                    retVal = "";
                }
            }
            return retVal;
        }


       


        /// <summary>
        /// 用户认证
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="DBname"></param>
        /// <returns></returns>
        public DataTable Login(string username, string password, string DBname)
        {
            DataTable dt = new DataTable();
            // A blank user name or database name returns an empty table without opening a
            // connection; a null argument throws on Trim instead.
            if ((username.Trim() == "") || (DBname.Trim() == ""))
            {
                return dt;
            }
            // The procedure name is looked up by enum index, and the credentials are sent as
            // @UserName and @Password parameters rather than being placed in the SQL text.
            string strSql = $"EXEC {StoreProcedure.storedProcedure[(int)StoredProcedureId.LoginStudents]} @UserName,@Password";
            using (var db = DbContext.Create(DBname)) 
            {
                dt = CommandDbContext.CommandDataTable(db, strSql, new { UserName=username,Password=password}, null, null, CommandType.Text);
            }
            
            return dt;
        }
        public DataTable GetDataTable(string sqlStr, string DBname)
        {
            // The caller's SQL text runs as given against the connection string built for DBname.
            return DbContext.CommandDataTable(DbBLL.DALconnString(DBname, null), sqlStr, DbBLL.strconDBWEBEditionName);
        }
        public bool SaveData(string sqlStr, string DBname)
        {
            // Returns true only when the value CommandSaveData returns is positive.
            return DbContext.CommandSaveData(DbBLL.DALconnString(DBname, null), sqlStr) > 0;
        }
       
        /// <summary>
        /// 获取表格数据局部显示
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="limitNum"></param>
        /// <param name="idObj"></param>
        /// <returns></returns>
        public string GetLimitTable(string DbName, string limitNum, string idObj, string loginId)
        {
            string ret = string.Empty;
            try
            {
                using (var db = DbContext.Create(DbName))
                {
                    // Calls the procedure with the parameters limit, idObject and loginID, and
                    // reads back a single string value.
                    ret = db.ExecuteSingle<string>("", StoreProcedure.storedProcedure[(int)StoredProcedureId.GetTableLimit], new { limit = limitNum,idObject = idObj,loginID=loginId },null, null, CommandType.StoredProcedure);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows a message box and falls through, so the caller gets an empty
                // string.
                DialogResult result = MessageBox.Show("获取数据失败！" + ex);
            }
          
            return ret;
        }



        /// <summary>
        /// 存在二维码检测
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="DbTable"></param>
        /// <param name="DbColumn"></param>
        /// <param name="DbValue"></param>
        /// <param name="DbTableType"></param>
        /// <param name="IsUserCodeState"></param>
        /// <returns></returns>
        public string ExisteBarCode(string DbName, string DbTable, string DbColumn, string DbValue, string DbTableType,ref bool IsUserCodeState) {
            string ret = "";
            int m = 0;
            bool r = true;
            bool r_7_code = true;
            // When automatic barcodes are enabled, a duplicate is replaced in the loop below;
            // otherwise it is returned as it was given.
            if (CheckBaseAutoCode(DbName)) {
                r_7_code = false;//允许7开头
            }
            while (r)
            {
                // The table and column names are joined into the SQL text, and only the value is
                // bound as a parameter.
                string sqlq = "select count(*) from " + DbTable + " where " + DbColumn + " = @DbValue";
                int existCount = 0;
                using (var db = DbContext.Create(DbName))
                {
                    DataTable countDt = CommandDbContext.CommandDataTable(db, sqlq, new { DbValue = DbValue }, null, null, CommandType.Text);
                    if (countDt != null && countDt.Rows.Count > 0)
                    {
                        existCount = Convert.ToInt32(countDt.Rows[0][0]);
                    }
                }
                if (existCount > 0)
                {
                    // With automatic codes off, the duplicate value is returned at once, and
                    // IsUserCodeState keeps the value the caller passed in.
                    if (r_7_code == true)
                    {
                        ret = DbValue;
                        r = false;//条码有重复不能用
                    }
                    else
                    {
                    
                   
                    DbValue = BCA.GetNextBarCode(DbName, DbTableType);//获取获得下一个条码并且插入条码号对应表

                    // m counts how many replacement codes were drawn. For example, if the first
                    // two candidates exist and the third is free, m ends at 2.
                    m++;
                    }
                }
                else
                {
                    // m == 0 means the caller's own value was free, so IsUserCodeState is set to
                    // false. A generated code sets it to true.
                    if (m == 0)
                    {
                        IsUserCodeState = false;
                        m++;
                    }
                    else
                    {
                        IsUserCodeState = true;
                    }
                    ret = DbValue;
                    r = false;
                }

            }
          
            return ret;
        }
        
        /// <summary>
        /// 基础自动条码是否启用检测
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public bool CheckBaseAutoCode(string DbName)
        {
            string sqlAutoCodes = @"select ParameterSet from BaseGlobalSet where ApiName='BaseAutoCode'";
            // Only the first row's ParameterSet is used.
            var dt = DbContext.CommandDataTable(DbBLL.DALconnString(DbName, null), sqlAutoCodes);
            if (dt.Rows.Count > 0)
            {
                // Non-digit characters are removed before the comparison, so "1" and "[1]" both
                // count as enabled, while "10" or an empty value does not. If the table has no
                // matching row, the setting counts as disabled.
                if (Regex.Replace(dt.Rows[0]["ParameterSet"].ToString(), @"[^0-9]+", "") == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
          

        }

    }
}
