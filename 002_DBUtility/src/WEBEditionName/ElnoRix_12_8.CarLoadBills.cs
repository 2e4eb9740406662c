/*
 * Builds and runs SQL for car load bills and the photos attached to them. Most methods fill format
 * strings held in constant classes with values passed through EscapeSqlLiteral, then run the text
 * through DataCommon or a DbContext and return a DataTable. The two Insert methods run nothing and
 * return SQL text to the caller instead. Whether the bill type equals purchaseStockBillTypeID
 * decides between the storage (incoming) and shipping (outgoing) bill tables, and not every method
 * pairs them the same way.
 */
using System;
using System.Data;
using System.Linq;
namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, for example
        /// O'Neil becomes O''Neil. Null comes back as null, which string.Format writes as empty
        /// text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取单据中的照片
        /// </summary>
        /// <param name="pagetype">单据类型</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="btypeID">基本信息类型ID</param>
        /// <param name="imgType">照片类型ID</param>
        /// <param name="userID">操作人ID</param>
        /// <param name="billID">单据ID</param>
        public override DataTable GetPhotoUrl(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, string billID, string DBName)
        {
            // Clauses are appended one after another. A beginDate of X adds " CreateTime >='X'"
            // followed by billTimeOPForString, which joins the clause to whatever comes next.
            string where = ""; //where条件
            // A billID only decides whether the bill type and bill ID clauses are added further
            // down. The date clauses are built the same way whether or not it is given.
            if (!string.IsNullOrEmpty(billID))
            {
                //车过磅单照片的生成时间与预约车辆到场时间的时间段
                if (!string.IsNullOrEmpty(beginDate))
                {
                    where = string.Format("{0} {1}'{2}'{3}", where, "CreateTime >=", EscapeSqlLiteral(beginDate), billTimeOPForString);
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    where = string.Format("{0} {1}'{2}'{3}", where, "CreateTime <=", EscapeSqlLiteral(endDate), billTimeOPForString);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(beginDate))
                {
                    where = string.Format("{0} {1}'{2}'{3}", where, "CreateTime >=", EscapeSqlLiteral(beginDate), billTimeOPForString);
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    where = string.Format("{0} {1}'{2}'{3}", where, "CreateTime <=", EscapeSqlLiteral(endDate), billTimeOPForString);
                }
            }
            //照片与客户
            where = string.Concat(where, GetPhotoToCustomerForString(btypeID != "0", "a.CustomerID", billTimeOPForString, btypeID));
            //根据图片查询
            where = string.Concat(where, GetPhotoForImgTypeString(imgType != "0", "ImgType", billTimeOPForString, imgType));
            //根据操作人查询
            where = string.Concat(where, GetPhotoForUserIDString(userID != "0", "UserID", billTimeOPForString, userID));
            // These clauses are added last and end with "and a.BillID='...'", with no
            // billTimeOPForString after them. pagetype is used here as the bill type as well as to
            // pick the view below.
            if (!string.IsNullOrEmpty(billID))
            {
                //车过磅单照片（加入单据ID与单据类型的判断）
                where = string.Format("{0} {1}'{2}' and {3}'{4}'", where, "a.BillTypeID=", EscapeSqlLiteral(pagetype), "a.BillID=", EscapeSqlLiteral(billID));
            }

            string table = "";
            // pagetype "0" reads View_SystemImageLog, "52001" and "52002" read
            // View_MatchingOrderPhoto, and any other value, including ordinary bill types, reads
            // View_SystemImageLogElnoRix_12_8.
            if (pagetype == "0")
            {
                table = "View_SystemImageLog";
            }
            else
            {
                if (pagetype == "52001" || pagetype == "52002")
                {
                    table = "View_MatchingOrderPhoto";
                }
                else
                {
                    table = "View_SystemImageLogElnoRix_12_8";
                }
            }
            // The SQL dialect object comes from DBName through CreateGetTSQLObj. The query selects
            // every column of the chosen view with the built where text.
            string sql = CommonClass.SqlMix.GetTSQLSelect(CreateTSQLInstance.CreateTSQLObj(useGlobalFeature.UseNewDBUtililtyMode, CommonClass.CreateGetTSQLObj.GetTSQL(DBName)), "*", table,
                    where, SystemImageLogFeature.saveLogTime, false);
            return DataCommon.CreateInstance(useGlobalFeature.UseNewDBUtililtyMode, DBName).GetSDZQDCCodeForNetNo(sql, ConstFeature.timeout);
        }

        public override DataTable GetCarLoadBillInfoExcel(string carloadbillid, string LoginID, string DBName)
        {

            // Both queries below run on this one context, which is disposed when the using block
            // ends.
            using (DbContext context = DBHelper.GlobalHelper.CreateDbHelp(DbContextType.WEBEditionName, DBName))
            {
                // The select list is looked up first. The LoginID is appended to the
                // GetTableColumnName text, and the single string that comes back is used as the
                // column list as is, so the exported columns depend on the login.
                string sqlselectname = WEBEditionNameFeature.GetTableColumnName + EscapeSqlLiteral(LoginID);
                string column = context.ExecuteSingle<string>(string.Empty, sqlselectname, null);
                // The bill id is bound as the parameter @carloadbillid rather than written into
                // the text.
                sqlselectname = @" SELECT " + column + @" FROM View_CarBillLoadCode WHERE Id=@carloadbillid ";
                return context.GetDataTable(sqlselectname, new { carloadbillid = carloadbillid });
            }
        }

        /// <summary>
        /// Returns SQL text without running it. Purchase bills use the storage table and all other
        /// types use the shipping table. In INSERTINTOCLSBS199, slot {0} gets the table name
        /// without escaping, and {5} and {6} get priority and rowNum as numbers. selectsql is
        /// empty, so the result is just the formatted statement.
        /// </summary>
        public override string InsertIntoCLSBS(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight)
        {
            string sql = string.Empty;
            string sourceBillTableName = string.Empty;
            if (billType == StoreBillTypeFeature.purchaseStockBillTypeID) //采购入厂磅单
            {
                sourceBillTableName = SourceBillTableFeature.storageBillTableName; //入厂磅单表
            }
            else
            {
                sourceBillTableName = SourceBillTableFeature.shippingBillTableName; //出厂磅单表
            }
            string selectsql = sql;
            object[] objArr = new object[9];
            objArr[(0)] = sourceBillTableName;
            objArr[(1)] = EscapeSqlLiteral(billType);
            objArr[(2)] = EscapeSqlLiteral(accountBill);
            objArr[(3)] = EscapeSqlLiteral(billID);
            objArr[(4)] = EscapeSqlLiteral(guid);
            objArr[(5)] = priority;
            objArr[(6)] = rowNum;
            objArr[(7)] = EscapeSqlLiteral(volume);
            objArr[(8)] = EscapeSqlLiteral(weight);
            sql = string.Concat(selectsql, string.Format(SQLSentenceForOpinfoFeature.INSERTINTOCLSBS199, objArr));
            return sql;
        }
        /// <summary>
        /// Starts with the same statement InsertIntoCLSBS builds and then appends a second one, so
        /// callers receive two statements in a single string.
        /// </summary>
        public override string InsertIntoCLSBSN(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight, string loginid, string billcode)
        {
            string sql = string.Empty;
            string sourceBillTableName = string.Empty;
            if (billType == StoreBillTypeFeature.purchaseStockBillTypeID) //采购入厂磅单
            {
                sourceBillTableName = SourceBillTableFeature.storageBillTableName; //入厂磅单表
            }
            else
            {
                sourceBillTableName = SourceBillTableFeature.shippingBillTableName; //出厂磅单表
            }
            string selectsql = sql;
            object[] objArr = new object[9];
            objArr[(0)] = sourceBillTableName;
            objArr[(1)] = EscapeSqlLiteral(billType);
            objArr[(2)] = EscapeSqlLiteral(accountBill);
            objArr[(3)] = EscapeSqlLiteral(billID);
            objArr[(4)] = EscapeSqlLiteral(guid);
            objArr[(5)] = priority;
            objArr[(6)] = rowNum;
            objArr[(7)] = EscapeSqlLiteral(volume);
            objArr[(8)] = EscapeSqlLiteral(weight);
            sql = string.Concat(selectsql, string.Format(SQLSentenceForOpinfoFeature.INSERTINTOCLSBS199, objArr));
            string indentsql = sql;
            // This template takes 17 arguments. billID fills slots 0, 5, 9 and 16, billType fills
            // 1, 6 and 7, guid fills 2 and 10, and billcode fills 3 and 14. Slot 13 is the local
            // time now, formatted with BaseDateTimeFormatFeature.DateTime.
            objArr = new object[17];
            objArr[(0)] = EscapeSqlLiteral(billID);
            objArr[(1)] = EscapeSqlLiteral(billType);
            objArr[(2)] = EscapeSqlLiteral(guid);
            objArr[(3)] = EscapeSqlLiteral(billcode);
            objArr[(4)] = priority;
            objArr[(5)] = EscapeSqlLiteral(billID);
            objArr[(6)] = EscapeSqlLiteral(billType);
            objArr[(7)] = EscapeSqlLiteral(billType);
            objArr[(8)] = EscapeSqlLiteral(accountBill);
            objArr[(9)] = EscapeSqlLiteral(billID);
            objArr[(10)] = EscapeSqlLiteral(guid);
            objArr[(11)] = priority;
            objArr[(12)] = EscapeSqlLiteral(loginid);
            objArr[(13)] = DateTime.Now.ToString(BaseDateTimeFormatFeature.DateTime);
            objArr[(14)] = EscapeSqlLiteral(billcode);
            objArr[(15)] = sourceBillTableName;
            objArr[(16)] = EscapeSqlLiteral(billID);
            sql = string.Concat(indentsql, string.Format(string.Format(PromptInfoFeature.AllPatternOneToPattern2Gather73, objArr)));
            return sql;
        }
        /// <summary>
        /// The table choice here is the reverse of the Insert methods: purchase bills read the
        /// shipping table and all other types read the storage table.
        /// </summary>
        public override DataTable GetCarLoadLode(string billType, string billID, string DBName)
        {
            string sourceBillTableName = string.Empty; //来源单据表名
            if (billType == StoreBillTypeFeature.purchaseStockBillTypeID) //采购入厂磅单
            {
                sourceBillTableName = SourceBillTableFeature.shippingBillTableName;
            }
            else
            {
                sourceBillTableName = SourceBillTableFeature.storageBillTableName;
            }
            // SelectXFromYWhereZ94 receives the table name and the escaped bill ID. The result
            // runs with ConstFeature.timeout.
            string sqlfor70 = string.Format(PromptInfoFeature.SelectXFromYWhereZ94,
                sourceBillTableName, EscapeSqlLiteral(billID));
            return DataCommon.CreateInstance(useGlobalFeature.UseNewDBUtililtyMode, DBName).GetSDZQDCCodeForNetNo(sqlfor70, ConstFeature.timeout);
        }
        /// <summary>
        /// Fills the ref BillTypeID before BillID is checked, so the caller gets it even when the
        /// method returns an empty table.
        /// </summary>
        public override System.Data.DataTable GetBelratorCarLoadBillTypeID(string BillID, string BillType, ref string BillTypeID, string DBName)
        {
            string table = ""; //视图名
            string cloumn = ""; //列名
            string condition = ""; //条件
            if (BillType == StoreBillTypeFeature.purchaseStockBillTypeID)
            {
                table = BasicTableNameFeature.storageBillTable_view;
                cloumn = SourceBillTableFeature.storageBillTableName;
                BillTypeID = StoreBillTypeFeature.storageBillTypeID;
            }
            else
            {
                table = SourceBillTableFeature.sourceBillqplitshippingBill_ShowView_12_8;
                cloumn = SourceBillTableFeature.shippingBillTableName;
                BillTypeID = StoreBillTypeFeature.saleShipmentsBillTypeID;
            }
            if (!string.IsNullOrEmpty(BillID))
            {
                // Five parts for the SelectColumn template: the XhuoshuiColumn text joined to the
                // load log view name, the source table as column, the ID column name, the view,
                // and the escaped bill ID.
                string[] sbdata0166006 = new string[5];
                sbdata0166006[0] = string.Concat(ZhiDingColumnNameFeature.XhuoshuiColumn , BasicTableNameFeature.loadLogView);
                sbdata0166006[1] = cloumn;
                sbdata0166006[2] = BasicTableColumnNameFeature.IDColumnName;
                sbdata0166006[3] = table;
                sbdata0166006[4] = EscapeSqlLiteral(BillID);
                condition = CommonClass.SqlMix.GetTSQLSelect(WholeJoiningOfSentencesFeature.SelectColumn
                    , sbdata0166006);
                return DataCommon.CreateInstance(useGlobalFeature.UseNewDBUtililtyMode,DBName).GetSDZQDCCodeForNetNo(condition, ConstFeature.timeout);
            }
            else
            {
                // When BillID is null or empty, no query runs and an empty DataTable with no
                // columns is returned.
                return new DataTable();
            }
        }
        public override DataTable GetCarLoadSourceBillStatusInfo(string CarLoadBillID, string DBName)
        {
            using (DbContext context = DBHelper.GlobalHelper.CreateDbHelp(DbContextType.WEBEditionName, DBName))
            {
                object para = new { id = CarLoadBillID };
                // The SQL is assembled only from constant fragments. string.Format gets no
                // arguments here, and the bill ID travels as the member id of the parameter
                // object.
                string selectsql = string.Format(BaseData.UPDATECOLUMEN + BaseData.UpdateSetUPDATECOLUMEN903
                    + BaseData.SELECTSQLWRITEMULTIPLETABLESASALIASTABLE113
                    + BasicTableNameFeature.carLoadBillView + BasicWherecolumnNameFeature.WHEREStatement95);
                // The command type comes from ConstFeature.SQLType, and the context is disposed
                // once the table has been read.
                return context.GetDataTable(selectsql, para, commandtype: ConstFeature.SQLType);
            }
        }
    }
}
