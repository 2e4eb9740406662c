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
