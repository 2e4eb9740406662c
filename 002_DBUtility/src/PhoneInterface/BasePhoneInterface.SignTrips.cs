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
            strTableCnt = EmptyHolder138.GetTableSql(this, DbName, StringResources.GetString(350686), Sextant.Concat(StringResources.GetString(7401609), InstanceHolder1188.GetFieldName(baseData, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200352))), loginid);
            string strUserid = "";
            if ((InstanceHolder0998.IsEmpty(userid) ? 1 : 0) == IntConstants.GetInt(200356))
            {
                strUserid = Singleton095.AppendCondition(strUserid, StringResources.GetString(7402733), EscapeSqlText(userid), StringResources.GetString(50560));
            }
            if ((InstanceHolder0998.IsEmpty(bdate) ? IntConstants.GetInt(200364) : ((InstanceHolder0998.IsEmpty(edate) ? 1 : 0) == IntConstants.GetInt(200360) ? 1 : 0)) != 0)
            {
                string[] strarrDate = StringArrayFactory.CreateArray(IntConstants.GetInt(200368));
                strarrDate[IntConstants.GetInt(200372)] = strUserid;
                strarrDate[IntConstants.GetInt(200376)] = StringResources.GetString(7402770);
                strarrDate[IntConstants.GetInt(200380)] = EscapeSqlText(bdate);
                strarrDate[IntConstants.GetInt(200384)] = StringResources.GetString(350895);
                strarrDate[IntConstants.GetInt(200388)] = EscapeSqlText(edate);
                strarrDate[IntConstants.GetInt(200392)] = StringResources.GetString(350960);
                strUserid = LumenSentinel.Join(strarrDate);
            }
            string strCondition = "";
            PublicHelper pc = PubClsFactory.Create();
            if (SharedHolder85.Check(pc, DbName, loginid))
            {
                strCondition = InstanceHolder11810.Format(StringResources.GetString(7402916), ObjectArrayFactory.CreateArray(IntConstants.GetInt(200396)));
            }
            else
            {
                strCondition = SingletonHolder0258.BuildParameterName(StringResources.GetString(7403031), loginid);
            }
            string[] strarrSql = StringArrayFactory.CreateArray(IntConstants.GetInt(200400));
            strarrSql[IntConstants.GetInt(200404)] = StringResources.GetString(7404161);
            strarrSql[IntConstants.GetInt(200408)] = InstanceHolder015.GetTableName(baseData, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(200412));
            strarrSql[IntConstants.GetInt(200416)] = StringResources.GetString(6418405);
            strarrSql[IntConstants.GetInt(200420)] = strCondition;
            strarrSql[IntConstants.GetInt(200424)] = StringResources.GetString(6418405);
            strarrSql[IntConstants.GetInt(200428)] = strTableCnt;
            strarrSql[IntConstants.GetInt(200432)] = StringResources.GetString(7404785);
            string strXml = SingletonHolder0258.BuildParameterName(LumenSentinel.Join(strarrSql), strUserid);
            DataTable dt = InstanceHolder11613.GetTable(SelfHolder1112.ExecuteDataSet(Marker126.CreateCommand(SharedHolder100.Combine(MarkerType048.Combine(), DbName), strXml)), IntConstants.GetInt(200436));
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(200440))
                return ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(200444)), StringResources.GetString(7402712)));
            else
                return StringResources.GetString(44250);
        }
        #endregion
        #region 连续签到数返回
        public DataTable GetUserSignLodeList(JsonClass.GetUserSignLodeList model)
        {
            string sbWhere = StringResources.GetString(2078432);
            if ((InstanceHolder0998.IsEmpty(Holder1472.GetCompanyId(model)) ? 1 : 0) == IntConstants.GetInt(200448))
            {
                sbWhere = Singleton095.AppendCondition(sbWhere, StringResources.GetString(7405221), EscapeSqlText(Holder1472.GetCompanyId(model)), StringResources.GetString(50560));
            }
            if ((InstanceHolder0998.IsEmpty(InstanceHolder0024.GetUid(model)) ? 1 : 0) == IntConstants.GetInt(200452))
            {
                sbWhere = Singleton095.AppendCondition(sbWhere, StringResources.GetString(7405258), EscapeSqlText(InstanceHolder0024.GetUid(model)), StringResources.GetString(350960));
            }
            string strXml = SingletonHolder0258.BuildParameterName(StringResources.GetString(7405388), sbWhere);
            return DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), ObjectToStringConverter.Hash(strXml), SingletonHolder0325.CreateDataTable());
        }
        #endregion
        #region 签到轨迹（百度、高德、UC地图签到）
        public DataTable GetBaiduSignTripBySignType(JsonClass.GetBaiduSignTripBySignType model)
        {
            string sbWhere = StringResources.GetString(7406528);
            if ((InstanceHolder0998.IsEmpty(SingletonHolder0082.GetCompanyId(model)) ? 1 : 0) == IntConstants.GetInt(200456))
            {
                sbWhere = Singleton095.AppendCondition(sbWhere, StringResources.GetString(6433503), EscapeSqlText(SingletonHolder0082.GetCompanyId(model)), StringResources.GetString(50560));
            }
            if ((InstanceHolder0998.IsEmpty(InstanceHolder0728.GetFuzId(model)) ? IntConstants.GetInt(200464) : ((InstanceHolder0998.IsEmpty(SingletonHolder1186.GetUserId(model)) ? 1 : 0) == IntConstants.GetInt(200460) ? 1 : 0)) != 0)
            {
                string[] strarrWhere = StringArrayFactory.CreateArray(IntConstants.GetInt(200468));
                strarrWhere[IntConstants.GetInt(200472)] = sbWhere;
                strarrWhere[IntConstants.GetInt(200476)] = StringResources.GetString(7406710);
                strarrWhere[IntConstants.GetInt(200480)] = EscapeSqlText(InstanceHolder0728.GetFuzId(model));
                strarrWhere[IntConstants.GetInt(200484)] = StringResources.GetString(212666);
                strarrWhere[IntConstants.GetInt(200488)] = EscapeSqlText(SingletonHolder1186.GetUserId(model));
                strarrWhere[IntConstants.GetInt(200492)] = StringResources.GetString(50560);
                sbWhere = LumenSentinel.Join(strarrWhere);
            }
            if (SelfHolder0142.Differs(SignTypeReader.GetSignType(model), StringResources.GetString(152958)))
            {
                sbWhere = Singleton095.AppendCondition(sbWhere, StringResources.GetString(7406765), EscapeSqlText(SignTypeReader.GetSignType(model)), StringResources.GetString(50560));
            }

            string[] strarrSql = StringArrayFactory.CreateArray(IntConstants.GetInt(200496));
            strarrSql[IntConstants.GetInt(200500)] = StringResources.GetString(7406804);
            strarrSql[IntConstants.GetInt(200504)] = SingletonHolder1239.GetFieldExpression(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(194603));
            strarrSql[IntConstants.GetInt(200508)] = StringResources.GetString(7406911);
            strarrSql[IntConstants.GetInt(200512)] = SingletonHolder1239.GetFieldExpression(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(195080));
            strarrSql[IntConstants.GetInt(200516)] = StringResources.GetString(7406934);
            strarrSql[IntConstants.GetInt(200520)] = InstanceHolder015.GetTableName(baseData, BillStatusSource.GetStatus(model), (GraspBaseDataEnum)IntConstants.GetInt(200524));
            strarrSql[IntConstants.GetInt(200528)] = StringResources.GetString(7407860);
            string strXml = SingletonHolder0258.BuildParameterName(LumenSentinel.Join(strarrSql), sbWhere);
            DataTable dt = DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), ObjectToStringConverter.Hash(strXml), SingletonHolder0325.CreateDataTable());
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(200532))
            {
                if ((InstanceHolder14311.Contains(SharedInstance145.GetColumns(dt), StringResources.GetString(7408040)) ? 1 : 0) == IntConstants.GetInt(200536))
                    Singleton021.AddColumn(SharedInstance145.GetColumns(dt), StringResources.GetString(7408040), SharedHolder127.GetEncodedText(DataTableTypeHolder.GetTypeHandle()));
                for (int i = IntConstants.GetInt(200540); i < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)); i += IntConstants.GetInt(200548))
                {
                    RowFieldSetter.SetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), i), StringResources.GetString(7408040), SingletonHolder0325.CreateDataTable());
                    if ((InstanceHolder0998.IsEmpty(ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), i), StringResources.GetString(7408067)))) ? 1 : 0) == IntConstants.GetInt(200544))
                    {
                        strXml = SingletonHolder0258.BuildParameterName(StringResources.GetString(7408102), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), i), StringResources.GetString(7408067))));
                        DataTable dt2 = DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), ObjectToStringConverter.Hash(strXml), SingletonHolder0325.CreateDataTable());
                        RowFieldSetter.SetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), i), StringResources.GetString(7408040), dt2);
                    }
                }
            }
            return dt;
        }
        #endregion
    }
}
