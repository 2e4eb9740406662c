/*
 * Handles the per-user Btype level tree and related customer data. One action builds an .xls
 * workbook in memory from store rows and streams it back as a download. The other actions read
 * request values, call bTypeLevelStore or an address lookup, and return JSON through ToJson, using
 * status 1 or 0 with a message. Each store call passes the current login's search settings from
 * GetLoginInfo().
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using static EVTAVIA.Common;
using Model;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.OleDb;
using BLL;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //获取Btype客户化下载模板
        public FileResult GetBtypecuslodeExcel()
        {
            // The rows are fetched for the logged-in user. The FULLNAME, PLANPROPERTY, BUYTYPE and
            // CHENGJIAONIAN columns must exist, or the indexing in the loop throws.
            DataTable dataTable = bTypeLevelStore.GetBtypeContentSs(GetLoginInfo().LoginUserMySerachXml, GetUserIdInfo().UserID);

            //创建Excel文件的对象
            #region 创建excel

            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            //添加一个sheet
            NPOI.SS.UserModel.ISheet sheet1 = book.CreateSheet("Sheet1");
            //创建一行,就是创建行数组001,当[0,0]有数据时，就不能创建行，会覆盖原有的值(但是当行数大于这个规定的行时，可以继续写入)
            NPOI.SS.UserModel.IRow row1 = sheet1.CreateRow(0);  //可以直接这样创建，CreateRow(i)就是得到这个行数，后面可以 
            //列数需要自己规划创建，直接可以得到这个值   cell 
            row1.CreateCell(0).SetCellValue("客户名称");
            row1.CreateCell(1).SetCellValue("计划性质");
            row1.CreateCell(2).SetCellValue("购买形式");
            row1.CreateCell(3).SetCellValue("年成交量");
            //创建一行,就是创建行数组002  ,添加每一行的信息，下面的地方是一样的
            for (int i = 0; i < dataTable.Rows.Count; i += 1)
            {
                // Data row i is written to sheet row i + 1 because row 0 holds the headers. For
                // example, the first record lands in row 1.
                NPOI.SS.UserModel.IRow sheet1Row = sheet1.CreateRow(i + 1);
                //x行的x格
                sheet1Row.CreateCell(0).SetCellValue(dataTable.Rows[i]["FULLNAME"].ToString());
                sheet1Row.CreateCell(1).SetCellValue(dataTable.Rows[i]["PLANPROPERTY"].ToString());
                sheet1Row.CreateCell(2).SetCellValue(dataTable.Rows[i]["BUYTYPE"].ToString());
                sheet1Row.CreateCell(3).SetCellValue(dataTable.Rows[i]["CHENGJIAONIAN"].ToString());
            }
            MemoryStream ms = new MemoryStream();
            book.Write(ms);
            // Rewinds the stream to its start so File reads the workbook bytes from the beginning.
            // Without this, the stream position sits at its end after Write.
            long length = ms.Seek(0, SeekOrigin.Begin);
            return File(ms, "application/vnd.ms-excel", "上架树下载客户化模板.xls");
            #endregion
        }


        public ActionResult ShowMap()
        {
            // Copies the two raw request values into ViewBag for the view to use.
            ViewBag.mapParamOne = GetMyAllRequest("mapParamOne");
            ViewBag.mapParamTwo = GetMyAllRequest("mapParamTwo");
            return View();
        }

        #region
        public ActionResult SingleAddressResolution()
        {
            try
            {
                // Both btype and fulladress must be non-empty. Only fulladress is passed on to the
                // lookup.
                if (!string.IsNullOrEmpty(GetMyAllRequest("btype")) && !string.IsNullOrEmpty(GetMyAllRequest("fulladress")))
                {

                    // The lookup result is converted to a double. Any value above zero counts as a
                    // resolved address, and anything else reports failure.
                    if (WCLibData.Basic.WCLConvert.ToDouble(new BaiDu().GetField(GetLoginInfo().LoginUserMySerach, GetMyAllRequest("fulladress"), GetLoginInfo().mylogger)) > 0)
                    {
                        return ToJson(1, "解析成功");
                    }
                    else
                    {
                        return ToJson(0, "解析失败");
                    }

                }
                else
                {
                    return ToJson(1, "传入参数有误");
                }
            }
            catch (Exception ex)
            {
                // Any exception in the lookup or conversion becomes status 0 carrying the
                // exception message.
                return ToJson(0, ex.Message);
            }
        }
        #endregion

        #region  单个商户删除
        public ActionResult RemoveResolution()
        {
            try
            {
                //判断条件 要传入一个 字符串数组
                var fullnames = GetMyAllRequest("fullnames");
                if (!string.IsNullOrEmpty(fullnames))
                {
                    // fullnames must be a JSON string array, for example ["A","B'C"].
                    var datab = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(fullnames);
                    if (datab.Length > 0)
                    {
                        string whereSql = "";
                        // Each single quote is doubled so every name can sit inside a SQL string
                        // literal. ["A","B'C"] becomes " where FullName in ('A','B''C')", and a
                        // null element joins as an empty string, giving ''.
                        whereSql = string.Format(" where FullName in ('{0}')", string.Join("','", datab.Select(s => s == null ? null : s.Replace("'", "''"))));
                        var success = 0;
                        // The store fills success by ref with the affected count, which is shown
                        // in the reply message.
                        if (bTypeLevelStore.UpdateCusBTypeLocation(GetLoginInfo().LoginUserMySerach, whereSql, GetLoginInfo().mylogger, ref success))
                        {
                            return ToJson(1, string.Format("删除{0}成功", success));
                        }

                        return ToJson(0, "操作失败");
                    }
                    else
                    {
                        return ToJson(1, "传入集合小于或等于0");
                    }
                }
                else
                {
                    return ToJson(1, "传入参数有误");
                }
            }
            catch (Exception ex)
            {
                return ToJson(0, ex.Message);
            }

        }
        #endregion

        #region BtypeLeveal 采购层级树
        public ActionResult BtypeLeveal()
        {
            return View();
        }
        public ActionResult GetBTypeLeveal(int pagesize, int page, string parID)
        {
            int count = 0;
            // count comes back as the total number of matching rows across all pages, while the
            // table holds only the requested page.
            var pe_DataTable = bTypeLevelStore.GetBTypeLeveal(GetLoginInfo().LoginUserMySerach, GetUserIdInfo().UserID, pagesize, page, parID, out count);
            AjaxTableResult<Seller_BTypeSetting> pe_AjaxTableResult = new AjaxTableResult<Seller_BTypeSetting>();
            pe_AjaxTableResult.data = pe_DataTable;
            // recordsTotal is the number of rows on this page, or 0 for a null table.
            // recordsFiltered is the store's overall count.
            pe_AjaxTableResult.recordsTotal = pe_DataTable == null ? 0 : pe_DataTable.Rows.Count;
            pe_AjaxTableResult.recordsFiltered = count;
            return ToJson(pe_AjaxTableResult);
        }
        public ActionResult EditOrAddBtypeLeveal()
        {
            return View();
        }

        public ActionResult AddBtypeLeveles(string parentTypeID, string fullName, string userCode, string comment)
        {
            // Spaces are stripped from userCode before saving. A null userCode throws here.
            return ToJson(bTypeLevelStore.AddBTypeLevel(GetLoginInfo().LoginUserMySerach, parentTypeID, fullName, userCode.Replace(" ", ""), comment));
        }

        public ActionResult EditBtypeLeveles(string typeID, string fullName, string userCode, string comment)
        {
            // Applies the same space stripping to userCode as the add action.
            return ToJson(bTypeLevelStore.UpdateBTypeLevel(GetLoginInfo().LoginUserMySerach, typeID, fullName, userCode.Replace(" ", ""), comment));
        }

        public ActionResult BackBtypeLevel(string parid)
        {
            // The store's result for the given parent id is serialized to JSON unchanged.
            return ToJson(bTypeLevelStore.BackBTypeLevel(GetLoginInfo().LoginUserMySerach, parid));
        }
        #endregion

    }
}
