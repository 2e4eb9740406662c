using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Singletons;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 经销商授权签署商品陈列协议
        /// </summary>
        public bool SubmitSignAnCommodityDisplayAgreement(string DBName, Model.Web_Query.SubmitSignAnCommodityDisplayAgreementMoel model, string editionName, string LoginId, ref string Message)
        {
            DispatchBillPubClass dbp = new DispatchBillPubClass();
            GraspBaseData GBD = new GraspBaseData();
            string sql = string.Empty;
            int num = IntConstants.GetInt(71628);
            int position = IntConstants.GetInt(71632);
            string Id = ObjectToStringConverter.Hash(InstanceHolder384.GetValue(this));
            string ApproveMaterials = Sextant.Concat(StringResources.GetString(2195959), DBName);
            string DisplayRemark = SingletonHolder332.FormatMessage(StringResources.GetString(2196020), DBName, StringResources.GetString(174532));
            int? commandTimeout = null;
            CommandType? commandType = null;
            using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                sql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(2196081), ValueReader01.GetValue(model), StringResources.GetString(50560)), new object[IntConstants.GetInt(71636)]);
                NullableIntResetter.Reset(ref commandTimeout);
                num = db.ExecuteSingle<int>(IntConstants.GetInt(71640), sql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(71644));
            }

            GraspBaseDataEnum gbde = (GraspBaseDataEnum)IntConstants.GetInt(71648);
            int AuditOfDeXianShangId = InstanceHolder0322.PostGraspBaseData(GBD, DBName, editionName, gbde, InstanceHolder0462.GetValue(model));
            string AuditOfDeXianShangIdInfo = IntToStringConverter.Convert(ref AuditOfDeXianShangId);
            bool result = IntConstants.GetInt(71652) != 0;
            //提交陈列签字信息
            if ((SharedHolder27.Submit(dbp, DBName, editionName, InstanceHolder13310.GetValue(model), ValueReader02.GetValue(model), AuditOfDeXianShangIdInfo, ValueReader01.GetValue(model), ref Message) ? 1 : 0) == IntConstants.GetInt(71656))
            {
                var parmData = InstanceHolder059.CreateParameters(Id, ValueReader01.GetValue(model), InstanceHolder13310.GetValue(model), ValueReader02.GetValue(model), InstanceHolder0697.GetValue(model), AuditOfDeXianShangIdInfo, LoginId);
                sql = InstanceHolder11810.Format(StringResources.GetString(2196281), new object[IntConstants.GetInt(71660)]);
                using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName))
                {
                    NullableIntResetter.Reset(ref commandTimeout);
                    NullableCommandTypeResetter.Reset(ref commandType);
                    result = (EmptyHolder04.ExecuteProcedure(db, sql, parmData, null, commandTimeout, commandType) > IntConstants.GetInt(71664) ? IntConstants.GetInt(71672) : IntConstants.GetInt(71668)) != 0;
                }
                if (SingletonHolder0546.GetCount(SingletonHolder252.GetValue(model)) > IntConstants.GetInt(71676))
                {
                    for (int i = IntConstants.GetInt(71680); i < SingletonHolder0546.GetCount(SingletonHolder252.GetValue(model)); i += IntConstants.GetInt(71712))
                    {
                        for (int j = IntConstants.GetInt(71684); j < num; j += IntConstants.GetInt(71708))
                        {
                            position += IntConstants.GetInt(71688);
                            var parmDataResult = SingletonHolder0858.CreateParameters(Id, ValueReader01.GetValue(model), InstanceHolder284.GetValue(SingletonHolder0786.GetItem(SingletonHolder252.GetValue(model), i)), Fjord.GetValue(SingletonHolder0786.GetItem(SingletonHolder252.GetValue(model), i)), Holder1434.GetValue(SingletonHolder0786.GetItem(SingletonHolder252.GetValue(model), i)), position);
                            sql = InstanceHolder11810.Format(StringResources.GetString(2200867), new object[IntConstants.GetInt(71692)]);
                            using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName))
                            {
                                NullableIntResetter.Reset(ref commandTimeout);
                                NullableCommandTypeResetter.Reset(ref commandType);
                                result = (EmptyHolder04.ExecuteProcedure(db, sql, parmDataResult, null, commandTimeout, commandType) > IntConstants.GetInt(71696) ? IntConstants.GetInt(71704) : IntConstants.GetInt(71700)) != 0;
                            }
                        }
                    }
                }

                if (SingletonHolder0058.GetCount(InstanceHolder1482.GetValue(model)) > IntConstants.GetInt(71716))
                {
                    for (int i = IntConstants.GetInt(71720); i < SingletonHolder0058.GetCount(InstanceHolder1482.GetValue(model)); i += IntConstants.GetInt(71752))
                    {
                        string nameNow = string.Empty;
                        if (InstanceHolder0256.GetLength(SingletonHolder057.GetValue(InstanceHolder108.GetItem(InstanceHolder1482.GetValue(model), i))) > IntConstants.GetInt(71724))
                            nameNow = SingletonHolder1242.Substring(ObjectToStringConverter.Hash(SingletonHolder057.GetValue(InstanceHolder108.GetItem(InstanceHolder1482.GetValue(model), i))), IntConstants.GetInt(71728), IntConstants.GetInt(71732));
                        else
                            nameNow = ObjectToStringConverter.Hash(SingletonHolder057.GetValue(InstanceHolder108.GetItem(InstanceHolder1482.GetValue(model), i)));
                        var parmDataPic = EmptyHolder56.CreateParameters(Id, LanternCache.GetValue(InstanceHolder108.GetItem(InstanceHolder1482.GetValue(model), i)), nameNow, CedarLedger.Translate(this, ApproveMaterials, DisplayRemark, nameNow, SelfHolder078.GetValue(InstanceHolder108.GetItem(InstanceHolder1482.GetValue(model), i))));
                        sql = InstanceHolder11810.Format(StringResources.GetString(2205429), new object[IntConstants.GetInt(71736)]);
                        using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName))
                        {
                            NullableIntResetter.Reset(ref commandTimeout);
                            NullableCommandTypeResetter.Reset(ref commandType);
                            result = (EmptyHolder04.ExecuteProcedure(db, sql, parmDataPic, null, commandTimeout, commandType) > IntConstants.GetInt(71740) ? IntConstants.GetInt(71748) : IntConstants.GetInt(71744)) != 0;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 授权经销商列表（现场退货）显示接口
        /// </summary>
        /// <param name="model">分页模型</param>
        public DataTable GetDispatchGiveBackGoodsReport(Model.Web_Query.GetDispatchGiveBackGoodsReportDataModel model, string DBName, ref int total)
        {
            DataTable firstTb = new DataTable();
            string sql = string.Empty;
            string orders = string.Empty;
            DataTable[] dt = new DataTable[IntConstants.GetInt(71756)];
            if ((InstanceHolder0998.Check(SingletonHolder1105.GetValue(model)) ? IntConstants.GetInt(71764) : ((InstanceHolder0998.Check(InstanceHolder7.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(71760) ? 1 : 0)) != 0)
            {
                string[] sqlS = new string[IntConstants.GetInt(71768)];
                sqlS[IntConstants.GetInt(71772)] = StringResources.GetString(2207121);
                sqlS[IntConstants.GetInt(71776)] = SingletonHolder1105.GetValue(model);
                sqlS[IntConstants.GetInt(71780)] = StringResources.GetString(212666);
                sqlS[IntConstants.GetInt(71784)] = InstanceHolder7.GetValue(model);
                sqlS[IntConstants.GetInt(71788)] = StringResources.GetString(51021);
                orders = InstanceHolder11810.Format(LumenSentinel.Concat(sqlS), new object[IntConstants.GetInt(71792)]);
            }
            if ((InstanceHolder0998.Check(InstanceHolder1369.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(71796))
            {
                orders = Sextant.Concat(orders, InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(2207178), InstanceHolder1369.GetValue(model), StringResources.GetString(51021)), new object[IntConstants.GetInt(71800)]));
            }
            if ((InstanceHolder0998.Check(Holder0792.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(71804))
            {
                orders = Sextant.Concat(orders, InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(2207227), Holder0792.GetValue(model), StringResources.GetString(51021)), new object[IntConstants.GetInt(71808)]));
            }
            if ((InstanceHolder0998.Check(ValueReader03.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(71812))
            {
                orders = Sextant.Concat(orders, InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(2207278), SingletonHolder026.Replace(ValueReader03.GetValue(model), StringResources.GetString(102729), StringResources.GetString(102732)), StringResources.GetString(102739)), new object[IntConstants.GetInt(71816)]));
            }
            int? commandTimeout = null;
            using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                sql = InstanceHolder11810.Format(Holder1394.Format(StringResources.GetString(2207339), orders, (Holder1364.GetValue(model) - IntConstants.GetInt(71820)) * SingletonHolder0936.GetValue(model) + IntConstants.GetInt(71824), Holder1364.GetValue(model) * SingletonHolder0936.GetValue(model)), new object[IntConstants.GetInt(71828)]);
                NullableIntResetter.Reset(ref commandTimeout);
                dt = Tinsel.ExecuteDataTables(db, sql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(71832));
            }
            if (dt.Count() > IntConstants.GetInt(71836))
            {
                total = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(dt[IntConstants.GetInt(71840)]), IntConstants.GetInt(71844)), IntConstants.GetInt(71848))));
                firstTb = dt[IntConstants.GetInt(71852)];
            }

            return firstTb;
        }
    }
}
