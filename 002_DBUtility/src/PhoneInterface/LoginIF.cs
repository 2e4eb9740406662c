/*
 * Handles login checking, password change and a bill-type name check for the phone interface, each
 * against the database named by DbName. GetLogin and the update step of UpdatePassword pack a
 * procedure name and its arguments into one semicolon-joined string that DataDBService runs. The
 * password lookup and BillNameGrasp issue SQL directly. Each call creates its own service or
 * context, so no state is shared between calls.
 */
using DBUtility.PhoneInterface;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using Dapper;
using DBUtility;
using static Model.JsonClass;
using System.Web.Caching;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Web.Hosting;
using System.Xml.Serialization;
using Model;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 登录
    /// </summary>
    public partial class LoginIF
    {
        public LoginIF()
        {
        }
        /// <summary>
        /// 验证登录
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="UserID"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public bool GetLogin(string DbName, string UserID, string PassWord)
        {
            bool blTrue = false;
            // Slots 0 to 3 are overwritten below and slots 4 to 10 keep their literal text, so
            // user u1 with password p gives
            // HH_Login;u1;2;p;PassWord;Param5;Param6;Param7;Param8;Param9;Param10.
            string[] parameters = { "DbName", "H_PName", "H_Key", "UserID", "PassWord", "Param5", "Param6", "Param7", "Param8", "Param9", "Param10" };
            parameters[0] = "HH_Login";
            parameters[1] = UserID;
            parameters[2] = "2";
            parameters[3] = PassWord;
            string strWhere = string.Join(";", parameters);

            DataTable dtUserGCLB = new DataDBService().GetDataTable(DbName, strWhere);
            // Login succeeds only when HH_Login returns at least one row; an empty table yields
            // false.
            if (dtUserGCLB.Rows.Count > 0)
            {
                blTrue = true;
            }
            return blTrue;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="userid"></param>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        public string UpdatePassword(string DbName, string userid, string oldpwd, string newpwd)
        {
            // Stays empty when no Users row matches the UID, so in that case callers get an empty
            // string rather than a message.
            string errorstr = "";


            // 修改密码前 获取原密码 对比
            string sql = string.Format(@"SELECT * FROM Users where UID = '{0}'", userid == null ? null : userid.Replace("'", "''"), "");
            DataTable dt = new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), sql, null);
            // 存在
            if (dt.Rows.Count > 0)
            {
                // 修改密码前 判断原密码是否正确
                if (Utils.ObjToString(dt.Rows[0]["UPWD"]) == oldpwd)
                {


                    // Slots 5 and 6 stay null and string.Join writes them as empty, so new
                    // password n for user u1 gives HH_ModifyUserPWD;n;UID;u1;;;.
                    string[] parameters = new string[7];
                    parameters[0] = "HH_ModifyUserPWD";
                    parameters[1] = newpwd;
                    parameters[2] = "UID";
                    parameters[3] = userid;
                    parameters[4] = "";
                    string strWhere = string.Join(";", parameters);

                    // Any positive affected-row count is treated as success; zero or less yields
                    // the generic failure text.
                    int ret = new DataDBService().CreateOrDelOrUpdateData(DbName, strWhere);
                    if (ret > 0) { errorstr = "修改成功"; } else { errorstr = "未知原因修改失败！"; }
                }
                else
                {
                    errorstr = "原密码不正确！请重试！";
                }
            }

            return errorstr;
        }
        /// <summary>
        /// 是否包含单据名称
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public bool BillNameGrasp(string DbName)
        {
            bool result = false;
           
            // The context comes from the IoC container, and the using block disposes it once the
            // count is read.
            using (var db = PublicHelper.IocManage.Get<IDbContextFactory>().GetDbContext(DbName))
            {
                // Counts bill types whose ISCW is 0 or NULL and whose name ends in 单; any count
                // above zero makes the result true.
                string sql = string.Format(@"SELECT COUNT(*) FROM BillType WHERE ISNULL(ISCW,0)=0 AND BTName like '%单' ");
                result = db.ExecuteScalar<int>(sql) > 0 ? true : false;
            }
            return result;
        }

    }
}
