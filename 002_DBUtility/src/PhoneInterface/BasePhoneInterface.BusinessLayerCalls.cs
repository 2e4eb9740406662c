using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Model.UserMgtClassModel;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Members that every edition root (ERPV3IITop_98_3, ERPA8Top_98_3, AccessoryBillPhoneInterface,
    /// ElnoRix_12_8) implements and the business layer calls through the base; and the business
    /// layer's calls no edition implements: like the base's other such members, each reads the
    /// account set's stored procedure of its name (the customer-ordering calls: the program's own
    /// database).
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public abstract DataTable GetUserDispatchAccountReport(Model.JsonClass.GetUserDispatchAccountReportModel model);

        public virtual DataTable dtGetLast7DayBills_UserViewRole(GetBillDateorPersonRootObject model) { return FirstTable(RunProcedure(model.DbName, "dtGetLast7DayBills_UserViewRole", model)); }

        public virtual DataTable dt_GetLastValSaveUserNameAndTime(string DbName, string STypeID_, string OperatorId, string BillNumberId, string tableName)
        {
            return FirstTable(RunProcedure(DbName, "dt_GetLastValSaveUserNameAndTime", new { DbName, STypeID_, OperatorId, BillNumberId, tableName }));
        }

        public virtual List<DispatchCarInfoResData> GetDispatchCarInfo(GetDispatchCarInfoModel model)
        {
            return FirstTable(RunProcedure(model.DbName, "GetDispatchCarInfo", model)).Rows.Cast<DataRow>().Select(r =>
            {
                DispatchCarInfoResData row = new DispatchCarInfoResData();
                foreach (DataColumn c in r.Table.Columns) row[c.ColumnName] = r[c] == DBNull.Value ? null : r[c];
                return row;
            }).ToList();
        }

        public virtual DataTable GetTodayData(TodayDataaRootObject model)
        {
            return FirstTable(RunProcedure(model.DbName, "GetTodayData", new { model.DbName, model.EditionName, model.STypeID_, model.KTypeID_, model.BeginDate, model.EndDate }));
        }

        public virtual DataTable GetFunctionHelpLink(FunctionHelpLinkModel model) { return FirstTable(RunProcedure(model.DbName, "GetFunctionHelpLink", model)); }

        /// <summary>The description the account set gives a sign-link event.</summary>
        public virtual string GetUserSignLinkEventName(string DbName, string EventID) { return AccountSetProcedure.FirstCell(RunProcedure(DbName, "GetUserSignLinkEventName", new { DbName, EventID })); }

        /// <summary>The value of the user's app function right (rightName).</summary>
        public virtual string GetAppFunctionRight(string DbName, string LoginID, string rightName) { return AccountSetProcedure.FirstCell(RunProcedure(DbName, "GetAppFunctionRight", new { DbName, LoginID, rightName })); }

        /// <summary>The follow-up of a forced bill submit (the bill of the request's GraspBillID).</summary>
        public virtual bool ProcessForcedSubmitBill(SubmitCheckModel model)
        {
            return FirstTable(RunProcedure(model.DbName, "ProcessForcedSubmitBill", new { model.DbName, model.DBName, model.DlyAccount, model.BillNumberID, model.GraspBillID })).Rows.Count > 0;
        }

        public virtual string GetBillTypeName(string DbName, string BillType) { return AccountSetProcedure.FirstCell(RunProcedure(DbName, "GetBillTypeName", new { DbName, BillType })); }

        // Delivery reports on the edition's account set (PhoneInterfaceManger gives it PhoneDbHelper).
        /// <summary>The condition on the sources (a quoted list, or 'ALL') the user may see; "" when none. msg gets the procedure's message.</summary>
        public virtual string GetBillSourceSqlWhere(string userCode, string sources, string ordid, string sourceType, ref string msg)
        {
            DataSet ds = PhoneDbHelper.RunProcedure("GetBillSourceSqlWhere", new { userCode, sources, ordid, sourceType });
            string m = AccountSetProcedure.LastValue(ds, "Msg");
            if (m != "") msg = m;
            return AccountSetProcedure.FirstCell(ds);
        }
        public virtual DataTable GetSalesData(string userCode, string dateDesc, string strTitle) { return FirstTable(PhoneDbHelper.RunProcedure("GetSalesData", new { userCode, dateDesc, strTitle })); }
        public virtual string GetDispatchDocNo(string BillID, string userCode) { return AccountSetProcedure.FirstCell(PhoneDbHelper.RunProcedure("GetDispatchDocNo", new { BillID, userCode })); }
        public virtual int CheckEqualSaleManInfo(string userCode)
        {
            int n;
            return int.TryParse(AccountSetProcedure.FirstCell(PhoneDbHelper.RunProcedure("CheckEqualSaleManInfo", new { userCode })), out n) ? n : 0;
        }

        // Product entry on the edition's account set (PhoneInterfaceManger gives it PhoneDbHelper).
        public virtual int IsExistValue(string UserID, string type, string value)
        {
            int n;
            return int.TryParse(AccountSetProcedure.FirstCell(PhoneDbHelper.RunProcedure("IsExistValue", new { UserID, type, value })), out n) ? n : 0;
        }
        public virtual bool SetPCode(string UserID, string PCode) { return FirstTable(PhoneDbHelper.RunProcedure("SetPCode", new { UserID, PCode })).Rows.Count > 0; }
        public virtual bool SetProductPCode(string UserID, string type, string username, string ParID, string typeid)
        {
            return FirstTable(PhoneDbHelper.RunProcedure("SetProductPCode", new { UserID, type, username, ParID, typeid })).Rows.Count > 0;
        }

        /// <summary>Adds a collected product name of a customer (the rows DeleteBelrator_PtypeCollection removes).</summary>
        public virtual bool Add(string DbName, Model.Belrator_PtypeCollectionEntity entity)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                return db.Execute("insert into [ESC_Coll_PType_ID_ZB] (ID, FCollectName, UserIDS, Createdate) values (@ID, @FCollectName, @FCustomerCode, @Createdate)",
                    new { entity.ID, entity.FCollectName, entity.FCustomerCode, entity.Createdate }) > 0;
            }
        }
        public virtual bool Delete(string DbName, string loginid) { return DeleteBelrator_PtypeCollection(DbName, loginid); }

        /// <summary>The account set (edition, database) of the account-set name and the user bound to the WeChat ID there.</summary>
        public static void GetReportFormPushInfo(string WechatID, string ztname, out string Edition, out string DbName, out string LoginID)
        {
            Edition = DbName = LoginID = "";
            using (DbContext master = new DbContext(ConnectionStringProvider.GetConnection(), ConnectionStringProvider.WltMasterDb))
            {
                DataTable zt = master.ExecuteDataTable("select top 1 EditionName, SqlDatatBase from Belrator_ZT where ZTname=@ztname", new { ztname });
                if (zt.Rows.Count == 0) return;
                Edition = Convert.ToString(zt.Rows[0]["EditionName"]);
                DbName = Convert.ToString(zt.Rows[0]["SqlDatatBase"]);
            }
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                LoginID = Convert.ToString(db.ExecuteSingle<object>("", "select top 1 StaffID from LoginUserInfo where WeChatID=@WechatID", new { WechatID }));
            }
        }

        // The customer-ordering (ZENMEFEN) users' data, on the program's own database.
        private static DataTable Zenmefen(string procedure, object param) { return FirstTable(RunProcedure(ConnectionStringProvider.WltMasterDb, procedure, param)); }
        private static string Code(DataTable dt, ref string ret, ref string msg)
        {
            if (dt.Columns.Contains("ret") && dt.Rows.Count > 0) ret = Convert.ToString(dt.Rows[0]["ret"]);
            if (dt.Columns.Contains("msg") && dt.Rows.Count > 0) msg = Convert.ToString(dt.Rows[0]["msg"]);
            return ret;
        }

        public virtual bool CheckToken(Model.RalmevelZenmefenModel.ZENMEFENModifyPasswordReqData req, ref string ret, ref string msg)
        {
            DataTable dt = Zenmefen("CheckToken", new { req.ZENMEFENUserID, req.sourcecode });
            Code(dt, ref ret, ref msg);
            return dt.Rows.Count > 0 && ret == "S100";
        }
        public virtual string GetValueByUserCode(string usercode, string field) { DataTable dt = Zenmefen("GetValueByUserCode", new { usercode, field }); return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : ""; }
        public virtual IList<BTypeArray> ZENMEFENGetBtypesByPhone(ZENMEFENLoginGetInfoReqData req, ref string ret, ref string msg)
        {
            DataTable dt = Zenmefen("ZENMEFENGetBtypesByPhone", new { req.usercode, req.sourcecode, req.device, req.cuserid, req.phone, req.btypeid });
            return dt.Rows.Cast<DataRow>().Select(r => new BTypeArray { BTypeCode = Convert.ToString(r[0]) }).ToList();
        }
        /// <summary>The web edition of the same name holds it.</summary>
        public virtual string GetTypeIDByUserCode(string usercode, string DBName) { return DBUtility.WEBEditionName.WEBEditionNameFactory.Create(EditionName).GetTypeIDByUserCode(usercode, DBName); }
        public virtual DataTable ZENMEFENGetSysConifg(ZENMEFENLoginGetInfoReqData req, ref string ret, ref string msg)
        {
            DataTable dt = Zenmefen("ZENMEFENGetSysConifg", new { req.usercode, req.sourcecode, req.device, req.cuserid, req.istest });
            Code(dt, ref ret, ref msg);
            return dt;
        }
        public virtual string GetUserDataByUserCode(string usercode, string id) { DataTable dt = Zenmefen("GetUserDataByUserCode", new { usercode, id }); return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : ""; }
        public virtual bool UpdateZenmefenUserInfo(string usercode, string name, string sex, string CustomerCode) { return Zenmefen("UpdateZenmefenUserInfo", new { usercode, name, sex, CustomerCode }).Rows.Count > 0; }
        public virtual DataTable ZENMEFENGetCompanyList(Model.ZENMEFENGetSysConfigModel model, ref string ret, ref string msg) { return Zenmefen("ZENMEFENGetCompanyList", new { model.sourcecode, model.usercode }); }
        public virtual DataTable ZENMEFENGetProvinceList(Model.ZENMEFENGetSysConfigModel model, ref string ret, ref string msg) { return Zenmefen("ZENMEFENGetProvinceList", new { model.sourcecode, model.usercode }); }
        public virtual DataTable ZENMEFENGetDictionaryList(Model.ZENMEFENGetSysConfigModel model, ref string ret, ref string msg) { return Zenmefen("ZENMEFENGetDictionaryList", new { model.sourcecode, model.usercode }); }
    }

    /// <summary>A row of the dispatch car list, by its column names.</summary>
    public class DispatchCarInfoResData : Dictionary<string, object> { }

    /// <summary>The product-collection data calls of an edition: it stands for the edition the name gives.</summary>
    public class Belrator_PtypeCollection
    {
        private readonly string editionName;
        public Belrator_PtypeCollection(string EditionName) { editionName = EditionName; }
        public static implicit operator BasePhoneInterface(Belrator_PtypeCollection collection) { return BasePhoneInterface.GetPhoneInterface(collection.editionName); }
    }

    /// <summary>The photos of one bill of the photo list: one row per file of its comma-separated lists.</summary>
    public class Belrator_UpLoadImage_Reply
    {
        public DataTable MakePhotoDataTable(string PicType, string fileNames, string DataSession, string creators)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "PICTYPE", "PICFILENAME", "PICCREATOR", "DATABSESSION" }) dt.Columns.Add(c);
            string[] files = (fileNames ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] users = (creators ?? "").Split(',');
            for (int i = 0; i < files.Length; i++) dt.Rows.Add(PicType, files[i].Trim(), i < users.Length ? users[i].Trim() : "", DataSession);
            return dt;
        }
    }

    public partial class SendMessageXG
    {
        public partial class SendMessageDispatchModel
        {
            public int businessType { get; set; }
            public int messageType { get; set; }
            public int weixinSend { get; set; }
            public int smsSend { get; set; }
            public string billId { get; set; }
            public string docNo { get; set; }
            public string @operator { get; set; }
            public string sellId { get; set; }
            public string msgId { get; set; }
        }

        /// <summary>Pushes the dispatch message (the model, as JSON) to each receiver of the table (its first column).</summary>
        public void SendMessageDispatch(DataTable receivers, SendMessageDispatchModel model)
        {
            foreach (DataRow row in receivers.Rows)
            {
                Model.Belrator_XGPushModel message = XGPush.CreateMessage();
                message.DBName = model.DBName ?? model.sellId;
                message.Receiver = Convert.ToString(row[0]);
                message.Title = model.LoginName ?? model.docNo;
                message.Content = JsonConvert.SerializeObject(model);
                new XGPush().PushSingleAccount(message);
            }
        }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Runs the stored procedure on the helper's database, with the object's fields as its parameters.</summary>
        public DataSet RunProcedure(string procedure, object param)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(boundConnectionString))
            using (IDataReader reader = conn.ExecuteReader(procedure, param, commandType: CommandType.StoredProcedure))
            {
                while (!reader.IsClosed)
                {
                    DataTable t = new DataTable();
                    t.Load(reader);
                    ds.Tables.Add(t);
                }
            }
            return ds;
        }
    }

    public partial class DispatchBillPubClass
    {
        /// <summary>Marks the status of the record id of the table for the user (the account set compid's procedure).</summary>
        public bool SetTableStatus(string compid, string token, string id, string userid, string tableName)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(compid, "SetTableStatus", new { token, id, userid, tableName })).Rows.Count > 0;
        }

        /// <summary>Whether the display plan may be signed for the customer type and size; reCode gets the procedure's code.</summary>
        public bool VeryfySign(string compid, string token, string cpid, string atype, string widthsize, string heightsize, ref string reCode)
        {
            DataSet ds = AccountSetProcedure.Run(compid, "VeryfySign", new { token, cpid, atype, widthsize, heightsize });
            string code = AccountSetProcedure.LastValue(ds, "reCode");
            if (code != "") reCode = code;
            return AccountSetProcedure.First(ds).Rows.Count > 0;
        }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class NEWBelrator_VirtualData
    {
        /// <summary>The virtual-directory records that match the condition (strWhere, as the caller writes it).</summary>
        public List<Model.NEWBelrator_VirtualData> GetModelList(string DbName, string strWhere)
        {
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), DbName))
            {
                return conn.Connection.Query<Model.NEWBelrator_VirtualData>("select * from NEWBelrator_VirtualData where " + strWhere).ToList();
            }
        }

        /// <summary>The registration end date of the virtual directory ("" when it has none: not registered).</summary>
        public string GetVirtualDate(string LoginID, string VirtualName) { return BelratorDataValue("RegisterEndTime", VirtualName); }

        /// <summary>The last sign-in time recorded for the virtual directory.</summary>
        public string GetVirtualtime(string LoginID, string VirtualName) { return BelratorDataValue("NowLoginDate", VirtualName); }

        private static string BelratorDataValue(string column, string VirtualName)
        {
            using (DbContext conn = new DbContext(DataBase.GetOneConNameFromCon(DataBase.PhoneConName), "911TEST"))
            {
                DataTable dt = conn.ExecuteDataTable("select " + column + " from Belrator_Data where VirtualPathName=@VirtualPathName", new { VirtualPathName = VirtualName });
                return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : "";
            }
        }
    }
}

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        public partial class ResultCode
        {
            /// <summary>The status code.</summary>
            public override string ToString() { return ResCode; }
        }

        /// <summary>Changes an ordering user's password on the customer-ordering platform (address): posts the method and its request.</summary>
        public ResultCode ModifyPassword(string Method, string ReqData)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                string response = client.UploadString(address + "api/khtweb", JsonConvert.SerializeObject(new ResModel { Method = Method, ReqData = ReqData }));
                return JsonConvert.DeserializeObject<ResultCode>(response);
            }
        }
    }
}
