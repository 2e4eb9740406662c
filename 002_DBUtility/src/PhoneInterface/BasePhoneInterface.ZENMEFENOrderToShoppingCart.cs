/*
 * Runs a chain of queries for one bill and then one generated statement per item row of that bill.
 * Each query opens its own DbContext and disposes it in a finally block. An order query and a
 * parameter query both look up Model.BillID, and comparing their row counts sets ResCode and
 * ResMessage. An item query and a per-user config query follow. The config values and the leading
 * part of Model.EditionName pick one of six ways to build phoneKey and JsonStr. Those strings are
 * spliced, with each item row's columns, into a statement executed with BillID, KTypeID and UserID
 * parameters.
 */
using System.Data;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <param name="Model">接口传入参数封装类</param>
        public bool ZENMEFENSubmitOrderPTypeJoinShoppingCart(Model.ZENMEFENSubmitOrderPTypeJoinShoppingCart Model, ref string ResCode, ref string ResMessage)
        {
            // orderTable and paramTable feed the validation only, itemTable drives the final loop,
            // and configTable supplies phoneKey, webSite, passWord and speedLevel.
            DataTable orderTable, paramTable, itemTable, configTable;
            string configSql, JsonStr, phoneKey, webSite, passWord, speedLevel;
            // timeout is reset to null before every call, so each query runs with the context's
            // default command timeout.
            int? timeout = null;
            CommandType? commandType = null;

            // This permission condition is spliced into the order query and the item query only,
            // so those two see just rows the user's data permission allows; the parameter and
            // config queries are not filtered by it.
            string verifyField = DataPermission.Condition(this, Model.DBName, StringResources.GetString(6700355), StringResources.GetString(7521870), Model.UserID);

            //订单合法性效验
            string Sql = string.Format(string.Concat(StringResources.GetString(7521895), verifyField, StringResources.GetString(7522179)), new object[IntConstants.GetInt(204200)]);
            // Each query gets a fresh context on the same database, and the finally block disposes
            // it even if ExecuteDataTable throws.
            DbContext orderContext = new DbContext(ConnectionStringProvider.GetConnection(), Model.DBName);
            try
            {
                string commandText = Sql.ToString();
                // The bill id goes in as a command parameter rather than as text in the SQL.
                ParameterList<string> parameters = BillIdParameter.Create(Model.BillID);
                timeout = null;
                orderTable = DapperExtensions.ExecuteDataTable(orderContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204204));
            }
            finally
            {
                if (orderContext != null)
                {
                    orderContext.Dispose();
                }
            }

            // The parameter query uses the same bill id but no permission filter, so it can count
            // rows the order query hides.
            Sql = string.Format(StringResources.GetString(7522343), new object[IntConstants.GetInt(204208)]);
            DbContext paramContext = new DbContext(ConnectionStringProvider.GetConnection(), Model.DBName);
            try
            {
                string commandText = Sql.ToString();
                ParameterList<string> parameters = BillIdParameter.Create(Model.BillID);
                timeout = null;
                paramTable = DapperExtensions.ExecuteDataTable(paramContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204212));
            }
            finally
            {
                if (paramContext != null)
                {
                    paramContext.Dispose();
                }
            }

            // Both outcomes of this check only assign ResCode and ResMessage; nothing below reads
            // them, so the item query and the per-item statements still run in every case.
            if (orderTable.Rows.Count > IntConstants.GetInt(204216))
            {
                // When the permission-filtered order rows number fewer than the unfiltered
                // parameter rows, one message is chosen; otherwise another is chosen under the
                // same code as this branch.
                if (orderTable.Rows.Count < paramTable.Rows.Count)
                {
                    ResCode = StringResources.GetString(44253);
                    ResMessage = StringResources.GetString(7522703);
                }
                else
                {
                    ResCode = StringResources.GetString(44253);
                    ResMessage = StringResources.GetString(7522734);
                }
            }
            else
            {
                // The code assigned here differs from the one set in the two branches above.
                ResCode = StringResources.GetString(44250);
                ResMessage = StringResources.GetString(7522743);
            }

            // Items are read under the same permission condition, so only items the user may see
            // get processed in the final loop.
            Sql = string.Format(string.Concat(StringResources.GetString(7522780), verifyField, StringResources.GetString(7523092)), new object[IntConstants.GetInt(204220)]);
            DbContext itemContext = new DbContext(ConnectionStringProvider.GetConnection(), Model.DBName);
            try
            {
                string commandText = Sql.ToString();
                ParameterList<string> parameters = BillIdParameter.Create(Model.BillID);
                timeout = null;
                itemTable = DapperExtensions.ExecuteDataTable(itemContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204224));
            }
            finally
            {
                if (itemContext != null)
                {
                    itemContext.Dispose();
                }
            }

            // Unlike the bill queries, the config query is keyed by UserID.
            configSql = string.Format(StringResources.GetString(7523288), new object[IntConstants.GetInt(204228)]);
            DbContext configContext = new DbContext(ConnectionStringProvider.GetConnection(), Model.DBName);
            try
            {
                string commandText = configSql.ToString();
                // This query binds only UserID; BillID plays no part in choosing the config.
                SqlParameterCollection<string> parameters = new SqlParameterCollection<string>("UserID", Model.UserID);
                timeout = null;
                configTable = DapperExtensions.ExecuteDataTable(configContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204232));
            }
            finally
            {
                if (configContext != null)
                {
                    configContext.Dispose();
                }
            }

            // These defaults stay in place when the config query returns too few rows, and every
            // branch below then works from them.
            JsonStr = "";
            phoneKey = "";
            webSite = "";
            passWord = "";
            speedLevel = StringResources.GetString(337809);

            // The four config values come from row indexes fixed by constants, so a user with no
            // config row keeps the defaults set above.
            if (configTable.Rows.Count > IntConstants.GetInt(204236))
            {
                phoneKey = configTable.Rows[IntConstants.GetInt(204240)][StringResources.GetString(7523482)].ToString();
                webSite = configTable.Rows[IntConstants.GetInt(204244)][StringResources.GetString(433439)].ToString();
                passWord = configTable.Rows[IntConstants.GetInt(204248)][StringResources.GetString(178325)].ToString();
                speedLevel = configTable.Rows[IntConstants.GetInt(204252)][StringResources.GetString(1258649)].ToString();
            }

            // Substring throws if EditionName is null or shorter than the requested start plus
            // length, and then nothing is inserted.
            if (Model.EditionName.Substring(IntConstants.GetInt(204256), IntConstants.GetInt(204260)) == StringResources.GetString(46022))
            {
                // A phoneKey equal to this resource value makes the branch discard it and build a
                // new key from the account setting instead.
                if (phoneKey == StringResources.GetString(6733376))
                {
                    phoneKey = "";
                    // webSite is replaced by the account setting, so any value read from config is
                    // ignored on this path.
                    webSite = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                    // Before being spliced into the key query, webSite has one resource substring
                    // replaced by another.
                    string keySql = string.Format(string.Concat(StringResources.GetString(7523501), webSite.Replace(StringResources.GetString(337809), StringResources.GetString(7523909)), StringResources.GetString(51021)), new object[IntConstants.GetInt(204264)]);
                    // The cell is read by fixed table, row and column indexes, so an empty result
                    // throws here before any insert runs.
                    string keyValue = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), keySql).Tables[IntConstants.GetInt(204268)].Rows[IntConstants.GetInt(204272)][StringResources.GetString(5770321)].ToString();
                    // keyValue is embedded between two resource fragments, and on this path the
                    // config password is appended next.
                    phoneKey = string.Format(string.Concat(StringResources.GetString(7523918), keyValue, StringResources.GetString(7524080)), new object[IntConstants.GetInt(204276)]);
                    string addressJson = StringResources.GetString(7524272);
                    // Only this sub-branch adds the config password to phoneKey; the else branch
                    // below builds the key without it.
                    phoneKey = string.Concat(phoneKey, string.Format(StringResources.GetString(7524383), passWord));
                    JsonStr = string.Concat(StringResources.GetString(7524687), addressJson, StringResources.GetString(7524827));
                }
                else
                {
                    // The config's webSite is used as it is for the key lookup, with the same
                    // replacement as above.
                    string keySql = string.Format(string.Concat(StringResources.GetString(7523501), webSite.Replace(StringResources.GetString(337809), StringResources.GetString(7523909)), StringResources.GetString(51021)), new object[IntConstants.GetInt(204280)]);
                    string keyValue = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), keySql).Tables[IntConstants.GetInt(204284)].Rows[IntConstants.GetInt(204288)][StringResources.GetString(5770321)].ToString();
                    phoneKey = string.Format(string.Concat(StringResources.GetString(7523918), keyValue, StringResources.GetString(7524080)), new object[IntConstants.GetInt(204292)]);
                    JsonStr = StringResources.GetString(7524948);
                }
            }
            else if (Model.EditionName.Substring(IntConstants.GetInt(204296), IntConstants.GetInt(204300)) == StringResources.GetString(46947))
            {
                // DecryptStr starts with a resource value, and Decrypt may overwrite it and
                // passWord through their ref parameters.
                string DecryptStr = StringResources.GetString(44253);
                SitePassword.Decrypt(this, Model.DBName, ref passWord, ref DecryptStr);
                // As in the first edition branch, this resource value means the key is rebuilt
                // from the account setting.
                if (phoneKey == StringResources.GetString(6733376))
                {
                    phoneKey = "";
                    string siteAddress = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                    // This resource value is the fallback webSite and is kept when the account
                    // setting equals the sentinel checked next.
                    webSite = StringResources.GetString(5769818);
                    // The site lookup is skipped when the address equals this resource value,
                    // which also avoids indexing an empty result.
                    if (siteAddress != StringResources.GetString(5769905))
                    {
                        string lookupSql = string.Format(string.Concat(StringResources.GetString(6706788), siteAddress, StringResources.GetString(6707008)), new object[IntConstants.GetInt(204304)]);
                        webSite = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), lookupSql).Tables[IntConstants.GetInt(204308)].Rows[IntConstants.GetInt(204312)][StringResources.GetString(433439)].ToString();
                    }
                    // The key template takes no values here; the decrypted password, DecryptStr
                    // and speedLevel are appended on the next lines.
                    phoneKey = string.Format(StringResources.GetString(7525061), new object[IntConstants.GetInt(204316)]);
                    string addressJson = string.Concat(StringResources.GetString(7525239), webSite, StringResources.GetString(7525260));
                    // This is the only path that uses speedLevel and DecryptStr.
                    phoneKey = string.Concat(phoneKey, string.Format(StringResources.GetString(7525299), passWord, DecryptStr, speedLevel));
                    JsonStr = string.Concat(StringResources.GetString(7525587), addressJson, StringResources.GetString(7525692));
                }
                else
                {
                    // On this path the address comes from config rather than from the account
                    // setting.
                    string siteAddress = webSite;
                    if (siteAddress != StringResources.GetString(5769905))
                    {
                        string lookupSql = string.Format(string.Concat(StringResources.GetString(6706788), siteAddress, StringResources.GetString(6707008)), new object[IntConstants.GetInt(204320)]);
                        webSite = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), lookupSql).Tables[IntConstants.GetInt(204324)].Rows[IntConstants.GetInt(204328)][StringResources.GetString(433439)].ToString();
                    }
                    else
                    {
                        // The same fallback webSite as above is used when the config address
                        // equals the sentinel.
                        webSite = StringResources.GetString(5769818);
                    }
                    // This key ignores the decrypted password even though Decrypt already ran
                    // above.
                    phoneKey = string.Format(StringResources.GetString(7525061), new object[IntConstants.GetInt(204332)]);
                    JsonStr = string.Concat(StringResources.GetString(7525239), webSite, StringResources.GetString(7525781));
                }
            }
            else
            {
                // In this edition the sentinel key leads to a site lookup with no guard against
                // the address, so an unmatched address throws when the row is indexed.
                if (phoneKey == StringResources.GetString(6733376))
                {
                    webSite = AccountSetting.Get(Model.DBName, StringResources.GetString(6707980));
                    string lookupSql = string.Format(string.Concat(StringResources.GetString(6706788), webSite, StringResources.GetString(6707008)), new object[IntConstants.GetInt(204336)]);
                    webSite = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), lookupSql).Tables[IntConstants.GetInt(204340)].Rows[IntConstants.GetInt(204344)][StringResources.GetString(433439)].ToString();
                    string addressJson = string.Concat(StringResources.GetString(7525850), webSite, StringResources.GetString(7525260));
                    // Only the config password is formatted into this key; no decryption happens
                    // in this edition branch.
                    phoneKey = string.Format(StringResources.GetString(7525873), passWord);
                    JsonStr = string.Concat(StringResources.GetString(7526289), addressJson, StringResources.GetString(7526402));
                }
                else
                {
                    // The config webSite is looked up directly, and the key below is a fixed
                    // template.
                    string lookupSql = string.Format(string.Concat(StringResources.GetString(6706788), webSite, StringResources.GetString(6707008)), new object[IntConstants.GetInt(204348)]);
                    webSite = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DBName), lookupSql).Tables[IntConstants.GetInt(204352)].Rows[IntConstants.GetInt(204356)][StringResources.GetString(433439)].ToString();
                    phoneKey = string.Format(StringResources.GetString(7526497), new object[IntConstants.GetInt(204360)]);
                    JsonStr = string.Concat(StringResources.GetString(7526673), webSite, StringResources.GetString(7526696));
                }
            }

            // Every lookup above has finished before this point, so a failing lookup leaves no
            // item statements executed.
            if (itemTable.Rows.Count > IntConstants.GetInt(204368))
            {
                for (int index = IntConstants.GetInt(204372); index < itemTable.Rows.Count; index += IntConstants.GetInt(204460))
                {
                    // The statement alternates fixed resource fragments with values from this item
                    // row, plus JsonStr and phoneKey; the two item columns used at the start
                    // appear three times each.
                    string[] sqlParts = new string[IntConstants.GetInt(204376)];
                    sqlParts[IntConstants.GetInt(204380)] = StringResources.GetString(7526763);
                    sqlParts[IntConstants.GetInt(204384)] = itemTable.Rows[index][StringResources.GetString(622178)].ToString();
                    sqlParts[IntConstants.GetInt(204388)] = StringResources.GetString(7526903);
                    sqlParts[IntConstants.GetInt(204392)] = itemTable.Rows[index][StringResources.GetString(864110)].ToString();
                    sqlParts[IntConstants.GetInt(204396)] = StringResources.GetString(7526932);
                    // JsonStr and phoneKey are the same for every row, since they were built once
                    // before the loop.
                    sqlParts[IntConstants.GetInt(204400)] = JsonStr;
                    sqlParts[IntConstants.GetInt(204404)] = StringResources.GetString(7527960);
                    sqlParts[IntConstants.GetInt(204408)] = phoneKey;
                    sqlParts[IntConstants.GetInt(204412)] = StringResources.GetString(7528370);
                    sqlParts[IntConstants.GetInt(204416)] = itemTable.Rows[index][StringResources.GetString(622178)].ToString();
                    sqlParts[IntConstants.GetInt(204420)] = StringResources.GetString(7528554);
                    sqlParts[IntConstants.GetInt(204424)] = itemTable.Rows[index][StringResources.GetString(864110)].ToString();
                    sqlParts[IntConstants.GetInt(204428)] = StringResources.GetString(7528593);
                    sqlParts[IntConstants.GetInt(204432)] = itemTable.Rows[index][StringResources.GetString(7529097)].ToString();
                    sqlParts[IntConstants.GetInt(204436)] = StringResources.GetString(7529112);
                    sqlParts[IntConstants.GetInt(204440)] = itemTable.Rows[index][StringResources.GetString(622178)].ToString();
                    sqlParts[IntConstants.GetInt(204444)] = StringResources.GetString(7526903);
                    sqlParts[IntConstants.GetInt(204448)] = itemTable.Rows[index][StringResources.GetString(864110)].ToString();
                    sqlParts[IntConstants.GetInt(204452)] = StringResources.GetString(7529147);
                    // The argument array holds only null elements, so the spliced text supplies
                    // all the values except BillID, KTypeID and UserID.
                    Sql = string.Format(string.Concat(sqlParts), new object[IntConstants.GetInt(204456)]);

                    // Each item row gets its own context and this method opens no transaction, so
                    // a failure partway stops the loop with the earlier rows' statements already
                    // executed.
                    DbContext insertContext = new DbContext(ConnectionStringProvider.GetConnection(), Model.DBName);
                    try
                    {
                        string commandText = Sql.ToString();
                        // These three values are bound as parameters, while the item columns,
                        // JsonStr and phoneKey are part of the statement text.
                        SqlQueryParameters<string, string, string> parameters = new SqlQueryParameters<string, string, string>("BillID", Model.BillID, "KTypeID", Model.KTypeID, "UserID", Model.UserID);
                        timeout = null;
                        int? commandTimeout = timeout;
                        commandType = null;
                        // Here commandType is null, unlike the earlier queries, which passed a
                        // command type cast from a constant.
                        DapperExtensions.Execute(insertContext, commandText, parameters, null, commandTimeout, commandType);
                    }
                    finally
                    {
                        if (insertContext != null)
                        {
                            insertContext.Dispose();
                        }
                    }
                }
            }
            // The return value comes from a constant alone and does not depend on any query
            // result; ResCode and ResMessage carry the validation outcome.
            return IntConstants.GetInt(204464) != 0;
        }
    }
}
