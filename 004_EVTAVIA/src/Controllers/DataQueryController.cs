/*
 * Builds one JSON record for the base-data entry btypeid, for the current user's company and
 * staff. Row 0 of dt is loaded, filled in from several queries on the staff member's connection,
 * and returned. Each query's text embeds a number from LogicBLL.GetLLSJByXFCompany.
 */
using System.Web;
using System.Web.Mvc;
using System.Data;
using BLL;
using Model;
using DBUtility;
namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        public ActionResult GetCustomerInfoWithMap(string btypeid)
        {

            GraspBaseData graspBaseData = new OMS().GetGraspBaseData();

            DataTable dt = new T_Base_BasedataBLL().GetBaseBasedataInfoByBaseDataID(new T_Base_BasedataBLL().GetCompanyCodeByUserID(this.CurrentUserID()), btypeid, this.CurrentLoginStaffID());
            // The number is derived from row 0's FunctionValue under the CUSTOMER_GUYAN kind, so
            // dt must hold at least one row.
            int bllsj = new LogicBLL().GetLLSJByXFCompany(graspBaseData, this.CurrentLoginStaffID(), this.CurrentUserID(), GraspBaseDataEnum.CUSTOMER_GUYAN, dt.Rows[0]["FunctionValue"].ToString());
            DataTable infoDt = DbHelperSQL.Query(new T_Base_BasedataBLL().GetConnectionStringByStaffID(this.CurrentLoginStaffID()), "QUERY_1_START" + bllsj.ToString() + "QUERY_1_END").Tables[0];
            if (infoDt.Rows.Count > 0)
            {
                dt.Rows[0]["COLUMN_01"] = CommonMethod.ToJson(infoDt);
            }
            // Reuses the same bllsj as the first query.
            DataTable detailDt = DbHelperSQL.Query(new T_Base_BasedataBLL().GetConnectionStringByStaffID(this.CurrentLoginStaffID()), "QUERY_2_START" + bllsj.ToString() + "QUERY_2_END").Tables[0];
            DataTable zsdt;
            if (detailDt.Rows.Count > 0)
            {
                dt.Rows[0]["COLUMN_02"] = detailDt.Rows[0]["COLUMN_03"].ToString();
                dt.Rows[0]["COLUMN_04"] = detailDt.Rows[0]["COLUMN_05"].ToString();
                dt.Rows[0]["COLUMN_06"] = detailDt.Rows[0]["COLUMN_07"].ToString();
                dt.Rows[0]["COLUMN_08"] = detailDt.Rows[0]["COLUMN_08"].ToString();
                dt.Rows[0]["COLUMN_09"] = detailDt.Rows[0]["COLUMN_10"].ToString();
                // Overwrites bllsj using btypeid and the CUSTOMER_JINGXIAO kind, so the third
                // query runs only when detail rows exist.
                bllsj = new LogicBLL().GetLLSJByXFCompany(graspBaseData, this.CurrentLoginStaffID(), this.CurrentUserID(), GraspBaseDataEnum.CUSTOMER_JINGXIAO, btypeid.ToString());
                DataTable typeDt = DbHelperSQL.Query(new T_Base_BasedataBLL().GetConnectionStringByStaffID(this.CurrentLoginStaffID()), "QUERY_3_START" + bllsj.ToString() + "QUERY_3_END").Tables[0];
                if (typeDt.Rows.Count > 0)
                {
                    dt.Rows[0]["COLUMN_11"] = CommonMethod.ToJson(typeDt);
                }
            }

            // Runs whether or not detail rows were found, and reads only the first row of zsdt.
            zsdt = new T_Base_BasedataBLL().GetBaseBasedataDetailByBaseDataID(new T_Base_BasedataBLL().GetCompanyCodeByUserID(this.CurrentUserID()), dt.Rows[0]["FunctionValue"].ToString(), this.CurrentLoginStaffID());
            dt.Rows[0]["COLUMN_12"] = zsdt.Rows[0]["COLUMN_12"].ToString();
            dt.Rows[0]["COLUMN_13"] = zsdt.Rows[0]["COLUMN_13"].ToString();
            dt.Rows[0]["COLUMN_14"] = zsdt.Rows[0]["COLUMN_14"].ToString();
            // CommonMethod.ToJson already returns a string, so the client receives that JSON text
            // encoded again as a JSON string.
            return this.Json(CommonMethod.ToJson(dt));
        }
    }

}
