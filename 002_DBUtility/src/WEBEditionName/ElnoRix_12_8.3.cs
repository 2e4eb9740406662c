using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName {
    partial class ElnoRix_12_8 : BaseWEBEditionName {
        /// <summary>
        /// 新增/修改端午客户档案
        /// </summary>
        /// <param name="TableList">端午客户集合</param>
        /// <param name="loginId">用户ID</param>
        /// <param name="DBName">账套名称</param>
        /// <param name="EditionName">版本名称</param>
        /// <returns>返回json字符串</returns>
        public override string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName) {
            string result = "";
            //新增/修改端午客户档案业务处理类
            DispatchBillPubClass dispatchBillPub = new DispatchBillPubClass();
            DbContext db = new DbContext(dispatchBillPub.GetSQLParamEntity(), DBName);
            try {
                // Records are processed in order and the loop stops at the first record that
                // returns, so records after a failure are never saved while those before it stay
                // written.
                for (int j = 0; j < TableList.Count; j++) {
                    //查询该条数据是否存在
                    int exist = 0;
                    // The same normalised code goes into the existence check, the Customer row key
                    // and the later cleanup statements; other steps such as CusDepPsn and the bank
                    // account tables use the raw cCusCode, so both forms must stay consistent.
                    string socode = Constant.GetInputChars(Constant.SOCODE_KH, TableList[j].cCusCode.ToString());
                    exist = db.ExecuteSingle<int>("SELECT COUNT(1) FROM Customer WHERE cCusCode=@cCusCode ", new { cCusCode = socode });
                    string sfxy = DateTime.Now.ToString("yyyy-MM-dd");
                    if (exist == 0) {
                        sfxy = "";
                    }
                    // An empty or whitespace flag counts as 0, while any other text that is not a
                    // whole number makes int.Parse throw and ends the whole batch.
                    if ((string.IsNullOrWhiteSpace(TableList[j].npIsCredit) ? 0 : int.Parse(TableList[j].npIsCredit)) == 1) {
                        // A credit flag of "1" is kept only when it equals sfxy, which is today's
                        // date for an existing customer and empty otherwise; a customer not yet in
                        // Customer therefore always has the flag cleared.
                        if (TableList[j].npIsCredit != sfxy) {
                            TableList[j].npIsCredit = "";
                        }
                    }
                    //根据客户编号获取客户管理部门ID
                    if (TableList[j].cCusDepart != "") {
                        // The department code from the request is replaced by the resolved
                        // department ID, and every later step (CusDepPsn rows, the Master row, the
                        // dictionary) uses that ID.
                        string dpid = GetDeptIDBycDepCode(DBName, Constant.Customer, TableList[j].cCusCode, TableList[j].cCusDepart, "客户管理部门");
                        if (dpid == "") {
                            // An unknown department aborts the batch at this record, and earlier
                            // records keep their changes.
                            return JsonHandle("新增/修改客户档案,档案不存在！", TableList[j].cCusCode);
                        }
                        TableList[j].cCusDepart = dpid;
                    }
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    DataTable dt = new DataTable();
                    dict.Add("cCusCode", Constant.GetInputChars(Constant.SOCODE_KH, TableList[j].cCusCode.ToString()));
                    dict.Add("cCusName", TableList[j].cCusName);
                    dict.Add("cCusAbbName", TableList[j].cCusAbbName);
                    dict.Add("cCusType", TableList[j].cCusType);
                    // Category codes longer than 3 characters are padded to 4 and shorter ones to
                    // 2, so "5" becomes "05" and "123" stays "123"; the same rule is repeated for
                    // the Master row and must change with it.
                    dict.Add("cCCCode", TableList[j].cCCCode.PadLeft(TableList[j].cCCCode.Count() > 3 ? 4 : 2, '0'));
                    dict.Add("cCusDepart", TableList[j].cCusDepart);
                    dict.Add("cCusPerson", TableList[j].cCusPerson);
                    dict.Add("cCusPhone", TableList[j].cCusPhone);
                    dict.Add("cCusHand", TableList[j].cCusHand);
                    dict.Add("cCusAddress", TableList[j].cCusAddress);
                    // Postal codes are cut to 6 characters, so "1234567" is stored as "123456".
                    dict.Add("cCusPostCode", TableList[j].cCusPostCode.Length > 6 ? TableList[j].cCusPostCode.Substring(0, 6) : TableList[j].cCusPostCode);
                    // The credit note is cut to 150 characters, and the same limit is applied
                    // again for cCusDefine11 in the Master row.
                    dict.Add("npIsCredit", TableList[j].npIsCredit.Length > 150 ? TableList[j].npIsCredit.Substring(0, 150) : TableList[j].npIsCredit);
                    dict.Add("cCusBank", TableList[j].cCusBank);
                    dict.Add("cAccount", TableList[j].cAccount);

                    dict.Add("cCusMemo", "");
                    dict.Add("iflag", TableList[j].iflag);
                    dict.Add("cpersondomain", TableList[j].cpersondomain);
                    dict.Add("cVenPerson", TableList[j].cVenPerson);
                    dict.Add("cVenPhone", TableList[j].cVenPhone);
                    dict.Add("cVenHand", TableList[j].cVenHand);
                    dict.Add("cCName", TableList[j].cCName);
                    dict.Add("cBName", "");
                    dict.Add("dCreateDate", TableList[j].dCreateDate);
                    dict.Add("cEmail", TableList[j].cEmail);
                    dict.Add("cFax", TableList[j].cFax);

                    // The dictionary is passed as the filter for this query, and an empty result
                    // sends the record to the "customer code does not exist" return below.
                    dt = db.GetDataTable("select * from Customer", "tmp", dict);
                    List<SqlParameter> sqlParamList = new List<SqlParameter>();
                    if (Convert.ToInt32(dt.Rows.Count) > 0) {
                        // A department link with no person code is inserted when none exists for
                        // this department, customer and cVenPerson; the second check below only
                        // looks at department and customer, so both checks may pass and insert
                        // twice.
                        if (Convert.ToInt32(db.ExecuteSingle<int>("SELECT COUNT(1) FROM CusDepPsn  WHERE cDepCode=@cDepCode and cCusCode=@cCode and cPsnNum=@cPsnNum and  isnull(cPersoncode,'')=''", new { cDepCode = TableList[j].cCusDepart, cCode = TableList[j].cCusCode, cPsnNum = TableList[j].cVenPerson })) <= 0) {
                            sqlParamList.Add(new SqlParameter("@cCusCode", TableList[j].cCusCode));
                            sqlParamList.Add(new SqlParameter("@cDepCode", TableList[j].cCusDepart));
                            sqlParamList.Add(new SqlParameter("@cPersoncode", ""));
                            sqlParamList.Add(new SqlParameter("@cxtype", "1"));
                            sqlParamList.Add(new SqlParameter("@croletype", ""));
                            sqlParamList.Add(new SqlParameter("@iarchive", DateTime.Now));
                            int success = db.ExecuteNoQuery("insert into CusDepPsn(cCusCode,cDepCode,cPersoncode,cxtype,croletype,iarchive) values(@cCusCode,@cDepCode,@cPersoncode,@cxtype,@croletype,@iarchive)", sqlParamList);
                        }

                        sqlParamList = new List<SqlParameter>();
                        sqlParamList.Add(new SqlParameter("@cCusCode", TableList[j].cCusCode));
                        sqlParamList.Add(new SqlParameter("@cDepCode", TableList[j].cCusDepart));
                        int count = db.ExecuteSingle<int>("SELECT COUNT(*) FROM CusDepPsn  WHERE cDepCode=@cDepCode and cCusCode=@cCusCode and isnull(cPersoncode,'')=''", sqlParamList);
                        if (count <= 0) {
                            sqlParamList = new List<SqlParameter>();
                            sqlParamList.Add(new SqlParameter("@cCusCode", TableList[j].cCusCode));
                            sqlParamList.Add(new SqlParameter("@cDepCode", TableList[j].cCusDepart));
                            sqlParamList.Add(new SqlParameter("@cPersoncode", ""));
                            sqlParamList.Add(new SqlParameter("@cxtype", "1"));
                            sqlParamList.Add(new SqlParameter("@croletype", ""));
                            sqlParamList.Add(new SqlParameter("@iarchive", DateTime.Now));
                            int success = db.ExecuteNoQuery("insert into CusDepPsn(cCusCode,cDepCode,cPersoncode,cxtype,croletype,iarchive) values(@cCusCode,@cDepCode,@cPersoncode,@cxtype,@croletype,@iarchive)", sqlParamList);
                        }
                        sqlParamList = new List<SqlParameter>();
                        sqlParamList.Add(new SqlParameter("@ccusname", TableList[j].cCusName));
                        sqlParamList.Add(new SqlParameter("@cpersoncode", TableList[j].cVenPerson));
                        sqlParamList.Add(new SqlParameter("@ccusperson", TableList[j].cCusPerson));
                        sqlParamList.Add(new SqlParameter("@ccch", Convert.ToDecimal(TableList[j].cCCCode == "" ? "0" : TableList[j].cCCCode)));
                        sqlParamList.Add(new SqlParameter("@cregioncode", "01"));
                        sqlParamList.Add(new SqlParameter("@ccusbaddress", TableList[j].cCusAddress));
                        sqlParamList.Add(new SqlParameter("@ccuscfax", ""));
                        sqlParamList.Add(new SqlParameter("@ccuscfax2", ""));
                        sqlParamList.Add(new SqlParameter("@ccuscfax3", ""));
                        sqlParamList.Add(new SqlParameter("@ccuscfax4", ""));
                        sqlParamList.Add(new SqlParameter("@cdepcode", TableList[j].cCusDepart));
                        sqlParamList.Add(new SqlParameter("@ccuspost", TableList[j].cCusPostCode));
                        sqlParamList.Add(new SqlParameter("@ccusphone", TableList[j].cCusPhone));
                        sqlParamList.Add(new SqlParameter("@ccushand", TableList[j].cCusHand));
                        sqlParamList.Add(new SqlParameter("@ccusfax", TableList[j].cFax));
                        sqlParamList.Add(new SqlParameter("@cemail", TableList[j].cEmail));
                        sqlParamList.Add(new SqlParameter("@ccuswebsite", ""));
                        sqlParamList.Add(new SqlParameter("@ccuscpyr", ""));
                        // The success JSON written to cCusMemo includes the current time to the
                        // second, so it almost always differs from the stored memo and the update
                        // runs on nearly every save.
                        result = JsonHandle($"客户编号{TableList[j].cCusCode}修改成功", new { rt = "修改成功", ccuscode = TableList[j].cCusCode, dt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), cRes = "1" });
                        sqlParamList.Add(new SqlParameter("@cCusMemo", result));
                        sqlParamList.Add(new SqlParameter("@cCusCode", TableList[j].cCusCode));
                        // This compares against the first matching Customer row only.
                        if (Convert.ToString(dt.Rows[0]["cCusMemo"]) != result) {
                            db.ExecuteNoQuery("UPDATE Customer SET  cCusMemo=@cCusMemo WHERE cCusCode=@cCusCode", sqlParamList);
                        }

                        // Only a change in bank name or account resets the defaults: every account
                        // of the customer is cleared first, then one row becomes default,
                        // preferring an enabled account and otherwise any account.
                        if (Convert.ToString(dt.Rows[0]["cCusBank"]) != Convert.ToString(TableList[j].cCusBank) || Convert.ToString(dt.Rows[0]["cAccount"]) != Convert.ToString(TableList[j].cAccount)) {
                            //默認bank賬户是否啟用,啟用更新啟用表記錄
                            db.ExecuteNoQuery("UPDATE Bank_account_cus SET  isdefault=0 WHERE ccusCode=@ccusCode", new { ccusCode = TableList[j].cCusCode });
                            DataTable duamode = GetCustomerList(DBName, Constant.bank_account_cus, new {
                                sqlsSqlOne = "isEnabled",
                                ccusCode = TableList[j].cCusCode,
                                isEnabled = "1"
                            });
                            if (Convert.ToInt32(duamode.Rows.Count) < 1) {
                                duamode = GetCustomerList(DBName, Constant.bank_account_cus, new {
                                    sqlsSqlOne = "isEnabled",
                                    ccusCode = TableList[j].cCusCode
                                });
                            }
                            // When the customer has no bank account rows at all, nothing becomes
                            // default.
                            if (duamode.Rows.Count > 0) {
                                //更新默认标记
                                db.ExecuteNoQuery("UPDATE Bank_account_cus SET isdefault = 1, isEnabled = 1 WHERE iautoid =@iautoid AND ccusCode = @ccusCode", new { iautoid = duamode.Rows[0]["iautoid"], ccusCode = TableList[j].cCusCode });
                            }
                        }
                    } else {
                        return JsonHandle("该客户编码不存在,客户名称：" + TableList[j].cCusName);
                    }
                    DbContext dc = new DbContext(dispatchBillPub.GetSQLParamEntity(), DBName);

                    // The links are removed only when the customer was already modified today, so
                    // the save below rebuilds them from the b_CusDepPsn table in the data set.
                    string sql = (new StringBuilder("")).Append(@" DELETE FROM CusDepPsn WHERE cCusCode IN ( SELECT      cCusCode
	                                                                          FROM        dbo.Customer
	                                                                          WHERE       dbo.Customer.cCusCode = @cCusCode
	                                                                                      AND CONVERT(VARCHAR(10), dbo.Customer.dModifyDate, 121) = CONVERT(VARCHAR(10), @date, 121) ) ").ToString();
                    dc.ExecuteNoQuery(sql, new {
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        cCusCode = socode
                    });
                    Dictionary<string, object> contentjson = new Dictionary<string, object>();
                    contentjson.Add("DBName", DBName);
                    contentjson.Add("EditionName", EditionName);
                    DataTable dtMaster = new DataTable();//customer主表
                    dtMaster.TableName = "Master";
                    dtMaster.Columns.Add("cCusCode");//客户编码
                    dtMaster.Columns.Add("cCusName");//客户名称
                    dtMaster.Columns.Add("cCusAbbName");//客户简称
                    dtMaster.Columns.Add("cCCCode");//客户分类
                    dtMaster.Columns.Add("cCusProvince");//省
                    dtMaster.Columns.Add("cCusCity");//市
                    dtMaster.Columns.Add("cCusDepart");//客户管理部门
                    dtMaster.Columns.Add("cCusPerson");//法人代表
                    dtMaster.Columns.Add("cCusPhone");//电话
                    dtMaster.Columns.Add("cCusHand");//手机
                    dtMaster.Columns.Add("cCusFax");//传真
                    dtMaster.Columns.Add("cCusAddress");//地址
                    dtMaster.Columns.Add("cCusPostCode");//邮政编码
                    dtMaster.Columns.Add("cCusOaddress");//到货地址
                    dtMaster.Columns.Add("cCusDefine11");//自定义项 T
                    dtMaster.Columns.Add("cCreditKind");//是否信用 T
                    dtMaster.Columns.Add("iCusCreditQuota");//信用额度
                    dtMaster.Columns.Add("iCusAdvance");//预收款

                    DataRow drMaster = dtMaster.NewRow();
                    drMaster["cCusCode"] = Constant.GetInputChars(Constant.SOCODE_KH, TableList[j].cCusCode.ToString());
                    drMaster["cCusName"] = TableList[j].cCusName;
                    drMaster["cCusAbbName"] = TableList[j].cCusAbbName;

                    drMaster["cCCCode"] = TableList[j].cCCCode.PadLeft(TableList[j].cCCCode.Count() > 3 ? 4 : 2, '0');
                    drMaster["cCusDepart"] = TableList[j].cCusDepart;
                    drMaster["cCusPerson"] = TableList[j].cCusPerson;
                    drMaster["cCusPhone"] = TableList[j].cCusPhone;
                    drMaster["cCusHand"] = TableList[j].cCusHand;
                    drMaster["cCusFax"] = TableList[j].cFax;
                    drMaster["cCusAddress"] = TableList[j].cCusAddress;
                    drMaster["cCusPostCode"] = TableList[j].cCusPostCode;
                    drMaster["cCusDefine11"] = TableList[j].npIsCredit.Length > 150 ? TableList[j].npIsCredit.Substring(0, 150) : TableList[j].npIsCredit;
                    drMaster["cCreditKind"] = 1;
                    drMaster["iCusCreditQuota"] = 0;
                    drMaster["iCusAdvance"] = 0;
                    dtMaster.Rows.Add(drMaster);

                    DataTable dtb_account_cus = new DataTable();//bank_account_cus子表
                    dtb_account_cus.TableName = "b_account_cus";
                    dtb_account_cus.Columns.Add("cCusCode");
                    dtb_account_cus.Columns.Add("cCusBank");
                    dtb_account_cus.Columns.Add("cAccount");

                    DataRow drb_account_cus = dtb_account_cus.NewRow();
                    drb_account_cus["cCusCode"] = TableList[j].cCusCode;
                    drb_account_cus["cCusBank"] = TableList[j].cCusBank;
                    drb_account_cus["cAccount"] = TableList[j].cAccount;

                    dtb_account_cus.Rows.Add(drb_account_cus);

                    DataTable dtCustomerAddress = new DataTable();//CustomerAddress子表
                    dtCustomerAddress.TableName = "Address";
                    dtCustomerAddress.Columns.Add("cCusCode");
                    dtCustomerAddress.Columns.Add("cCustomerAddress");
                    dtCustomerAddress.Columns.Add("cCusConsignAdd");

                    DataRow dr123 = dtCustomerAddress.NewRow();
                    dr123["cCusCode"] = TableList[j].cCusCode;
                    dr123["cCustomerAddress"] = "";
                    dr123["cCusConsignAdd"] = TableList[j].cCusAddress;

                    dtCustomerAddress.Rows.Add(dr123);


                    DataTable dtCusDepPsn = new DataTable();//客户管联系人关联
                    dtCusDepPsn.TableName = "b_CusDepPsn";
                    dtCusDepPsn.Columns.Add("cCusCode");
                    dtCusDepPsn.Columns.Add("cDepCode");
                    dtCusDepPsn.Columns.Add("cPersonCode");
                    dtCusDepPsn.Columns.Add("cXType");
                    dtCusDepPsn.Columns.Add("cRoleType");
                    dtCusDepPsn.Columns.Add("iArchive");

                    DataRow drCusDepPsn = dtCusDepPsn.NewRow();
                    drCusDepPsn["cCusCode"] = TableList[j].cCusCode;
                    drCusDepPsn["cDepCode"] = TableList[j].cCusDepart;
                    drCusDepPsn["cPersonCode"] = "";
                    drCusDepPsn["cXType"] = "1";
                    drCusDepPsn["cRoleType"] = "";
                    drCusDepPsn["iArchive"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // A department link row goes into the data set only when a contact person is
                    // given; otherwise the b_CusDepPsn table is sent empty.
                    if (TableList[j].cCusPerson != null && TableList[j].cCusPerson != "")
                        dtCusDepPsn.Rows.Add(drCusDepPsn);

                    DataSet ds = new DataSet();
                    ds.Tables.Add(dtMaster);
                    ds.Tables.Add(dtb_account_cus);
                    ds.Tables.Add(dtCusDepPsn);
                    ds.Tables.Add(dtCustomerAddress);

                    // The padded value is not used in the statement below.
                    string MaxDMemberNo = dc.ExecuteSingle<int>("").ToString().PadLeft(4, '0');
                    // The four Hand values are formatted directly into the SQL text, so they must
                    // already be valid SQL expressions. A NULL in any concatenated column makes
                    // the whole cSaleOrg result NULL.
                    StringBuilder sqlStr = (new StringBuilder("")).AppendFormat(@"
UPDATE dbo.Customer
SET    cSaleOrg = CONVERT(VARCHAR,cSaleOrg)+{0}+CONVERT(VARCHAR,Customer.iBarWorthDay)+'-'+CONVERT(VARCHAR,Customer.iWarnPercent)+'-'+CONVERT(VARCHAR,Customer.iHighestDebt)
+'-'+Customer.cHighestMemo+'-'+Customer.cMaxCreditDate
+'-'+Customer.cBldWebType+'-'+{1}+'-'+Customer.cBldEdition+'-'+Customer.cBldZkID+'-'+Customer.cBldZTaoID
+'-'+Customer.cBldUserID+'-'+Customer.cBldPswd+'-'+Customer.cBldNote+'-'+CONVERT(VARCHAR,Customer.iBldLeftDays)
+'-'+CONVERT(VARCHAR,Customer.iBldMaxDays)+'-'+CONVERT(VARCHAR,Customer.iBldMaxDevice)+'-'+CONVERT(VARCHAR,Customer.iYear)
+'-'+CONVERT(VARCHAR,Customer.iMonth)+'-'+CONVERT(VARCHAR,Customer.iBldLeftDays)+'-'+{2}+'-'+{3}
+'-'+Customer.cCusDefine5+'-'+Customer.cCusDefine6+'-'+Customer.cCusDefine7
+'-'+Customer.cCusDefine8+'-'+Customer.cCusDefine9+'-'+Customer.cCusDefine10
+'-'+CONVERT(VARCHAR,Customer.iCusLeftDays),
       iSRPStandard = CONVERT(VARCHAR(10),@date,121)
WHERE  rtrim(dbo.Customer.cCusCode)=@cCusCode", Hand.cIndex, Hand.cbrIndex, Hand.cZJIndex, Hand.cZJAddress);
                    dc.ExecuteNoQuery(sqlStr.ToString(), new {
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        cCusCode = socode
                    });
                    // The data set is sent as XML whose table names (Master, b_account_cus,
                    // b_CusDepPsn, Address) the KH save uses, so renaming a DataTable changes what
                    // is saved.
                    string json = databaseClass.AddOrEdit("KH", ds.GetXml(), contentjson, DBName, EditionName);//主表数据保存
                    // After the save, the customer's bank accounts and department links are
                    // deleted again when the row was modified today, so these tables may not keep
                    // the rows just submitted.
                    dc.ExecuteNoQuery(@"DELETE FROM bank_account_cus WHERE cCusCode IN ( SELECT      cCusCode
                                                FROM        dbo.Customer
                                                WHERE       dbo.Customer.cCusCode = @cCusCode
                                                            AND CONVERT(VARCHAR(10), dbo.Customer.dModifyDate, 121) = CONVERT(VARCHAR(10), @date, 121) ) ", new {
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        cCusCode = socode
                    });
                    int resultSultRows = dc.ExecuteNoQuery(@"DELETE FROM CusDepPsn WHERE cCusCode IN ( SELECT      cCusCode
	                                                                       FROM        dbo.Customer
	                                                                       WHERE       dbo.Customer.cCusCode = @cCusCode
	                                                                                   AND CONVERT(VARCHAR(10), dbo.Customer.dModifyDate, 121) = CONVERT(VARCHAR(10), @date, 121) ) ", new {
                        date = DateTime.Now.ToString("yyyy-MM-dd"),
                        cCusCode = socode
                    });
                    DbContext dc2 = new DbContext(dispatchBillPub.GetSQLParamEntity(), DBName);
                    dc2.ExecuteNoQuery(@"UPDATE dbo.Customer
SET    Customer.Free1=@free1,Customer.Free2=@free2,Customer.Free3=@free3
	  ,Customer.Free4=@free4,Customer.Free5=@free5,Customer.Free6=@free6,Customer.Free7=@free7
	  ,Customer.Free8=@free8,Customer.Free9=@free9,Customer.Free10=@free10
WHERE  dbo.Customer.cCusCode=@cCusCode ", new {
                        free1 = Hand.cZLIndex,
                        free2 = Hand.cWTIndex,
                        free3 = Hand.cInvoiceIndex,
                        free4 = Hand.cXDIndex,
                        free5 = Hand.cRYIndex,
                        free6 = Hand.cISO8Index,
                        free7 = Hand.cPackgage,
                        free8 = Hand.cCPCCode,
                        free9 = Hand.cTransportation,
                        free10 = Hand.CBusinessArea,
                        cCusCode = socode
                    });

                    ReadClass.Log.WriteLogAdd($"DBUtility-WEB4版本同版本大版本-ElnoRix_12_8-BatchSave-{DateTime.Now.ToString("yyyyMMdd")}", "客户档案保存成功:JsonResmsg:" + json);

                    // The branch taken when errCode is 0 logs a failure and returns, and the other
                    // branch also ends with a failure return, so every path returns after the
                    // first record and later records are never reached.
                    if ((new ReadClass.JsonHandle<ReadClass.Common_ResultMsg>().SerializeObject(json)).errCode == 0) {
                        string customerError = "客户档案保存失败!错误信息：" + json + ",cCusCode:" + TableList[j].cCusCode;

                        IQuerys.InsertTable(IQuerys.Interface_ERROR_LOG, DBName, "", "Client", customerError);
                        return JsonHandle(customerError);
                    } else {
                        //客户类型变为历史客户
                        if (TableList[j].cCusStatus == Constant.StatusLSBG) {
                            // GetHashCode on an enum value returns its underlying integer, so the
                            // historical customer group is passed as that number in text form.
                            string ihegid = GRASP_IHEGID_Enum.DepartEnum.hisCus.GetHashCode().ToString();
                            UpdateCusDepid(DBName, EditionName, TableList[j].cCusCode, ihegid);
                        }

                        DbContext xs = new DbContext(dispatchBillPub.GetSQLParamEntity(), DBName);
                        sqlStr.Clear();
                        // This statement has no customer filter: it adjusts every customer whose
                        // iSRPStandard is 0 and whose cCass is set, and it fails if any such cCass
                        // is not an integer.
                        sqlStr.AppendFormat(@"UPDATE dbo.Customer
SET    dbo.Customer.iSRPStandard=convert(int,dbo.Customer.cCass)-1
WHERE  dbo.Customer.iSRPStandard=0 AND cCass IS NOT NULL ");
                        xs.ExecuteNoQuery(sqlStr.ToString());
                        ReadClass.Log.WriteLogAdd($"DBUtility-WEB4版本同版本大版本-ElnoRix_12_8-BatchSave-{DateTime.Now.ToString("yyyyMMdd")}", "客户档案保存失败:SQL:" + sqlStr);
                        sqlStr.Clear();
                        sqlStr.Append(@"UPDATE dbo.Customer
SET    dbo.Customer.bNotBillUseCreditLine = 0, 
       dbo.Customer.bincludeCrQuota = 0, 
       dbo.Customer.iGradeMoney=0, 
       dbo.Customer.iGradeDay=0,
       dbo.Customer.iDueCorrect= 0, 
       dbo.Customer.iVeriFlag =0, 
       dbo.Customer.iBarMoney = 0,
       dbo.Customer.iBarWorthDay=0,
       dbo.Customer.iWarnPercent =0,
       dbo.Customer.iHighestDebt=0,
	   dbo.Customer.cVenHold= CASE  WHEN ISNULL(dbo.Customer.cVenHold,'')='' THEN '['+REPLACE(CONVERT(VARCHAR(16),GETDATE(),20),':','点')+'分]新增客户档案失败,错误信息:'+@errMsg ELSE '['+REPLACE(CONVERT(VARCHAR(16),GETDATE(),20),':','点')+'分]修改客户档案失败,错误信息:'+@errMsg END,
	   dbo.Customer.iFlag=0
WHERE  dbo.Customer.cCusCode=@cCusCode AND CONVERT(VARCHAR(10),dbo.Customer.dModifyDate,121)=CONVERT(VARCHAR(10),GETDATE(),121)");
                        // The error text has its line breaks removed so the cVenHold note stays on
                        // one line. The note says "new" when cVenHold was empty and "modify"
                        // otherwise, and it only applies when the row was modified today.
                        xs.ExecuteNoQuery(sqlStr.ToString(), new {
                            cCusCode = socode,
                            errMsg = json.Replace("\n", "").Replace("\r", "")
                        });
                        ReadClass.Log.WriteLogAdd($"DBUtility-WEB4版本同版本大版本-ElnoRix_12_8-BatchSave-{DateTime.Now.ToString("yyyyMMdd")}", "客户档案保存失败(获取系统时间):SQL:" + sqlStr);
                        string customerError = "客户档案保存失败!错误信息：" + json + ",cCusCode:" + TableList[j].cCusCode;
                        IQuerys.InsertTable(IQuerys.Interface_ERROR_LOG, DBName, "", "Client", customerError);
                        return JsonHandle(customerError);
                    }
                }
            } finally {
                // Only db is disposed here; the other contexts created in the loop are left to
                // their own lifetime.
                if (db != null) {
                    db.Dispose();
                }
            }
            // Reached only when the list is empty, and then the result is an empty string.
            return result;
        }
    }
}
