using DBUtility.WEBEditionName;
using DBUtility;
using Dapper;
using Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Singletons;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq.Expressions;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using System;
using log4net;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    // Members that only some editions implemented: the implementation moved here as the shared
    // virtual body; an edition whose own implementation differs keeps it as an override.
    public abstract partial class BaseWEBEditionName
    {
        // Every edition implements these two.
        public abstract DataTable GetWltDataBoardByDispatchPerformance(GetWltDataBoardByDispatchPerformanceModel model, ref int total, string DBName, ref DataTable dataTable);
        public abstract DataTable GetWltCusPhoneSign(GetWltCusPhoneSignModel data, ref int total, string DBName);

        /// <summary>
        /// Plan rows of the product classes (the type rows) of one commission bill, with the same
        /// tables as GetPercentagePTypePlanList. IsParent true takes the edited bill's own plan and
        /// participation first; false gives the scheme's plan. PTypeID, when given, keeps one class.
        /// </summary>
        public virtual List<PTypePlanData> GetPercentagePTypePlanClassList(string DbName, string EditionName, string PercentageBillID, bool IsParent, string PTypeID = "")
        {
            List<PTypePlanData> list = new List<PTypePlanData>();
            try
            {
                SqlDbParameters sqlDbParameters = new SqlDbParameters();
                sqlDbParameters.Add("PercentageBillID", PercentageBillID);
                StringBuilder stringBuilder = new StringBuilder(IsParent
                    ? "SELECT az.DisplayBillID AS PercentageBillID, az.PTypeID, bez.PTypeName, isnull(d.UsePlan,az.Plan) AS UsePlan, isnull(d.Participate,0) AS Participate"
                    : "SELECT az.DisplayBillID AS PercentageBillID, az.PTypeID, bez.PTypeName, az.Plan AS UsePlan, CAST(0 AS bit) AS Participate");
                stringBuilder.AppendLine(@" FROM Cm_BussinessCenterPTypePlan az
                                INNER JOIN Cm_PTypeClass bez ON az.PTypeID = bez.PTypeID
                                LEFT JOIN Cm_DisCommPlanDetailBton d ON az.DisplayBillID=d.DisplayBillID AND az.PTypeBillID=d.TypeBillID
                                WHERE az.DisplayBillID = @PercentageBillID AND az.IsTypeRow = 1");
                if (!string.IsNullOrEmpty(PTypeID))
                {
                    sqlDbParameters.Add("PTypeID", PTypeID);
                    stringBuilder.AppendLine("AND az.PTypeID = @PTypeID");
                }
                stringBuilder.AppendLine("ORDER BY az.OrderKey ASC,az.JumpCode ASC,az.RowID ASC");
                using (DbContext dbContext = new DbContext(GetDbLink(), DbName))
                {
                    list = dbContext.Query<PTypePlanData>(stringBuilder.ToString(), sqlDbParameters, null, true, null, null).ToList<PTypePlanData>();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(EditionName, "GetPercentagePTypePlanClassList", ex.ToString());
            }
            return list;
        }

        // moved from BTypeQuery
        public virtual int GetRemoveAndRedWord(string DBName)
        {
            DispatchBillPubClass TBC = new DispatchBillPubClass();
            int flag = 0;
            string BillId = string.Empty;
            DataTable DT = new DataTable();
            DbContext db = new DbContext(new DbFactory().GetDb(), DBName);
            try
            {
                BillId = string.Format("RemoveAndRedBillID", new object[] { });
                int? commandTimeout = null;
                DT = db.ReadTableWithSql(BillId, null, null, commandTimeout, CommandType.Text);
                if (DT.Rows.Count > 0)
                {
                    foreach (DataRow row in DT.Rows)
                    {
                        string sql = TBC.CreateBillOrder(row["HbillId"].ToString(), DBName);
                    }
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
            return flag;
        }

        // moved from BTypeQuery
        public virtual DataTable GetDlySaleAndBakDlyOrderN(string where, string DBName, string dispatchBillType)
        {
            string strnumber = string.Empty;
            if (dispatchBillType == "16")          //销售出库
            {
                strnumber = @"SUBSTRING(Sale.fNumber,1,len(Sale.fNumber)-4)";//修改销售出库单显示后四位
            }
            else
            {
                strnumber = @"Sale.fNumber";
            }
            string strSql = string.Format(@"select Sale.fID as ID,Sale.fnumber as fnuber,dl.name 
                                             ,deportname,Sale.fWebRemark,delicer.fNumber as sfNumber, 
                                             delicer.fName as sfname,sup.fnumber as fbfNumber,
                                             sup.fName as fbfname,sup.bcusname as cusname,fMemo,isnull(bakmeno,'') bakmeno,smeno,fAddress,c.fname as cname,Sale.PlateNO from ICStockBill Sale
                                              left join dl_load dl 
                                             on dl.id=Sale.FBrID left join dl_deport grp on grp.id=Sale.FSManagerID 
                                             left join dl_deport emp on emp.id=Sale.FManagerID 
                                             left join t_department depart on depart.FItemID=Sale.FPOOrdBillNo left join t_Customer supstok on 
                                             supstok.fnumber = Sale.FMultiCheckDate1
                                             left join t_emp emp1 on emp1.fnumber = Sale.FMultiCheckDate2
                                             left join t_emp emp2 on emp2.fnumber = Sale.FMultiCheckDate3  left join t_customer sup on sup.fitemid=Sale.FSupplyID 
                                             left join t_Customer dli on dli.fitemid=Sale.FDeliveryPointID left join t_Customer cus on cus.fnumber=Sale.Fverify7 
                                             left join t_Employee delicer on delicer.fnumber=Sale.FVerify5
                                             left join 
                                             (
                                             select 
                                             hour([DrvStartTime]) flwtime,dl_dispatch.ID,FPOOrdbillno,isnull(dl_dispatch.fnumber,'')+dl_dispatch.NO as bakmeno,dl_dispatch.id as pid,dl_dispatch.imgPath,fprintint,UsePD
                                             ,isnull(delicer1.fnumber+'/','') as smeno,
                                             isnull(delicer1.fname+'/','') as slzname from dl_deport
                                             left join dl_dispatch on dl_dispatch.FBrID=dl_deport.ID 
                                             left join dl_statue on dl_statue.id=dl_dispatch.statueid
                                             left join dl_dispatchbody body on body.orderid=dl_dispatch.fnumber left join t_employee delicer1 on delicer1.fnumber=body.Deliver
                                             where dl_dispatch.BillType in (" + dispatchBillType + @")  group by
                                             DrvStartTime,dl_dispatch.ID,FPOOrdbillno,dl_dispatch.fnumber,dl_dispatch.NO,dl_dispatch.id,dl_dispatch.imgPath,fprintint,UsePD
                                             ) bakdly on
                                             bakdly.fpoordbillno=" + strnumber + @" left join dl_Car on dl_Car.GPSNO=bakdly.NO left join TBL_BTYPE c on c.NUMBER = Sale.fCurrencyID where FTYPE=11 and Sale.FCheckerID <> 0 {0}", where);
            return DBUtilityHelper.QueryDataBySql(new StringBuilder().Append("USE [").Append(DBName).Append("] ").Append(strSql).ToString(), CommandType.Text);
        }

        // moved from BTypeQuery
        public virtual DataTable GetStockSelectN(string DBName, string stypeId)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetStockSelect(true)).Tables[0];
        }

        // moved from BTypeQuery
        public virtual DataTable GetStockSelect(string STypeID,string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetStockSelect(false)).Tables[0];
        }

        // moved from BTypeQuery
        public virtual int UpdateBtypeAddress(string address, string btypeid, string DBName)
        {
            DbHelperSQL DBSql = new DbHelperSQL(new DbFactory().GetDb(), DBName);
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@Address", address ?? string.Empty),
                new SqlParameter("@BTypeID", btypeid ?? string.Empty)
            };
            return DBSql.ExecuteSql("UPDATE [Btype] SET [Address]=@Address where BTypeID=@BTypeID", parameters);
        }

        // moved from BTypeQuery
        public virtual DataTable GetTree(string DBName,string TypeT,string id)
        {
            #region
            string WhereStr = string.Empty;
            string ConditionStr = TypeT;
            switch (ConditionStr)
            {
                case "1":
                    WhereStr = " and IsLock=0 ";
                    break;
                default:
                    break;
            }
            SqlParameter parameter = new SqlParameter("@ID", id);
            DbHelperSQL DBSql = new DbHelperSQL(new DbFactory().GetDb(), DBName);
            string sql = WhereStr;
            SqlParameter[] parameters = new SqlParameter[] { parameter };
            return DBSql.Query(sql, parameters).Tables[0];
            #endregion
        }

        // moved from BTypeQuery
        public virtual DataTable GetTodayBillTotalWithMap(string btypeid, string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetTodayBillTotalWithMap(btypeid)).Tables[0];
        }

        // moved from BTypeQuery
        public virtual DataTable GetCustomerInfoWithMap(string btypeid, string DBName)
        {
            return new DbHelperSQL(new DbFactory().GetDb(), DBName).Query(SQLStrings.GetCustomerInfoWithMap(btypeid, " order by "+ SQLStrings.BoosCount + " asc ")).Tables[0];
        }

        // moved from ElnoRix_12_8
		public virtual bool CheckMobileWhenUpdateBtype(string btypeid, string mobile, string DBName)
		{
			// A blank mobile always passes; otherwise it fails when Get_AdjResult on the matching
			// rows is false, and a non-blank btypeid excludes that record from the match.
			if (!mobile.IsNullOrWhiteSpace() && !Base.Get_AdjResult(Base.Get_List(PublicClass.GetDbConn(DBName), "select * from btype where mobile = '" + EscapeSql(mobile) + "'" + (btypeid.IsNullOrWhiteSpace() ? "" : " and id <> '" + EscapeSql(btypeid) + "'"))))
			{
				return false;
			}
			return true;
		}

        // moved from ElnoRix_12_8
        /// <summary>
        /// 新增/修改端午客户档案
        /// </summary>
        /// <param name="TableList">端午客户集合</param>
        /// <param name="loginId">用户ID</param>
        /// <param name="DBName">账套名称</param>
        /// <param name="EditionName">版本名称</param>
        /// <returns>返回json字符串</returns>
        public virtual string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName) {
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

                    // errCode 0 is the interface's failure: the record is marked failed, the
                    // error is recorded and the batch stops there. Otherwise the record's
                    // follow-up updates run and the next record is saved.
                    if ((new ReadClass.JsonHandle<ReadClass.Common_ResultMsg>().SerializeObject(json)).errCode == 0) {
                        DbContext xs = new DbContext(dispatchBillPub.GetSQLParamEntity(), DBName);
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
                    }
                }
            } finally {
                // Only db is disposed here; the other contexts created in the loop are left to
                // their own lifetime.
                if (db != null) {
                    db.Dispose();
                }
            }
            // Reached when every record is saved: the last record's success reply (empty for an
            // empty list).
            return result;
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetStockAll(string DBName)
        {
            return DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), DESEncrypt.Decrypt("i6Lcr1zS8HCEkjNvRX9d/Suy+wzkGFPjThQ/ILsk0Lc="), null).Tables[EnumState.零.ToInt()];
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// Builds the sales-return analysis list in three stages: an optional product filter, a
        /// customer filter chosen by a stored setting, and a column set chosen by type.
        /// </summary>
        public virtual DataTable GetSalesReturnAnalysisList(string type, string DBName)
        {
            string sql = string.Format("select units,pars from v_places where name='SalesReturnAnalysisProductFilter'");
            DataTable appParamDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, sql, null, (int)EnumCommandType.CMDText);
            string querySql = "";
            if (appParamDt.Rows.Count > 0)
            {
                // A stored product-filter row whose first column (units) is blank stops the method
                // early with an empty, column-less table.
                if (string.IsNullOrWhiteSpace(appParamDt.Rows[0][0].ToString()))
                {
                    return new DataTable();
                }
            }

            string filterString = "";
            if (appParamDt.Rows.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(appParamDt.Rows[0]["pars"].ToString()))
                {
                    // Keeps only customers that have a return of one of the configured products;
                    // duplicates are kept in the list, which does not change the IN result.
                    sql = string.Format("select sndate,btypeid,sno from t_SaleReturnBll where Ptypeid in ('" + appParamDt.Rows[0]["pars"].ToString().Replace("'", "''").Replace(",", "','") + "') order by ardate desc");
                    appParamDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, sql, null, (int)EnumCommandType.CMDText);

                    foreach (DataRow item in appParamDt.Rows)
                    {
                        if (!string.IsNullOrWhiteSpace(item["btypeid"].ToString()))
                        {
                            filterString = filterString + item["btypeid"].ToString() + ",";
                        }
                    }

                    String modifyTempStr = filterString;

                    char[] modifyChars = new char[1];
                    modifyChars[0] = ',';

                    // Drops the trailing comma so the later split yields no empty item; e.g.
                    // "A,B," becomes "A,B".
                    filterString = modifyTempStr.TrimEnd(modifyChars);
                }
            }

            string orgIdStr = "";
            // With no configured products, or none matched, orgIdStr stays empty and no customer
            // narrowing is applied.
            if (!string.IsNullOrWhiteSpace(filterString))
            {
                orgIdStr = " and BtypeID in ('" + filterString.Replace("'", "''").Replace(",", "','") + "')";
            }

            string filter = " and BusiType = 1541003";
            string placeSql = string.Format("select units,pars from v_places where name='SalesReturnAnalysisCustomerFilter'");
            DataTable placeDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, placeSql, null, (int)EnumCommandType.CMDText);
            string placeValue = "";
            if (placeDt.Rows.Count > 0)
            {
                placeValue = placeDt.Rows[0]["pars"].ToString();
            }
            // An empty setting, or a missing setting row, limits customers to the three listed
            // ditemid groups; "1" allows any customer in Bas_dItem; any other value adds no
            // customer condition.
            if (placeValue == "")
            {
                filter = filter + " and BTypeID in (select sno from Bas_dItem where ditemid in (1422200,1422201,1422202))";
            }
            else if (placeValue == "1")
            {
                filter = filter + " and BTypeID in (select sno from Bas_dItem)";
            }

            // "JH" returns every column; any other type returns only sndate, sno, ptypeid and
            // btypeid.
            if (type == "JH")
            {
                querySql = string.Format("select * from t_SaleReturnBll");
            }
            else
            {
                querySql = string.Format("select sndate,sno,ptypeid,btypeid from t_SaleReturnBll");
            }
            // "1=1" lets both filter fragments be appended, since each starts with " and".
            querySql = querySql + string.Format(" where 1=1 {0}{1}", filter, orgIdStr);

            //查询销售退货分析
            return SQLHelper.Query(HttpContext.Current.Request["P"], DBName, querySql, null, (int)EnumCommandType.CMDText);
        }

        // moved from ElnoRix_12_8
        /// <summary>
        /// Returns the check rows for this edition by running a query built from the caller's text
        /// against the database named by DBName.
        /// </summary>
        public virtual DataTable GetCheckTableList(string sql, string DBName)
        {
            string querySql = string.Format(StringResources.GetString(4122741), sql);

            // The inner calls run first: the database target is built from DBName, then the query
            // runs on it.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), querySql).Tables[IntConstants.GetInt(138928)];
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetBtypeFinishTableList(int page, int pagesize, ref DataTable count, string begindate, string enddate, string loginid, string lode, string DBName)
        {
            string where = string.Format(DESEncrypt.Decrypt("oSJuT8ie/r0UVKVXxDCGQMDi158T3+kW7xDf53eV5F6dlk9VtO9v/olNJ62SJmO0O+ThSLuz2f5eTYfz8P+1VZI91AEP29jW4Jq6EaX+L4tUhRHOJbWK89fF5opDbZ3ts9mt4KmQ7riKJGrW"));
            DataTable dtUser = DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), where, null).Tables[EnumState.零.ToInt()];
            int result2 = EnumState.零.ToInt();
            if (Convert.ToInt32(dtUser.Rows.Count) > EnumState.零.ToInt())
            {
                if (dtUser.Rows[EnumState.零.ToInt()][StringResources.GetString(467540)].ToString() == StringResources.GetString(205520))
                {
                    result2 = EnumState.一.ToInt();
                }
            }
            string st = "";
            string dj = "";
            string bh = "";
            if ( (string.IsNullOrWhiteSpace(begindate) == false && string.IsNullOrWhiteSpace(enddate) == false) )
            {
                if (result2 == EnumState.一.ToInt())
                {
                    st += string.Format(DESEncrypt.Decrypt("t4wTZVQ44LA7kqytJvqdfKGtWKZMJeQRHV924co7eRbnJkiVTZnznALGg7W3gmcAf1oLxL9Xu+u2Nb9opshS9w=="), EscapeSqlValue(begindate), EscapeSqlValue(enddate));
                }
                else
                {
                    st += string.Format(DESEncrypt.Decrypt("yXCuLwy/Wq+RXJmuwcPDezrzoKILJAejCOYZETpTYc6lm7BqRNowXlmPHu7cC433U3hfl8Bomn1Ikc2MYEHAOA=="), EscapeSqlValue(begindate), EscapeSqlValue(enddate));
                }
                dj += string.Format(DESEncrypt.Decrypt("Qtcgg78DN5titw3yCqIiripNfaNPrrxGmF5c6Xbhy+/wZf3D2SEvtcWxD5BITdcWBEAHz1R0LtL5If1CReNLNtPzJ0gIeTrwCLsZy1fjcA6iW+tdd5H98w=="), EscapeSqlValue(begindate), EscapeSqlValue(enddate));
                bh += string.Format(DESEncrypt.Decrypt("COtEZHQV4m6eqlEqg/OhvMp2LeSAC1ssevnOY/RS6gsBaB/Z52le+xrFAVtxlKLqmWMM40clGqeunfTCF8DdEg=="), EscapeSqlValue(begindate), EscapeSqlValue(enddate));
            }
            if (string.IsNullOrWhiteSpace(loginid) == false)
            {
                st = StringPlus.GetWhereSql(st, DESEncrypt.Decrypt("AC/Lo/98EPGKFSDPq5ruIQ=="), loginid, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            if (string.IsNullOrWhiteSpace(lode) == false)
            {
                st = StringPlus.GetWhereSql(st, DESEncrypt.Decrypt("SXW2CP4wTWA="), lode, DESEncrypt.Decrypt("RIN0sZNNJ6s="));
            }
            string counts = string.Format(DESEncrypt.Decrypt("SXW2CCLX4Cb0eioSXrSt3O9vFqdIRnAiOt8="), st, dj, bh);
            count = DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), counts, null).Tables[EnumState.零.ToInt()];
            string storedname = DESEncrypt.Decrypt("0/QXrccdxXXWDz3BM34p8ATZaQcSvVwMEc2h1qJWEv4=");
            object[] paramsArray = new object[EnumState.五.ToInt()];
            paramsArray[EnumState.零.ToInt()] = st;
            paramsArray[EnumState.一.ToInt()] = dj;
            paramsArray[EnumState.二.ToInt()] = bh;
            paramsArray[EnumState.三.ToInt()] = pagesize;
            paramsArray[EnumState.四.ToInt()] = page;
            string jp = string.Format(storedname, paramsArray);
            return DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), jp, null).Tables[EnumState.零.ToInt()];
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetBtypeidToSelect(string DBName)
        {
            return DbHelperSQL.Query(new DbContext(DbContext.SysTemDBName, DBName), "select BtypeId as value,fullname as text from BuyOrSell   where ISNULL(BuyOrSellname,'')!='供应商'", null).Tables[EnumState.零.ToInt()];
        }

        // moved from BTypeQuery
        /// <summary>
        /// 获取个人修改客户列表
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="uploadliginid"></param>
        /// <param name="shnehezt"></param>
        /// <param name="uploadzt"></param>
        /// <param name="stardate"></param>
        /// <param name="enddate"></param>
        /// <param name="customerId"></param>
        /// <param name="loginUser"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public virtual DataTable GetModifyCustomerList(string datatype, string uploadliginid, string shnehezt, string uploadzt, string stardate, string enddate, string customerId, string loginUser, string DBName)
        {
            DataTable dataTable = new DataTable();
            string strTJ = string.Empty;//条件

            StringBuilder sql = new StringBuilder();
            if (false == string.IsNullOrEmpty(datatype))
            {
                // Each optional filter is skipped on null or empty input, so passing nothing lists
                // all requests with Checkout '3'.
                strTJ = strTJ + string.Format(" and  r3.BtypeClassCode ='{0}' ", EscapeSqlValue(datatype));
            }
            if (false == string.IsNullOrEmpty(uploadliginid))
            {
                strTJ = strTJ + string.Format(" and E.Account = '{0}'", EscapeSqlValue(uploadliginid));
            }
            if (false == string.IsNullOrEmpty(shnehezt))
            {
                //9213:通过 ，-1:未通过 
                if ("9213".Equals(shnehezt))
                {
                    strTJ = strTJ + " and r5.Statu = '1'";
                }
                else
                {
                    strTJ = strTJ + " and r5.Statu = '-1'";
                }
            }
            if (false == string.IsNullOrEmpty(uploadzt))
            {
                // Upload state uses the same code. "9213" keeps requests that have a submitter,
                // and any other non-empty value keeps those without one.
                if ("9213".Equals(uploadzt))
                {
                    strTJ = strTJ + " and r5.SubmitID is not null";
                }
                else
                {
                    strTJ = strTJ + " and r5.SubmitID is null";
                }
            }
            if (false == string.IsNullOrEmpty(loginUser))
            {
                strTJ = strTJ + string.Format(" and AO.Account = '{0}'", EscapeSqlValue(loginUser));
            }
            if (false == string.IsNullOrEmpty(stardate))
            {
                // The start date is inclusive and the end date below is exclusive, so a whole day
                // is covered by passing the next day as enddate.
                strTJ = strTJ + string.Format(" and r5.AuditDate >='{0}'", EscapeSqlValue(stardate));
            }
            if (false == string.IsNullOrEmpty(enddate))
            {
                strTJ = strTJ + string.Format(" and r5.AuditDate <'{0}'", EscapeSqlValue(enddate));
            }
            if (false == string.IsNullOrEmpty(customerId))
            {
                strTJ = strTJ + string.Format(" and r3.BtypeID = '{0}'", EscapeSqlValue(customerId));
            }

            // When parentid is null or '90388', the customer's own name, Attr and Area are shown.
            // Otherwise the first matching parent BType row supplies them. UNION removes duplicate
            // ID/key/label rows across the field branches.
            sql.Append(@" select r3.BtypeID,r3.BtypeClassCode,case  when r5.SubmitID='' then '' 
                        when r5.SubmitID is null then '' 
                        when r5.SubmitID!='' then E.Account END SubmitID,case  when r5.AuditID='' then '' 
                        when r5.AuditID is null then '' 
                        when r5.AuditID!='' then AO.Account END AuditID,
                          case when isnull(r3.parentid,'90388')='90388' 
                         then r3.BtypeName else (select top 1 BtypeName from btype where BtypeID=r3.parentid) end as BtypeName,r5.Principal,r5.Tel,r5.Phone,r5.AddrList,
                         case when isnull(r3.parentid,'90388')='90388' then r5.Attr else 
                         (select top 1 Attr from btype where BtypeID=r3.parentid) end as Attr ,case when isnull(r3.parentid,'90388')='90388' then 
                         r5.Area else (select top 1 Area from btype where BtypeID=r3.parentid) end as Area,r5.VisitDay,r5.ARCredit,case when r5.Statu=1 then '同意' else '拒绝'
                                    end as Statu,r5.Statu as str,r5.submitid as Gusmetid,r5.AuditID as Auditidzt,(select typevalue from enumtype where typeid=r5.TypeClass) as btypeClass,r5.SubmitDate
                                    from  (
                                    select ID,PrimaryKey,'经办人名' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Principal'
                                    union
                                    select ID,PrimaryKey,'座机' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Tel'
                                    union
                                    select ID,PrimaryKey,'手机号' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Phone'
                                    union
                                    select ID,PrimaryKey,'地址' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='AddrList'
                                    union
                                    select ID,PrimaryKey,'区域' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Area'
                                    union
                                    select ID,PrimaryKey,'客户等级' as BtypeName from Modify_Btype where TableName='Btype' and FieldName='Attr'
                                    )r4 left join
                                    BType r3 on r4.BtypeName=r3.BtypeName
                                     left join 
                                      Modify_Btype r5 on   r5.id=r4.id 
                                     left join SM_Emp E
                                     on r5.submitid=E.EmpID
                                     left join SM_Emp AO
                                     on r5.AuditID=AO.EmpID
                         ");
            // Every filter in strTJ begins with " and", so it must follow this where clause. Rows
            // with no matching BType record are dropped by the r3.id test, and only requests with
            // Checkout '3' are listed.
            sql.Append(" where r3.id is not null and r5.Checkout='3' " + strTJ + " order by r5.AuditDate desc ");
            dataTable = DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql.ToString()).Tables[0];
            return dataTable;
        }

        // moved from BTypeQuery
        /// <summary>
        /// 删除删除修改信息
        /// </summary>
        /// <param name="id">删修改信息(Modify_Btype.ID)</param>
        /// <returns>删除条目数</returns>
        public virtual int DeleteModifyBtype(string id, string DBName)
        {           
            // This returns the number of deleted rows, which is 0 when no request has this ID.
            string sql = string.Format(@"delete from Modify_Btype where ID='{0}'", EscapeSqlValue(id));

            return DbContext.ExecuteNonQuery(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql);
        }

        // moved from BTypeQuery
        /// <summary>
        /// 获取修改信息的提交人账号
        /// </summary>
        /// <param name="typeid">修改信息ID</param>
        /// <param name="DBName">数据库名称</param>
        /// <returns></returns>
        public virtual DataTable UpdateBtypeModify(string typeid, string DBName)
        {
            DataTable dataTable = new DataTable();
           
            StringBuilder sql = new StringBuilder();

            sql.Append("select top 1  m.Account,m.EmpID from modify_btype r ");
            // The left join keeps the request row when the submitter has no SM_Emp record, so
            // Account and EmpID come back as DBNull. An unknown id gives an empty table.
            sql.Append("left join SM_Emp m on r.SubmitID=m.EmpID where id='" + EscapeSqlValue(typeid) + "'");
            dataTable = DbContext.ExecuteDataSet(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sql.ToString()).Tables[0];
            return dataTable;
        }

        // moved from BTypeQuery
        /// <summary>
        /// 修改更改
        /// </summary>
        /// <param name="typeid">id</param>
        /// <param name="newPerson">经办人</param>
        /// <param name="newTel">电话</param>
        /// <param name="newPhone">手机</param>
        /// <param name="newAddress">地址</param>
        /// <param name="btypeName">客户简称</param>
        /// <param name="Etypeid">员工id</param>
        /// <returns></returns>
        public virtual int SaveModifyBtype(string typeid, string newPerson, string newTel, string newPhone, string newAddress, string btypeName, string btypeClass, string btypeArea, string Etypeid, string VisitDay, string ARCredit, string DBName)
        {
            string checkout;
            DateTime df = DateTime.Now;
            // The checkout period is six digits, with the year followed by a two-digit month taken
            // from the server clock.
            checkout = df.ToString("yyyyMM");
            string sql = @"usp_ModifyCustomerInfo";
            string sqlText = string.Format(sql, EscapeSqlValue(newPerson), EscapeSqlValue(newTel), EscapeSqlValue(newAddress), EscapeSqlValue(typeid),
                EscapeSqlValue(newPhone), EscapeSqlValue(btypeName), checkout, EscapeSqlValue(Etypeid), EscapeSqlValue(btypeClass),
                EscapeSqlValue(btypeArea), EscapeSqlValue(VisitDay), EscapeSqlValue(ARCredit));
            return DbContext.ExecuteNonQuery(ClsConnectionSQLServer.Instance.GetConnectionString(DBName), sqlText);
        }

        // moved from ERPA8Top_98_3
        public virtual DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            string CustomSql = "";
            if (String.IsNullOrWhiteSpace(parid))
            {
                CustomSql = "";
            }
            else
            {
                CustomSql = string.Format(" and FParentID='{0}'", EscapeSqlLiteral(parid));
            }
            // A search term replaces the parent filter rather than adding to it. A selType not
            // listed here keeps the parent filter and ignores the term.
            if (!String.IsNullOrWhiteSpace(nameORcode))
            {
                string safeNameORcode = EscapeSqlLiteral(nameORcode);
                if (selType == "三个码")
                {
                    CustomSql = string.Format(@"and FNumber='{0}'   ", safeNameORcode);
                }
                else if (selType == "条码")
                {
                    CustomSql = string.Format(@"and FName like N'%{0}%' ", safeNameORcode);
                }
                else if (selType == "助记码")
                {
                    CustomSql = string.Format(@"and fmnemonycode= '{0}' ", safeNameORcode);
                }
                else if (selType == "编码")
                {
                    CustomSql = string.Format(@"and fnumber = N'{0}' ", safeNameORcode);
                }
                else if (selType == "简称")
                {
                    CustomSql = string.Format(@"and fname = N'{0}' ", safeNameORcode);
                }
            }
            // Only leaf rows are listed, meaning rows that no other row names as FParentID. The
            // row window is (page-1)*pagesize < rowNum <= page*pagesize, so page 2 with pagesize
            // 10 gives rows 11 to 20.
            string[] strSql ={@"select * from (Select *,ROW_NUMBER() OVER(Order BY fnumber) AS rowNum FROM [t_BD_Btype] where 1=1 ",
			CustomSql,
"  AND (select COUNT(*) from [t_BD_Btype] bt where bt.FParentID=t_BD_Btype.id)=0 )KQ where rowNum >",
(page - 1) * pagesize + "",
" and rowNum <=",
page * pagesize + ""};
            string sql = string.Concat(strSql);
            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql, true);
        }

        // moved from ERPA8Top_98_3
        public virtual DataTable GetSimpleCallPlanBtype(string selectType, string search, string parid, int pageSize, int page, ref int total, string DBName)
        {
            string CustomSql = "";
            // Without a search term, the picker browses leaves, optionally under one parent. With
            // a term, parent and leaf limits are dropped and the results are limited to a fixed
            // FTypeID instead.
            if (String.IsNullOrWhiteSpace(search))
            {
                if (String.IsNullOrWhiteSpace(parid))
                {
                    CustomSql += string.Format(@" AND FIsLeaf = 1");
                }
                else
                {
                    CustomSql += string.Format(@" AND FParentID = N'{0}' AND FIsLeaf = 1", EscapeSqlLiteral(parid));
                }
            }
            if (!string.IsNullOrWhiteSpace(search))
            {
                string safeSearch = EscapeSqlLiteral(search);
                // An unlisted selectType adds no text condition, so only the FTypeID limit
                // applies.
                switch (selectType)
                {
                    case "编码":
                        CustomSql += string.Format(@" AND FNumber LIKE N'%{0}%'", safeSearch);
                        break;
                    case "名称":
                        CustomSql += string.Format(@" AND FName LIKE  N'%{0}%'", safeSearch);
                        break;
                    case "助记码":
                        CustomSql += string.Format(@" AND FMnemonyCode LIKE N'%{0}%'", safeSearch);
                        break;
                    case "三个码":
                        CustomSql += string.Format(@" AND (FNumber LIKE N'%{0}%' OR FName LIKE N'%{0}%' OR FmnemonyCode LIKE N'%{0}%')", safeSearch);
                        break;
                    case "简称":
                        CustomSql += string.Format(@" AND FName LIKE N'%{0}%'", safeSearch);
                        break;
                }
                CustomSql += string.Format(@" AND t_BD_Btype.FTypeID = {0}",166206922);
            }
            string sqlPage = string.Format(DBUtility.WEBEditionName.CmCallPlanDetailAPI.getBtype, CustomSql);
            // The count wraps the filtered query before any ORDER BY is added, because a subquery
            // cannot carry ORDER BY without OFFSET. It opens its own context, separate from the
            // page query.
            total = Convert.ToInt32(DbHp.ExecuteScalar(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), string.Format("SELECT COUNT(1) as totnum FROM ({0}) kq", sqlPage)));
            // OFFSET takes {2} and FETCH takes {1}. Page 3 with pageSize 10 skips 20 rows and
            // returns the next 10. OFFSET/FETCH needs SQL Server 2012 or later.
            string sql = string.Format("{0} ORDER BY fnumber OFFSET {2} ROW FETCH NEXT {1} ROW ONLY  ", sqlPage, pageSize, (page - 1) * pageSize);

            return DbHp.GetDataTable(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql, true);
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// This count overload builds its filter with the same rules as the paged picker, so a
        /// blank parid and a blank term count every row in t_BD_Btype.
        /// </summary>
        public virtual int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName)
        {
            string CustomSql = "";
            if (String.IsNullOrWhiteSpace(parid))
            {
                CustomSql = "";
            }
            else
            {
                CustomSql = string.Format(" and FParentID='{0}'", EscapeSqlLiteral(parid));
            }
            if (!String.IsNullOrWhiteSpace(nameORcode))
            {
                string safeNameORcode = EscapeSqlLiteral(nameORcode);
                if (selType == "三个码")
                {
                    CustomSql = string.Format(@"and FNumber='{0}'   ", safeNameORcode);
                }
                else if (selType == "条码")
                {
                    CustomSql = string.Format(@"and FName like N'%{0}%' ", safeNameORcode);
                }
                else if (selType == "助记码")
                {
                    CustomSql = string.Format(@"and fmnemonycode= '{0}' ", safeNameORcode);
                }
                else if (selType == "编码")
                {
                    CustomSql = string.Format(@"and fnumber = N'{0}' ", safeNameORcode);
                }
                else if (selType == "简称")
                {
                    CustomSql = string.Format(@"and fname = N'{0}' ", safeNameORcode);
                }
            }
            string sql = string.Format(@"SELECT Count(1) as Num FROM [t_BD_Btype] where 1=1 {0}", CustomSql);
            return Convert.ToInt32(DbHp.ExecuteScalar(DbHp.GetPetaPocoDbContext(DbConfigHelp.Instance().GetDbContext(), DBName), sql));
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetBackcustomerSelect(int pagesize, int page, string parid, string DBName)
        {
            // With no parent given, the list defaults to parents "0" and "1".
            if (parid.IfEmpty()) parid = "0,1";
            // OFFSET takes page as given, as a row count and not a page number.
            string sql = $@"select * from (SELECT Bname,CustomerID,BTopCompany,CompanyID,Bid,BtypeID,Foid FROM ""BaseCustomer"" WHERE DenyState = 0 #sql# AND Parid in ({ToInList(parid)}) #sql# LIMIT {pagesize} OFFSET {page}) Q";
            return DbFactory.GetDbContext(DBName).QuerySql(sql).Tables[0];
        }

        // moved from ElnoRix_12_8
        public virtual int GetBackcustomerSelect( string parid, string DBName)
        {
            // Uses the same default parent list as the paged query, "0,1", so the count and the
            // page cover the same parents.
            if (parid.IfEmpty()) parid = "0,1";
            // This count also excludes IfSystemExclusive = 1, while the paged query filters only
            // on DenyState and Parid.
            string sql = $@"select count(*) from ""BaseCustomer"" WHERE DenyState = 0  and Parid in ({ToInList(parid)}) and IfSystemExclusive <>1";
            return Convert.ToInt32(DbFactory.GetDbContext(DBName).QueryScalar(sql));
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取生产企业信息
        /// </summary>
        /// <param name="btypeid">企业类型：生产企业、合作企业、加盟企业、其他企业</param>
        /// <param name="name">企业名称</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetCustomer(string btypeid, string name, int pagesize, int page, string parid,string DBName)
        {

            #region 

            string sqlwhere = "";
        
            if (parid.Length == 9) //角色类别为国家角色
            {
                sqlwhere = string.Format("{0} where ParID='{1}' ", TableName.Customer, EscapeSqlValue(parid));
            }
            else //市级角色一下
            {
                sqlwhere = string.Format("{0} where ParID like '{1}%' ", TableName.Customer, EscapeSqlValue(parid));

            }
            if (!string.IsNullOrEmpty(name))
            {
                sqlwhere += string.Format(" and name like '%{0}%'", EscapeSqlValue(name));
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                sqlwhere += string.Format(" and cetypeid='{0}'", EscapeSqlValue(btypeid));
            }

            string strsql = string.Format(@"Select * From
	(SELECT  row_number()OVER(order by id) as num, * FROM  {0}) as t
	where t.num> {1} and t.num<={2}", sqlwhere, page + 0, page + pagesize);
            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql, null, null, CommandType.Text);
            #endregion
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 计算出生产企业数量
        /// </summary>
        /// <param name="btypeid">企业类型id</param>
        /// <param name="name">企业名称</param>
        /// <param name="parid">企业parid</param>
        /// <returns>结果数</returns>
        public virtual int GetCustomerCount(string btypeid, string name, string parid, string DBName)
        {

            #region 

            string sqlwhere = "";

            if (parid.Length == 9) //角色类别为国家角色
            {
                sqlwhere = string.Format("{0} where ParID='{1}' ", TableName.Customer, EscapeSqlValue(parid));
            }
            else //市级角色一下
            {
                sqlwhere = string.Format("{0} where ParID like '{1}%' ", TableName.Customer, EscapeSqlValue(parid));

            }
            if (!string.IsNullOrEmpty(name))
            {
                sqlwhere += string.Format(" and name like '%{0}%'", EscapeSqlValue(name));
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                sqlwhere += string.Format(" and cetypeid='{0}'", EscapeSqlValue(btypeid));
            }
            string countsql = string.Format(@"select count(*) as totalCount from Customer {0}", sqlwhere);
            return ConvertHelper.ParseInt(DbHelperSQLP.ExecuteScalar(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), countsql));
            #endregion

        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取补录审核信息
        /// </summary>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetCustomerBack(int pagesize, int page, string parid,string DBName)
        {

            #region 

            string strsql = string.Format(@"Select * From 
	   (SELECT  row_number()OVER(order by id) as num, * FROM " + TableName.Customer + @" 
where ParID='{0}' and BackNum is not null and isdelete=0 and BackNum like '%补录%' and BackNum not like 'N%') 
                                        as t where t.num> {1} and t.num<={2}", EscapeSqlValue(parid), page + 0, page + pagesize);

            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql,null,null,CommandType.Text);
            #endregion

        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 计算出补录审核数量
        /// </summary>
        /// <returns>结果数</returns>
        public virtual int GetCustomerCountBack(string parid,string DBName)
        {

            #region 

            string countsql2 = string.Format(@"select count(*) as totalCount from Customer where ParID='{0}' and BackNum is not null and isdelete=0", EscapeSqlValue(parid));

            return ConvertHelper.ParseInt(DbHelperSQLP.ExecuteScalar(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), countsql2));

            #endregion

        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取生产企业卡证信息
        /// </summary>
        /// <param name="begindate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        /// <param name="btypeid">企业类型：生产企业、合作企业、加盟企业、其他企业</param>
        /// <param name="loginid">柜台人员ID</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <param name="count">总记录数</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetCustomerCard(string begindate, string enddate, string btypeid, string loginid, int pageSize, int page, ref int count,string DBName)
        {
            DataTable result = new DataTable();
            string strsqlwhere = "";
            if (!string.IsNullOrEmpty(btypeid))
            {
                strsqlwhere += string.Format(" And b.cetypeid='{0}' ", EscapeSqlValue(btypeid));
            }
            if (!string.IsNullOrEmpty(loginid))
            {
                strsqlwhere += string.Format(" And a.loginid like '%{0}%' ", EscapeSqlValue(loginid));
            }
            if (!string.IsNullOrEmpty(begindate))
            {
                strsqlwhere += string.Format(" And written_date>='{0}' ", EscapeSqlValue(begindate));
            }
            if (!string.IsNullOrEmpty(enddate))
            {
                strsqlwhere += string.Format(" And written_date<'{0}' ", EscapeSqlValue(enddate));
            }
            var pageNo = page;

            using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
            {
                string strsql = "";
                strsql = string.Format(@"	SELECT *,
	  row_number()OVER(order by P_etpsInnerID) as num 
	  FROM [EtpsBook].[dbo].[ELcustomsBook] a,[Customer] b where [D_chgTmsCnt]='0' and a.P_etpsInnerID=b.CInnerCode {0} ", strsqlwhere);

                string contion = string.Format(@"
select  * from (
{0}
) t
where t.num>{1} and t.num<={2};
select count(*) as totalCount from (
{0}
) c", strsql, (pageNo - 1) * pageSize + 0, pageNo * pageSize);



                DataTable[] tables = DbHelperSQLP.ExecuteDataset(conn, contion, null, null, null, CommandType.Text);

                if (tables.Count() > 0)
                {
                    result = tables[0];
                    count = ConvertHelper.ParseInt(tables[1].Rows[0]["totalCount"].ToString());
                }
            }
            return result;
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取生产企业卡证统计信息
        /// </summary>
        /// <param name="contion">语句</param>
        /// <param name="dtTitle">表头</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetCustomerCardStat(string contion, ref DataTable dtTitle,string DBName)
        {
            DataTable result = new DataTable();
            string sqlwhere = string.Empty;

            try
            {
                using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
                {
                    sqlwhere = string.Format(@"Select CName,TIN,[BookType],
CASE WHEN ISNULL([BookType],'')='IN' THEN '进区'  WHEN ISNULL([BookType],'')='OT' THEN '离区'  
WHEN ISNULL([BookType],'')='WH' THEN '仓储'  WHEN ISNULL([BookType],'')='DM' THEN '内销'  
WHEN ISNULL([BookType],'')='PM' THEN '加工贸易'  END AS 业务类型
,Max(Manual_No) as 备案号,max(b.BTypeName) as  企业类别,max(CONVERT(varchar(100), written_date, 23))
AS 生效日期, case when Valid_Flag='Y' THEN '使用中' ELSE '作废' END 状态 
from  ELcustomsBook a,customer b where a.P_etpsInnerID=b.[CInnerCode] {0}", contion);

                    result = DbHelperSQLP.ExecuteDataTable(conn, sqlwhere, null, null, null, CommandType.Text);
                    dtTitle = result;
                }
            }
            catch (Exception)
            {
                throw;

            }

            return result;
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取生产企业备案详细信息
        /// </summary>
        /// <returns>结果集</returns>
        public virtual DataTable GetDetails(string billnumberid,string DBName)
        {
            DataTable[] result = new DataTable[1];
            DataTable details = new DataTable();
            string sql = "";
            using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
            {
                sql = string.Format(@"Select * from " + TableName.ELcustomsBook + " where P_PurchaseID='{0}';select top 10 * from " + TableName.Details + " where P_PurchaseID='{0}'", EscapeSqlValue(billnumberid));
                result = DbHelperSQLP.ExecuteDataset(conn, sql, null, null, null, CommandType.Text);
                if (result.Count() > 0)
                {
                    details = result[1];

                }
            }
            return details;
        }

        // moved from BTypeQuery
        /// <summary>
        /// 查询促销价
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public virtual DataTable GetPromoBtype(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string BillType, string TypeUseruuID)
        {
            bool falg = CheckTableExists(DBName);
            if (string.IsNullOrEmpty(btypeid) == false)
            {
                bool sss = ZeroByttypeid(btypeid, billNid, DBName, BillType, TypeUseruuID);
            }

            string fieldorder = string.Format("uuid");
            object[] paramList = new object[5];
            paramList[0] = page + 1;
            paramList[1] = page + pagesize;
            paramList[2] = billNid;
            paramList[3] = BillType;
            paramList[4] = TypeUseruuID;
            string strTablename = GraspSqlHelper.Grasp_fns_050(fieldorder, paramList);
            string strTabletotle = GraspSqlHelper.Grasp_fns_056(fieldorder, billNid, BillType, TypeUseruuID);
            count = ConvertHelper.ToInt(PostgreSQLHelper.ExecuteScalar(GraspDataHelper.UseridbaseHelper(DBName), strTabletotle));
            DataTable dt = DBHelper.GetQuery(GraspDataHelper.UseridbaseHelper(DBName), strTablename).Tables[0];

            return dt;
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetPromoGive(string ptypeId, string strDateLD, string endDateLD, string strDateCX, string endDateCX, string saleitemid, string promoName, int pageSize, int page, ref int counts, string DBName)
        {
            var strWhere = string.Empty;
            if (!ptypeId.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString((ptypeId.Trim() == "99999") ? "" : string.Format("and pp.ptypeid='{0}' ", ptypeId.Replace("'", "''")));
            }
            if (!strDateLD.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), p.pdatestart, 23)='{0}' ", strDateLD.Replace("'", "''")));
            }
            if (!endDateLD.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), p.pdateend, 23)='{0}' ", endDateLD.Replace("'", "''")));
            }
            if (!strDateCX.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), pp.pdatestart, 23)='{0}' ", strDateCX.Replace("'", "''")));
            }
            if (!endDateCX.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), pp.pdateend, 23)='{0}' ", endDateCX.Replace("'", "''")));
            }
            if (!saleitemid.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and pp.saleitemid like '%{0}%' ", saleitemid.Replace("'", "''")));
            }
            if (!promoName.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and p.pname='{0}' ", promoName.Replace("'", "''")));
            }

            var strSql = string.Format(@"exec PMT_PageDataProc_GiveAway 
                                        @DArErProm=N'{0}' ,
                                        @pageIndex={1},@pageSize={2},@BUseReal=0", strWhere.Replace("'", "''"), page, pageSize);
            var strCountSql = string.Format(@"select count(*) from
            (select pp.id from pcsaleitempriceandpmtinfo as pp
             left join tpromotype as p on p.ptypeid=pp.ptypeid where pjudgetype>0 {0}) as t", strWhere);
            counts = SqlDBHelper.ExecuteScalar<int>(recode.GetWEBRecodeDB(DBName), CommandType.Text, strCountSql);
            return recode.GetWEBRecodeDB(DBName).ExecuteDataTable(CommandType.Text, strSql);
        }

        // moved from ERPA8Top_98_3
		public virtual bool ImportPeriodPromotionData(string billCode, string staDate, string endDate1, string btypeids, string LoginId, string DBName)
		{
			string SqlString = "@SqlString=SELECT B.BTypeID,B.SafeNum,B.TopNum,B.BarCode,B.PID,B.Specification,B.Unitid,B.ComPID,B.PTypeID FROM T_Franchisee AS A WITH ( NOLOCK ) INNER JOIN dbo.T_DecideTieredPrice AS B WITH ( NOLOCK ) ON A.PTypeID = B.BTypeID WHERE A.OperateDateTime <= @EndDate AND A.OperateDateTime >= @StaDate GROUP BY B.BTypeID,B.TopNum,B.SafeNum,B.BarCode,B.PID,B.Specification,B.Unitid,B.ComPID,B.PTypeID" + "@EndDate=" + endDate1 + "@StaDate=" + staDate;

			DataTable tempData = DataOperate.GetTable(QueryCommandCollection.GetCommonCall(QueryCommandCollection.QueryStrinigToCommand(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), SqlString)), 10);

			string Command = string.Empty;
			string sCode = string.Empty;
			string mCode = string.Empty;
			string EditType = string.Empty;
			string EditOperator = string.Empty;
			string EditTypeQuery = string.Empty;
			if (tempData.Rows.Count > 0)
			{
				for (int i = 0; i < tempData.Rows.Count; i++)
				{
					billCode = GetOTypeQueryBillNumberBackID(DBName);
					EditOperator = getLoginName();
					DateTime rowDateTime = DateTime.Parse(tempData.Rows[i]["BillDateTime"].ToString());
					sCode = rowDateTime.ToString("yyyy-MM-dd HH:mm");
					rowDateTime = DateTime.Parse(tempData.Rows[i]["OperateDateTime"].ToString());
					mCode = rowDateTime.ToString("yyyy-MM-dd HH:mm");
					EditType = "Alarm";
					string remarkFormat = "{0} {1}";
					string remark = tempData.Rows[i]["Remark"].ToString();
					rowDateTime = DateTime.Parse(tempData.Rows[i]["EditType"].ToString());
					EditTypeQuery = string.Format(remarkFormat, remark, rowDateTime.ToString("yy-MM-dd HH:mm"));

					string insertFormat = "query=INSERT INTO dbo.T_Franchisee VALUES('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6}, '{7}', '{8}', '{9}', {10}, '{11}'); ";
					object[] insertValues = new object[12];
					insertValues[0] = EditOperator;
					insertValues[1] = billCode.Split(new char[] { '-' })[0];
					insertValues[2] = EditTypeQuery;
					insertValues[3] = LoginId;
					insertValues[4] = sCode;
					insertValues[5] = mCode;
					insertValues[6] = 0;
					insertValues[7] = EditType;
					insertValues[8] = "T_Franchisee";
					insertValues[9] = "Alarm";
					insertValues[10] = 0;
					insertValues[11] = "";
					Command = string.Format(insertFormat, insertValues);
					Command = string.Concat(Command, " ", EditOperator, ";");

					int SqlData = CommonCallMethods.CommonCallUpdateNotCheckUserCallById(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), Command);
					string ptypeId = tempData.Rows[i]["PTypeID"].ToString();
					string safeNum = tempData.Rows[i]["SafeNum"].ToString();
					string topNum = tempData.Rows[i]["TopNum"].ToString();
					string barCode = tempData.Rows[i]["BarCode"].ToString();
					string specification = tempData.Rows[i]["Specification"].ToString();
					string comPid = tempData.Rows[i]["ComPID"].ToString();
					if (SqlData > 0)
					{
						int SqlData1 = InsertOrderDataHandler(EditOperator, ptypeId, safeNum, DBName, barCode);
						int SqlData2 = InsertPayCodeHandler(EditOperator, topNum, DBName);
						int SqlData3 = InsertSpecificationHandler(EditOperator, specification, DBName);
						int SqlData4 = InsertComPidHandler(EditOperator, comPid, DBName);
					}
				}
				return tempData.Rows.Count > 0;
			}
			else
			{
				return tempData.Rows.Count > 0;
			}
		}

        // moved from BTypeQuery
        /// <summary>
        /// 查询最大单号
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public virtual DataTable GetMaxBIllcode(string type, string DBName)
        {
            string ssss = string.Concat(" SELECT pname FROM Promo_btype WHERE pname like '", EscapeLiteral(type), "%' order by convert(int,pname) desc limit 1");
            return DBHelper.GetQuery(GraspDataHelper.UseridbaseHelper(DBName), ssss).Tables[0];
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 获取生产企业信息
        /// </summary>
        /// <param name="parid">企业</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetCustomerAdds(string parid,string DBName, string showNoneLode = "")
        {
            #region 

            string sqlwhere = "";

            string sqlwhere2 = string.Empty;

            if (parid.Length == 9) //角色类别为国家角色
            {
                if (parid.Equals("330000000"))
                {
                    sqlwhere += string.Format("Select * from " + TableName.Customer + " where isnull(isdelete,0)=0 ");
                }
                else
                {
                    sqlwhere += string.Format("Select * from " + TableName.Customer + " where isnull(isdelete,0)=0 and ParID='{0}'", EscapeSqlValue(parid));
                }

            }
            if (!string.IsNullOrEmpty(showNoneLode))
            {
                if (showNoneLode.Equals("load"))//页面初次加载
                {
                    sqlwhere2 = "and 1=2";
                }
                else if (showNoneLode.Equals("new"))
                {
                    sqlwhere2 = "and 1>2";
                }

            }
            string strsql = string.Format(@"Select CName,CAdress,CArea,btypename,TIN,isnull(tel,'') as tel,
isnull(mobile,'') as mobile,isnull(conman,'') as conman,isnull(BankCard,'') as BankCard,isnull(BankType,'') as BankType
,isnull(BankAddress,'') as BankAddress from ({0} {1}) as t", sqlwhere, sqlwhere2);
            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql, null, null, CommandType.Text);


            #endregion
        }

        // moved from ERPA8Top_99_3
        /// <summary>
        /// 获取所有显示配置字段
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetAllGraspFieldByBillType(string type, string DBName)
        {
            DataTable dt = new DataTable();
            string factory = GetBillType(type, DBName);
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            strSql.Append(@" select bg.ID,bg.Caption,bg.Field,bg.TableName,bg.FieldType,bg.FieldWidth,bg.FactoryNum,bg.RelTable,
                                   bg.RelField,bg.RelFieldPos,bg.PosFactoryNum,bg.BillTypeName,bj.IsCanModify,bj.DecimalPlace,bj.DataCanEquel
                            from CM_Grasp bg left join CM_GraspAdd bj on bg.ID = bj.GraspID ");
            strSql.Append(" Where bg.ChooseActive = 1 ");
            // Because FactoryNum = '1' is one of the ORs, a field with FactoryNum '1' is returned
            // for every bill type, not only for the current plant value.
            strSql.Append(" and(bg.FactoryNum = '1' ");
            strSql.Append(" or (bg.FactoryNum = '0' or bg.FactoryNum = @factory)");
            strSql.Append(" or bg.PosFactoryNum = '1' ");
            // The CP_WorkHour branch adds a field only when its PosFactoryNum is '0' or matches
            // @factory and its BillTypeName is 'POS'; other POS fields qualify only through the
            // FactoryNum or PosFactoryNum = '1' conditions above.
            strSql.Append(" or ((bg.PosFactoryNum = '0' or bg.PosFactoryNum = @factory) and bg.RelTable = 'CP_WorkHour' and bg.BillTypeName = 'POS') )");
            strSql.Append(" order by bg.FieldOrder"); 
            #endregion
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                // The SQL uses @factory but never @type, so the "type" parameter is passed without
                // being used; a change to the type filter has to go through the factory value from
                // GetBillType.
                dt = db.Database.SqlQuery(sql, new KeyValueParams<string, string> { { "type", type }, { "factory", factory } }, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return dt;
        }

        // moved from ERPA8Top_99_3
        /// <summary>
        /// 第十次修改-商业企业标准版-20150121-构建C#查询数据库方式
        /// </summary>
        public virtual string GetDifBillUserField(string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            // In SQL, AND binds tighter than OR, so IsActive = 1 only limits the bdcgGoodsDefine
            // match; inactive poDefine, GoodsDefine and SupplyDefine columns are also selected.
            strSql.Append(@"select ColumnName,
                                  'select ' + ColumnName + ' from BD_GoodsDUserDef where GoodsID = @GoodsID' as SQL,
                                  Caption,
                                  '' as [values],
                                  'select ' + ColumnName + ' from BD_SupplyDUserDef where BDSupplyID = @BDSupplyID' as SQL1
                                from CM_Column
                                where ColumnName like '%poDefine%'
                                or ColumnName like '%GoodsDefine%'
                                or ColumnName like '%SupplyDefine%'
                                or ColumnName like '%bdcgGoodsDefine%'
                                and IsActive = 1"); 
            #endregion
            //在采购模块-业务参数-商品信息，当未开启用户自定义时则sql语句执行不默认字段
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                dt = db.Database.SqlQuery(sql, null, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }

            //插入数据
            StringBuilder strSql1 = new StringBuilder();
            SqlDbParameters parameters = new SqlDbParameters();
            if (dt != null && dt.Rows.Count > 0)
            {
                // The counter makes each row's parameter names unique, for example
                // @ColumnName1/@SQL1 and then @ColumnName2/@SQL2, so every UPDATE in the batch can
                // share one parameter set.
                int k = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    parameters.Add(new SqlDbParameter("ColumnName" + k, dr["ColumnName"].ToString()));
                    // The check is case-sensitive, so names containing "Goods" (GoodsDefine,
                    // bdcgGoodsDefine) get the BD_GoodsDUserDef query; poDefine and SupplyDefine
                    // names get the BD_SupplyDUserDef query.
                    if (dr["ColumnName"].ToString().Contains("Goods"))
                    {
                        parameters.Add(new SqlDbParameter("SQL" + k, dr["SQL"].ToString()));
                        strSql1.Append("update CM_Column set SQL = @SQL" + k + " where ColumnName = @ColumnName" + k + ";");
                    }
                    else
                    {
                        parameters.Add(new SqlDbParameter("SQL" + k, dr["SQL1"].ToString()));
                        strSql1.Append("update CM_Column set SQL = @SQL" + k + " where ColumnName = @ColumnName" + k + ";");
                    }
                    k++;
                }
                // This holds the total row count from the batch; when no CM_Column row matches, it
                // is 0 and the failure message is returned, even though nothing was rolled back.
                decimal aa;
                db = DbContext.NewDbContext(DBName);
                try
                {
                    // All of the UPDATEs run in one transaction, so either every lookup query is
                    // refreshed or, once the rollback below runs, none of them are.
                    IDbTransaction txn = db.BeginTrans();
                    string sql = strSql1.ToString();
                    int? commandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                    CommandType? type = null;
                    aa = db.ExecuteSqlCommand(sql, parameters, txn, commandTimeout, type);
                    db.CommitTrans();
                }
                catch (Exception ex)
                {
                    // The check lets the original exception be rethrown even when the error
                    // happened before or after the transaction was open.
                    if (db.IsInTransaction)
                    {
                        db.RollbackTrans();
                    }
                    throw;
                }
                finally
                {
                    if (db != null)
                    {
                        db.Dispose();
                    }
                }

                if (aa > 0)
                    return "保存自定义字段成功";
                else
                    return "保存自定义字段失败";


            }
            else
                return "保存自定义字段成功";
        }

        // moved from ERPA8Top_99_3
        /// <summary>
        /// A8顶级企业版-20150121-销售开票模块新增选单字段
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <param name="DBName">数据库名</param>
        public virtual List<string[]> GetBillSaleSelect(string billType, string DBName)
        {
            DataTable dt = new DataTable();
            List<string[]> list = new List<string[]>();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            // Adding 10000 to the ID gives fixed-width names, for example ID 5 becomes
            // "CM_Grasp.Caption_10005,CM_Grasp.Field_10005", which ltrim turns back into text for
            // concatenation.
            strSql.Append(@"select
                                  distinct 'CM_Grasp.Caption_'+ltrim((CM_Address.ID + 10000))+','+'CM_Grasp.Field_'+ltrim((CM_Address.ID + 10000)) as columnx,
                                  CM_Address.Name,
                                  'A.'+CM_Address.Code,
                                  CM_Address.Caption
                                from CM_Address ");
            // {0} is filled from the single billType item passed below; the same value filters
            // both the join and CM_Address.Name.
            strSql.Append("left join CM_Grasp on (CM_Grasp.BillTypeName = {0} and CM_Grasp.Field = CM_Address.Code) ");
            strSql.Append("where (CM_Address.FactoryNum = '1' or (CM_Address.FactoryNum = '2' or CM_Address.FactoryNum = '3' or CM_Address.FactoryNum = '11')) and CM_Address.Name = {0} and CM_Address.IsActive = '1'"); 
            #endregion
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                dt = db.Database.SqlQuery(sql, new StringList<string> { billType }, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Only the first two slots are filled, column names and the caption; the other
                // three stay null and callers must allow for that.
                string[] arr = new string[5];
                arr[0] = dr["columnx"].ToString();
                arr[1] = dr["Caption"].ToString();
                list.Add(arr);
            }
            return list;
        }

        // moved from ElnoRix_12_8
        public virtual DataTable GetStockListByStype(string StypeID, string DBName)
        {
            var context = DbContextFactory.GetDbContext(DbContextFactory.GetConnectionString(), DBName);
            try
            {
                var Where = "";
                var sql = string.Format("5008339", Where);
                return context.Query4DataTable(sql);
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        // moved from ERPA8Top_98_3
        public virtual DataTable GetStypeListIndependentPrice( string DBName)
        {
            DbContext _context = ConnectionProvider.GetDbContext(OpenCertificateProvider.GetCertificateType(), DBName);
            try
            {
                string sqlString = string.Format(@"select DISTINCT 
  SY_BA18.BA2001,
  SY_BA18.BA2003,
  SY_BA18.BA1885,
  SY_BA18.BA1890,
  SY_BA18.BA2008,
  SY_BA18.BA2021
from 
  SY_BA18
where
    (1=2)");
                return _context.ExecuteDataTable(sqlString, null, null, null, System.Data.CommandType.Text);

            }
            finally
            {
                if (_context != null)
                    _context.Dispose();
            }
        }

        // moved from ERPA8Top_98_3
        /// <summary>
        /// 采集确认看板分页查询(动态sql)
        /// </summary>
        /// <param name="BillCode">发货单号</param>
        /// <param name="SysID">ID值</param>
        /// <param name="Page">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Total">数量</param>
        /// <returns>结果集</returns>
        public virtual DataTable GetDataBoardByGatheringConfirmData(string BillCode, string SysID, int Page, int PageSize, ref int Total, string DBName)
        {
            //创建连接 
            using (var connection = Util.CreateConnectionDBName(Util.CreateDbContext(), DBName))
            {
                //取出sql动态语句
                DataTable DT_Back = Util.CreateAppDataTable();
                string DynSql = string.Format(StringResources.GetString(1761767), new object[0]);

                //生成条件查询语句
                DataTable HearDT = connection.ExecuteDataTable(DynSql, null, null, null, CommandType.Text);


                // With no board configuration rows, the empty table created above is returned and
                // Total is left unchanged.
                if (HearDT.GetCount() > 0)
                {
                    string ColumnName = "";
                    DynSql = string.Format(StringResources.GetString(1762219), new object[0]);
                    string BodyDynSql = connection.ExecuteSingle<string>(StringResources.GetString(1762501), DynSql, null, null, null, CommandType.Text);
                    // The " @Global" placeholder is inserted into the query only when a body
                    // filter expression was returned; an empty result removes it.
                    string CopyBodyWhere = " @Global";
                    if (ModelExpansion.EqualsStr(BodyDynSql, ""))
                        CopyBodyWhere = "";
                    string BodySql = StringResources.GetString(1754329);
                    // Each row of the configuration table supplies one OrderField, and they are
                    // joined into a single ordering list.
                    string OrderField = string.Join(StringResources.GetString(102732), HearDT.AsEnumerable().Select(T => T.Field<string>("OrderField")).ToArray());
                    ColumnName += string.Format(StringResources.GetString(1762608), OrderField);
                    if (string.Equals(OrderField, StringResources.GetString(46100)))
                        BodySql = StringResources.GetString(1754281);

                    if (ModelExpansion.ChecksEmpty(BillCode))
                    {
                        // The same @BillCode value is compared against all ten code columns, so a
                        // document matches whatever slot holds its number.
                        ColumnName += " AND (t1.CODE1 = @BillCode OR t1.CODE2 = @BillCode OR t1.CODE3 = @BillCode OR t1.CODE4 = @BillCode OR t1.CODE5 = @BillCode OR t1.CODE6 = @BillCode OR t1.CODE7 = @BillCode OR t1.CODE8 = @BillCode OR t1.CODE9 = @BillCode OR t1.CODE10 = @BillCode)";
                    }

                    if (ModelExpansion.ChecksEmpty(SysID))
                    {
                        ColumnName += " AND t1.SYSID = @SysID";
                    }

                    // The count query and the page query are built from the same body, global
                    // filter and conditions, so Total matches the rows paged over.
                    string TotalSql = string.Format(StringResources.GetString(1762785), BodySql, CopyBodyWhere, ColumnName);
                    // One anonymous parameter object is shared by both queries, so an unused
                    // filter still passes its value harmlessly.
                    var Parameters = new { BillCode, SysID };
                    //取出总数
                    Total = connection.ExecuteSingle<int>(0, TotalSql, Parameters, null, null, CommandType.Text);
                    //分页取出最终数据
                    object[] PageArgs = new object[5];
                    PageArgs[0] = BodySql;
                    PageArgs[1] = CopyBodyWhere;
                    PageArgs[2] = ColumnName;
                    // Page is 1-based and the bounds are inclusive, so page 3 with size 20 gives
                    // rows 41 to 60; page 0 or a size of 0 gives bounds that match no rows.
                    PageArgs[3] = (Page - 1) * PageSize + 1;
                    PageArgs[4] = Page * PageSize;
                    DynSql = string.Format(StringResources.GetString(1764623), PageArgs);

                    DT_Back = connection.ExecuteDataTable(DynSql, Parameters, null, null, CommandType.Text);
                }
                return DT_Back;
            }
        }

        // moved from ERPA8Top_98_3
        public virtual DataTable GetMoneyBillAtypeList(string DBName)
        {
            DbContext DB = DbContext.Create(DbContext.ConnName, DBName);
            try
            {
                string TableName = "  dropdown_code";
                string sqlTotal = @"SELECT  d.CodeName as BillAtypeTag, d.Code_id as BillAtypeVal FROM    "+ TableName + @" as d WHERE CodeType='BillAType' and d.AllowUse='T' order by d.Code_id";
                return DapperExtensions.ExecuteReturnDataTable(DB, sqlTotal, null, null, null, CommandType.Text);
            }
            finally
            {
                if (DB != null) DB.Dispose();
            }
        }

        // moved from ERPA8Top_98_3
        public virtual DataTable GetCashAtypeList(string DBName)
        {
            DbContext DB = DbContext.Create(DbContext.ConnName, DBName);
            try
            {
                string TableName = "  dropdown_code";
                string sqlTotal = @"SELECT  d.CodeName as CashTypeTag,d.Code_id as CashTypeVal FROM    "+ TableName + @"  as d WHERE CodeType='CashType' and d.AllowUse='T' order by d.Code_id";
                return DapperExtensions.ExecuteReturnDataTable(DB, sqlTotal, null, null, null, CommandType.Text);
            }
            finally
            {
                if (DB != null) DB.Dispose();
            }
        }
    }
}
