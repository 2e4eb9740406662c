namespace DBUtility.WEBEditionName
{
    /// <summary>The code of a record a page has just added.</summary>
    internal static class MakeCode
    {
        /// <summary>
        /// Gives the new customer (b_customer row id) without a code of its own the code
        /// &lt;company id&gt;&lt;row id, six digits&gt;; the number of rows changed, as text.
        /// </summary>
        internal static string UsingMakeCode(string operation, string loginId, string companyId, string dbName, string id)
        {
            string code = companyId + id.PadLeft(6, '0');
            using (DbContext db = WebDb.Context(dbName))
            {
                return db.Execute("UPDATE b_customer SET ShortCode = @code, Modifier = @loginId WHERE Id = @id AND ISNULL(ShortCode, '') = ''", new { code, loginId, id }).ToString();
            }
        }
    }
}
