/*
 * Registration-related endpoints of a controller that read and write licence and registration data
 * through DbContext, each opening its own context from the licence and user connection strings and
 * choosing SQL by the current edition. The read endpoints shape query results into BootstrapTable
 * or WebResResult objects and return them as JSON strings. UpdateLocalRegisterInfo picks between
 * two statements based on a first query's count. Private helpers compare two stored library
 * values, build a random-based identifier, and post form data to a URL and read back an XML
 * element's text.
 */
using BLL;
using DBUtility;
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Dapper;
using Model;
using static EVTAVIA.Common;
using System.IO;
using System.Xml;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        public string GetRegisterInfo()
        {
            var items = new DataTable();

            using (DbContext context = new DbContext(UserState.LicenseConnectionString(), UserState.NewConnectionString(this)))
            {
                var sql = GetSql("205756" + UserState.GetCurrentEdition(this) + "83841");
                items = context.ExecuteTable(sql);
            }

            // Count columns are normalised in place through Util.GetInt after the context is
            // disposed, so the table must already hold DYCount and JZCount columns or the indexer
            // throws.
            foreach (DataRow dr in items.Rows)
            {
                dr["DYCount"] = Util.GetInt(dr["DYCount"].ToString(), "201967");
                dr["JZCount"] = Util.GetInt(dr["JZCount"].ToString(), "201967");
            }
            return Json(new Model.JsonModel.BootstrapTable(0, "", items));
        }
        public string GetRegisterInitConfig()
        {
            var items = new DataTable();
            // Editions are fetched before the query so they are returned even when the
            // edition-specific table is empty.
            var editions = UserService.GetGjpEditions(this, UserState.GetGjpSite(this));
            using (DbContext context = new DbContext(UserState.LicenseConnectionString(), UserState.NewConnectionString(this)))
            {
                var sql = "206388" + UserState.GetCurrentEdition(this);
                items = context.ExecuteTable(sql);
            }
            // With no stored rows, a default table is built from the site's current edition so the
            // client still receives an Init section.
            if (items.Rows.Count == 0)
            {
                items = Util.ToDataTable(UserState.CurrentGjpEdition(UserState.GetGjpSite(this)), UserState.GetCurrentEdition(this), "84748");
            }
            // The two keys become the JSON property names the client reads: Editions and Init.
            var result = new System.Collections.Generic.Dictionary<string, object>();
            result.Add("Editions", editions);
            result.Add("Init", items);

            return Json(new Model.JsonModel.BootstrapTable(0, "", result));
        }


        public bool UpdateLocalRegisterInfo(string Registcode, string SubNumber, RegisterInfoModel data,string EditionName)
        {
            int result = 0;
            string sql = "";
            try
            {
                // One anonymous object feeds both statements, so each SQL text may reference any
                // of these names as parameters.
                var parameters = new
                {
                    Code = Registcode,
                    SubNumber = SubNumber,
                    RegisterCode = data.RegisterCode,
                    RegisterManager = data.RegisterManager,
                    UserName = data.SetupUserName,
                    Remark = data.Remark,
                    SetupDate = data.SetupDate,
                    SoftCosts = data.SoftVersionCost,
                    AbnormalSituation = data.AbnormalSituation,
                    ProcessMethods = data.ProcessingMethod,
                    Remarks=data.Remarks,
                    RegisterVersion = EditionName,
                    UserId = UserState.UserGUID(this)
                };
                using (DbContext context = new DbContext(UserState.LicenseConnectionString(), UserState.NewConnectionString(this)))
                {
                    sql = GetSql("207162", UserState.GetCurrentEdition(this));
                    result = context.ExecuteSingle<int>(0, sql, parameters);
                    // A scalar of exactly 1 selects the first statement; 0, any other count, or a
                    // null converted to default selects the second.
                    if (result == 1)
                    {
                        sql = GetSql("207358", UserState.GetCurrentEdition(this));
                    }
                    else
                    {
                        sql = GetSql("208780", UserState.GetCurrentEdition(this));
                    }
                    // Success is any non-negative affected count, so zero rows affected still
                    // returns true; any exception anywhere yields false.
                    return context.Execute(sql, parameters) >= 0;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private string readataVirual()
        {
            string aa = PathService.GetVirualLibPath().Read("aa");
            // The "~" array is overwritten with '!', so both values are trimmed of leading and
            // trailing '!' characters only.
            var vchar = "~".ToCharArray();
            vchar[0] = '!';
            string aalrt = aa.Trim(vchar);
            string bb = PathService.GetVirualLibPath().Read("bb");
            var vchar2 = "~".ToCharArray();
            vchar2[0] = '!';
            string bblrt = bb.Trim(vchar2);

            // Adding 5, the length of "input", keeps only the text after the first occurrence; if
            // "input" is absent IndexOf gives -1 and the substring starts at index 4.
            int aalength = aalrt.IndexOf("input");
            int bblength = bblrt.IndexOf("input");
            string aavirual = aalrt.Substring(aalength + 5);
            string bbvirual = bblrt.Substring(bblength + 5);

            // Both tails are hashed and compared; equal tails return the first, anything else
            // returns an empty string.
            if (MD5Service.Encrypt(aavirual) == MD5Service.Encrypt(bbvirual))
                return aavirual;
            else
                return "";
        }
        private string GenerateId()
        {
            long i = 1;
            byte[] id = Guid.NewGuid().ToByteArray();
            // Only the eight even-indexed GUID bytes are used, each shifted by one so a zero byte
            // cannot zero the product; eight zero bytes give 1, and large products may wrap in an
            // unchecked long.
            for (int j = 0; j < id.Length; j += 2)
            {
                byte nb = id[j];
                i *= nb + 1;

            }
            // Subtracting current ticks usually makes the number negative, so the id is typically
            // "sf1" followed by a minus sign and digits.
            return "sf1" + (i - (DateTime.Now.Ticks));
        }
        public string HttpPost(string strURL, PostData data)
        {
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strURL);

                request.Method = "POST";
                // The body is a single form field whose value is the JSON returned by Json(data),
                // encoded as UTF-8; ContentLength uses the byte count, not the character count.
                byte[] postdatabyte = Encoding.UTF8.GetBytes("loginname" + "=" + Json(data));
                request.ContentLength = postdatabyte.Length;
                request.ContentType = "application/x-www-form-urlencoded";

                using (Stream stream_post = request.GetRequestStream())
                {
                    stream_post.Write(postdatabyte, 0, postdatabyte.Length);
                    stream_post.Close();
                }

                using (var stream_response = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    var reader = new XmlTextReader(stream_response);
                    reader.XmlResolver = null;
                    // The response must be XML; MoveToContent skips to the first element and its
                    // text content is returned with CR and LF characters removed.
                    var aa = reader.MoveToContent();
                    var bb = reader.ReadElementContentAsString();
                    bb = bb.Replace("\r\n", "");
                    bb = bb.Replace("\n", "");
                    return bb;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a non-XML reply, falls through to return an empty string.
                var aaa = ex.ToString();
            }
            return "";
        }

        public string GetAfterBusinessAccountCannotSubmitBill()
        {
            var res = new WebResResult();
            res.ErrCode = 0;

            try
            {
                var sql = GetSql("209720");

                using (DbContext context = new DbContext(UserState.LicenseConnectionString(), UserState.NewConnectionString(this)))
                {
                    // ErrCode stays 0 on both success and failure; callers distinguish errors by
                    // ErrMsg, which holds the full exception text only when one occurs.
                    res.ErrCode = 0;
                    res.Data = context.ExecuteSingle<string>("176393", sql);
                    return Json(res);
                }
            }
            catch (Exception ex)
            {
                res.ErrMsg = ex.ToString();
                res.Data = "176393";

                return Json(res);
            }

        }
    }
}
