/*
 * Creates and upgrades the program's database schema for the Install class. CreateTableStructure
 * builds version SQL through the Public helpers, tries to create the version store, then executes
 * that SQL. UpgradeTableStructure reads a stored version number and applies each historical
 * version step whose threshold it has reached, in ascending order. AddColumn and
 * UpdateColumnDefault each run one statement and return its text.
 */
using System;
using System.Text;
using System.Data;
using System.Reflection;



using DBUtility;
using Newtonsoft.Json;
using WLTModel;


namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// 立即安装创建数据表
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        /// <param name="SerVer">版本号</param>
        public   bool CreateTableStructure(string EditionName, string SerVer)
        {
            try
            {
                string EditionValue = Public.GetJsonEditionValue(this);
                //Json格式版本号 转换和全局范围数据库版本号拼接
                StringBuilder strSql = new StringBuilder();
                StringBuilder strSqlsb = Public.WLTGetSqlsb();
                // The prefix passed here is Create TABLE[WLT_SERVER_ plus EditionValue, so the
                // table name carries the edition value read from this instance.
                StringBuilder strSqlNewTable = Public.GetWLTNewTable(strSql, EditionValue, $" Create TABLE[WLT_SERVER_{EditionValue}");//创建单个数据库表拼接字符故事
                //当 加载安装文件是创建版本数据库返回false 返回true
                if ((ClassLibraryMD.Public.WLTCreateVersionSQlite(strSqlsb.ToString()))== false)
                {
                    //版本判定
                    StringBuilder strSqlInsertData = Public.GetWLTInsertData(strSqlsb, EditionName);
                }

                Public.GetJsonFormatSerVersion(SerVer);          
                //版本建表后强行执行一次增加字段，再加这个方法就往建表里增加了新需求的字段
                int ix = ClassLibraryMD.Public.ExecuteNonQuery(strSqlsb.ToString());
            }
            catch (Exception ex)
            {
                // Any exception from the helpers is written to the event log with this instance
                // and the full exception text, and false is returned; true means every step ran
                // without throwing.
                string strMsg = $"数据库创建失败类:{this}错误信息:{ex}";
                ClassLibraryMD.Public.EventLog(strMsg);
                return false;
            }
            return true;
        }

        //单开一个方法，专门用于升级版本字段，先把字段升上去，然后copy当前版本。

        /// <summary>
        /// 升级表字段
        /// </summary>
        public  bool UpgradeTableStructure()
        {
            // 1.01 is what the catch block logs if reading or parsing the version throws before
            // serverVersion is assigned.
            double serverVersion = 1.01;
            try
            {
              // VersionValidation is turned into a string, passed with the line-break characters
              // below to WLTCheckPlaceNoDBSQL, and the result is parsed to a number.
              string  Va = WLTModel.Public.WLTShellToJsonObject(VersionValidation);                    
             
               char[] chars = new char[] { '\r', '\n', (char)10, (char)13 };
                serverVersion = Public.GetJsonFormatSerVersion(WLTModel.Public.WLTCheckPlaceNoDBSQL(Va, chars));


                string Em = "异常类:"+System.Reflection.MethodBase.GetCurrentMethod() +"异常方法:";
                Public.WLTLogAdd(Em, serverVersion);

                // Steps are cumulative: each block runs when serverVersion is at or above its
                // threshold, so 0.78 runs the 76, 77 and 78 steps and skips 79 to 81, and a
                // negative value runs none. Each step is logged with its own fixed number.
                if (0 <= serverVersion)
                {    
                    //1.76 修改行政区字段至最新
                    HistoricalVersion76 historicalVersion76 = new HistoricalVersion76();
                    bool Ifigctl76 = Public.WLTUpdateVersionTable(historicalVersion76);
                     Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.76);
                }

                if (0.77 <= serverVersion)
                {
                    //1.77 菜单项增加系统配置和系统日志权限
                    HistoricalVersion77 historicalVersion77 = new HistoricalVersion77();
                    bool Ifigctl77 = Public.WLTUpdateVersionTable(historicalVersion77);
                    Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.77);
                }

                if (0.78 <= serverVersion)
                {
                    //1.78 用户信息表增加签名字段
                    HistoricalVersion78 historicalVersion78 = new HistoricalVersion78();
                    bool Ifigctl78 = Public.WLTUpdateVersionTable(historicalVersion78);
                    Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.78);
                }

                if (0.79 <= serverVersion)
                {
                    //1.79 修复视频监控比对监控求空间
                    HistoricalVersion79 historicalVersion79 = new HistoricalVersion79();
                    bool Ifigctl79 = Public.WLTUpdateVersionTable(historicalVersion79);
                    Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.79);
                }

                if (0.80 <= serverVersion)
                {
                    //1.80 去空格修改
                    HistoricalVersion80 historicalVersion80 = new HistoricalVersion80();
                    bool Ifigctl80 = Public.WLTUpdateVersionTable(historicalVersion80);
                    Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.80);
                }

                // This step's class is in the RALMEVELVerion namespace, so it is named in full.
                if (0.81 <= serverVersion)
                {
                    //1.81 增加用户限制登录错误次数:
                    WELRENIX.RALMEVELVerion.HistoricalVersion81 historicalVersion81 = new WELRENIX.RALMEVELVerion.HistoricalVersion81();
                    bool Ifigctl81 = Public.WLTUpdateVersionTable(historicalVersion81);
                    Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常方法:";
                    Public.WLTLogAdd(Em, 0.81);
                }

            }
            catch (Exception ex)
            {
                // A step that throws stops all later steps; steps already applied are not undone
                // here.
                string Em = "异常类:" + System.Reflection.MethodBase.GetCurrentMethod() + "异常信息:" + ex;
                Public.WLTLogAdd(Em, serverVersion);
                return false;


            }
            return (true);
        }

        public string UpdateColumnDefault(string TableName, string ColumnName,string DataType)
        {
            StringBuilder strSql = new StringBuilder();
            string DefaultValue = "";
            // Only an exact lower-case clob after trimming selects empty_clob(); any other type,
            // CLOB included, gets an empty string literal. A null DataType throws here before any
            // SQL runs.
            if (DataType.Trim()== "clob")
            {
                DefaultValue = "empty_clob()";
            }
            else { DefaultValue = "''"; }

            // With no WHERE clause, every row is set; for example T, C and clob give " update T
            // set C =empty_clob()".
            strSql.AppendFormat(" update {0}  set {1} ={2}", TableName, ColumnName, DefaultValue);
             int ix = ClassLibraryMD.Public.ExecuteNonQuery(strSql.ToString());
            return strSql.ToString();
        }
        /// <summary>
        /// 增加字段
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="DataType"></param>
        /// <param name="Constraint"></param>
        public  string AddColumn(string TableName, string ColumnName, string DataType, string Constraint)
        {
            StringBuilder strSql = new StringBuilder();
            // Oracle PL/SQL block that counts matching rows in all_tab_columns; quotes in the
            // names are doubled to stay inside the literals, and the match is exact.
            strSql.Append("declare n number; begin select count(1) into n from all_tab_columns where table_name ='" + (TableName ?? "").Replace("'", "''") + "' and column_name='" + (ColumnName ?? "").Replace("'", "''") + "';");
            strSql.Append("\r\n");
            // The ALTER runs only when the count is zero, so repeating a call adds nothing. For
            // example T_USER, SIGN and varchar2(50) give ALTER TABLE T_USER ADD SIGN varchar2(50).
            strSql.Append("    if n = 0 then execute immediate '" + ("ALTER TABLE " + TableName + " ADD " + ColumnName + " " + DataType + " " + Constraint).Replace("'", "''") + "'; end if; end;");
            strSql.Append("\r\n");
            int ix = ClassLibraryMD.Public.ExecuteNonQuery(strSql.ToString());
            return strSql.ToString();
        }
    }
}
