/*
 * Handles the accessories attached to a repair bill. SubmitEditBillAccessoryByAccountBill first
 * runs a check query and stops early if its count is over a limit. Otherwise it resolves an
 * account id, writes each Base64 image as bytes through FileBytesStatement, and collects the ids
 * of the newest rows into a list for GetImageList. DeleteBillAccessoryByAccountBill rewrites the
 * separators in the file id list, runs one statement and turns the affected-row count into a
 * message. In both methods any exception's text becomes the returned message.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using static Model.JsonClass;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// T_98_维修配件设置
    /// </summary>
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// T_98_维修配件设置(更新配件信息)
        /// </summary>
        /// <param name="model">session、维修帐单、维修配件等信息</param>
        /// <param name="Messsage">返回消息</param>
        /// <returns>datatable</returns>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            string sql = string.Empty;
            string accId = string.Empty;
            DataTable dt = new DataTable();
            // Holds the check query's count, then is incremented once per written image.
            int iResult = IntConstants.GetInt(186668);
            byte[] bytesId = EmptyBytes.Value;
            // The decoded AttachmentLocation is spliced into every statement below as raw SQL
            // text, so a decoding problem surfaces as a query error caught at the end.
            sql = pubFun.GetBase64HtmlDecode(model.AttachmentLocation, model.DbName);
            object parameters;
            DataTable entries;
            string ids;
            string checkSql, creatorSql;
            int? commandTimeout = null;
            try
            {
                // Dapper binds these properties by name to the check query's parameters.
                parameters = new { AccountBillID = model.AccountBillID, CodeList = model.CodeList };
                using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    // The format arguments are an array of null elements whose length comes from
                    // IntConstants, so the resource text must not need real values in its
                    // placeholders.
                    checkSql = string.Format(StringResources.GetString(6898071), new object[IntConstants.GetInt(186672)]);
                    commandTimeout = null;
                    iResult = db.ExecuteSingle<int>(IntConstants.GetInt(186676), checkSql, parameters, null, commandTimeout, (CommandType)IntConstants.GetInt(186680));
                    // Returning here happens before any image is written, and dt is still the
                    // empty table created above.
                    if (iResult > IntConstants.GetInt(186684))
                    {
                        Messsage = StringResources.GetString(6898631);
                        return dt;
                    }

                    // Unlike the check query, this query gets the bill id and decoded value
                    // formatted directly into its text, with no parameter object.
                    creatorSql = string.Format(StringResources.GetString(6898650), model.AccountBillID, sql);
                    commandTimeout = null;
                    accId = db.ExecuteSingle<string>(string.Empty, creatorSql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(186688));
                }

                // If the lookup returns null or an empty string, the account comes from
                // BillTypeAccount instead.
                if (string.IsNullOrEmpty(accId))
                {
                    accId = BillTypeAccount.GetAccount(model.DbName, model.AttachmentLocation);
                }

                int i = IntConstants.GetInt(186692);
                string valueSql;
                DateTime now;
                // The start index and step both come from IntConstants, so which images are
                // written depends on those values. An empty ImageList writes nothing.
                for (; i < model.ImageList.Count; i += IntConstants.GetInt(186800))
                {
                    // Invalid Base64 throws a FormatException that lands in the catch. Images
                    // written on earlier passes stay written, because each one is executed on its
                    // own.
                    bytesId = System.Convert.FromBase64String(model.ImageList[i]);
                    // Fragments from StringResources alternate with the decoded value, bill id,
                    // account id, code list and timestamps. They are joined in index order into
                    // one statement.
                    string[] combinText = new string[IntConstants.GetInt(186696)];
                    combinText[IntConstants.GetInt(186700)] = StringResources.GetString(6899386);
                    combinText[IntConstants.GetInt(186704)] = sql;
                    combinText[IntConstants.GetInt(186708)] = StringResources.GetString(6123596);
                    combinText[IntConstants.GetInt(186712)] = model.AccountBillID;
                    combinText[IntConstants.GetInt(186716)] = StringResources.GetString(102732);
                    combinText[IntConstants.GetInt(186720)] = accId;
                    combinText[IntConstants.GetInt(186724)] = StringResources.GetString(42138);
                    // DateTime.Now is read twice per statement, so the two formatted times can
                    // differ if the clock ticks between them.
                    now = DateTime.Now;
                    combinText[IntConstants.GetInt(186728)] = now.ToString(StringResources.GetString(102813));
                    combinText[IntConstants.GetInt(186732)] = StringResources.GetString(6124272);
                    combinText[IntConstants.GetInt(186736)] = model.CodeList;
                    combinText[IntConstants.GetInt(186740)] = StringResources.GetString(6900068);
                    combinText[IntConstants.GetInt(186744)] = sql;
                    combinText[IntConstants.GetInt(186748)] = StringResources.GetString(6900286);
                    combinText[IntConstants.GetInt(186752)] = model.AccountBillID;
                    combinText[IntConstants.GetInt(186756)] = StringResources.GetString(6125217);
                    combinText[IntConstants.GetInt(186760)] = model.CodeList;
                    combinText[IntConstants.GetInt(186764)] = StringResources.GetString(1881012);
                    combinText[IntConstants.GetInt(186768)] = accId;
                    combinText[IntConstants.GetInt(186772)] = StringResources.GetString(42138);
                    now = DateTime.Now;
                    combinText[IntConstants.GetInt(186776)] = now.ToString(StringResources.GetString(102813));
                    combinText[IntConstants.GetInt(186780)] = StringResources.GetString(6900846);
                    combinText[IntConstants.GetInt(186784)] = sql;
                    combinText[IntConstants.GetInt(186788)] = StringResources.GetString(50560);
                    valueSql = string.Format(string.Concat(combinText), new object[IntConstants.GetInt(186792)]);

                    // Writes through a connection string made of ServerPrefix plus DbName, not the
                    // DbContext connection used above. The image bytes travel separately from the
                    // SQL text.
                    FileBytesStatement.Execute(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), valueSql, bytesId);
                    iResult += IntConstants.GetInt(186796);
                }

                entries = new DataTable();
                ids = string.Empty;
                // A new context is opened after the writes, so the select can see the rows they
                // added.
                using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    int count = model.ImageList.Count;
                    string[] selectText = new string[IntConstants.GetInt(186804)];
                    selectText[IntConstants.GetInt(186808)] = StringResources.GetString(6901070);
                    // The image count is written into the query text, so the select sizes its
                    // result from how many images were submitted.
                    selectText[IntConstants.GetInt(186812)] = count.ToString();
                    selectText[IntConstants.GetInt(186816)] = StringResources.GetString(6901093);
                    selectText[IntConstants.GetInt(186820)] = model.AccountBillID;
                    selectText[IntConstants.GetInt(186824)] = StringResources.GetString(1131170);
                    selectText[IntConstants.GetInt(186828)] = sql;
                    selectText[IntConstants.GetInt(186832)] = StringResources.GetString(6901305);
                    string selectSql = string.Format(string.Concat(selectText), new object[IntConstants.GetInt(186836)]);
                    commandTimeout = null;
                    entries = DapperExtensions.ExecuteDataTable(db, selectSql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(186840));
                    // When no rows come back, ids stays empty and is still passed to GetImageList.
                    if (entries.Rows.Count > IntConstants.GetInt(186844))
                    {
                        foreach (DataRow row in entries.Rows)
                        {
                            // Each row's id is followed by the same separator string, so the list
                            // ends with a trailing separator.
                            ids = string.Concat(ids, row[StringResources.GetString(192733)].ToString(), StringResources.GetString(102729));
                        }
                        char[] trimChars = new char[IntConstants.GetInt(186848)];
                        trimChars[IntConstants.GetInt(186852)] = (char)IntConstants.GetInt(186856);
                        // Trim strips the character in trimChars from both ends of the joined
                        // list.
                        ids = ids.Trim(trimChars);
                    }
                }
                // The success message is set before GetImageList runs. If that call throws, the
                // catch overwrites the message and the empty table is returned.
                Messsage = StringResources.GetString(6901342);
                dt = GetImageList(model.DbName, model.EditionName, model.AccountBillID, sql, model.CodeList, ids);
            }
            catch (Exception checkError)
            {
                Messsage = checkError.Message;
                return dt;
            }
            return dt;
        }


        /// <summary>
        /// T_98_维修配件设置(删除维修配件)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string Messsage = string.Empty;
            string strSql = string.Empty;
            string sql = string.Empty;
            // The separator that the submit method puts between ids (resource 102729) is replaced
            // with resource 102732. This happens before FileIDs is used in both the parameters and
            // the statement text.
            model.FileIDs = model.FileIDs.Replace(StringResources.GetString(102729), StringResources.GetString(102732));
            sql = pubFun.GetBase64HtmlDecode(model.BillType, model.DbName);
            object parameters;
            int? commandTimeout = null;
            CommandType? commandType = null;
            try
            {
                parameters = new { BillID = model.BillID, FileIDs = model.FileIDs };
                using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    // FileIDs is both formatted into the statement and passed as a parameter, so
                    // the resource text decides which of the two is actually used.
                    strSql = string.Format(StringResources.GetString(6901357), model.FileIDs);
                    commandTimeout = null;
                    commandType = null;
                    // Execute returns the affected-row count. Only a count above the configured
                    // threshold produces the first message, and zero or fewer rows give the
                    // second.
                    if (DapperExtensions.Execute(db, strSql, parameters, null, commandTimeout, commandType) > IntConstants.GetInt(186860))
                    {
                        Messsage = StringResources.GetString(6901653);
                    }
                    else
                    {
                        Messsage = StringResources.GetString(6901668);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including opening the connection, is reported only through the
                // returned string, never thrown to the caller.
                Messsage = ex.Message;
            }

            return Messsage;
        }

    }
}
