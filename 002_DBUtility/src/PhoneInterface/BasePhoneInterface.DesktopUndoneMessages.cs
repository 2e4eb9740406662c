/*
 * Phone-interface helpers that build SQL text, run it through CloundHelper against the database
 * the caller names, and return tables, flags or strings. Most text inputs pass through
 * EscapeSqlLiteral, which doubles single quotes before they are placed inside quoted literals. The
 * methods share no state: each call builds its own statement and makes one or two database calls.
 */
using static Model.JsonClass;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取当前用户的待处理消息
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public DataTable GetDesktopUndoneMessage(GetDesktopUndoneMessage back, ref string NoticeBills)
        {
            // The four parts stay empty unless SingleComTypeID and LoginID are both non-empty and
            // the type is "Alert" or "New", so any other input formats a row with blank fields.
            string strTitle = "";
            string strMessage = "";
            string strBillsID = "";
            string strTime = "";

            if (!string.IsNullOrEmpty(back.MainParams.SingleComTypeID))
            {
                if (!string.IsNullOrEmpty(back.MainParams.LoginID))
                {
                    if (back.MainParams.SingleComTypeID.Equals("Alert"))
                    {
                        strMessage = "单据审核提醒";
                        // strTitle starts empty, so for a LoginID of u1 the title becomes -u1'
                        // with the trailing apostrophe kept as text.
                        strTitle = strTitle + "-" + EscapeSqlLiteral(back.MainParams.LoginID) + "'";
                        strTime = "";
                        strBillsID = "-" + EscapeSqlLiteral(back.MainParams.LoginID) + "'";
                    }
                    else if (back.MainParams.SingleComTypeID.Equals("New"))
                    {
                        strMessage = string.Format("新建申请！ ");
                        strTitle = strTitle + "-" + EscapeSqlLiteral(back.MainParams.LoginID) + "'";
                        strTime = "";
                        strBillsID = strBillsID + "-" + EscapeSqlLiteral(back.MainParams.LoginID) + "'";
                    }
                }
            }
            // Doubled braces are string.Format escapes for literal { and }, so only {0} to {4} are
            // replaced.
            string col = @"[
                                {{
                                    'Title': '{0}',
                                    'MessageBody': '{1}',
                                    'MessageBodyKey1': '{2}',
                                    'MessageTime': '{3}',
                                    'ReadMessageType': '',
                                    'IsRead': 0,
                                    'SendType': '',
                                    'ReceiverID': '{4}'
                                }}
                            ]";
            // The fifth slot is never assigned, so {4} formats as an empty string and ReceiverID
            // comes out blank.
            object[] cus = new object[5];
            cus[0] = strTitle;
            cus[1] = strMessage;
            cus[2] = strBillsID;
            cus[3] = strTime;
            string sql = string.Format(col, cus);

            // The formatted text is passed to ExecDataTable as the statement, and that result is
            // what the method returns.
            DataTable infoTab = CloundHelper.ExecDataTable(back.MainParams.DbName, $"{sql}");
            // A second query counts ZZTB_SingleCom rows addressed to LoginID; this count is
            // reported separately from the returned table.
            sql = string.Format("select COUNT(*) from ZZTB_SingleCom where ToZZUserID='{0}'", EscapeSqlLiteral(back.MainParams.LoginID));

            DataTable billTab = CloundHelper.ExecDataTable(back.MainParams.DbName, $"{sql}");
            // COUNT(*) always yields one row, so Rows[0][0] exists, and the count is handed back
            // as text through the ref parameter.
            NoticeBills = $"{billTab.Rows[0][0]}";
            return infoTab;//返回待办消息
        }

        /// <summary>
        /// 物料采购管理 判断线边仓锁库是否已经完成 true已完成 不可锁库 false 未完成 可以锁库；
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BTypeRecID"></param>
        /// <returns></returns>
        public bool GetIsLock(string DbName, int BTypeRecID)
        {
            // BTypeRecID is an int, so it is interpolated directly into the quoted literal without
            // escaping.
            string sql = string.Format($"select * from ESC_BType_Note u where u.BTypeRecID=('{BTypeRecID}') and u.FinishedFlag =1 ");
            //调用API
            DataTable tb = CloundHelper.ExecDataTable(DbName, $"{sql}");

            // Any matching row with FinishedFlag = 1 means the note is finished, so the method
            // returns true (cannot lock).
            if (tb.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 生成领用单
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public string InsertData(InsertBTypeNoteRootObject m)
        {
            string txt = "Something is wrong.Please reopen EVNEVEX Tools.";
            string dateTime, sql;
            DateTime time = DateTime.Now;
            // The same millisecond-precision timestamp is both sent to the procedure and returned
            // on success, so the caller gets the exact value stored.
            dateTime = ClassLibrary.CommClass.Date_to_Standard(ref time, "yyyy-MM-dd HH:mm:ss.fff");
            // Arguments are passed by position to ESC_BType_Note_Ins, so their order must match
            // the procedure's parameter list.
            sql = $@"exec ESC_BType_Note_Ins '{EscapeSqlLiteral(m.InsertDetail.TaskName)}','{EscapeSqlLiteral(m.InsertDetail.Comment)}','{m.InsertDetail.BTypeID}','{dateTime}','{EscapeSqlLiteral(m.InsertDetail.ClothingTypeID)}','{EscapeSqlLiteral(m.InsertDetail.CLDID)}','{EscapeSqlLiteral(m.InsertDetail.DeptID)}'";

            //调用API

            txt = CloundHelper.RunJSON(m.MainParams.DbName, sql) > 0 ? dateTime : "Something is wrong.Please reopen EVNEVEX Tools.";
            // Holds the timestamp when RunJSON returned a positive value, otherwise the fixed
            // error text.
            return txt;
        }

        /// <summary>
        /// 完成单据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="NoteID"></param>
        /// <param name="Comment"></param>
        /// <returns></returns>
        public bool FinishData(string DbName, string LoginID, string NoteID, string Comment)
        {

            bool result = false;

            string dateTime;
            DateTime time = DateTime.Now;
            dateTime = ClassLibrary.CommClass.Date_to_Standard(ref time, "yyyy-MM-dd HH:mm:ss.fff");

            // Argument order (login, time, comment, note id) must match ESC_FinishNote's
            // parameters.
            string sql = $@"exec ESC_FinishNote '{EscapeSqlLiteral(LoginID)}','{dateTime}','{EscapeSqlLiteral(Comment)}','{EscapeSqlLiteral(NoteID)}'";

            // Only a positive result from RunJSON counts as success; zero or negative gives false.
            result = CloundHelper.RunJSON(DbName, sql) > 0 ? true : false;
            return result;
        }

        /// <summary>
        /// 获取产品参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetPTypeImageList(GetPTypeImageRootListObject model)
        {
            // Each PTypeRecID is quoted, so IDs 1 and 2 become '1','2'. At least one ID is
            // required; the model's DBNAME names the database.
            string PTypeIDS = string.Join(",", model.PTypeRecIDs.Select(x => "'" + EscapeSqlLiteral(x.ToString()) + "'"));
            string sql = $"SELECT * FROM ESC_PType_Image where PTypeID in ({PTypeIDS})";
            //调用API
            return CloundHelper.ExecDataTable(model.DBNAME, sql);
        }

        /// <summary>
        /// 判断数据源是否正常
        /// </summary>
        /// <param name="DbName">数据源</param>
        /// <returns></returns>
        public string BusinessReportDataSource(string DbName)
        {

            DataTable Tab = DataHelper.CreateDataTable();
            // "正常" is kept when no row matches; if the query throws, the catch below returns the
            // exception message instead.
            string str = "正常";

            try
            {
                // Picks the ZLModel row with the largest nonzero KeyValue; with KeyValues 0, 3 and
                // 7 it reads the row with 7.
                string sql = $"select * from BaseType where TableName='ZLModel' and KeyValue=(select max(KeyValue)from BaseType where TableName='ZLModel' and KeyValue!=0)";

                Tab = CloundHelper.ExecDataTable(DbName, $"{sql}");
                if (Tab.Rows.Count > 0)
                {
                    // UseFlag is returned as its text form, replacing the default.
                    str = $"{Tab.Rows[0]["UseFlag"]}";
                }

            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            return str;
        }

        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetDocumentsClass(string DbName, string ParID, string LoginID)
        {
            // Only ParID filters the query; LoginID is accepted but not used.
            string sql = string.Format("SELECT * FROM CompetenceTreeForAppNew WHERE ParentID='{0}' and UseFlag=1 and CompetenceFlag=1", EscapeSqlLiteral(ParID));
            //调用API
            return CloundHelper.ExecDataTable(DbName, sql);
        }

        /// <summary>
        /// 领取取消
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="loginid"></param>
        public bool DeleteBelrator_PtypeCollection(string DbName, string loginid)
        {
            StringBuilder strSql = new StringBuilder();
            // Append returns the same builder, so strSql1 and strSql are one instance and both
            // appends land in strSql.
            StringBuilder strSql1 = strSql.Append($"DELETE [ESC_Coll_PType_ID_ZB] ");
            strSql1.Append($" WHERE UserIDS = '{EscapeSqlLiteral(loginid)}'");
            // A positive result is taken as rows removed; if nothing matched the user, the method
            // returns false.
            int i = CloundHelper.RunJSON(DbName, strSql.ToString());
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so null input yields "" and does not
        /// throw.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            string text = Convert.ToString(value);
            // Doubling quotes keeps the value inside its literal: a'b becomes a''b.
            return text.Replace("'", "''");
        }
    }
}
