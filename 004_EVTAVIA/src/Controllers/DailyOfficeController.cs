/*
 * Backs a document-management view with two POST actions that split a path on
 * Common.RoleCatalogPath.Separator. GetDocumentList reads the path from a JSON body, gets a file
 * table from the edition object built by WEBEditionNameFactory and renumbers its rows.
 * createFolderUrl takes a parent segment and level from newPath, reads the parent's folder row,
 * builds a new code from it and saves the folder through AddbaseRolePath.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Newtonsoft.Json.Linq;
using Quartz.Impl;
using Quartz;
using DBUtility.Common;
using DBUtility.WEBEditionName;
using BLL;
using ICSharpCode.SharpZipLib.Core;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        DBUtility.Common.JsonHelper DataToJson = new DBUtility.Common.JsonHelper();
        DBUtility.Common.ZipUtils zip = new DBUtility.Common.ZipUtils();
        public DailyOfficeController()
        {
        }
        public ActionResult DocumentManagement()
        {
            return View();
        }
        public ActionResult GetDocumentList()
        {
            StreamReader str = new StreamReader(Request.InputStream);//接收POST提交数据
            string strData = str.ReadToEnd();
            JObject jo = JObject.Parse(strData);
            string temppath = jo["path"].ToString();
            string[] temppaths = temppath.Split(Common.RoleCatalogPath.Separator);
            // The folder name is the second-to-last segment, so the path needs at least two
            // segments; with a trailing separator this is the last named folder.
            string folderName = temppaths[temppaths.Length - 2];
            string url = Common.RoleCatalogPath.One;
            // A path longer than one character sends its segment count as the level, e.g. three
            // segments give "3"; otherwise One stays.
            if (jo["path"].ToString().Length > 1)
            {
                url = temppaths.Length.ToString();
            }
            else
            {
                url = Common.RoleCatalogPath.One;
            }
            DocumentList d = new DocumentList();
            DataTable dt;
            dt = WEBEditionNameFactory.Create(EditionName).GetFileTable(folderName, url, UserId, temppaths);
            // IDs are rewritten as odd numbers 1, 3, 5 in table order, replacing whatever
            // GetFileTable returned.
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                dr["ID"] = i;
                i += 2;
            }
            d.SetData(dt);
            return Json(BaseReturnResult<object>.GetSuccessInfo(d));
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <returns></returns>
        public ActionResult createFolderUrl(string action, string newPath)
        {
            try
            {
                // The user code runs from index 9 up to the next One found from index 9; a shorter
                // path, or one without One there, throws and ends in the catch.
                string userCode = newPath.Substring(9, newPath.IndexOf(Common.RoleCatalogPath.One, 9)-9);
                string name = BaseStaticDictionaryBLL.GetNameByCode(userCode);
                DocumentReturnResult<object> jsonResult = new DocumentReturnResult<object>();

                StreamReader str = new StreamReader(Request.InputStream);//接收POST提交数据
                string strData = str.ReadToEnd();
                JObject jo1 = JObject.Parse(strData);
                string op = newPath;
                string[] ss = op.Split(Common.RoleCatalogPath.Separator);
                string level = ss.Length.ToString();
                DataTable dt = new DataTable();
                uint parentLevel;
                // Deeper than two segments uses the second-to-last segment as parent, otherwise
                // One; four segments give parent level 3.
                if (int.Parse(level) > 2)
                {
                    BaseWEBEditionName friend = WEBEditionNameFactory.Create(EditionName);
                    string Profession_Id = "";
                    string filePaths = ss[ss.Length - 2];
                    parentLevel = Convert.ToUInt32(level) - 1;
                    dt = friend.GetFolderTable(Common.RoleCatalogPath.CertificateAttachment, Profession_Id, filePaths, parentLevel.ToString(), UserId);
                }
                else
                {
                    BaseWEBEditionName friend = WEBEditionNameFactory.Create(EditionName);
                    string Profession_Id = "";
                    string filePaths = Common.RoleCatalogPath.One;
                    parentLevel = Convert.ToUInt32(level) - 1;
                    dt = friend.GetFolderTable(Common.RoleCatalogPath.CertificateAttachment, Profession_Id, filePaths, parentLevel.ToString(), UserId);
                }
                // Only the first row is read, so an empty table throws and is returned as an
                // error.
                string ct = dt.Rows[0]["F_CreateTime"] + "";
                string da1 = dt.Rows[0]["F_ModifyTime"] + "";
                int yz1 = Convert.ToInt32(dt.Rows[0]["F_Month"]);
                int sort = Convert.ToInt32(dt.Rows[0]["F_Sort"]) + 1;
                // The code is the parent's F_ModifyTime text plus the padded next sort, e.g.
                // F_Sort 5 gives PadSerial("6"); if that text equals Protect the prefix is
                // dropped.
                string code = da1 + PadSerial(sort.ToString());
                string pathShow = GetFolderName(ss[ss.Length - 1]);
                if (da1 == Common.RoleCatalogPath.Protect)
                {
                    code = PadSerial(sort.ToString());
                }
                BaseWEBEditionName editionBll = WEBEditionNameFactory.Create(EditionName);
                // Saved with level one less than the segment count, the second-to-last segment as
                // parent and the last segment's display name; a positive return means success.
                if (editionBll.AddbaseRolePath(Common.RoleCatalogPath.CertificateAttachment, code, name, "", UserTrueName, "", 0, "", (int.Parse(level) - 1).ToString(), ss[ss.Length - 2], pathShow, UserId) > 0)
                {
                    jsonResult.Success = true;
                    jsonResult.Msg = string.Empty;
                    return Json(jsonResult);
                }
                jsonResult.Success = false;
                jsonResult.Msg = "操作失败!";
                return Json(jsonResult);
            }
            catch (Exception e)
            {
                // Any exception above becomes an error result instead of propagating.
                return Json(BaseReturnResult<object>.GetErrorInfo(e));
            }
        }
    }
}
