namespace DBUtility
{
    public partial class SqlDbParameters
    {
        /// <summary>A new, empty parameter list.</summary>
        public static SqlDbParameters CreateParameter() { return new SqlDbParameters(); }
    }
}
