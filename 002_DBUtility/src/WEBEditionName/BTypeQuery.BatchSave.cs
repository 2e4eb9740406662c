/*
 * Saves a batch of customer records into b_customer, one item at a time on a single DbContext.
 * Each item is matched by name or full name, and an item whose Id ends up 0 is inserted; any other
 * item is updated. Inserts go through the InsertWithGetId stored procedure, and
 * MakeCode.UsingMakeCode is then called with the new id. Updates either change the RepName of a
 * pending application in b_customer_repa, or rewrite only the non-null fields after existence and
 * modify-time checks. The first failing item returns an error code, and later items are not
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static Model.Web_Query;
using static Model.JsonClass;
using Model;


namespace DBUtility.WEBEditionName
{
    #region 编辑版本CMBV18.5.3

    partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// 客户信息批量插入和更新
        /// </summary>
        public override string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string dBName,string EditionName)
        {
            // Overwritten by each insert and each application update, so only the last such value
            // is returned; an empty list returns "".
            string result = "";
            DispatchBillPubClass dispatchBillPubClass = new DispatchBillPubClass();
            // Lookups and inserts use this shared context, while the concurrency check and the
            // plain update are called with dBName instead.
            using (DbContext db = new DapperDBContext(dBName))
            {
                for (int i = 0; i < TableList.Count; i++)
                {
                    int res = 0;

                    // Fetches the Id of the first customer whose CstName or CstFullName equals the
                    // item's CstName, among rows with DataFlag 1 or 2; res stays 0 when nothing
                    // matches.
                    string sql = string.Format(@"SELECT TOP 1 Id FROM b_customer
                                                    WHERE
                                                    (CstName='{0}' OR CstFullName='{0}') and (DataFlag=1 or DataFlag=2)", EscapeSqlValue(TableList[i].CstName));
                    res = db.ExecuteSingle<int>(sql);
                    string loginTime = "";
                    // loginTime is the current local time as "yyyy-MM-dd HH:mm:ss", and it fills
                    // CreateTime and ModifyTime on insert.
                    loginTime = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                    // Whether or not a match was found, loginTime ends up with the same
                    // current-time value in the same format.
                    if (res == 0)
                    {
                        loginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // Id is a string parsed as long, so a null or non-numeric Id throws here. A
                    // positive Id skips the name lookup. An Id of 0 or below is replaced by the
                    // matched customer's Id, or by "0" if none matches, so "-1" with no match
                    // becomes "0" and is inserted.
                    if (long.Parse(TableList[i].Id) <= 0)
                    {
                        string _strcstSql = string.Format(@"SELECT * FROM b_customer
                                                    WHERE
                                                    (CstName='{0}' OR CstFullName='{0}') and (DataFlag=1 or DataFlag=2)", EscapeSqlValue(TableList[i].CstName));
                        // Same name filter as above but returns whole rows; only the first row's
                        // Id is used.
                        DataTable _dtCst = db.ExecuteDataTable(_strcstSql);
                        TableList[i].Id = _dtCst.Rows.Count > 0 ? _dtCst.Rows[0]["Id"].ToString() : "0";
                    }
                    // Only an Id of exactly 0 inserts. Every other value, including one found by
                    // the name lookup, takes the update path.
                    if (long.Parse(TableList[i].Id) == 0)
                    {
                        //插入数据
                        string strSql = string.Format(@"INSERT INTO [b_customer]
                                                  (
                                                  CstName [客户名称]
                                                  ,CstFullName [客户全称]
                                                  ,ShortCode [客户编码]
                                                  ,StdCstLvlName [客户等级]
                                                  ,BillingType [开票方式]
                                                  ,PersonName [开票联系人]
                                                  ,Telephone [开票人电话]
                                                  ,Fax [开票传真]
                                                  ,Mobile [开票人手机]
                                                  ,DepAdd [客户地址]
                                                  ,IsCommonNewName [是否为公共船名]
                                                  ,SpecialBillRemark [开专票备注]
                                                  ,Remark [备注]
                                                  ,BelongsToName [客户归属]
                                                  , ArreasBlackName [是否黑名单]
                                                  , FinanceRemark   [财务备注]
                                                  ,RepName
                                                   ,InsertBy
                                                   ,CompanyId
                                                   ,DataFlag
                                                   ,Creator
                                                   ,CreateTime
                                                   ,Modifier
                                                   ,ModifyTime
                                                  ) VALUES (
                                                       '{0}' --客户名称
                                                        ,'{1}' --客户全称
                                                       ,'{2}' --客户编码
                                                       ,'{3}' --客户等级
                                                       ,'{4}' --开票方式
                                                       ,'{5}' --开票联系人
                                                       ,'{6}' --开票人电话
                                                       ,'{7}' --开票传真
                                                       ,'{8}' --开票人手机
                                                       ,'{9}' --客户地址
                                                       ,'{10}' --是否为公共船名
                                                       ,'{11}' --开专票备注
                                                       ,'{12}' --备注
                                                       ,'{13}' --客户归属
                                                        ,'{14}' --是否黑名单
                                                        ,'{15}' --财务备注
                                                       ,'{16}' --业务类型
                                                       ,'{17}' --登录名
                                                       ,'88'  --公司ID
                                                       ,'1'  --有效
                                                         ,'{17}' --登录名
                                                       ,'{18}' --创建时间
                                                         ,'{17}' --登录名
                                                       ,'{18}' --创建时间
                                                       )", EscapeSqlValue(TableList[i].CstName),
                                                                     TableList[i].CstFullName == null ? "" : EscapeSqlValue(TableList[i].CstFullName),
                                                                     TableList[i].ShortCode == null ? "" : EscapeSqlValue(TableList[i].ShortCode),
                                                                     TableList[i].StdCstLvlName == null ? "" : EscapeSqlValue(TableList[i].StdCstLvlName),
                                                                     TableList[i].BillingType == null ? "" : EscapeSqlValue(TableList[i].BillingType),
                                                                     TableList[i].PersonName == null ? "" : EscapeSqlValue(TableList[i].PersonName),
                                                                     TableList[i].Telephone == null ? "" : EscapeSqlValue(TableList[i].Telephone),
                                                                     TableList[i].Fax == null ? "" : EscapeSqlValue(TableList[i].Fax),
                                                                     TableList[i].Mobile == null ? "" : EscapeSqlValue(TableList[i].Mobile),
                                                                     TableList[i].DepAdd == null ? "" : EscapeSqlValue(TableList[i].DepAdd),
                                                                     TableList[i].IsCommonNewName == null ? "" : EscapeSqlValue(TableList[i].IsCommonNewName),//公海船名字0/1
                                                                     TableList[i].SpecialBillRemark == null ? "" : EscapeSqlValue(TableList[i].SpecialBillRemark),//开票备注
                                                                     TableList[i].Remark == null ? "" : EscapeSqlValue(TableList[i].Remark),//备注
                                                                    TableList[i].BelongsToName == null ? "" : EscapeSqlValue(TableList[i].BelongsToName),//客户归属
                                                                    TableList[i].ArreasBlackName == null ? "0" : EscapeSqlValue(TableList[i].ArreasBlackName),
                                                                    TableList[i].FinanceRemark == null ? "" : EscapeSqlValue(TableList[i].FinanceRemark),
                                                                     TableList[i].RepName == null ? "" : EscapeSqlValue(TableList[i].RepName),//业务员姓名
                                                                     EscapeSqlValue(loginId),
                                                                     loginTime);

                        // The insert text is built above with loginId ({17}) as InsertBy, Creator
                        // and Modifier, and loginTime ({18}) as CreateTime and ModifyTime.
                        // CompanyId is fixed to '88' and DataFlag to '1'. A null ArreasBlackName
                        // becomes "0", and other null fields become "". The item's CompanyId is
                        // passed separately as FirstWarehouseId, and the returned scalar is used
                        // as the new row's id.
                        object insertDtl = db.ExecuteScalar("InsertWithGetId", new
                        {
                            TableName = "b_customer",
                            InsertSql = strSql,
                            WatermarksString = "",
                            PicNameString = "",
                            FirstWarehouseId = TableList[i].CompanyId
                        }, commandType: CommandType.StoredProcedure);

                        // Called once per inserted item with "CustomerAdd", the item's CompanyId
                        // and the new id as a string; its return value replaces result.
                        result = MakeCode.UsingMakeCode("CustomerAdd", loginId, TableList[i].CompanyId, dBName, insertDtl.ToString());

                    }
                    else  //更新
                    {
                        //客户业务申请
                        if (object.Equals(TableList[i].IsCstApply, "Yes"))
                        {
                            // The application path needs an active row (DataFlag=1). If the row is
                            // missing or not active, the item is skipped without error and result
                            // is left unchanged.
                            DataTable dt = db.ExecuteDataTable("SELECT * FROM b_customer WHERE id=@Id and DataFlag=1", new { Id = TableList[i].Id });
                            if (CommonFun.Converto<int>(dt.Rows.Count) > 0)
                            {
                                // Looks for this customer's application row with Status "待处理" and
                                // ProceName "客户业务申请"; the literal values are formatted straight
                                // into the query.
                                string appsql =
                                string.Format(@"SELECT * FROM b_customer_repa WHERE CustomerID='{0}'
                                      AND Status='{1}' AND ProceName='{2}'", EscapeSqlValue(TableList[i].Id), "待处理", "客户业务申请");
                                DataTable appDt = db.ExecuteDataTable(appsql);
                                if (CommonFun.Converto<int>(appDt.Rows.Count) > 0)
                                {
                                    // A one-element array is used so the single UPDATE runs
                                    // through ExecuteSqlTran; its return value, as a string,
                                    // becomes result.
                                    string[] sqls = new string[1];
                                    sqls[0] =
                                        string.Format("UPDATE b_customer_repa SET RepName='{0}' WHERE CustomerID='{1}' AND ProceName='{2}' AND Status='{3}'",
                                         EscapeSqlValue(TableList[i].RepName), EscapeSqlValue(TableList[i].Id), "客户业务申请", "待处理");
                                    // Every pending application row for this customer and process
                                    // gets the same RepName, even if several match.
                                    result = db.ExecuteSqlTran(sqls).ToString();
                                }
                                else
                                {
                                    // With no pending application to update, the whole batch stops
                                    // here and later items are not processed.
                                    return GraspErrorCode.BJSP0RepaAdd;
                                }
                            }
                        }
                        else
                        {
                            //跟新数据
                            DataTable dt = db.ExecuteDataTable("SELECT * FROM b_customer WHERE id=@Id", new { Id = TableList[i].Id });
                            // Unlike the application path, this check has no DataFlag filter, so a
                            // row with any DataFlag can be updated.
                            if (CommonFun.Converto<int>(dt.Rows.Count) <= 0)
                            {
                                return GraspErrorCode.ModifyIsNotExist;
                            } 
                            // The procedure compares the stored modify time with the client's
                            // OldDataModifyTime. A positive result is treated as an edit made
                            // since the client read the row, and the batch stops with
                            // AuditConflict. res is reused here after the name lookup.
                            res = SqlHelpV2.ExecuteNonQuery(dBName, CommandType.Text, @"EXEC [sp_CheckDataModifyTime] @TableName,@DataId,@OldDataModifyTime", new
                            {
                                TableName = "b_customer",
                                DataId = TableList[i].Id,
                                OldDataModifyTime = TableList[i].OldDataModifyTime
                            });
                            if (res > 0)
                            {
                                return GraspErrorCode.AuditConflict;
                            }
                            

                            // At least one of these sixteen fields must be non-null. RepName is
                            // not part of this check, so an item that sets only RepName is
                            // rejected with ParameterError.
                            if (TableList[i].IsCommonNewName == null &&
                                    TableList[i].StdCstLvlName == null &&
                                    TableList[i].ShortCode == null &&
                                    TableList[i].BillingType == null &&
                                    TableList[i].PersonName == null &&
                                    TableList[i].Telephone == null &&
                                    TableList[i].Fax == null &&
                                    TableList[i].Mobile == null &&
                                    TableList[i].DepAdd == null &&
                                    TableList[i].SpecialBillRemark == null &&
                                    TableList[i].Remark == null &&
                                    TableList[i].BelongsToName == null &&
                                    TableList[i].CstName == null &&
                                    TableList[i].CstFullName == null &&
                                    TableList[i].ArreasBlackName == null &&
                                    TableList[i].FinanceRemark == null)
                            {
                                return GraspErrorCode.ParameterError;
                            }

                            // Each non-null field adds one "Column='value'" fragment, and empty
                            // strings are still written. Every fragment except CstName starts with
                            // a comma. UpdateBy and UpdateTime are always appended, and UpdateTime
                            // uses DateTime.Now's default ToString rather than the fixed format
                            // used for loginTime.
                            object[] objArray = new object[]
                            {
                            TableList[i].CstName!=null?string.Format("CstName='{0}'", EscapeSqlValue(TableList[i].CstName)) :"",
                            TableList[i].CstFullName!=null?string.Format(",CstFullName='{0}'", EscapeSqlValue(TableList[i].CstFullName)) :"",
                            TableList[i].ShortCode!=null?string.Format(",ShortCode='{0}'",EscapeSqlValue(TableList[i].ShortCode) ) :"",
                            TableList[i].StdCstLvlName!=null?string.Format(",StdCstLvlName='{0}'",EscapeSqlValue(TableList[i].StdCstLvlName) ) :"",
                            TableList[i].BillingType!=null?string.Format(",BillingType='{0}'",EscapeSqlValue(TableList[i].BillingType)  ) :"",
                            TableList[i].PersonName!=null?string.Format(",PersonName='{0}'",EscapeSqlValue(TableList[i].PersonName)  ):"",
                            TableList[i].Telephone!=null?string.Format(",Telephone='{0}'",EscapeSqlValue(TableList[i].Telephone) ):"",
                            TableList[i].Fax!=null?string.Format(",Fax='{0}'",EscapeSqlValue(TableList[i].Fax)  ) :"",
                            TableList[i].Mobile!=null?string.Format(",Mobile='{0}'",EscapeSqlValue(TableList[i].Mobile) ):"",
                            TableList[i].DepAdd!=null?string.Format(",DepAdd='{0}'",EscapeSqlValue(TableList[i].DepAdd)  ) :"",
                            TableList[i].SpecialBillRemark!=null?string.Format(",SpecialBillRemark='{0}'",EscapeSqlValue(TableList[i].SpecialBillRemark)  ) :"",
                            TableList[i].Remark!=null?string.Format(",Remark='{0}'",EscapeSqlValue(TableList[i].Remark) ) :"",
                            TableList[i].BelongsToName!=null?string.Format(",BelongsToName='{0}'",EscapeSqlValue(TableList[i].BelongsToName) ):"",
                            TableList[i].ArreasBlackName!=null?string.Format(",ArreasBlackName='{0}'",EscapeSqlValue(TableList[i].ArreasBlackName) ):"",
                            TableList[i].FinanceRemark!=null?string.Format(",FinanceRemark='{0}'",EscapeSqlValue(TableList[i].FinanceRemark) ):"",
                            TableList[i].RepName!=null?string.Format(",RepName='{0}'",EscapeSqlValue(TableList[i].RepName) ):"",
                            string.Format(",UpdateBy='{0}'", EscapeSqlValue(loginId)),
                            string.Format(",UpdateTime='{0}'", DateTime.Now)
                            };
                            // TrimStart removes the leading comma left when CstName is null.
                            // Example: with only Fax = "x" set, the fragments join to
                            // ",Fax='x',UpdateBy='u',UpdateTime='…'" and become
                            // "Fax='x',UpdateBy='u',…". Id is not quoted; it has already been
                            // parsed as a number above, so it is non-null here.
                            string _updatestr = TableList[i].Id != null ? string.Format("update b_customer set {0} where Id ={1}", string.Concat(objArray).TrimStart(','), TableList[i].Id) : "";//更新数据

                            string err = "未知错误！";
                            // ExecSql reports success as a bool. Any false result is mapped to
                            // CustomerRepeated, whatever the cause.
                            bool flag=CommonFun.ExecSql(dBName,_updatestr);                          
                            if (flag) err = "";
                            if (!string.IsNullOrEmpty(err))
                            {
                                // A successful plain update leaves result unchanged, so an
                                // all-update batch returns "".
                                return GraspErrorCode.CustomerRepeated;
                            }
                        }
                    }


                }
            }
            // Reached only when every item succeeded or was skipped. The value comes from the last
            // insert's UsingMakeCode call or the last application update, whichever ran later.
            return result;
        }

    }

    #endregion
}
