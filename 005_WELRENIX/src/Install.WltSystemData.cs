/*
 * Rebuilds the WLT system data in the current database. First it recreates a linked server named
 * wlt that points back at the local server. Next it takes an instance name from Web.Config, or the
 * current time if none is found, and writes the login and server settings returned by UserDAL into
 * sysbase_DESCConfig_t. Then it empties or creates the user, log and service-log tables. Each
 * batch is built in one shared StringBuilder, cleared before the next batch, and passed to
 * AD.GetInstance(-1).ExecuteSqlNonQuery, so the batches run strictly in the order written.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Data.SqlClient;

using WELRENIX.DB;
using WELRENIX.BaseTool;

namespace WELRENIX
{
    /// <summary>
    /// 安装WLT的系统数据结构
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// Runs five to seven SQL batches in sequence (seven when UserDAL returns settings) and
        /// returns true once the last one has been issued; virtualname both selects the settings
        /// source and becomes, DES-encrypted, a config key.
        /// </summary>
        public bool CreateWltSystemDataStructure(string virtualname)
        {
            StringBuilder strSql = new StringBuilder();
            // Both the legacy sysservers view and the sys.servers catalog view are checked, so any
            // existing 'wlt' entry is removed and the server is re-added with a known set of
            // options; 'droplogins' also drops its login mappings, without which sp_dropserver
            // fails when mappings exist.
            StringBuilder str1 = strSql.Append("if(select count(1) from sysservers where upper(srvname)=upper('wlt')) >0\r\n");
            StringBuilder str2 = strSql.Append("   exec sp_dropserver 'wlt', 'droplogins'\r\n");
            StringBuilder str3 = strSql.Append("if (select count(1) from sys.servers where upper(name)=upper('wlt')) >0\r\n");
            StringBuilder str4 = strSql.Append("    exec sp_dropserver 'wlt', 'droplogins'\r\n");
            // After the two drops this guard normally passes, so the block below re-adds wlt with
            // @datasrc=@@servername, making the linked server point back at the same instance.
            StringBuilder str5 = strSql.Append("if (select count(1) from sys.servers where upper(name)=upper('wlt')) <1\r\n");
            StringBuilder str6 = strSql.Append("BEGIN\r\n");
            StringBuilder str7 = strSql.Append("exec master.dbo.sp_addlinkedserver @server = N'wlt', @srvproduct=N'WLT', @provider=N'SQLNCLI10', @datasrc=@@servername\r\n");
            StringBuilder str8 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'collation compatible', @optvalue=N'true'\r\n");
            StringBuilder str9 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'data access', @optvalue=N'true'\r\n");
            StringBuilder str10 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'rpc', @optvalue=N'true'\r\n");
            StringBuilder str11 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'rpc out', @optvalue=N'true'\r\n");
            StringBuilder str12 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'use remote collation', @optvalue=N'true'\r\n");
            StringBuilder str13 = strSql.Append("exec master.dbo.sp_serveroption @server=N'wlt', @optname=N'remote proc transaction promotion', @optvalue=N'false'\r\n");
            StringBuilder str14 = strSql.Append("end\r\n");
            StringBuilder str15 = strSql.Append("\r\n");
            int result = AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());

            // These stay empty unless UserDAL returns settings below; they are only used inside
            // that branch.
            string serverDatabase = string.Empty;
            string serverIP = string.Empty;
            string tomcatPort = string.Empty;
            string serverStrIP = string.Empty;

            // Stays empty when the config lookup fails or yields too little text, which triggers
            // the time-based fallback further down.
            string instanceName = string.Empty;
            //获取实例名称
            #region  获取实例名称
            try
            {
                // The hashtable read from the ini file is handed to XmlHelper.LoadFromFile
                // together with the Web.Config path.
                Hashtable htix = IniOperationClass.GetIniFileValue();//获取登录引导条件变量。

                string configfileName = AppDomain.CurrentDomain.BaseDirectory + "Web.Config";
                XmlDocument configxmldoc = XmlHelper.LoadFromFile(configfileName, htix);
                // Only the first WLTPublishVersion element is read; if none exists, the indexer
                // gives null, the cast and ChildNodes access throw, and the empty catch leaves
                // instanceName empty.
                XmlNodeList configxmlnodelist = configxmldoc.GetElementsByTagName("WLTPublishVersion");
                XmlElement configxmlelement = (XmlElement)configxmlnodelist[0];
                configxmlnodelist = configxmlelement.ChildNodes;
                string alertString = string.Empty;
                // The inner text of every child node is joined with no separator, e.g. children
                // "abc" and "defghijk" give "abcdefghijk".
                foreach (XmlNode xmlnode in configxmlnodelist)
                {
                    alertString = string.Concat(alertString, xmlnode.InnerText);
                }
                // Text of 10 characters or fewer is ignored: "abc" (3) falls through to the
                // fallback, while the 11-character "abcdefghijk" becomes the instance name.
                if (alertString.Length > 10)
                {
                    instanceName = alertString;
                }
            }
            catch
            {
            }
            #endregion

            // Fallback: the current local time, formatted by DateTime.ToString in the current
            // culture, becomes the instance name so the config rows below always have a non-empty
            // key.
            if (string.IsNullOrEmpty(instanceName.Trim()))
            {
                DateTime dtNow = DateTime.Now;
                instanceName = dtNow.ToString();
            }
            // A null or empty result skips all sysbase_DESCConfig_t writes, leaving that table
            // exactly as it was.
            string dba = new UserDAL(virtualname).GetTreeData_OnLogin();

            if (!string.IsNullOrEmpty(dba))
            {
                // The string is split on character code 253; indexes 0, 1, 2 and 5 are read, so it
                // must yield at least six fields or an IndexOutOfRangeException leaves this method
                // before any config row is written.
                char[] separator = new char[1];
                separator[0] = (char)253;
                string[] strArr = dba.Split(separator);
                serverDatabase = strArr[0];//服务器端数据库
                // Only field 1 is DES-decrypted here; fields 0, 2 and 5 are stored as they arrive,
                // and fields 3 and 4 are not read.
                serverIP = WLTEncrypDecry.DESDecrypt(strArr[1], WLTEncrypDecry.DESKeyString);//服务器IP
                tomcatPort = strArr[2];//tomcat 端口
                serverStrIP = strArr[5];//服务器端IP用分隔符法加密后的字符串

                // The delete runs first in the same batch, so afterwards the table holds only the
                // rows inserted here and in the next batch: six rows when both succeed.
                strSql.Clear();
                str1 = strSql.Append("delete from sysbase_DESCConfig_t \r\n");
                // The key of this row is virtualname DES-encrypted with DESKeyString, and the
                // value is the server database; instanceName is then stored both as the value
                // under 'loginoperater' and as a key of its own.
                str1 = strSql.Append("insert into sysbase_DESCConfig_t (f_key,f_value) values( '" + WLTEncrypDecry.DESEncrypt(virtualname, WLTEncrypDecry.DESKeyString) + "','" + EscapeSql(serverDatabase) + "')\r\n");
                str1 = strSql.Append("   insert into sysbase_DESCConfig_t (f_key,f_value) values( 'loginoperater','" + EscapeSql(instanceName) + "')\r\n");
                str1 = strSql.Append("   insert into sysbase_DESCConfig_t (f_key,f_value) values( '" + EscapeSql(instanceName) + "','wlt,wlt,wlt,wlt,wlt')");
                AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());

                strSql.Clear();
                // This second batch only appends; it relies on the delete in the previous batch
                // having already cleared the table.
                str1 = strSql.Append("insert into sysbase_DESCConfig_t (f_key,f_value) values(  'tomcatpath' ,'" + EscapeSql(tomcatPort) + "')\r\n");
                str1 = strSql.Append("Insert INTO  sysbase_DESCConfig_t (f_key,f_value) VALUES('PublicServerIP','" + EscapeSql(serverIP) + "')\r\n");
                str1 = strSql.Append("Insert INTO  sysbase_DESCConfig_t (f_key,f_value) VALUES('PublicServerStrIP','" + EscapeSql(serverStrIP) + "')");
                AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());//插入本机ip、端口，用于web应用时ip、端口的动态获取。
            }

            // sysJoke_t is only emptied when present and is never created. sysUsers and
            // sysUsers_Mac are copied into a backup table only if that backup does not yet exist,
            // so repeated installs keep the first copy, and are then emptied; otherwise they are
            // created.
            strSql.Clear();
            str1 = strSql.Append("if object_id('sysJoke_t','u') is not null\r\n");
            str1 = strSql.Append("     delete from sysJoke_t\r\n");
            str1 = strSql.Append("if object_id('sysUsers','u') is not null\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("       if object_id('sysUsers_backup20120610','u') is null\r\n");
            str1 = strSql.Append("       select * into sysUsers_backup20120610 from sysUsers\r\n");
            str1 = strSql.Append("       delete from sysUsers\r\n");
            str1 = strSql.Append("end\r\n");
            str1 = strSql.Append("else\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("CREATE TABLE sysUsers(\r\n");
            str1 = strSql.Append("       [UserID] [nvarchar](40) NOT NULL,\r\n");
            str1 = strSql.Append("       [LoginName] [nvarchar](100) NULL,\r\n");
            str1 = strSql.Append("       [UserName] [nvarchar](100) NULL,\r\n");
            str1 = strSql.Append("       [Password] [nvarchar](50) NULL,\r\n");
            str1 = strSql.Append("       [Note] [nvarchar](255) NULL,\r\n");
            str1 = strSql.Append("       [JobInfoID] [nvarchar](40) NULL,\r\n");
            str1 = strSql.Append("       [JobInfo] [nvarchar](50) NULL,\r\n");
            str1 = strSql.Append("       [OrgName] [nvarchar](255) NULL,\r\n");
            str1 = strSql.Append("       [OrgID] [varchar](150) NULL\r\n");
            str1 = strSql.Append(") ON [PRIMARY]\r\n");
            str1 = strSql.Append("end\r\n");
            str1 = strSql.Append("if object_id('sysUsers_Mac','u') is not null\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("       if object_id('sysUsers_Mac_backup20120610','u') is null\r\n");
            str1 = strSql.Append("       select * into sysUsers_Mac_backup20120610 from sysUsers_Mac\r\n");
            str1 = strSql.Append("       delete from sysUsers_Mac\r\n");
            str1 = strSql.Append("end\r\n");
            str1 = strSql.Append("else\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("CREATE TABLE [dbo].[sysUsers_Mac](\r\n");
            str1 = strSql.Append("       [UserID] [nvarchar](40) NOT NULL,\r\n");
            str1 = strSql.Append("       [macStr] [nvarchar](250) NOT NULL,\r\n");
            str1 = strSql.Append("       [operatorName] [nvarchar](150) NULL,\r\n");
            str1 = strSql.Append("       [OperateDate] [datetime] NULL,\r\n");
            str1 = strSql.Append("       [runbatman] [int] NULL\r\n");
            str1 = strSql.Append(") ON [PRIMARY]\r\n");
            str1 = strSql.Append("end\r\n");
            // log_DataLog_t is emptied if present, else created with an identity id as clustered
            // primary key.
            str1 = strSql.Append("if object_id('log_DataLog_t','u') is not null\r\n");
            str1 = strSql.Append("       delete from log_DataLog_t\r\n");
            str1 = strSql.Append("else\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("CREATE TABLE log_DataLog_t(\r\n");
            str1 = strSql.Append("       [id] [int] IDENTITY(1,1) NOT NULL,\r\n");
            str1 = strSql.Append("       [tablename] [varchar](20) NULL,\r\n");
            str1 = strSql.Append("       [f_newkey] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [f_oldkey] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [f_key] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [content] [varchar](250) NULL,\r\n");
            str1 = strSql.Append("       [oprator] [varchar](20) NULL,\r\n");
            str1 = strSql.Append("       [datetime] [datetime]  NULL\r\n");
            str1 = strSql.Append("       CONSTRAINT [PK_log_DataLog_t] PRIMARY KEY CLUSTERED\r\n");
            str1 = strSql.Append("(\r\n");
            str1 = strSql.Append("       [id] ASC\r\n");
            str1 = strSql.Append(")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n");
            str1 = strSql.Append(") ON [PRIMARY]\r\n");
            str1 = strSql.Append("end\r\n");
            AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());

            strSql.Clear();
            // Same empty-or-create pattern for the login count table; no rows are seeded.
            str1 = strSql.Append("if object_id('log_SysLogInCount','u') is not null\r\n");
            str1 = strSql.Append("       delete from log_SysLogInCount\r\n");
            str1 = strSql.Append("else\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("CREATE TABLE [log_SysLogInCount](\r\n");
            str1 = strSql.Append("       [ID] [int] IDENTITY(1,1) NOT NULL,\r\n");
            str1 = strSql.Append("       [DisCode] [nvarchar](50) NOT NULL,\r\n");
            str1 = strSql.Append("       [LoginTime] [datetime] NOT NULL,\r\n");
            str1 = strSql.Append("       [VirtualIP] [nvarchar](200) NULL,\r\n");
            str1 = strSql.Append("       [SocketIP] [nvarchar](200) NULL,\r\n");
            str1 = strSql.Append("       [SessionID] [nvarchar](50) NULL,\r\n");
            str1 = strSql.Append("       [CardNO] [nvarchar](50) NULL,\r\n");
            str1 = strSql.Append("       [UserName] [nvarchar](100) NULL,\r\n");
            str1 = strSql.Append("       [wlt_ApplicationName] [nvarchar](50) NULL\r\n");
            str1 = strSql.Append(") ON [PRIMARY]\r\n");
            str1 = strSql.Append("end\r\n");
            AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());
            // Both values are fetched before the last batch is built because they are written into
            // its seed row; the + "" turns the date into a string.
            var num = WLTServiceLogIDDAL.getServiceLogID(virtualname);
            string currentDate = MacDAL.getCurrDate() + "";

            strSql.Clear();
            // The insert sits inside the else block, so the seed row is written only when the
            // table is newly created; an existing table is just emptied. num goes in unquoted and
            // must render as a numeric literal for the bigint key, while currentDate goes in
            // quoted into the varchar startTime.
            str1 = strSql.Append("if object_id('sysWLTServiceLog_t','u') is not null\r\n");
            str1 = strSql.Append("       delete from sysWLTServiceLog_t\r\n");
            str1 = strSql.Append("else\r\n");
            str1 = strSql.Append("begin\r\n");
            str1 = strSql.Append("CREATE TABLE [sysWLTServiceLog_t](\r\n");
            str1 = strSql.Append("       [serviceLogID] [bigint]  NOT NULL,\r\n");
            str1 = strSql.Append("       [clientIP] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [serverIP] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [startTime] [varchar](50) NULL,\r\n");
            str1 = strSql.Append("       [webMethod] [varchar](300) NULL,\r\n");
            str1 = strSql.Append("       [webParameter] [varchar](1500) NULL,\r\n");
            str1 = strSql.Append("       [runTime] [int] NULL,\r\n");
            str1 = strSql.Append(" CONSTRAINT [PK_sysWLTServiceLog_t] PRIMARY KEY CLUSTERED\r\n");
            str1 = strSql.Append("(\r\n");
            str1 = strSql.Append("       [serviceLogID] ASC\r\n");
            str1 = strSql.Append(")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n");
            str1 = strSql.Append(") ON [PRIMARY]\r\n");
            str1 = strSql.Append("insert into sysWLTServiceLog_t(serviceLogID,clientIP,serverIP,startTime)values(" + num + ",'','','" + currentDate + "')\r\n");
            str1 = strSql.Append("end\r\n");
            AD.GetInstance(-1).ExecuteSqlNonQuery(strSql.ToString());
            return true;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL string literal, e.g. it's
        /// becomes it''s; null is returned as null, which string concatenation turns into an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
