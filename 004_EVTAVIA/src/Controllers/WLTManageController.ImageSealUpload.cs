/*
 * Takes one posted image, saves it under the site's Upload folder with a name built from the login
 * user id, an edition-specific file name, the current-month string and a normalized extension,
 * then reads the saved bytes back and hands them to the edition's UploadFile. The handler runs
 * while holding the lock on the shared objs object, so concurrent calls run one at a time, and it
 * returns a JSON-serialized WebResResult.
 */
using BLL;
using DBUtility;
using DBUtility.WEBEditionName;
using Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public string UploadImageSeals()
        {
            WebResResult webResResult = new WebResResult();
            webResResult.Msg = "";
            WebResResult result = webResResult;
            object obj = objs;
            bool lockTaken = false;
            string @string;
            try
            {
                // The lockTaken flag lets the finally block release the lock only if it was
                // actually acquired.
                Monitor.Enter(obj, ref lockTaken);
                try
                {
                    string arg = UtilHelper.GetCurMonStr();
                    BaseWEBEditionName baseWEBEditionName = BaseWEBEditionName.Create(base.EditionName);
                    HttpPostedFileBase httpPostedFileBase = Request.Files[0];
                    // Only the first posted file is used; a zero-length file skips everything,
                    // leaving Code unset and Msg empty.
                    if (httpPostedFileBase.ContentLength > 0)
                    {
                        // The limit is 4 × 1024 × 1024 = 4194304 bytes; larger files return the
                        // size message.
                        if (httpPostedFileBase.ContentLength > 4 * 1024 * 1024)
                        {
                            string message = "图片文件大小不得大于4M！";
                            result.Msg = message;
                            @string = JsonConvert.SerializeObject(result);
                            return @string;
                        }
                        if (Directory.Exists(Server.MapPath("/Upload/")) == false)
                        {
                            DirectoryInfo directoryInfo = Directory.CreateDirectory(Server.MapPath("/Upload/"));
                        }
                        string fileName = Path.GetFileName(httpPostedFileBase.FileName);
                        string extension = Path.GetExtension(fileName);
                        string text = baseWEBEditionName.GetFileName(fileName);
                        // Extensions are folded to "-1" plus lowercase, so "A.JPG" becomes
                        // "-1.jpg", while anything else, such as ".tiff", falls through to
                        // "-1.png".
                        extension = "-1" + extension.ToLower();
                        if (extension.ToLower() != "-1.jpg" && extension.ToLower() != "-1.jpeg" && extension.ToLower() != "-1.bmp" && extension.ToLower() != "-1.gif")
                        {
                            extension = "-1.png";
                        }
                        string text2 = string.Concat(new string[5] { "\\Upload\\", base.LoginUserId.ToString(), text, arg, extension });
                        // A file already at this exact name is deleted first, so a repeat upload
                        // with the same parts replaces it.
                        if (System.IO.File.Exists(Server.MapPath(text2)))
                        {
                            System.IO.File.Delete(Server.MapPath(text2));
                        }
                        httpPostedFileBase.SaveAs(Server.MapPath(text2));
                        // The saved file is reopened and read whole into a byte array for
                        // UploadFile.
                        FileStream fileStream = new FileStream(Server.MapPath(text2), FileMode.Open);
                        byte[] consistentSummary = new byte[(int)fileStream.Length];
                        BinaryReader binaryReader = new BinaryReader(fileStream);
                        consistentSummary = binaryReader.ReadBytes((int)fileStream.Length);
                        fileStream.Close();
                        BaseWEBEditionName baseWEBEditionName2 = BaseWEBEditionName.Create(base.EditionName);
                        // This is the same name with forward slashes, passed as the upload target.
                        string text3 = string.Concat(new string[5] { "/Upload/", base.LoginUserId.ToString(), text, arg, extension });
                        // Data and Success are set only when UploadFile returns true; on false,
                        // Msg stays empty.
                        if (baseWEBEditionName2.UploadFile(text3, consistentSummary, base.LoginUserId.ToString()))
                        {
                            result.Data = Url.Content(text2);
                            result.Code = WebResCode.Success;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text goes back to the caller in Msg.
                    string msg = ex.ToString();
                    result.Msg = msg;
                }
                @string = JsonConvert.SerializeObject(result);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
            return @string;
        }
    }
}
