namespace DBUtility
{
    /// <summary>One named statement value.</summary>
    public class SqlDbParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public SqlDbParameter(string name, object value) { Name = name; Value = value; }
    }

    public partial class SqlDbParameters
    {
        public void Add(SqlDbParameter parameter) { Add(parameter.Name, parameter.Value); }
    }
}
