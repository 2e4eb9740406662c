namespace DBUtility
{
    /// <summary>The parameter calls under the names the phone edition classes use.</summary>
    public partial class SqlDbParameters
    {
        public static SqlDbParameters CreateDynamicSqlPara() { return new SqlDbParameters(); }
        public void AddInParameter(string name, object value) { Add(name, value); }
        public void SetDbParamter(string name, object value) { Add(name, value); }
        public void add(string name, object value) { Add(name, value); }
    }
}
