/*
 * Supports image-upload lookups and promotion-bill edits against a per-account-set database. Each
 * method builds SQL text from fragments in StringResources plus caller values. Those values first
 * pass through EscapeSql, or through CheckColumnName when they name a column. The text then goes
 * to DbHelperSQL with a connection string formed by ConnectionStrings.ServerPrefix() followed by
 * the database name. The lookup methods return one table from the query's DataSet, and the edit
 * methods return whether the affected-row count exceeds a threshold from IntConstants. None of the
 * methods reads or writes instance fields, so each call stands alone and they can run in any
 * order.
 */
using Singletons;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region 业务逻辑

        #region 图片识别

        /// <summary>
        /// 判断上传过的图是否是这个业务员的
        /// </summary>
        /// <param name="ETYPEID">业务员ID</param>
        /// <param name="choosetype">系统的客户端名</param>
        public System.Data.DataTable GetImageByEmpDetail(string ETYPEID, string choosetype, string DbName)
        {
            // Chooses one of two resource fragments by client name. A choosetype equal to resource
            // 982776 selects fragment 982787, and any other value, null included, falls to the
            // else branch and selects 982862.
            string strChoosetype = "";
            if (choosetype == StringResources.GetString(982776))
            {
                strChoosetype = StringResources.GetString(982787);
            }
            else
            {
                strChoosetype = StringResources.GetString(982862);
            }

            // The array length and every slot index come from IntConstants, so the slot order, and
            // therefore the fragment order in the SQL, is fixed by those constants and not by the
            // order of these lines.
            string[] _Size1 = new string[IntConstants.GetInt(68020)];
            _Size1[IntConstants.GetInt(68024)] = StringResources.GetString(2086474);
            _Size1[IntConstants.GetInt(68028)] = strChoosetype;
            _Size1[IntConstants.GetInt(68032)] = StringResources.GetString(2086630);
            // ETYPEID is the only caller value placed in the statement, and it goes through
            // EscapeSql before concatenation.
            _Size1[IntConstants.GetInt(68036)] = EscapeSql(ETYPEID);
            _Size1[IntConstants.GetInt(68040)] = StringResources.GetString(986680);
            // string.Concat joins the slots in index order, and any slot left unassigned
            // contributes nothing because null concatenates as empty text.
            string result = string.Concat(_Size1);
            // Runs the query against the server prefix joined with DbName and returns the table
            // whose index comes from IntConstants.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), result).Tables[IntConstants.GetInt(68044)];//获取上传过相同图片的数据
        }

        /// <summary>
        /// 判断上传过的图是否是这个类别的
        /// </summary>
        /// <param name="TYPEID">类别ID</param>
        /// <param name="choosetype">系统的客户端名</param>
        public System.Data.DataTable GetImageByTypeDetail(string TYPEID, string choosetype, string DbName)
        {
            // Uses the same client-name switch as GetImageByEmpDetail, with the same three
            // resource ids.
            string strChoosetype = "";
            if (choosetype == StringResources.GetString(982776))
            {
                strChoosetype = StringResources.GetString(982787);
            }
            else
            {
                strChoosetype = StringResources.GetString(982862);
            }
            // Shares the leading fragment 2086474 with the other image lookups but uses different
            // resource fragments around the escaped TYPEID.
            string[] _SizeN1 = new string[IntConstants.GetInt(68048)];
            _SizeN1[IntConstants.GetInt(68052)] = StringResources.GetString(2086474);
            _SizeN1[IntConstants.GetInt(68056)] = strChoosetype;
            _SizeN1[IntConstants.GetInt(68060)] = StringResources.GetString(2087186);
            _SizeN1[IntConstants.GetInt(68064)] = EscapeSql(TYPEID);
            _SizeN1[IntConstants.GetInt(68068)] = StringResources.GetString(2087754);
            string result = string.Concat(_SizeN1);
            // Connection and table selection follow GetImageByEmpDetail; only the resource
            // fragments and the escaped value differ.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), result).Tables[IntConstants.GetInt(68072)];//获取上传过相同图片的数据
        }

        /// <summary>
        /// 判断上传过的图是否是这个日期上传的
        /// </summary>
        /// <param name="Date">当前系统日期</param>
        /// <param name="choosetype">系统的客户端名</param>
        public System.Data.DataTable GetImageByDateDetail(string Date, string choosetype, string DbName)
        {
            // Same client-name switch as the two lookups above.
            string strChoosetype = "";
            if (choosetype == StringResources.GetString(982776))
            {
                strChoosetype = StringResources.GetString(982787);
            }
            else
            {
                strChoosetype = StringResources.GetString(982862);
            }
            string[] _SizeN1 = new string[IntConstants.GetInt(68076)];
            _SizeN1[IntConstants.GetInt(68080)] = StringResources.GetString(2086474);
            _SizeN1[IntConstants.GetInt(68084)] = strChoosetype;
            _SizeN1[IntConstants.GetInt(68088)] = StringResources.GetString(2087825);
            // Date is passed as text and only escaped, so its format must already match what the
            // resource fragments expect.
            _SizeN1[IntConstants.GetInt(68092)] = EscapeSql(Date);
            _SizeN1[IntConstants.GetInt(68096)] = StringResources.GetString(2088419);
            string result = string.Concat(_SizeN1);
            // Returns the selected table from the combined statement, in the same way as the other
            // two image lookups.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), result).Tables[IntConstants.GetInt(68100)];//获取上传过相同图片的数据
        }

        #endregion

        #region 促销单
        /// <summary>
        /// 设置单价
        /// </summary>
        /// <param name="price">促销厂商商品的新单价</param>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool SetPrices(string price, string billNumberID, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // The resource string is a composite format template, and the escaped values fill its
            // numbered placeholders by array position.
            string strSql = StringResources.GetString(2088651);
            object[] _Size1 = new object[IntConstants.GetInt(68104)];
            _Size1[IntConstants.GetInt(68108)] = EscapeSql(price);
            _Size1[IntConstants.GetInt(68112)] = EscapeSql(billNumberID);
            _Size1[IntConstants.GetInt(68116)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68120)] = EscapeSql(TypeUseruuID);
            // string.Format throws FormatException if the template refers to a placeholder index
            // beyond the array built above.
            strSql = string.Format(strSql, _Size1);
            // ExecuteSql runs a non-query statement, and its integer result is read as the
            // affected-row count.
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // Success means the count is greater than a constant from IntConstants, so an update
            // that touched no qualifying rows reports false.
            return num > IntConstants.GetInt(68124);
        }
        /// <summary>
        /// 设置数量
        /// </summary>
        /// <param name="pqty">促销厂商商品的新数量</param>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        public bool SetPtypeqty(string pqty, string billNumberID, string DBName)
        {
            int num = 0;
            // Only two values fill this template, the escaped quantity and bill number, and no
            // bill type or operator is supplied.
            string strSql = string.Format(StringResources.GetString(2088889), EscapeSql(pqty), EscapeSql(billNumberID));
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // Same success rule as SetPrices, with its own threshold constant.
            return num > IntConstants.GetInt(68128);
        }
        /// <summary>
        /// 商品删除
        /// </summary>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool DelPromoPtypeByID(string typeid, string billNumberID, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // Fills the template with typeid, bill number, bill type and operator in array slots
            // set by IntConstants.
            string strSql = StringResources.GetString(2089033);
            object[] _Size1 = new object[IntConstants.GetInt(68132)];
            _Size1[IntConstants.GetInt(68136)] = EscapeSql(typeid);
            _Size1[IntConstants.GetInt(68140)] = EscapeSql(billNumberID);
            _Size1[IntConstants.GetInt(68144)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68148)] = EscapeSql(TypeUseruuID);
            strSql = string.Format(strSql, _Size1);
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // Returns true only when the delete's affected count passes the threshold.
            return num > IntConstants.GetInt(68152);
        }
        /// <summary>
        /// 修改促销数据商品类型为促销
        /// </summary>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool SetPromoptype(string typeid, string fieldValue, string fieldName, string fieldValue2, string fieldName2, string billNumberID, string DBName, string billType, string TypeUseruuID)
        {
            // The statement starts empty and gains up to two clauses, each added independently
            // according to its own field value.
            string strSql = string.Empty;
            // Whether this clause is added depends on if fieldValue is null or empty, compared
            // with a constant from IntConstants.
            if ((string.IsNullOrEmpty(fieldValue) ? 1 : 0) == IntConstants.GetInt(68156))
            {
                object[] _SizeP2 = new object[IntConstants.GetInt(68160)];
                _SizeP2[IntConstants.GetInt(68164)] = EscapeSql(typeid);
                // fieldName is inserted as a column identifier and not as a value, so it goes
                // through CheckColumnName. It is checked only when this branch runs, and an
                // invalid name throws ArgumentException before anything executes.
                _SizeP2[IntConstants.GetInt(68168)] = CheckColumnName(fieldName);
                _SizeP2[IntConstants.GetInt(68172)] = EscapeSql(fieldValue);
                _SizeP2[IntConstants.GetInt(68176)] = EscapeSql(billNumberID);
                _SizeP2[IntConstants.GetInt(68180)] = EscapeSql(billType);
                _SizeP2[IntConstants.GetInt(68184)] = EscapeSql(TypeUseruuID);
                // Both clauses use template 2089277, so they differ only in the column, the value
                // and the shared identifiers.
                strSql = string.Concat(strSql, string.Format(StringResources.GetString(2089277), _SizeP2));
            }
            // The second clause is decided on its own, so the batch can hold the first clause, the
            // second, both or neither.
            if ((string.IsNullOrEmpty(fieldValue2) ? 1 : 0) == IntConstants.GetInt(68188))
            {
                object[] _SizeP3 = new object[IntConstants.GetInt(68192)];
                _SizeP3[IntConstants.GetInt(68196)] = EscapeSql(typeid);
                _SizeP3[IntConstants.GetInt(68200)] = CheckColumnName(fieldName2);
                _SizeP3[IntConstants.GetInt(68204)] = EscapeSql(fieldValue2);
                _SizeP3[IntConstants.GetInt(68208)] = EscapeSql(billNumberID);
                _SizeP3[IntConstants.GetInt(68212)] = EscapeSql(billType);
                _SizeP3[IntConstants.GetInt(68216)] = EscapeSql(TypeUseruuID);
                // Appended after the first clause, so the combined text runs as a single
                // ExecuteSql call.
                strSql = string.Concat(strSql, string.Format(StringResources.GetString(2089277), _SizeP3));
            }

            // One call covers the whole batch, and the returned count for that batch is what the
            // threshold check sees.
            int num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            return num > IntConstants.GetInt(68220);
        }
        /// <summary>
        /// 库存删除
        /// </summary>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool DelPromoStockByID(string typeid, string billNumberID, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // Same four-value pattern as DelPromoPtypeByID, but it uses its own template.
            string strSql = StringResources.GetString(2089551);
            object[] _Size1 = new object[IntConstants.GetInt(68224)];
            _Size1[IntConstants.GetInt(68228)] = EscapeSql(typeid);
            _Size1[IntConstants.GetInt(68232)] = EscapeSql(billNumberID);
            _Size1[IntConstants.GetInt(68236)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68240)] = EscapeSql(TypeUseruuID);
            // Placeholders are filled by slot position, so changing the IntConstants indices would
            // reorder the values in the SQL.
            strSql = string.Format(strSql, _Size1);
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            return num > IntConstants.GetInt(68244);
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool DelPromoBtypeByID(string btypeid, string billnumberId, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // The template is filled with btypeid, bill number, bill type and operator.
            string strSql = StringResources.GetString(2089783);
            object[] _Size1 = new object[IntConstants.GetInt(68248)];
            _Size1[IntConstants.GetInt(68252)] = EscapeSql(btypeid);
            _Size1[IntConstants.GetInt(68256)] = EscapeSql(billnumberId);
            _Size1[IntConstants.GetInt(68260)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68264)] = EscapeSql(TypeUseruuID);
            strSql = string.Format(strSql, _Size1);
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // The comparison selects one of two IntConstants values, and the method returns true
            // when the selected value is nonzero.
            return (num > IntConstants.GetInt(68268) ? IntConstants.GetInt(68276) : IntConstants.GetInt(68272)) != 0;
        }
        /// <summary>
        /// 是否删除促销员
        /// </summary>
        /// <param name="billNumberID">促销厂商单单号</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool DelPromoEtype(string typeid, string billNumberID, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // Same four-value pattern, applied with the promoter-related template.
            string strSql = StringResources.GetString(2090017);
            object[] _Size1 = new object[IntConstants.GetInt(68280)];
            _Size1[IntConstants.GetInt(68284)] = EscapeSql(typeid);
            _Size1[IntConstants.GetInt(68288)] = EscapeSql(billNumberID);
            _Size1[IntConstants.GetInt(68292)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68296)] = EscapeSql(TypeUseruuID);
            strSql = string.Format(strSql, _Size1);
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // Returns true when the affected count exceeds the threshold.
            return num > IntConstants.GetInt(68300);
        }
        /// <summary>
        /// 直接保存时临时保存当前输入的数量，为的是不刷新不丢数据
        /// </summary>
        /// <param name="qty">新数量</param>
        /// <param name="DBName">帐套名</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool SetQty(string qty, string DBName, string TypeUseruuID)
        {
            int num = 0;
            // Only the escaped quantity and operator fill this template, with no bill number, so
            // the statement is keyed by operator alone as far as the values passed here go.
            string strSql = string.Format(StringResources.GetString(2090261), EscapeSql(qty), EscapeSql(TypeUseruuID));
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // Reports whether any qualifying rows changed, using its own threshold constant.
            return num > IntConstants.GetInt(68304);
        }
        /// <summary>
        /// 修改促销数据商品类型为促销BB筛选
        /// </summary>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool SetPromoptype_List(string typeid, string fieldValue, string fieldName, string fieldValue2, string fieldName2, string DBName, string billType, string TypeUseruuID)
        {

            // Unlike SetPromoptype, the first clause is always built here, with template 2090413
            // and no bill number.
            string strSql = StringResources.GetString(2090413);
            object[] _Size1 = new object[IntConstants.GetInt(68308)];
            _Size1[IntConstants.GetInt(68312)] = EscapeSql(typeid);
            // Because this runs unconditionally, an empty or invalid fieldName throws
            // ArgumentException even when fieldValue is empty.
            _Size1[IntConstants.GetInt(68316)] = CheckColumnName(fieldName);
            _Size1[IntConstants.GetInt(68320)] = EscapeSql(fieldValue);
            _Size1[IntConstants.GetInt(68324)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68328)] = EscapeSql(TypeUseruuID);
            // The first clause is now complete, and the optional second clause is appended to it.
            strSql = string.Format(strSql, _Size1);
            // The second clause is added depending on whether fieldValue2 is null or empty,
            // compared with a constant from IntConstants.
            if ((string.IsNullOrEmpty(fieldValue2) ? 1 : 0) == IntConstants.GetInt(68332))
            {
                object[] _Size2 = new object[IntConstants.GetInt(68336)];
                _Size2[IntConstants.GetInt(68340)] = EscapeSql(typeid);
                _Size2[IntConstants.GetInt(68344)] = CheckColumnName(fieldName2);
                _Size2[IntConstants.GetInt(68348)] = EscapeSql(fieldValue2);
                _Size2[IntConstants.GetInt(68352)] = EscapeSql(billType);
                _Size2[IntConstants.GetInt(68356)] = EscapeSql(TypeUseruuID);
                // Reuses template 2090413 with the second column and value, so both clauses share
                // the same shape.
                strSql = string.Concat(strSql, string.Format(StringResources.GetString(2090413), _Size2));
            }
            // The one- or two-clause batch runs in a single call, and the threshold is applied to
            // the returned count.
            int num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            return num > IntConstants.GetInt(68360);
        }
        /// <summary>
        /// 是否删除Bb筛选
        /// </summary>
        /// <param name="DBName">帐套名</param>
        /// <param name="billType">单据类型</param>
        /// <param name="TypeUseruuID">操作员uuID</param>
        public bool delPromoPtype_List(string typeid, string billnumberid, string DBName, string billType, string TypeUseruuID)
        {
            int num = 0;
            // Same four-value delete pattern, with its own template.
            string strSql = StringResources.GetString(2090643);
            object[] _Size1 = new object[IntConstants.GetInt(68364)];
            _Size1[IntConstants.GetInt(68368)] = EscapeSql(typeid);
            _Size1[IntConstants.GetInt(68372)] = EscapeSql(billnumberid);
            _Size1[IntConstants.GetInt(68376)] = EscapeSql(billType);
            _Size1[IntConstants.GetInt(68380)] = EscapeSql(TypeUseruuID);
            strSql = string.Format(strSql, _Size1);
            num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // True when the affected count passes the threshold.
            return num > IntConstants.GetInt(68384);
        }
        /// <summary>
        /// 是否删除此人以前上传的图片记录
        /// </summary>
        /// <param name="DBName">帐套名</param>
        public bool DelImageSeals(string DBName)
        {
            // The format arguments are newly allocated arrays whose elements are all null, and
            // string.Format renders null arguments as empty text, so no caller value enters this
            // statement.
            string strSql = string.Format(StringResources.GetString(2090897), new object[IntConstants.GetInt(68388)]);
            // A second statement is appended, so both run in one batch against DBName.
            strSql = string.Concat(strSql, string.Format(StringResources.GetString(2090940), new object[IntConstants.GetInt(68392)]));
            int num = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), strSql);
            // The threshold applies to the count returned for the combined batch.
            return num > IntConstants.GetInt(68396);
        }
        #endregion

        #endregion

        /// <summary>
        /// Validates a name that will be placed directly into SQL text as an identifier, since
        /// EscapeSql is applied only to values. It returns the input unchanged when valid.
        /// </summary>
        private static string CheckColumnName(string name)
        {
            // Null or empty input throws rather than producing an empty identifier.
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("Invalid column name.", "name");
            }
            // Checks every character, and the first disallowed one stops the loop with an
            // exception.
            foreach (char c in name)
            {
                // Letters, digits, underscore, @, # and $ pass. For example, "price_1" is
                // accepted, while "price;x" throws at the semicolon and "a b" throws at the space.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '@' && c != '#' && c != '$')
                {
                    throw new System.ArgumentException("Invalid column name.", "name");
                }
            }
            // The returned string is identical to the argument, with nothing trimmed or quoted.
            return name;
        }
    }
}
