namespace DBUtility.WEBEditionName
{
    internal sealed partial class UserDataBase
    {
        /// <summary>
        /// The name of the account set's table that a "&lt;table&gt;_Pname" category stands for when the
        /// table exists, else "" (CreatePromoBtype creates it only when this is empty).
        /// </summary>
        internal string GetUseridbase(GraspBaseData data, string dbName, string category, string typeid)
        {
            string table = category.EndsWith("_Pname") ? category.Substring(0, category.Length - "_Pname".Length) : category;
            using (DbContext db = WebDb.Context(dbName))
            {
                return System.Convert.ToString(db.GetSingle("SELECT name FROM sys.tables WHERE name = @table", new { table }));
            }
        }
    }
}
