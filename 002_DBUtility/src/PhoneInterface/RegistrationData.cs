using System;
using System.Data;
using Dapper;
using Model.RalmevelSystemData;

// The phone registration data class's (NEWBelrator_VirtualData) reads and writes of its own
// tables: the registration record of a virtual directory (Belrator_Data), the devices bound to it
// (Belrator_Client_Bind) and the phone users (virtual_user). None of them grants anything by
// itself: each answers from what the tables hold.
namespace DBUtility.PhoneInterface
{
    /// <summary>The connection of the phone registration database (the configured server).</summary>
    internal static class DataBase
    {
        internal const string PhoneConName = "PhoneConName";
        internal static IConnectionStringProvider GetOneConNameFromCon(string name) { return ConnectionStringProvider.GetConnection(); }
    }

    public partial class NEWBelrator_VirtualData
    {
        private static DbContext Registry(string dbName) { return new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), dbName); }

        /// <summary>The user's device is bound to the directory under this machine's registration.</summary>
        private bool QueryRegValidityInfo(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return db.Exists("select count(1) from Belrator_Client_Bind where VirtualPathName=@VirtualName and DeviceID=@DeviceID and LoginID=@LoginID and MachingString=@MachingString",
                    new { VirtualName, DeviceID, LoginID, MachingString = wltver.RalmevelGetVerText(RALMEVELPubClass.PCHardWareInfo, "testsdf43") });
            }
        }

        /// <summary>The device is among the phone users of the directory.</summary>
        private bool QueryDeviceRegInfo(string DbName, string DeviceID, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return db.Exists("select count(1) from virtual_user where HD_PHONEID=@DeviceID and VIRTUALNAME=@VirtualName", new { DeviceID, VirtualName });
            }
        }

        /// <summary>The registration table of the name is in the database.</summary>
        private static bool QueryRegistryUrlState(string DbName, string tableName)
        {
            using (DbContext db = Registry(DbName)) { return db.Exists("select count(1) from sys.tables where name=@tableName", new { tableName }); }
        }

        private Belrator_Data QueryBelratorData(string VirtualName) { return GetBelrator_Data(VirtualName) ?? new Belrator_Data(); }

        private static bool InsertUser_Device(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return db.Execute("insert into virtual_user (HD_PHONEID,VIRTUALNAME,LOGINID,CUSTOMER_ID,CLIENTDATE,GUID) values (@DeviceID,@VirtualName,@LoginID,@LoginName,getdate(),newid())",
                    new { DeviceID, VirtualName, LoginID, LoginName }) > 0;
            }
        }

        /// <summary>This program's virtual directory.</summary>
        private static string GetVirtualpath() { return System.Web.Hosting.HostingEnvironment.ApplicationVirtualPath; }

        private bool Insert_Belrator_Client_Bind(string DbName, string virtualpath, string LoginID, string LoginName, string DeviceID, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return db.Execute("insert into Belrator_Client_Bind (VirtualPathName,VirtualPath,LoginID,NetName,DeviceID,MachingString) values (@VirtualName,@virtualpath,@LoginID,@LoginName,@DeviceID,@MachingString)",
                    new { VirtualName, virtualpath, LoginID, LoginName, DeviceID, MachingString = wltver.RalmevelGetVerText(RALMEVELPubClass.PCHardWareInfo, "testsdf43") }) > 0;
            }
        }

        /// <summary>The number of devices bound to the directory.</summary>
        private string GetVirtualName(string DbName, string VirtualName) { return GetZhuceCount(DbName, VirtualName); }

        /// <summary>Counts one more device in the directory's registration record.</summary>
        private static bool UpDate_Belrator_Data(string DbName, string DeviceID, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return db.Execute("update Belrator_Data set CurrentCount=isnull(CurrentCount,0)+1 where VirtualPathName=@VirtualName", new { VirtualName }) > 0;
            }
        }

        /// <summary>The number of users the directory is registered for (none without a record).</summary>
        private static int GetMaxNumberOfUsers(string DbName, string VirtualName)
        {
            using (DbContext db = Registry(DbName))
            {
                return Convert.ToInt32(db.ExecuteSingle<object>(0, "select MaxCount from Belrator_Data where VirtualPathName=@VirtualName", new { VirtualName }) ?? 0);
            }
        }
    }
}

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>The text enciphered under the key, as the registration records keep it.</summary>
        public string RalmevelGetVerText(string text, string key) { return Encrypt(text, key); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>Posts to the registration server and reads its reply; an unreachable server throws.</summary>
    internal static class HttpHandler
    {
        internal static string ClassToJson(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
        internal static string SendPostRequest(string url, string body)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, body);
            }
        }
    }

    /// <summary>The text enciphered as the registration records keep it, and the comparison of two such texts.</summary>
    internal static class JsonConv
    {
        internal static string DataHandling(RalmevelProductVersion version, string text, string key) { return version.RalmevelGetVerText(text, key); }
        internal static bool DataCompareSame(string a, string b) { return string.Equals(a, b); }
    }

    /// <summary>This machine's registration records (Belrator_RegInfo) of a virtual directory.</summary>
    internal static class DataSourcePluginDemo
    {
        private static int Update(string sql, object param) { using (DbContext db = DbContext.BulidRealTimeDB()) { return db.Execute(sql, param); } }

        internal static int BelratorRegGetCredit(NEWBelrator_VirtualData data, string DbName, string path)
        {
            using (DbContext db = DbContext.BulidRealTimeDB())
            {
                object credit = db.GetSingle("select Credit from Belrator_RegInfo where VirtualName=@path", new { path });
                int result;
                return int.TryParse(Convert.ToString(credit), out result) ? result : 0;
            }
        }
        internal static bool BelratorTokenUpadte(NEWBelrator_VirtualData data, string finger, string token, string path)
        {
            return Update("update Belrator_RegInfo set Token=@token where VirtualName=@path and Finger=@finger", new { token, path, finger }) > 0;
        }
        internal static bool BelratorChongqodate(NEWBelrator_VirtualData data, string DbName, string path)
        {
            return Update("update Belrator_RegInfo set FingerTime=getdate() where VirtualName=@path", new { path }) > 0;
        }
        /// <summary>Whole days from the date to now.</summary>
        internal static int BelratorGetTime(DateTime now, DateTime date) { return (int)(now - date).TotalDays; }
    }

    internal static class ConnectionStringBuilder
    {
        /// <summary>The account set and virtual directory this server reports to the registration server.</summary>
        internal static string BuildConnectionString(NEWBelrator_VirtualData data, string DbName, string path) { return DbName + ";" + path; }
    }

    internal static class DBNameRegister { internal static IConnectionStringProvider GetAppSettingName() { return ConnectionStringProvider.GetConnection(); } }

    internal static class MIRAREX_DbHelperSQLP
    {
        internal static IConnectionStringProvider ConnectionStringsList() { return ConnectionStringProvider.GetConnection(); }
        internal static string SaveStrList_ConnVir(IConnectionStringProvider provider, string DbName) { return provider.GetConnectionString(DbName); }
        internal static DataTable GetDataTablegf(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
        internal static int ExecuteSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static class EfutilityHandle
    {
        internal static string IsgetDbName() { return ConnectionStringProvider.WltMasterDb; }
        internal static DbContext CreateDbContext(string dbName, IConnectionStringProvider provider) { return new DbContext(provider ?? ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal static class WLTCore
    {
        internal static class basehash
        {
            internal static string getEncryptHashString(RalmevelProductVersion version, string text, string key) { return version.RalmevelGetVerText(BaseHash.HashHelper.ComputeHash(text), key); }
            internal static string decode(string text) { return DESEncrypt.Decrypt(text); }
        }
    }

    /// <summary>The number a registration field holds (0 when it holds none).</summary>
    internal static class WLTFieldSecret { internal static int BelratorFieldSecret(string value) { int result; return int.TryParse(value, out result) ? result : 0; } }

    public partial class NEWBelrator_VirtualData
    {
        /// <summary>The product type of the phone logins (as GetIfRegister reads them).</summary>
        private string wlttest = "PC13";

        /// <summary>The configured server is this machine.</summary>
        private static bool isLocalServerConnection(string DbName, string name)
        {
            string server = new System.Data.SqlClient.SqlConnectionStringBuilder(SqlHelper.ConnectionString ?? string.Empty).DataSource.ToLowerInvariant();
            return server == "." || server == "(local)" || server.StartsWith("127.0.0.1") || server.StartsWith("localhost") || server.StartsWith(Environment.MachineName.ToLowerInvariant());
        }

        /// <summary>Keeps the registration server's answer in this machine's registration record of the directory.</summary>
        private static bool uploadDataFromRegistry(string DbName, string path, Model.Belrator_Register model)
        {
            using (DbContext db = DbContext.BulidRealTimeDB())
            {
                return db.Execute("update Belrator_RegInfo set Finger=@finger,FingerTime=@fingerime,Token=@token,Credit=@credit,Status=@status,ProName=@proname where VirtualName=@path",
                    new { model.finger, model.fingerime, model.token, model.credit, model.status, model.proname, path }) > 0;
            }
        }
    }
}

namespace Singletons
{
    using DBUtility;
    using DBUtility.PhoneInterface;
    internal static partial class QualanoRegData { internal static DataTable BelratorRegGetValue(NEWBelrator_VirtualData data, string hardWareInfo, string path) { return new RalmevelProductVersion().GetRegInfo(hardWareInfo, path); } }
}

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>The registration record of this machine (and virtual directory), as GetRalmevelProductVersion reads it.</summary>
        public DataTable GetRegInfo(string hardWareInfo, string virtualname)
        {
            using (DbContext context = DbContext.BulidRealTimeDB())
            {
                return context.ExecuteDataTable("SELECT * from [Belrator_RegInfo] WHERE HardWareInfo = @hw AND (@vn is null or VirtualName=@vn)",
                    new { hw = Encrypt(hardWareInfo, "<key-1>"), vn = virtualname });
            }
        }
    }
}
