/*
 * Reads call-planning fields from a form post and inserts them as one row into the callplanning
 * table using a parameterized SQL command on connectionString1. It answers the caller with the
 * plain-text token "OnSuccess" or "OnFail". Missing string fields are stored as empty strings. Any
 * exception thrown while reading, connecting or inserting becomes "OnFail" instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Model;
using BLL;
using DBUtility;
using BaseHash;
using LitJson;


namespace EVTAVIA.Controllers
{
    public partial class ShopController:BaseController
    {
        /// <summary>
        /// Takes its input only from form fields, and its response body is a bare string token, so
        /// callers must compare the text rather than parse JSON or HTML.
        /// </summary>
        public ActionResult SaveCallPlanning()
        {
            try
            {
                string PlanningNo = Request.Form["PlanningNo"];
                string GUID = Request.Form["GUID"];
                string MachineCode = Request.Form["MachineCode"];
                string ExaminationNo = Request.Form["ExaminationNo"];
                string CallSerial = Request.Form["CallSerial"];
                // The stored count is the posted value plus two; for example, a posted Count of 3
                // is inserted as 5.
                int Count = Request.Form["Count"].ToInt() + 2;
                string ParkCode = Request.Form["ParkCode"];
                // The date and time fields keep the posted strings and are inserted unchanged as
                // text parameter values.
                string DepartDate = Request.Form["DepartDate"];
                string DepartTime = Request.Form["DepartTime"];
                string ArriveDate = Request.Form["ArriveDate"];
                string ArriveTime = Request.Form["ArriveTime"];

                DateTime dt1 = DbHelperSQL.ConvertToDateTime(ArriveDate);
                DateTime dt2 = DbHelperSQL.ConvertToDateTime(DepartDate);
                TimeSpan ts = dt2 - dt1;
                int timeMinute = ts.TotalMinutes.ToInt() +120;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into  [callplanning](PlanningNo,GUID,MachineCode,ExaminationNo,CallSerial,Count,ParkCode,DepartDate,DepartTime,ArriveDate,ArriveTime,CreateDate)values(");
                sb.Append("@PlanningNo,@GUID,@MachineCode,@ExaminationNo,@CallSerial,@Count,@ParkCode,@DepartDate,@DepartTime,@ArriveDate,@ArriveTime,@CreateDate)");
                // Each null string field is replaced with "", so every parameter has a value.
                // Count is passed as an int. CreateDate is only the server's current date,
                // formatted yyyy-MM-dd, with no time part.
                SqlParameter[] parameters = {
                                      new SqlParameter("@PlanningNo", PlanningNo ?? ""),
                                      new SqlParameter("@GUID", GUID ?? ""),
                                      new SqlParameter("@MachineCode", MachineCode ?? ""),
                                      new SqlParameter("@ExaminationNo", ExaminationNo ?? ""),
                                      new SqlParameter("@CallSerial", CallSerial ?? ""),
                                      new SqlParameter("@Count", Count),
                                      new SqlParameter("@ParkCode", ParkCode ?? ""),
                                      new SqlParameter("@DepartDate", DepartDate ?? ""),
                                      new SqlParameter("@DepartTime", DepartTime ?? ""),
                                      new SqlParameter("@ArriveDate", ArriveDate ?? ""),
                                      new SqlParameter("@ArriveTime", ArriveTime ?? ""),
                                      new SqlParameter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd")) };

                int a;
                // The using blocks dispose the command and the connection even if Open or
                // ExecuteNonQuery throws; the exception then reaches the catch below.
                using (SqlConnection conn = new SqlConnection(DbHelperSQL.connectionString1))
                using (SqlCommand cmd = new SqlCommand(sb.ToString(), conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    conn.Open();
                    a = cmd.ExecuteNonQuery();
                }
                // a holds the number of rows affected, so an insert that adds no row reports
                // OnFail.
                if (a > 0)
                {
                    return Content("OnSuccess");
                }
                else
                {
                    return Content("OnFail");
                }
            }
            catch (Exception)
            {
                // Every exception thrown above maps to the same OnFail token as a zero-row insert,
                // so the caller cannot tell the causes apart.
                return Content("OnFail");
            }

        }
    }
}
