/*
 * Attaches and deletes images for an account bill through a phone-facing interface. The submit
 * method first runs a parameterised count query for the bill and its code list, which can stop the
 * upload. It then resolves an account value and inserts one row per Base64 image, passing the
 * image bytes alongside SQL built from resource fragments. Finally it collects the stored values
 * for the bill into one delimited string and hands it to GetImageList for the returned table. The
 * delete method runs one statement over a list of file IDs and maps the affected-row count to a
 * message.
 */
namespace DBUtility.PhoneInterface
{
    using static Model.JsonClass;
using Singletons;
using System;
using System.Collections;
using System.Data;

    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// Returns the table built by GetImageList on success. If the first check stops the upload,
        /// or any step throws, it returns an empty table and the reason is in Messsage.
        /// </summary>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            string content = string.Empty;
            string errMessage = string.Empty;
            DataTable dtInfo = new DataTable();
            int result = IntConstants.GetInt(257788);
            byte[] data = EmptyBytes.Value;
            // The decoded AttachmentLocation is spliced directly into the lookup statement, into
            // every insert and into the final query.
            content = pubFun.GetBase64HtmlDecode(model.AttachmentLocation, model.DbName);
            System.Nullable<int> timeout = null;
            try
            {
                // Only the first query takes named Dapper parameters (AccountBillID, CodeList);
                // the later statements carry their values inside the SQL text.
                object p = new { AccountBillID = model.AccountBillID, CodeList = model.CodeList };
                using (DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    // The format arguments are an array of nulls, so any placeholder in the
                    // resource text formats as empty.
                    string req = string.Format(StringResources.GetString(6898071), new object[IntConstants.GetInt(257792)]);
                    DbContext conn = context;
                    string selectProcOrQuery = req;
                    object param = p;
                    timeout = null;
                    // The scalar from this query is compared against a constant limit; exceeding
                    // it returns before any image is written.
                    result = DapperExtensions.ExecuteSingle<int>(conn, IntConstants.GetInt(257796), selectProcOrQuery, param, null, timeout, (CommandType)IntConstants.GetInt(257800));
                    if (result > IntConstants.GetInt(257804))
                    {
                        Messsage = StringResources.GetString(6898631);
                        return dtInfo;
                    }
                    // Takes a single string result; when no value comes back, the empty default is
                    // used.
                    string sql = string.Format(StringResources.GetString(6898650), model.AccountBillID, content);

                    DbContext query = context;
                    string defaultValue = string.Empty;
                    string selectSql = sql;
                    timeout = null;
                    errMessage = DapperExtensions.ExecuteSingle<string>(query, defaultValue, selectSql, null, null, timeout, (CommandType)IntConstants.GetInt(257808));
                }
                // This fallback uses the raw AttachmentLocation, not the decoded content, together
                // with the database name.
                if (string.IsNullOrEmpty(errMessage))
                {
                    errMessage = BillTypeAccount.GetAccount(model.DbName, model.AttachmentLocation);
                }
                // Each ImageList entry yields one insert. Invalid Base64 makes FromBase64String
                // throw FormatException, which the outer catch turns into Messsage, so the method
                // stops at that image.
                for (int i = IntConstants.GetInt(257812); i < model.ImageList.Count; i += IntConstants.GetInt(257920))
                {
                    data = System.Convert.FromBase64String(model.ImageList[i]);
                    // Resource fragments alternate with values. content, AccountBillID,
                    // errMessage, CodeList and a timestamp each appear twice in the finished
                    // statement.
                    string[] sets = new string[IntConstants.GetInt(257816)];
                    sets[IntConstants.GetInt(257820)] = StringResources.GetString(6899386);
                    sets[IntConstants.GetInt(257824)] = content;
                    sets[IntConstants.GetInt(257828)] = StringResources.GetString(6123596);
                    sets[IntConstants.GetInt(257832)] = model.AccountBillID;
                    sets[IntConstants.GetInt(257836)] = StringResources.GetString(102732);
                    sets[IntConstants.GetInt(257840)] = errMessage;
                    sets[IntConstants.GetInt(257844)] = StringResources.GetString(42138);
                    int dateIndex = IntConstants.GetInt(257848);
                    DateTime now = DateTime.Now;
                    sets[dateIndex] = now.ToString(StringResources.GetString(102813));
                    sets[IntConstants.GetInt(257852)] = StringResources.GetString(6124272);
                    sets[IntConstants.GetInt(257856)] = model.CodeList;
                    sets[IntConstants.GetInt(257860)] = StringResources.GetString(6900068);
                    sets[IntConstants.GetInt(257864)] = content;
                    sets[IntConstants.GetInt(257868)] = StringResources.GetString(6900286);
                    sets[IntConstants.GetInt(257872)] = model.AccountBillID;
                    sets[IntConstants.GetInt(257876)] = StringResources.GetString(6125217);
                    sets[IntConstants.GetInt(257880)] = model.CodeList;
                    sets[IntConstants.GetInt(257884)] = StringResources.GetString(1881012);
                    sets[IntConstants.GetInt(257888)] = errMessage;
                    sets[IntConstants.GetInt(257892)] = StringResources.GetString(42138);
                    dateIndex = IntConstants.GetInt(257896);
                    // DateTime.Now is read again here, so the two timestamps in one insert can
                    // differ slightly.
                    now = DateTime.Now;
                    sets[dateIndex] = now.ToString(StringResources.GetString(102813));
                    sets[IntConstants.GetInt(257900)] = StringResources.GetString(6900846);
                    sets[IntConstants.GetInt(257904)] = content;
                    sets[IntConstants.GetInt(257908)] = StringResources.GetString(50560);
                    // Joining the fragments gives the complete statement; formatting with null
                    // arguments leaves it as built.
                    string cmdInsert = string.Format(string.Concat(sets), new object[IntConstants.GetInt(257912)]);
                    // The connection target is the server prefix joined with the database name,
                    // and the image bytes travel separately from the SQL text.
                    FileBytesStatement.Execute(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), cmdInsert, data);
                    result += IntConstants.GetInt(257916);
                }
                DataTable table = new DataTable();
                string strXml = string.Empty;
                DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
                try
                {
                    // The count of submitted images goes into the follow-up query along with the
                    // bill ID and the decoded content.
                    int l = model.ImageList.Count;
                    string[] parts = new string[IntConstants.GetInt(257924)];
                    parts[IntConstants.GetInt(257928)] = StringResources.GetString(6901070);
                    parts[IntConstants.GetInt(257932)] = l.ToString();
                    parts[IntConstants.GetInt(257936)] = StringResources.GetString(6901093);
                    parts[IntConstants.GetInt(257940)] = model.AccountBillID;
                    parts[IntConstants.GetInt(257944)] = StringResources.GetString(1131170);
                    parts[IntConstants.GetInt(257948)] = content;
                    parts[IntConstants.GetInt(257952)] = StringResources.GetString(6901305);
                    string sqlE = string.Format(string.Concat(parts), new object[IntConstants.GetInt(257956)]);
                    DbContext context2 = db;
                    string selectSql = sqlE;
                    timeout = null;
                    table = DapperExtensions.ExecuteDataTable(context2, selectSql, null, null, timeout, (CommandType)IntConstants.GetInt(257960));
                    if (table.Rows.Count > IntConstants.GetInt(257964))
                    {
                        IEnumerator rows = table.Rows.GetEnumerator();
                        try
                        {
                            // Each row's value is appended followed by a separator. For example,
                            // rows A and B with separator S give "ASBS" before the trim below.
                            while (rows.MoveNext())
                            {
                                DataRow row = (DataRow)rows.Current;
                                strXml = string.Concat(strXml, row[StringResources.GetString(192733)].ToString(), StringResources.GetString(102729));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = rows as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                        string text = strXml;
                        // The trim removes the configured character from both ends of the joined
                        // string, which can include a trailing separator.
                        char[] trimChars = new char[IntConstants.GetInt(257968)];
                        trimChars[IntConstants.GetInt(257972)] = (char)IntConstants.GetInt(257976);
                        strXml = text.Trim(trimChars);
                    }
                }
                finally
                {
                    // db is not in a using block, so this finally disposes it even when the query
                    // or row loop throws.
                    if (db != null)
                    {
                        db.Dispose();
                    }
                }
                // The success message is set before GetImageList runs; if that call throws, the
                // catch replaces it.
                Messsage = StringResources.GetString(6901342);
                dtInfo = GetImageList(model.DbName, model.EditionName, model.AccountBillID, content, model.CodeList, strXml);
            }
            catch (Exception exception)
            {
                // dtInfo is only reassigned by the GetImageList call, so any failure before it
                // completes returns the empty table.
                Messsage = exception.Message;
                return dtInfo;
            }
            return dtInfo;
        }

        /// <summary>
        /// Returns one of two resource messages depending on whether the statement affected more
        /// rows than a constant, or the exception message on failure.
        /// </summary>
        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string result = string.Empty;
            string query = string.Empty;
            string document = string.Empty;
            // The separator in FileIDs is swapped on the caller's model object, so the caller sees
            // the changed value.
            model.FileIDs = model.FileIDs.Replace(StringResources.GetString(102729), StringResources.GetString(102732));
            document = pubFun.GetBase64HtmlDecode(model.BillType, model.DbName);
            object o = null;
            System.Nullable<int> timeout = null;
            System.Nullable<CommandType> commandType = null;
            try
            {
                o = new { BillID = model.BillID, FileIDs = model.FileIDs };
                using (DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    // The ID list goes into the SQL text, and BillID and FileIDs are also supplied
                    // as named parameters.
                    query = string.Format(StringResources.GetString(6901357), model.FileIDs);
                    DbContext conn = context;
                    string sql = query;
                    object param = o;
                    timeout = null;
                    System.Nullable<int> commandTimeout = timeout;
                    commandType = null;
                    // Execute returns the affected-row count, which selects the message below.
                    int ids = DapperExtensions.Execute(conn, sql, param, null, commandTimeout, commandType);

                    if (ids > IntConstants.GetInt(257980))
                    {
                        result = StringResources.GetString(6901653);
                    }
                    else
                    {
                        result = StringResources.GetString(6901668);
                    }
                }
            }
            catch (Exception exception)
            {
                // On failure, callers receive the exception text in place of either resource
                // message.
                result = exception.Message;
            }
            return result;
        }
    }
}
