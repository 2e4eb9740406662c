/*
 * Builds a product-detail dictionary for one product by assembling SQL text from resource
 * fragments and running it against the account's database. Caller-supplied values are passed
 * through EscapeSql before they are spliced in. The channel check resolves the ID list,
 * sale/purchase mode and customer code that later queries embed. The Type checks decide how the
 * price-rule fragments are shaped. The main query's table goes through CustomerPriceList.Load,
 * then one of its rows is copied column by column into the result along with two extra tables.
 * Model is read and written throughout, so later steps see the priceType, priceSource, stockType
 * and pname set earlier.
 */
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

using Model;
using Singletons;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 店务通手机调用接口类
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 根据商品ID获取商品基本信息
        /// </summary>
        /// <param name="Model">实体</param>
        /// <param name="ResCode">返回状态码</param>
        /// <param name="ResMessage">返回处理信息</param>
        /// <returns>返回JSON</returns>
        public override Dictionary<string, object> ZENMEFENGetPTypeDetailInfoByID(ZENMEFENGetPTypeDetailInfoByIDModel Model, ref string ResCode, ref string ResMessage)
        {
            string PhotoUrlPrefix = base.ProducePhotoUrlPrefix(Model.AccountSetting.GUID);
            string SetBuyPriceClientList = AccountSetting.Get(Model.AccountSetting.GUID, "PTypeDetailCondition");
            string PtypeIDList = Model.GetPtypeDetailInfoByID;
            string SellOrBuy = "销售";
            string CustomerID = string.Empty;
            // Only for other channels: the base helper rewrites PtypeIDList and SellOrBuy through
            // ref, and the customer code is looked up from Fmtclientid; otherwise CustomerID stays
            // empty.
            if (Model.cChannel != StringResources.GetString(6793907))
            {
                #region 获取商品价格
                //获取商品价格信息
                base.GetBuyClientListAndSellOrBuy(Model.AccountSetting.GUID, ref PtypeIDList, ref SellOrBuy);
                //查询客户编码
                CustomerID = base.GetCustomerIDByClientID(Model.AccountSetting.GUID, Model.BuyMemPriceSetting.Fmtclientid);

                #endregion

            }
            string BuyPriceClientName = "";
            string SetBuyPriceClientName = "";
            Dictionary<string, object> result = new Dictionary<string, object>();
            // For this Type, the model's price source, price type and stock type are overwritten
            // from account settings, so the caller's own priceType is not used in the main query.
            if (Model.Type == StringResources.GetString(6793924))
            {
                Model.priceSource = StringResources.GetString(6706769);
                Model.priceType = AccountSetting.Get(Model.AccountSetting.GUID, StringResources.GetString(6707980));
                Model.stockType = AccountSetting.Get(Model.AccountSetting.GUID, StringResources.GetString(6793957));
            }
            string cmdText;
            DataTable priceList, firstExtraList, secondExtraList;
            // Both branches work out the same price-rule value; they differ in the
            // BuyPriceClientName format and in whether the rule column text is wrapped before it
            // goes into the detail query.
            if (Model.Type == StringResources.GetString(6733376))
            {
                Model.priceType = AccountSetting.Get(Model.AccountSetting.GUID, StringResources.GetString(6707980));
                // The rule value starts as a resource default and is replaced by a looked-up value
                // only when searchKey differs from the resource sentinel compared below.
                string priceRuleValue = StringResources.GetString(5769818);
                string priceRuleKey = Model.searchKey;
                if (priceRuleKey != StringResources.GetString(5769905))
                {
                    // The escaped searchKey is concatenated into the text that string.Format then
                    // treats as its format string, together with an argument array whose length
                    // comes from IntConstants.
                    string priceRuleSql = string.Format(string.Concat(StringResources.GetString(6706788), EscapeSql(priceRuleKey), StringResources.GetString(6707008)), new object[IntConstants.GetInt(256676)]);
                    DataTable priceRuleTable = QueryDetailTable(Model.AccountSetting.GUID, priceRuleSql, IntConstants.GetInt(256680));
                    // Takes the rule value from a fixed row and column of the lookup result; an
                    // empty result throws here instead of keeping the default.
                    priceRuleValue = ReadDetailValue(priceRuleTable, IntConstants.GetInt(256684), StringResources.GetString(433439));
                }
                BuyPriceClientName = string.Format(StringResources.GetString(6793990), new object[IntConstants.GetInt(256688)]);
                // Fixed fragments alternate with the same rule value three times, and
                // string.Concat joins them in array-index order, so index changes reorder the SQL.
                string[] priceRuleParts = new string[IntConstants.GetInt(256692)];
                priceRuleParts[IntConstants.GetInt(256696)] = StringResources.GetString(6794448);
                priceRuleParts[IntConstants.GetInt(256700)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256704)] = StringResources.GetString(6794503);
                priceRuleParts[IntConstants.GetInt(256708)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256712)] = StringResources.GetString(6794602);
                priceRuleParts[IntConstants.GetInt(256716)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256720)] = StringResources.GetString(6794705);
                string priceRuleColumns = string.Concat(priceRuleParts);
                // Appends a second fragment filled positionally with the escaped ID list, the
                // SellOrBuy text and the customer code from the channel step.
                BuyPriceClientName = string.Concat(BuyPriceClientName, string.Format(StringResources.GetString(6794758), EscapeSql(PtypeIDList), SellOrBuy, CustomerID));
                // In this branch the rule column text is wrapped between two fixed fragments
                // before it reaches the detail query.
                SetBuyPriceClientName = string.Concat(StringResources.GetString(6795518), priceRuleColumns, StringResources.GetString(9721900));
            }
            else
            {
                // The lookup here repeats the one above; an edit to either branch must be mirrored
                // to keep both Types consistent.
                string priceRuleValue = StringResources.GetString(5769818);
                string priceRuleKey = Model.searchKey;
                if (priceRuleKey != StringResources.GetString(5769905))
                {
                    string priceRuleSql = string.Format(string.Concat(StringResources.GetString(6706788), EscapeSql(priceRuleKey), StringResources.GetString(6707008)), new object[IntConstants.GetInt(256724)]);
                    DataTable priceRuleTable = QueryDetailTable(Model.AccountSetting.GUID, priceRuleSql, IntConstants.GetInt(256728));
                    priceRuleValue = ReadDetailValue(priceRuleTable, IntConstants.GetInt(256732), StringResources.GetString(433439));
                }
                BuyPriceClientName = string.Format(StringResources.GetString(6796830), new object[IntConstants.GetInt(256736)]);
                string[] priceRuleParts = new string[IntConstants.GetInt(256740)];
                priceRuleParts[IntConstants.GetInt(256744)] = StringResources.GetString(6794448);
                priceRuleParts[IntConstants.GetInt(256748)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256752)] = StringResources.GetString(6794503);
                priceRuleParts[IntConstants.GetInt(256756)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256760)] = StringResources.GetString(6794602);
                priceRuleParts[IntConstants.GetInt(256764)] = priceRuleValue;
                priceRuleParts[IntConstants.GetInt(256768)] = StringResources.GetString(6794705);
                SetBuyPriceClientName = string.Concat(priceRuleParts);
            }

            //商品详细信息
            string[] detailParts = new string[IntConstants.GetInt(256772)];
            detailParts[IntConstants.GetInt(256776)] = StringResources.GetString(6797286);
            detailParts[IntConstants.GetInt(256780)] = PhotoUrlPrefix;
            detailParts[IntConstants.GetInt(256784)] = StringResources.GetString(6797526);
            detailParts[IntConstants.GetInt(256788)] = SetBuyPriceClientName;
            detailParts[IntConstants.GetInt(256792)] = StringResources.GetString(6797890);
            detailParts[IntConstants.GetInt(256796)] = EscapeSql(Model.BuyMemPriceSetting.Fmtclientid);
            detailParts[IntConstants.GetInt(256800)] = StringResources.GetString(6802228);
            string detailFormat = string.Concat(detailParts);
            // Format arguments are matched by position: escaped pid, the condition setting,
            // BuyPriceClientName, then the escaped priceType.
            object[] detailArgs = new object[IntConstants.GetInt(256804)];
            detailArgs[IntConstants.GetInt(256808)] = EscapeSql(Model.pid);
            detailArgs[IntConstants.GetInt(256812)] = SetBuyPriceClientList;
            detailArgs[IntConstants.GetInt(256816)] = BuyPriceClientName;
            detailArgs[IntConstants.GetInt(256820)] = EscapeSql(Model.priceType);
            cmdText = string.Format(detailFormat, detailArgs);
            // Runs the detail SQL on the account database and keeps the result table chosen by the
            // index constant.
            priceList = QueryDetailTable(Model.AccountSetting.GUID, cmdText.ToString(), IntConstants.GetInt(256824));
            // CustomerPriceList.Load receives the queried table with the client id and price type,
            // and its returned table replaces priceList for every read below.
            priceList = CustomerPriceList.Load(this, Model.detailType, Model.AccountSetting.GUID, Model.BuyMemPriceSetting.Fmtclientid, priceList, Model.priceType, "");

            // The extra list is built under the same Type split as the price-rule step, and the
            // rule lookup query runs again here.
            if (Model.Type == StringResources.GetString(6733376))
            {
                // Sets priceType once more after the main query has used it; nothing below in this
                // method reads it.
                Model.priceType = AccountSetting.Get(Model.AccountSetting.GUID, StringResources.GetString(6707980));
                string extraRuleValue = StringResources.GetString(5769818);
                string extraRuleKey = Model.searchKey;
                if (extraRuleKey != StringResources.GetString(5769905))
                {
                    string extraRuleSql = string.Format(string.Concat(StringResources.GetString(6706788), EscapeSql(extraRuleKey), StringResources.GetString(6707008)), new object[IntConstants.GetInt(256828)]);
                    DataTable extraRuleTable = QueryDetailTable(Model.AccountSetting.GUID, extraRuleSql, IntConstants.GetInt(256832));
                    extraRuleValue = ReadDetailValue(extraRuleTable, IntConstants.GetInt(256836), StringResources.GetString(433439));
                }
                string[] extraParts = new string[IntConstants.GetInt(256840)];
                extraParts[IntConstants.GetInt(256844)] = StringResources.GetString(6802540);
                extraParts[IntConstants.GetInt(256848)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256852)] = StringResources.GetString(6743487);
                extraParts[IntConstants.GetInt(256856)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256860)] = StringResources.GetString(6803378);
                extraParts[IntConstants.GetInt(256864)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256868)] = StringResources.GetString(6803461);
                // The joined extra text becomes a format string with four positional arguments:
                // pid, ID list, SellOrBuy and customer code.
                string extraFormat = string.Concat(extraParts);
                object[] extraArgs = new object[IntConstants.GetInt(256872)];
                extraArgs[IntConstants.GetInt(256876)] = EscapeSql(Model.pid);
                extraArgs[IntConstants.GetInt(256880)] = EscapeSql(PtypeIDList);
                extraArgs[IntConstants.GetInt(256884)] = SellOrBuy;
                extraArgs[IntConstants.GetInt(256888)] = CustomerID;
                cmdText = string.Format(extraFormat, extraArgs);
            }
            else
            {
                string extraRuleValue = StringResources.GetString(5769818);
                string extraRuleKey = Model.searchKey;
                if (extraRuleKey != StringResources.GetString(5769905))
                {
                    string extraRuleSql = string.Format(string.Concat(StringResources.GetString(6706788), EscapeSql(extraRuleKey), StringResources.GetString(6707008)), new object[IntConstants.GetInt(256892)]);
                    DataTable extraRuleTable = QueryDetailTable(Model.AccountSetting.GUID, extraRuleSql, IntConstants.GetInt(256896));
                    extraRuleValue = ReadDetailValue(extraRuleTable, IntConstants.GetInt(256900), StringResources.GetString(433439));
                }
                string[] extraParts = new string[IntConstants.GetInt(256904)];
                extraParts[IntConstants.GetInt(256908)] = StringResources.GetString(6807387);
                extraParts[IntConstants.GetInt(256912)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256916)] = StringResources.GetString(6746262);
                extraParts[IntConstants.GetInt(256920)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256924)] = StringResources.GetString(6807707);
                extraParts[IntConstants.GetInt(256928)] = extraRuleValue;
                extraParts[IntConstants.GetInt(256932)] = StringResources.GetString(6807810);
                // This variant formats only the escaped pid, so it does not depend on the channel
                // step's values.
                cmdText = string.Format(string.Concat(extraParts), EscapeSql(Model.pid));
            }
            // Runs whichever extra query was built above.
            firstExtraList = QueryDetailTable(Model.AccountSetting.GUID, cmdText.ToString(), IntConstants.GetInt(256936));
            // The second extra query uses pid and the condition setting for either Type.
            cmdText = string.Format(StringResources.GetString(6809868), EscapeSql(Model.pid), SetBuyPriceClientList);
            secondExtraList = QueryDetailTable(Model.AccountSetting.GUID, cmdText.ToString(), IntConstants.GetInt(256940));

            // Stores the product name back on the model before the result is built; like every
            // read below, it throws if priceList lacks the row or column.
            Model.pname = ReadDetailValue(priceList, IntConstants.GetInt(256944), StringResources.GetString(6810846));
            // Each entry's key is the same resource string as the column it is read from, so the
            // dictionary keys mirror the query's column names; Add throws if a key repeats.
            result.Add(StringResources.GetString(622178), ReadDetailValue(priceList, IntConstants.GetInt(256948), StringResources.GetString(622178)));
            result.Add(StringResources.GetString(6810846), ReadDetailValue(priceList, IntConstants.GetInt(256952), StringResources.GetString(6810846)));
            result.Add(StringResources.GetString(6810855), ReadDetailValue(priceList, IntConstants.GetInt(256956), StringResources.GetString(6810855)));
            result.Add(StringResources.GetString(6810874), ReadDetailValue(priceList, IntConstants.GetInt(256960), StringResources.GetString(6810874)));
            result.Add(StringResources.GetString(1151470), ReadDetailValue(priceList, IntConstants.GetInt(256964), StringResources.GetString(1151470)));
            result.Add(StringResources.GetString(1151487), ReadDetailValue(priceList, IntConstants.GetInt(256968), StringResources.GetString(1151487)));
            result.Add(StringResources.GetString(187690), ReadDetailValue(priceList, IntConstants.GetInt(256972), StringResources.GetString(187690)));
            result.Add(StringResources.GetString(864110), ReadDetailValue(priceList, IntConstants.GetInt(256976), StringResources.GetString(864110)));
            result.Add(StringResources.GetString(2094441), ReadDetailValue(priceList, IntConstants.GetInt(256980), StringResources.GetString(2094441)));
            result.Add(StringResources.GetString(298474), ReadDetailValue(priceList, IntConstants.GetInt(256984), StringResources.GetString(298474)));
            result.Add(StringResources.GetString(298424), ReadDetailValue(priceList, IntConstants.GetInt(256988), StringResources.GetString(298424)));
            result.Add(StringResources.GetString(6810893), ReadDetailValue(priceList, IntConstants.GetInt(256992), StringResources.GetString(6810893)));
            result.Add(StringResources.GetString(5769174), ReadDetailValue(priceList, IntConstants.GetInt(256996), StringResources.GetString(5769174)));
            result.Add(StringResources.GetString(6810912), ReadDetailValue(priceList, IntConstants.GetInt(257000), StringResources.GetString(6810912)));
            result.Add(StringResources.GetString(6810937), ReadDetailValue(priceList, IntConstants.GetInt(257004), StringResources.GetString(6810937)));
            result.Add(StringResources.GetString(433643), ReadDetailValue(priceList, IntConstants.GetInt(257008), StringResources.GetString(433643)));
            result.Add(StringResources.GetString(6810962), ReadDetailValue(priceList, IntConstants.GetInt(257012), StringResources.GetString(6810962)));
            result.Add(StringResources.GetString(6810985), ReadDetailValue(priceList, IntConstants.GetInt(257016), StringResources.GetString(6810985)));
            result.Add(StringResources.GetString(6811008), ReadDetailValue(priceList, IntConstants.GetInt(257020), StringResources.GetString(6811008)));
            result.Add(StringResources.GetString(6811033), ReadDetailValue(priceList, IntConstants.GetInt(257024), StringResources.GetString(6811033)));
            result.Add(StringResources.GetString(6811052), ReadDetailValue(priceList, IntConstants.GetInt(257028), StringResources.GetString(6811052)));
            // The two extra results are stored as whole DataTable objects, not as strings.
            result.Add(StringResources.GetString(6811069), firstExtraList);
            result.Add(StringResources.GetString(6342341), secondExtraList);
            // The result is returned without ResCode or ResMessage being set in this method.
            return result;
        }

        /// <summary>
        /// Opens the database named by the server prefix plus account GUID and returns one table
        /// from the result set; an index past the returned tables throws.
        /// </summary>
        private static DataTable QueryDetailTable(string guid, string sql, int tableIndex)
        {
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), guid), sql).Tables[tableIndex];
        }

        /// <summary>
        /// Converts one cell to text; a DBNull cell becomes an empty string, while a missing row or
        /// column throws.
        /// </summary>
        private static string ReadDetailValue(DataTable table, int rowIndex, string columnName)
        {
            return table.Rows[rowIndex][columnName].ToString();
        }

    }
}
