using Model;

namespace EVTAVIA
{
    public partial class AndroidWebSevice
    {
        private static class LogHelper
        {
            public static void WriteInfo(string content) { DBUtility.LogHelper.WriteInfo(content); }
        }

        /// <summary>The account-set check's server connections.</summary>
        private static class DataBase
        {
            /// <summary>Resets (CZ) the pooled connections, so the check opens fresh ones to the configured server (key 0).</summary>
            public static void CZ(string connectionKey) { System.Data.SqlClient.SqlConnection.ClearAllPools(); }
        }

        /// <summary>The app versions (by their numbers) whose features a call belongs to.</summary>
        private enum AppVersion { v83123 = 83123, v85016 = 85016 }

        /// <summary>
        /// The seat check of the phone calls: a device (mobile code) is served only while it holds a
        /// phone-user seat (table virtual_user of the program's database). Without that record, or
        /// when the record can't be read, the call is refused.
        /// </summary>
        private static class InterfaceCommon
        {
            public static bool CheckMobileCode(string mobileCode, AppVersion version)
            {
                if (string.IsNullOrEmpty(mobileCode)) return false;
                try
                {
                    using (DBUtility.DbContext db = new DBUtility.DbContext())
                    {
                        return db.Exists("select count(1) from virtual_user where HD_PHONEID=@mobileCode", new { mobileCode });
                    }
                }
                catch (System.Exception ex)
                {
                    DBUtility.LogHelper.Error("CheckMobileCode", ex.Message);
                    return false;
                }
            }

            /// <summary>A device may save bills only on the same seat.</summary>
            public static bool BillAuthority(string mobileCode, AppVersion version) { return CheckMobileCode(mobileCode, version); }
        }
    }

    public partial class SecondFuntion
    {
        /// <summary>Sets the request's server key to the one its account set (DbName) is registered under.</summary>
        public void GetConnectionKey(JsonClass.PubInterModel model) { model.ConnectionKey = new BLL.Interface.TestZT().GetConnectionKey(model.DbName); }
    }

    public static partial class Comm
    {
        /// <summary>The value's text DES-decrypted with the program's key.</summary>
        public static string DesDecrypt(object value) { return DBUtility.DESEncrypt.Decrypt(System.Convert.ToString(value)); }
    }
}
