/*
 * Takes a user's seal image, and manages the price priority order of that user's organizations.
 * The upload saves the image to a temporary folder under a name built from LOGID, reads it back,
 * and passes the path and bytes to TAROrganizationalRelations, keyed by LOGID. Two delete actions
 * remove that entry by LOGID: one returns a WebResResult string, the other an ActionResult. Other
 * actions list the organizations for LOGID as table JSON, and rewrite their sort values from a
 * posted tree in one batched update.
 */
using BLL;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using DBUtility;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 上传盖章文件
        /// </summary>
        /// <returns></returns>
        public ActionResult UploadImageSealsGy()
        {
            lock (objs)
            {
                try
                {
                    // Only the first posted file is used. With no files, AllKeys[0] throws and the
                    // catch returns the exception message.
                    var file = Request.Files[Request.Files.AllKeys[0]];//限单文件
                    int size = file.ContentLength;
                    if (size > 0)
                    {
                        // The limit is 1024*1024*10 = 10,485,760 bytes, so a file of exactly that
                        // size is accepted.
                        if (size > (1024 * 1024 * 10))
                            return ReturnError(ErrMsg.图片大小已达到10M);
                        string filePath = "/Images/Areas/BASE/ImageSealsTempGy";
                        if (!System.IO.Directory.Exists(Server.MapPath(filePath)))
                            System.IO.Directory.CreateDirectory(Server.MapPath(filePath));
                        // The extension keeps its dot. A name with no dot makes LastIndexOf return
                        // -1, and Substring then throws into the catch.
                        string fileExt = file.FileName.Substring(file.FileName.LastIndexOf("."));
                        // This removes an earlier upload by the same LOGID with the same
                        // extension, before the extension is normalised below.
                        if (System.IO.File.Exists(Server.MapPath(filePath + "/" + LOGID + fileExt)))
                            System.IO.File.Delete(Server.MapPath(filePath + "/" + LOGID + fileExt));
                        //限制类型 jpeg
                        if (fileExt.ToLower() != ".gif" && fileExt.ToLower() != ".jpg" && fileExt.ToLower() != ".bmp" && fileExt.ToLower() != ".png")
                        {
                            // Any other extension is renamed to .jpg without converting the
                            // content, so "seal.pdf" is stored as LOGID.jpg.
                            fileExt = ".jpg";
                        }
                        file.SaveAs(Server.MapPath(filePath + "/" + LOGID + fileExt));
                        // The saved file is reopened to obtain its bytes, while the storage call
                        // receives the virtual path rather than the mapped one.
                        FileStream fs = new FileStream(Server.MapPath(filePath + "/" + LOGID + fileExt), FileMode.Open);
                        byte[] bytes = new byte[fs.Length];
                        BinaryReader br = new BinaryReader(fs);
                        bytes = br.ReadBytes((int)fs.Length);
                        fs.Close();
                        if (new TAROrganizationalRelations().ImportECPLCertImageToRedis(filePath + "/" + LOGID + fileExt, bytes, LOGID))
                        {
                            return ReturnSuccess();
                        }
                        else
                            return ReturnError();
                    }
                    // A zero-length upload ends here as an error.
                    return ReturnError();
                }
                catch (Exception ex)
                {
                    return ReturnError(ex.Message);
                }
            }
        }
        public string DelImageSeals()
        {
            WebResResult ReturnInfo = new WebResResult();
            if (new TAROrganizationalRelations().DelECPLImagheFromRedis(LOGID))
            {
                // ReturnInfo is marked successful only when the removal reports true; otherwise it
                // is returned unchanged.
                ReturnInfo.execSuccess(1057);//删除成功
            }
            return RetStr(ReturnInfo);
        }

        public ActionResult DelImagheSealsGy()
        {
            if (new TAROrganizationalRelations().DelECPLImagheFromRedis(LOGID))
            {
                return ReturnSuccess();
            }
            else
            {
                return ReturnError();
            }
        }
        //修改单位优先级
        public ActionResult PricePriority()
        {
            return View();
        }
        //获取单位优先级
        public ActionResult GetPricePriority()
        {
            var dt = new TAROrganizationalRelations().GetTAROrgsByLogId(LOGID);
            var ajaxs = new AjaxTableResult<object>();
            ajaxs.SetAeSuccess(Debug == 1);
            ajaxs.SetData(dt);
            // The total equals the row count, because every row is sent at once.
            ajaxs.SetRecordsTotal(dt.Rows.Count);
            return ReturnSuccess(ajaxs.ToJson());
        }
        /// <summary>
        /// 优先级调整
        /// </summary>
        /// <returns></returns>
        public ActionResult PriorityOrder()
        {
            try
            {
                StreamReader sr = new StreamReader(Request.InputStream);
                string PostData = sr.ReadToEnd();
                JObject obj = (JObject)JsonConvert.DeserializeObject(PostData);
                int sort = 0;
                string strupdate = "";
                // If ztreedata is missing, enumerating it throws and the catch returns the
                // message.
                foreach (JToken ss in obj["ztreedata"])
                {
                    // Sort values follow the posted order, so ids [a, b, c] get 0, 1 and 2. Single
                    // quotes in ids are doubled to fit inside the quoted literal.
                    strupdate += $"update t_a_r_organizationalrelations set sort ={sort},updatetime='{DateTime.Now.ToString()}' where orgid='{ss["id"]?.ToString().Replace("'", "''")}';";
                    sort++;
                }
                // All statements run in one call on the "links" connection string. Success
                // requires a result above zero, so an empty ztreedata array, which builds an empty
                // command, is not reported as a success.
                int i = SqlHelper.ExecuteSql(ConfigurationManager.AppSettings["links"], strupdate);
                if (i > 0)
                    return ReturnSuccess();
                return ReturnError();
            }
            catch (Exception ex)
            {
                return ReturnError(ex.Message);
            }
        }
    }
}
