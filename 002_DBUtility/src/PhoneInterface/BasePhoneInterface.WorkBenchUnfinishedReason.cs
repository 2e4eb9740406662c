using System;
using System.Linq;
using System.Text;
using System.Data;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 提交工作未完成的理由
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool SubmitWorkBenchUnfinishedReason(SubmitWorkBenchUnfinishedReasonObject Model)
        {
            string strSQL = string.Empty;
            string strRetun = string.Empty;

            DateTime now = SingletonHolder0618.GetNow();
            string OrderName = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(153699));

            now = SingletonHolder0618.GetNow();
            string OrderNum = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));

            string strDID = SingletonHolder752.GetDid(Model);
            string strOperation = StringResources.GetString(155777);
            string strUserID = SingletonHolder1013.GetUserId(Model);
            string strTargetID = string.Empty;
            if (!InstanceHolder0998.IsNullOrEmpty(InstanceHolder314.GetWtid(Model)))
                strTargetID = SingletonHolder332.FormatMessage(StringResources.GetString(44820), InstanceHolder314.GetWtid(Model), StringResources.GetString(588658));
            else
                strTargetID = StringResources.GetString(55216);

            strSQL = Singleton095.Concat(strDID, strOperation, strUserID, strTargetID);

            string strFirstFormat = StringResources.GetString(7437761);
            object[] Temp1 = ObjectArrayFactory.CreateArray(IntConstants.GetInt(202040));
            Temp1[IntConstants.GetInt(202044)] = SingletonHolder0424.GetUserName(Model);
            Temp1[IntConstants.GetInt(202048)] = EscapeSqlText(TimerCallbackHolder.GetRemark(Model));
            Temp1[IntConstants.GetInt(202052)] = OperatorReader.GetOperator(Model);
            Temp1[IntConstants.GetInt(202056)] = OrderName;
            Temp1[IntConstants.GetInt(202060)] = strSQL;
            Temp1[IntConstants.GetInt(202064)] = InstanceHolder314.GetWtid(Model);
            strRetun = InstanceHolder11810.Format(strFirstFormat, Temp1);

            string strFirst = strRetun;
            string strSecondFormat = StringResources.GetString(7439093);
            object[] Temp2 = ObjectArrayFactory.CreateArray(IntConstants.GetInt(202068));
            Temp2[IntConstants.GetInt(202072)] = SingletonHolder0424.GetUserName(Model);
            Temp2[IntConstants.GetInt(202076)] = EscapeSqlText(TimerCallbackHolder.GetRemark(Model));
            Temp2[IntConstants.GetInt(202080)] = OperatorReader.GetOperator(Model);
            Temp2[IntConstants.GetInt(202084)] = OrderName;
            Temp2[IntConstants.GetInt(202088)] = OrderNum;
            Temp2[IntConstants.GetInt(202092)] = EscapeSqlText(InstanceHolder0736.GetContent(Model));
            Temp2[IntConstants.GetInt(202096)] = SelfHolder054.GetTime(Model);
            Temp2[IntConstants.GetInt(202100)] = InstanceHolder314.GetWtid(Model);
            strRetun = Sextant.Concat(strFirst, InstanceHolder11810.Format(strSecondFormat, Temp2));

            string strConnection = SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(Model));
            return SingletonHolder13910.CountRepealedAudits(strConnection, strRetun) > IntConstants.GetInt(202104);
        }

        /// <summary>
        /// 方法名称:SaleBillBelowMinSalePriceOfPassword
        /// 方法功能:低于最低售价账单的审核 
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>true:成功  false：失败</returns>
        public bool SaleBillBelowMinSalePriceOfPassword(SaleBillBelowMinSalePriceOfPasswordModel model)
        {
            bool Result = IntConstants.GetInt(202108) != 0;
            string strSql = StringResources.GetString(7439597);
            string strConnection = SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model));
            DataTable dt = DuneProbe.GetTable(strConnection, ObjectToStringConverter.Hash(strSql), SingletonHolder0325.CreateDataTable());
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(202112))
            {
                object firstRow = InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(202116));
                string storedValue = ObjectToStringConverter.Hash(RowValueReader.GetValue(firstRow, StringResources.GetString(467540)));
                if (InstanceHolder0806.AreEqual(SingletonHolder25.ComputeHash(storedValue), SingletonHolder25.ComputeHash(SharedInstance42.GetPassword(model))))
                {
                    Result = IntConstants.GetInt(202120) != 0;
                }
                else
                {
                    Result = IntConstants.GetInt(202124) != 0;
                }
            }
            return Result;
        }

        /// <summary>
        /// 获取用户所在小区面积图
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserLocationMapArea(GetUserLocationMapArea model)
        {
            HashObject AddHashObject = HashObjectFactory.Create();
            string strOrderName = "";
            if ((InstanceHolder0998.IsNullOrEmpty(Holder18.GetUserId(model)) ? 1 : 0) == IntConstants.GetInt(202128))
            {
                strOrderName = Sextant.Concat(strOrderName, SharedInstance41.GetWhere(this, StringResources.GetString(7439779), Holder18.GetUserId(model)));
            }
            string strTime = StringResources.GetString(44250);
            string n = StringResources.GetString(44250);
            string jskf = StringResources.GetString(44250);
            PublicHelper pub = PubClsFactory.Create();
            string AndOrderName = "";
            if (SharedHolder85.ContainTables(pub, Holder145.GetImageObjectId(model), TimerCallbackHolder.GetRemark(model)))
            {
                AndOrderName = InstanceHolder11810.Format(StringResources.GetString(7439800), ObjectArrayFactory.CreateArray(IntConstants.GetInt(202132)));
            }
            else
            {
                AndOrderName = Holder0652.Format(StringResources.GetString(7441592), TimerCallbackHolder.GetRemark(model), strOrderName);
            }

            string sqlwhere = Holder0652.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7445860), AndOrderName, StringResources.GetString(7445985)), TimerCallbackHolder.GetRemark(model), strOrderName);
            DataTable XIAOQU = InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlwhere)), IntConstants.GetInt(202136));
            strTime = ObjectToStringConverter.Hash(RelayNovember.ToJson(XIAOQU, StringResources.GetString(7446084), StringResources.GetString(199313)));
            Holder14.Add(AddHashObject, StringResources.GetString(7446111), InstanceHolder0610.Fill(InstanceHolder323.Create(), XIAOQU));

            sqlwhere = Holder0652.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7446140), AndOrderName, StringResources.GetString(7446267)), TimerCallbackHolder.GetRemark(model), strOrderName);
            XIAOQU = InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlwhere)), IntConstants.GetInt(202140));
            n = ObjectToStringConverter.Hash(RelayNovember.ToJson(XIAOQU, StringResources.GetString(7446084), StringResources.GetString(199313)));
            Holder14.Add(AddHashObject, StringResources.GetString(7446384), InstanceHolder0610.Fill(InstanceHolder323.Create(), XIAOQU));

            sqlwhere = Holder0652.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7446415), AndOrderName, StringResources.GetString(7446545)), TimerCallbackHolder.GetRemark(model), strOrderName);
            XIAOQU = InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlwhere)), IntConstants.GetInt(202144));
            jskf = ObjectToStringConverter.Hash(RelayNovember.ToJson(XIAOQU, StringResources.GetString(7446084), StringResources.GetString(199313)));
            Holder14.Add(AddHashObject, StringResources.GetString(7446616), InstanceHolder0610.Fill(InstanceHolder323.Create(), XIAOQU));

            Holder14.Add(AddHashObject, StringResources.GetString(7446655), ObjectToStringConverter.Hash(strTime));
            Holder14.Add(AddHashObject, StringResources.GetString(7446678), ObjectToStringConverter.Hash(n));
            Holder14.Add(AddHashObject, StringResources.GetString(7446703), ObjectToStringConverter.Hash(jskf));
            return AddHashObject;
        }
    }
}
