#region 文件头信息
/*描述：文件数据库专属文件 */
#endregion
using DBUtility;
using Singletons;
using System;
using System.Data;
using System.Linq;
using System.Text;
namespace DBUtility.WEBEditionName
{
   public  abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 新增文件信息
        /// </summary>
        /// <param name="fileExtension">文件扩展名</param>
        /// <param name="type">类型</param>
        /// <param name="typeid">类型id</param>
        /// <param name="parid">父亲id</param>
        /// <param name="classid">类型id</param>
        /// <param name="loginid">登陆id</param>
        /// <param name="fileid">文件id</param>
        /// <param name="filesize">文件大小</param>
        /// <param name="fileurl">文件地址</param>
        /// <param name="leveal">层级关系</param>
        /// <param name="fullname">全名</param>
        /// <param name="namepy">简拼</param>
        /// <returns></returns>
        public int NewDocumentClassOrFiles(string fileExtension,string type, string typeid, string parid, string classid, string loginid, string fileid, double filesize, string fileurl, string leveal, string fullname, string namepy, string DBName)
        {
            // The statement text is built in one of two shapes chosen by the type argument, then
            // sent as a single batch through DbHelperSQL.ExecuteSql, whose int result is passed
            // straight back to the caller.
            StringBuilder sql = new StringBuilder();
            // The check is an exact, case-sensitive string match against a resource string; any
            // other value of type, null included, takes the else branch.
            if (type == StringResources.GetString(587088))
            {
                // Builds a parenthesised values list: each string argument passes through
                // EscapeSql and is wrapped in single quotes, filesize is appended unquoted as a
                // number, and DateTime.Now is read three separate times with six fractional
                // digits, so the three timestamps can differ slightly.
                sql.Append("('" + EscapeSql(fileExtension)
                      + "','" + EscapeSql(classid)
                       + "','" + EscapeSql(loginid)
                         + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff")
                         + "','" + EscapeSql(fileid)
                         + "'," + filesize
                         + ",'" + EscapeSql(fullname)
                         + "','" + EscapeSql(fileurl)
                         + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff")
                         + StringResources.GetString(587364) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff")
                 + StringResources.GetString(168304));
            }
            else
            {
                // This branch uses typeid, parid, leveal, fullname and namepy, each escaped and
                // quoted, plus one timestamp; fileExtension, classid, loginid, fileid, filesize
                // and fileurl are ignored here.
                sql.Append("('" + EscapeSql(typeid)
                      + "','" + EscapeSql(parid)
                       + "','" + EscapeSql(leveal)
                         + StringResources.GetString(587613) + EscapeSql(fullname)
                         + "','" + EscapeSql(namepy)
                         + StringResources.GetString(587364) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff")
                 + StringResources.GetString(587636));
                // A second statement keyed on the escaped parid is appended to the same builder,
                // so both statements run together in one ExecuteSql call.
                sql.Append(StringResources.GetString(587643) + EscapeSql(parid) + StringResources.GetString(587813));
            }
            // The connection target is the server prefix joined directly to DBName, with no
            // separator added here.
            return DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sql.ToString());
        }
        /// <summary>
        /// 反授权
        /// </summary>
        /// <param name="LoginID">登陆id</param>
        /// <param name="Num">编号</param>
        /// <returns>返回结果集</returns>
        public int DeleteUserRights(string LoginID, int Num, string DBName)
        {
            // muber starts from one constant and is reassigned only after the commit; because
            // every failure path rethrows, a normal return always yields the second constant.
            int muber = IntConstants.GetInt(63352);
            // ForUser packages LoginID and the current time, formatted with a resource format
            // string, into the object Dapper binds to the statement's parameters; Num is not used
            // anywhere in the method.
            object outThis = DeleteTimeParameters.ForUser(LoginID, DateTime.Now.ToString(StringResources.GetString(2020980)));
            StringBuilder strSql = new StringBuilder();
            // The delete text is a literal head followed by a fixed run of resource fragments;
            // user values arrive through the parameter object rather than concatenation, so the
            // fragments must use the parameter names ForUser supplies.
            strSql.Append("delete from UserRights");
            strSql.Append(StringResources.GetString(2021189));
            strSql.Append(StringResources.GetString(2021302));
            strSql.Append(StringResources.GetString(2021415));
            strSql.Append(StringResources.GetString(2021528));
            strSql.Append(StringResources.GetString(2021641));
            strSql.Append(StringResources.GetString(2021754));
            strSql.Append(StringResources.GetString(2021867));
            strSql.Append(StringResources.GetString(2021980));
            strSql.Append(StringResources.GetString(2022103));
            strSql.Append(StringResources.GetString(2022315));
            strSql.Append(StringResources.GetString(2022489));
            strSql.Append(StringResources.GetString(2022649));
            strSql.Append(StringResources.GetString(2022839));
            // The context is opened for DBName and disposed when the using block ends, whether the
            // work committed or rolled back.
            using (DbContext DbTest = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                try
                {
                    DbTest.BeginTransaction();
                    // The open transaction is passed to Execute so the delete joins it; without it
                    // the statement would not be covered by the commit or rollback.
                    DapperExtensions.Execute(DbTest, strSql.ToString(), outThis, DbTest.Transaction, null, null);
                    DbTest.CommitTransaction();
                    muber = IntConstants.GetInt(63356);
                }
                catch (Exception Info)
                {

                    // Rollback is called only while the context reports an open transaction, and
                    // the exception is then rethrown so the caller sees the failure.
                    if (DbTest.IsInTransaction)
                    {
                        DbTest.RollbackTransaction();
                    }
                    throw Info;
                }
            }
            return muber;

        }
        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="TeamID">团队编号</param>
        /// <returns>返回结果集</returns>
        public int DeleteUserTeam(string DbName, string TeamID)
        {
            // Same pattern as DeleteUserRights: nuer changes only after a successful commit, and
            // failures are rolled back and rethrown.
            int nuer = IntConstants.GetInt(63360);
            // ForTeam binds TeamID and the current time, formatted with the same resource format
            // string used for user rights.
            object IN = DeleteTimeParameters.ForTeam(TeamID, DateTime.Now.ToString(StringResources.GetString(2020980)));
            StringBuilder StrSql = new StringBuilder();
            // A literal head plus five resource fragments form the statement; its parameter values
            // come from the IN object.
            StrSql.Append("delete from UserTeams");
            StrSql.Append(StringResources.GetString(2023221));
            StrSql.Append(StringResources.GetString(2023353));
            StrSql.Append(StringResources.GetString(2023529));
            StrSql.Append(StringResources.GetString(2023697));
            StrSql.Append(StringResources.GetString(2023879));
            // Parameter order here is DbName then TeamID, whereas the other methods in this class
            // take the database name last.
            using (DbContext DbT = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                try
                {
                    DbT.BeginTransaction();
                    DapperExtensions.Execute(DbT, StrSql.ToString(), IN, DbT.Transaction, null, null);
                    DbT.CommitTransaction();
                    nuer = IntConstants.GetInt(63364);
                }
                catch (Exception Info)
                {

                    if (DbT.IsInTransaction)
                    {
                        DbT.RollbackTransaction();
                    }
                    throw Info;
                }
            }
            return nuer;
        }
        /// <summary>
        /// 自动签到列表
        /// </summary>
        /// <param name="DBName">登陆名称</param>
        /// <returns>返回结果集</returns>
        public DataTable GetALLAutoCheckInList(string DBName)
        {
            StringBuilder StrSql = new StringBuilder();
            // No filter is applied, so every row and column of the table is returned.
            StrSql.Append("select  * from AutoCheckInSetUp ");
            // Query yields a DataSet and the table at an IntConstants-supplied index is returned;
            // indexing throws if the set holds fewer tables.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StrSql.ToString()).Tables[IntConstants.GetInt(63376)];
        }
        /// <summary>
        /// 时间查询
        /// </summary>
        /// <param name="DBName">登陆名称</param>
        /// <returns>返回结果集</returns>
        public DataTable GetTimeSpanSign(string DBName)
        {
            StringBuilder StrSql = new StringBuilder();
            // Like GetALLAutoCheckInList, this reads the whole table unfiltered and returns one
            // table picked by a constant index.
            StrSql.Append("select  * from AutoCheckInTimeSetUp ");
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StrSql.ToString()).Tables[IntConstants.GetInt(63380)];
        }
        /// <summary>
        /// 获取时间范围
        /// </summary>
        /// <param name="DBName">登陆名称</param>
        /// <returns>返回结果集</returns>
        public DataTable GetTimeset(string DBName)
        {
            StringBuilder StrSql = new StringBuilder();
            // Here the whole query text comes from a resource string rather than a literal.
            StrSql.Append(StringResources.GetString(2025234));
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StrSql.ToString()).Tables[IntConstants.GetInt(63384)];
        }
        /// <summary>
        /// 删除签到人
        /// </summary>
        /// <param name="LoginID">登陆id</param>
        /// <param name="Num">编号</param>
        /// <returns>返回结果集</returns>
        public int DeleteAutoCheckInPerson(string LoginID, string Num, string DBName)
        {
            StringBuilder StrSql = new StringBuilder();

            // LoginID and Num are escaped and quoted inside the filter; the closing text of the
            // statement comes from a resource string.
            StrSql.Append("delete from AutoCheckInPerson where LoginID ='" + EscapeSql(LoginID) + "' and Num ='" + EscapeSql(Num) + StringResources.GetString(50560));
            // The result of ExecuteSql is returned directly, with no explicit transaction, unlike
            // DeleteUserRights and DeleteUserTeam.
            return DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StrSql.ToString());
        }
    }
}
