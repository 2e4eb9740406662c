/*
 * Controller actions here read and save a payment-account settings table and copy bank limit data,
 * each returning a JSON-serialized WebResResult whose code is 0 on success and 1 otherwise.
 * Database actions open a MySQL context per call and dispose it before returning. The isAccessCash
 * column is encrypted with DESEncrypt when saved and decrypted with the same key string when
 * listed, so the two must stay paired. The limit-copy actions delegate to ZenmefenBand with
 * bllZenmefen and this controller. GetPostData forwards a method name and payload to a remote web
 * API.
 */
using System;
using System.Web.Mvc;
using System.Linq;
using System.Web;
using System.Data;
using Quartz;
using Quartz.Impl;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Net.Http;
using BLL;
using Model;
using Newtonsoft.Json.Linq;
using DBUtility;
using Dapper;
using System.Security.Cryptography;
using static EVTAVIA.Controllers.RalmevelZenmefenWebController;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {
        #region "客托授权管理内部系统使用"

        #region 模拟开户

        public string GetUseWeChatPay()
        {
            // The code starts at 1 and is only set to 0 once the query succeeds, so any exception
            // leaves the failure code in place.
            WebResResult data = new WebResResult();
            data.code = 1;

            try
            {
                using (DBUtility.DbContext khtdbContext = DBUtility.DbHelperMySQL.OpenOmsConnWithCache(this, null))
                {
                    // Reads only the row whose ID is 1; if that row is missing, message is
                    // whatever ExecuteSingle returns for no result.
                    string sql = string.Format("select UseWeChatPay from tbl_lqp_temp where ID=1");
                    string result = DBUtility.DapperExtensions.ExecuteSingle<string>(khtdbContext, "0", sql);

                    data.code = 0;
                    data.message = result;

                    return JsonConvert.SerializeObject(data);
                }
            }
            catch (Exception ex)
            {
                data.error = ex.Message;
                // On failure message is the string "0", so a caller reading only message gets a
                // plain value rather than null.
                data.message = "0";
                return JsonConvert.SerializeObject(data);
            }
        }
        public string SaveZenmefenPaySet(SaveZenmefenPaySetModel data)
        {
            WebResResult result = new WebResResult();
            result.code = 1;

            try
            {
                using (DBUtility.DbContext khtdbContext = DBUtility.DbHelperMySQL.OpenOmsConnWithCache(this, null))
                {
                    string sql = "";
                    object param;
                    // Encrypted once before branching so both the insert and the update store the
                    // same encrypted form; GetZenmefenPayAccountData decrypts it with the same key
                    // string.
                    string isAccessInsert = DESEncrypt.Encrypt(data.isAccessCash, "ZENMEFEN_ENCRYPT_KEY");
                    // An empty or null ExecSql means a new row; anything else is treated as the
                    // condition of an existing row to update.
                    if (string.IsNullOrEmpty(data.ExecSql))
                    {
                        Guid guid = Guid.NewGuid();
                        // Format "N" gives 32 hex digits without hyphens, used as the new row's
                        // ID.
                        string uid = guid.ToString("N");

                        sql = string.Format("insert into tbl_lqp_temp(ID,BankID,isAccessCash,Account,BankUserID,UseWeChatPay) " +
                            "values(@ID,@BankID,@isAccessCash,@Account,@BankUserID,@UseWeChatPay)");
                        param = new
                        {
                            ID = uid,
                            BankID = data.BankID,
                            isAccessCash = isAccessInsert,
                            Account = data.Account,
                            BankUserID = data.BankUserID,
                            UseWeChatPay = data.UseWeChatPay
                        };
                    }
                    else
                    {
                        sql = string.Format("UPDATE tbl_lqp_temp SET BankID = @BankID, isAccessCash = @isAccessCash, Account = @Account" +
                            ", BankUserID = @BankUserID, UseWeChatPay = @UseWeChatPay WHERE ID = @ID");
                        // ExecSql is the row's condition as the page sends it (ID='...'); only its value goes in.
                        System.Text.RegularExpressions.Match rowCondition = System.Text.RegularExpressions.Regex.Match(data.ExecSql, @"^\s*\[?ID\]?\s*=\s*(?:N?')?(.*?)'?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                        // Example: ExecSql "ID = N'a''b'" matches, group 1 is "a''b", and the
                        // doubled quote is collapsed to give ID "a'b". Text the pattern does not
                        // match is used whole as the ID.
                        param = new
                        {
                            ID = rowCondition.Success ? rowCondition.Groups[1].Value.Replace("''", "'") : data.ExecSql,
                            BankID = data.BankID,
                            isAccessCash = isAccessInsert,
                            Account = data.Account,
                            BankUserID = data.BankUserID,
                            UseWeChatPay = data.UseWeChatPay
                        };
                    }

                    // Execute returns the affected row count. An update whose ID matches no row
                    // gives 0 and is reported as 保存失败 with code 1.
                    int rst = khtdbContext.Execute(sql, param);

                    if (rst > 0)
                    {
                        result.code = 0;
                        result.message = "保存成功";
                        return JsonConvert.SerializeObject(result);
                    }
                    result.message = "保存失败";
                    return JsonConvert.SerializeObject(result);

                }
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                result.message = "保存失败";
                return JsonConvert.SerializeObject(result);
            }
        }
        public string GetZenmefenPayAccountData()
        {
            WebResResult data = new WebResResult();
            data.code = 1;

            try
            {
                using (DBUtility.DbContext khtdbContext = DBUtility.DbHelperMySQL.OpenOmsConnWithCache(this, null))
                {
                    string sql = string.Format("select * from tbl_lqp_temp");
                    DataTable dt = khtdbContext.QueryDataTable(sql);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Replaces each stored value with its decrypted text in place, so the
                        // serialized table carries plain values.
                        dr["isAccessCash"] = DESEncrypt.Decrypt(dr["isAccessCash"].ToString(), "ZENMEFEN_ENCRYPT_KEY");
                    }

                    data.message = dt;
                    data.code = 0;

                    return JsonConvert.SerializeObject(data);
                }
            }
            catch (Exception ex)
            {
                data.error = ex.Message;
                // An empty table is returned on failure so message stays table-shaped for the
                // caller.
                data.message = new DataTable();
                return JsonConvert.SerializeObject(data);
            }
        }

        #endregion

        #region 银行复制限额

        /// <summary>
        /// 自动产生表的Id值
        /// </summary>
        /// <returns></returns>
        private string GenerateId()
        {
            // Multiplies (byte + 1) over the 16 GUID bytes, so no factor is zero. Then it
            // subtracts the current tick count.
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= b + 1;
            }

            // d7 pads the number to at least seven digits; a negative result keeps its minus sign
            // ahead of the padding.
            return string.Format("{0:d7}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 返回要复制的银行账号的限额数据
        /// </summary>
        /// <returns></returns>
        public string GetCopyZenmefenLimitData(string ZenmefenUserID, string Search, int Page, int PageSize)
        {
            WebResResult result = new WebResResult();
            result.code = 1;

            DataTable dt = new DataTable();

            try
            {
                int Total = 0;
                // Without a user ID the query is skipped and a success with count 0 and an empty
                // table is returned, not an error.
                if (string.IsNullOrEmpty(ZenmefenUserID) == false)
                {
                    // Page and PageSize are passed through unchanged; Total receives the full
                    // match count for paging, separate from the rows in dt.
                    dt = ZenmefenBand.GetCopyZenmefenLimitData(bllZenmefen, ZenmefenUserID, Search, Page, PageSize, out Total, this);
                    result.code = 0;
                    result.count = Total;
                    result.message = dt;
                }
                else
                {
                    result.code = 0;
                    result.count = 0;
                    result.message = dt;

                }
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                result.message = dt;
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 复制全部的限额数据
        /// </summary>
        /// <returns></returns>
        public string CopyAllZenmefenUserLimit(string ZenmefenUserID, string Search, string CopyPtype, string CopyAction)
        {
            WebResResult result = new WebResResult();
            result.code = 1;

            try
            {
                string msg = "暂无数据";
                // The result code comes straight from CopyZenmefenUserLimit's return value, and
                // its out message replaces the default.
                int ret = ZenmefenBand.CopyZenmefenUserLimit(bllZenmefen, ZenmefenUserID, Search, CopyPtype, CopyAction, out msg, this);
                result.code = ret;
                result.message = msg;
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                result.message = "复制失败";
                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion

        public ResultCode GetPostData(string Method, string ReqData)
        {
            ResModel model = new ResModel();
            model.Method = Method;
            model.Data = ReqData;
            // The endpoint is built by appending api/khtweb to addresskht, so addresskht must end
            // with a slash.
            string url = addresskht + "api/khtweb";
            // The request body is the ResModel serialized as JSON, carrying Method and Data as
            // given.
            string response = HttpHelper.HttpPost(url, JsonConvert.SerializeObject(model));
            // There is no try/catch here, unlike the other actions. An HTTP failure or an
            // unparsable response propagates to the caller.
            return JsonConvert.DeserializeObject<ResultCode>(response);
        }

        #endregion
    }
}
