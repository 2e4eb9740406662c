namespace DBUtility
{
    // The pages' operation log: one entry per save, written through the log's named logger under the user.
    public partial class LogHelper
    {
        public static readonly LogHelper Instance = new LogHelper();

        public UserLog ForUser(string userId) { return new UserLog(userId); }

        public class UserLog
        {
            private readonly string userId;

            public UserLog(string userId) { this.userId = userId; }

            /// <summary>Writes the entry; the number of entries written.</summary>
            public int Save(string content)
            {
                Error(userId, content);
                return 1;
            }
        }
    }
}
