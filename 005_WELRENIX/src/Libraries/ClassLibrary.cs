namespace ClassLibrary
{
    internal static class clsPubCon
    {
        /// <summary>The table's stored create script (Installation\Scripts\SQLite\[table].sql), "" when there is none.</summary>
        public static string GetTableCreateScript(string tableName, string keyField)
        {
            return WELRENIX.InstallScripts.Read("SQLite", tableName);
        }
    }
}
