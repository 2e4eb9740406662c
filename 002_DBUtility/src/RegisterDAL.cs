using System.Data.SQLite;
using System.IO;
using Model;

namespace DBUtility
{
    /// <summary>Keeps a registration record in a table of the account set's local SQLite file.</summary>
    public class RegisterDAL
    {
        private readonly string tableName;

        public RegisterDAL(string tableName)
        {
            this.tableName = tableName;
        }

        public int Add(Belrator_Register register, string virtualName, string dbName)
        {
            string sql = "insert into [" + tableName.Replace("]", "]]") + "] (FirstStartTime, Pchardware, RegisterTime, RegisterEndTime, RegisterUsercount, RegisterHardWareInfo, Type, IsStop, VirtualName)"
                + " values (@FirstStartTime, @Pchardware, @RegisterTime, @RegisterEndTime, @RegisterUsercount, @RegisterHardWareInfo, @Type, @IsStop, @VirtualName)";
            return SQLiteHelper.ExecuteNonQuery(Path.Combine(SQLiteHelper.DataDirectory, dbName), sql,
                new SQLiteParameter("@FirstStartTime", register.FirstStartTime),
                new SQLiteParameter("@Pchardware", register.Pchardware),
                new SQLiteParameter("@RegisterTime", register.RegisterTime),
                new SQLiteParameter("@RegisterEndTime", register.RegisterEndTime),
                new SQLiteParameter("@RegisterUsercount", register.RegisterUsercount),
                new SQLiteParameter("@RegisterHardWareInfo", register.RegisterHardWareInfo),
                new SQLiteParameter("@Type", register.Type),
                new SQLiteParameter("@IsStop", register.IsStop),
                new SQLiteParameter("@VirtualName", virtualName));
        }
    }
}
