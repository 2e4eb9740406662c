/*
 * Serves controller actions that read and change message-type configuration rows and their
 * per-user assignments, then answers each call with a JSON string built by JsonHelper. The SQL
 * comes from encoded templates filled by string.Format, with numeric arguments passed through
 * ToSqlNumber and free text escaped by doubling single quotes. SetWeChatMessageTypeConfig also
 * keeps the scheduler in step: for a fixed list of message IDs, a successful update either stops
 * the task named from AgentSfx, JobNameSeparator and TaskName or re-registers it through
 * RegisterJob.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using DBUtility;
using BLL;
using Quartz;
using Quartz.Impl.AdoJobStore;
using LogHelper = DBUtility.LogHelper;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 获取微信消息类型配置
        /// </summary>
        public string GetWeChatMessageTypeConfig(string MessageID,string SetType,string SeachValue,int Page, int PageSize)
        {
            // Stays empty when no search text is given, so the formatted queries get an empty
            // filter slot.
            string seachWhere = string.Empty;

            if (!string.IsNullOrEmpty(SeachValue))
            {
                // Single quotes are doubled because the text is concatenated straight into SQL
                // rather than passed as a parameter.
                string seachText = SeachValue.Replace("'", "''");
                // Seven pieces are joined: four fixed fragments at even indexes, with the escaped
                // search text placed between them at indexes 1, 3 and 5.
                string[] strArr = new string[7];

                strArr[0] = CommUtility.base64Decode("6LWE5paZ5L+h5oGv");
                strArr[1] = seachText;
                strArr[2] = CommUtility.base64Decode("IHwgc3RhdHVzTmFtZSA=");
                strArr[3] = seachText;
                strArr[4] = CommUtility.base64Decode("IHwgbWVzc2FnZVR5cGVWYWx1ZU5hbWUg");
                strArr[5] = seachText;
                strArr[6] = CommUtility.base64Decode("5a+56LGh");

                seachWhere = string.Concat(strArr);
            }

            // The SetType value picks the branch: a paged list with a total count, or a
            // single-record lookup by MessageID.
            if (CommonFunction.IsQueryValid(SetType, CommUtility.base64Decode("OQ==")))
            {
                string commandText = string.Format(CommUtility.base64Decode("c2VsZWN0IGNvdW50KDEpIGZyb20gYV9VX01lc3NhZ2VUeXBlQ29uZmlnIHdoZXJlIG1lc3NhZ2VUeXBlVmFsdWU9NXt9"), ToSqlNumber(MessageID), seachWhere);
                // The count runs as a separate query before the page query; its scalar result is
                // cast straight to int.
                int totalCount = (int)DbHelperSQL.GetSingle(DbHelperSQL.GetConnectionString(DbHelperSQL.ConnectionStringQZL28, this.DbName), commandText);

                string strWhere = CommUtility.base64Decode("YS5GR0xvZ2luSUQgPSB1LkZHTG9naW5JRCBhbmQgYS5tZXNzYWdlVHlwZVZhbHVlPTV7MH0gb3JkZXIgYnkgaXNGaXhlZCBkZXNjLG9yZGVyTnVtYmVyIGFzYyxtZXNzYWdlVHlwZUlEIGFzYyBPT1NFVCB7MX0gUk9XUyBGRVRDSCBORVhUIHsyfSBST1dTIE9OTFk=");
                // The array order is MessageID digits, filter, page size, then row offset; the
                // template's placeholders decide where each one lands.
                object[] formatArgs = new object[4];
                formatArgs[0] = ToSqlNumber(MessageID);
                formatArgs[1] = seachWhere;
                formatArgs[2] = PageSize;
                // The offset counts skipped rows: Page 3 with PageSize 20 gives (3-1)*20 = 40, and
                // Page 1 gives 0.
                formatArgs[3] = (Page - 1) * PageSize;
                commandText = string.Format(strWhere, formatArgs);

                DataTable dt = DbHelperSQL.ExecuteDataTable(DbHelperSQL.GetConnectionString(DbHelperSQL.ConnectionStringQZL28, this.DbName), commandText);

                // The page rows and the separately counted total are wrapped together in one
                // envelope with status 1.
                return JsonHelper.ToJson(JsonHelper.SerializePageMsg(1, CommUtility.base64Decode("MQ=="), dt, totalCount));
            }
            else
            {
                // The record branch ignores SeachValue, Page and PageSize and returns the raw
                // table as JSON without the page envelope.
                string sql = string.Format(CommUtility.base64Decode("c2VsZWN0ICogZnJvbSBhX1VfTWVzc2FnZVR5cGVDb25maWcgd2hlcmUgbWVzc2FnZVR5cGVJRD17MH0="), ToSqlNumber(MessageID));
                DataTable dt = DbHelperSQL.ExecuteDataTable(DbHelperSQL.GetConnectionString(DbHelperSQL.ConnectionStringQZL28, this.DbName), sql);

                return JsonHelper.ToJson(dt);
            }
            
        }

        /// <summary>
        /// 删除用户消息配置
        /// </summary>
        public string DelWeChatMessageTypeOfUser(string LoginIDs)
        {
            // LoginIDs is turned into the list by Util.sqlWhereIntIn before it is placed into the
            // template.
            string strSql = string.Format(CommUtility.base64Decode("ZGVsZXRlIGZyb20gYV9VX01lc3NhZ2VUeXBlQ29uZmlnVXNlciB3aGVyZSBGR0xvZ2luSUQgaW4gKHswfSk="), Util.sqlWhereIntIn(LoginIDs));

            int n = DbHelperSQL.ExecuteNonQuery(DbHelperSQL.GetConnectionString(DbHelperSQL.ConnectionStringQZL28, this.DbName), strSql);

            // Success depends only on the affected-row count, so an ID list that matches nothing
            // reports failure.
            if (n > 0)
            {
                return JsonHelper.ToJson(JsonHelper.SerializeInvokeMsg(1, "", CommUtility.base64Decode("5Yig6Zmk5oiQ5Yqf")));
            }
            else
            {
                return JsonHelper.ToJson(JsonHelper.SerializeInvokeMsg(0, "", CommUtility.base64Decode("5Yig6Zmk5aSx6LSl")));
            }
        }

        /// <summary>
        /// 设置消息类型针对性用户
        /// </summary>
        public string SetWeChatMessageTypeOfUser(string MessageID, string UserScope, string LoginIDs)
        {
            // Starts as failure and changes only if the combined statement affects at least one
            // row.
            int resultType = 0;
            string label = CommUtility.base64Decode("6K6+572u5aSx6LSl");
            string sql = string.Empty;
            string strSql0 = string.Empty;
            string strSql1 = string.Empty;

            // The MessageID list checked here is the same one used in SetWeChatMessageTypeConfig;
            // a match sets isFixed to 1 and both extra fragments to the same value.
            int isFixed=0;
            if (CommonFunction.IsQueryValid(MessageID, CommUtility.base64Decode("NCw1LDYsNyw5LDEwLDEzLDE0LDE3LDE4LDE5LDIwLDIxLDIzLDI0LDI1LDI2LDI3LDI4LDI5LDMwLDMxLDMyLDMzLDM0LDM1LDEwNSwxMDYsMTA3LDEwOSwxMTA="))) {
                isFixed=1;
                strSql0 = CommUtility.base64Decode("MzAw");
                strSql1 = CommUtility.base64Decode("MzAw");
            }

            // The UserScope value chooses which of two statements starts the batch; the update
            // below is always appended after it.
            if (CommonFunction.IsQueryValid(UserScope, CommUtility.base64Decode("ODM="))) {
                sql = string.Concat(sql, string.Format(CommUtility.base64Decode("ZGVsZXRlIGZyb20gYV9VX01lc3NhZ2VUeXBlQ29uZmlnVXNlciB3aGVyZSBtZXNzYWdlVHlwZUlEPXswfTs="), ToSqlNumber(MessageID)));
            } else {
                sql = string.Concat(sql, string.Format(CommUtility.base64Decode("aW5zZXJ0IGludG8gYV9VX01lc3NhZ2VUeXBlQ29uZmlnVXNlciAobWVzc2FnZVR5cGVJRCxGR0xvZ2luSUQsYWRkVGltZSlzZWxlY3Qgezh9GkZHTG9naW5JRCxnZXRkYXRlKCkgIGZyb20gYV9VX1VzZXJJbmZvIHdoZXJlIEZHTG9naW5JRCBpbiAoezB9KSBhbmQgRkdMb2dpbklEIG5vdCBpbiAoc2VsZWN0IEZHTG9naW5JRCAgZnJvbSBhX1VfTWVzc2FnZVR5cGVDb25maWdVc2VyIHdoZXJlIG1lc3NhZ2VUeXBlSUQ9ezh9Owo="), ToSqlNumber(MessageID), Util.sqlWhereIntIn(LoginIDs)));
            }

            string sqlPrefix = sql;
            // Five arguments fill this template: MessageID digits, UserScope digits, isFixed, and
            // the two fragments, which stay empty for IDs outside the list.
            string updateSql = CommUtility.base64Decode("e3syfX0gdXBkYXRlIGFfVV9NZXNzYWdlVHlwZUNvbmZpZyB7MH17MX0=");
            object[] formatArgs = new object[5];
            formatArgs[0] = ToSqlNumber(MessageID);
            formatArgs[1] = ToSqlNumber(UserScope);
            formatArgs[2] = isFixed;
            formatArgs[3] = strSql0;
            formatArgs[4] = strSql1;
            sql = string.Concat(sqlPrefix, string.Format(updateSql, formatArgs));

            // Both statements go to the database in one ExecuteNonQuery call, and the single count
            // it returns decides the result.
            int n = DbHelperSQL.ExecuteNonQuery(DbHelperSQL.GetConnectionString(DbHelperSQL.ConnectionStringQZL28, this.DbName), sql);

            if (n > 0)
            {
                resultType = 1;
                label = CommUtility.base64Decode("6K6+572u5oiQ5Yqf");
            }

            return JsonHelper.ToJson(JsonHelper.SerializeInvokeMsg(resultType, "", label));

        }

        /// <summary>
        /// 更新消息类型配置
        /// </summary>
        public string SetWeChatMessageTypeConfig(string MessageID, string IsStop,string AutoSeedRule,string AutoSeedTime)
        {
            int resultType = 0;
            string label = CommUtility.base64Decode("6K6+572u5aSx6LSl");

            bool JobSucc = false;

            string condition = string.Empty;
            int messageType = 0;
            // Each optional setting is appended by passing the condition built so far as the first
            // format argument, so rule and time can both be added.
            if (!string.IsNullOrEmpty(AutoSeedRule))
            {
                condition = string.Format(CommUtility.base64Decode("e3swfSwgQXV0b1NlZWRSdWxlPSd7MX0n"), condition, AutoSeedRule.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(AutoSeedTime))
            {
                condition = string.Format(CommUtility.base64Decode("e3swfSwgQXV0b1NlZWRUaW1lPSd7MX0n"), condition, AutoSeedTime.Replace("'", "''"));        
            }

            // The defaults below are assigned after the condition has been built, so they reach
            // only the parameter object and not the SQL text.
            if (CommonFunction.IsQueryValid(MessageID, CommUtility.base64Decode("NCw1LDYsNyw5LDEwLDEzLDE0LDE3LDE4LDE5LDIwLDIxLDIzLDI0LDI1LDI2LDI3LDI4LDI5LDMwLDMxLDMyLDMzLDM0LDM1LDEwNSwxMDYsMTA3LDEwOSwxMTA=")))
            {
                messageType = 1;

                if (string.IsNullOrEmpty(AutoSeedRule))
                {
                    AutoSeedRule = CommUtility.base64Decode("MzAw");
                }
                if (string.IsNullOrEmpty(AutoSeedTime))
                {
                    AutoSeedTime= CommUtility.base64Decode("MzAw");
                }
            }

            string sql = string.Format(CommUtility.base64Decode("e3swfXVwZGF0ZSBhX1VfTWVzc2FnZVR5cGVDb25maWcgc2V0IGlzU3RvcD17MX0gd2hlcmUgbWVzc2FnZVR5cGVJRD17Mn0="), condition, ToSqlNumber(IsStop), ToSqlNumber(MessageID));

            using (DbContext db = DbContext.Create(DbHelperSQL.DefaultDatabase, this.DbName))
            {
                // The anonymous object supplies named values to DbContext.Execute, and JobSucc is
                // true only when at least one row changes.
                JobSucc = db.Execute(sql, new { MessageID, IsStop, AutoSeedRule, AutoSeedTime, messageType }, null, null, null) > 0;
            }
            
            if (JobSucc)
            {
                resultType = 1;
                label = CommUtility.base64Decode("6K6+572u5oiQ5Yqf");

                // Scheduler changes happen only after a successful update and only for the listed
                // IDs.
                if(CommonFunction.IsQueryValid(MessageID,CommUtility.base64Decode("NCw1LDYsNyw5LDEwLDEzLDE0LDE3LDE4LDE5LDIwLDIxLDIzLDI0LDI1LDI2LDI3LDI4LDI5LDMwLDMxLDMyLDMzLDM0LDM1LDEwNSwxMDYsMTA3LDEwOSwxMTA="))){
                    // An IsStop value matching the encoded constant stops the task, and any other
                    // value registers it again.
                    if (CommonFunction.IsQueryValid(IsStop, CommUtility.base64Decode("MA=="))) BaseController.StopTask(string.Concat(this.AgentSfx, JobNameSeparator, this.TaskName));
                    else RegisterJob();
                }

            }

            return JsonHelper.ToJson(JsonHelper.SerializeInvokeMsg(resultType, "", label));

        }

        /// <summary>
        /// 注册调度任务
        /// </summary>
        private void RegisterJob()
        {
            // Failures are logged and swallowed, so the caller still reports success after a
            // committed update.
            try
            {
                var jobGroup = this.JobGroup;

                // The task is stopped before being added under the same name, so registering again
                // replaces the existing job rather than adding a second one.
                BaseController.StopTask(string.Concat(this.AgentSfx, JobNameSeparator, this.TaskName));

                BaseController.AddJob(string.Concat(this.AgentSfx, JobNameSeparator, this.TaskName), jobGroup);

            }
            catch (Exception ex)
            {
                LogHelper.Error(CommUtility.base64Decode("5a6a5pe26KeE5YiS5oql6ZSZ"), ex.ToString());
            }
        }

        /// <summary>
        /// Removes every non-digit character, and null becomes an empty string; "12a3" gives "123"
        /// and "-5" gives "5".
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return Regex.Replace(value ?? string.Empty, @"[^\d]", string.Empty);
        }
  
    }
}
