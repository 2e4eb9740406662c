using System.Data;
using Singletons;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>Base members the edition classes call under these names.</summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>The account set's database the request names.</summary>
        public string GetPhoneInterfaceProperty(PubInterModel model) { return model.DbName; }
        public IConnectionStringProvider GetConnectionString() { return ConnectionStringProvider.GetConnection(); }

        // The user's view of a table (the data-permission condition), under the names the editions use.
        public string GetProcPartitionTime(string dbName, string table, string field, string loginId) { return DataPermission.Condition(this, dbName, table, field, loginId); }
        public string BannerMoney(string dbName, string table, string field, string loginId) { return DataPermission.Condition(this, dbName, table, field, loginId); }
        public string convertersql(string dbName, string table, string field, string loginId) { return DataPermission.Condition(this, dbName, table, field, loginId); }
        public string GetKCYeChangeSql(string dbName, string table, string field, string loginId) { return DataPermission.Condition(this, dbName, table, field, loginId); }
        public static string GetCalculateItemCodeFormula(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return DataPermission.Condition(phone, dbName, table, field, loginId); }

        // Statements on a context the caller opens; the context is closed after the statement.
        public DataSet ExecuteDataSet(DbContext db, string sql) { using (db) { return db.ExecuteDataSet(sql); } }
        public DataTable ExecuteProcedure(DbContext db, string procedure, IDataParameter[] parameters, DataTable table)
        {
            System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
            foreach (IDataParameter parameter in parameters) values[parameter.ParameterName] = parameter.Value;
            using (db) { table.Load(db.ExecuteReader(procedure, PhoneDb.Parameters(values), commandType: CommandType.StoredProcedure)); }
            return table;
        }
        /// <summary>The report procedure the request names, run on its account set for its user.</summary>
        public static DataTable GetDblistSQLite_(BasePhoneInterface phone, GetStockReportRootObject model, ref string text, ref string key)
        {
            using (DbContext db = PhoneDb.Context(model.DbName)) { return db.ExecuteDataTable(model.Sql.Trim(), new { LoginID = model.LoginID }, commandType: CommandType.StoredProcedure); }
        }
        public decimal FormatMoey(string value) { decimal result; return decimal.TryParse(value, out result) ? result : 0; }
        public string FornatResult(ref decimal value) { return value.ToString("0.00"); }

        // Contexts and settings of the account set.
        public string GetVisitTimeSpace(string dbName, string name) { return AccountSetting.Get(dbName, name); }
        public IConnectionStringProvider GetConnectString(string name) { return ConnectionStringProvider.GetConnection(); }
        public DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public DbContext PubLogicConnection(PubInterModel model) { return PhoneDb.Context(model.DbName); }
        public DbContext NewMsqlHelp(string dbName) { return PhoneDb.Context(dbName); }
        public string GetDBConnParam(string dbName) { return PhoneDb.ConnectionString(dbName); }
        /// <summary>The statement for SQL Server: the dialect marks and placeholders of other databases removed.</summary>
        public string ConvertSql(string sql) { return sql.Replace("/*dialect*/", "").Replace("{=Table}", " ").Replace("{=PLSQL}", "").Replace("{=Server}.", ""); }

        // Small text and value helpers of the editions.
        public string Appender(string[] parts) { return string.Concat(parts); }
        public string ISNull(string value, string fallback) { return string.IsNullOrEmpty(value) ? fallback : value; }
        public bool strEqual(string a, string b) { return string.Equals(a, b); }
        public DbContext sqlContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public string AgentID(PubInterModel model) { return model.DbName; }
        public string AgentID(Model.PubInterModel model) { return model.DBName; }
        /// <summary>A context on the account set's database.</summary>
        public DbContext GetDbContext(string dbName) { return PhoneDb.Context(dbName); }
        public string GetSystemSetting(string dbName, string name) { return AccountSetting.Get(dbName, name); }

        // The channel's (account set's) database, connection and settings.
        public string _GetErpDB(string dbName) { return dbName; }
        public string _GetErpConnString(string dbName) { return PhoneDb.ConnectionString(dbName); }
        public string GetConfigValue(string dbName, string name) { return AccountSetting.Get(dbName, name); }
        public string GetFileDbName(string dbName) { return dbName; }
        /// <summary>"and column in ('a','b')" for the comma-separated values; nothing when there are none.</summary>
        public string GetInWhere(string column, string values)
        {
            if (string.IsNullOrEmpty(values)) return string.Empty;
            return " and " + column + " in (" + ChSqlText.ConvertToSQLIn(values, ",", "'") + ")";
        }
        public string strInClient(string column, string values) { return GetInWhere(column, values); }

        /// <summary>The approved-bill check of the other machines: the account set's procedure of the member's name.</summary>
        public virtual DataTable GetApproved(GetApprovedRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetApproved", model)); }

        // The goods/customer tag statements of the barcode members (hidden SQL text: each returns its own name).
        protected const string reductupdate = "reductupdate";
        protected const string reduceaddsInfo = "reduceaddsInfo";
        protected const string reductionpType = "reductionpType";
        protected const string addpType = "addpType";
        protected const string updatepTypeTag = "updatepTypeTag";
        protected const string updatebTypeTag = "updatebTypeTag";
        public System.Collections.Generic.List<string> CreateTemplist() { return new System.Collections.Generic.List<string>(); }
        /// <summary>The project (edition) the batch is saved for.</summary>
        public string SetCallingProject() { return EditionName; }

        // Members the editions call that no class holds: like the base's other such members they run
        // the account set's procedure of the member's name with their arguments as its parameters
        // (see BasePhoneInterface.Factory.cs), giving its first table, its first value or whether that
        // value is set ("1"/"true").
        protected static DataTable ProcTable(string dbName, string procedure, object param) { return FirstTable(RunProcedure(dbName, procedure, param)); }
        protected static string ProcText(string dbName, string procedure, object param)
        {
            DataTable table = ProcTable(dbName, procedure, param);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? System.Convert.ToString(table.Rows[0][0]) : string.Empty;
        }
        protected static bool ProcFlag(string dbName, string procedure, object param)
        {
            string value = ProcText(dbName, procedure, param);
            return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
        }
        public bool CheckAllowDisplayData(string comID, string userID) { return ProcFlag(comID, "CheckAllowDisplayData", new { UserID = userID }); }
        public DataTable SearchPeopleGetPeopleBill(string billNo, string operatorName, string dbName) { return ProcTable(dbName, "SearchPeopleGetPeopleBill", new { BillNo = billNo, Operator = operatorName }); }
        public string GetTableColumnName(string dbName, string tableName) { return ProcText(dbName, "GetTableColumnName", new { TableName = tableName }); }
        public void SetTransferProperty(GetDispatchBillListModel model, string xgToken, string account) { RunProcedure(model.CompanyId, "SetTransferProperty", new { BillId = model.BillId, XgToken = xgToken, Account = account }); }
        /// <summary>The serial count a code value ends with (its trailing digits), else 0.</summary>
        public string GetCount(string value) { var m = System.Text.RegularExpressions.Regex.Match(value ?? "", @"\d+$"); return m.Success ? m.Value : "0"; }
        public string ExistBaseModule(string dbName, string module) { return ProcText(dbName, "ExistBaseModule", new { Module = module }); }
        public bool IsImportProCode(string value) { return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase); }
        public string GetOperatorName(string dispatchBillID, string dbName) { return ProcText(dbName, "GetOperatorName", new { DispatchBillID = dispatchBillID }); }
        public string GetWarehouseCode(string mvCode, string dbName) { return ProcText(dbName, "GetWarehouseCode", new { MvCode = mvCode }); }
        public string DelID(string dbName) { return ProcText(dbName, "DelID", null); }
        public string GetKind(string dbName, string hostFilCode) { return ProcText(dbName, "GetKind", new { HostFilCode = hostFilCode }); }
        public string GetPPPP(string dbName) { return ProcText(dbName, "GetPPPP", null); }
        public string GetPriceArea(string dbName, string area, string priceType, string hostFilCode) { return ProcText(dbName, "GetPriceArea", new { Area = area, PriceType = priceType, HostFilCode = hostFilCode }); }
        public void getFxlxByKh(string dbName, ref string kh, ref string fxlx)
        {
            DataTable table = ProcTable(dbName, "getFxlxByKh", new { kh });
            if (table.Rows.Count > 0 && table.Columns.Count > 1) { kh = System.Convert.ToString(table.Rows[0][0]); fxlx = System.Convert.ToString(table.Rows[0][1]); }
        }
        public string GetCustomerId(string dbName, string whcode) { return ProcText(dbName, "GetCustomerId", new { whcode }); }
        public DataTable getProductInfo(string funlist, string dbName, string whcode, DataTable table, string pType, string filter) { return ProcTable(dbName, "getProductInfo", new { funlist, whcode, PType = pType, Filter = filter }); }
        public string GetXNWhereStr(string dbName, string table, string column, string varname) { return ProcText(dbName, "GetXNWhereStr", new { Table = table, Column = column, varname }); }
        public string GetXNInvoicetag(string uid, string dbName) { return ProcText(dbName, "GetXNInvoicetag", new { uid }); }
        public bool BarCodeIsRequireBatch(string dbName, string loginID) { return ProcFlag(dbName, "BarCodeIsRequireBatch", new { LoginID = loginID }); }
        public bool UnsportInstockType(string dbName, string loginID) { return ProcFlag(dbName, "UnsportInstockType", new { LoginID = loginID }); }
        public bool IsDepotOrDepWriteMode(string dbName, string loginID) { return ProcFlag(dbName, "IsDepotOrDepWriteMode", new { LoginID = loginID }); }
        public bool IsPosWare(string dbName, string loginID) { return ProcFlag(dbName, "IsPosWare", new { LoginID = loginID }); }
        public string GetPTypeListAll(string dbName) { return ProcText(dbName, "GetPTypeListAll", null); }
        public bool GetConfigData(string dbName, string typeId, string maxNumber) { return ProcFlag(dbName, "GetConfigData", new { TypeID = typeId, MaxNumber = maxNumber }); }
        public string SearchWarehouseOwner(string dbName, string kind) { return ProcText(dbName, "SearchWarehouseOwner", new { Kind = kind }); }
        public string GetDispatchUserIds(string dbName, string showMoreTypes, string filter) { return ProcText(dbName, "GetDispatchUserIds", new { IsShowMoreTypes = showMoreTypes, Filter = filter }); }
        public string CTypeIsInitIalCharacters(string dbName, string column, string brand, string cTypeNo) { return ProcText(dbName, "CTypeIsInitIalCharacters", new { Column = column, Brand = brand, CTypeNo = cTypeNo }); }
        public string getopenid(string dbName, string key) { return ProcText(dbName, "getopenid", new { Key = key }); }
        public string MakeSignTotalFormParamSql(string editionName, string dbName, string beginDate, string endDate, string userID, string loginID)
        {
            return ProcText(dbName, "MakeSignTotalFormParamSql", new { BeginDate = beginDate, EndDate = endDate, UserID = userID, LoginID = loginID });
        }
        public DataTable[] AsyncQueryMultiple(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }

        // Conditions of the reports.
        /// <summary>"and column='value'" when the value is given.</summary>
        public string GetWhereIsNull(string column, string value) { return string.IsNullOrEmpty(value) ? string.Empty : string.Format(" and {0}='{1}'", column, value.Replace("'", "''")); }
        public string DateWhere(string column, string date) { return string.IsNullOrEmpty(date) ? string.Empty : string.Format(" and {0}>='{1}'", column, date.Replace("'", "''")); }
        public string GetGoodsCodeWhere(string goodsCode, string companyCode) { return string.IsNullOrEmpty(goodsCode) ? string.Empty : string.Format(" and a.GoodsCode='{0}'", goodsCode.Replace("'", "''")); }
        public string MoveWhere(string companyCode, string alias, string column, string value) { return string.IsNullOrEmpty(value) ? string.Empty : string.Format(" and {0}.{1}='{2}'", alias, column, value.Replace("'", "''")); }
        public string strWComp(string rid, string pid) { return ProcText(pid, "strWComp", new { Rid = rid }); }
        public string getT_CollectionUserInfoTable(string column, long groupId) { return string.Format(" and {0} in (select UserID from T_CollectionUserInfo where GroupID={1})", column, groupId); }

        // The push settings and queries of the dispatch notice member.
        public string GetXGUrl(string dbName) { return AccountSetting.Get(dbName, "XGUrl"); }
        public string GetKeyByEncryKey(string dbName) { return AccountSetting.Get(dbName, "XGKey"); }
        public DataTable QueryForMySql(string sql, string dbName) { using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteDataTable(sql); } }
        public string GetBillCode(string billID, string dbName) { return ProcText(dbName, "GetBillCode", new { BillID = billID }); }
        public string GetSqlWhere(string dbName, string table, string field, string loginID) { return DataPermission.Condition(this, dbName, table, field, loginID); }

        public string GetShopReceiver(string shop, string dbName) { return ProcText(dbName, "GetShopReceiver", new { Shop = shop }); }
        public string GetPurchaseHead(string dbName) { return ProcText(dbName, "GetPurchaseHead", null); }
        public string GetOrderHead(string dbName) { return ProcText(dbName, "GetOrderHead", null); }
        public DataTable GeneratingPriceTypeTable(string dbName, PriceTypeIdList priceType) { return ProcTable(dbName, "GeneratingPriceTypeTable", new { PriceType = priceType.ToString() }); }

        // The goods detail member's client and price settings of the account set (its procedures).
        public string ProducePhotoUrlPrefix(string dbName) { return ProcText(dbName, "ProducePhotoUrlPrefix", null); }
        public void GetBuyClientListAndSellOrBuy(string dbName, ref string pTypeIDList, ref string sellOrBuy)
        {
            DataTable table = ProcTable(dbName, "GetBuyClientListAndSellOrBuy", new { PTypeIDList = pTypeIDList });
            if (table.Rows.Count > 0 && table.Columns.Count > 1) { pTypeIDList = System.Convert.ToString(table.Rows[0][0]); sellOrBuy = System.Convert.ToString(table.Rows[0][1]); }
        }
        public string GetCustomerIDByClientID(string dbName, string clientID) { return ProcText(dbName, "GetCustomerIDByClientID", new { ClientID = clientID }); }
        /// <summary>The user's group setting (the procedure of the member's name on the context).</summary>
        public string Get_User_Group(string name, string userID, DbContext db) { return System.Convert.ToString(db.ExecuteScalar<object>("Get_User_Group", new { Name = name, UserID = userID }, commandType: CommandType.StoredProcedure)); }
        /// <summary>The bill type's column of the version: the account set's procedure of the member's name.</summary>
        public string GetBillType(string version, string colName, string billType, string[] billTypes) { return ProcText(version, "GetBillType", new { ColName = colName, BillType = billType }); }
        /// <summary>
        /// The new code of a base-data table: when a row already holds it in the field, isOld is set and the
        /// code is kept (the caller's numbering decides the next one); otherwise it is new.
        /// </summary>
        public string CreateHashKey(string table, string keyField, string dbName, string filter, string code, string field, out bool isOld)
        {
            using (DbContext db = PhoneDb.Context(dbName))
            {
                isOld = db.ExecuteScalar<int>(string.Format("select count(1) from [{0}] where [{1}]=@code", table.Replace("]", "]]"), field.Replace("]", "]]")), new { code }) > 0;
            }
            return code;
        }
        // Company and center lookups of the program's own database (its procedures of the member's name).
        public string GetAllSubCompanyIDStr(string userID, string auth, string filter) { return ProcText(ConnectionStringProvider.WltMasterDb, "GetAllSubCompanyIDStr", new { UserID = userID, Auth = auth, Filter = filter }); }
        public string GetUserBuscars(string userID, string auth) { return ProcText(ConnectionStringProvider.WltMasterDb, "GetUserBuscars", new { UserID = userID, Auth = auth }); }
        public string GetSupplierCenterIDStr(string centerVenderID, string memberID, int level) { return ProcText(ConnectionStringProvider.WltMasterDb, "GetSupplierCenterIDStr", new { CenterVenderID = centerVenderID, MemberID = memberID, Level = level }); }
        public string GetCenterWhereString(string memberID, int loginType, string centerVenderID) { return ProcText(ConnectionStringProvider.WltMasterDb, "GetCenterWhereString", new { MemberID = memberID, LoginType = loginType, CenterVenderID = centerVenderID }); }
        /// <summary>The parameter table the commission statements fill.</summary>
        public DataTable ParameterConvert() { return new DataTable(); }
        public DataTable CallBackWriteDebug(GetApprovedRootObject model) { return FirstTable(RunProcedure(model.DbName, "CallBackWriteDebug", model)); }
        /// <summary>Opens the request's database once, so a bad connection fails before any statement is built.</summary>
        public void ValidateConnection(GetPriceTrackOnLineRootObject model, string formKey) { using (DbContext db = PhoneDb.Context(model.ConnectionCode)) { db.Open(); } }
        public string GetDBName(string dbName) { return dbName; }
        // The stock flags of a bill row: the account set's SQL functions of the member's name.
        public string StatusIsOnline(string rowParameter) { return "dbo.StatusIsOnline(" + rowParameter + ")=1"; }
        public string StatusIsInMinsell(string rowParameter) { return "dbo.StatusIsInMinsell(" + rowParameter + ")=1"; }
        public string StatusIsEffectExpier(string rowParameter) { return "dbo.StatusIsEffectExpier(" + rowParameter + ")=1"; }
        public string StatusIsAlarm(string rowParameter) { return "dbo.StatusIsAlarm(" + rowParameter + ")=1"; }
        public string GetAreaTypeIdName(string areaTypeId) { return ProcText(ConnectionStringProvider.WltMasterDb, "GetAreaTypeIdName", new { AreaTypeID = areaTypeId }); }
        public string CommUpData(PubInterModel model, string docNo, string formCode) { return ProcText(model.DbName, "CommUpData", new { DocNO = docNo, FormCode = formCode }); }
        public DataTable GetBillAccessoryTable(string dbName, string billType, string aid, string userIds, string accID, string accStockIDList)
        {
            return ProcTable(dbName, "GetBillAccessoryTable", new { BillType = billType, AID = aid, UserIds = userIds, AccID = accID, AccStockIDList = accStockIDList });
        }
        public string WhereSql(string[] conditions) { return string.Concat(conditions); }
        /// <summary>The columns the AR/AP statements round to (two decimals).</summary>
        protected const string decimalDigits = "2";
        /// <summary>The table of the customer the goods are added for (its columns, filled by the caller).</summary>
        protected DataTable insertBtype;
        protected DataTable insertPtype;
        /// <summary>The interface procedures N1008 (customer) and A3011 (goods) on the request's database; the first row's values.</summary>
        public static System.Collections.Generic.List<object> N1008_ExecSql(BasePhoneInterface phone, PubInterModel model, string a, string b, string c) { return FirstRowValues(RunProcedure(model.DbName, "N1008", model)); }
        public static System.Collections.Generic.List<object> A3011_ExecSql(BasePhoneInterface phone, PubInterModel model) { return FirstRowValues(RunProcedure(model.DbName, "A3011", model)); }
        private static System.Collections.Generic.List<object> FirstRowValues(DataSet ds)
        {
            DataTable table = FirstTable(ds);
            return table.Rows.Count > 0 ? new System.Collections.Generic.List<object>(table.Rows[0].ItemArray) : new System.Collections.Generic.List<object>();
        }
    }
}

