using DBUtility;

namespace EVTAVIA
{
    public static partial class DBHelper
    {
        /// <summary>The account sets' helpers on the configured server.</summary>
        public static readonly Databases Instance = new Databases();

        public class Databases
        {
            public DbHelperSQL GetDB(string dbName) { return PubConstant.hzsqlserversqlhelper(dbName); }
        }
    }
}
