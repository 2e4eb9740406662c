/*
 * Saves a period record through the WLTManage business layer, in one of two modes chosen by the
 * type argument. Both modes first scan the material bills created in the requested date range. For
 * each bill they look for picked stock-preparation orders that have an open row in WB_Throw, and
 * for orders whose work-order entity has mCntType 1 and a mCntSerNo listed in the session's user
 * value. When both conditions were met the request stops with "1". Otherwise "Update" builds a new
 * ZQ number and adds the period, while "Comfirm" updates the existing one, and a successful save
 * refreshes the bill and answers "true".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Model;
using BLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// The type comparison is case-sensitive, so any other spelling falls through to the final
        /// false branch.
        /// </summary>
        public   ActionResult SavePeriod(   string check   , string pmStartDate , string pmEndDate , string strdatename, string enddatename ,
                  string txtbfullname, string rsRemark, string billNid,
                  string  billnumberId,string type   )
        {
            if (type == "Update")
            {
                // Style 23 turns createtime into a yyyy-mm-dd string, so the range is an inclusive
                // string comparison and pmStartDate and pmEndDate need that same format; a null
                // end date becomes "" and then matches no bill.
                string masterBillNumberIdText = @"    
                select * from dbo.WB_MasterialBill where convert(varchar,createtime,23)>=@strData and  convert(varchar,createtime,23)<=@endData ";

                System.Data.DataTable masterBillNumberIdTable = this.DbHelperSQL().Query(masterBillNumberIdText,
                    new SqlParameter("@strData", pmStartDate ?? ""),
                    new SqlParameter("@endData", pmEndDate ?? ""),
                    new SqlParameter("@strDateName", strdatename ?? ""),
                    new SqlParameter("@endDateName", enddatename ?? "")).Tables[0];

                // Both flags gather over every bill in the range and are never reset per bill, so
                // one bill can set the exception flag and another bill the unit flag.
                bool masCk_dev = false;
                bool masck_cnt = false;

                // The session value is serialized to a JToken and read dynamically below as a list
                // whose items carry a CntSerNo field.
                dynamic userDevices = JToken.FromObject(Session["UserName"]);
                if (masterBillNumberIdTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in masterBillNumberIdTable.Rows)
                    {
                        DBUtility.DbHelperSQL masHelper = this.DbHelperSQL();
                        string masSql = "select * from dbo.RSForMas as a INNER JOIN dbo.rsMaterialState "
                         + " as b on b.MSRSForMasNo=a.rsNumber where a.rsState=2 and a.rsIsActive=1 and MSPickingState=3 and b.MSBillMasterNumberID=@MasterBillMasterNumberID ";

                        //查询备料单 仓库 品保
                        System.Data.DataTable masTable = masHelper.Query(masSql,
                            new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value)).Tables[0];
                        // Each order found here is matched against WB_Throw rows with ThrowState 0
                        // for the same bill and order number; any such row sets the exception
                        // flag.
                        foreach (DataRow drMas in masTable.Rows)
                        {
                            DBUtility.DbHelperSQL masHelper2 = this.DbHelperSQL();
                            //查询备料单 仓库 品保 异常表
                            int throwCount = masHelper2.Query("select * from dbo.WB_Throw where MSBillMasterNumberID=@MasterBillMasterNumberID and rsNumber=@rsNumber and ThrowState=0",
                                new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value),
                                new SqlParameter("@rsNumber", (object)drMas["rsNumber"]?.ToString() ?? DBNull.Value)).Tables[0].Rows.Count;
                            if (throwCount > 0)
                            {
                                masCk_dev = true;
                            }
                        }

                        //工作单位
                        DBUtility.DbHelperSQL masHelper3 = this.DbHelperSQL();
                        // Second check: active orders of this bill whose work-order entity, joined
                        // on rsMaterialNo, has mCntType 1.
                        string masSql2 = "select * from dbo.RSForMas  as a INNER JOIN dbo.MWIPentity as b on b.mWorkOrderNo=a.rsMaterialNo  where rsState=2 and rsIsActive=1  and "
                         + " b.mCntType=1 and  MSBillMasterNumberID=@MasterBillMasterNumberID ";

                        System.Data.DataTable masSql2Table = masHelper3.Query(masSql2,
                            new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value)).Tables[0];
                        foreach (DataRow drMasSql2 in masSql2Table.Rows)
                        {
                            for (int index = 0; index < userDevices.Count; index++)
                            {
                                // The dynamic Value of the JSON field is compared with the row's
                                // serial as text; a single match among the user's entries is
                                // enough to set the unit flag.
                                if (userDevices[index]["CntSerNo"].Value == drMasSql2["mCntSerNo"].ToString())
                                {
                                    masck_cnt = true;
                                }
                            }
                        }
                    }

                    // The save is refused with "1" only when both an open exception and a matching
                    // serial were found; either one alone lets the save continue.
                    if (masCk_dev & masck_cnt)
                    {
                        return Json(this, "1");
                    }
                }

                string billNumber = string.Empty;
                // The current highest bill number for kind "0" seeds the next serial; its first
                // column is read as text.
                System.Data.DataTable maxBillTable = this.Bll.WLTManage.GetMaxBillNumber("0", this.ConnectionString);
                string lastNumber;
                if (maxBillTable.Rows[0][0].ToString() != "")
                {
                    // The first two characters, the prefix added again below, are dropped so
                    // lastNumber holds the date digits followed by the sequence.
                    lastNumber = maxBillTable.Rows[0][0].ToString().Substring(2);
                }
                else
                {
                    // With no earlier number the serial starts from today with sequence 0000,
                    // which the code below raises to 0001.
                    lastNumber = DateTime.Now.ToString("yyyyMMdd0000");
                }

                string serial = string.Empty;
                if (lastNumber != "0")
                {
                    // The first eight characters are the yyyyMMdd date and the rest is the
                    // sequence, parsed as an integer.
                    string datePart = lastNumber.Substring(0, 8);
                    int sequence = Convert.ToInt32(lastNumber.Substring(8));
                    // Example: a last number of today's date plus 0007 gives sequence 8 and a
                    // serial of today's date plus 0008; a last number from any other day restarts
                    // at 0001.
                    if (datePart == DateTime.Now.ToString("yyyyMMdd"))
                    {
                        sequence += 1;
                        serial = datePart + sequence.ToString("0000");
                    }
                    else
                    {
                        serial = DateTime.Now.ToString("yyyyMMdd") + "0001";
                    }
                }

                // billNumber stays empty unless the max-number table has a row, in which case the
                // ZQ prefix is put back on the serial.
                if (maxBillTable.Rows.Count > 0)
                {
                    billNumber = "ZQ" + serial;
                }

                // The Update mode inserts a new period with the generated number; the session user
                // value goes along with the company, connection and user code.
                bool saved = this.Bll.WLTManage.AddPeriod(check, pmStartDate, pmEndDate, strdatename, enddatename, txtbfullname, rsRemark, billNumber, billnumberId,
                    this.CompanyId, this.ConnectionString, "保存周期", this.UserCode, Session["UserName"]);
                if (!saved)
                {
                    return Json(this, "false");
                }
                // RefreshBill runs only after AddPeriod reports success.
                this.RefreshBill(billnumberId, "保存周期");
                return Json(this, "true");
            }
            else if (type == "Comfirm")
            {
                //修改时预处理库存回单异常表的数据
                string masterBillNumberIdText = @"    
                select * from dbo.WB_MasterialBill where convert(varchar,createtime,23)>=@strData and  convert(varchar,createtime,23)<=@endData ";

                // The Comfirm mode repeats the same range scan and blocking checks as Update
                // before any save is attempted.
                System.Data.DataTable masterBillNumberIdTable = this.DbHelperSQL().Query(masterBillNumberIdText,
                    new SqlParameter("@strData", pmStartDate ?? ""),
                    new SqlParameter("@endData", pmEndDate ?? ""),
                    new SqlParameter("@strDateName", strdatename ?? ""),
                    new SqlParameter("@endDateName", enddatename ?? ""),
                    new SqlParameter("@billnumberId", billnumberId ?? "")).Tables[0];

                bool masCk_dev = false;
                bool masck_cnt = false;

                dynamic userDevices = JToken.FromObject(Session["UserName"]);
                if (masterBillNumberIdTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in masterBillNumberIdTable.Rows)
                    {
                        DBUtility.DbHelperSQL masHelper = this.DbHelperSQL();
                        string masSql = "select * from dbo.RSForMas as a INNER JOIN dbo.rsMaterialState "
                         + " as b on b.MSRSForMasNo=a.rsNumber where a.rsState=2 and a.rsIsActive=1 and MSPickingState=3 and b.MSBillMasterNumberID=@MasterBillMasterNumberID ";

                        //查询备料单 仓库 品保
                        System.Data.DataTable masTable = masHelper.Query(masSql,
                            new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value)).Tables[0];
                        foreach (DataRow drMas in masTable.Rows)
                        {
                            DBUtility.DbHelperSQL masHelper2 = this.DbHelperSQL();
                            //查询备料单 仓库 品保 异常表
                            int throwCount = masHelper2.Query("select * from dbo.WB_Throw where MSBillMasterNumberID=@MasterBillMasterNumberID and rsNumber=@rsNumber and ThrowState=0",
                                new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value),
                                new SqlParameter("@rsNumber", (object)drMas["rsNumber"]?.ToString() ?? DBNull.Value)).Tables[0].Rows.Count;
                            if (throwCount > 0)
                            {
                                masCk_dev = true;
                            }
                        }

                        //工作单位
                        DBUtility.DbHelperSQL masHelper3 = this.DbHelperSQL();
                        string masSql2 = "select * from dbo.RSForMas  as a INNER JOIN dbo.MWIPentity as b on b.mWorkOrderNo=a.rsMaterialNo  where rsState=2 and rsIsActive=1  and "
                         + " b.mCntType=1 and  MSBillMasterNumberID=@MasterBillMasterNumberID ";

                        System.Data.DataTable masSql2Table = masHelper3.Query(masSql2,
                            new SqlParameter("@MasterBillMasterNumberID", (object)dr["MasterBillNumberId"]?.ToString() ?? DBNull.Value)).Tables[0];
                        foreach (DataRow drMasSql2 in masSql2Table.Rows)
                        {
                            for (int index = 0; index < userDevices.Count; index++)
                            {
                                if (userDevices[index]["CntSerNo"].Value == drMasSql2["mCntSerNo"].ToString())
                                {
                                    masck_cnt = true;
                                }
                            }
                        }
                    }

                    if (masCk_dev & masck_cnt)
                    {
                        return Json(this, "1");
                    }
                }

                // Unlike Update, no new number is generated; the existing record is identified by
                // billNid and passed to UpdatePeriod.
                bool saved = this.Bll.WLTManage.UpdatePeriod(check, pmStartDate, pmEndDate, strdatename, enddatename, txtbfullname, rsRemark, billNid, billnumberId,
                    this.CompanyId, this.ConnectionString, "保存周期", this.UserCode, Session["UserName"]);
                if (!saved)
                {
                    return Json(this, "false");
                }
                // As in Update, the bill is refreshed only after the business layer reports
                // success.
                this.RefreshBill(billnumberId, "保存周期");
                return Json(this, "true");
            }
            else
            {
                // Any other type value is answered with "false" and nothing is queried or saved.
                return Json(this, "false");
            }
        }

    }
}
