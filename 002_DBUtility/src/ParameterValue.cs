namespace DBUtility
{
    /// <summary>A statement's one parameter, named Value.</summary>
    public class ParameterValue<T>
    {
        public ParameterValue(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }

    /// <summary>The bill kinds whose unit names UpdatePtypeUnitName reads another way.</summary>
    public static class MainBillType
    {
        public const string HZHiIndRec = "HZHiIndRec";
        public const string HZHiIndSale = "HZHiIndSale";
    }
}
