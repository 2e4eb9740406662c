/*
 * Builds database connection strings by passing a base connection string and a database name to
 * CompanyHelper.ConnStrExtension.DbInstance. The base comes from ConnectionStringPrefix(), or, for
 * a name written as "db|key", from the DBManager.InitDBInfo.sqlConList entry for key.
 */
using System;
using System.Linq;
using System.Text;

namespace DBUtility
{
    public partial class ConnectionStringProvider : IConnectionStringProvider
    {
        private string _ConnectionString;
        public string ConnectionString { get => _ConnectionString; }
        public static string connectionStringPrefix;

        public ConnectionStringProvider()
        {
        }

        /// <summary>
        /// 根据数据库名返回不同的连接字符串
        /// </summary>
        public string GetConnectionString(string replaceDBName)
        {
            string DBName = replaceDBName;
            char[] SplitChar = new char[] { '|' };
            // A null name throws here, before any lookup.
            string[] DBNameList = DBName.Split(SplitChar);
            StringBuilder ConnectionString = new StringBuilder();
            // Only an exact two-part name uses the sqlConList base. For example, "Orders|Shard1"
            // calls DbInstance(sqlConList["Shard1"], "Orders"), while a name with no bar or with
            // several bars is passed whole with the prefix.
            if (DBNameList.Count() == 2)
            {
                string NewDBName = DBNameList[1];
                string ReplaceItem = DBManager.InitDBInfo.sqlConList[NewDBName];
                ConnectionString.Append($"{CompanyHelper.ConnStrExtension.DbInstance(ReplaceItem, DBNameList[0])}");
            }
            else
            {
                ConnectionString.Append($"{CompanyHelper.ConnStrExtension.DbInstance(ConnectionStringPrefix(), replaceDBName)}");
            }
            return ConnectionString.ToString();
        }
        /// <summary>
        /// This works like the plain-name branch, but for a fixed database name, and it always uses
        /// the prefix base.
        /// </summary>
        public string GetWltMasterDbConnection()
        {
            StringBuilder ConnectionString = new StringBuilder();
            ConnectionString.Append($"{CompanyHelper.ConnStrExtension.DbInstance(ConnectionStringPrefix(), WltMasterDb)}");
            return ConnectionString.ToString();
        }

        public string GetMasterDbConnection()
        {
            StringBuilder ConnectionString = new StringBuilder();
            ConnectionString.Append($"{CompanyHelper.ConnStrExtension.DbInstance(ConnectionStringPrefix(), MasterDb)}");
            return ConnectionString.ToString();
        }
    }
}
