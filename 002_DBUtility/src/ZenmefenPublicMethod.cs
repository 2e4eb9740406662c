/*
 * Reads and writes ZENMEFEN user, address, permission and order data in a named database, with
 * each method opening its own DbContext from ConnectionStringProvider and closing it in a finally
 * block. GetBindZENMEFENUserStatus looks up auth_user by open ID. For a user that is neither
 * disabled, missing FjlCode nor already bound, it calls AddZENMEFENUser. On success that method
 * calls AddUserDefaultAddress and, for MngType 0, AddZenmefenUserLimit. GraspBillComment
 * separately sets one order's status by edition. Every public method catches its exceptions,
 * writes them through LogHelper.Error and returns a result value instead of throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;



namespace DBUtility
{
    /// <summary>
    /// 快护通公共方法类
    /// </summary>
    public partial class ZenmefenPublicMethod
    {
        /// <summary>
        /// 快护通公共方法类初始化
        /// </summary>
        public ZenmefenPublicMethod()
        { }


        /// <summary>
        /// 新增门店快护通默认地址
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool AddUserDefaultAddress(string DBName, string EditionName, DataTable dt)
        {
            // Stays false when the table is empty, when the batch affects no rows, or when an
            // exception reaches the outer catch before it is set.
            bool flage = false;
            try
            {
                StringBuilder StrSql = new StringBuilder();
                string Uri = string.Empty;
              
                // An empty table opens no connection and executes nothing, so the method returns
                // false.
                if (dt.Rows.Count > 0)
                {
                    // The edition is matched by exact string equality; any other value, including
                    // null, falls through to the local endpoint text.
                    if (EditionName == "B2C版")
                    {
                        Uri = "http://203.0.113.4:8013/api/AddressApi/AddAddress";
                    }
                    else if (EditionName == "B2B版")
                    {
                        Uri = "http://203.0.113.22:8014/api/AddressApi/AddAddress";
                    }
                    else 
                    {
                        Uri = "http://localhost:8001/api/AddressApi/AddAddress"; 
                    }

                    StrSql.Append("begin \n");
                    // One statement is appended per row, using each row's ZENMEFENUserID and FjlCode,
                    // inside a single begin block.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        StrSql.AppendFormat(Uri, Convert.ToString(dt.Rows[i]["ZENMEFENUserID"]), Convert.ToString(dt.Rows[i]["FjlCode"]));
                        // 最后一行 没有换行
                        if (i != dt.Rows.Count - 1)
                        {
                            StrSql.Append("\n");
                        }
                    }


                    // DBName picks the database, and the connection is created only once there is
                    // at least one row to write.
                    DbContext dbHelper = new DbContext(ConnectionStringProvider.GetConnection(), DBName);

                    try
                    {
                        // Execute is given dbHelper.Transaction so the batch runs inside this
                        // transaction. Commit runs whenever Execute returns without throwing, even
                        // if no rows were affected.
                        dbHelper.BeginTransaction();

                        if (dbHelper.Execute(Convert.ToString(StrSql.ToString()), null, dbHelper.Transaction) > 0)
                        {
                            flage = true;
                        }

                        dbHelper.Commit();
                    }
                    catch (Exception)
                    {
                        // Rollback is attempted only while IsInTransaction reports an open
                        // transaction. The exception is then rethrown to the outer catch, which
                        // logs it and returns flage.
                        if (dbHelper.IsInTransaction)
                        {
                            dbHelper.Rollback();
                        }
                        throw;
                    }
                    finally
                    {
                        if (dbHelper != null) dbHelper.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers never see the exception; they only get the flag value.
                LogHelper.Error("操作[新增门店快护通默认地址] 接口有问题 返回类型:异常/e", Convert.ToString(ex));
            }
            return flage;
        }


        /// <summary>
        /// 通过以下4个请求参数,用以查询快护通用户绑定状态
        /// </summary>
        /// <returns></returns>
        public string GetBindZENMEFENUserStatus(Model.UserMgtClassModel.ZENMEFENLoginGetInfoReqData Model)
        {
            // The result is a status string: "OK", "NoUser", "Disabled", "NoData", "Bound", a
            // ZENMEFENUserID, or whatever the add step returns.
            string flage = "OK";
            string FjlCode = string.Empty;
            string ZENMEFEN_Name = string.Empty;
            try
            {
                // Only the first row matching the open ID is read, even if several match.
                string StrSql = string.Format("select FjlCode,Name,ZENMEFENUserID,Status from auth_user where ZENMEFENOpenID=@ZENMEFENOpenID");
                // CompanyCode from the request is used as the database name.
                DbContext dbHelper = new DbContext(ConnectionStringProvider.GetConnection(), Convert.ToString(Model.CompanyCode));
                
                try
                {
                    DataTable tblDatainfo = dbHelper.ExecuteDataTable(StrSql, new { ZENMEFENOpenID = Model.ZENMEFENOpenID }, null, null, CommandType.Text);
                    if (tblDatainfo.Rows.Count > 0)
                    {
                        FjlCode = Convert.ToString(tblDatainfo.Rows[0]["FjlCode"]);
                        ZENMEFEN_Name = Convert.ToString(tblDatainfo.Rows[0]["Name"]);
                        // The user ID is preset as the result and survives only into the final
                        // else branch. Example: ID "U1", FjlCode "F1", stored Name "" and request
                        // Name "A" update the name, call AddZENMEFENUser, and return "U1".
                        flage = Convert.ToString(tblDatainfo.Rows[0]["ZENMEFENUserID"]);
                        // The order of checks decides the result. A Status of "NoData" gives
                        // "Disabled" even when FjlCode is also empty, and an empty FjlCode gives
                        // "NoData" even when the names match.
                        if (Convert.ToString(tblDatainfo.Rows[0]["Status"]) == "NoData")
                        {
                            flage = "Disabled";
                        }
                        else if (string.IsNullOrEmpty(FjlCode))
                        {
                            flage = "NoData";
                        }
                        else if (ZENMEFEN_Name == Model.Name && !string.IsNullOrEmpty(ZENMEFEN_Name))
                        {
                            flage = "Bound";
                        }
                        else
                        {
                            // Only an empty stored name is filled from the request. A different
                            // non-empty stored name is left as it is, and the user is still passed
                            // on to AddZENMEFENUser.
                            if (string.IsNullOrEmpty(ZENMEFEN_Name))
                            {
                                StrSql = string.Format(@"update auth_user set Name=@Name where ZENMEFENOpenID=@ZENMEFENOpenID");
                                dbHelper.Execute(StrSql, new { ZENMEFENOpenID = Model.ZENMEFENOpenID, Name = Model.Name }, null);
                            }

                            // The user is added (or updated) from the sign-in data; the status
                            // string stays as it is.
                            this.AddZENMEFENUser(new global::Model.Belrator_ZENMEFEN_User { EditionName = Model.EditionName, CompanyCode = Model.CompanyCode, FjlCode = FjlCode, ZENMEFENOpenID = Model.ZENMEFENOpenID, Name = Model.Name });
                        }
                    }
                    else
                    {
                        // No row for this ZENMEFENOpenID gives "NoUser". Without a lookup, "OK" is
                        // returned, including after a logged exception.
                        flage = "NoUser";
                    }
                }
                finally
                {
                 // This runs after the nested AddZENMEFENUser call returns, so two connections are
                 // open during that call.
                 if (dbHelper != null) dbHelper.Close();
                }
            }
            catch (Exception ex)
            {
                // The returned value is whatever flage held when the exception occurred. For
                // example, a failure after the row was read returns that row's ZENMEFENUserID.
                LogHelper.Error("操作[通过以下4个请求参数,用以查询快护通用户绑定状态] 接口有问题 返回类型:异常/e", ex.ToString());
            }
            return flage;
        }

       
        /// <summary>
        /// 新增快护通用户 
        /// </summary>
        /// <returns></returns>
        public bool AddZENMEFENUser(Model.Belrator_ZENMEFEN_User Model)
        {
            bool flag = false;
            try
            {
                // "OK" selects the insert path below; "Exist" selects the update path.
                string Result = "OK";
                string StrSql = string.Empty;
                int sycnBoundFlage = 1;
                DbContext dbHelper = new DbContext(ConnectionStringProvider.GetConnection(), Convert.ToString(Model.CompanyCode));
                try
                {
                    // Existence is checked in auth_user, while the writes below go to
                    // Belrator_ZENMEFEN_User.
                    StrSql = string.Format(@"select SycnBoundFlage from auth_user where ZENMEFENOpenID=@ZENMEFENOpenID");
                    DataTable tblDatainfo = dbHelper.ExecuteDataTable(StrSql, new { ZENMEFENOpenID = Model.ZENMEFENOpenID }, null, null, CommandType.Text);

                    // An existing row by ZENMEFENOpenID switches the path from insert to update and
                    // copies its SycnBoundFlage onto the model.
                    if (tblDatainfo.Rows.Count > 0)
                    {
                        sycnBoundFlage = Convert.ToInt32(tblDatainfo.Rows[0]["SycnBoundFlage"]);
                        Model.SycnBoundFlage = Convert.ToInt32(tblDatainfo.Rows[0]["SycnBoundFlage"]);
                        Result = "Exist";
                    }

                    #region ************ 增加用户表标识字段 ************
                    string FjlCode = string.Empty;
                    string AreaID = string.Empty;
                    string AreaPath = string.Empty;
                    // Only a non-blank ShopCode sets these three fixed values. Otherwise they
                    // remain empty strings and are still written into the SQL text.
                    if (!string.IsNullOrWhiteSpace(Model.ShopCode))
                    {
                        FjlCode = "NodeA";
                        AreaID = "1";
                        AreaPath = "中国";
                    }
                    #endregion

                    StringBuilder StrSqlBuilder = new StringBuilder();
                    // A new user is inserted and its AreaID set in the same batch, keyed by
                    // ZENMEFENUserID. An existing user is updated by ZENMEFENOpenID instead.
                    if (Result == "OK")
                    {
                        // FjlCode is placed into the text as a literal. The @ names are supplied
                        // by the Model object passed to Execute.
                        StrSqlBuilder.Append(@"insert into Belrator_ZENMEFEN_User (ZENMEFENUserID, Name, Nick, Headimgurl,Mobile,OpenTime, CompanyCode, ZENMEFENOpenID,MngType, 
                                    FjlCode) 
                          values (@ZENMEFENUserID, @Name, @Nick, @Headimgurl, @Mobile, @OpenTime, @CompanyCode, @ZENMEFENOpenID, @MngType, 
                                    '" + FjlCode + "');");
                        // The second statement in the same batch sets AreaID on rows matching the
                        // model's ZENMEFENUserID.
                        StrSqlBuilder.Append(@" update Belrator_ZENMEFEN_User set AreaID='" + AreaID + "' where ZENMEFENUserID=@ZENMEFENUserID;");
                    }
                    else
                    {
                        // The update path writes AreaPath but not FjlCode or AreaID, and it leaves
                        // ZENMEFENUserID, CompanyCode and OpenTime unchanged.
                        StrSqlBuilder.Append(@"update Belrator_ZENMEFEN_User set Name=@Name,Nick=@Nick,Headimgurl=@Headimgurl,Mobile=@Mobile,MngType=@MngType,AreaPath='" + AreaPath + "' where ZENMEFENOpenID=@ZENMEFENOpenID");
                    }


                    // The follow-up address and permission steps run only when Execute reports
                    // affected rows. A zero count returns false without them.
                    if (dbHelper.Execute(Convert.ToString(StrSqlBuilder), Model, null) > 0)
                    {
                        flag = true;

                        // A one-row table is built in the shape AddUserDefaultAddress reads, with
                        // the ZENMEFENUserID and FjlCode columns.
                        DataTable tbl = new DataTable();
                        tbl.Columns.Add("ZENMEFENUserID");
                        tbl.Columns.Add("FjlCode");
                        DataRow row = tbl.NewRow();
                        row["ZENMEFENUserID"] = Model.ZENMEFENUserID;
                        // The address row takes Model.FjlCode, not the local FjlCode set from
                        // ShopCode.
                        row["FjlCode"] = Model.FjlCode;
                        tbl.Rows.Add(row);
                 
                        ZenmefenPublicMethod zenmefenPublicMehtod = new ZenmefenPublicMethod();
                        // AddUserDefaultAddress logs its own errors and its result is discarded,
                        // so a failed address still leaves flag true.
                        zenmefenPublicMehtod.AddUserDefaultAddress(Convert.ToString(Model.CompanyCode), Model.EditionName, tbl);//新增快护通默认地址


                        // A MngType that converts to 0 grants the E004 permission. That call also
                        // logs its own errors and does not change flag.
                        if (Convert.ToInt32(Model.MngType)  == 0)
                        {  //调整人员为管理员时增加门店管理E004,目前只有一个门店管理员
                             bool flages = new ZenmefenPublicMethod().AddZenmefenUserLimit(Model.ZENMEFENUserID, Convert.ToString(Model.CompanyCode));
                        }
                    }

                }
                finally
                {
                    if (dbHelper != null) dbHelper.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and flag is returned as it stood, which is true if the main
                // write succeeded before a later step threw.
                LogHelper.Error("操作[根据快护通用户ID,公司代码,从数据库中获取快护通用户信息] 接口有问题 返回类型:异常/e", ex.ToString());
            }
            return flag;
        }

        /// <summary>
        /// 管理员初始化权限 E004
        /// </summary>
        /// <param name="ZENMEFENUserID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public bool AddZenmefenUserLimit(string ZENMEFENUserID,string DBName)
        {
            bool flag = false;
            try
            {
                // A null or blank user ID returns false without opening a connection.
                if (!string.IsNullOrWhiteSpace(ZENMEFENUserID))
                {
                    var dbHelpers = new DbContext(ConnectionStringProvider.GetConnection(), Convert.ToString(DBName));
                    
                    try
                    {
                        DateTime now = DateTime.Now;
                        // created is date-only text in yyyy-MM-dd form, taken from the local
                        // clock.
                        Object ModelParam = new { user_id = ZENMEFENUserID, created = now.ToString("yyyy-MM-dd") };
                        // Each call inserts one row with the fixed limit 'E004' and status
                        // 'active'. No existing grant is checked here.
                        string StrSd = string.Format(@" insert into auth_user_limit (user_id,limit_id,status,created)values(@user_id,'E004','active',@created)");
                        if (dbHelpers.Execute(StrSd, ModelParam, null) > 0)
                        {
                            flag = true;
                        }

                    }
                    finally
                    {
                        if (dbHelpers != null) dbHelpers.Close();
                    }


                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("操作[快护通用户授权admin权限] 接口有问题 返回类型:异常/e", Convert.ToString(ex));
            }
            return flag;
        }

        /// <summary>
        /// 一键全部接单
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool GraspBillComment(string DBName, string EditionName,string BillID)
        {
            
            try
            {
                string Zong = "";
                string StrSql = "select * from pos_order_hd where BillID=@BillID ";
                System.Data.DataTable dts;
                // The order is read on its own connection, which is closed before the update
                // connection is opened.
                DbContext queryHelper = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
                try
                {
                    dts = queryHelper.ExecuteDataTable(StrSql, new { BillID = BillID }, null, null, CommandType.Text);
                }
                finally
                {
                    if (queryHelper != null) queryHelper.Close();
                }
                // An unknown BillID leaves Zong empty, so the update without ZENMEFENStatus is chosen.
                // It then affects zero rows and the method returns false.
                if (dts.Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull ZENMEFENUserID into "", so a null user ID is
                    // handled the same as an order without one.
                    Zong = Convert.ToString(dts.Rows[0]["ZENMEFENUserID"]);
                }

                // B2C and O2O both set OrderStatus 1. B2B sets OrderStatus 2. ZENMEFENStatus is set to
                // 1 only when the order has a ZENMEFENUserID.
                if (string.Equals("B2C版", EditionName))//B2C版
                {
                    if (Zong == "")
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=1 where BillID=@BillID");
                    }
                    else
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=1,ZENMEFENStatus=1 where BillID=@BillID");
                    }
                }
                else if (string.Equals("O2O版", EditionName))
                {
                    if (Zong == "")
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=1 where BillID=@BillID");
                    }
                    else
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=1,ZENMEFENStatus=1 where BillID=@BillID");
                    }
                }
                else if (string.Equals("B2B版", EditionName))
                {
                    if (Zong == "")
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=2 where BillID=@BillID");
                    }
                    else
                    {
                        StrSql = string.Format("update pos_order_hd set OrderStatus=2,ZENMEFENStatus=1 where BillID=@BillID");
                    }
                }

                // For an edition other than the three named ones, StrSql still holds the select
                // text, and that is what is passed to Execute. The method returns true only if the
                // returned count is above zero.
                DbContext dbHelper = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
                try
                {
                    int count = dbHelper.Execute(Convert.ToString(StrSql), new { BillID = BillID }, null);
                    if (count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                finally
                {
                    if (dbHelper != null) dbHelper.Close();
                }

            }
            catch (Exception ex)
            {
                LogHelper.Error("操作[一键全部接单] 接口有问题 返回类型:异常/e", Convert.ToString(ex));
                // A failure is logged and reported as false, the same result as when no row is
                // updated.
                return false;
            }

        }
    }
}
