namespace Model
{
    public partial class Web_Query
    {
        /// <summary>One person's call plan of an imported call-planning sheet (person, action, date).</summary>
        public class CallPlanningPersonModel
        {
            public string UserCode { get; set; }
            public string UserName { get; set; }
            public string CusPlanDate { get; set; }
        }

        /// <summary>The employee (code, name) of a vehicle-loading bill.</summary>
        public class EtypeInfoByloadingsystem
        {
            public string EtypeCode { get; set; }
            public string EtypeName { get; set; }
        }
    }
}
