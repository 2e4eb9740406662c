using System;
using System.Data;
using System.IO;
using System.Web.Hosting;

namespace DBUtility
{
    /// <summary>The phone's uploaded image files.</summary>
    public class pubCls
    {
        /// <summary>
        /// Stores the uploaded image file (a path under the site) as base64 text on the bill row
        /// (table, id) of the account set's database, by the account set's procedure SavetoDB, and
        /// returns the stored text as the first value.
        /// </summary>
        public object[] SavetoDB(string tableName, string billId, string path, string DbName)
        {
            string file = HostingEnvironment.MapPath("~/" + path) ?? path;
            string doc = File.Exists(file) ? Convert.ToBase64String(File.ReadAllBytes(file)) : "";
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                db.ExecuteDataSet("SavetoDB", new { TableName = tableName, BillID = billId, Doc = doc }, commandType: CommandType.StoredProcedure);
            }
            return new object[] { doc };
        }
    }
}
