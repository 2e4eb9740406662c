namespace EVTAVIA
{
    /// <summary>A province of Resources/citybase.xml.</summary>
    public class Province
    {
        public string provinceno { get; set; }
        public string provincename { get; set; }
    }

    /// <summary>A city of Resources/citybase.xml and its province.</summary>
    public class City
    {
        public string cityno { get; set; }
        public string cityname { get; set; }
        public string provinceno { get; set; }
    }
}
