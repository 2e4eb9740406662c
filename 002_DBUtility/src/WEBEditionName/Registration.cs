// Licence and registration stand-ins for the base edition's registration members (BaseWEBEditionName.ImageTypes/.Registration/.VirtualData:
// GetIfRegister, GetRegister, the register-info reads, GetRegisterIDIstop, GetlistVirtual and the registry saves).
// No registration data or key exists on this machine and none is made: every registration check answers
// "not registered", the vendor's registration server (DataComm) is not had and always refuses (no rows, nothing
// saved), a registration save writes nothing, and no hidden text is decoded here.
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    /// <summary>The registration record's names: the statements that read this machine's registration rows.</summary>
    internal static class Virtual
    {
        internal const string Virtual_GetRegisterInfo = "{0}|{1}";
        internal const string BendiSoftWare = "LOCAL";
        internal const string GetRegisterInfo = "SELECT * FROM RegisterInfo WHERE SQLChar='{0}' AND IsStop={1}";
        internal const string RejmShow = "SELECT * FROM RegisterInfo WHERE SQLChar='{0}' AND RejmShow='{1}'";
        internal static string isChinese { get { return ConfigurationManager.AppSettings["isChinese"] ?? "1"; } }
    }

    internal static class AllTree
    {
        /// <summary>The template with the two values put in (quotes doubled).</summary>
        internal static string ExecDrivess(string template, string first, string second) { return string.Format(template, (first ?? "").Replace("'", "''"), second); }

        /// <summary>This machine's fixed drives, as names.</summary>
        internal static string GetDrivess() { return string.Join(",", DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed).Select(d => d.Name)); }
    }

    /// <summary>A registration save: the registration rows are the vendor's to write, so the statement changes nothing (the save reports false).</summary>
    internal static class UnityClass
    {
        internal static string SetSqlString(string[] namesAndValues) { return "SELECT 0"; }
    }

    /// <summary>The registration value's column, and its check: with no key on this machine no value verifies.</summary>
    internal static class DateTimeToCtype
    {
        internal static class SysRegisteCode
        {
            internal const string RegColumnName = "RegInfo";
            internal static bool RegCheckStrFactory(string reg) { return false; }
        }
    }

    /// <summary>The machine code check of a user's registration: refused (a non-empty reason) for every code.</summary>
    internal static class EnCodeConfigFile
    {
        internal static string RcaCheckCodePlus(string enMachine) { return "regerror"; }
    }

    /// <summary>The vendor's registration server (unlock records, registered editions and users): not had here; it always refuses.</summary>
    internal static class DataComm
    {
        internal static class DataDBInit
        {
            /// <summary>No registration server is configured on this machine.</summary>
            internal const string DBServerAddress = "";
            internal static string Getselectunlockinit(string dbName, string server) { return ""; }
            internal static string Getnewselectunlockinit(string dbName, string server) { return ""; }
            internal static string Getnewselectunlocktwoinit(string dbName, string otherDbName, string server) { return ""; }
        }

        internal static class DbHelper
        {
            /// <summary>The address as given (the stand-in decodes nothing).</summary>
            internal static string Base64Decode(string text, string kind) { return text; }
            internal static readonly RefusingRegistry SQLdbopenConn = new RefusingRegistry();
            internal static readonly RefusingRegistry SQLdbopenConnA = SQLdbopenConn;
            internal static readonly RefusingRegistry NEWSQLdbopenConn = SQLdbopenConn;
        }

        /// <summary>Every query answers no rows and every write saves nothing.</summary>
        internal sealed class RefusingRegistry
        {
            internal DataSet Query(string sql, object param) { DataSet set = new DataSet(); set.Tables.Add(new DataTable()); return set; }
            internal int ExecuteSql(string sql) { return 0; }
        }
    }
}

namespace DBUtility.WEBEditionName.CommonClass.APIHelper
{
    internal static class APIHelper
    {
        /// <summary>The program's folder, ending in a separator.</summary>
        internal static string ServerRootPath() { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar; }
    }
}

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>One part of this machine's hardware identity ("name|mac,..."): the device number (SBBH) is its first network address.</summary>
        public string GetHdInfo(string hardwareInfo, string part)
        {
            string[] parts = (hardwareInfo ?? "").Split('|');
            return part == "SBBH" && parts.Length > 1 ? parts[1].Split(',')[0] : parts[0];
        }
    }
}
