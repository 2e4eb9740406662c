/*
 * Builds a product detail response for one channel. It resolves the channel's ERP database name
 * and connection string, and can map the search key to a type value and a customer id. It then
 * runs three queries through the channel's database helper: the product row, its price rows and
 * its stock rows. The detail type decides the product select list and filter and which price query
 * runs, and the price column comes from a price-type lookup unless the price type equals a fixed
 * value. The first product row's fields are copied into a dictionary as strings, and the price and
 * stock tables are added whole. The ERPA8Top_98_3 part adds a helper that doubles single quotes in
 * values spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Data;
using Singletons;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {

        /// <summary>
        /// Returns null for a null value; otherwise returns the value's string form with each
        /// single quote doubled, so O'Neil becomes O''Neil and stays inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 克虎踹获取产品详情外部接口
        /// </summary>
        /// <param name="Model">接口输入项</param>
        public virtual Dictionary<string, object> ZENMEFENGetPTypeDetailInfoByID(Model.ZENMEFENGetPTypeDetailInfoByIDModel Model, ref string ResCode, ref string ResMessage)
        {
            // dbName is concatenated straight into the product SQL text, while erpConn is later
            // passed as a string.Format argument to both the product and stock queries.
            string dbName = this._GetErpDB(Model.cChannel);
            string erpConn = this._GetErpConnString(Model.cChannel);
            // This default type value is kept, and customerid stays empty, when searchKeyType
            // equals the resource value tested below.
            string fxlx = StringResources.GetString(44253);
            string customerid = string.Empty;
            string kh = Model.searchKey;
            // For any other search key type, getFxlxByKh may rewrite both kh and fxlx through its
            // ref parameters, and customerid is resolved from the warehouse code.
            if (Model.searchKeyType != StringResources.GetString(6793907))
            {
                this.getFxlxByKh(Model.cChannel, ref kh, ref fxlx);
                customerid = this.GetCustomerId(Model.cChannel, Model.whcode);
            }
            string whereSql = "";
            string selectSql = "";
            Dictionary<string, object> jsonMap = new Dictionary<string, object>();
            // For this detail type the model's price source, price type and stock type are
            // replaced with channel configuration, so values sent by the caller are overwritten.
            if (string.Equals(Model.detailType, StringResources.GetString(6793924)))
            {
                Model.priceSource = StringResources.GetString(6706769);
                Model.priceType = this.GetConfigValue(Model.cChannel, StringResources.GetString(6707980));
                Model.stockType = this.GetConfigValue(Model.cChannel, StringResources.GetString(6793957));
            }

            string sql;
            DataTable productTable;
            DataTable priceTable;
            DataTable stockTable;
            // This detail type also reloads priceType from configuration and builds a where clause
            // filtered by kh, fxlx and customerid.
            if (string.Equals(Model.detailType, StringResources.GetString(6733376)))
            {
                Model.priceType = this.GetConfigValue(Model.cChannel, StringResources.GetString(6707980));
                string priceColumn = StringResources.GetString(5769818);
                string priceType = Model.priceType;
                string priceColumns;
                // The default price column is kept only when the price type equals the fixed
                // value. Otherwise the column name is read from the first row of a lookup query,
                // and an empty result makes Rows[0] throw.
                if (priceType != StringResources.GetString(5769905))
                {
                    string priceTypeSql = string.Format(StringResources.GetString(6706788) + priceType + StringResources.GetString(6707008));
                    priceColumn = CMAPIHelper.ToStr(DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(priceTypeSql).Tables[0].Rows[0][StringResources.GetString(433439)]);
                }
                whereSql = string.Format(StringResources.GetString(6793990));
                // The chosen price column is repeated three times in the select list, between
                // fixed fragments.
                priceColumns = StringResources.GetString(6794448) + priceColumn + StringResources.GetString(6794503) + priceColumn + StringResources.GetString(6794602) + priceColumn + StringResources.GetString(6794705);
                // The formatted filter is appended to the base where text; kh is quote-escaped,
                // while fxlx and customerid are inserted as they are.
                whereSql = whereSql + string.Format(StringResources.GetString(6794758), EscapeSqlValue(kh), fxlx, customerid);
                selectSql = StringResources.GetString(6795518) + priceColumns + StringResources.GetString(6796004);
            }
            else
            {
                // In the other detail types the select text is only the price column list, and the
                // where clause takes no customer arguments.
                string priceColumn = StringResources.GetString(5769818);
                string priceType = Model.priceType;
                if (priceType != StringResources.GetString(5769905))
                {
                    string priceTypeSql = string.Format(StringResources.GetString(6706788) + EscapeSqlValue(priceType) + StringResources.GetString(6707008));
                    priceColumn = CMAPIHelper.ToStr(DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(priceTypeSql).Tables[0].Rows[0][StringResources.GetString(433439)]);
                }
                whereSql = string.Format(StringResources.GetString(6796830));
                selectSql = StringResources.GetString(6794448) + priceColumn + StringResources.GetString(6794503) + priceColumn + StringResources.GetString(6794602) + priceColumn + StringResources.GetString(6794705);
            }

            // dbName, selectSql and the escaped whcode become part of the format string itself, so
            // any brace in them would be read by string.Format as a placeholder.
            string productSqlFormat = StringResources.GetString(6797286) + dbName + StringResources.GetString(6797526) + selectSql + StringResources.GetString(6797890) + EscapeSqlValue(Model.whcode) + StringResources.GetString(6802228);
            // The remaining placeholders are filled with the escaped pid, the connection string,
            // the where clause and the escaped PType.
            sql = string.Format(productSqlFormat, EscapeSqlValue(Model.pid), erpConn, whereSql, EscapeSqlValue(Model.PType));
            productTable = DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(CMAPIHelper.ToStr(sql)).Tables[0];
            // The raw product table is handed to getProductInfo with the function list, channel,
            // warehouse and product type, and its result replaces the table.
            productTable = this.getProductInfo(Model.funlist, Model.cChannel, Model.whcode, productTable, Model.PType, "");

            // The price query is picked by the same detail-type test, and the price column lookup
            // is repeated here on its own, apart from the one done for the product query.
            if (string.Equals(Model.detailType, StringResources.GetString(6733376)))
            {
                Model.priceType = this.GetConfigValue(Model.cChannel, StringResources.GetString(6707980));
                string priceColumn = StringResources.GetString(5769818);
                string priceType = Model.priceType;
                if (priceType != StringResources.GetString(5769905))
                {
                    string priceTypeSql = string.Format(StringResources.GetString(6706788) + priceType + StringResources.GetString(6707008));
                    priceColumn = CMAPIHelper.ToStr(DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(priceTypeSql).Tables[0].Rows[0][StringResources.GetString(433439)]);
                }
                string priceSqlFormat = StringResources.GetString(6802540) + priceColumn + StringResources.GetString(6743487) + priceColumn + StringResources.GetString(6803378) + priceColumn + StringResources.GetString(6803461);
                // This format takes four arguments: product id, search key, type value and
                // customer id. It matches the filtered product query above.
                sql = string.Format(priceSqlFormat, EscapeSqlValue(Model.pid), EscapeSqlValue(kh), fxlx, customerid);
            }
            else
            {
                string priceColumn = StringResources.GetString(5769818);
                string priceType = Model.priceType;
                if (priceType != StringResources.GetString(5769905))
                {
                    string priceTypeSql = string.Format(StringResources.GetString(6706788) + EscapeSqlValue(priceType) + StringResources.GetString(6707008));
                    priceColumn = CMAPIHelper.ToStr(DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(priceTypeSql).Tables[0].Rows[0][StringResources.GetString(433439)]);
                }
                string priceSqlFormat = StringResources.GetString(6807387) + priceColumn + StringResources.GetString(6746262) + priceColumn + StringResources.GetString(6807707) + priceColumn + StringResources.GetString(6807810);
                // The default price query is filtered by product id alone.
                sql = string.Format(priceSqlFormat, EscapeSqlValue(Model.pid));
            }
            priceTable = DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(CMAPIHelper.ToStr(sql)).Tables[0];

            // Stock is queried by product id and connection string only; the warehouse code is not
            // passed to it.
            sql = string.Format(StringResources.GetString(6809868), EscapeSqlValue(Model.pid), erpConn);
            stockTable = DbHelperFactory.Instance.GetHelper(Model.cChannel).Query(CMAPIHelper.ToStr(sql)).Tables[0];

            // Only the first product row is read; if the query and getProductInfo leave no rows,
            // Rows[0] throws before the dictionary is filled. The product name is also written
            // back onto the model.
            Model.pname = CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810846)]);
            // Each key is the same resource string as the column it reads, and CMAPIHelper.ToStr
            // turns every cell into a string.
            jsonMap.Add(StringResources.GetString(622178), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(622178)]));
            jsonMap.Add(StringResources.GetString(6810846), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810846)]));
            jsonMap.Add(StringResources.GetString(6810855), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810855)]));
            jsonMap.Add(StringResources.GetString(6810874), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810874)]));
            jsonMap.Add(StringResources.GetString(1151470), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(1151470)]));
            jsonMap.Add(StringResources.GetString(1151487), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(1151487)]));
            jsonMap.Add(StringResources.GetString(187690), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(187690)]));
            jsonMap.Add(StringResources.GetString(864110), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(864110)]));
            jsonMap.Add(StringResources.GetString(2094441), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(2094441)]));
            jsonMap.Add(StringResources.GetString(298474), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(298474)]));
            jsonMap.Add(StringResources.GetString(298424), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(298424)]));
            jsonMap.Add(StringResources.GetString(6810893), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810893)]));
            jsonMap.Add(StringResources.GetString(5769174), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(5769174)]));
            jsonMap.Add(StringResources.GetString(6810912), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810912)]));
            jsonMap.Add(StringResources.GetString(6810937), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810937)]));
            jsonMap.Add(StringResources.GetString(433643), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(433643)]));
            jsonMap.Add(StringResources.GetString(6810962), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810962)]));
            jsonMap.Add(StringResources.GetString(6810985), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6810985)]));
            jsonMap.Add(StringResources.GetString(6811008), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6811008)]));
            jsonMap.Add(StringResources.GetString(6811033), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6811033)]));
            jsonMap.Add(StringResources.GetString(6811052), CMAPIHelper.ToStr(productTable.Rows[0][StringResources.GetString(6811052)]));
            // The price and stock results go into the map as DataTable objects, not strings, with
            // all their rows.
            jsonMap.Add(StringResources.GetString(6811069), priceTable);
            jsonMap.Add(StringResources.GetString(6342341), stockTable);
            return jsonMap;
        }
    }
}
