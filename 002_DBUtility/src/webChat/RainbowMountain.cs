using System.IO;
using System.Web;

namespace DBUtility.webChat
{
    /// <summary>Keeps the user portraits the phone posts, one folder per account set.</summary>
    public static class RainbowMountain
    {
        public static void SubmitUserPortrayal(string dbName, string ztCode)
        {
            HttpRequest request = HttpContext.Current.Request;
            string dir = HttpContext.Current.Server.MapPath("~/App_Data/Portrayal/" + (string.IsNullOrEmpty(ztCode) ? dbName : ztCode));
            Directory.CreateDirectory(dir);
            foreach (string key in request.Files)
            {
                HttpPostedFile file = request.Files[key];
                file.SaveAs(Path.Combine(dir, Path.GetFileName(file.FileName)));
            }
        }
    }
}
