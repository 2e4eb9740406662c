/*
 * Reads and writes Bluetooth print style rows in Sys_BluetoothPrintStyleTab, and Bluetooth print
 * team rows and team style rows in their own tables, over the CRMWEB connection. Each method
 * builds its SQL text by joining fixed fragments with values passed through ToSqlText. It then
 * creates its own DbHelperSQL, runs the statement, and returns JSON, either reader results or a
 * ResponseData status. Style rows are disabled rather than removed, and the listing query returns
 * only enabled rows. GetBluetoothPrintStyleOfSysID adds the PaperID and PreDeviationValue columns
 * if they are absent; other statements here name those columns.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

using BLL;
using DBUtility;
using static EVTAVIA.Controllers.RALMEVELManageController;


namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 蓝牙 设置打印
    /// </summary>
    public partial class WLTManageController : BaseController
    {

        #region  蓝牙 - 设置 - 打印

        /// <summary>
        /// 是否 打印单据类型 的 差异码
        /// </summary>
        /// <param name="billType"></param>
        /// <param name="differenceID"></param>
        /// <returns></returns>
        public bool GetPrintBillTypeDifferenceSet(string billType, string differenceID)
        {
            // Every method creates its own helper from the CRMWEB connection string instead of
            // sharing one instance.
            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            #region SQL语句

            // The query is built from five pieces, and only differenceID and billType go through
            // ToSqlText. The other values are enum members cast to int and quoted as text.
            string[] sqlStr = new string[5];
            // A row matches when its AttributeValue is the 全部 value or exactly differenceID. With
            // differenceID "3", rows stored as 全部 and rows stored as "3" are both counted.
            sqlStr[0] = @"
            SELECT COUNT(*) 
              FROM Sys_BluetoothPrintStyleTab
             WHERE PrintStyle = '" + (int)BluetoothPrintStyleType.差异数量 + @"'
               AND ( AttributeValue = '" + (int)DifferenceNumberType.全部 + @"'
                OR AttributeValue = '";
            sqlStr[1] = ToSqlText(differenceID);
            sqlStr[2] = @"' )
                AND DocumentType = '";
            sqlStr[3] = ToSqlText(billType);
            sqlStr[4] = @"'
                AND IsUsedPrintTemplate = '" + (int)ShowTemplateType.使用模板 + "'";

            #endregion

            // The scalar COUNT is converted by MathUtil.ToInt32.
            int count = MathUtil.ToInt32(mySqlHelper.ExecuteNonNumber(string.Concat(sqlStr)));

            // Returns true for one or more matching rows, so duplicate matches do not change the
            // answer.
            return count > 0;
        }

        /// <summary>
        /// 添加 或者更新 打印格式
        /// </summary>
        /// <param name="printStyle"></param>
        /// <returns></returns>
        public string SubmitBluetoothPrintStyle(BluetoothPrintStyle printStyle)
        {
            // The response starts as Failure, so a null printStyle returns Failure with no message
            // and runs no SQL.
            ResponseData response = new ResponseData { Status = ResponseStatus.Failure };

            if (printStyle != null)
            {
                string strJudge = string.Empty;

                DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

                // Checks for duplicates: the same AttributeValue within the same DocumentType.
                string strSql = @"
                SELECT COUNT(*) 
                  FROM Sys_BluetoothPrintStyleTab 
                 WHERE AttributeValue = '" + ToSqlText(printStyle.AttributeValue) + "' AND DocumentType = '" + ToSqlText(printStyle.DocumentType) + "'";

                // Only the exact, case-sensitive string "Edit" selects update. Any other value,
                // including null, inserts a new row.
                if (printStyle.OperateType == "Edit")
                {
                    // Excludes the row being edited, so saving it without changing its
                    // AttributeValue is not reported as a duplicate.
                    strSql = strSql + " AND SysID <> '" + ToSqlText(printStyle.SysID) + "'";

                    // {0} is the SysID used in WHERE. PrintStyle, ParentSysID and CreateBy are
                    // left unchanged on edit.
                    strJudge = StringUtil.Format(@"
                       UPDATE Sys_BluetoothPrintStyleTab 
                          SET AttributeValue         = '{1}', 
                              DocumentType           = '{2}', 
                              FontSize               = '{3}', 
                              Enabled                = '{4}',
                              ColumnWidth            = '{5}', 
                              LineCount              = '{6}', 
                              FontID                 = '{7}', 
                              Padding                = '{8}',
                              PreDeviationValue      = '{9}' 
                        WHERE SysID = '{0}'",
                               ToSqlText(printStyle.SysID), ToSqlText(printStyle.AttributeValue), ToSqlText(printStyle.DocumentType),
                               ToSqlText(printStyle.FontSize), ToSqlText(printStyle.Enabled), ToSqlText(printStyle.ColumnWidth),
                               ToSqlText(printStyle.LineCount), ToSqlText(printStyle.FontID), ToSqlText(printStyle.Padding),
                               ToSqlText(printStyle.PreDeviationValue));
                }
                else
                {
                    // The new key is a GUID in "N" format (32 hex digits, no hyphens). Any SysID
                    // the client sent is ignored on insert.
                    string sysID = Guid.NewGuid().ToString("N");
                    // CreateBy is taken from the controller's UserID, not from printStyle.
                    strJudge = StringUtil.Format(@"
                        INSERT INTO Sys_BluetoothPrintStyleTab 
                                    (SysID, AttributeValue, ParentSysID,
                                     PrintStyle, DocumentType, FontSize, Enabled,
                                     ColumnWidth, LineCount, FontID, Padding,
                                     CreateBy, PreDeviationValue)
                                     VALUES(
                                     '{0}', '{1}', '{2}',
                                     '{3}', '{4}', '{5}', '{6}', 
                                     '{7}', '{8}', '{9}', '{10}',
                                     '{11}', '{12}') ",
                               sysID, ToSqlText(printStyle.AttributeValue), ToSqlText(printStyle.ParentSysID),
                               ToSqlText(printStyle.PrintStyle), ToSqlText(printStyle.DocumentType), ToSqlText(printStyle.FontSize), ToSqlText(printStyle.Enabled),
                               ToSqlText(printStyle.ColumnWidth), ToSqlText(printStyle.LineCount), ToSqlText(printStyle.FontID), ToSqlText(printStyle.Padding),
                               ToSqlText(this.UserID), ToSqlText(printStyle.PreDeviationValue));
                }

                // The duplicate check runs first, and the update or insert is run only when it
                // finds zero rows.
                int count = MathUtil.ToInt32(mySqlHelper.ExecuteNonNumber(strSql));
                if (count > 0)
                {
                    // The message is only set on this branch. Success and plain Failure responses
                    // carry none.
                    response.Message = "该单据中名称或差异数量已存在,请重新设置.";
                }
                else
                {
                    // Success needs at least one affected row, so an Edit whose SysID matches no
                    // row returns Failure.
                    int result2 = mySqlHelper.ExecuteNonQuery(strJudge);

                    response.Status = result2 > 0 ? ResponseStatus.Success : ResponseStatus.Failure;
                }
            }

            return JsonHelper.ObjectToJSON(response);
        }

        /// <summary>
        /// 获取 打印格式 列表检索
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <param name="paperID">纸张</param>
        /// <returns></returns>
        public string GetBluetoothPrintStyleTab(string billType, string paperID)
        {
            // Built the same way as the difference query, with billType and paperID as the only
            // passed-in values.
            string[] item = new string[5];
            string strSQl = string.Empty;

            // Table and column names come from WebParameter. Only rows with PrintStyle 差异数量 and
            // Enabled 开启 are returned, so rows disabled by DeletedBluetoothPrintStyle drop out.
            item[0] = @"SELECT * FROM " + WebParameter.BluetoothPrintStyleTable + @" WHERE " + WebParameter.PrintStyle + " = '" + (int)BluetoothPrintStyleType.差异数量 + @"' AND " + WebParameter.DocumentType + " = '";
            item[1] = ToSqlText(billType);
            item[2] = "' AND PaperID = '";
            item[3] = ToSqlText(paperID);
            // Rows are ordered by AttributeValue, highest first.
            item[4] = "' AND " + WebParameter.Enabled + " = '" + (int)SystemStatus.开启 + @"' ORDER BY " + WebParameter.AttributeValue + " DESC";

            strSQl = string.Concat(item);

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            // The reader result is serialized as is, with no ResponseData wrapper.
            return JsonHelper.ObjectToJSON(mySqlHelper.ExecuteReader(strSQl));
        }

        /// <summary>
        /// 删除 打印格式
        /// </summary>
        /// <param name="sysID"></param>
        /// <returns></returns>
        public string DeletedBluetoothPrintStyle(string sysID)
        {
            ResponseData response = new ResponseData { Status = ResponseStatus.Failure };

            // Disables the row rather than removing it: Enabled becomes 关闭 and the row stays in
            // the table.
            string strSql = @"
            UPDATE Sys_BluetoothPrintStyleTab 
               SET Enabled = '" + (int)SystemStatus.关闭 + @"' 
             WHERE SysID = '" + ToSqlText(sysID) + "'";

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            int result = mySqlHelper.ExecuteNonQuery(strSql);

            // Returns Failure when no row has the given SysID.
            response.Status = result > 0 ? ResponseStatus.Success : ResponseStatus.Failure;

            return JsonHelper.ObjectToJSON(response);
        }

        /// <summary>
        /// 恢复 系统 打印格式
        /// </summary>
        /// <param name="sysID"></param>
        /// <returns></returns>
        public string RestoreSystemBluetoothPrintStyle(string sysID)
        {
            // A self-join copies ColumnWidth, LineCount and FontID into the target row from a row
            // whose ParentSysID equals the target's SysID. FontSize, Padding and PreDeviationValue
            // are not restored. If no such row exists, nothing is updated and Failure is returned.
            string strSql = @"
                   UPDATE Style 
                      SET Style.ColumnWidth = Source.ColumnWidth, 
                          Style.LineCount = Source.LineCount, 
                          Style.FontID = Source.FontID
                     FROM Sys_BluetoothPrintStyleTab AS Style
                    INNER JOIN Sys_BluetoothPrintStyleTab AS Source ON Source.ParentSysID = Style.SysID
                    WHERE Style.SysID = '" + ToSqlText(sysID) + "'";

            ResponseData response = new ResponseData { Status = ResponseStatus.Failure };

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            int result = mySqlHelper.ExecuteNonQuery(strSql);

            response.Status = result > 0 ? ResponseStatus.Success : ResponseStatus.Failure;

            return JsonHelper.ObjectToJSON(response);
        }

        /// <summary>
        /// 根据 打印格式 列表检索
        /// </summary>
        /// <param name="sysID"></param>
        /// <returns></returns>
        public string GetBluetoothPrintStyleOfSysID(string sysID)
        {
            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            StringBuilder strSql = new StringBuilder();

            #region Sql语句

            // COL_LENGTH is NULL only when the column does not exist, so each ALTER runs once and
            // later calls skip it.
            strSql.Append("IF COL_LENGTH('Sys_BluetoothPrintStyleTab', 'PaperID') IS NULL ");
            strSql.Append(" BEGIN ");
            strSql.Append("ALTER TABLE Sys_BluetoothPrintStyleTab ADD PaperID NVARCHAR(50) NULL ");
            strSql.Append(" END ");
            strSql.Append("IF COL_LENGTH('Sys_BluetoothPrintStyleTab', 'PreDeviationValue') IS NULL ");
            strSql.Append(" BEGIN ");
            strSql.Append("ALTER TABLE Sys_BluetoothPrintStyleTab ADD PreDeviationValue INT NULL ");
            strSql.Append(" END ");
            mySqlHelper.ExecuteNonQuery(strSql.ToString());

            strSql = new StringBuilder();
            // Runs on every call and sets only NULL PreDeviationValue cells to 0. Rows that
            // already have a value are untouched.
            strSql.Append("UPDATE Sys_BluetoothPrintStyleTab SET PreDeviationValue = 0 ");
            strSql.Append("WHERE PreDeviationValue IS NULL ");
            mySqlHelper.ExecuteNonQuery(strSql.ToString());

            #endregion

            // Exact match on SysID. The columns ensured above are included in the returned rows.
            string strQuery = "SELECT * FROM Sys_BluetoothPrintStyleTab WHERE SysID='" + ToSqlText(sysID) + "'";

            return JsonHelper.ObjectToJSON(mySqlHelper.ExecuteReader(strQuery));
        }

        /// <summary>
        /// 转义 SQL 字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlText(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal; for example,
            // a'b becomes a''b. Null returns null, which string concatenation and string.Concat
            // treat as empty, giving ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #endregion  蓝牙 - 设置 - 打印

        #region  蓝牙 - 班组 - 打印

        /// <summary>
        /// 获取 蓝牙打印班组 列
        /// </summary>
        /// <param name="teamName"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetBluetoothPrintTeamTab(string teamName, string userID)
        {
            // Substring match: a null or empty teamName gives '%%', which matches every name. A %
            // or _ in teamName is not changed by ToSqlText, so it still acts as a LIKE wildcard.
            string strSql = @"
            SELECT * FROM Sys_BluetoothPrintTeamTab WHERE Name LIKE '%" + ToSqlText(teamName) + "%'";

            // The creator filter is added only for a non-empty userID. Otherwise teams from every
            // creator are listed.
            if (string.IsNullOrEmpty(userID) == false)
            {
                strSql = strSql + " AND CreateBy = '" + ToSqlText(userID) + "'";
            }

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            // ORDER BY is added last so it follows the optional filter.
            return JsonHelper.ObjectToJSON(mySqlHelper.ExecuteReader(strSql + " ORDER BY DateCreated "));
        }

        /// <summary>
        /// 删除 蓝牙打印班组
        /// </summary>
        /// <param name="teamID"></param>
        /// <returns></returns>
        public string DeleteBlutoothPrintTeam(string teamID)
        {
            // Removes the team row outright, unlike the style rows above. Rows in
            // Sys_BluetoothPrintTeamStyleTab that point to this team are not touched here.
            string strSql = StringUtil.Format(@"
            DELETE FROM Sys_BluetoothPrintTeamTab WHERE SysID = '{0}'", ToSqlText(teamID));

            ResponseData response = new ResponseData { Status = ResponseStatus.Failure };

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            int result = mySqlHelper.ExecuteNonQuery(strSql);

            response.Status = result > 0 ? ResponseStatus.Success : ResponseStatus.Failure;

            return JsonHelper.ObjectToJSON(response);
        }

        /// <summary>
        /// 获取 蓝牙打印班组格式
        /// </summary>
        /// <param name="teamID"></param>
        /// <returns></returns>
        public string GetBluetoothPrintTeamStyle(string teamID)
        {
            // Returns the style rows belonging to one team, ordered by StepNumber.
            string strSql = @"
            SELECT * FROM Sys_BluetoothPrintTeamStyleTab WHERE ParentSysID = '" + ToSqlText(teamID) + "' ORDER BY StepNumber ";

            DbHelperSQL mySqlHelper = DbHelperSQL.CreateSqlHelper(WebConfigKey.CRMWEBConnStr(), ReflectionUtil.WebConfigKey.MakeMemberName(() => WebConfigKey.CRMWEBConnStr));

            return JsonHelper.ObjectToJSON(mySqlHelper.ExecuteReader(strSql));
        }

        #endregion  蓝牙 - 班组 - 打印
    }
}
