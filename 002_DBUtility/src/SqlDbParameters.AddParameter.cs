namespace DBUtility
{
    public partial class SqlDbParameters
    {
        public void AddParameter(string name, object value) { Add(name, value); }
    }
}
