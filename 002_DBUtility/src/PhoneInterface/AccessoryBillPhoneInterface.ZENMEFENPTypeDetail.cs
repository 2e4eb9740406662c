/*
 * Assembles the detail record for one item, identified by Model.pid, in the account database named
 * by Model.DBName, and returns its fields and two related tables in one dictionary. The single
 * method reads account settings and builds SQL text by joining resource fragments. It runs three
 * queries through local helpers and passes the first result through DetailTableFilter before
 * reading cells from it. The local functions capture Model, result and oStaList. So the settings
 * that Model.Type selects must be written into Model before the main query is formatted, and the
 * main table must be queried and filtered before any AddRowValue call.
 */
using System.Collections.Generic;
using System.Data;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        public override Dictionary<string, object> ZENMEFENGetPTypeDetailInfoByID(ZENMEFENGetPTypeDetailInfoByIDModel Model, ref string ResCode, ref string ResMessage)
        {
            // Both settings are read per database. sqlPart is spliced into the query text as it
            // stands, while conditionPart is passed as a format argument and is reused by the
            // third query.
            string sqlPart = AccountSetting.Get(Model.DBName, "PTypeDetailFields");
            string conditionPart = AccountSetting.Get(Model.DBName, "PTypeDetailCondition");
            Dictionary<string, object> result = new Dictionary<string, object>();
            // These stay empty unless a branch below fills them, and an empty filterSql renders
            // its placeholder as nothing.
            string filterSql = "";
            string joinSql = "";

            // For this type the price source, price type and stock type come from account settings
            // instead of the caller, so the main query below uses the configured stock type.
            if (Model.Type == StringResources.GetString(6793924))
            {
                Model.priceSource = StringResources.GetString(6706769);
                Model.priceType = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                Model.stockType = AccountSetting.Get(Model.DBName, StringResources.GetString(6793957));
            }

            string sql;
            // The type decides whether the join text is wrapped in an outer fragment with a
            // warehouse filter from Model.whcode, or used bare.
            if (Model.Type == StringResources.GetString(6733376))
            {
                Model.priceType = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                // ReadLookupValue runs a small query keyed by Model.searchKey and returns one
                // cell, which is repeated at several positions in the join text.
                string lookupValue = ReadLookupValue(IntConstants.GetInt(225904), IntConstants.GetInt(225908), IntConstants.GetInt(225912));

                string[] joinParts = new string[IntConstants.GetInt(225916)];
                joinParts[IntConstants.GetInt(225920)] = StringResources.GetString(8621940);
                joinParts[IntConstants.GetInt(225924)] = lookupValue;
                joinParts[IntConstants.GetInt(225928)] = StringResources.GetString(8621995);
                joinParts[IntConstants.GetInt(225932)] = lookupValue;
                joinParts[IntConstants.GetInt(225936)] = StringResources.GetString(8622096);
                joinParts[IntConstants.GetInt(225940)] = lookupValue;
                joinParts[IntConstants.GetInt(225944)] = StringResources.GetString(6794705);
                string joinTemplate = string.Concat(joinParts);

                filterSql = string.Format(StringResources.GetString(8622209), Model.whcode);

                string[] outerParts = new string[IntConstants.GetInt(225948)];
                outerParts[IntConstants.GetInt(225952)] = StringResources.GetString(8622353);
                outerParts[IntConstants.GetInt(225956)] = joinTemplate;
                outerParts[IntConstants.GetInt(225960)] = StringResources.GetString(8623763);
                outerParts[IntConstants.GetInt(225964)] = joinTemplate;
                outerParts[IntConstants.GetInt(225968)] = StringResources.GetString(8626623);
                outerParts[IntConstants.GetInt(225972)] = joinTemplate;
                outerParts[IntConstants.GetInt(225976)] = StringResources.GetString(8628469);
                // The argument array holds only null entries, and string.Format renders a null
                // argument as empty text, so every placeholder in the combined text comes out
                // blank.
                joinSql = string.Format(string.Concat(outerParts), new object[IntConstants.GetInt(225980)]);
            }
            else
            {
                string lookupValue = ReadLookupValue(IntConstants.GetInt(225984), IntConstants.GetInt(225988), IntConstants.GetInt(225992));

                string[] joinParts = new string[IntConstants.GetInt(225996)];
                joinParts[IntConstants.GetInt(226000)] = StringResources.GetString(8621940);
                joinParts[IntConstants.GetInt(226004)] = lookupValue;
                joinParts[IntConstants.GetInt(226008)] = StringResources.GetString(8621995);
                joinParts[IntConstants.GetInt(226012)] = lookupValue;
                joinParts[IntConstants.GetInt(226016)] = StringResources.GetString(8622096);
                joinParts[IntConstants.GetInt(226020)] = lookupValue;
                joinParts[IntConstants.GetInt(226024)] = StringResources.GetString(6794705);
                joinSql = string.Concat(joinParts);
            }

            // sqlPart, joinSql and Model.stockType go in as literal text, and string.Format then
            // fills placeholders with pid, conditionPart, filterSql and priceType in that order. A
            // brace inside the literal parts would therefore be read as a placeholder.
            string[] queryParts = new string[IntConstants.GetInt(226028)];
            queryParts[IntConstants.GetInt(226032)] = StringResources.GetString(8629219);
            queryParts[IntConstants.GetInt(226036)] = sqlPart;
            queryParts[IntConstants.GetInt(226040)] = StringResources.GetString(8629459);
            queryParts[IntConstants.GetInt(226044)] = joinSql;
            queryParts[IntConstants.GetInt(226048)] = StringResources.GetString(8629819);
            queryParts[IntConstants.GetInt(226052)] = Model.stockType;
            queryParts[IntConstants.GetInt(226056)] = StringResources.GetString(6802228);
            string queryTemplate = string.Concat(queryParts);

            object[] queryArgs = new object[IntConstants.GetInt(226060)];
            queryArgs[IntConstants.GetInt(226064)] = Model.pid;
            queryArgs[IntConstants.GetInt(226068)] = conditionPart;
            queryArgs[IntConstants.GetInt(226072)] = filterSql;
            queryArgs[IntConstants.GetInt(226076)] = Model.priceType;
            sql = string.Format(queryTemplate, queryArgs);

            // DetailTableFilter.Apply may hand back a different table, so oStaList is reassigned
            // and every later read sees only the filtered rows.
            DataTable oStaList = QueryTable(sql, IntConstants.GetInt(226080));
            oStaList = DetailTableFilter.Apply(this, Model.detailType, Model.DBName, Model.stockType, oStaList, Model.priceType, "");

            // This is the same type test as above. The count query in this branch is formatted
            // with both pid and whcode, while the other branch takes pid alone.
            if (Model.Type == StringResources.GetString(6733376))
            {
                // The price type is read again from the same setting, so the value left in Model
                // matches the configured one whatever the filter did.
                Model.priceType = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                string lookupValue = ReadLookupValue(IntConstants.GetInt(226084), IntConstants.GetInt(226088), IntConstants.GetInt(226092));

                string[] countParts = new string[IntConstants.GetInt(226096)];
                countParts[IntConstants.GetInt(226100)] = StringResources.GetString(8633367);
                countParts[IntConstants.GetInt(226104)] = lookupValue;
                countParts[IntConstants.GetInt(226108)] = StringResources.GetString(8564880);
                countParts[IntConstants.GetInt(226112)] = lookupValue;
                countParts[IntConstants.GetInt(226116)] = StringResources.GetString(8635101);
                countParts[IntConstants.GetInt(226120)] = lookupValue;
                countParts[IntConstants.GetInt(226124)] = StringResources.GetString(8635194);
                countParts[IntConstants.GetInt(226128)] = lookupValue;
                countParts[IntConstants.GetInt(226132)] = StringResources.GetString(8564880);
                countParts[IntConstants.GetInt(226136)] = lookupValue;
                countParts[IntConstants.GetInt(226140)] = StringResources.GetString(8635101);
                countParts[IntConstants.GetInt(226144)] = lookupValue;
                countParts[IntConstants.GetInt(226148)] = StringResources.GetString(8638142);
                countParts[IntConstants.GetInt(226152)] = lookupValue;
                countParts[IntConstants.GetInt(226156)] = StringResources.GetString(8564880);
                countParts[IntConstants.GetInt(226160)] = lookupValue;
                countParts[IntConstants.GetInt(226164)] = StringResources.GetString(8635101);
                countParts[IntConstants.GetInt(226168)] = lookupValue;
                countParts[IntConstants.GetInt(226172)] = StringResources.GetString(8640076);
                sql = string.Format(string.Concat(countParts), Model.pid, Model.whcode);
            }
            else
            {
                string lookupValue = ReadLookupValue(IntConstants.GetInt(226176), IntConstants.GetInt(226180), IntConstants.GetInt(226184));

                string[] countParts = new string[IntConstants.GetInt(226188)];
                countParts[IntConstants.GetInt(226192)] = StringResources.GetString(8642790);
                countParts[IntConstants.GetInt(226196)] = lookupValue;
                countParts[IntConstants.GetInt(226200)] = StringResources.GetString(8564880);
                countParts[IntConstants.GetInt(226204)] = lookupValue;
                countParts[IntConstants.GetInt(226208)] = StringResources.GetString(8635101);
                countParts[IntConstants.GetInt(226212)] = lookupValue;
                countParts[IntConstants.GetInt(226216)] = StringResources.GetString(8643114);
                sql = string.Format(string.Concat(countParts), Model.pid);
            }
            // The second result is kept whole as a DataTable and stored in the dictionary, not
            // read cell by cell.
            DataTable oSecondList = QueryTable(sql, IntConstants.GetInt(226220));

            // The third query reuses conditionPart as its second format argument, so the same
            // account condition applies to it.
            sql = string.Format(StringResources.GetString(8644786), Model.pid, conditionPart);
            DataTable oThirdList = QueryTable(sql, IntConstants.GetInt(226224));

            // Model.pname is copied from the filtered main table. ReadCell throws if that row
            // index is past the last row or the column is absent, so an item with no matching rows
            // fails here rather than returning an empty result.
            Model.pname = ReadCell(oStaList, IntConstants.GetInt(226228), StringResources.GetString(6810846));

            // Each call adds one column value from the filtered main table under the column's own
            // name. Dictionary.Add throws on a repeated key, so these names must differ from each
            // other and from the two table keys added last.
            AddRowValue(622178, 226232);
            AddRowValue(6810846, 226236);
            AddRowValue(6810855, 226240);
            AddRowValue(6810874, 226244);
            AddRowValue(1151470, 226248);
            AddRowValue(1151487, 226252);
            AddRowValue(187690, 226256);
            AddRowValue(864110, 226260);
            AddRowValue(2094441, 226264);
            AddRowValue(298474, 226268);
            AddRowValue(298424, 226272);
            AddRowValue(6810893, 226276);
            AddRowValue(5769174, 226280);
            AddRowValue(6810912, 226284);
            AddRowValue(6810937, 226288);
            AddRowValue(433643, 226292);
            AddRowValue(6810962, 226296);
            AddRowValue(6810985, 226300);
            AddRowValue(6811008, 226304);
            AddRowValue(6811033, 226308);
            AddRowValue(6811052, 226312);
            // The two related tables are stored as DataTable objects, so callers must cast these
            // entries differently from the string values above.
            result.Add(StringResources.GetString(6811069), oSecondList);
            result.Add(StringResources.GetString(6342341), oThirdList);
            return result;

            // The connection string is the server prefix joined with Model.DBName. The helper
            // returns the DataSet table at tableIndex, so a query yielding fewer result sets than
            // that index throws.
            DataTable QueryTable(string query, int tableIndex)
            {
                return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), query).Tables[tableIndex];
            }

            // The cell is converted with ToString, so a database null comes back as an empty
            // string, because DBNull.Value prints as empty.
            string ReadCell(DataTable table, int rowIndex, string column)
            {
                return table.Rows[rowIndex][column].ToString();
            }

            // argCount only sizes an all-null format array, so any placeholders in the lookup text
            // render empty. The result comes from one fixed column of the chosen row.
            string ReadLookupValue(int argCount, int tableIndex, int rowIndex)
            {
                string key = Model.searchKey;
                string lookupSql = string.Format(string.Concat(StringResources.GetString(6706788), key, StringResources.GetString(6707008)), new object[argCount]);
                return ReadCell(QueryTable(lookupSql, tableIndex), rowIndex, StringResources.GetString(433439));
            }

            // oStaList is read when AddRowValue is called, not when it is declared, so the values
            // come from the filtered table.
            void AddRowValue(int nameId, int rowIndexId)
            {
                string name = StringResources.GetString(nameId);
                result.Add(name, ReadCell(oStaList, IntConstants.GetInt(rowIndexId), name));
            }
        }
    }
}
