/*
 * Checks whether the current operator may handle a vehicle bill, then turns each course row of
 * that bill into a same-move dispatch record whose remark carries the step IDs looked up for the
 * two warehouse types. The permission count, the course rows and the step IDs are all read first,
 * and the records are created afterwards, one row at a time, outside the database context. The
 * outcome is returned as JSON from a WebResResult. A small helper escapes the text values that are
 * placed into SQL strings.
 */
namespace EVTAVIA.Controllers
{

    using DBUtility;

    using System;


    using System.Data;


    using System.Linq;




    using EVTAVIA;

    using static EVTAVIA.Common;



    public partial class RalmevelDispatchController : BaseController
    {
        public string CarLoadCreateSameMove(string billID, string stypeID, string ktypeID, string inKtypeID, string IsSource)
        {
            WebResResult result = new WebResResult();
            DispatchBillPubClass dispatchBusiness = new DispatchBillPubClass();
            string inStepID = string.Empty;
            string outStepID = string.Empty;

            string inStepName = "入库处";
            string outStepName = "出库处";

            #region 判断单位是零跑单或LP一次登记，如果是走2个步骤和流程
            // This runs before the try block, so a prefix shorter than two characters throws to
            // the caller instead of being reported in result.data.
            if (CommUtility.GetPreWords(this).Substring(0, 2) == "LP")
            {
                inStepName = "零跑回厂";
                outStepName = "零跑发货";
            }
            #endregion



            try
            {
                var sql = string.Format("select count(1) from BD_GetBill_Picture_Info('{0}','{1}','{2}','{3}','{4}')", EscapeSqlValue(billID), this.CurOperateBOMID, EscapeSqlValue(ktypeID), EscapeSqlValue(inKtypeID), EscapeSqlValue(IsSource));
                DataSet dataSet = SqlHelper.CreateHelper(SqlHelper.Base_DB, CurOrgID).Query(sql);
                // Only the first cell of the last returned table is read; any count above zero
                // grants access.
                if (Convert.ToInt32(dataSet.Tables[dataSet.Tables.Count - 1].Rows[0][0].ToString()) > 0)
                {
                    result.access = true;
                    DataTable courseTable = new DataTable();
                    using (DbContext db = new DbContext(SqlHelper.Dispatch_DB, CurOrgID))
                    {
                        var courseSql = string.Format("select * from BelraTor_DispatchBillCourse where Bill_ID = '" + EscapeSqlValue(billID) + "'");
                        courseTable = DBUtility.DapperExtensions.QueryDataTable(db, courseSql, null, null, null, CommandType.Text);

                        //步骤
                        var outStepSql = "select Step_ID from Belrator_BillStepSetup where StepName in ('" + outStepName + "','" + inStepName + "') and Ktype_ID = '" + EscapeSqlValue(ktypeID) + "'";
                        // Both step lookups match either step name and differ only in the Ktype ID
                        // passed in: ktypeID for the outgoing step and inKtypeID for the incoming
                        // one.
                        outStepID = DBUtility.DapperExtensions.ExecuteSingle<string>(db, "", outStepSql, null, null, null, CommandType.Text);
                        var inStepSql = "select Step_ID from Belrator_BillStepSetup where StepName in ('" + outStepName + "','" + inStepName + "') and Ktype_ID = '" + EscapeSqlValue(inKtypeID) + "'";
                        inStepID = DBUtility.DapperExtensions.ExecuteSingle<string>(db, "", inStepSql, null, null, null, CommandType.Text);
                    }

                    // An empty course table still returns access true with no records created.
                    if (courseTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in courseTable.Rows)
                        {
                            DispatchBillPubClass.Belrator_DispatchBillCourse dispatchBillCourse = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                            dispatchBillCourse.Org_ID = CurOrgID;
                            dispatchBillCourse.Pro_ID = row["Pro_ID"].ToString();
                            dispatchBillCourse.Pro_SpecID = row["Pro_SpecID"].ToString();
                            dispatchBillCourse.Driver = row["Driver"].ToString();
                            dispatchBillCourse.StepEnum = DispatchBillPubClass.Steps.SameMove;
                            dispatchBillCourse.Course_Type = "SameMove";
                            dispatchBillCourse.Operate_MA_ID = CurOperateBOMID;
                            dispatchBillCourse.Remark = "调离单：" + row["Pro_Name"].ToString() + "，入库步骤：" + inStepID + "，出库步骤：" + outStepID;
                            dispatchBillCourse.Source_Type = "CarLoad";
                            // One same-move record is created per course row, and every record
                            // carries the same step IDs in its remark.
                            dispatchBusiness.CreateCourseSameMoveDispatchBills(dispatchBillCourse);
                        }
                    }
                }
                else
                {
                    result.data = "当前用户的操作码不能操作该车次";
                }
            }
            catch (Exception ex)
            {
                // If the error comes after access was set, the JSON reports access true with the
                // exception message as data.
                result.data = ex.Message;
            }
            return JsonHelper.ToJson(result);
        }

        public void UploadUserPortrayalDetail(string ModuleID)
        {
            // A null or empty ModuleID is skipped without any message.
            if (!string.IsNullOrEmpty(ModuleID))
            {
                DispatchBillPubClass.UploadUserPortrayalDetail(CurOrgID, ModuleID);
            }
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling quotes turns O'Brien into O''Brien; a null passes through and becomes empty
            // text once formatted into SQL.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
