/*
 * Handles an activation request for audit information and always answers with a serialized
 * WebResResult. It derives a key from the login name and a stored value, reads or generates an
 * audit code, and saves audit data through ZENMEFENWltBLL before posting the key to a remote
 * endpoint. A status field in the reply picks one of three branches. Two branches unpack a payload
 * through RSAHelper, check that it carries the same key, and write a row whose SQL text includes
 * the audit code. The four private helpers at the end reach the members of the reply's untyped
 * data object by name at runtime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using DBUtility;
using Model;
using static Model.Web_Query;
using static EVTAVIA.Common;
using Singletons;
using BLL;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {
        /// <summary>
        /// Every path returns JSON. The outer catch covers key building, the lookups and the save,
        /// and the inner catch covers the remote exchange. Both add a table string to the exception
        /// message.
        /// </summary>
        public string ActiveZENMEFENAuditInfo()
        {
            // The starting code is only a default, and later steps overwrite it.
            WebResResult webResResult = new WebResResult();
            webResResult.code = IntConstants.Get(104104);

            try
            {
                DBUtility.Common.Utils u = DBUtility.Common.Utils.getUtils();
                // This stays empty unless the count query returns rows or GetUserCode replaces it
                // further down.
                string auditCode = "";
                string loginName = Utils.GetLoginName(this);
                string key = string.Empty;

                string source = StringTable.Get(566548);
                string loginValue = u.GetValue(loginName, StringTable.Get(566548));
                string loginSuffix;
                // The suffix is empty when the login name is null or empty, so the key then
                // depends only on the source string and the looked-up value.
                if (!string.IsNullOrEmpty(loginName))
                {
                    loginSuffix = StringTable.Get(50600) + loginName;
                }
                else
                {
                    loginSuffix = "";
                }
                // For loginName "abc", the encrypted input is source + loginValue + (table string
                // + "abc").
                key = Utils.Encrypt(source + loginValue + loginSuffix);
                string paramValue = Utils.GetParamsString(u.AppName, StringTable.Get(95866));

                // The table is built before any query runs, and it is passed on to SaveAuditInfo.
                DataTable table = ZENMEFENWltBLL.GetAuditTable(HttpContext.Session, LoginUser, loginName, paramValue);
                bool exists = IntConstants.Get(104108) != 0;
                // string.Format with no arguments still parses braces, so a placeholder in this
                // text would throw FormatException and end in the outer catch.
                string sql = string.Format(StringTable.Get(201476));
                // The context is disposed at the end of this block, so the later writes open their
                // own.
                using (DbContext m = DbContext.DbManager(DbContext.LINKNAME, LoginUser))
                {
                    DataTable dtCounts = m.ExecuteDataTable(sql, null, null, null, CommandType.Text);
                    // Only when the row count exceeds the constant does auditCode take the trimmed
                    // cell at the configured row and column.
                    if (dtCounts.Rows.Count > IntConstants.Get(104120))
                    {
                        auditCode = dtCounts.Rows[IntConstants.Get(104124)][IntConstants.Get(104128)].ToString().Trim();
                        exists = IntConstants.Get(104132) != 0;
                    }
                }
                // A bool is compared with a bool, so the constant decides whether a long or a
                // short (including empty) code gets replaced by GetUserCode.
                if ((auditCode.Length > IntConstants.Get(104136)) == (IntConstants.Get(104140) != 0))
                {
                    auditCode = GetUserCode();
                }

                // The save runs before the remote call and happens whatever the remote outcome is.
                bool saved = ZENMEFENWltBLL.SaveAuditInfo(HttpContext.Session, key, auditCode, table, HttpContext, LoginUser, StringTable.Get(566548), loginName);

                // Failures from here on still reach the message check below and the final
                // serialization, unless a key mismatch returns first.
                try
                {
                    // The request body carries the key as its single data entry, a timestamp
                    // formatted by a table pattern, a method name and an empty sign.
                    Dictionary<string, object> postParams = new Dictionary<string, object>();
                    postParams.Add(StringTable.Get(94260), key);
                    PostData postData = new PostData();
                    DateTime now = DateTime.Now;
                    postData.timestamp = now.ToString(StringTable.Get(89259));
                    postData.method = StringTable.Get(201690);
                    postData.sign = "";
                    postData.data = postParams;
                    string response = HttpHelper.Post(HttpContext.Session, addresszc + StringTable.Get(201739), postData);
                    // A null or malformed response throws here or on the next line and lands in
                    // the catch that adds the exception message.
                    RegisterReturnModel result = JsonConvert.DeserializeObject<RegisterReturnModel>(response);
                    // The trimmed code must equal the table string, or else the remote message is
                    // passed through as-is.
                    if (result.code.Trim() != StringTable.Get(79822))
                    {
                        webResResult.code = IntConstants.Get(104144);
                        webResResult.msg = result.msg;
                    }
                    else
                    {
                        try
                        {
                            // The status member of the untyped data object is read by name. A
                            // value matching neither string falls to the last branch, and a
                            // missing member throws RuntimeBinderException, which the generic
                            // catch below handles.
                            if (DynamicEquals(GetDynamicMember(result.data, StringTable.Get(201822)), StringTable.Get(79822)))
                            {
                                webResResult.msg = StringTable.Get(201849);
                                webResResult.code = IntConstants.Get(104212);
                            }
                            else if (DynamicEquals(GetDynamicMember(result.data, StringTable.Get(201822)), StringTable.Get(81033)))
                            {
                                // A member of data is read, two parameterless methods are invoked
                                // on it in turn, and the final value goes to a static RSAHelper
                                // method named by the table. The result is converted to string.
                                string decrypted = InvokeStaticAsString(typeof(RSAHelper), StringTable.Get(201882),
                                    InvokeDynamicMember(InvokeDynamicMember(GetDynamicMember(result.data, StringTable.Get(201909)), StringTable.Get(94785)), StringTable.Get(94776)));
                                // If there are too few parts, IndexOutOfRangeException ends in the
                                // generic catch without any write.
                                string[] parts = decrypted.Split((char)IntConstants.Get(104364));
                                string validDate = parts[IntConstants.Get(104368)];
                                string extra = parts[IntConstants.Get(104372)];
                                // The payload must echo the request key after trimming. On a
                                // mismatch the method returns at once, skipping the database write
                                // and the final message check.
                                if (key != parts[IntConstants.Get(104376)].Trim())
                                {
                                    webResResult.msg = StringTable.Get(201934);
                                    webResResult.code = IntConstants.Get(104380);
                                    return JsonConvert.SerializeObject(webResResult);
                                }
                                now = DateTime.Now;
                                // These named values feed both the lookup and the write.
                                // createTime is the current time plus a suffix, and validTime is
                                // the payload date plus the same suffix.
                                var parameters = new
                                {
                                    source = StringTable.Get(566548),
                                    key = key,
                                    createTime = now.ToString(StringTable.Get(41022)) + StringTable.Get(201967),
                                    validTime = validDate + StringTable.Get(201967),
                                    state = StringTable.Get(79822),
                                    extra = extra,
                                    userName = loginName
                                };
                                exists = IntConstants.Get(104384) != 0;
                                sql = StringTable.Get(201984);
                                using (DbContext db = DbContext.DbManager(DbContext.LINKNAME, LoginUser))
                                {
                                    DataTable existing = db.ExecuteDataTable(sql, parameters, null, null, CommandType.Text);
                                    // A lookup count above the constant switches exists, which
                                    // selects one of the two statements below.
                                    if (existing.Rows.Count > IntConstants.Get(104392))
                                    {
                                        exists = IntConstants.Get(104396) != 0;
                                    }
                                    if (exists)
                                    {
                                        sql = string.Format(StringTable.Get(202244));
                                    }
                                    else
                                    {
                                        sql = string.Format(StringTable.Get(202782));
                                    }
                                    // auditCode goes straight into the SQL text between two table
                                    // strings, while every other value is bound from the
                                    // parameters object.
                                    sql = sql + StringTable.Get(203820) + auditCode + StringTable.Get(83841);
                                    int affected = db.ExecuteNonQuery(sql, parameters);
                                    webResResult.msg = StringTable.Get(569480);
                                    webResResult.code = IntConstants.Get(104408);

                                    // The payload date is parsed, formatted by the table pattern
                                    // and parsed again, so any time parts the pattern leaves out
                                    // are dropped.
                                    now = Convert.ToDateTime(validDate);
                                    DateTime validDay = Convert.ToDateTime(now.ToString(StringTable.Get(41022)));
                                    now = DateTime.Now;
                                    // Today is cut down to midnight by way of ToShortDateString
                                    // and put through the same round trip. Both conversions follow
                                    // the current culture, and a parse failure ends in the generic
                                    // catch.
                                    now = Convert.ToDateTime(now.ToShortDateString());
                                    TimeSpan span = validDay - Convert.ToDateTime(now.ToString(StringTable.Get(41022)));
                                    // The cast truncates toward zero. If both dates are midnights
                                    // ten days apart, TotalDays is 10 and is compared with the
                                    // constant, and a smaller value replaces the message and code
                                    // with a warning.
                                    if ((int)span.TotalDays < IntConstants.Get(104412))
                                    {
                                        webResResult.msg = StringTable.Get(203993);
                                        webResResult.code = IntConstants.Get(104416);
                                    }
                                }
                            }
                            else
                            {
                                // This repeats the first branch's unpacking, key check and write,
                                // with its own message and code and no expiry check.
                                string decrypted = InvokeStaticAsString(typeof(RSAHelper), StringTable.Get(201882),
                                    InvokeDynamicMember(InvokeDynamicMember(GetDynamicMember(result.data, StringTable.Get(201909)), StringTable.Get(94785)), StringTable.Get(94776)));
                                string[] parts = decrypted.Split((char)IntConstants.Get(104504));
                                string validDate = parts[IntConstants.Get(104508)];
                                string extra = parts[IntConstants.Get(104512)];
                                if (key != parts[IntConstants.Get(104516)].Trim())
                                {
                                    webResResult.msg = StringTable.Get(201934);
                                    webResResult.code = IntConstants.Get(104520);
                                    return JsonConvert.SerializeObject(webResResult);
                                }
                                now = DateTime.Now;
                                var parameters = new
                                {
                                    source = StringTable.Get(566548),
                                    key = key,
                                    createTime = now.ToString(StringTable.Get(41022)) + StringTable.Get(201967),
                                    validTime = validDate + StringTable.Get(201967),
                                    state = StringTable.Get(79822),
                                    extra = extra,
                                    userName = loginName
                                };
                                exists = IntConstants.Get(104524) != 0;
                                sql = StringTable.Get(201984);
                                using (DbContext db = DbContext.DbManager(DbContext.LINKNAME, LoginUser))
                                {
                                    DataTable existing = db.ExecuteDataTable(sql, parameters, null, null, CommandType.Text);
                                    if (existing.Rows.Count > IntConstants.Get(104532))
                                    {
                                        exists = IntConstants.Get(104536) != 0;
                                    }
                                    if (exists)
                                    {
                                        sql = string.Format(StringTable.Get(202244));
                                    }
                                    else
                                    {
                                        sql = string.Format(StringTable.Get(202782));
                                    }
                                    sql = sql + StringTable.Get(203820) + auditCode + StringTable.Get(83841);
                                    int affected = db.ExecuteNonQuery(sql, parameters);
                                    webResResult.msg = StringTable.Get(205705);
                                    webResResult.code = IntConstants.Get(104548);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            webResResult.msg = StringTable.Get(205716);
                            webResResult.code = IntConstants.Get(104552);
                        }
                    }
                }
                catch (Exception ex)
                {
                    webResResult.msg = ex.Message + StringTable.Get(205727);
                    webResResult.code = IntConstants.Get(104556);
                }
                // Only the success message set in the first branch matches here, unless the expiry
                // warning replaced it. The code then gets one more override.
                if (webResResult.msg == StringTable.Get(569480))
                {
                    webResResult.code = IntConstants.Get(104560);
                }
                return JsonConvert.SerializeObject(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.msg = ex.Message + StringTable.Get(205727);
                webResResult.code = IntConstants.Get(104564);
                return JsonConvert.SerializeObject(webResResult);
            }
        }

        /// <summary>
        /// The equivalent of reading ((dynamic)target).name, with the controller type as the access
        /// context. A new call site is built on each call, and a missing member throws
        /// RuntimeBinderException.
        /// </summary>
        private static object GetDynamicMember(object target, string name)
        {
            CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, name, typeof(WltZenmefenWebController),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        /// <summary>
        /// Invokes a parameterless method by name on the runtime object and returns its result
        /// untyped.
        /// </summary>
        private static object InvokeDynamicMember(object target, string name)
        {
            CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(WltZenmefenWebController),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        /// <summary>
        /// The first argument is flagged as a static type, so the binder resolves the name as a
        /// static method on that type rather than on the Type object. The return value then goes
        /// through a conversion binder to string.
        /// </summary>
        private static string InvokeStaticAsString(Type type, string name, object argument)
        {
            CallSite<Func<CallSite, Type, object, object>> invokeSite = CallSite<Func<CallSite, Type, object, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(WltZenmefenWebController),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
            CallSite<Func<CallSite, object, string>> convertSite = CallSite<Func<CallSite, object, string>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(WltZenmefenWebController)));
            return convertSite.Target(convertSite, invokeSite.Target(invokeSite, type, argument));
        }

        /// <summary>
        /// The right operand keeps its compile-time string type, so when the left side is a string
        /// this becomes string equality. The IsTrue operation turns the operator's untyped result
        /// into a bool.
        /// </summary>
        private static bool DynamicEquals(object left, string right)
        {
            CallSite<Func<CallSite, object, string, object>> equalSite = CallSite<Func<CallSite, object, string, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(WltZenmefenWebController),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                    }));
            CallSite<Func<CallSite, object, bool>> truthSite = CallSite<Func<CallSite, object, bool>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(WltZenmefenWebController),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return truthSite.Target(truthSite, equalSite.Target(equalSite, left, right));
        }
    }
}
