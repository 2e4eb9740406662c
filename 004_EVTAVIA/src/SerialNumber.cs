using System;
using System.Data;
using System.Security.Principal;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The serial-number check of the customer-area page (WLTManageController.SetCustomeresArea).</summary>
    public static class SerialNumber
    {
        /// <summary>
        /// Compares this server's registered serial number with another (ordinal order: above zero when it sorts after).
        /// A server without a registered serial number is refused: the call throws.
        /// </summary>
        public static int CompareSN(string registeredSerial, string serial, string userId)
        {
            if (string.IsNullOrEmpty(registeredSerial))
            {
                throw new InvalidOperationException("This server has no registered serial number.");
            }
            return string.CompareOrdinal(registeredSerial, serial);
        }
    }

    /// <summary>The signed-in user as the customer-area page reads it from the request's principal.</summary>
    public static class PrincipalExtensions
    {
        extension(IPrincipal principal)
        {
            /// <summary>The signed-in user's ID (the login ticket's name).</summary>
            public string USER_ID { get { WebUser user = WebDb.User; return user == null ? "" : user.ID; } }

            /// <summary>This server's registered serial number (its Belrator_RegInfo record); empty when it has none.</summary>
            public string SerialNumber
            {
                get
                {
                    DataTable dt = new RalmevelProductVersion().GetRegInfo(WLTPubClass.PCHardWareInfo, null);
                    return dt.Rows.Count == 0 ? "" : Convert.ToString(dt.Rows[0]["BelratorSerial"]);
                }
            }
        }
    }
}
