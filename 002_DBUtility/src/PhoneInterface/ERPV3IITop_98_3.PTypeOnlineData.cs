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
            resultwhere = Sextant.Concat(resultwhere, AmberIndex.GetMemTermDataAuthSQL(this, StringResources.GetString(5851068), StringResources.GetString(6165186), InstanceHolder1373.GetToken(model)));
            if (InstanceHolder0998.IsNotNullOrEmpty(resultwhere)) {
                resultwhere = Sextant.Concat(resultwhere, AmberIndex.GetMemTermDataAuthSQL(this, StringResources.GetString(5851068), StringResources.GetString(6165207), InstanceHolder0776.GetToken(model)));
            } else {
                resultwhere = Sextant.Concat(resultwhere, SharedInstance41.GetTermDataAuthSQL(this, StringResources.GetString(6165207), InstanceHolder0776.GetToken(model)));
            }
            resultWhere_NO2 = Sextant.Concat(resultWhere_NO2, EmptyHolder138.GetDataAuthSQL(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898550), StringResources.GetString(6165226), TimerCallbackHolder.GetRemark(model)));
            if (SelfHolder0142.AreNotEqual(InstanceHolder0579.GetB1ProName(model), "")) {
                resultWhere = SingletonHolder0258.BuildParameterName(StringResources.GetString(6165247), InstanceHolder0579.GetB1ProName(model));
                resultWhere_NO1 = SingletonHolder25.ComputeHash(ObjectToStringConverter.Hash(HarborQueue.ExecuteScalar(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), resultWhere)));
                resultWhere_NO1 = InstanceHolder0806.AreEqual(resultWhere_NO1, "") ? StringResources.GetString(6032590) : resultWhere_NO1;
                resultWhere = Holder0652.Format(StringResources.GetString(6165381), resultWhere_NO1, string.Join<int>(StringResources.GetString(102729), SingletonHolder0543.GetBrandId(model)));
            } else {
                resultWhere = "";
            }
            resultWhere = Sextant.Concat(resultWhere, Holder0652.Format(StringResources.GetString(9514805), Sextant.Concat(resultWhere_NO2, resultwhere), string.Join<int>(StringResources.GetString(102729), SingletonHolder0543.GetBrandId(model))));
            return Marker126.QueryDataSet(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), resultWhere);
        }

        private string GetPriceType(string priceType) {
            string typeKey = priceType;
            if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(337809))) {
                priceType = StringResources.GetString(44253);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432715))) {
                priceType = StringResources.GetString(152958);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432726))) {
                priceType = StringResources.GetString(152972);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432737))) {
                priceType = StringResources.GetString(46367);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432748))) {
                priceType = StringResources.GetString(152997);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432759))) {
                priceType = StringResources.GetString(46131);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432770))) {
                priceType = StringResources.GetString(46077);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432781))) {
                priceType = StringResources.GetString(46097);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432792))) {
                priceType = StringResources.GetString(432913);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432803))) {
                priceType = StringResources.GetString(432916);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432814))) {
                priceType = StringResources.GetString(46027);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432825))) {
                priceType = StringResources.GetString(46455);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432836))) {
                priceType = StringResources.GetString(432921);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432847))) {
                priceType = StringResources.GetString(44253);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432858))) {
                priceType = StringResources.GetString(152958);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432869))) {
                priceType = StringResources.GetString(152972);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432880))) {
                priceType = StringResources.GetString(46367);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432891))) {
                priceType = StringResources.GetString(152997);
            } else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432902))) {
                priceType = StringResources.GetString(46131);
            } else {
                priceType = StringResources.GetString(44250);
            }
            return priceType;
        }

    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetStockCargoAreaReport(JsonClass.GetStockCargoAreaReportObject back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) {
            string whereSql = "";
            if (InstanceHolder0806.AreEqual(SingletonHolder0054.GetWarehId(back), StringResources.GetString(53257))) {
                if (InstanceHolder0806.AreEqual(SingletonHolder0839.GetStatType(back), StringResources.GetString(44250))) {
                    whereSql = StringResources.GetString(6170011);
                }
                if (InstanceHolder0806.AreEqual(SingletonHolder0839.GetStatType(back), StringResources.GetString(44253))) {
                    whereSql = StringResources.GetString(6170046);
                }
            }
            if (InstanceHolder0806.AreEqual(SingletonHolder0054.GetWarehId(back), StringResources.GetString(6057820))) {
                if (InstanceHolder0806.AreEqual(SingletonHolder0839.GetStatType(back), StringResources.GetString(44250))) {
                    whereSql = StringResources.GetString(6170083);
                }
                if (InstanceHolder0806.AreEqual(SingletonHolder0839.GetStatType(back), StringResources.GetString(44253))) {
                    whereSql = StringResources.GetString(6170122);
                }
            }
            string whereSql_AND = Holder0652.Format(StringResources.GetString(9517803), InstanceHolder0549.GetWarehIds(back), StatTypemsHolder.GetStatTypems(back));
            string countSql = InstanceHolder11810.Format(StringResources.GetString(6173122), ObjectArrayFactory.CreateArray(IntConstants.GetInt(248952)));
            string resultSql_And = InstanceHolder11810.Format(StringResources.GetString(6173356), ObjectArrayFactory.CreateArray(IntConstants.GetInt(248956)));
            countSql = Sextant.Concat(countSql, whereSql_AND);
            SumQty = StringResources.GetString(44250);
            SumTotal = StringResources.GetString(44250);
            DataTable dt = DuneProbe.QueryTable(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), ObjectToStringConverter.Hash(countSql), SingletonHolder0325.CreateDataTable());
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(248960)) {
                SumQty = ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(248964)), StringResources.GetString(1761394)));
                SumTotal = ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(248968)), StringResources.GetString(5753096)));
            }
            resultSql_And = SingletonHolder332.FormatMessage(resultSql_And, whereSql_AND, whereSql);
            System.Collections.Generic.Dictionary<string, object> SqlParameters = Holder1224.CreateParameters();
            StaticHolder054.Add(SqlParameters, StringResources.GetString(50911), IntConstants.GetInt(248972) != 0);
            StaticHolder054.Add(SqlParameters, StringResources.GetString(50936), pageIndex);
            StaticHolder054.Add(SqlParameters, StringResources.GetString(50957), pageSize);
            return InstanceHolder14412.QueryForPage(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), ObjectToStringConverter.Hash(resultSql_And), SingletonHolder0325.CreateDataTable(), SqlParameters);
        }
    }
}
