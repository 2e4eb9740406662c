/*
 * Serves the phone interface for employee attendance: it reads a user's attendance state for a
 * team, submits an attendance audit bill with its images and auditors, and reads a bill's images
 * and audit progress. Every SQL statement comes from an encoded template in M_ParamTableObject,
 * decoded with Base64UTF8Decode and filled by string.Format, with string arguments passed through
 * SqlText first. Queries run through DBHelperPub against the connection string resolved from the
 * given database name. Submission builds header, image and auditor statements and hands all three
 * to ExecuteTranListSql together; when that call does not return the expected success value, the
 * bill is passed to a revoke initializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 员工考勤
    /// </summary>
    public partial class Belrator_UserKaoQin
    {
        /// <summary>
        /// 获取员工考勤状态
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public DataTable GetUserKaoQinState(string DbName,string LoginID,string TeamID)
        {
            DataTable dt_return = new DataTable("PhoneTable");
            try
            {
                StringBuilder whererule = new StringBuilder();
                string sql;
                // Today's date, taken from the local clock, fills the date placeholder of the D7,
                // D8, D10 and DES templates.
                string CurDate = DateTime.Now.ToString("yyyy-MM-dd");
                DataTable dt3;

                // The first query decides the branch: if it returns any rows, the D9 result is
                // returned and no other query runs.
                sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D7), CurDate, SqlText(LoginID));
                dt_return = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), sql);
                if (dt_return.Rows.Count > M_BaseConst.CONSTVALUE0)
                {
                    sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D9), SqlText(LoginID), SqlText(TeamID));
                    dt_return = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), sql);
                    return dt_return;
                }
                // Reached only when the D7 query returned no rows; dt3 holds the D8 result and is
                // checked together with the D10 result below.
                sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D8), CurDate, SqlText(LoginID));
                dt3 = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), sql);
                whererule.Append(string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D10), CurDate, SqlText(TeamID), SqlText(LoginID)));

                dt_return = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), whererule.ToString());
                // Both D8 and D10 returned rows, so the DES result replaces the D10 table.
                if ((dt3.Rows.Count > M_BaseConst.CONSTVALUE0) && (dt_return.Rows.Count > M_BaseConst.CONSTVALUE0))
                {
                    sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.DES), CurDate, SqlText(TeamID), SqlText(LoginID));
                    dt_return = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), sql);
                    return dt_return;
                }
                // D8 returned rows but D10 returned none, so the D12 result is returned instead.
                if ((dt3.Rows.Count > M_BaseConst.CONSTVALUE0) && (dt_return.Rows.Count <= M_BaseConst.CONSTVALUE0))
                {
                    sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D12), SqlText(LoginID), SqlText(TeamID));
                    dt_return = DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(DbName), sql);
                    return dt_return;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged with its original stack trace; nothing is logged or wrapped
                // here.
                throw;
            }
            // Reached when D8 returned no rows; the caller gets the D10 result, which may be
            // empty.
            return dt_return;
        }

        /// <summary>
        /// 提交员工考勤审核单
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool SubmitUserKaoQinAuditBill(SubmitUserKaoQinAuditBillObject back)
        {
            // Positional arguments {0} to {18} of the D13 template, so their order must match its
            // placeholders. An empty or null Specification or Notes is replaced by the decoded X34
            // value, and index 4 is the current time in the CF6 format.
            var items = new object[]
			{
				SqlText(back.FileBillID),
               SqlText(back.UserKaoQinID),
               SqlText(back.HandleName),
               SqlText(back.DateTime),
               DateTime.Now.ToString(M_BaseString.Base64UTF8Decode(M_ParamTableObject.CF6)),
               SqlText(back.TeamID),
               SqlText(back.StartTime),
               SqlText(back.EndTime),
               SqlText(back.KaoQinType),
                SqlText(string.IsNullOrEmpty(back.Specification)?M_BaseString.Base64UTF8Decode(M_ParamTableObject.X34):back.Specification),
                SqlText(back.Favoure),
             SqlText(string.IsNullOrEmpty(back.Notes)?M_BaseString.Base64UTF8Decode(M_ParamTableObject.X34):back.Notes),
               SqlText(back.Submitter),
                   SqlText(back.CompanyRow),
                       SqlText(back.TeamRow),
                           SqlText(back.DeptRow),
                               SqlText(back.PositionRow),
                                   SqlText(back.Empl),
                                        SqlText(back.CreateBy)
			};
            var strSql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D13), items);
            PublicHelper cls = new PublicHelper();
            string strErrorMsg = "";
            // ImageDetail must not be null, since its Count is read directly; an empty list leaves
            // strErrorMsg empty.
            for (int u = M_BaseConst.CONSTVALUE0; u < back.ImageDetail.Count; u += M_BaseConst.CONSTVALUE1)
            {

                // Each image is saved under the submitter name, the decoded X34 value and its
                // zero-based index, and the first element returned by SaveImage is kept as the
                // stored reference.
                string DetailImage = cls.SaveImage(back.ImageDetail[u].ToString(), back.Submitter + M_BaseString.Base64UTF8Decode(M_ParamTableObject.X34) + u.ToString(), back.DbName)[M_BaseConst.CONSTVALUE0].ToString();
             
                // Despite its name, strErrorMsg collects one D15 statement per image, numbered
                // from 1, so the third image gets sequence 3.
                strErrorMsg = strErrorMsg + string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D15), SqlText(back.FileBillID), (u + M_BaseConst.CONSTVALUE1), SqlText(DetailImage));
            }
            string sqlfileBillDetailaduit = "";
            for (int s = M_BaseConst.CONSTVALUE0; s < back.AuditDetail.Count; s += M_BaseConst.CONSTVALUE1)
            {
                // Adds one CF8 statement per auditor with its sort value; AuditDetail must not be
                // null.
                sqlfileBillDetailaduit = sqlfileBillDetailaduit + string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.CF8), SqlText(back.FileBillID), SqlText(back.AuditDetail[s].Auditor), SqlText(back.AuditDetail[s].AuditSort));
            }
          
            var ls = new List<string>();
            ls.Add(strSql);
            ls.Add(strErrorMsg);
            ls.Add(sqlfileBillDetailaduit);
            // The header, image and auditor statements are passed to ExecuteTranListSql in one
            // call and in this order.
            object obj = DBHelperPub.ExecuteTranListSql(M_ConstKey.NorthwindConnectionString(back.DbName), ls);
            // Success is signalled only by the return value matching M_Const.CONST_SEGTXRETURN;
            // any other result goes to the else branch.
            if ((obj == M_Const.CONST_SEGTXRETURN))
            {
                return M_PublicClass.CONSTBOOLTRUE;
            }
            else
            {
                //撤回员工考勤审核和明细初始化
                SendMessageXG send = new SendMessageXG();
                // Passes the bill id, handler, submitter, two decoded constants, database name and
                // user name to the revoke initializer, with an empty final argument.
                SendMessageXG.Initialize_UserKaoQinExamineAppRevokedBills(send, back.FileBillID, back.HandleName, back.Submitter, M_BaseString.Base64UTF8Decode(M_ParamTableObject.CT0), M_BaseString.Base64UTF8Decode(M_ParamTableObject.A1452e), back.DbName, back.UserName, "");
                return M_PublicClass.CONSTBOOLFALSE;

            }
        }

        /// <summary>
        ///  获取员工考勤审核单单图片
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public DataTable GetUserKaoQinAuditBillImage(GetUserKaoQinAuditBillImageObject back)
        {
            // Returns the D16 query result for one bill id; it runs outside any transaction.
            string sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D16), SqlText(back.FileBillID));

            return DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(back.DbName), sql);
        
        }
        /// <summary>
        ///  获取员工考勤审核单审核进度
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public DataTable GetUserKaoQinAuditBillAuditDetail(GetUserKaoQinAuditBillImageObject back)
        {
            // Uses the same request type as the image lookup but the D16a template, which reads
            // the audit progress.
            string sql = string.Format(M_BaseString.Base64UTF8Decode(M_ParamTableObject.D16a), SqlText(back.FileBillID));

            return DBHelperPub.ExecuteTable(M_ConstKey.NorthwindConnectionString(back.DbName), sql);
        }

        private static object SqlText(object value)
        {
            string text = value as string;
            // Strings get each single quote doubled, so O'Neil becomes O''Neil; null and
            // non-string values are returned unchanged.
            return text == null ? value : text.Replace("'", "''");
        }
    }
}
