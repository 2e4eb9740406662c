/*
 * Controller actions for one company's settings, selected by DbName and CompanyId. They save a
 * single terminal push setting, store or remove an uploaded QR image, and page and preview
 * customer shop data. SQL is built by joining request values after passing them through SqlText.
 * The QR image uses one fixed file name per database and company, so each upload replaces that
 * company's image.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility;
using DBUtility.Common;
using Model;
using Newtonsoft.Json;
using System.Data;
using LogHelper = DBUtility.LogHelper;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //定时推送终端信息
        public ActionResult InsertPcSet()
        {
            try
            {
                string strSql = "";
                // Any existing row switches to UPDATE, which has no WHERE clause and so rewrites
                // every row in PcSet. An empty table gets a single INSERT instead.
                if (CommonBLL.Instance.GetDbHelper(DbName).Query("select * from PcSet").Tables[0].Rows.Count > 0)
                {
                    // strSql is still empty here, so the leading element adds nothing to the
                    // statement.
                    string[] Arr = { strSql, "update PcSet set name='", SqlText(Request["name"]), "',pcid='", SqlText(Request["pcid"]), "',pushtime='", SqlText(Request["pushtime"]), "'" };
                    strSql = string.Concat(Arr);
                }
                else
                {
                    string[] strArr = { strSql, "insert into PcSet(name,pcid,pushtime) values('", SqlText(Request["name"]), "','", SqlText(Request["pcid"]), "','", SqlText(Request["pushtime"]), "')" };
                    strSql = string.Concat(strArr);
                }

                // Success means at least one row was affected.
                if (CommonBLL.Instance.GetDbHelper(DbName).ExecuteSql(strSql) > 0)
                {
                    return Json("成功");
                }
                return Json("失败");
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }
        //上传二维码
        public ActionResult SaveQrICon()
        {
            try
            {
                // Files[0] throws when nothing was posted; the catch below turns that into the
                // same "choose a file" reply.
                HttpPostedFile file = System.Web.HttpContext.Current.Request.Files[0];
                if (file.ContentLength > 0)
                {
                    if (!System.IO.Directory.Exists(Server.MapPath("/WLTDATAV2/filebase/QRICon/")))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("/WLTDATAV2/filebase/QRICon/")).Attributes = System.IO.FileAttributes.Normal;
                    }
                    //先删掉文件,之后再上传新的二维码图片
                    if (System.IO.File.Exists(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei.png"))))
                        System.IO.File.Delete(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei.png")));

                    // A file name with no dot makes LastIndexOf return -1, and Substring then
                    // throws into the catch.
                    string suffix = file.FileName.Substring(file.FileName.LastIndexOf("."));
                    // The comparison ignores case but keeps the original text, so "qr.JPG" is
                    // saved as ".JPG". Any other extension, such as "qr.gif", is saved as ".png".
                    if (suffix.ToLower() != ".png" && suffix.ToLower() != ".jpg" && suffix.ToLower() != ".jpeg" && suffix.ToLower() != ".bmp")
                    {
                        suffix = ".png";
                    }
                    file.SaveAs(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei")) + suffix);
                    System.IO.File.SetAttributes(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei")) + suffix, System.IO.FileAttributes.Normal);
                }
                else
                {
                    return Json("请选择文件");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("上传失败" + ex?.ToString());
                return Json("请选择文件");
            }
            return Json("上传成功");
        }
        //删除默认二维码
        public ActionResult DelICon()
        {
            //删掉目录下的UploadErWei图片，刷新页面即可显示二维码
            if (System.IO.File.Exists(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei.png"))))
            {
                // Deleting only the .png file matches the name that SaveQrICon falls back to.
                System.IO.File.Delete(Server.MapPath(string.Concat("/WLTDATAV2/filebase/QRICon/", DbName, CompanyId, "UploadErWei.png")));
            }
            return Json("删除成功");
        }
        //修改客户资料
        public ActionResult ModifyCustomer()
        {
            ViewBag.DepartList = ModifyCustomerBLL.GetInstance(CompanyId).GetDepartList(DbName);
            return View();
        }
        //装修会员审核商铺资料
        public ActionResult GetModifyCustomerList(string loginUser, string uploadliginid, string shnehezt, string uploadzt, string datatype, string stardate, string enddate, string customerId, int pagesize, int page)
        {
            DataTable dt = ModifyCustomerBLL.GetInstance(CompanyId).GetModifyCustomerList(datatype, uploadliginid, shnehezt, uploadzt, stardate, enddate, customerId, loginUser, DbName);
            // Clone copies the columns but not the rows, so dt1 receives only the page slice.
            DataTable dt1 = dt.Clone();
            AjaxTableResult<dynamic> rsjson = new AjaxTableResult<object>();
            // page is used as a row offset, not a page number: page=20 with pagesize=10 copies
            // rows 20–29. The loop stops early at the end of the table.
            for (int i = page; i < (page + pagesize) && i < dt.Rows.Count; i++) 
            {
                dt1.Rows.Add(dt.Rows[i].ItemArray);
            }
            rsjson.rows = dt1;
            rsjson.status = true;
            // total is the full filtered count, not the slice size, so the client can work out its
            // paging.
            rsjson.total = dt.Rows.Count;
            return Json(JsonConvert.SerializeObject(rsjson));
        }

        //预览商铺信息
        public ActionResult ImageViewShow(string typeid)
        {
            // typeid is placed inside one quoted literal of the IN list.
            DataTable dt = CommonBLL.Instance.GetDbHelper(DbName).Query(string.Concat("select * from dbo.obsavia_usertypeimage where usertypeid in ('", SqlText(typeid), "')")).Tables[0];
            return Json(DataToJson.DataTableToArrayStr(dt));
        }

        private static string SqlText(string value)
        {
            // Doubling single quotes keeps the value inside the surrounding '...' literal. A null
            // stays null, and string.Concat then treats it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
