/*
 * Replaces the whole Initial_Belrator_UserLimit table with the given list. It builds one SQL
 * script, a DELETE followed by one INSERT per item, and runs it in a single DAL.ExecuteNonQuery
 * call; any exception is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WELRENIX
{
    public partial class Install
    {
        public bool SetBelrator_UserLimit(List<Initial_Belrator_UserLimitNewModel> limitmodel)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // The DELETE comes first so the inserts rebuild the table from scratch; with an
                // empty list the script holds only this statement.
                sb.Append("DELETE FROM Initial_Belrator_UserLimit;");
                for (int i = 0; i < limitmodel.Count; i++)
                {
                    sb.Append("INSERT INTO Initial_Belrator_UserLimit(LimitCode,LimitName,ParentCode,SortIndex,LimitType,LimitLevel,IsShow,IsEnable,IsAdd,IsEdit,IsDelete,IsQuery,IsExport,IsImport,IsPrint,IsAudit,IsDownload,IsUpload,Icon,Remark)");
                    // SortIndex comes from list position, not the model, so the third item is
                    // stored with 3.
                    sb.AppendFormat(" VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}');",
                        EscapeUserLimitText(limitmodel[i].LimitCode),
                        EscapeUserLimitText(limitmodel[i].LimitName),
                        EscapeUserLimitText(limitmodel[i].ParentCode),
                        i + 1,
                        limitmodel[i].LimitType,
                        limitmodel[i].LimitLevel,
                        limitmodel[i].IsShow,
                        limitmodel[i].IsEnable,
                        limitmodel[i].IsAdd,
                        limitmodel[i].IsEdit,
                        limitmodel[i].IsDelete,
                        limitmodel[i].IsQuery,
                        limitmodel[i].IsExport,
                        limitmodel[i].IsImport,
                        limitmodel[i].IsPrint,
                        limitmodel[i].IsAudit,
                        limitmodel[i].IsDownload,
                        limitmodel[i].IsUpload,
                        EscapeUserLimitText(limitmodel[i].Icon),
                        EscapeUserLimitText(limitmodel[i].Remark));
                }
                // Echoes the full script to the console before it runs.
                Console.WriteLine(sb.ToString());
                // Success means the DAL call returned a count above zero.
                return DAL.ExecuteNonQuery(sb.ToString()) > 0;
            }
            catch (Exception e)
            {
                // A null list also ends up here, since reading Count throws.
                RALMEVELLog.WriteLogMsg("InitLogFile", new string[] { "异常：", e.Message });
                return false;
            }
        }

        private static string EscapeUserLimitText(string value)
        {
            // Doubling each single quote turns it's into it''s so the value stays inside its
            // quotes. Null stays null, which AppendFormat writes as nothing, giving an empty
            // quoted string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
