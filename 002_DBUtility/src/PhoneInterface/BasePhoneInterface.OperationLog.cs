/*
 * Writes one operation-log row for a branch and reports whether the insert affected any rows. It
 * stamps the creation time and shortens ParamsJson and Memo when they exceed configured limits. It
 * then looks up the tool name for ToolCode. For one module it rebuilds Memo from the interface
 * name, user, tool name and outcome. The lookup must come first because the rebuilt Memo embeds
 * ToolName. The insert runs on a second database context opened after the Memo is settled.
 */
using Dapper;
using static Model.JsonClass;
using Singletons;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool GetOpertion(Belrator_LogModel model)
        {
            // Stays false unless the insert reports affected rows.
            bool result = false;
            // Overwrites any caller-supplied CreateTime with text formatted by a stored pattern,
            // so the row keeps a string, not a DateTime.
            model.CreateTime = DateTime.Now.ToString(StringResources.GetString(102813));
            // Captures the original Memo before trimming, or empty when null, so the "True" checks
            // below search the full text.
            string msg = model.Memo ?? string.Empty;
            #region 判断插入数据长度
            if (String.IsNullOrEmpty(model.ParamsJson) == false)
            {
                // Only a ParamsJson longer than the limit is replaced; null or empty values pass
                // through unchanged. The kept slice uses its own start and length constants.
                if (model.ParamsJson.Length > IntConstants.GetInt(205580))
                {
                    model.ParamsJson = model.ParamsJson.Substring(IntConstants.GetInt(205584), IntConstants.GetInt(205588));
                }
            }
            #endregion
            #region 判断插入数据长度
            if (String.IsNullOrEmpty(model.Memo) == false)
            {
                // Memo gets the same rule with separate constants; failure memos below append this
                // trimmed value, not msg.
                if (model.Memo.Length > IntConstants.GetInt(205596))
                {
                    model.Memo = model.Memo.Substring(IntConstants.GetInt(205600), IntConstants.GetInt(205604));
                }
            }
            #endregion
            // BranchId picks the branch for the context; this first context only reads the tool
            // name and is disposed before the memo work.
            using (var con = new DbContext(ConnectionStringProvider.GetConnection(), model.BranchId))
            {
                // ToolCode is passed through EscapeSqlLiteral and placed between two stored
                // fragments; string.Format has no arguments here, so the concatenated text is used
                // as is.
                string toolSql = string.Format(StringResources.GetString(7567909) + EscapeSqlLiteral(model.ToolCode) + StringResources.GetString(7568147));
                // ToolName is replaced by the lookup result, which the memos embed and the insert
                // stores.
                model.ToolName = con.ExecuteSingle<string>("", toolSql, null, null, null, CommandType.Text);
            }


            //拼接工具操作备注
            if (model.Module == StringResources.GetString(44253))
            {
                string OperStr = model.InterfaceName;
                // Each branch matches InterfaceName to a stored name and builds Memo as prefix,
                // UserId, action text, ToolName, then outcome text. An unmatched name keeps the
                // trimmed Memo.
                if (OperStr == StringResources.GetString(7568206))
                {
                    // The check is case-sensitive, so an original memo of "true" takes the failure
                    // branch.
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568365) + model.ToolName + StringResources.GetString(7568386);
                    }
                    else
                    {
                        // On failure the trimmed original Memo follows the outcome text.
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568365) + model.ToolName + StringResources.GetString(7568401) + model.Memo;
                    }
                }
                else if (OperStr == StringResources.GetString(7568227))
                {
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568424) + model.ToolName + StringResources.GetString(7568445);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568424) + model.ToolName + StringResources.GetString(7568462) + model.Memo;
                    }
                }
                else if (OperStr == StringResources.GetString(7568244))
                {
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568487) + model.ToolName + StringResources.GetString(7568508);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568487) + model.ToolName + StringResources.GetString(7568525) + model.Memo;
                    }
                }
                else if (OperStr == StringResources.GetString(7568259))
                {
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568550) + model.ToolName + StringResources.GetString(7568571);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568550) + model.ToolName + StringResources.GetString(7568590);
                    }
                }
                else if (OperStr == StringResources.GetString(7568278))
                {
                    if (msg.Contains("True"))
                    {
                        // This interface uses its own prefix; its failure text omits ToolName and
                        // appends the untrimmed msg.
                        model.Memo = StringResources.GetString(7568609) + model.UserId + StringResources.GetString(7568618) + model.ToolName + StringResources.GetString(7568637);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568609) + model.UserId + StringResources.GetString(7568654) + msg;
                    }
                }
                else if (OperStr == StringResources.GetString(7568295))
                {
                    // This interface writes one fixed memo whatever the outcome.
                    model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568681) + model.ToolName + StringResources.GetString(7568700);
                }
                else if (OperStr == StringResources.GetString(7568318))
                {
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568709) + model.ToolName + StringResources.GetString(7568732);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568709) + model.ToolName + StringResources.GetString(7568745) + model.Memo;
                    }
                }
                else if (OperStr == StringResources.GetString(7568335))
                {
                    if (msg.Contains("True"))
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568764) + model.ToolName + StringResources.GetString(7568787);
                    }
                    else
                    {
                        model.Memo = StringResources.GetString(7568358) + model.UserId + StringResources.GetString(7568764) + model.ToolName + StringResources.GetString(7568800);
                    }
                }
            }
            // Only these eight fields reach the insert. BranchId is used only to choose the
            // connection, and ToolCode is not stored.
            var p = new
            {
                CreateTime = model.CreateTime,
                Module = model.Module,
                InterfaceName = model.InterfaceName,
                UserId = model.UserId,
                ToolName = model.ToolName,
                CameraNo = model.CameraNo,
                Memo = model.Memo,
                ParamsJson = model.ParamsJson
            };
            // A new context is opened, so the lookup and the insert do not share a connection.
            using (var con = new DbContext(ConnectionStringProvider.GetConnection(), model.BranchId))
            {
                string logSql = string.Format(StringResources.GetString(7568813));
                // Any positive affected-row count counts as success and zero as failure.
                // Exceptions from the insert are not caught here.
                if (con.Execute(logSql, p) > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            // True only when the insert wrote at least one row.
            return result;
        }
    }
}
