/*
 * Builds SQL text from stored string resources and request model values, then runs it against a
 * database whose connection string is ServerPrefix followed by the model's DbName.
 * GetPTypeOnlineColligateData joins a data-permission filter and field conditions, adds an
 * optional STypeID-driven prefix query, and returns the combined result as a DataSet.
 * GetStockCargoAreaReport runs a totals query, returns the totals through its ref parameters, then
 * fetches one page of rows through PagedQuery using the same filter. GetPriceType maps one
 * resource code to another.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Runtime.Caching;
using System.Web;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using zlib;
using ICSharpCode.SharpZipLib.Zip;
using Singletons;

namespace DBUtility.PhoneInterface
{
    // ERPV3IITop_98_3
    public partial class ERPV3IITop_98_3 : BasePhoneInterface {
        public override DataSet GetPTypeOnlineColligateData(Model.JsonClass.GetPTypeImageRootListObject model) {
            string resultWhere = "";
            string resultWhere_NO1 = "";
            string resultWhere_NO2 = "";
            string resultwhere = string.Empty;
            // KTypeID is added first. The check below decides how PriceType is written: if the
            // KTypeID fragment came back empty, PriceType becomes the first fragment and is
            // table-qualified. Otherwise it is appended with FieldEquals.
            resultwhere = string.Concat(resultwhere, SqlCondition.TableFieldEquals(this, StringResources.GetString(5851068), StringResources.GetString(6165186), model.KTypeID));
            if (string.IsNullOrEmpty(resultwhere)) {
                resultwhere = string.Concat(resultwhere, SqlCondition.TableFieldEquals(this, StringResources.GetString(5851068), StringResources.GetString(6165207), model.PriceType));
            } else {
                resultwhere = string.Concat(resultwhere, SqlCondition.FieldEquals(this, StringResources.GetString(6165207), model.PriceType));
            }
            // This data-permission fragment for LoginID is placed ahead of the field conditions
            // when both are joined into the main query.
            resultWhere_NO2 = string.Concat(resultWhere_NO2, DataPermission.Condition(this, model.DbName, StringResources.GetString(1898550), StringResources.GetString(6165226), model.LoginID));
            // Only the empty string is compared here, so a null STypeID also enters this branch.
            if (model.STypeID != "") {
                resultWhere = string.Format(StringResources.GetString(6165247), model.STypeID);
                // The scalar from the STypeID lookup is turned into a string and passed through
                // SingletonHolder25.ComputeHash before it is used in the next query.
                resultWhere_NO1 = SingletonHolder25.ComputeHash(DbHelperSQL.GetSingle(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), resultWhere).ToString());
                // An empty value is replaced by a fallback resource string, so the format below
                // never receives an empty first argument.
                resultWhere_NO1 = (resultWhere_NO1 == "") ? StringResources.GetString(6032590) : resultWhere_NO1;
                // The image id list from PTypeImageIds.Of is joined with the same separator used
                // again in the main query, so both fragments work on the same ids.
                resultWhere = string.Format(StringResources.GetString(6165381), resultWhere_NO1, string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model)));
            } else {
                resultWhere = "";
            }
            // The main query is appended after any STypeID fragment. When STypeID is empty, the
            // final SQL is this fragment alone.
            resultWhere = string.Concat(resultWhere, string.Format(StringResources.GetString(9514805), string.Concat(resultWhere_NO2, resultwhere), string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model))));
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), resultWhere);
        }

        /// <summary>
        /// The parameter is reassigned, so typeKey keeps the original input for every comparison.
        /// Several inputs map to the same output: resources 337809 and 432847 both yield 44253. Any
        /// unmatched input returns resource 44250.
        /// </summary>
        private string GetPriceType(string priceType) {
            string typeKey = priceType;
            if (typeKey == StringResources.GetString(337809)) {
                priceType = StringResources.GetString(44253);
            } else if (typeKey == StringResources.GetString(432715)) {
                priceType = StringResources.GetString(152958);
            } else if (typeKey == StringResources.GetString(432726)) {
                priceType = StringResources.GetString(152972);
            } else if (typeKey == StringResources.GetString(432737)) {
                priceType = StringResources.GetString(46367);
            } else if (typeKey == StringResources.GetString(432748)) {
                priceType = StringResources.GetString(152997);
            } else if (typeKey == StringResources.GetString(432759)) {
                priceType = StringResources.GetString(46131);
            } else if (typeKey == StringResources.GetString(432770)) {
                priceType = StringResources.GetString(46077);
            } else if (typeKey == StringResources.GetString(432781)) {
                priceType = StringResources.GetString(46097);
            } else if (typeKey == StringResources.GetString(432792)) {
                priceType = StringResources.GetString(432913);
            } else if (typeKey == StringResources.GetString(432803)) {
                priceType = StringResources.GetString(432916);
            } else if (typeKey == StringResources.GetString(432814)) {
                priceType = StringResources.GetString(46027);
            } else if (typeKey == StringResources.GetString(432825)) {
                priceType = StringResources.GetString(46455);
            } else if (typeKey == StringResources.GetString(432836)) {
                priceType = StringResources.GetString(432921);
            } else if (typeKey == StringResources.GetString(432847)) {
                priceType = StringResources.GetString(44253);
            } else if (typeKey == StringResources.GetString(432858)) {
                priceType = StringResources.GetString(152958);
            } else if (typeKey == StringResources.GetString(432869)) {
                priceType = StringResources.GetString(152972);
            } else if (typeKey == StringResources.GetString(432880)) {
                priceType = StringResources.GetString(46367);
            } else if (typeKey == StringResources.GetString(432891)) {
                priceType = StringResources.GetString(152997);
            } else if (typeKey == StringResources.GetString(432902)) {
                priceType = StringResources.GetString(46131);
            } else {
                priceType = StringResources.GetString(44250);
            }
            return priceType;
        }

    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// SumQty and SumTotal are always reset at the start, then overwritten when the totals
        /// query returns rows. The DataTable returned holds only the requested page.
        /// </summary>
        public virtual DataTable GetStockCargoAreaReport(JsonClass.GetStockCargoAreaReportObject back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) {
            string whereSql = "";
            // An extra clause is chosen only for two specific KTypeID values, each combined with
            // one of two SortType values. Every other combination leaves whereSql empty.
            if (back.KTypeID == StringResources.GetString(53257)) {
                if (back.SortType == StringResources.GetString(44250)) {
                    whereSql = StringResources.GetString(6170011);
                }
                if (back.SortType == StringResources.GetString(44253)) {
                    whereSql = StringResources.GetString(6170046);
                }
            }
            if (back.KTypeID == StringResources.GetString(6057820)) {
                if (back.SortType == StringResources.GetString(44250)) {
                    whereSql = StringResources.GetString(6170083);
                }
                if (back.SortType == StringResources.GetString(44253)) {
                    whereSql = StringResources.GetString(6170122);
                }
            }
            // KTypeID and SortParam pass through EscapeSqlLiteral before being formatted into the
            // shared filter.
            string whereSql_AND = string.Format(StringResources.GetString(9517803), EscapeSqlLiteral(back.KTypeID), EscapeSqlLiteral(back.SortParam));
            // The object array holds only nulls, so string.Format fills each placeholder with an
            // empty string.
            string countSql = string.Format(StringResources.GetString(6173122), new object[IntConstants.GetInt(248952)]);
            string resultSql_And = string.Format(StringResources.GetString(6173356), new object[IntConstants.GetInt(248956)]);
            countSql = string.Concat(countSql, whereSql_AND);
            // These defaults remain in place when the totals query returns no rows.
            SumQty = StringResources.GetString(44250);
            SumTotal = StringResources.GetString(44250);
            DataTable dt = PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), countSql.ToString(), new DataTable());
            // The totals are read from a single row of the result, at the configured index.
            if (dt.Rows.Count > IntConstants.GetInt(248960)) {
                SumQty = dt.Rows[IntConstants.GetInt(248964)][StringResources.GetString(1761394)].ToString();
                SumTotal = dt.Rows[IntConstants.GetInt(248968)][StringResources.GetString(5753096)].ToString();
            }
            // whereSql_AND is applied to both the totals query and the page query, so the totals
            // describe the same rows that are paged. whereSql is added only to the page query.
            resultSql_And = string.Concat(resultSql_And, whereSql_AND, whereSql);
            System.Collections.Generic.Dictionary<string, object> SqlParameters = new Dictionary<string, object>();
            // PagedQuery receives three parameters: a flag derived from a configured integer being
            // non-zero, the page index and the page size.
            SqlParameters.Add(StringResources.GetString(50911), IntConstants.GetInt(248972) != 0);
            SqlParameters.Add(StringResources.GetString(50936), pageIndex);
            SqlParameters.Add(StringResources.GetString(50957), pageSize);
            return PagedQuery.ReturnPagedTable(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), resultSql_And.ToString(), new DataTable(), SqlParameters);
        }
    }
}
