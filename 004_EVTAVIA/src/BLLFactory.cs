namespace EVTAVIA
{
    /// <summary>One shared instance of a business class.</summary>
    public partial class BLLFactory<T> where T : new()
    {
        public static readonly T Instance = new T();
    }
}
