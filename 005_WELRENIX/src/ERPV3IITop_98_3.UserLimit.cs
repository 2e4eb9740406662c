/*
 * Implements the user-limit initialisation override by passing the user-limit key to the shared
 * InitialLimit routine.
 */
using System.Windows.Forms;
using DBUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using App;

namespace WELRENIX
{
    internal partial class ERPV3IITop_98_3:BasePhoneInterface
    {
           public override bool Initial_Belrator_UserLimitNew()
        {
            // The caller gets InitialLimit's result unchanged.
            return InitialLimit(LimitConfig.UserLimitKey);
        }
    }
}
