namespace DBUtility
{
    // The dispatch pages' names for the dispatch course and bill-row calls.
    public partial class DispatchBillPubClass
    {
        /// <summary>Records the dispatch step of the bill (Belrator_SaveDispatchBillCourse).</summary>
        public bool SetDispatchCourseDb(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool BelratorDispatchBillCourseRecord(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool CreateCourseSameMoveDispatchBills(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }

        /// <summary>Records that the unit opened the module (Belrator_UserPortrayalDetail), for its usage profile.</summary>
        public static void UploadUserPortrayalDetail(string orgId, string moduleId)
        {
            using (DbContext db = DbContext.Create(orgId))
            {
                db.Execute("insert into Belrator_UserPortrayalDetail(OrgID, ModuleID, VisitTime) values(@OrgID, @ModuleID, getdate())", new { OrgID = orgId, ModuleID = moduleId });
            }
        }

        /// <summary>Updates the platform order's state for the dispatched row (UpdateBelratorZENMEFENBillIndex).</summary>
        public bool UpdateItemCodeTiaoMaLight(UpdateBelratorZENMEFENBillIndexModel model) { return UpdateBelratorZENMEFENBillIndex(model); }
        public bool DB_UpdateBelratorZENMEFENBillIndex(UpdateBelratorZENMEFENBillIndexModel model) { return UpdateBelratorZENMEFENBillIndex(model); }

        /// <summary>Writes the distribution order's row into the dispatch bill's rows (SubmitDispatchBillBodyDetail).</summary>
        public bool DistributionOrderBodyToBillBodyDb(Belrator_DispatchBillBodyDetail model) { return SubmitDispatchBillBodyDetail(model); }

        /// <summary>The platform (Tmall cloud steward) customers' audited stock-reducing sale bills, from the request's account set.</summary>
        public System.Data.DataTable SelectSoftWareAllSaleBill(string callerName)
        {
            using (DbContext db = DbContext.Create(WEBEditionName.WebRequestAccount.DbName))
            {
                return db.ExecuteDataTable("exec SelectSoftWareAllSaleBill @Caller", new { Caller = callerName ?? "" }, null, null, System.Data.CommandType.Text);
            }
        }
    }
}
