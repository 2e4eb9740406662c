namespace RALMEVEL.Script
{
    /// <summary>Builds query text from its parts.</summary>
    public static class SqlGenerate
    {
        /// <summary>A select of the given column list from the given source (table, alias and conditions).</summary>
        public static string CreateSqlString(string columns, string source)
        {
            return "select " + columns + " from " + source;
        }
    }
}
