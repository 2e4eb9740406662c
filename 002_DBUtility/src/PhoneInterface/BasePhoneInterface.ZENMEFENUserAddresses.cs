/*
 * Runs the data access behind a phone interface: user and member lookups through the OracleDataDAL
 * connection, and config, address and URL queries through SqlServerDAL. Each method opens its own
 * DbContext for the database named by the caller or by the model's ReqMark, so no connection state
 * carries over between calls. The delete and maintain methods wrap one command in a transaction,
 * set ResCode and ResMessage, and on any exception roll back and rethrow.
 */
using Dapper;
using Model;
using Model.UserMgtClassModel;
using System;
using System.Data;
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        public DataTable GetUserInfo(string strInfo, string DBName)
        {
            DataTable table = new DataTable();
            // A null or empty strInfo skips the query, and the caller gets an empty DataTable with
            // no columns.
            if (!string.IsNullOrEmpty(strInfo))
            {
                // Doubling each single quote keeps the value inside the quoted literal, so O'Neil
                // is sent as O''Neil.
                string sqlStr = string.Format("SELECT * FROM T_Users WHERE UserID='{0}'", strInfo.Replace("'", "''"));
                table = DapperHelper.Query(DbContext.GetDbContext(OracleDataDAL.GetConnection(), DBName), sqlStr);
            }
            return table;
        }
        public string GetLoginName(string loginID, string DBName)
        {
            string words = "";
            // A null loginID is treated as an empty string before the quotes are doubled.
            string sqlStr = "SELECT MemberName FROM T_CMPr_Member WHERE LoginNumber='" + (loginID ?? string.Empty).Replace("'", "''") + "'";
            // Each row overwrites words, so with several matches the last row's name is returned,
            // and with none the result stays empty.
            foreach (DataRow row in DapperHelper.Query(DbContext.GetDbContext(OracleDataDAL.GetConnection(), DBName), sqlStr).Rows)
            {
                words = row["MemberName"].ToString();
            }
            return words;
        }
        public string GetUrlAddress(string DbName)
        {
            string address = string.Empty;
            using (DbContext conn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), DbName))
            {
                address = DapperExtensions.ExecuteSingle<string>(conn, string.Empty, "select address from T_Process_path", null, null, null, CommandType.Text);
            }
            // Trailing slashes are stripped before the resource text is appended, so a path ending
            // in two slashes loses both and the separator is not doubled.
            address = address.TrimEnd(new char[] { '/' });
            return address + Singletons.StringResources.GetString(174532);
        }
        public DataTable ZENMEFENGetSysConfig(ZENMEFENGetSysConfigModel Model, ref string ResCode, ref string ResMessage)
        {
            DataTable dT = new DataTable();
            string strSql = "usp_app_query_pubconfigs";
            using (DbContext tempConn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), Model.ReqMark))
            {
                // Only the first result set is kept, so the procedure must return at least one
                // table.
                dT = tempConn.Query(strSql, null, null, null, CommandType.StoredProcedure).Tables[0];
            }
            return dT;
        }
        public DataTable BelratorConfig(ZENMEFENGetSysConfigModel Model, ref string ResCode, ref string ResMessage)
        {
            DataTable dT = new DataTable();
            string strSql = string.Format("usp_app_query_merchant_config");
            using (DbContext tempConn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), Model.ReqMark))
            {
                dT = tempConn.Query(strSql.ToString(), null, null, null, CommandType.StoredProcedure).Tables[0];
            }
            return dT;
        }
        public DataTable ZENMEFENGetUserAddressAddressList(GetUserAddressModel.ZENMEFENGetUserAddressAddressList Model, ref string ResCode, ref string ResMessage)
        {
            DataTable dT = new DataTable();
            string strSql = string.Format("usp_app_query_User_Address");
            using (DbContext tempConn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), Model.ReqMark))
            {
                // The anonymous object sends ZENMEFENAddressId as a parameter named after the
                // property.
                dT = tempConn.Query(strSql, new { Model.ZENMEFENAddressId }, null, null, CommandType.StoredProcedure).Tables[0];
            }
            return dT;
        }
        public bool ZENMEFENDeleteUserAddressAddress(GetUserAddressModel.ZENMEFENDeleteUserAddressAddress Model, ref string ResCode, ref string ResMessage)
        {
            string strSql = string.Format("usp_app_address_delete");
            using (DbContext tempConn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), Model.ReqMark))
            {
                try
                {
                    tempConn.BeginTransaction();
                    // Execute returns the affected row count, and any count above zero counts as a
                    // successful delete.
                    if (tempConn.Execute(strSql, new { Model.ZENMEFENAddressId, Model.KHUserUUid }, tempConn.Transaction, null, null) > 0)
                    {
                        ResCode = ConstRes.CodeYes;
                        ResMessage = "删除成功";
                    }
                    else
                    {
                        ResCode = ConstRes.CodeFail;
                        ResMessage = "操作失败，请检查数据是否正确";
                    }
                    // The commit runs in both branches, so a delete that touched no rows is still
                    // committed and only reported as a failure.
                    tempConn.CommitTransaction();
                }
                catch (Exception)
                {
                    // Rolls back only while a transaction is open, then rethrows so the caller
                    // sees the original exception.
                    if (tempConn.HasActiveTransaction)
                    {
                        tempConn.RollbackTransaction();
                    }
                    throw;
                }
            }
            // True only when the delete affected at least one row.
            return ResCode == ConstRes.CodeYes;
        }
        public bool ZENMEFENMaintainUserAddressAddress(GetUserAddressModel.ZENMEFENMaintainUserAddressAddress Model, ref string ResCode, ref string ResMessage)
        {
            // id holds the command text and str2 the message prefix. Both come from string
            // resources and are replaced or extended depending on Status.
            string id = string.Format(Singletons.StringResources.GetString(7461389));
            string str2 = Singletons.StringResources.GetString(7461635);
            // Only "1" and "0" are accepted. Any other Status returns false before a connection is
            // opened.
            if (Model.Status.Equals("1"))
            {
                id = id + string.Format(Singletons.StringResources.GetString(7461640));
            }
            else if (Model.Status.Equals("0"))
            {
                str2 = Singletons.StringResources.GetString(7463279);
                id = id + string.Format(Singletons.StringResources.GetString(7463284));
            }
            else
            {
                ResCode = ConstRes.CodeFail;
                ResMessage = "接口访问异常,请联系平台客服人员。";
                return false;
            }
            using (DbContext tempConn = DbContext.GetDbContext(SqlServerDAL.ConnStringToDataBase(), Model.ReqMark))
            {
                try
                {
                    if (Model.Status.Equals("1"))
                    {
                        // Only for Status "1": the procedure's count is compared with a limit of
                        // five, so a count of 4 goes ahead and a count of 5 is refused. The check
                        // runs before BeginTransaction, so the early return has nothing to roll
                        // back.
                        int num2 = DapperExtensions.ExecuteSingle<int>(tempConn, 0, "usp_app_address_check", new { Model.UserId }, null, null, CommandType.StoredProcedure);
                        if (num2 >= 5)
                        {
                            ResCode = ConstRes.CodeFail;
                            ResMessage = str2 + "地址已满5个。";
                            return false;
                        }
                    }
                    tempConn.BeginTransaction();
                    // Every model field is passed. The command text chosen above decides which of
                    // them are used.
                    if (tempConn.Execute(id, new { Model.UserId, Model.City, Model.Latitude, Model.Longitude, Model.AddressId, Model.CityCode, Model.AuthMobile, Model.Province, Model.District, Model.Detail, Model.ContactName, Model.ContactPhone, Model.Label, Model.DefaultFlag, Model.ShopUUid, Model.Street, Model.StreetNumber, Model.Status }, tempConn.Transaction, null, null) > 0)
                    {
                        ResCode = ConstRes.CodeYes;
                        ResMessage = str2 + "成功";
                    }
                    else
                    {
                        ResCode = ConstRes.CodeFail;
                        ResMessage = str2 + "失败。";
                    }
                    tempConn.CommitTransaction();
                }
                catch (Exception)
                {
                    if (tempConn.HasActiveTransaction)
                    {
                        tempConn.RollbackTransaction();
                    }
                    throw;
                }
            }
            // Every path that reaches this line returns true, so callers must read ResCode to tell
            // a zero-row result from success.
            return true;
        }
        public string GetZENMEFENStypeID(string DbName, string ZENMEFENUserID)
        {
            // Only styles with IsDelete=0 belonging to the given member are read. A null ID is
            // treated as empty.
            string sqlStr = string.Format("SELECT a.StyleID,a.StyleName FROM T_StShopMall_Style a WHERE a.IsDelete=0 AND a.MemberID='{0}'", (ZENMEFENUserID ?? string.Empty).Replace("'", "''"));
            DataTable dataTable = DapperHelper.Query(DbContext.GetDbContext(OracleDataDAL.GetConnection(), DbName), sqlStr);
            // With several matching styles, the first row's StyleID is returned, and with none the
            // result is an empty string.
            if (dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0]["StyleID"].ToString();
            }
            return "";
        }
        public string IsGetZENMEFENSysDataValues(string DbName, string TypeName)
        {
            // Forwards to the three-argument overload with an empty third argument.
            return this.IsGetZENMEFENSysDataValues(DbName, TypeName, "");
        }
    }
}
