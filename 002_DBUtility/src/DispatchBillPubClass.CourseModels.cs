namespace DBUtility
{
    /// <summary>The dispatch steps and their records under the names the phone edition classes use.</summary>
    public partial class DispatchBillPubClass
    {
        public bool AddBillCourse(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool WriteCourse(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool SubBillCourse(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool AddBillDispatchBodyIndex(Belrator_DispatchBillBodyDetail model) { return SubmitDispatchBillBodyDetail(model); }
        public bool WriteBodyDetail(Belrator_DispatchBillBodyDetail model) { return SubmitDispatchBillBodyDetail(model); }
        public bool UpdateBillDispatchIndex(SubmitBillDispatchDataModel model) { return SubmitBillDispatchData(model); }
        public bool InsertYCEstablishTheBillIndex(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }
        public bool WriteGraspBill(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }

        public partial class Belrator_DispatchBillCourse
        {
            public string dispatchBill { get; set; }
            public string OperationUid { get; set; }
            public string operator1 { get; set; }
            public string opinion { get; set; }
            public string gosGroup { get; set; }
            public string cFileName { get; set; }
            public string cDate { get; set; }
            public string comment { get; set; }
            public string DataCenterID { get; set; }
            public string DispatchBillID { get; set; }
            public string DriverCode { get; set; }
            public string VehicleCode { get; set; }
            public string UID { get; set; }
            public string RateOperateID { get; set; }
            public string ArriveLat { get; set; }
            public string Work { get; set; }
            public string PhaseComment { get; set; }
            public string PhasePass { get; set; }
            public Steps PhaseStep { get; set; }
            public System.DateTime SendTime { get; set; }
            public Steps SetFull { get; set; }
            public string SendUserID { get; set; }
        }
        public partial class Belrator_DispatchBillBodyDetail
        {
            public string dispatchBill { get; set; }
            public string ALName { get; set; }
            public string ID { get; set; }
            public string insertUser { get; set; }
            public string DataCenterID { get; set; }
        }
        public partial class SubmitBillDispatchDataModel
        {
            public string billno { get; set; }
            public string ALName { get; set; }
            public string ID { get; set; }
            public string insertUser { get; set; }
            public string amount { get; set; }
            public string price { get; set; }
            public string xs { get; set; }
            public string DataCenterID { get; set; }
            public string ProcPart { get; set; }
            public string StepID { get; set; }
            public string UserID { get; set; }
        }
        public partial class UpdateBelratorZENMEFENBillIndexModel
        {
            public string ZENMEFENBillNo { get; set; }
            public string ID { get; set; }
            public string insertUser { get; set; }
            public string insertDate { get; set; }
            public string HZDate { get; set; }
            public string clientName { get; set; }
            public string dispatchType { get; set; }
        }
    }
}
