using System;
using System.Web.Security;
using DBUtility;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// The signed-in web user, read from the forms-authentication ticket that
    /// LoginController.FormsAuthen writes: the ticket's name is the user's id, its user data
    /// "name$editionName$connectionKey$dBName$ztcode$pwd$systype$LimitGroupID$LimitAutoSync$guid".
    /// Where a call wants the account set by name, the user stands for its DBName.
    /// </summary>
    public partial class WebUser
    {
        public string ID { get; set; }
        public string UserName { get; set; }
        public string EditionName { get; set; }
        public string ConnectionKey { get; set; }
        public string DBName { get; set; }
        public string ZtCode { get; set; }
        public string SysType { get; set; }
        public string LimitGroupID { get; set; }
        public string LimitAutoSync { get; set; }

        public string Id { get { return ID; } }
        public string UserID { get { return ID; } }
        public string UserCode { get { return ID; } }
        public string CompanyId { get { return ZtCode; } }
        public string CompanyID { get { return ZtCode; } }
        public string LoginID { get { return ID; } }

        /// <summary>The connection string of the user's account set on the configured server (what DbHelperSQL takes).</summary>
        public string DBServerIP
        {
            get { return ConnectionStringProvider.GetConnection().GetConnectionString(DBName); }
        }

        public static WebUser FromTicket(FormsAuthenticationTicket ticket)
        {
            if (ticket == null || ticket.Expired)
            {
                return null;
            }
            string[] fields = (ticket.UserData ?? "").Split('$');
            Func<int, string> field = i => i < fields.Length ? fields[i] : "";
            return new WebUser
            {
                ID = ticket.Name,
                UserName = field(0),
                EditionName = field(1),
                ConnectionKey = field(2),
                DBName = field(3),
                ZtCode = field(4),
                SysType = field(6),
                LimitGroupID = field(7),
                LimitAutoSync = field(8)
            };
        }

        public static implicit operator string(WebUser user)
        {
            return user == null ? null : user.DBName;
        }
    }
}
