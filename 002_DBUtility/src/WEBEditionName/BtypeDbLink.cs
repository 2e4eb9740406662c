namespace DBUtility.WEBEditionName
{
    /// <summary>The configured server and the customer-code condition of the customers table (alias b).</summary>
    internal sealed class BtypeDbLink
    {
        internal IConnectionStringProvider Server { get { return ConnectionStringProvider.GetConnection(); } }

        /// <summary>Customers with the given code (kind 0: the code itself); every customer when no code is given.</summary>
        internal string GetCommonWhereBtypeCodeSql(int kind, string btypeCode)
        {
            return string.IsNullOrEmpty(btypeCode) ? " 1 = 1" : " b.BTypeCode = N'" + btypeCode.Replace("'", "''") + "'";
        }
    }
}
