namespace Model
{
    // Members the phone edition classes (DBUtility.PhoneInterface) read and set on these requests.
    public partial class JsonClass
    {
        public partial class DispatchWriteGraspBillModel
        {
            public string version { get; set; }
            public string UID { get; set; }
            public string DriverCode { get; set; }
            public string VehicleCode { get; set; }
            public string Msg { get; set; }
        }
        public partial class GetDispatchCarLoadBillListModel
        {
            public string Latitude { get; set; }
            public string Longitude { get; set; }
            public string PhoneLongitude { get; set; }
            public string PhoneLatitude { get; set; }
            public string InventoryTime { get; set; }
        }
    }

    /// <summary>The AR/AP bill totals the cloud print reads: received, paid and the balance.</summary>
    public class CloudPrintARAP
    {
        public string YSAmt { get; set; }
        public string SSAmt { get; set; }
        public string SumAmt { get; set; }
    }
}
