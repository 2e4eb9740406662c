/*
 * Builds one SQL batch from the request model, runs it against the database named by DbName and
 * returns the resulting DataSet. GetPTypeOnlineColligateData first assembles a WHERE fragment from
 * KTypeID, PriceType and a data-permission condition tied to LoginID. When STypeID is set, it puts
 * a statement built from a scalar lookup on STypeID in front. It then appends the main statement,
 * filled with the combined conditions and the id list from PTypeImageIds.Of. GetPriceType is a
 * separate lookup that maps one code string to another resource string.
 */
using System.Data;
using System.Linq;
using System.Text;
using Model;
using DBUtility;
using System.Transactions;
using System.Data.OleDb;
using static Model.JsonClass;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 描述：BasePhoneInterface---98_3
    /// </summary>
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {


        /// <summary>
        /// apiWLB10-20产品链接图获取
        /// </summary>
        public override DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            string sql = "";
            string linkValue = "";
            string pictureWhere = "";
            // whereSql starts empty, so the emptiness test below reflects only what the KTypeID
            // condition produced.
            string whereSql = string.Empty;

            whereSql = string.Concat(whereSql, SqlCondition.TableFieldEquals(this,
                 StringResources.GetString(5851068),
                 StringResources.GetString(6165186),
                 model.KTypeID));

            // When the KTypeID condition yields nothing, the PriceType condition is written in its
            // table-qualified form; otherwise the plain field form is appended after the existing
            // text.
            if (string.IsNullOrEmpty(whereSql))
            {
                whereSql = string.Concat(whereSql, SqlCondition.TableFieldEquals(this,
                     StringResources.GetString(5851068),
                     StringResources.GetString(6165207),
                     model.PriceType));
            }
            else
            {
                whereSql = string.Concat(whereSql, SqlCondition.FieldEquals(this,
                     StringResources.GetString(6165207),
                     model.PriceType));
            }

            // The permission fragment is built separately because it is placed before whereSql
            // when both are joined into the final statement.
            pictureWhere = string.Concat(pictureWhere, DataPermission.Condition(this,
                                    model.DbName,
                                    StringResources.GetString(1898550),
                                    StringResources.GetString(6165226),
                                    model.LoginID));

            // A null STypeID also takes this branch, since null is not equal to "".
            if (model.STypeID != "")
            {
                sql = string.Format(StringResources.GetString(6165247), model.STypeID);
                // The scalar result of the STypeID query is turned into text and passed through
                // SingletonHolder25.ComputeHash. The connection string is ServerPrefix followed by
                // DbName, the same target as the final query.
                linkValue = SingletonHolder25.ComputeHash(DbHelperSQL.GetSingle(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sql).ToString());
                // An empty result is replaced by a fixed resource value, so the format below never
                // receives an empty link value.
                linkValue = linkValue == "" ? StringResources.GetString(6032590) : linkValue;
                // PTypeImageIds.Of(model) is joined with the resource separator here and again in
                // the final statement, so both parts get the same id list.
                sql = string.Format(StringResources.GetString(6165381),
                                    linkValue,
                                    string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model)));
            }
            else
            {
                // Without an STypeID the prefix statement is dropped, and only the main statement
                // below is run.
                sql = "";
            }

            //-------------组合成最终sql
            sql = string.Concat(sql, string.Format(StringResources.GetString(6167251),
                                    string.Concat(pictureWhere, whereSql),
                                    string.Join<int>(StringResources.GetString(102729), PTypeImageIds.Of(model))));

            // When both statements are present, they are sent together in a single Query call.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sql);
        }
        /// <summary>
        /// 获取价格类型
        /// </summary>
        private string GetPriceType(string priceType)
        {
            // code keeps the incoming value for the comparisons while priceType is overwritten
            // with the result. The checks run top to bottom and the first match wins. Several
            // codes share a result: the codes at 337809 and 432847 both give resource 44253, and
            // those at 432715 and 432858 both give 152958.
            string code = priceType;
            if (code == StringResources.GetString(337809))
            {
                priceType = StringResources.GetString(44253);
            }
            else if (code == StringResources.GetString(432715))
            {
                priceType = StringResources.GetString(152958);
            }
            else if (code == StringResources.GetString(432726))
            {
                priceType = StringResources.GetString(152972);
            }
            else if (code == StringResources.GetString(432737))
            {
                priceType = StringResources.GetString(46367);
            }
            else if (code == StringResources.GetString(432748))
            {
                priceType = StringResources.GetString(152997);
            }
            else if (code == StringResources.GetString(432759))
            {
                priceType = StringResources.GetString(46131);
            }
            else if (code == StringResources.GetString(432770))
            {
                priceType = StringResources.GetString(46077);
            }
            else if (code == StringResources.GetString(432781))
            {
                priceType = StringResources.GetString(46097);
            }
            else if (code == StringResources.GetString(432792))
            {
                priceType = StringResources.GetString(432913);
            }
            else if (code == StringResources.GetString(432803))
            {
                priceType = StringResources.GetString(432916);
            }
            else if (code == StringResources.GetString(432814))
            {
                priceType = StringResources.GetString(46027);
            }
            else if (code == StringResources.GetString(432825))
            {
                priceType = StringResources.GetString(46455);
            }
            else if (code == StringResources.GetString(432836))
            {
                priceType = StringResources.GetString(432921);
            }
            else if (code == StringResources.GetString(432847))
            {
                priceType = StringResources.GetString(44253);
            }
            else if (code == StringResources.GetString(432858))
            {
                priceType = StringResources.GetString(152958);
            }
            else if (code == StringResources.GetString(432869))
            {
                priceType = StringResources.GetString(152972);
            }
            else if (code == StringResources.GetString(432880))
            {
                priceType = StringResources.GetString(46367);
            }
            else if (code == StringResources.GetString(432891))
            {
                priceType = StringResources.GetString(152997);
            }
            else if (code == StringResources.GetString(432902))
            {
                priceType = StringResources.GetString(46131);
            }
            else
            {
                // Any code that matches none of the checks above falls back to this default value.
                priceType = StringResources.GetString(44250);
            }
            return priceType;
        }

    }
}
