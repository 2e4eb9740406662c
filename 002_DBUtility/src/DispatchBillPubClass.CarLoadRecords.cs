using System.Data;

namespace DBUtility
{
    // The web editions' base names for the dispatch records: DBName/CarLoadBill*/LoginID/MakeBillSteps stand for the records' own fields.
    public partial class DispatchBillPubClass
    {
        /// <summary>The configured server that the account set's contexts open.</summary>
        public IConnectionStringProvider GetSQLParamEntity() { return ConnectionStringProvider.GetConnection(); }

        /// <summary>Removes the car rows of the loading bill (its number) from the dispatch bill's detail; the rows removed.</summary>
        public int Belrator_DeleteDispatchBillCarInfo(Belrator_DispatchBillBodyDetail detail)
        {
            using (DbContext db = new DbContext(GetSQLParamEntity(), detail.DbName))
            {
                return db.Execute("delete from T_CarLoadBillDetail where CarLoadBillID=@ID and CarCode=@CarNumber", new { detail.ID, detail.CarNumber });
            }
        }

        /// <summary>The statement that reads the bill's index row (by its ID) on the account set.</summary>
        public string CreateBillOrder(string billId, string DBName)
        {
            return "select * from [" + DBName + "].dbo.BillIndex where BillID='" + (billId ?? "").Replace("'", "''") + "'";
        }

        public partial class Belrator_DispatchBillBodyDetail
        {
            public string DBName { get { return DbName; } set { DbName = value; } }
            public string CarNumber { get; set; }
        }

        public partial class Belrator_DispatchBillCourse
        {
            public string DBName { get { return DbName; } set { DbName = value; } }
            public string CarLoadBillID { get { return BillID; } set { BillID = value; } }
            public string CarLoadBillNumber { get { return BillNo; } set { BillNo = value; } }
            public string LoginID { get { return UserID; } set { UserID = value; } }
            public Steps MakeBillSteps { get { return StepEnum; } set { StepEnum = value; } }
            public string FunctionName { get { return Content; } set { Content = value; } }
            public string DispatchBillSMSSendStatus { get { return BillStatus; } set { BillStatus = value; } }
        }

        public partial class UpdateBelratorZENMEFENBillIndexModel
        {
            public string DBName { get { return DbName; } set { DbName = value; } }
            public string CarLoadBillID { get { return BillID; } set { BillID = value; } }
            public string CarLoadBillNumber { get; set; }
            public string Source { get; set; }
            public string CloudNumber { get; set; }
            public string CloudCompanyCode { get; set; }
            public string ShowBillIndex { get; set; }
        }

        public partial class SubmitBillDispatchDataModel
        {
            public string DBName { get { return DbName; } set { DbName = value; } }
            public string CarLoadBillID { get { return BillID; } set { BillID = value; } }
            public string CarLoadBillNumber { get { return BillNo; } set { BillNo = value; } }
            public string FunctionName { get; set; }
            public string IfWithAddress { get; set; }
        }
    }
}
