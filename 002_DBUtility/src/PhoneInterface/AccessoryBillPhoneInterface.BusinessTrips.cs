/*
 * Builds SQL text by joining fragments from StringResources with request fields, then runs it
 * against a database whose connection string is ConnectionStrings.ServerPrefix() followed by the
 * request's DbName. Each method turns optional request fields into filter text, adds a permission
 * part from DataPermission.Condition or a login check, joins the statement and passes it to
 * DbHelperSQL.Query, PagedQuery.ReturnPagedTable or PhoneDb.Fill. The AccessoryBillPhoneInterface
 * method overrides a base member, while the business-trip and note queries are virtual on
 * BasePhoneInterface. The methods keep no fields, so each call builds its SQL only from its own
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DBUtility;
using static Model.JsonClass;
using System.Data;
using Singletons;


namespace DBUtility.PhoneInterface
{

    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {


        /// <summary>
        /// Builds one SQL string from an optional STypeID part and a main part, then returns the
        /// DataSet that DbHelperSQL.Query produces for it.
        /// </summary>
        public override DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            string strSql = "";
            string sqlQuest = "";
            string isHistory = string.Empty;
            // The 0/1 emptiness flag of KTypeID is compared with a constant. When they match,
            // KTypeID is wrapped between two fragments to form isHistory. Otherwise isHistory
            // stays empty and adds nothing to the main format call.
            if ((string.IsNullOrEmpty(model.KTypeID) ? 1 : 0) == IntConstants.GetInt(214420))
            {
                // The object array passed to string.Format has only null elements, and
                // string.Format formats a null argument as empty text.
                isHistory = string.Format(string.Concat(StringResources.GetString(8053989), model.KTypeID, StringResources.GetString(50560)), new object[IntConstants.GetInt(214424)]);
            }

            // The permission filter for this login and database is placed into the main statement
            // by the format call below.
            sqlQuest = DataPermission.Condition(this, model.DbName, StringResources.GetString(1898550), StringResources.GetString(8054022), model.LoginID);
            // This compares with "" instead of calling IsNullOrEmpty, so a null STypeID also takes
            // this branch and is formatted as empty text.
            if (model.STypeID != "")
            {
                // The ids from PTypeImageIds.Of(model) are joined with the resource separator. For
                // ids 3 and 7 the text is 3, the separator, then 7. The same call is made again
                // for the main part.
                strSql = string.Format(StringResources.GetString(8054041), model.STypeID, string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model)));
            }
            else
            {
                strSql = "";
            }
            // The main part is appended after any STypeID part, filled with the id list, the
            // permission filter and isHistory.
            strSql = string.Concat(strSql, string.Format(StringResources.GetString(8055957), string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model)), sqlQuest, isHistory));
            // The target database is chosen per request by appending DbName to the server prefix.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), strSql);
       }

    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 出差人员查询
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetBusinessTripData(GetBusinessTripDataObject Model, ref int count, int pageSize, int pageIndex)
        {

            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            string strWhere = "";
            string rightStr = string.Empty;
            // hasrRight starts from a constant and is replaced only when LoginID is present.
            bool hasrRight = IntConstants.GetInt(214364) != 0;
            if ((string.IsNullOrEmpty(Model.LoginID) ? 1 : 0) == IntConstants.GetInt(214368))
            {
                // The admin login is matched case-insensitively. Any other non-empty LoginID
                // produces rightStr, a fragment formatted with that login.
                hasrRight = string.Equals(Model.LoginID, "admin", StringComparison.OrdinalIgnoreCase);
                if (!hasrRight)
                {
                    rightStr = string.Format(StringResources.GetString(5926573), Model.LoginID);
                }
            }
            // When rightStr is set, it goes into the builder before every other fragment.
            if ((string.IsNullOrEmpty(rightStr) ? 1 : 0) == IntConstants.GetInt(214372))
            {
                sb.Append(rightStr);
            }
            // The date filters collect in strWhere instead of the builder because they are
            // inserted later, after the fixed fragments and the BTypeID/UserID part.
            if ((string.IsNullOrEmpty(Model.BeginDate) ? 1 : 0) == IntConstants.GetInt(214376))
            {
                strWhere = string.Concat(strWhere, string.Format(StringResources.GetString(5927161), Model.BeginDate));
            }
            if ((string.IsNullOrEmpty(Model.EndDate) ? 1 : 0) == IntConstants.GetInt(214380))
            {
                strWhere = string.Concat(strWhere, string.Format(StringResources.GetString(5927212), Model.EndDate));
            }
            sb.Append(StringResources.GetString(5927253));
            sb.Append(StringResources.GetString(5927441));
            sb.Append(StringResources.GetString(8053196));
            sb.Append(StringResources.GetString(5927849));
            sb.Append(StringResources.GetString(5928061));
            // This fragment depends on the hasrRight flag. A second fragment near the end is also
            // chosen by that flag.
            if ((hasrRight ? 1 : 0) == IntConstants.GetInt(214384))
            {
                sb.Append(StringResources.GetString(5928114));
            }
            sb.Append(StringResources.GetString(5928211));
            sb.Append(StringResources.GetString(5928236));
            sb.Append(StringResources.GetString(5928406));
            sb.Append(StringResources.GetString(5928489));
            sb.Append(StringResources.GetString(5928649));
            sb.Append(StringResources.GetString(5928887));
            sb.Append(StringResources.GetString(5929057));
            sb.Append(StringResources.GetString(8053442));
            sb.Append(StringResources.GetString(8053533));
            sb.Append(StringResources.GetString(8053713));

            // Three fragments, BTypeID and UserID are placed at constant indices and joined in
            // index order, so both values become part of the SQL text.
            string[] paramArray = new string[IntConstants.GetInt(214388)];
            paramArray[IntConstants.GetInt(214392)] = StringResources.GetString(8053853);
            paramArray[IntConstants.GetInt(214396)] = Model.BTypeID;
            paramArray[IntConstants.GetInt(214400)] = StringResources.GetString(5929610);
            paramArray[IntConstants.GetInt(214404)] = Model.UserID;
            paramArray[IntConstants.GetInt(214408)] = StringResources.GetString(5876603);
            sb.Append(string.Concat(paramArray));
            // strWhere is appended behind a fixed fragment. When neither date is given, only that
            // fragment is added.
            sb.Append(string.Concat(StringResources.GetString(58088), strWhere));
            sb.Append(StringResources.GetString(5929681));
            sb.Append(StringResources.GetString(5929742));
            sb.Append(StringResources.GetString(5929751));
            sb.Append(StringResources.GetString(5929802));
            sb.Append(StringResources.GetString(5929879));
            sb.Append(StringResources.GetString(5930229));
            if ((hasrRight ? 1 : 0) == IntConstants.GetInt(214412))
            {
                sb.Append(StringResources.GetString(5930272));
            }

            // Paging options for PagedQuery.ReturnPagedTable are stored under resource keys: a
            // constant-derived flag, pageIndex and pageSize. The new empty dt is passed along with
            // them.
            Dictionary<string, object> results = new Dictionary<string, object>();
            results.Add(StringResources.GetString(50911), IntConstants.GetInt(214416) != 0);
            results.Add(StringResources.GetString(50936), pageIndex);
            results.Add(StringResources.GetString(50957), pageSize);
            return PagedQuery.ReturnPagedTable(string.Concat(ConnectionStrings.ServerPrefix(), Model.DbName), sb.ToString(), dt, results);

        }
        public virtual DataTable LookBTypeNote(LookBTypeNoteRootObject m)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            // Each present field wraps its value between a fragment and a shared closing fragment.
            // Filters are added in the order BTypeID_, MemoTypeID, date range, State, UserID.
            if ((string.IsNullOrEmpty(m.BTypeID_) ? 1 : 0) == IntConstants.GetInt(214428))
            {
                strWhere = string.Concat(StringResources.GetString(5930309), m.BTypeID_, StringResources.GetString(51021));
            }
            if ((string.IsNullOrEmpty(m.MemoTypeID) ? 1 : 0) == IntConstants.GetInt(214432))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(5930350), m.MemoTypeID, StringResources.GetString(51021));
            }
            // Only BeginDate is tested, yet EndDate goes into the same range text. string.Concat
            // turns a null EndDate into empty text.
            if ((string.IsNullOrEmpty(m.BeginDate) ? 1 : 0) == IntConstants.GetInt(214436))
            {
                string[] paramArray = new string[IntConstants.GetInt(214440)];

                paramArray[IntConstants.GetInt(214444)] = strWhere;
                paramArray[IntConstants.GetInt(214448)] = StringResources.GetString(5930415);
                paramArray[IntConstants.GetInt(214452)] = m.BeginDate;
                paramArray[IntConstants.GetInt(214456)] = StringResources.GetString(5930448);
                paramArray[IntConstants.GetInt(214460)] = m.EndDate;
                paramArray[IntConstants.GetInt(214464)] = StringResources.GetString(51021);
                strWhere = string.Concat(paramArray);
            }
            if ((string.IsNullOrEmpty(m.State) ? 1 : 0) == IntConstants.GetInt(214468))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(5930483), m.State, StringResources.GetString(51021));
            }
            if ((string.IsNullOrEmpty(m.UserID) ? 1 : 0) == IntConstants.GetInt(214472))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(5930508), m.UserID, StringResources.GetString(51021));
            }

            // The permission condition for this login is later placed between fixed fragments in
            // the final statement.
            string strSql = DataPermission.Condition(this, m.DbName, StringResources.GetString(350686), StringResources.GetString(5921340), m.LoginID);

            string strSake = string.Empty;
            // LoginID is checked against two fixed names with Enumerable.Contains, which uses
            // case-sensitive ordinal string equality. The admin check in GetBusinessTripData
            // ignores case instead.
            string[] strType = new string[IntConstants.GetInt(214476)];
            strType[IntConstants.GetInt(214480)] = StringResources.GetString(194616);
            strType[IntConstants.GetInt(214484)] = StringResources.GetString(337809);
            if ((strType.Contains(m.LoginID) ? 1 : 0) == IntConstants.GetInt(214488))
            {
                strSake = string.Format(StringResources.GetString(5930581), m.LoginID);
            }

            // Seven pieces are placed at constant indices and joined in index order: fixed
            // fragments around strSake, the permission condition and strWhere. An empty strSake or
            // strWhere adds no text.
            string[] paramArray2 = new string[IntConstants.GetInt(214492)];
            paramArray2[IntConstants.GetInt(214496)] = StringResources.GetString(8066339);
            paramArray2[IntConstants.GetInt(214500)] = strSake;
            paramArray2[IntConstants.GetInt(214504)] = StringResources.GetString(5932747);
            paramArray2[IntConstants.GetInt(214508)] = strSql;
            paramArray2[IntConstants.GetInt(214512)] = StringResources.GetString(8067519);
            paramArray2[IntConstants.GetInt(214516)] = strWhere;
            paramArray2[IntConstants.GetInt(214520)] = StringResources.GetString(5933108);
            string strSql1 = string.Concat(paramArray2);

            // PhoneDb.Fill receives the per-request connection string, the joined SQL and the new
            // empty dt.
            return PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), strSql1, dt);
        }
    }
}
