/*
 * Builds SQL text for mobile-client queries and runs it against the database named by ServerPrefix
 * plus the caller's DbName. Optional user, date and sign-type filters are escaped with
 * EscapeSqlText and spliced into templates. SQL fragments, column names, array sizes, indexes and
 * thresholds all come from StringResources and IntConstants lookups, so those tables define the
 * real query shape. BTypeCountByTakePhoto returns one field as a string, while the other two
 * methods return the filled DataTable. The sign-trip method can also attach a nested DataTable to
 * qualifying rows, taken from a second query for each row.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 拍照
        /// <summary>
        /// 获取拍照内容数量
        /// </summary>
        public string BTypeCountByTakePhoto(string EditionName, string DbName, string bdate, string edate, string userid, string loginid)
        {
            string strTableCnt = "";
            // Permission fragment for the requesting login, built by DataPermission over a
            // base-data type field that is chosen per EditionName; it becomes one of the pieces of
            // the final SQL.
            strTableCnt = DataPermission.Condition(this, DbName, StringResources.GetString(350686), string.Concat(StringResources.GetString(7401609), baseData.GraspBaseDataFieldTypeID(EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200352))), loginid);
            string strUserid = "";
            // The user filter is added only when the emptiness test on userid matches the
            // configured constant; userid is escaped and wrapped between two resource fragments.
            if ((string.IsNullOrEmpty(userid) ? 1 : 0) == IntConstants.GetInt(200356))
            {
                strUserid = string.Concat(strUserid, StringResources.GetString(7402733), EscapeSqlText(userid), StringResources.GetString(50560));
            }
            // When bdate is empty, the outcome is fixed by constant 200364; otherwise it depends
            // on whether edate is empty, compared with constant 200360.
            if ((string.IsNullOrEmpty(bdate) ? IntConstants.GetInt(200364) : ((string.IsNullOrEmpty(edate) ? 1 : 0) == IntConstants.GetInt(200360) ? 1 : 0)) != 0)
            {
                string[] strarrDate = new string[IntConstants.GetInt(200368)];
                // The earlier user filter is kept as one element of the array, so the date range
                // is combined with it rather than replacing it.
                strarrDate[IntConstants.GetInt(200372)] = strUserid;
                strarrDate[IntConstants.GetInt(200376)] = StringResources.GetString(7402770);
                strarrDate[IntConstants.GetInt(200380)] = EscapeSqlText(bdate);
                strarrDate[IntConstants.GetInt(200384)] = StringResources.GetString(350895);
                strarrDate[IntConstants.GetInt(200388)] = EscapeSqlText(edate);
                strarrDate[IntConstants.GetInt(200392)] = StringResources.GetString(350960);
                strUserid = string.Concat(strarrDate);
            }
            string strCondition = "";
            PublicHelper pc = new PublicHelper();
            // A login of "admin" in any letter case gets a template formatted with an array of
            // null arguments; any other login has its own loginid formatted into a different
            // template.
            if (string.Equals(loginid, "admin", StringComparison.OrdinalIgnoreCase))
            {
                strCondition = string.Format(StringResources.GetString(7402916), new object[IntConstants.GetInt(200396)]);
            }
            else
            {
                strCondition = string.Format(StringResources.GetString(7403031), loginid);
            }
            string[] strarrSql = new string[IntConstants.GetInt(200400)];
            strarrSql[IntConstants.GetInt(200404)] = StringResources.GetString(7404161);
            strarrSql[IntConstants.GetInt(200408)] = baseData.GraspBaseDataFieldID(EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200412));
            strarrSql[IntConstants.GetInt(200416)] = StringResources.GetString(6418405);
            strarrSql[IntConstants.GetInt(200420)] = strCondition;
            strarrSql[IntConstants.GetInt(200424)] = StringResources.GetString(6418405);
            strarrSql[IntConstants.GetInt(200428)] = strTableCnt;
            strarrSql[IntConstants.GetInt(200432)] = StringResources.GetString(7404785);
            // The joined pieces act as a composite format string whose placeholder receives the
            // user/date filter text, so a brace in any piece, including the permission and login
            // fragments, is read as format syntax.
            string strXml = string.Format(string.Concat(strarrSql), strUserid);
            // Runs the text against ServerPrefix plus DbName and takes the result table at the
            // index that the constant selects.
            DataTable dt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), strXml).Tables[IntConstants.GetInt(200436)];
            // Returns the named column of the selected row when the row count exceeds the constant
            // threshold; otherwise it returns a fallback resource string.
            if (dt.Rows.Count > IntConstants.GetInt(200440))
                return dt.Rows[IntConstants.GetInt(200444)][StringResources.GetString(7402712)].ToString();
            else
                return StringResources.GetString(44250);
        }
        #endregion
        #region 连续签到数返回
        /// <summary>
        /// Returns sign-in records filtered by an optional UserID and an optional SignDate,
        /// starting from a where seed read from resources and querying the database that
        /// model.DbName names.
        /// </summary>
        public DataTable GetUserSignLodeList(JsonClass.GetUserSignLodeList model)
        {
            string sbWhere = StringResources.GetString(2078432);
            if ((string.IsNullOrEmpty(model.UserID) ? 1 : 0) == IntConstants.GetInt(200448))
            {
                sbWhere = string.Concat(sbWhere, StringResources.GetString(7405221), EscapeSqlText(model.UserID), StringResources.GetString(50560));
            }
            if ((string.IsNullOrEmpty(model.SignDate) ? 1 : 0) == IntConstants.GetInt(200452))
            {
                sbWhere = string.Concat(sbWhere, StringResources.GetString(7405258), EscapeSqlText(model.SignDate), StringResources.GetString(350960));
            }
            // The accumulated where text fills the template's placeholder, and PhoneDb.Fill loads
            // the result into a fresh DataTable.
            string strXml = string.Format(StringResources.GetString(7405388), sbWhere);
            return PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), strXml.ToString(), new DataTable());
        }
        #endregion
        #region 签到轨迹（百度、高德、UC地图签到）
        /// <summary>
        /// Returns map sign-in trip rows filtered by user, date range and sign type; qualifying
        /// rows also carry a nested DataTable of detail rows.
        /// </summary>
        public DataTable GetBaiduSignTripBySignType(JsonClass.GetBaiduSignTripBySignType model)
        {
            string sbWhere = StringResources.GetString(7406528);
            if ((string.IsNullOrEmpty(model.UserID) ? 1 : 0) == IntConstants.GetInt(200456))
            {
                sbWhere = string.Concat(sbWhere, StringResources.GetString(6433503), EscapeSqlText(model.UserID), StringResources.GetString(50560));
            }
            // Same date test as in BTypeCountByTakePhoto: an empty BeginDate is decided by
            // constant 200464, and otherwise the emptiness of EndDate is compared with constant
            // 200460.
            if ((string.IsNullOrEmpty(model.BeginDate) ? IntConstants.GetInt(200464) : ((string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(200460) ? 1 : 0)) != 0)
            {
                string[] strarrWhere = new string[IntConstants.GetInt(200468)];
                strarrWhere[IntConstants.GetInt(200472)] = sbWhere;
                strarrWhere[IntConstants.GetInt(200476)] = StringResources.GetString(7406710);
                strarrWhere[IntConstants.GetInt(200480)] = EscapeSqlText(model.BeginDate);
                strarrWhere[IntConstants.GetInt(200484)] = StringResources.GetString(212666);
                strarrWhere[IntConstants.GetInt(200488)] = EscapeSqlText(model.EndDate);
                strarrWhere[IntConstants.GetInt(200492)] = StringResources.GetString(50560);
                sbWhere = string.Concat(strarrWhere);
            }
            // SignType is filtered only when it differs from this resource value, which therefore
            // acts as the no-filter marker; the comparison uses ordinal string equality.
            if (model.SignType != StringResources.GetString(152958))
            {
                sbWhere = string.Concat(sbWhere, StringResources.GetString(7406765), EscapeSqlText(model.SignType), StringResources.GetString(50560));
            }

            string[] strarrSql = new string[IntConstants.GetInt(200496)];
            strarrSql[IntConstants.GetInt(200500)] = StringResources.GetString(7406804);
            // Qualified field names come from QualifiedField.Build using pubcls and the edition,
            // so column naming varies with EditionName.
            strarrSql[IntConstants.GetInt(200504)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(194603));
            strarrSql[IntConstants.GetInt(200508)] = StringResources.GetString(7406911);
            strarrSql[IntConstants.GetInt(200512)] = QualifiedField.Build(pubcls, model.EditionName, StringResources.GetString(187664), StringResources.GetString(195080));
            strarrSql[IntConstants.GetInt(200516)] = StringResources.GetString(7406934);
            strarrSql[IntConstants.GetInt(200520)] = baseData.GraspBaseDataFieldID(model.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200524));
            strarrSql[IntConstants.GetInt(200528)] = StringResources.GetString(7407860);
            string strXml = string.Format(string.Concat(strarrSql), sbWhere);
            DataTable dt = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), strXml.ToString(), new DataTable());
            if (dt.Rows.Count > IntConstants.GetInt(200532))
            {
                // Adds a column typed as DataTable to hold the nested results; whether it is added
                // depends on the Contains check compared with a constant.
                if ((dt.Columns.Contains(StringResources.GetString(7408040)) ? 1 : 0) == IntConstants.GetInt(200536))
                    dt.Columns.Add(StringResources.GetString(7408040), System.Type.GetTypeFromHandle(typeof(DataTable).TypeHandle));
                for (int i = IntConstants.GetInt(200540); i < dt.Rows.Count; i += IntConstants.GetInt(200548))
                {
                    // Each visited row first gets an empty table, so a row that fails the check
                    // below still holds a DataTable instead of DBNull.
                    dt.Rows[i][StringResources.GetString(7408040)] = new DataTable();
                    if ((string.IsNullOrEmpty(dt.Rows[i][StringResources.GetString(7408067)].ToString()) ? 1 : 0) == IntConstants.GetInt(200544))
                    {
                        // The key column's text is formatted into a second query whose result
                        // replaces the empty table, which means one extra database round trip for
                        // each qualifying row.
                        strXml = string.Format(StringResources.GetString(7408102), dt.Rows[i][StringResources.GetString(7408067)].ToString());
                        DataTable dt2 = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), strXml.ToString(), new DataTable());
                        dt.Rows[i][StringResources.GetString(7408040)] = dt2;
                    }
                }
            }
            // When the row-count test fails, the table is returned as filled, without the nested
            // column.
            return dt;
        }
        #endregion
    }
}
