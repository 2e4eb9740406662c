/*
 * Saves weekly-report templates and lists them page by page, building SQL text by joining
 * fragments from StringTable with request values passed through EscapeSqlLiteral.
 * SubmitWorkDailyStyle URL-decodes the template name, checks whether that name already exists,
 * then builds statements for the template, its fields and its users and runs them through
 * AppDbContext for the current user code, returning a serialized WebResResult. GetDailyStyleTable
 * uses the same escaping and database access to run a count query and a paged query over one
 * shared filter clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Newtonsoft.Json;
using Singletons;

namespace EVTAVIA.Controllers {
	public partial class RALMEVELManageController : BaseController {
        #region 周报的代码段
        /// <summary>
        /// Returns the WebResResult as JSON on every path, including a null dailyStyle (the initial
        /// result is returned unchanged) and any exception (whose message becomes Msg).
        /// </summary>
        public string SubmitWorkDailyStyle(WorkDailyStyle dailyStyle)
        {
            WebResResult result = new WebResResult();
            // Code only changes at the end of the method, when the final batch affects enough
            // rows; every other exit returns this starting code.
            result.Code = IntConstants.Get(148464);
            try
            {
                if (null != dailyStyle)
                {
                    // The name is decoded once here, so the emptiness check and every query below
                    // see the decoded text.
                    dailyStyle.Text = HttpUtility.UrlDecode(dailyStyle.Text);
                    // The flag is 1 for a null or empty name and 0 otherwise; when it does not
                    // equal the constant, the branch at the else sets a message and nothing is
                    // written.
                    if ((string.IsNullOrEmpty(dailyStyle.Text) ? 1 : 0) == IntConstants.Get(148468))
                    {
                        //1.判断输入模板名是否存在
                        string sqlCmdOne = string.Concat(StringTable.Get(808098), EscapeSqlLiteral(dailyStyle.Text), StringTable.Get(515727));
                        // For a matching SuperName, the existence check is narrowed to rows that
                        // also carry this UserID.
                        if (dailyStyle.SuperName == StringTable.Get(88659))
                        {
                            sqlCmdOne = string.Concat(sqlCmdOne, StringTable.Get(808217), EscapeSqlLiteral(dailyStyle.UserID), StringTable.Get(83841));
                        }
                        string sqlCmdTwo = "";
                        // GetSingle's result is cast straight to int, so a non-int value throws
                        // InvalidCastException and ends in the catch block.
                        if ((int)AppDbContext(base.CurUserCode).GetSingle(sqlCmdOne) > IntConstants.Get(148472))
                        {
                            result.Msg = StringTable.Get(808248);
                            return JsonConvert.SerializeObject(result);
                        }
                        // In this path dailyStyle.UserID serves as the template key, and every
                        // statement is batched into sqlCmdTwo for a single execution at the end.
                        if (dailyStyle.SuperName == StringTable.Get(88659))
                        {
                            //1.保存周报基础模板
                            sqlCmdTwo = sqlCmdTwo + string.Format(StringTable.Get(808261), EscapeSqlLiteral(dailyStyle.Text), EscapeSqlLiteral(dailyStyle.UserID));
                            sqlCmdTwo = sqlCmdTwo + string.Format(StringTable.Get(808791), EscapeSqlLiteral(dailyStyle.UserID));
                            //2.保存周报基础模板字段
                            List<WorkDailyField> workFields = JsonConvert.DeserializeObject<List<WorkDailyField>>
                                (dailyStyle.DailyFields);
                            // Each field passing the StyleID check adds one statement. A JSON
                            // value of null yields a null list, and the foreach then throws into
                            // the catch block.
                            foreach (var item in workFields)
                            {
                                if ((string.IsNullOrEmpty(item.StyleID) ? 1 : 0) == IntConstants.Get(148476))
                                {
                                    // Normalizes the flag to one of two table strings: a value
                                    // matching the compared string becomes the first, anything
                                    // else, including null, becomes the second.
                                    if (Convert.ToString(item.IsNeedActualSeconds) == StringTable.Get(30430))
                                    {
                                        item.IsNeedActualSeconds = StringTable.Get(79822);
                                    }
                                    else
                                    {
                                        item.IsNeedActualSeconds = StringTable.Get(79660);
                                    }
                                    // The slot order must match the placeholders of format 809143;
                                    // the other path fills the same format with getStyleId in the
                                    // slot that holds UserID here.
                                    object[] para = new object[IntConstants.Get(148480)];
                                    para[IntConstants.Get(148484)] = EscapeSqlLiteral(dailyStyle.UserID);
                                    para[IntConstants.Get(148488)] = EscapeSqlLiteral(item.StyleID);
                                    para[IntConstants.Get(148492)] = EscapeSqlLiteral((object)item.ModuleID);
                                    para[IntConstants.Get(148496)] = EscapeSqlLiteral((object)item.ModuleIdenty);
                                    para[IntConstants.Get(148500)] = EscapeSqlLiteral((object)item.ModuleUrl);
                                    para[IntConstants.Get(148504)] = EscapeSqlLiteral((object)item.IsNeedActualSeconds);
                                    sqlCmdTwo = sqlCmdTwo + string.Format(StringTable.Get(809143), para);
                                }
                            }

                            List<DailyStyleOfUser> dailyUsers =
                                JsonConvert.DeserializeObject<List<DailyStyleOfUser>>(dailyStyle.UsersOfStyle);

                            // Each user passing the UserId check adds a link row keyed by the
                            // template key, the user's department guid and the user id.
                            foreach (var item in dailyUsers)
                            {
                                if ((string.IsNullOrEmpty(item.UserId) ? 1 : 0) == IntConstants.Get(148508))
                                {
                                    sqlCmdTwo = sqlCmdTwo + string.Format
                                        (StringTable.Get(810047), EscapeSqlLiteral(dailyStyle.UserID), EscapeSqlLiteral((object)item.UserDeptGuid), EscapeSqlLiteral(item.UserId));
                                }
                            }
                        }
                        else
                        {
                            // This insert runs at once rather than in the batch, because the new
                            // template's id must be read back before its fields and users can
                            // reference it.
                            sqlCmdTwo = sqlCmdTwo + string.Format(StringTable.Get(811177), EscapeSqlLiteral(dailyStyle.Text), CurUserID);
                            if (AppDbContext(base.CurUserCode).ExecuteSql(sqlCmdTwo) > IntConstants.Get(148512))
                            {
                                // The template is read back by its name, and the id is taken from
                                // the first returned row.
                                string sqlStyle = string.Concat(StringTable.Get(812199), EscapeSqlLiteral(dailyStyle.Text), StringTable.Get(577750));
                                DataTable drObj = AppDbContext(base.CurUserCode).Query(sqlStyle).Tables[IntConstants.Get(148516)];
                                if (drObj.Rows.Count > IntConstants.Get(148520))
                                {
                                    string getStyleId = drObj.Rows[IntConstants.Get(148524)][StringTable.Get(741844)].ToString();
                                    // Clearing the text keeps the already-run insert out of the
                                    // final batch when the template row is found.
                                    sqlCmdTwo = "";

                                    List<WorkDailyField> workFields = JsonConvert.DeserializeObject<List<WorkDailyField>>
                                        (dailyStyle.DailyFields);
                                    foreach (var item in workFields)
                                    {
                                        if ((string.IsNullOrEmpty(item.StyleID) ? 1 : 0) == IntConstants.Get(148528))
                                        {
                                            if (Convert.ToString(item.IsNeedActualSeconds) == StringTable.Get(30430))
                                            {
                                                item.IsNeedActualSeconds = StringTable.Get(79822);
                                            }
                                            else
                                            {
                                                item.IsNeedActualSeconds = StringTable.Get(79660);
                                            }
                                            object[] obj = new object[IntConstants.Get(148532)];
                                            obj[IntConstants.Get(148536)] = getStyleId;
                                            obj[IntConstants.Get(148540)] = EscapeSqlLiteral(item.StyleID);
                                            obj[IntConstants.Get(148544)] = EscapeSqlLiteral((object)item.ModuleID);
                                            obj[IntConstants.Get(148548)] = EscapeSqlLiteral((object)item.ModuleIdenty);
                                            obj[IntConstants.Get(148552)] = EscapeSqlLiteral((object)item.ModuleUrl);
                                            obj[IntConstants.Get(148556)] = EscapeSqlLiteral((object)item.IsNeedActualSeconds);
                                            sqlCmdTwo = sqlCmdTwo + string.Format(StringTable.Get(809143), obj);
                                        }
                                    }
                                    List<DailyStyleOfUser> dailyUsers =
                                        JsonConvert.DeserializeObject<List<DailyStyleOfUser>>(dailyStyle.UsersOfStyle);
                                    foreach (var item in dailyUsers)
                                    {
                                        if ((string.IsNullOrEmpty(item.UserId) ? 1 : 0) == IntConstants.Get(148560))
                                        {
                                            sqlCmdTwo = sqlCmdTwo +
                                                string.Format
                                                (StringTable.Get(810047), getStyleId,
                                                EscapeSqlLiteral((object)item.UserDeptGuid), EscapeSqlLiteral(item.UserId));
                                        }
                                    }
                                }
                            }
                        }

                        // The whole batch goes through one ExecuteSql call, and success is
                        // reported only when the affected-row count exceeds the constant.
                        if (AppDbContext(base.CurUserCode).ExecuteSql(sqlCmdTwo) > IntConstants.Get(148564))
                        {
                            result.Code = IntConstants.Get(148568);
                            result.Msg = StringTable.Get(301749);
                        }
                    }
                    else
                    {
                        result.Msg = StringTable.Get(812355);
                    }
                }
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                // Database, cast and deserialization errors all surface here as the message of a
                // failed result.
                result.Msg = ex.Message;
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Returns one page of templates together with the total row count, serialized as JSON
        /// through ToPageData.
        /// </summary>
        public string GetDailyStyleTable(string styleName, string loginID, int page, int pageSize)
        {
            string whereSql = "";
            // Only styleName is URL-decoded; loginID is used as received.
            styleName = HttpUtility.UrlDecode(styleName);
            if ((string.IsNullOrEmpty(styleName) ? 1 : 0) == IntConstants.Get(148572))
            {
                // Each non-empty filter appends its own escaped fragment, so an empty whereSql
                // leaves both queries unfiltered.
                whereSql = string.Concat(whereSql, StringTable.Get(812374), EscapeSqlLiteral(styleName), StringTable.Get(98674));
            }
            if ((string.IsNullOrEmpty(loginID) ? 1 : 0) == IntConstants.Get(148576))
            {
                whereSql = whereSql + string.Format(StringTable.Get(812425), EscapeSqlLiteral(loginID));
            }
            // The count query and the page query are formatted with the same whereSql, so the
            // total matches the rows being paged.
            string sqlCmdOne = string.Format(StringTable.Get(813503), whereSql);
            // The offset is (page minus the constant) times pageSize; page and pageSize are ints
            // formatted directly into the SQL text.
            string sqlStrPage = string.Format(StringTable.Get(813901),
                whereSql, pageSize, (page - IntConstants.Get(148580)) * pageSize);

            DataTable subDt = AppDbContext(base.CurUserCode).Query(sqlStrPage).Tables[IntConstants.Get(148584)];
            // The page table and the cast count are merged before serialization, so a non-int
            // count throws here, with no catch in this method.
            return JsonConvert.SerializeObject
                (ToPageData(DataTableToDataTableWithRecordCount
                (subDt, (int)AppDbContext(base.CurUserCode).GetSingle(sqlCmdOne))));
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Strings are escaped the same way, while non-string values, including null, are returned
        /// unchanged to be formatted as they are.
        /// </summary>
        private static object EscapeSqlLiteral(object value)
        {
            string text = value as string;
            return text == null ? value : text.Replace("'", "''");
        }
        #endregion
    }
}
