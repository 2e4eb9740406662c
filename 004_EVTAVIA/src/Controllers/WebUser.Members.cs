using System;

namespace EVTAVIA.Controllers
{
    // Members of the signed-in user that the web controllers read and WebUser.cs doesn't hold.
    public partial class WebUser
    {
        /// <summary>The user's sales organisation: the company of the account set.</summary>
        public string SaleOrganizeID { get { return ZtCode; } }
        /// <summary>The user's department: the company of the account set.</summary>
        public string DeptCode { get { return ZtCode; } }
        /// <summary>The working year: the current one.</summary>
        public int Year { get { return DateTime.Now.Year; } }
    }
}
