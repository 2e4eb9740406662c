namespace Model
{
    // The user-team pages (WLTManageController): their statements, columns and messages. Each message is its
    // own name, as the part's other messages are. The statements are filled with string.Format by their callers:
    // users (Base_User: uu_num, uu_name, uu_nicheng, uu_mobilephone) and their teams (Base_UserTeamUser).
    public static partial class Constant
    {
        /// <summary>Users in no team; {0}: the search's further conditions.</summary>
        public const string SearchUserSQLAsTeamForCompany = "select uu_num NUM, uu_name, uu_nicheng, uu_mobilephone from Base_User where not exists (select 1 from Base_UserTeamUser t where t.NUM=Base_User.uu_num) {0} order by uu_num";
        /// <summary>Users not yet in the team; {0}: the search's further conditions, {1}: the team.</summary>
        public const string SearchUserSQLAsTeam = "select uu_num NUM, uu_name, uu_nicheng, uu_mobilephone from Base_User where not exists (select 1 from Base_UserTeamUser t where t.NUM=Base_User.uu_num and t.TeamID='{1}') {0} order by uu_num";
        /// <summary>The team's users; {0}: the team.</summary>
        public const string ST_SEARCH_USER_INFO_BY_NUMS = "select u.uu_num Num, u.uu_name from Base_User u join Base_UserTeamUser t on t.NUM=u.uu_num where t.TeamID='{0}' order by t.AddTime";
        /// <summary>The team's users for the user page; {0}: the team.</summary>
        public const string ST_SEARCH_USER_INFO_BY_TEAMID_FOR_USERMANAGE = "select u.uu_num NUM, u.uu_name, u.uu_nicheng, u.uu_mobilephone, t.OrderNum, t.AddTime, t.Remark from Base_User u join Base_UserTeamUser t on t.NUM=u.uu_num where t.TeamID='{0}' order by t.OrderNum, u.uu_num";
        /// <summary>Adds the users to the team; {0}: the users' numbers as rows of NUM, {1}: the team, {2}: the time, {3}: the remark.</summary>
        public const string ST_INSERT_USER_TEAM_INFO = "insert into Base_UserTeamUser (NUM, TeamID, AddTime, Remark) select n.NUM, '{1}', '{2}', '{3}' from (select {0}) n where not exists (select 1 from Base_UserTeamUser t where t.NUM=n.NUM and t.TeamID='{1}')";
        /// <summary>The order numbers of the team's subordinate users, highest first; {0}: the team, {1}: the kind of user.</summary>
        public const string SchSJYHOrderNumsByID_Sql = "select NUM, OrderNum from Base_UserTeamUser where TeamID='{0}' and UserType='{1}' order by OrderNum desc";
        /// <summary>Adds the subordinate users to the team; {0}: the users' numbers as rows of NUM, {1}: the team, {2}: their order number, {3}: the time.</summary>
        public const string ST_INSERT_SSWLTYH = "insert into Base_UserTeamUser (NUM, TeamID, OrderNum, AddTime, UserType) select n.NUM, '{1}', {2}, '{3}', '" + EVTAVIA_STRING + "' from (select {0}) n where not exists (select 1 from Base_UserTeamUser t where t.NUM=n.NUM and t.TeamID='{1}')";

        /// <summary>The kind of the subordinate users.</summary>
        public const string EVTAVIA_STRING = "EVTAVIA_STRING";
        /// <summary>The name the list of users in no team goes by.</summary>
        public const string NoTeamUsers = "NoTeamUsers";
        /// <summary>The format of the lists' times.</summary>
        public const string BELengthMD = "yyyy-MM-dd HH:mm:ss";
        /// <summary>The column of the user's number.</summary>
        public const string Num = "Num";
        public const string NUM = "NUM";
        public const string BEITIANJIA = "BEITIANJIA";
        public const string EXE_SQL_ERROR = "EXE_SQL_ERROR";
        public const string EVTAVIA_PARA_STRING = "EVTAVIA_PARA_STRING";
    }
}
