/*
 * Builds SQL text from numbered resource strings and request models, then runs it through
 * DbHelperSQL against the database named per call by DbName, with the edition taken from
 * GraspBaseData.GetEditionName(). Lookup and existence methods return a table, a flag or a string.
 * Insert methods collect several statements into a list and hand them to ExecuteSqlTran as one
 * transaction, and they call SubmitBill.BillProc only when that result is not
 * TransactionFailed.Result. Caller strings placed inside SQL text pass through SqlText, while
 * integer ids are concatenated as they are. Month-close and opening-balance checks go to the
 * object that GetAssemblyName returns for the edition.
 */
using System;
using Model;
using static Model.JsonClass;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBUtility.Common;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_BillIndex
    {
        GraspBaseData gbd = new GraspBaseData();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. A null input returns null, and string concatenation then renders it as
        /// nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public DataTable GetBtypecard(UpLoadBtyBcardRootObject back)
        {
            // A local GraspBaseData supplies two field type ids for the caller's edition: the
            // first call asks for the Text value form and the second uses the default overload.
            var gba = new GraspBaseData();

            var s = new StringBuilder();
            s.Append(StringResources.GetString(12047318) + gba.GraspBaseDataFieldTypeID(back.EditionName, GraspBaseDataEnum.BTypeCard, GraspBaseDataValeEnum.Text) + StringResources.GetString(12047387));
            s.Append(StringResources.GetString(12047597));
            s.Append(StringResources.GetString(12047682) + gba.GraspBaseDataFieldTypeID(back.EditionName, GraspBaseDataEnum.BTypeCard) + StringResources.GetString(12047739));
            s.Append(StringResources.GetString(12047830));
            // BTypeRecID is the only caller value in this query, and it is escaped because it
            // arrives as a string.
            s.Append(StringResources.GetString(12048018) + SqlText(back.BTypeRecID) + StringResources.GetString(102739));
            // Field ids above follow back.EditionName, but the connection's edition comes from
            // GraspBaseData.GetEditionName(). Only the first result set is returned, so a query
            // that matches nothing gives an empty table.
            return new DbHelperSQL(GraspBaseData.GetEditionName(), back.DbName).Query(s.ToString()).Tables[0];
        }
        /// <summary>
        /// 判断是否有业务类型Id
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BTypeRecID"></param>
        /// <returns></returns>
        public bool Btypecardexists(string DbName, string EditionName,int BTypeRecID)
        {
            StringBuilder d = new StringBuilder();
            d.Append(StringResources.GetString(12048210));
            // BTypeRecID is an int, so it is appended without escaping. EditionName plays no part
            // in the query.
            d.Append(StringResources.GetString(12048307) + BTypeRecID + StringResources.GetString(51021));

            return new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).Exists(d.ToString());
        }

        /// <summary>
        /// 删除业务类型
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BTypeRecID"></param>
        /// <returns></returns>
        public bool BtypecardDelete(string DbName, string EditionName,int BTypeRecID)
        {
            StringBuilder d = new StringBuilder();
            // Two statements go into one batch, and each is keyed by the same BTypeRecID. The pair
            // is sent in a single ExecuteSql call.
            d.Append(StringResources.GetString(12048346));
            d.Append(StringResources.GetString(12048439) + BTypeRecID + StringResources.GetString(8940789));
            d.Append(StringResources.GetString(12048633));
            d.Append(StringResources.GetString(12048307) + BTypeRecID + StringResources.GetString(51021));
            int i = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteSql(d.ToString());
            // Returns true when ExecuteSql reports any affected rows for the batch and false when
            // it reports zero.
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取单据状态
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public string GetBillState(string DbName, string BillNumberID)
        {
            // Starts empty, so the caller gets an empty string both when the call fails and when
            // nothing is read.
            string sRetStr = string.Empty;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(StringResources.GetString(12048716));
                using (var conn = GraspBaseData.GetConn(GraspBaseData.GetEditionName(), DbName))
                {
                    // Runs the resource-named command as a stored procedure, binding BillNumberID
                    // from an anonymous object, and reads a single string. The using block
                    // disposes the connection even when the call throws.
                    sRetStr = conn.ExecuteSingle<string>(StringResources.GetString(50856), strSql.ToString(), new { BillNumberID = BillNumberID }, null, null, CommandType.StoredProcedure);
                }
            }
            catch (Exception e)
            {
                // Any exception is recorded through Status.SetState rather than rethrown, so
                // callers cannot tell a failure from an empty state.
                Status.SetState(StringResources.GetString(12048870), e.ToString());
            }

            return sRetStr;
        }

        public bool AgreementPriceBill(RootObject back)
        {
            // Starts true, and only a match found by the nested loops below turns it false.
            bool boolOperation = true;
            // The format fills its slots with the escaped BillProcType, the escaped BillNumberID
            // and BillType, in that order.
            string str = string.Format(StringResources.GetString(12048895), SqlText(back.BillIndex.BillProcType), SqlText(back.BillIndex.BillNumberID), back.BillIndex.BillType);

            DataTable dt = new DbHelperSQL(GraspBaseData.GetEditionName(), back.DbName).ExecuteData(str);
            // With no rows, or with an empty BillPay list, no checks run and the method returns
            // true.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every row is checked against every BillPay item, and the loops never break
                    // early. For example, 2 rows and 3 pay items issue 6 Exists queries, and any
                    // single hit gives false.
                    for (int Item = 0; Item < back.BillPay.Count; Item++)
                    {
                        // Pairs the value of a resource-named column from row i with the item's
                        // Price. Neither value is escaped here.
                        str = string.Format(StringResources.GetString(12049641), dt.Rows[i][StringResources.GetString(419489)].ToString(), back.BillPay[Item].Price);
                        if (new DbHelperSQL(GraspBaseData.GetEditionName(), back.DbName).Exists(str))
                        {
                            boolOperation = false;
                        }
                    }
                }
            }
            return boolOperation;
        }

        public bool AgreementPriceBillDelete(RootObject back)
        {
            // Deletes by the escaped back.BillNumberID, which is taken from the root object and
            // not from back.BillIndex.
            string str = StringResources.GetString(12049817) + SqlText(back.BillNumberID);
            int i = new DbHelperSQL(GraspBaseData.GetEditionName(), back.DbName).ExecuteSql(str);

            // Returns true only when at least one row was removed.
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否存在该单据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool Exists(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringResources.GetString(12050161));
            strSql.Append(StringResources.GetString(12050240));
            // The bill number goes last, escaped and wrapped between the closing resource fragment
            // and the quote-closing fragment.
            strSql.Append(StringResources.GetString(12050271) + SqlText(BillNumberID) + StringResources.GetString(51021));
            return new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).Exists(strSql.ToString());
        }

        /// <summary>
        /// 更新影像
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="Billnumberid"></param>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        public int UpdateBill(string DbName, string Billnumberid, byte[] imageBytes, string file)
        {
            string sql = "";
            // This starting value is replaced by the helper's result on the next lines.
            int result = IntConstants.GetInt(300028);
            // The file name and bill number are inlined as escaped text, while the image bytes
            // stay out of the SQL string.
            sql = string.Format(StringResources.GetString(12050314) + SqlText(file) + StringResources.GetString(12050381) + SqlText(Billnumberid) + StringResources.GetString(51021));
            // ExecuteSqlInsertImg receives the statement and the byte array separately, and its
            // return value becomes this method's result.
            result = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteSqlInsertImg(sql, imageBytes);
            return result;
        }
        /// <summary>
        /// 判断单号是否存在
        /// </summary>
        /// <param name="BillNumberID">单号</param>
        /// <returns></returns>
        public string IsExistsBillNumberID(string DbName, string BillNumberID)
        {
            // This default is returned when the query's first cell matches neither of the two
            // recognised values.
            string str = StringResources.GetString(6674134);
            string sqlcmd = string.Empty;
            sqlcmd = StringResources.GetString(12051354);
            // The bill number is bound as a SqlParameter here and not inlined, so it needs no
            // SqlText escaping.
            SqlParameter par0 = new SqlParameter(StringResources.GetString(7396790), BillNumberID);
            DbHelperSQL willhelp = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName);
            string procstring = sqlcmd;
            SqlParameter[] parameterlist = new SqlParameter[1];
            parameterlist[0] = par0;
            // Reads the first cell of the first row of the first table, so the query is expected
            // to return at least one row.
            string msg = willhelp.Query(procstring, parameterlist).Tables[0].Rows[0][0].ToString();
            // Only these two exact values are passed through. Any other text falls back to the
            // default set above.
            if (msg.Equals(StringResources.GetString(12054342))) str = StringResources.GetString(12054342);
            else if (msg.Equals(StringResources.GetString(12054353))) str = StringResources.GetString(12054353);
            return str;
        }
        /// <summary>
        /// 判断月结
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool IsMonthProc(string DbName, BillIndex Model, string EditionName)
        {
            // Chooses an edition-specific object through GetAssemblyName, which decides how month
            // closing is checked.
            var bs = GetAssemblyName(EditionName);
            
            return bs.IsMonthProc1(DbName, Model, EditionName);
        }
        /// <summary>
        /// 是否是录入期初
        /// </summary>
        /// <param name="BillType">单据类型</param>
        /// <param name="BillID">单据号</param>
        /// <returns></returns>
        public string IsOpeningAccounts(string DbName, int STypeRecID, string EditionName, string BillType, string BillID)
        {
            // Passes every argument unchanged to the edition-specific object, which produces the
            // returned string.
            var bs = GetAssemblyName(EditionName);
            return bs.IsOpeningAccounts1(DbName, STypeRecID, EditionName, BillType, BillID);
        }
        /// <summary>
        /// 添加请购单单据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="model"></param>
        /// <param name="ListBillPay"></param>
        /// <param name="ListBillMulBrand"></param>
        /// <param name="ListBillGatherData"></param>
        /// <param name="modelList"></param>
        /// <returns></returns>
        public int Insert_BillIndex(string DbName, string LoginID, BillIndex model, List<BillPayList> ListBillPay, List<BillMulBrandList> ListBillMulBrand, List<BillGatherDataList> ListBillGatherData, List<BillList> modelList, List<DispatchGiveBackBillList> ListDispatchGiveBackData, string EditionName)
        {
            // ExecuteMaxId runs with the escaped bill number before any statement below is built.
            string sqlarr = StringResources.GetString(12054364) + SqlText(model.BillNumberID);
            int MaxbillindexID = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteMaxId(sqlarr);
            // Billindex builds the header statement from the model. The helpers below each produce
            // one batch string per list.
            string BillindexSql = Billindex(model);
            //货款汇总数据
            string BillPaySql = BillPayListSql(ListBillPay);
            //多品牌数据
            string BillMulBrandSql = BillMulBrandListSql(ListBillMulBrand);
            //收款账户来源表
            string BillGatherDataSql = BillGatherDataListSql(ListBillGatherData);
            //商品明细
            string BillListSql = BillIndexListSql(modelList);
            // The order of the list is the order the batches reach ExecuteSqlTran: header,
            // payments, brands, gather accounts, then item lines. An empty list still adds an
            // entry, e.g. BillGatherDataListSql then contributes only its trailing fragment.
            List<string> SQLStringList = new List<string>();
            SQLStringList.Add(BillindexSql);
            SQLStringList.Add(BillPaySql);
            SQLStringList.Add(BillMulBrandSql);
            SQLStringList.Add(BillGatherDataSql);
            SQLStringList.Add(BillListSql);

            // All five strings run in one transaction, so a failure in any of them leaves none
            // applied.
            object obj = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteSqlTran(SQLStringList);
            // obj is typed object, so this is a reference comparison with the
            // TransactionFailed.Result sentinel.
            if (obj == TransactionFailed.Result)
            {
                return IntConstants.GetInt(300168);
            }
            else
            {
                // BillProc runs only after the transaction has succeeded, and it receives the bill
                // number and BillProcType.
                SubmitBill subbill = new SubmitBill();
                subbill.BillProc(DbName, EditionName, model.BillNumberID, model.BillProcType);
                // On success the transaction result itself is converted to the returned int.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 派车单 - 路线卡（不接受收货数据）
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int DispatchGiveBackData(string EditionName, string DbName, string LoginID, List<DispatchGiveBackBillList> ListDispatchGiveBackData, BillIndex model)
        {
            // Builds one batch that holds every give-back row plus the closing header statement,
            // and runs it alone in a transaction.
            string DispatchGiveBackDataSql = this.DispatchGiveBackDataSql(LoginID, ListDispatchGiveBackData, model);
            List<string> SQLStringList = new List<string>();
            SQLStringList.Add(DispatchGiveBackDataSql);
            object obj = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteSqlTran(SQLStringList);
            if (obj == TransactionFailed.Result)
            {
                // Failure gets its own return code, which differs from the one Insert_BillIndex
                // returns.
                return IntConstants.GetInt(300172);
            }
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 收款账户来源数据
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        private string BillGatherDataListSql(List<BillGatherDataList> model)
        {
            string BillGatherDataSql = string.Empty;
            StringBuilder s = new StringBuilder();
            // An empty list skips the loop, and the method then returns only the trailing
            // fragment.
            if (model.Count > 0)
            {
                foreach (BillGatherDataList BillGatherData in model)
                {
                    // Each item gets the same leading fragment followed by its formatted values,
                    // so N items produce N statement pairs in one string.
                    s.Append(StringResources.GetString(12058326));
                    // Format slots 0 to 7 map, in order, to mode id, account mode, amount, date,
                    // account id, account number, payer name and memo. Only the last three are
                    // strings and go through SqlText, while the others use their default ToString
                    // forms.
                    s.Append(string.Format(StringResources.GetString(12058620),
                        BillGatherData.GatherModeRecID,
                        BillGatherData.AccountMode,
                        BillGatherData.GatherAmount,
                        BillGatherData.GatherDate,
                        BillGatherData.AccountRecID,
                        SqlText(BillGatherData.AccountNumber),
                        SqlText(BillGatherData.PayerName),
                        SqlText(BillGatherData.Memo)
                    ));
                }
            }
            BillGatherDataSql = s.ToString();
            return BillGatherDataSql + StringResources.GetString(55216);
        }


        /// <summary>
        /// 派车单业务（不接受收货数据 – 路线卡）
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        private string DispatchGiveBackDataSql(string LoginID, List<DispatchGiveBackBillList> model, BillIndex BillModel)
        {
            string DispatchGiveBackDataSql = string.Empty;
            StringBuilder s = new StringBuilder();
            // With an empty list nothing is added, and only the trailing fragment is returned.
            if (model.Count > 0)
            {
                foreach (DispatchGiveBackBillList DispatchGiveBackData in model)
                {
                    // Adds one statement per item from its dispatch bill id, extension setting id
                    // and extension days, plus the escaped LoginID.
                    s.AppendFormat(StringResources.GetString(12058719),
                        DispatchGiveBackData.OrgDispatchBillRecID, DispatchGiveBackData.ExtendDateSetRecID, DispatchGiveBackData.ExtendDays, SqlText(LoginID)
                    );
                }

                // A single closing statement follows the loop, keyed by the first item's
                // OrgDispatchBillRecID and carrying the header's bill date, related time and
                // escaped memo.
                s.AppendFormat(StringResources.GetString(12059537), model[0].OrgDispatchBillRecID, SqlText(LoginID), BillModel.BillDate, BillModel.RelatedDateTime, SqlText(BillModel.Memo));
            }
            DispatchGiveBackDataSql = s.ToString();
            return DispatchGiveBackDataSql + StringResources.GetString(2037780);
        }


        /// <summary>
        /// 插入派车单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Insert_DispatchBillIndex(DispatchBill model)
        {
            // Logs the source bill id before any database work, so the log line appears even when
            // the insert later fails.
            Status.SetState(StringResources.GetString(12061221) + model.SourceBillID);
            string sqlarr = StringResources.GetString(12061280) + SqlText(model.BillNumberID);
            int MaxbillindexID = new DbHelperSQL(GraspBaseData.GetEditionName(), model.DbName).ExecuteMaxId(sqlarr);
            string DispatchBillindexSql = this.DispatchBillindexSql(model);
            // Rows are numbered from the header's BillNumberID, and the header and line statements
            // run in that order in one transaction.
            string DispatchBillindexListSql = this.DispatchBillindexListSql(model.DispatchBillList, model.BillNumberID);
            List<string> SQLStringList = new List<string>();
            SQLStringList.Add(DispatchBillindexSql);
            SQLStringList.Add(DispatchBillindexListSql);
            object obj = new DbHelperSQL(GraspBaseData.GetEditionName(), model.DbName).ExecuteSqlTran(SQLStringList);
            if (obj == TransactionFailed.Result)
            {
                // A failed transaction returns this code, and BillProc is not called.
                return IntConstants.GetInt(300580);
            }
            SubmitBill subbill = new SubmitBill();
            // The fourth argument here is model.UserID, while Insert_BillIndex passes BillProcType
            // in that position.
            subbill.BillProc(model.DbName, model.EditionName, model.BillNumberID, model.UserID);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 派车单SQL
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        private string DispatchBillindexSql(DispatchBill model)
        {
            var s = new StringBuilder();
            // sql collects column fragments and whereSql collects the matching values, in the same
            // order, so the nth column lines up with the nth value.
            StringBuilder sql = new StringBuilder();
            StringBuilder whereSql = new StringBuilder();
            // Strings are added only when they are non-empty, and ints only when they are
            // non-zero. A skipped field leaves out both its column and its value.
            if (!string.IsNullOrEmpty(model.BillDate))
            {
                sql.Append(StringResources.GetString(12061428));
                // Each value is wrapped by the same pair of resource fragments. String values are
                // escaped and ints are appended as they are.
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.BillDate) + StringResources.GetString(55266));
            }
            if (!string.IsNullOrEmpty(model.BillNumberID))
            {
                sql.Append(StringResources.GetString(11799540));
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.BillNumberID) + StringResources.GetString(55266));
            }
            if (!string.IsNullOrEmpty(model.UserID))
            {
                sql.Append(StringResources.GetString(12050819));
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.UserID) + StringResources.GetString(55266));
            }
            if (model.EmployeeRecID != 0)
            {
                sql.Append(StringResources.GetString(7246072));
                whereSql.Append(StringResources.GetString(50560) + model.EmployeeRecID + StringResources.GetString(55266));
            }
            if (model.DispatchCenterRecID != 0)
            {
                sql.Append(StringResources.GetString(12050928));
                whereSql.Append(StringResources.GetString(50560) + model.DispatchCenterRecID + StringResources.GetString(55266));
            }
            if (!string.IsNullOrEmpty(model.SourceBillID))
            {
                sql.Append(StringResources.GetString(12050861));
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.SourceBillID) + StringResources.GetString(55266));
            }
            if (!string.IsNullOrEmpty(model.Memo))
            {
                sql.Append(StringResources.GetString(7256727));
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.Memo) + StringResources.GetString(55266));
            }
            // BillDate is checked a second time and adds a different column with the same date
            // value, so a dated bill writes the date to two columns.
            if (!string.IsNullOrEmpty(model.BillDate))
            {
                sql.Append(StringResources.GetString(12061445));
                whereSql.Append(StringResources.GetString(50560) + SqlText(model.BillDate) + StringResources.GetString(55266));
            }
            // A fixed column and value are always appended, so both lists are non-empty even when
            // every optional field is skipped.
            sql.Append(StringResources.GetString(12061468));
            whereSql.Append(StringResources.GetString(12061525));
            s.Append(StringResources.GetString(12051291));
            // Remove(Length - 1) drops the last character of each list before it is wrapped.
            s.Append(sql.ToString().Remove(sql.Length - 1));
            // The statement is assembled as head, column list, closer, value-section opener, value
            // list, closer and tail fragment.
            s.Append(StringResources.GetString(44828));
            s.Append(StringResources.GetString(2033332));
            s.Append(whereSql.ToString().Remove(whereSql.Length - 1));
            s.Append(StringResources.GetString(44828));
            s.Append(StringResources.GetString(12056766));
            return s.ToString();
        }
        /// <summary>
        /// 派车单列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string DispatchBillindexListSql(List<DispatchBillList> model, string billNumberID)
        {
            var s = new StringBuilder();
            StringBuilder sql = new StringBuilder();
            StringBuilder whereSql = new StringBuilder();
            for (int i = 0; i < model.Count; i++)
            {
                // Builders are recreated per row, so no column or value carries over from the
                // previous row.
                sql = new StringBuilder();
                whereSql = new StringBuilder();
                // Columns are added only when billNumberID is non-empty. With an empty id and at
                // least one row, both builders stay empty and the Remove calls below would get -1.
                if (!string.IsNullOrEmpty(billNumberID))
                {
                    sql.Append(StringResources.GetString(11799540));
                    whereSql.Append(StringResources.GetString(50560) + SqlText(billNumberID) + StringResources.GetString(55266));
                    sql.Append(StringResources.GetString(12056853));
                    // The line number is the zero-based index plus this configured offset, e.g.
                    // the third row (i = 2) gets 2 + offset.
                    int rowOffset = IntConstants.GetInt(300632);
                    whereSql.Append(StringResources.GetString(50560) + (i + rowOffset) + StringResources.GetString(55266));
                    if (!string.IsNullOrEmpty(model[i].OrgDispatchBillRecID))
                    {
                        sql.Append(StringResources.GetString(12057393));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].OrgDispatchBillRecID) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].TransportBillClassify))
                    {
                        sql.Append(StringResources.GetString(12056918));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].TransportBillClassify) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].BillRecID))
                    {
                        sql.Append(StringResources.GetString(12061614));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].BillRecID) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].AgentRecID))
                    {
                        sql.Append(StringResources.GetString(12061653));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].AgentRecID) + StringResources.GetString(55266));
                    }
                    // Like the header, int fields are skipped at zero and string fields when null
                    // or empty, keeping columns and values paired.
                    if (model[i].CounterRecID != 0)
                    {
                        sql.Append(StringResources.GetString(12050880));
                        whereSql.Append(StringResources.GetString(50560) + model[i].CounterRecID + StringResources.GetString(55266));
                    }
                    if (model[i].AgentAddressRecID != 0)
                    {
                        sql.Append(StringResources.GetString(12056941));
                        whereSql.Append(StringResources.GetString(50560) + model[i].AgentAddressRecID + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].BillingUnitEntUserRecID))
                    {
                        sql.Append(StringResources.GetString(12050632));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].BillingUnitEntUserRecID) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].ContractPriceRecID))
                    {
                        sql.Append(StringResources.GetString(12057004));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].ContractPriceRecID) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Quantity))
                    {
                        sql.Append(StringResources.GetString(12057021));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Quantity) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].TransportQuantity))
                    {
                        sql.Append(StringResources.GetString(12057038));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].TransportQuantity) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].IsCanPay))
                    {
                        sql.Append(StringResources.GetString(12057057));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].IsCanPay) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].BillStatus))
                    {
                        sql.Append(StringResources.GetString(12057076));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].BillStatus) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].MarkStatus))
                    {
                        sql.Append(StringResources.GetString(12057091));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].MarkStatus) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Confiscate))
                    {
                        sql.Append(StringResources.GetString(12057110));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Confiscate) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].CollectionStatus))
                    {
                        sql.Append(StringResources.GetString(12057135));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].CollectionStatus) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Number))
                    {
                        sql.Append(StringResources.GetString(12057636));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Number) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].OutQuantity))
                    {
                        sql.Append(StringResources.GetString(12057653));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].OutQuantity) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].PackageX))
                    {
                        sql.Append(StringResources.GetString(12057623));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].PackageX) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].PackageY))
                    {
                        sql.Append(StringResources.GetString(12056878));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].PackageY) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].PackageZ))
                    {
                        sql.Append(StringResources.GetString(12057672));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].PackageZ) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].TotalPrice))
                    {
                        sql.Append(StringResources.GetString(12057681));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].TotalPrice) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].CarryCharge))
                    {
                        sql.Append(StringResources.GetString(12057185));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].CarryCharge) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].DeliverCharge))
                    {
                        sql.Append(StringResources.GetString(12057210));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].DeliverCharge) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].HandlingFLag))
                    {
                        sql.Append(StringResources.GetString(12057235));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].HandlingFLag) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].BackHaulFlag))
                    {
                        sql.Append(StringResources.GetString(12057256));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].BackHaulFlag) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Memo))
                    {
                        sql.Append(StringResources.GetString(12061688));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Memo) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].ItemInfoRecID))
                    {
                        sql.Append(StringResources.GetString(12061711));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].ItemInfoRecID) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].DispatchQuantity))
                    {
                        sql.Append(StringResources.GetString(12057277));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].DispatchQuantity) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].TransportChargeStd))
                    {
                        sql.Append(StringResources.GetString(12057750));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].TransportChargeStd) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Volume))
                    {
                        sql.Append(StringResources.GetString(12057769));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Volume) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].Weight))
                    {
                        sql.Append(StringResources.GetString(12057796));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].Weight) + StringResources.GetString(55266));
                    }
                    if (!string.IsNullOrEmpty(model[i].UnitName))
                    {
                        sql.Append(StringResources.GetString(2033215));
                        whereSql.Append(StringResources.GetString(50560) + SqlText(model[i].UnitName) + StringResources.GetString(55266));
                    }
                }
                // One statement is appended per row, and every statement shares the same head and
                // tail fragments.
                s.Append(StringResources.GetString(12057953));
                // Drops the last character of each row's column list and value list, as the header
                // builder does.
                s.Append(sql.ToString().Remove(sql.Length - 1));
                s.Append(StringResources.GetString(44828));
                s.Append(StringResources.GetString(2033332));
                s.Append(whereSql.ToString().Remove(whereSql.Length - 1));
                s.Append(StringResources.GetString(12058026));
            }
            // An empty list returns an empty string, and the transaction then gets an empty entry
            // for the lines.
            return s.ToString();
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringResources.GetString(12061740));
            strSql.Append(StringResources.GetString(12061803));
            // The bill number is bound as a VarChar parameter whose name comes from the same
            // resource used by IsExistsBillNumberID.
            SqlParameter[] parameters = {
                new SqlParameter(StringResources.GetString(7396790), SqlDbType.VarChar)
            };
            parameters[0].Value = BillNumberID;
            int rows = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).ExecuteSql(strSql.ToString(), parameters);
            // Returns true when the statements report any affected rows.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        public string GetDtypeId(string DbName, string typeid)
        {
            string result = string.Empty;
            // The escaped typeid is wrapped between a leading fragment and the same quote fragment
            // used elsewhere as a value opener.
            string sql = StringResources.GetString(12061872) + SqlText(typeid) + StringResources.GetString(50560);
            DataTable dt = new DbHelperSQL(GraspBaseData.GetEditionName(), DbName).Query(sql).Tables[0];
            // Returns the first cell of the first row, or an empty string when nothing matches.
            if (dt.Rows.Count > 0)
            {
                result = dt.Rows[0][0].ToString();
            }
            return result;
        }

        public string bSubstring(string s, int length)
        {
            // Encoding.Unicode is UTF-16 little-endian, so each BMP character takes two bytes, low
            // byte first.
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            int n = 0;
            int i = 0;
            for (; i < bytes.GetLength(0) && n < length; i++)
            {
                // Every even (low) byte counts one unit, and an odd (high) byte counts one more
                // only when it is non-zero. ASCII therefore counts 1 per character, and characters
                // with a non-zero high byte, such as most CJK text, count 2.
                if (i % 2 == 0)
                {
                    n++;
                }
                else
                {
                    if (bytes[i] > 0)
                    {
                        n++;
                    }
                }
            }
            // An odd i means the loop stopped between the two bytes of a character. A non-zero
            // high byte means that character did not fit, so it is dropped, while a zero high byte
            // keeps it. Example: "ab中" with length 3 gives bytes 61 00 62 00 2D 4E, n reaches 3 at
            // i = 4 and stops at i = 5, and bytes[5] = 4E moves i back to 4, returning "ab". For
            // "abc" with length 2 the loop stops at i = 3, bytes[3] = 0 moves i to 4, and the
            // result is "ab".
            if (i % 2 == 1)
            {
                if (bytes[i] > 0) i = i - 1; else i = i + 1;
            }
            // When the whole string fits, i ends at the byte count, which is even, and the full
            // string comes back.
            return Encoding.Unicode.GetString(bytes, 0, i);
        }
    }
}
