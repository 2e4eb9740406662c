/*
 * Builds the Bluetooth small-ticket print settings page. It reads configuration rows for the
 * current admin and role, picks out values by their Mark column, splits or passes them through
 * DecryptDES, and exposes the results on ViewBag for the view. The using directives for NPOI and
 * System come before the controller part; NPOI is not used in this method.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// Reads settings only and stores nothing. Any ViewBag entry not assigned here stays null
        /// in the view.
        /// </summary>
        public ActionResult BluetoothSmallTicketPrintConfiguration()
        {
            // The rows come from CommonFun for the current admin's SysNo and RoleSysNo. Each row
            // is expected to have Mark and Value columns.
            DataTable dataTable = this.CommonFun(base.Admin.SysNo, base.Admin.RoleSysNo, 577785, 0);
            string text = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            string text5 = "0";
            string text6 = "";
            string text7 = "";
            string text8 = "";
            string text9 = "";
            string text10 = "";
            string text11 = "";
            string text12 = "";
            string text13 = "";
            string text14 = "";
            string text15 = "";
            string text16 = "";
            string text17 = "";
            // If several rows share a Mark, the last matching row wins, because each match
            // overwrites the earlier value.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                if (dataTable.Rows[i]["Mark"].ToString() == "ServeFoodPrint")
                {
                    text17 = dataTable.Rows[i]["Value"].ToString();
                }
                if (dataTable.Rows[i]["Mark"].ToString() == "XM572DevicePath0")
                {
                    text6 = dataTable.Rows[i]["Value"].ToString();
                }
                if (dataTable.Rows[i]["Mark"].ToString() == "XM572DevicePath1")
                {
                    text9 = dataTable.Rows[i]["Value"].ToString();
                }
                if (dataTable.Rows[i]["Mark"].ToString() == "AccountPrint")
                {
                    text7 = dataTable.Rows[i]["Value"].ToString();
                }
                // Unlike the other marks, an empty MemberAccountPrint value is skipped. An earlier
                // non-empty value is therefore kept rather than being blanked by a later empty
                // row.
                if (dataTable.Rows[i]["Mark"].ToString() == "MemberAccountPrint")
                {
                    if (dataTable.Rows[i]["Value"].ToString() != "")
                    {
                        text10 = dataTable.Rows[i]["Value"].ToString();
                    }
                }
            }
            ViewBag.bluetoothPrintTest = "";
            ViewBag.bluetoothPrint57 = "";
            ViewBag.printTest = "";
            // ServeFoodPrint is a comma-separated pair. For example, "1,0" sets
            // blueToothStrarfedPrint to "1" and strarfedPrint to "0". A single value with no comma
            // sets neither, since both need at least two parts.
            if (!string.IsNullOrEmpty(text17))
            {
                string[] array = text17.Split(new char[]
                {
                    ','
                });
                for (int j = 0; j < array.Length; j++)
                {
                    if (array.Length > 1)
                    {
                        if (j == 0)
                        {
                            ViewBag.blueToothStrarfedPrint = array[0];
                        }
                        if (j == 1)
                        {
                            ViewBag.strarfedPrint = array[1];
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(text))
            {
                string[] array2 = text.Split(new char[]
                {
                    ','
                });
                for (int k = 0; k < array2.Length; k++)
                {
                    if (array2.Length > 1)
                    {
                        if (k == 0)
                        {
                            ViewBag.bluetoothPrintTest = array2[0];
                        }
                        if (k == 1)
                        {
                            ViewBag.bluetoothPrint57 = array2[1];
                        }
                        if (k == 2)
                        {
                            ViewBag.printTest = array2[2];
                        }
                    }
                }
            }
            // These two entries are set only for non-empty values, so the view must handle them
            // being absent.
            if (!string.IsNullOrEmpty(text7))
            {
                ViewBag.PrintTest_YJD = text7;
            }
            if (!string.IsNullOrEmpty(text10))
            {
                ViewBag.PrintTest_MergeOrder = text10;
            }
            // The whole row table goes to the view as well, not only the values picked out above.
            ViewBag.FunctionArrayBugTest = dataTable;
            // Both XM572 device paths are decrypted with the same "key" setting from the Config
            // section.
            ViewBag.setXM572PrintPort = this.DecryptDES(GetConfig("Config", "key"), text6);
            ViewBag.setXM572PrintPort1 = this.DecryptDES(GetConfig("Config", "key"), text9);
            return View();
        }
    }
}
