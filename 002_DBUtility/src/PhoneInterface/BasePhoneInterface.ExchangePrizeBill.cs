using System.Collections.Generic;
using System.Data;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 提交兑奖单
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool SubmitExchangePrizeBill(SubmitExchangePrizeBillObject back)
        {
            string remarkResult = "";
            string billResult = "";
            string remarkSql = SingletonHolder332.FormatMessage(StringResources.GetString(7423340), EscapeSqlText(TimerCallbackHolder.GetRemark(back)), StringResources.GetString(50560));
            remarkResult = ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), remarkSql)), IntConstants.GetInt(201696))), IntConstants.GetInt(201700)), StringResources.GetString(985123)));

            string billSql = SingletonHolder332.FormatMessage(StringResources.GetString(7423451), EscapeSqlText(BillFieldReader.Invoke(BillWrapper.Invoke(back))), StringResources.GetString(50560));
            if (CarrierGolf.Invoke(BillStatusSource.GetStatus(back), StringResources.GetString(46022)))
            {
                billSql = SingletonHolder332.FormatMessage(StringResources.GetString(7423550), EscapeSqlText(BillFieldReader.Invoke(BillWrapper.Invoke(back))), StringResources.GetString(50560));
            }
            billResult = ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), billSql)), IntConstants.GetInt(201704))), IntConstants.GetInt(201708)), StringResources.GetString(158863)));

            string billFormat = StringResources.GetString(7423677);
            object[] billArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(201712));
            billArgs[IntConstants.GetInt(201716)] = EscapeSqlText(Holder46.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201720)] = EscapeSqlText(Token055.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201724)] = EscapeSqlText(InstanceHolder0938.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201728)] = EscapeSqlText(SingletonHolder0818.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201732)] = EscapeSqlText(Singleton055.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201736)] = EscapeSqlText(InstanceHolder0562.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201740)] = EscapeSqlText(TimerCallbackHolder.GetRemark(back));
            billArgs[IntConstants.GetInt(201744)] = EscapeSqlText(SingletonHolder0522.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201748)] = EscapeSqlText(remarkResult);
            billArgs[IntConstants.GetInt(201752)] = EscapeSqlText(BillFieldReader.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201756)] = EscapeSqlText(billResult);
            billArgs[IntConstants.GetInt(201760)] = StringResources.GetString(44250);
            billArgs[IntConstants.GetInt(201764)] = StringResources.GetString(44250);
            billArgs[IntConstants.GetInt(201768)] = EscapeSqlText(InstanceHolder12411.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201772)] = EscapeSqlText(InstanceHolder0486.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201776)] = EscapeSqlText(Singleton060.Invoke(BillWrapper.Invoke(back)));
            billArgs[IntConstants.GetInt(201780)] = EscapeSqlText(IrisStore.Invoke(BillWrapper.Invoke(back)));
            string insertSql = InstanceHolder11810.Format(billFormat, billArgs);

            string detailSql = "";
            for (int r = IntConstants.GetInt(201784); r < InstanceHolder0652.Invoke(SelfHolder0412.Invoke(back)); r += IntConstants.GetInt(201820))
            {
                string detailFormat = StringResources.GetString(7427747);
                object[] detailArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(201788));
                detailArgs[IntConstants.GetInt(201792)] = EscapeSqlText(SingletonHolder0828.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailArgs[IntConstants.GetInt(201796)] = EscapeSqlText(SingletonHolder1159.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailArgs[IntConstants.GetInt(201800)] = EscapeSqlText(MarkerType037.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailArgs[IntConstants.GetInt(201804)] = EscapeSqlText(Token059.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailArgs[IntConstants.GetInt(201808)] = "";
                detailArgs[IntConstants.GetInt(201812)] = EscapeSqlText(Holder0362.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailArgs[IntConstants.GetInt(201816)] = EscapeSqlText(InstanceHolder1297.Invoke(InstanceHolder0659.Invoke(SelfHolder0412.Invoke(back), r)));
                detailSql = Sextant.Concat(detailSql, InstanceHolder11810.Format(detailFormat, detailArgs));
            }

            List<string> sqlList = SharedHolder118.Call();
            SharedInstance94.Invoke(sqlList, insertSql);
            SharedInstance94.Invoke(sqlList, detailSql);
            object result = InstanceHolder85.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), sqlList);
            int affected = IntConstants.GetInt(201824);
            if (result == ObjectHolder.Cache)
            {
                affected = IntConstants.GetInt(201828);
            }
            else
            {
                affected = SingletonHolder1254.Call(result);
            }

            if ((affected > IntConstants.GetInt(201832) ? 1 : 0) == IntConstants.GetInt(201836))
            {
                return IntConstants.GetInt(201840) != 0;
            }

            insertSql = SingletonHolder0258.BuildParameterName(StringResources.GetString(7429365), EscapeSqlText(Holder46.Invoke(BillWrapper.Invoke(back))));
            DataTable table = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), insertSql)), IntConstants.GetInt(201844));
            if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(table)) > IntConstants.GetInt(201848))
            {
                insertSql = "";
                for (int by = IntConstants.GetInt(201852); by < LumenStub.IntValueConverter(SingletonHolder1395.Invoke(table)); by += IntConstants.GetInt(201856))
                {
                    if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(table), by), StringResources.GetString(7430023))), StringResources.GetString(44253)))
                    {
                        insertSql = Sextant.Concat(insertSql, Holder0652.Format(StringResources.GetString(7430044), ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(table), by), StringResources.GetString(53257))), EscapeSqlText(Holder46.Invoke(BillWrapper.Invoke(back)))));
                    }
                    if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(table), by), StringResources.GetString(7430023))), StringResources.GetString(152958)))
                    {
                        insertSql = Sextant.Concat(insertSql, Holder0652.Format(StringResources.GetString(7430202), ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(table), by), StringResources.GetString(53257))), EscapeSqlText(Holder46.Invoke(BillWrapper.Invoke(back)))));
                    }
                }
                SingletonHolder13910.CountRepealedAudits(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), insertSql);
            }
            return IntConstants.GetInt(201860) != 0;
        }
    }
}
