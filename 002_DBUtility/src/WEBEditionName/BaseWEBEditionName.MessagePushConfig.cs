/*
 * Builds one SQL command text from resource string fragments chosen by the edit type, then runs it
 * against the named database inside a single transaction. The caller's DTO supplies both the edit
 * type and the values bound to the statement, and the description case may adjust the DTO's
 * ConfigIndex before execution. The method returns true when the statement runs and commits. On
 * any failure it rolls back and rethrows, so callers see an exception rather than false.
 */
using Model;
using static Model.JsonClass;
using PushEditTypeEnum = Model.JsonClass.PushConfigItemEnum;
using Singletons;
using System;
using System.Data;
using System.Text;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region 消息推送模块
        /// <summary>
        /// 修改消息推送模块下的单条发送配置内容
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="data">參數</param>
        /// <returns></returns>
        public bool EditMessagePushConfigData(string DbName, EditMessagePushConfigDataInputDto data)
        {
            // Starts false but is only returned after a successful commit, because every failure
            // path leaves the method through the rethrow.
            bool IsOK = false;
            StringBuilder fields = new StringBuilder();
            // These two fragments open the command for every edit type, including unmatched ones,
            // so the per-case fragments below are appended after them.
            fields.Append(StringResources.GetString(2231759));
            fields.Append(StringResources.GetString(2231895));
            // Each case appends its own fixed sequence of fragments. Order matters because the
            // text is plain concatenation, and several fragments are reused in more than one case.
            switch (data.itype)
            {
                case PushEditTypeEnum.edit_messagepush_configdata_desc:
                    // Applies to the description edit only. If ConfigIndex equals the first
                    // constant it becomes the second; any other value passes through unchanged.
                    // This writes back into the caller's DTO, so the caller sees the substituted
                    // value after the call.
                    data.ConfigIndex = data.ConfigIndex != IntConstants.GetInt(72460) ? data.ConfigIndex : IntConstants.GetInt(72464);
                    fields.Append(StringResources.GetString(2232111));
                    fields.Append(StringResources.GetString(2232128));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2232419));
                    fields.Append(StringResources.GetString(2232599));
                    fields.Append(StringResources.GetString(2232622));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2232782));
                    fields.Append(StringResources.GetString(2232944));
                    break;
                // The title edit appends a longer fragment sequence than the description edit but
                // leaves ConfigIndex as supplied.
                case PushEditTypeEnum.edit_messagepush_configdata_title:
                    fields.Append(StringResources.GetString(2232111));
                    fields.Append(StringResources.GetString(2233128));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2233207));
                    fields.Append(StringResources.GetString(2232599));
                    fields.Append(StringResources.GetString(2233387));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2232782));
                    fields.Append(StringResources.GetString(2233470));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2233654));
                    fields.Append(StringResources.GetString(2233872));
                    fields.Append(StringResources.GetString(2234022));
                    fields.Append(StringResources.GetString(2234158));
                    fields.Append(StringResources.GetString(2234422));
                    fields.Append(StringResources.GetString(2234566));
                    fields.Append(StringResources.GetString(2234158));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2234746));
                    fields.Append(StringResources.GetString(2234809));
                    fields.Append(StringResources.GetString(2234842));
                    fields.Append(StringResources.GetString(2234907));
                    fields.Append(StringResources.GetString(2234940));
                    fields.Append(StringResources.GetString(2234977));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2235010));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2234022));
                    fields.Append(StringResources.GetString(2234158));
                    break;
                // The jump-type edit builds the longest sequence and, like the title edit, does
                // not alter ConfigIndex.
                case PushEditTypeEnum.edit_messagepush_configdata_jumptypeact:
                    fields.Append(StringResources.GetString(2235087));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2235333));
                    fields.Append(StringResources.GetString(2235615));
                    fields.Append(StringResources.GetString(2235829));
                    fields.Append(StringResources.GetString(2236097));
                    fields.Append(StringResources.GetString(2236176));
                    fields.Append(StringResources.GetString(2231224));
                    fields.Append(StringResources.GetString(2236223));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2236272));
                    fields.Append(StringResources.GetString(2236448));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2233654));
                    fields.Append(StringResources.GetString(2233872));
                    fields.Append(StringResources.GetString(2234022));
                    fields.Append(StringResources.GetString(2236634));
                    fields.Append(StringResources.GetString(2234422));
                    fields.Append(StringResources.GetString(2234566));
                    fields.Append(StringResources.GetString(2236634));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2236900));
                    fields.Append(StringResources.GetString(2236965));
                    fields.Append(StringResources.GetString(2237000));
                    fields.Append(StringResources.GetString(2237067));
                    fields.Append(StringResources.GetString(2237102));
                    fields.Append(StringResources.GetString(2237141));
                    fields.Append(StringResources.GetString(2237158));
                    fields.Append(StringResources.GetString(2237285));
                    fields.Append(StringResources.GetString(2237481));
                    fields.Append(StringResources.GetString(2237821));
                    fields.Append(StringResources.GetString(2238095));
                    fields.Append(StringResources.GetString(2238138));
                    fields.Append(StringResources.GetString(2238161));
                    fields.Append(StringResources.GetString(2230304));
                    fields.Append(StringResources.GetString(933885));
                    fields.Append(StringResources.GetString(2235010));
                    fields.Append(StringResources.GetString(2232332));
                    fields.Append(StringResources.GetString(2234022));
                    fields.Append(StringResources.GetString(2236634));
                    break;
                // For any unlisted itype nothing is appended, so the executed text is only the two
                // opening fragments.
                default:
                    break;
            }
            // The context is created before the try, so a failure here is not covered by the
            // rollback or dispose logic below.
            DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), DbName);
            try
            {
                try
                {
                    // The transaction is opened before Execute so the statement and commit form
                    // one unit that can be rolled back together.
                    context.BeginTransaction();
                    // ItemId, EditValue and ConfigIndex are the only values supplied to the
                    // statement. The result of Execute is not checked, so a statement affecting
                    // zero rows still counts as success.
                    var result = context.Execute(fields.ToString(), new { data.ItemId, data.EditValue, data.ConfigIndex }, context.Transaction, null, null);
                    // Set before Commit. If Commit throws, the catch resets it, and the rethrow
                    // means it is never returned.
                    IsOK = true;
                    context.Commit();//提交事务
                }
                catch (Exception ex)
                {
                    IsOK = false;
                    // Rollback only runs when a transaction is still open, which covers failures
                    // both in Execute and in Commit.
                    if (context.IsInTransaction) context.Rollback();
                    // Rethrows to the caller after cleanup, so the outer finally still disposes
                    // the context.
                    throw ex;
                }
            }
            finally
            {
                // Runs on both the success and the failure paths, releasing the context after
                // commit or after rollback.
                if (context != null) context.Dispose();//释放
            }
            // In practice this is true whenever the method returns normally.
            return IsOK;
        }
        #endregion 消息推送模块
    }
}
