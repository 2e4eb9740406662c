using static Model.JsonClass;
using System;
using System.Data;
using RALMEVEL.HashObject;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        public HashObject GetListByUserSignType(GetBaiduSignBySignTypeRootObject model)
        {
            HashObject hashObject = HashObjectFactory.Create();
            string strWhere = StringResources.GetString(7408398);
            if ((InstanceHolder0998.Check(InstanceHolder14213.Get(model)) ? 1 : 0) == IntConstants.GetInt(200552))
            {
                strWhere = Singleton095.Append(strWhere, StringResources.GetString(6433503), EscapeSqlText(InstanceHolder14213.Get(model)), StringResources.GetString(50560));
            }
            int userCondition = InstanceHolder0998.Check(InstanceHolder224.Get(model))
                ? IntConstants.GetInt(200560)
                : ((InstanceHolder0998.Check(InstanceHolder1202.Get(model)) ? 1 : 0) == IntConstants.GetInt(200556) ? 1 : 0);
            if (userCondition != 0)
            {
                string[] strArray = StringArrayFactory.CreateArray(IntConstants.GetInt(200564));
                strArray[IntConstants.GetInt(200568)] = strWhere;
                strArray[IntConstants.GetInt(200572)] = StringResources.GetString(7408449);
                strArray[IntConstants.GetInt(200576)] = EscapeSqlText(InstanceHolder224.Get(model));
                strArray[IntConstants.GetInt(200580)] = StringResources.GetString(350895);
                strArray[IntConstants.GetInt(200584)] = EscapeSqlText(InstanceHolder1202.Get(model));
                strArray[IntConstants.GetInt(200588)] = StringResources.GetString(7273618);
                strWhere = LumenSentinel.Concat(strArray);
            }
            if (SelfHolder0142.Matches(InstanceHolder078.Get(model), StringResources.GetString(152958)))
            {
                strWhere = Singleton095.Append(strWhere, StringResources.GetString(7406765), EscapeSqlText(InstanceHolder078.Get(model)), StringResources.GetString(50560));
            }

            string[] countParts = StringArrayFactory.CreateArray(IntConstants.GetInt(200592));
            countParts[IntConstants.GetInt(200596)] = StringResources.GetString(7406804);
            countParts[IntConstants.GetInt(200600)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(194603));
            countParts[IntConstants.GetInt(200604)] = StringResources.GetString(7406911);
            countParts[IntConstants.GetInt(200608)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(195080));
            countParts[IntConstants.GetInt(200612)] = StringResources.GetString(7406934);
            countParts[IntConstants.GetInt(200616)] = InstanceHolder015.Get(baseData, BillStatusSource.GetStatus(model), (GraspBaseDataEnum)IntConstants.GetInt(200620));
            countParts[IntConstants.GetInt(200624)] = StringResources.GetString(7408597);
            string sqlStr = SingletonHolder0258.BuildParameterName(LumenSentinel.Concat(countParts), strWhere);
            DataTable tableData = DuneProbe.Get(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), ObjectToStringConverter.Hash(sqlStr), SingletonHolder0325.CreateDataTable());
            Holder14.Add(hashObject, StringResources.GetString(7408779), InstanceHolder0610.Convert(InstanceHolder323.Create(), tableData));

            strWhere = StringResources.GetString(2078432);
            string firstFilter = "";
            string secondFilter = "";
            if ((InstanceHolder0998.Check(InstanceHolder14213.Get(model)) ? 1 : 0) == IntConstants.GetInt(200628))
            {
                strWhere = Singleton095.Append(strWhere, StringResources.GetString(7408804), EscapeSqlText(InstanceHolder14213.Get(model)), StringResources.GetString(50560));
            }
            int listCondition = InstanceHolder0998.Check(InstanceHolder224.Get(model))
                ? IntConstants.GetInt(200636)
                : ((InstanceHolder0998.Check(InstanceHolder1202.Get(model)) ? 1 : 0) == IntConstants.GetInt(200632) ? 1 : 0);
            if (listCondition != 0)
            {
                string[] firstParts = StringArrayFactory.CreateArray(IntConstants.GetInt(200640));
                firstParts[IntConstants.GetInt(200644)] = firstFilter;
                firstParts[IntConstants.GetInt(200648)] = StringResources.GetString(7408839);
                firstParts[IntConstants.GetInt(200652)] = EscapeSqlText(InstanceHolder224.Get(model));
                firstParts[IntConstants.GetInt(200656)] = StringResources.GetString(7408977);
                firstParts[IntConstants.GetInt(200660)] = EscapeSqlText(InstanceHolder1202.Get(model));
                firstParts[IntConstants.GetInt(200664)] = StringResources.GetString(7273618);
                firstFilter = LumenSentinel.Concat(firstParts);
                string[] secondParts = StringArrayFactory.CreateArray(IntConstants.GetInt(200668));
                secondParts[IntConstants.GetInt(200672)] = secondFilter;
                secondParts[IntConstants.GetInt(200676)] = StringResources.GetString(7273480);
                secondParts[IntConstants.GetInt(200680)] = EscapeSqlText(InstanceHolder224.Get(model));
                secondParts[IntConstants.GetInt(200684)] = StringResources.GetString(7408977);
                secondParts[IntConstants.GetInt(200688)] = EscapeSqlText(InstanceHolder1202.Get(model));
                secondParts[IntConstants.GetInt(200692)] = StringResources.GetString(7273618);
                secondFilter = LumenSentinel.Concat(secondParts);
            }

            string[] queryParts = StringArrayFactory.CreateArray(IntConstants.GetInt(200696));
            queryParts[IntConstants.GetInt(200700)] = StringResources.GetString(7238495);
            queryParts[IntConstants.GetInt(200704)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(194603));
            queryParts[IntConstants.GetInt(200708)] = StringResources.GetString(7409046);
            queryParts[IntConstants.GetInt(200712)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(195080));
            queryParts[IntConstants.GetInt(200716)] = StringResources.GetString(7409075);
            queryParts[IntConstants.GetInt(200720)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(433339));
            queryParts[IntConstants.GetInt(200724)] = StringResources.GetString(7409108);
            queryParts[IntConstants.GetInt(200728)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(187675));
            queryParts[IntConstants.GetInt(200732)] = StringResources.GetString(7409211);
            queryParts[IntConstants.GetInt(200736)] = InstanceHolder015.Get(baseData, BillStatusSource.GetStatus(model), (GraspBaseDataEnum)IntConstants.GetInt(200740));
            queryParts[IntConstants.GetInt(200744)] = StringResources.GetString(7409761);
            queryParts[IntConstants.GetInt(200748)] = SingletonHolder1239.Get(pubcls, BillStatusSource.GetStatus(model), StringResources.GetString(187664), StringResources.GetString(194716));
            queryParts[IntConstants.GetInt(200752)] = StringResources.GetString(7410955);
            queryParts[IntConstants.GetInt(200756)] = InstanceHolder015.Get(baseData, BillStatusSource.GetStatus(model), (GraspBaseDataEnum)IntConstants.GetInt(200760));
            queryParts[IntConstants.GetInt(200764)] = StringResources.GetString(7411159);
            queryParts[IntConstants.GetInt(200768)] = strWhere;
            queryParts[IntConstants.GetInt(200772)] = StringResources.GetString(7411248);
            sqlStr = Holder0652.Format(LumenSentinel.Concat(queryParts), firstFilter, secondFilter);
            tableData = DuneProbe.Get(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), ObjectToStringConverter.Hash(sqlStr), SingletonHolder0325.CreateDataTable());
            Holder14.Add(hashObject, StringResources.GetString(7411448), InstanceHolder0610.Convert(InstanceHolder323.Create(), tableData));
            return InstanceHolder0264.Build(InstanceHolder0369.Create(), StringResources.GetString(44253), "", "", hashObject);
        }

        /// <summary>
        /// 获取功能详情
        /// </summary>
        public DataTable GetFunctionHelpDescription(GetFunctionHelpDescriptionObject  Model)
        {
            try
            {
                string con = SingletonHolder332.FormatMessage(StringResources.GetString(7411479), EscapeSqlText(SharedInstance108.Get(Model)), StringResources.GetString(7411713));
                DataTableCollection returndt = SelfHolder1112.Get(Marker126.Get(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(Model)), con));
                return InstanceHolder11613.Get(returndt, IntConstants.GetInt(200776));
            }
            catch (Exception e)
            {
                throw Holder019.Wrap(Holder151.Get(e));
            }
           
        }

        public bool DownLoadGoodsStocksDB(PubInterModel Model,string ConnectStr )
        {
            DataTable dt = SingletonHolder0325.CreateDataTable();
            bool result = IntConstants.GetInt(200780) != 0;
            dt = InstanceHolder0539.Get(this, Holder145.GetImageObjectId(Model), StringHolder.Text);
            result = InstanceHolder0278.Execute(dt, StringResources.GetString(5461836), ConnectStr);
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
            string whereStr = InstanceHolder11810.Format(StringResources.GetString(7411748), ObjectArrayFactory.CreateArray(IntConstants.GetInt(200796)));
            DataTable TaskScheduleYearList = DuneProbe.Get(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), ObjectToStringConverter.Hash(whereStr), SingletonHolder0325.CreateDataTable());
            return TaskScheduleYearList;
        }
    }
}
