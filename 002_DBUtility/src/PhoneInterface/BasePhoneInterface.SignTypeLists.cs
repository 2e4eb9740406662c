/*
 * Adds four query methods to BasePhoneInterface that read from a per-request database named by the
 * model's DbName and return either tables or a HashObject. Query text and many comparison values
 * are fetched at run time from StringResources and IntConstants, so each statement is assembled
 * from numbered pieces rather than literals. Model text fields spliced into filters pass through
 * EscapeSqlText first. GetListByUserSignType runs two queries in sequence and bundles both
 * results, while DownLoadGoodsStocksDB copies its query rows through SQLiteFill to a
 * caller-supplied connection.
 */
using static Model.JsonClass;
using System;
using System.Data;
using RALMEVEL.HashObject;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Builds a filtered count query and a filtered list query against the same database, runs
        /// them one after the other, and returns both result tables wrapped in a single HashObject.
        /// </summary>
        public HashObject GetListByUserSignType(GetBaiduSignBySignTypeRootObject model)
        {
            // Collects both result sets under separate keys; it becomes the payload of the object
            // returned at the end.
            HashObject hashObject = new RALMEVEL.HashObject.HashObject();
            string strWhere = StringResources.GetString(7408398);
            // The emptiness test yields 1 or 0 and is compared with a looked-up constant, so
            // whether an empty or a non-empty UserID adds the filter depends on that constant.
            if ((string.IsNullOrEmpty(model.UserID) ? 1 : 0) == IntConstants.GetInt(200552))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(6433503), EscapeSqlText(model.UserID), StringResources.GetString(50560));
            }
            // If BeginDate is empty, the looked-up constant decides on its own; otherwise
            // EndDate's emptiness flag (1 empty, 0 not) is compared with another constant, giving
            // 1 on a match and 0 otherwise.
            int userCondition = string.IsNullOrEmpty(model.BeginDate)
                ? IntConstants.GetInt(200560)
                : ((string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(200556) ? 1 : 0);
            // A nonzero value appends a range filter built from both escaped dates to the
            // accumulated where text.
            if (userCondition != 0)
            {
                string[] strArray = new string[IntConstants.GetInt(200564)];
                strArray[IntConstants.GetInt(200568)] = strWhere;
                strArray[IntConstants.GetInt(200572)] = StringResources.GetString(7408449);
                strArray[IntConstants.GetInt(200576)] = EscapeSqlText(model.BeginDate);
                strArray[IntConstants.GetInt(200580)] = StringResources.GetString(350895);
                strArray[IntConstants.GetInt(200584)] = EscapeSqlText(model.EndDate);
                strArray[IntConstants.GetInt(200588)] = StringResources.GetString(7273618);
                strWhere = string.Concat(strArray);
            }
            // Any SignType not equal to the looked-up string, null included, adds a sign-type
            // filter.
            if (model.SignType != StringResources.GetString(152958))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(7406765), EscapeSqlText(model.SignType), StringResources.GetString(50560));
            }

            // Column names come from QualifiedField.Build and GraspBaseDataFieldID, both keyed by
            // EditionName, so different editions can yield different field names in the same
            // query.
            string[] countParts = new string[IntConstants.GetInt(200592)];
            countParts[IntConstants.GetInt(200596)] = StringResources.GetString(7406804);
            countParts[IntConstants.GetInt(200600)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(194603));
            countParts[IntConstants.GetInt(200604)] = StringResources.GetString(7406911);
            countParts[IntConstants.GetInt(200608)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(195080));
            countParts[IntConstants.GetInt(200612)] = StringResources.GetString(7406934);
            countParts[IntConstants.GetInt(200616)] = baseData.GraspBaseDataFieldID(model.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200620));
            countParts[IntConstants.GetInt(200624)] = StringResources.GetString(7408597);
            // strWhere is the only format argument, so the concatenated template may reference
            // only index 0; a higher index would raise FormatException.
            string sqlStr = string.Format(string.Concat(countParts), strWhere);
            // The connection string is the server prefix plus DbName, so the target database is
            // chosen per request.
            DataTable tableData = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlStr.ToString(), new DataTable());
            hashObject.Add(StringResources.GetString(7408779), RALMEVEL.HashObject.HashObject.NewByDataTable(tableData));

            // Resets the where text so the list query does not inherit the count query's filters.
            strWhere = StringResources.GetString(2078432);
            // Both filters start empty, so when no date range applies the Format call below fills
            // their placeholders with empty strings.
            string firstFilter = "";
            string secondFilter = "";
            if ((string.IsNullOrEmpty(model.UserID) ? 1 : 0) == IntConstants.GetInt(200628))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(7408804), EscapeSqlText(model.UserID), StringResources.GetString(50560));
            }
            // Same shape as userCondition but with different constants, so the two queries can
            // decide independently whether to filter by date.
            int listCondition = string.IsNullOrEmpty(model.BeginDate)
                ? IntConstants.GetInt(200636)
                : ((string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(200632) ? 1 : 0);
            if (listCondition != 0)
            {
                // Both filters wrap the same escaped dates but start with different leading
                // pieces, letting the template apply the range in two places.
                string[] firstParts = new string[IntConstants.GetInt(200640)];
                firstParts[IntConstants.GetInt(200644)] = firstFilter;
                firstParts[IntConstants.GetInt(200648)] = StringResources.GetString(7408839);
                firstParts[IntConstants.GetInt(200652)] = EscapeSqlText(model.BeginDate);
                firstParts[IntConstants.GetInt(200656)] = StringResources.GetString(7408977);
                firstParts[IntConstants.GetInt(200660)] = EscapeSqlText(model.EndDate);
                firstParts[IntConstants.GetInt(200664)] = StringResources.GetString(7273618);
                firstFilter = string.Concat(firstParts);
                string[] secondParts = new string[IntConstants.GetInt(200668)];
                secondParts[IntConstants.GetInt(200672)] = secondFilter;
                secondParts[IntConstants.GetInt(200676)] = StringResources.GetString(7273480);
                secondParts[IntConstants.GetInt(200680)] = EscapeSqlText(model.BeginDate);
                secondParts[IntConstants.GetInt(200684)] = StringResources.GetString(7408977);
                secondParts[IntConstants.GetInt(200688)] = EscapeSqlText(model.EndDate);
                secondParts[IntConstants.GetInt(200692)] = StringResources.GetString(7273618);
                secondFilter = string.Concat(secondParts);
            }

            string[] queryParts = new string[IntConstants.GetInt(200696)];
            queryParts[IntConstants.GetInt(200700)] = StringResources.GetString(7238495);
            queryParts[IntConstants.GetInt(200704)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(194603));
            queryParts[IntConstants.GetInt(200708)] = StringResources.GetString(7409046);
            queryParts[IntConstants.GetInt(200712)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(195080));
            queryParts[IntConstants.GetInt(200716)] = StringResources.GetString(7409075);
            queryParts[IntConstants.GetInt(200720)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(433339));
            queryParts[IntConstants.GetInt(200724)] = StringResources.GetString(7409108);
            queryParts[IntConstants.GetInt(200728)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(187675));
            queryParts[IntConstants.GetInt(200732)] = StringResources.GetString(7409211);
            queryParts[IntConstants.GetInt(200736)] = baseData.GraspBaseDataFieldID(model.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200740));
            queryParts[IntConstants.GetInt(200744)] = StringResources.GetString(7409761);
            queryParts[IntConstants.GetInt(200748)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(194716));
            queryParts[IntConstants.GetInt(200752)] = StringResources.GetString(7410955);
            queryParts[IntConstants.GetInt(200756)] = baseData.GraspBaseDataFieldID(model.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200760));
            queryParts[IntConstants.GetInt(200764)] = StringResources.GetString(7411159);
            // The where text is spliced into the template itself rather than passed as an
            // argument, so Format also parses it, while firstFilter and secondFilter fill indices
            // 0 and 1.
            queryParts[IntConstants.GetInt(200768)] = strWhere;
            queryParts[IntConstants.GetInt(200772)] = StringResources.GetString(7411248);
            sqlStr = string.Format(string.Concat(queryParts), firstFilter, secondFilter);
            tableData = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlStr.ToString(), new DataTable());
            hashObject.Add(StringResources.GetString(7411448), RALMEVEL.HashObject.HashObject.NewByDataTable(tableData));
            // Wraps the keyed result sets as the payload of a new HashObject, together with a
            // looked-up string and two empty strings.
            return RALMEVEL.HashObject.HashObject.Create(new RALMEVEL.HashObject.HashObject(), StringResources.GetString(44253), "", "", hashObject);
        }

        /// <summary>
        /// 获取功能详情
        /// </summary>
        public DataTable GetFunctionHelpDescription(GetFunctionHelpDescriptionObject  Model)
        {
            // Fetches a help description row set for the named function from the request's
            // database.
            try
            {
                string con = string.Concat(StringResources.GetString(7411479), EscapeSqlText(Model.FunctionName), StringResources.GetString(7411713));
                DataTableCollection returndt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), Model.DbName), con).Tables;
                // Returns one table of the query result, picked by a looked-up index; if that
                // index exceeds the table count, the indexer throws, and the catch below rewraps
                // the error.
                return returndt[IntConstants.GetInt(200776)];
            }
            catch (Exception e)
            {
                // Rewraps any failure with the same message, keeping the original exception as
                // InnerException.
                throw new Exception(e.Message, e);
            }
           
        }

        public bool DownLoadGoodsStocksDB(PubInterModel Model,string ConnectStr )
        {
            DataTable dt = new DataTable();
            // This starting value is overwritten by the fill result two lines down.
            bool result = IntConstants.GetInt(200780) != 0;
            // Uses PhoneDb.ConnectionString rather than the server-prefix concatenation the other
            // methods use, and takes the first table of the result.
            dt = DbHelperSQL.Query(PhoneDb.ConnectionString(Model.DbName), StringHolder.Text).Tables[0];
            // Copies the queried rows into the target store named by ConnectStr, under a looked-up
            // table name.
            result = SQLiteFill.SQLiteDataFill(dt, StringResources.GetString(5461836), ConnectStr);
            // The fill result is turned into 1 or 0 and compared with a constant; the method then
            // returns one of two looked-up booleans rather than the fill result directly.
            if ((result ? 1 : 0) == IntConstants.GetInt(200784))
            {
                return IntConstants.GetInt(200788) != 0;
            }
            return IntConstants.GetInt(200792) != 0;
        }

        /// <summary>
        /// 获取学年时间表
        /// </summary>
        /// <returns></returns>
        public DataTable GetTaskScheduleYearList(GetTaskScheduleYearListObject back)
        {
            // The argument array holds only nulls, which string.Format renders as empty strings,
            // so every placeholder in the template comes out blank.
            string whereStr = string.Format(StringResources.GetString(7411748), new object[IntConstants.GetInt(200796)]);
            DataTable TaskScheduleYearList = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), whereStr.ToString(), new DataTable());
            return TaskScheduleYearList;
        }
    }
}
