namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The settings record of UpdateBtypeModify.</summary>
        private static readonly BtypeSettingStore btype = new BtypeSettingStore();
        /// <summary>The subclass records of SaveModifyBtype.</summary>
        private static readonly BtypeModifyApi api = new BtypeModifyApi();
        /// <summary>The promotion staff page's account set, employee and operator (GetPromoEtype).</summary>
        private string operfs() { return DBName; }
        private string GetEmp() { return EmployeeId; }
        private string CorpOk() { return UserID; }
        /// <summary>The site of the promotion stock page: the user's account set.</summary>
        public string SiteCode { get { return DBName; } }
        /// <summary>The values the promotion pages post (DelPromoBtypeByID).</summary>
        private PostedValues user { get { return new PostedValues(Request); } }
        private CurUserValues GetCurUserInfo() { return new CurUserValues(CurrentUser); }
        /// <summary>The super-distributor promotion pages: the user, the account set worked on (cookie "gys",
        /// else the user's own), its connection and the user id.</summary>
        private WebUser userCookies { get { return CurrentUser; } }
        private string gysUserCookies { get { string gys = ReadCookieValue("gys"); return string.IsNullOrEmpty(gys) ? DBName : gys; } }
        private string LinkAccountStr { get { return DBUtility.SqlHelper.BuildConnectionString(DBUtility.SqlHelper.ConnectionString, gysUserCookies); } }
        private string UID { get { return UserID; } }
        /// <summary>An ordinary distributor: not working on a supplier's account set.</summary>
        private bool Sale() { return !isCM(); }
        /// <summary>The account set's customers carry a repeat-customer-code mark (column btype.IsRepeatCustomerCode).</summary>
        private bool IsExistsIsRepeatCustomerCode() { return WebDb.Single(0, "select count(*) from syscolumns where id=object_id('btype') and name='IsRepeatCustomerCode'") > 0; }
        /// <summary>Runs the statements of DeleteCustomer.</summary>
        public CommonManager CommonManager { get { return new CommonManager(); } }
        /// <summary>The member whose field-service settings the page shows: the signed-in user.</summary>
        public string CustomMemberID { get { return LoginUser == null ? "" : LoginUser.UserID; } }
    }
}
