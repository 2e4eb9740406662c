namespace EVTAVIA.Controllers
{
    public partial class BaseController
    {
        /// <summary>The signed-in user as the management pages name it.</summary>
        protected WebUser Admin { get { return CurrentUser; } }
    }

    public partial class WebUser
    {
        /// <summary>The user's number.</summary>
        public string SysNo { get { return ID; } }
        /// <summary>The user's role: the user's limit group.</summary>
        public string RoleSysNo { get { return LimitGroupID; } }
    }
}
