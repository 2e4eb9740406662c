/*
 * Checks whether a barcode value already exists and, when hand-entered codes are allowed, derives
 * a free one; it also runs a Right-field update, adjusts and deletes per-customer product stock
 * quantity rows, and reads the user-limit and WeChat configuration tables. Each method makes its
 * own DbContext from ContextFactory for the database name it is given. Identifiers built from
 * caller-supplied table and column names go through QuoteIdentifier before they are put into SQL
 * text.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Loops until DbValue is not found in DbTableName.DbColumnName. If a match is found and
        /// hand input is not allowed, it returns an empty string. Otherwise it replaces the last
        /// four characters with a serial read back after an insert into the barcode table, then
        /// checks again. For example, if "AB0012" exists and the count comes back as 13, the next
        /// value checked is "AB0013". IsUserCodeState ends true only when the first value passed in
        /// was already free.
        /// </summary>
        public string ExisteBarCode(string DbName, string DbTableName, string DbColumnName, string DbValue, string DbTableType, ref bool IsUserCodeState)
        {
            string ReturnValue = "";
            string ReturnCodeValue = "";
            int SerialNumber = 0;
            int NumberIndex = 0;
            bool _IsWhile = true;

            //允许入库手工输入二维码或条码
            bool _IsSaveHandInput = false;

            // Hand-entered codes are accepted only when the cp base module reports product-code
            // import.
            if (IsImportProCode(ExistBaseModule(DbName, ChMyTable.cp.ToString())))
                _IsSaveHandInput = true;

            using (DbContext dbContext = ContextFactory.CreateContext(DbName))
            {
                do
                {
                    string _TableName = string.Empty;
                    string _ColumnName = QuoteIdentifier(DbColumnName);
                    string _CommandText = "select count(1) from  " + QuoteIdentifier(DbTableName) + " where " + _ColumnName + "=@DbColumnName";
                    if (dbContext.ExecuteSingle<int>(_CommandText,
                                                     new { DbColumnName = DbValue }) > 0)//可以判断是否存在
                    {
                        if (!_IsSaveHandInput)
                            return ReturnValue;

                        // Base table types keep their serials in ptype_barcode and all other types
                        // use ptype_barcode1.
                        _TableName = EnumHelper.GetEnumText<ChType.DbTableType>(DbTableType) == ChType.DbTableType.Base
                            ? ChMyTable.ptype_barcode.ToString()
                            : ChMyTable.ptype_barcode1.ToString();

                        ReturnCodeValue = GetTableColumnName(DbName, _TableName);

                        // DbValue must have at least four characters here, or Substring throws.
                        // The trailing four characters are taken as the current serial.
                        SerialNumber = CommonType.StringToInt32(DbValue.Substring(DbValue.Length - 4));
                        //DbValue去掉流水码
                        DbValue = DbValue.Substring(0, DbValue.Length - 4);

                        string _CommandInsert = ChSqlText.InsertNameA(ChType.SqlInsertTableName._ptype_barcode.ToString(),
                                                                      ChSqlText.GetSplitString(3));
                        int _IsErrorState = dbContext.ExecuteSingle<int>(_CommandInsert,
                                                                         new { TableCode = "", CodeValue = DbValue, SerialNumber });
                        // The connection is closed before GetCount runs, which gets the next
                        // serial on its own.
                        if (dbContext.CurrentConnectionState == ConnectionState.Open)
                            dbContext.DbConnectionClose();

                        SerialNumber = CommonType.StringToInt32(GetCount(GetTableColumnName(DbName, _TableName)));

                        // "D4" pads the serial to four digits, so 7 becomes "0007". A serial above
                        // 9999 yields five digits.
                        DbValue = DbValue + SerialNumber.ToString("D4");//数值补足

                        ReturnValue = DbValue;
                        NumberIndex = NumberIndex + 1;
                        _IsWhile = true;
                    }
                    else
                    {
                        // NumberIndex is zero only on the first pass, so true means the caller's
                        // own value was unused. A free value reached after regenerating sets it to
                        // false.
                        if (NumberIndex == 0)
                        {
                            IsUserCodeState = true;
                            NumberIndex = NumberIndex + 1;

                        }
                        else
                        {
                            IsUserCodeState = false;
                        }
                        ReturnValue = DbValue;
                        _IsWhile = false;
                    }
                } while (_IsWhile);

            }
            return ReturnValue;
        }

        /// <summary>
        /// 更新表Right数值根字段
        /// </summary>
        /// <param name="RightMode">权限操作方式 Add,Edit,SubEdit,Del</param>
        /// <param name="ETypeID">写入权限用户代码</param>
        /// <param name="ParID">父代码</param>
        /// <param name="szTypeID">表名</param>
        public bool UpdateBaseInfoRight(string DbName, string RightMode, string ETypeID, string ParID, string szTypeID)
        {
            // The catch rethrows, so a normal return always gives true.
            bool _IsError = true;

            using (DbContext dbContext = ContextFactory.CreateContext(DbName))
            {
                try
                {
                    if (RightMode.IsNotBlank())
                    {
                        string _thisSql = string.Empty;

                        // Add and SubAdd use UpdateOne(1) and Del uses UpdateOne(2). Any other
                        // mode leaves the fragment empty. Mode names are compared
                        // case-insensitively.
                        if (RightMode.ToLower() == ChType.Right.Add.ToString().ToLower() ||
                            RightMode.ToLower() == ChType.Right.SubAdd.ToString().ToLower())
                            _thisSql = ChSqlText.UpdateOne(1);

                        else if (RightMode.ToLower() == ChType.Right.Del.ToString().ToLower())
                            _thisSql = ChSqlText.UpdateOne(2);

                        StringBuilder sbCmd = new StringBuilder();

                        sbCmd.Append(" Update " + QuoteIdentifier(szTypeID) + _thisSql + " ");

                        // The parameter names ParID, ETypeID and szTypeID must match the
                        // placeholders in the UpdateOne fragment.
                        object _thisValue = new { ParID = ParID, ETypeID = ETypeID, szTypeID = szTypeID };
                        IDbTransaction thisTrans = dbContext.CurrentTransaction;
                        int thisOpera = DapperExtensions.ExecuteNoneQuery(dbContext, sbCmd.ToString(), _thisValue, thisTrans);

                        // The update runs inside the context's current transaction and is
                        // committed here. On failure the catch rolls it back when a transaction
                        // exists.
                        dbContext.TransactionCommit();
                    }
                }
                catch (Exception)
                {
                    _IsError = false;

                    if (dbContext.CurrentTransaction != null)
                        dbContext.TransactionRollback();

                    throw;
                }
            }

            return _IsError;
        }

        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is bracketed and any "]" inside it is doubled. For example,
            // "dbo.a]b" becomes "[dbo].[a]]b]".
            return string.Join(".", name.Split('.').Select(p => "[" + p.Replace("]", "]]") + "]").ToArray());
        }

        public bool SavePtypeStockQty(Model.JsonClass.GetPTypeStockQtyObject back)
        {
            StringBuilder sb = new StringBuilder();
            // The statement adds Htotal and NWtotal to the current column values rather than
            // overwriting them, so running the same list twice doubles the change.
            sb.AppendFormat("update {0} set {1}={2},{3}={4} where CustomerID=@CustomerID and PtypeID =@PtypeID", 
                                    ChMyTable.ptypestockqty, 
                                    CommonSqlTxt.ConvertFlg("h"), 
                                    ChSqlText.Convert("h") + "+@Htotal",
                                    CommonSqlTxt.ConvertFlg("n"), 
                                    ChSqlText.Convert("n") + "+@NWtotal");
            string reVal;
            int count;
            using (DbContext dbContext = ContextFactory.CreateContext(back.DBName))
            {
                //先排序
                reVal = CommonFunc.GetOrderString().ToString();
                // Sorts BarList in place by CustomerID and then PtypeID, so the updates run in
                // that key order. This also reorders the caller's list.
                back.BarList.Sort((x, y) => 
                        { 
                            int compareValue = x.CustomerID.CompareTo(y.CustomerID); 
                            return compareValue == 0 ? x.PtypeID.CompareTo(y.PtypeID) : compareValue; 
                        });
                
                for (count = 0; count < back.BarList.Count; count++)
                {
                    var Gd = back.BarList[count];
                    // Each row runs as its own statement. If no row matches a CustomerID and
                    // PtypeID pair, nothing changes for that item and no error is raised.
                    dbContext.Execute(sb.ToString(), new
                    {
                        reVal,
                        CustomerID = Gd.CustomerID,
                        PtypeID = Gd.PtypeID,
                        Htotal = Gd.Htotal,
                        NWtotal = Gd.NWtotal
                    });
                }
            }

            // Returns true whenever no exception escapes, whatever the number of rows affected.
            return true;
        }

        public bool DelPtypeStockQty(Model.JsonClass.GetPTypeStockQtyObject back)
        {
            StringBuilder sb = new StringBuilder();
            // Removes every stock quantity row for back.CustomerID, not just particular products.
            sb.AppendFormat("delete from {0} where CustomerID=@CustomerID", ChMyTable.ptypestockqty);
            using (DbContext dbContext = ContextFactory.CreateContext(back.DBName))
            {
                dbContext.Execute(sb.ToString(), new
                {
                    CustomerID = back.CustomerID
                });
            }

            return true;
        }


        /// <summary>
        /// 返回角色SQL Mode是指String
        /// </summary>
        public DataTable GetUserLimits(string dbName, string loginID, string limits)
        {
            string limitSql = string.Empty;
            //判断是否有限制条件
            if (limits.IsNotBlank())
            {
                // A comma-separated limits string is turned into a quoted IN list and joined with
                // AND onto the user's base limit query. A blank string adds no filter.
                limitSql = ChSqlText.JoinAndWhere("", ChSqlText.ConvertToSQLIn(limits, ",", "'"));
            }
            string selectSql = ChSqlText.JoinAndWhere(ChSqlText.GetUserLimits(loginID), limitSql);
            // Only the first table of the result set is returned.
            return ContextFactory.CreateContext(dbName).Query(selectSql).Tables[0];
        }

        /// <summary>
        /// 系统参数 微信数码连设置
        /// </summary>
        public DataTable WeChatDigitConfiguration(Model.JsonClass.PubInterModel model)
        { 
            // Builds the query in Select mode and returns the first result table for the model's
            // database.
            string strSql = ChSqlText.WeChatDigitConfiguration(ChType.SqlIsImport.Select.ToString());
            return ContextFactory.CreateContext(model.DBName).Query(strSql).Tables[0];
        }

        /// <summary>
        /// 系统参数 微信服务器设置
        /// </summary>
        public DataTable WeChatServerConfig(Model.JsonClass.PubInterModel model)
        {
            // Same pattern as the digit configuration read, applied to the server configuration
            // query.
            string strSql = ChSqlText.WeChatServerConfig(ChType.SqlIsImport.Select.ToString());
            return ContextFactory.CreateContext(model.DBName).Query(strSql).Tables[0];
        }

    }
}
