/*
 * Builds one SQL text for a day's sale rows, runs it, and returns the rows as
 * GetDaySalePTypeListData items. GetDaySaleList first picks an extra column from the account's
 * DBPath setting. It then builds a where string from the request fields, the account's class codes
 * and a data-permission condition. model.DataType picks one of three query shapes, and
 * model.GatherMode switches the amount and group columns and the closing text. The finished text
 * goes to DbContext.Query with no parameters, so all values are already part of the string.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 获取销售详情
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// The whole statement is built in memory before any connection is opened, and
        /// model.STypeID_ is overwritten along the way, so the caller's request object changes.
        /// </summary>
        public override List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model)
        {
            // Both stay null so the query call falls back to its own timeout and command type;
            // they are set to null again just before the call.
            int? commandTimeout = null;
            CommandType? commandType = null;
            string extraColumn = string.Empty;
            // Two specific DBPath values pick fixed choices for the extra column, and any other
            // value, including a missing setting, takes the last branch.
            string companySetting = AccountSetting.Get(model.DbName, "DBPath");
            if (companySetting == StringResources.GetString(401127))
            {
                extraColumn = StringResources.GetString(6455233);
            }
            else if (companySetting == StringResources.GetString(5989109))
            {
                // With this DBPath value nothing is inserted wherever extraColumn is joined into
                // the query below.
                extraColumn = "";
            }
            else
            {
                extraColumn = StringResources.GetString(6455266);
            }

            // Filters are appended to this base fragment in a fixed order: employee, store,
            // warehouse, class codes, then date.
            string sqlWhere = StringResources.GetString(2078432);
            // The empty test becomes 1 or 0 and is compared with a stored constant, so that
            // constant decides whether an empty or a filled ETypeID adds the filter; the same
            // pattern guards the warehouse, class-code and date filters.
            if ((string.IsNullOrEmpty(model.ETypeID) ? 1 : 0) == IntConstants.GetInt(253900))
            {
                // The fragment from TableFieldValue is appended as returned; its flag argument is
                // true only when the stored constant is nonzero.
                sqlWhere = string.Concat(sqlWhere, SqlCondition.TableFieldValue(this, IntConstants.GetInt(253904) != 0, StringResources.GetString(5769768), StringResources.GetString(194783), model.ETypeID));
            }
            // With no store given, the login's organisation codes take its place, and that value
            // is written back into the model.
            if (string.IsNullOrEmpty(model.STypeID_))
            {
                string orgCode = UserOrgCodes.GetOrgCodes(this, model.DbName, model.LoginID);
                model.STypeID_ = orgCode;
            }
            else
            {
                model.STypeID_ = model.STypeID_.Replace("'", "''");
            }
            // Unlike the other filters, the store filter is appended on every call, even if the
            // organisation codes come back empty.
            sqlWhere = string.Concat(sqlWhere, StringResources.GetString(6455299), model.STypeID_, StringResources.GetString(50560));
            if ((string.IsNullOrEmpty(model.KTypeID_) ? 1 : 0) == IntConstants.GetInt(253908))
            {
                // Single quotes are doubled before the warehouse value goes between the same
                // opening and closing fragments pattern used for the store.
                sqlWhere = string.Concat(sqlWhere, StringResources.GetString(6455348), model.KTypeID_.Replace("'", "''"), StringResources.GetString(50560));
            }
            // Class codes come from the account settings, not the request, and are closed with a
            // different fragment from the request-based filters.
            string classCodes = AccountSetting.Get(model.DbName, "PTypeClassCodes");
            if ((string.IsNullOrEmpty(classCodes) ? 1 : 0) == IntConstants.GetInt(253912))
            {
                sqlWhere = string.Concat(sqlWhere, StringResources.GetString(6455377), classCodes, StringResources.GetString(44828));
            }
            if ((string.IsNullOrEmpty(model.BillDate) ? 1 : 0) == IntConstants.GetInt(253916))
            {
                // The bill date is inserted as text with its quotes doubled, so its format is
                // whatever the caller sent.
                sqlWhere = string.Concat(sqlWhere, StringResources.GetString(6455410), model.BillDate.Replace("'", "''"), StringResources.GetString(50560));
            }

            // The three empty parts add nothing, so Ptypewhere is in effect only the
            // data-permission condition for this login.
            string Ptypewhere1 = "";
            string Ptypewhere2 = "";
            string Ptypewhere3 = "";
            string Ptypewhere4 = DataPermission.Condition(this, model.DbName, StringResources.GetString(350686), StringResources.GetString(6455441), model.LoginID);
            string Ptypewhere = string.Concat(Ptypewhere1, Ptypewhere2, Ptypewhere3, Ptypewhere4);

            // These defaults hold unless GatherMode matches the one value tested here; that same
            // test recurs below to add amountColumn a second time and to choose the closing text.
            string amountColumn = StringResources.GetString(6455476);
            string groupColumn = StringResources.GetString(6455535);
            if (model.GatherMode == StringResources.GetString(6455640))
            {
                amountColumn = StringResources.GetString(6455673);
                groupColumn = StringResources.GetString(6455722);
            }

            StringBuilder sql = new StringBuilder();
            // The first DataType value builds the query piece by piece: four blocks with the same
            // frame but different closing fragments, then two more blocks assembled from arrays.
            if (model.DataType == StringResources.GetString(46032))
            {
                sql.Append(string.Concat(StringResources.GetString(6455791), groupColumn, StringResources.GetString(6456021)));
                sql.Append(StringResources.GetString(1998685));
                sql.Append(string.Concat(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6456181)));
                sql.Append(StringResources.GetString(6456639));
                sql.Append(string.Concat(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6456810)));
                // In the gather mode amountColumn is inserted again here; otherwise an empty
                // string keeps the frame unchanged.
                sql.Append(string.Concat(StringResources.GetString(6456931), (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                sql.Append(StringResources.GetString(6448002));
                sql.Append(string.Concat(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6457202)));
                sql.Append(StringResources.GetString(6456639));
                sql.Append(string.Concat(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6457664)));
                sql.Append(string.Concat(StringResources.GetString(6456931), (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                sql.Append(StringResources.GetString(6448002));
                sql.Append(string.Concat(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6457787)));
                sql.Append(StringResources.GetString(6456639));
                sql.Append(string.Concat(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6458277)));
                sql.Append(string.Concat(StringResources.GetString(6456931), (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                sql.Append(StringResources.GetString(6448002));
                sql.Append(string.Concat(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6458398)));
                sql.Append(StringResources.GetString(6456639));
                sql.Append(string.Concat(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6458882)));
                sql.Append(string.Concat(StringResources.GetString(6456931), (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                sql.Append(StringResources.GetString(6448002));
                sql.Append(StringResources.GetString(6459044));
                sql.Append(StringResources.GetString(6459075));
                sql.Append(StringResources.GetString(6459591));

                // Array size and slot indexes come from stored constants, so they decide the order
                // of the pieces; string.Concat treats any unassigned (null) slot as empty.
                string[] firstParts = new string[IntConstants.GetInt(253920)];
                firstParts[IntConstants.GetInt(253924)] = StringResources.GetString(6459600);
                firstParts[IntConstants.GetInt(253928)] = amountColumn;
                firstParts[IntConstants.GetInt(253932)] = StringResources.GetString(6459697);
                firstParts[IntConstants.GetInt(253936)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn;
                firstParts[IntConstants.GetInt(253940)] = StringResources.GetString(6459967);
                sql.Append(string.Concat(firstParts));
                sql.Append(StringResources.GetString(6460072));

                string[] secondParts = new string[IntConstants.GetInt(253944)];
                secondParts[IntConstants.GetInt(253948)] = StringResources.GetString(6459600);
                secondParts[IntConstants.GetInt(253952)] = amountColumn;
                secondParts[IntConstants.GetInt(253956)] = StringResources.GetString(6460105);
                secondParts[IntConstants.GetInt(253960)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn;
                secondParts[IntConstants.GetInt(253964)] = StringResources.GetString(6459967);
                sql.Append(string.Concat(secondParts));

                sql.Append(StringResources.GetString(6460399));
                sql.Append(StringResources.GetString(6460424));
                sql.Append(StringResources.GetString(6460568));
                sql.Append(StringResources.GetString(6460645));
                sql.Append(StringResources.GetString(6461105));
                // The permission condition is placed before the where fragments, and both end up
                // in this one statement.
                sql.Append(Ptypewhere);
                // In the gather mode one more fragment follows the where text.
                sql.Append(string.Concat(StringResources.GetString(6461132), sqlWhere, StringResources.GetString(6461147), (model.GatherMode != StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281)));
            }
            else if (model.DataType == StringResources.GetString(6461328))
            {
                // The second DataType value fills one format string from an array; if the format
                // refers to an index at or beyond the array length, AppendFormat throws
                // FormatException.
                string sqlFormat = StringResources.GetString(6461337);
                object[] formatArgs = new object[IntConstants.GetInt(253968)];
                formatArgs[IntConstants.GetInt(253972)] = sqlWhere;
                formatArgs[IntConstants.GetInt(253976)] = extraColumn;
                formatArgs[IntConstants.GetInt(253980)] = Ptypewhere;
                formatArgs[IntConstants.GetInt(253984)] = amountColumn;
                formatArgs[IntConstants.GetInt(253988)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn;
                formatArgs[IntConstants.GetInt(253992)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281);
                formatArgs[IntConstants.GetInt(253996)] = groupColumn;
                sql.AppendFormat(sqlFormat, formatArgs);
            }
            else
            {
                // Any other DataType, including null, ends here; this format takes no group
                // column, so it must not refer to that slot.
                string sqlFormat = StringResources.GetString(6466755);
                object[] formatArgs = new object[IntConstants.GetInt(254000)];
                formatArgs[IntConstants.GetInt(254004)] = sqlWhere;
                formatArgs[IntConstants.GetInt(254008)] = extraColumn;
                formatArgs[IntConstants.GetInt(254012)] = Ptypewhere;
                formatArgs[IntConstants.GetInt(254016)] = amountColumn;
                formatArgs[IntConstants.GetInt(254020)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : amountColumn;
                formatArgs[IntConstants.GetInt(254024)] = (model.GatherMode != StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281);
                sql.AppendFormat(sqlFormat, formatArgs);
            }

            // The closing part again depends on GatherMode; both tails share one fragment in the
            // middle.
            if (model.GatherMode == StringResources.GetString(6455640))
            {
                sql.Append(StringResources.GetString(933885));
                sql.Append(StringResources.GetString(6479543));
                sql.Append(StringResources.GetString(6479761));
                sql.Append(StringResources.GetString(6479969));
                sql.Append(StringResources.GetString(6480377));
                sql.Append(StringResources.GetString(6480523));
                sql.Append(StringResources.GetString(6480562));
                sql.Append(StringResources.GetString(6480667));
                sql.Append(StringResources.GetString(6480857));
                sql.Append(StringResources.GetString(6480902));
                sql.Append(StringResources.GetString(6480965));
            }
            else
            {
                // Appending an empty string leaves the builder unchanged.
                sql.Append("");
                sql.Append(StringResources.GetString(6481022));
                sql.Append(StringResources.GetString(6481051));
                sql.Append(StringResources.GetString(6479761));
                sql.Append(StringResources.GetString(6481267));
                sql.Append(StringResources.GetString(1891127));
                sql.Append(StringResources.GetString(6481411));
                sql.Append(StringResources.GetString(6481518));
                sql.Append(StringResources.GetString(6481561));
                sql.Append(StringResources.GetString(6481602));
            }

            List<GetDaySalePTypeListData> GetDaySalePTypeList = new System.Collections.Generic.List<GetDaySalePTypeListData>();
            // The connection is opened only here and is disposed when the block ends, even if the
            // query throws.
            using (DbContext CB = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
            {
                string sqlText = sql.ToString();
                // A nonzero constant means buffered reading; ToList runs inside the using block,
                // so all rows are read before the connection is disposed.
                int buffered = IntConstants.GetInt(254028);
                commandTimeout = null;
                commandType = null;
                GetDaySalePTypeList = CB.Query<GetDaySalePTypeListData>(sqlText, param: null, transaction: null, buffered: buffered != 0, commandTimeout: commandTimeout, commandType: commandType).ToList();
            }
            // With no matching rows the list is empty; query errors are not caught here and reach
            // the caller.
            return GetDaySalePTypeList;
        }
    }
}
