using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DBUtility;
using static Model.JsonClass;
using System.Data;
using Singletons;


namespace DBUtility.PhoneInterface
{

    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {


        public override DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            string strSql = "";
            string sqlQuest = "";
            string isHistory = string.Empty;
            if ((InstanceHolder0998.IsEmpty(InstanceHolder1373.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(214420))
            {
                isHistory = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(8053989), InstanceHolder1373.GetValue(model), StringResources.GetString(50560)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(214424)));
            }

            sqlQuest = EmptyHolder138.GetViewSql(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898550), StringResources.GetString(8054022), TimerCallbackHolder.GetRemark(model));
            if (SelfHolder0142.CompareStrings(InstanceHolder0579.GetValue(model), ""))
            {
                strSql = Holder0652.Format(StringResources.GetString(8054041), InstanceHolder0579.GetValue(model), string.Join<int>(StringResources.GetString(102729), SingletonHolder0543.GetIds(model)));
            }
            else
            {
                strSql = "";
            }
            strSql = Sextant.Concat(strSql, Holder1394.Format(StringResources.GetString(8055957), string.Join<int>(StringResources.GetString(102729), SingletonHolder0543.GetIds(model)), sqlQuest, isHistory));
            return Marker126.ReturnDataSet(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), strSql);
       }

    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 出差人员查询
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetBusinessTripData(GetBusinessTripDataObject Model, ref int count, int pageSize, int pageIndex)
        {

            DataTable dt = SingletonHolder0325.CreateDataTable();
            StringBuilder sb = EmptyBufferHolder.CreateStringBuilder();
            string strWhere = "";
            string rightStr = string.Empty;
            bool hasrRight = IntConstants.GetInt(214364) != 0;
            if ((InstanceHolder0998.IsEmpty(TimerCallbackHolder.GetRemark(Model)) ? 1 : 0) == IntConstants.GetInt(214368))
            {
                hasrRight = InstanceHolder03210.HasRight(this, Holder145.GetImageObjectId(Model), TimerCallbackHolder.GetRemark(Model));
                if (!hasrRight)
                {
                    rightStr = SingletonHolder0258.BuildParameterName(StringResources.GetString(5926573), TimerCallbackHolder.GetRemark(Model));
                }
            }
            if ((InstanceHolder0998.IsEmpty(rightStr) ? 1 : 0) == IntConstants.GetInt(214372))
            {
                SelfHolder096.Append(sb, rightStr);
            }
            if ((InstanceHolder0998.IsEmpty(InstanceHolder12710.GetValue(Model)) ? 1 : 0) == IntConstants.GetInt(214376))
            {
                strWhere = Sextant.Concat(strWhere, SingletonHolder0258.BuildParameterName(StringResources.GetString(5927161), InstanceHolder12710.GetValue(Model)));
            }
            if ((InstanceHolder0998.IsEmpty(Holder104.GetValue(Model)) ? 1 : 0) == IntConstants.GetInt(214380))
            {
                strWhere = Sextant.Concat(strWhere, SingletonHolder0258.BuildParameterName(StringResources.GetString(5927212), Holder104.GetValue(Model)));
            }
            SelfHolder096.Append(sb, StringResources.GetString(5927253));
            SelfHolder096.Append(sb, StringResources.GetString(5927441));
            SelfHolder096.Append(sb, StringResources.GetString(8053196));
            SelfHolder096.Append(sb, StringResources.GetString(5927849));
            SelfHolder096.Append(sb, StringResources.GetString(5928061));
            if ((hasrRight ? 1 : 0) == IntConstants.GetInt(214384))
            {
                SelfHolder096.Append(sb, StringResources.GetString(5928114));
            }
            SelfHolder096.Append(sb, StringResources.GetString(5928211));
            SelfHolder096.Append(sb, StringResources.GetString(5928236));
            SelfHolder096.Append(sb, StringResources.GetString(5928406));
            SelfHolder096.Append(sb, StringResources.GetString(5928489));
            SelfHolder096.Append(sb, StringResources.GetString(5928649));
            SelfHolder096.Append(sb, StringResources.GetString(5928887));
            SelfHolder096.Append(sb, StringResources.GetString(5929057));
            SelfHolder096.Append(sb, StringResources.GetString(8053442));
            SelfHolder096.Append(sb, StringResources.GetString(8053533));
            SelfHolder096.Append(sb, StringResources.GetString(8053713));

            string[] paramArray = StringArrayFactory.CreateArray(IntConstants.GetInt(214388));
            paramArray[IntConstants.GetInt(214392)] = StringResources.GetString(8053853);
            paramArray[IntConstants.GetInt(214396)] = ModelValueReader.GetValue(Model);
            paramArray[IntConstants.GetInt(214400)] = StringResources.GetString(5929610);
            paramArray[IntConstants.GetInt(214404)] = InstanceHolder11011.GetValue(Model);
            paramArray[IntConstants.GetInt(214408)] = StringResources.GetString(5876603);
            SelfHolder096.Append(sb, LumenSentinel.ConcatAll(paramArray));
            SelfHolder096.Append(sb, Sextant.Concat(StringResources.GetString(58088), strWhere));
            SelfHolder096.Append(sb, StringResources.GetString(5929681));
            SelfHolder096.Append(sb, StringResources.GetString(5929742));
            SelfHolder096.Append(sb, StringResources.GetString(5929751));
            SelfHolder096.Append(sb, StringResources.GetString(5929802));
            SelfHolder096.Append(sb, StringResources.GetString(5929879));
            SelfHolder096.Append(sb, StringResources.GetString(5930229));
            if ((hasrRight ? 1 : 0) == IntConstants.GetInt(214412))
            {
                SelfHolder096.Append(sb, StringResources.GetString(5930272));
            }

            Dictionary<string, object> results = Holder1224.CreateParameters();
            StaticHolder054.Add(results, StringResources.GetString(50911), IntConstants.GetInt(214416) != 0);
            StaticHolder054.Add(results, StringResources.GetString(50936), pageIndex);
            StaticHolder054.Add(results, StringResources.GetString(50957), pageSize);
            return InstanceHolder14412.ReturnPagedTable(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(Model)), ObjectToStringConverter.Hash(sb), dt, results);

        }
        public virtual DataTable LookBTypeNote(LookBTypeNoteRootObject m)
        {
            DataTable dt = SingletonHolder0325.CreateDataTable();
            string strWhere = "";
            if ((InstanceHolder0998.IsEmpty(Holder0952.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(214428))
            {
                strWhere = SingletonHolder332.FormatMessage(StringResources.GetString(5930309), Holder0952.GetValue(m), StringResources.GetString(51021));
            }
            if ((InstanceHolder0998.IsEmpty(FilterValueReader.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(214432))
            {
                strWhere = Singleton095.Concat(strWhere, StringResources.GetString(5930350), FilterValueReader.GetValue(m), StringResources.GetString(51021));
            }
            if ((InstanceHolder0998.IsEmpty(MarkerType066.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(214436))
            {
                string[] paramArray = StringArrayFactory.CreateArray(IntConstants.GetInt(214440));

                paramArray[IntConstants.GetInt(214444)] = strWhere;
                paramArray[IntConstants.GetInt(214448)] = StringResources.GetString(5930415);
                paramArray[IntConstants.GetInt(214452)] = MarkerType066.GetValue(m);
                paramArray[IntConstants.GetInt(214456)] = StringResources.GetString(5930448);
                paramArray[IntConstants.GetInt(214460)] = InstanceHolder082.GetValue(m);
                paramArray[IntConstants.GetInt(214464)] = StringResources.GetString(51021);
                strWhere = LumenSentinel.ConcatAll(paramArray);
            }
            if ((InstanceHolder0998.IsEmpty(SharedInstance119.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(214468))
            {
                strWhere = Singleton095.Concat(strWhere, StringResources.GetString(5930483), SharedInstance119.GetValue(m), StringResources.GetString(51021));
            }
            if ((InstanceHolder0998.IsEmpty(MarkerType064.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(214472))
            {
                strWhere = Singleton095.Concat(strWhere, StringResources.GetString(5930508), MarkerType064.GetValue(m), StringResources.GetString(51021));
            }

            string strSql = EmptyHolder138.GetViewSql(this, Holder145.GetImageObjectId(m), StringResources.GetString(350686), StringResources.GetString(5921340), TimerCallbackHolder.GetRemark(m));

            string strSake = string.Empty;
            string[] strType = StringArrayFactory.CreateArray(IntConstants.GetInt(214476));
            strType[IntConstants.GetInt(214480)] = StringResources.GetString(194616);
            strType[IntConstants.GetInt(214484)] = StringResources.GetString(337809);
            if ((strType.Contains(TimerCallbackHolder.GetRemark(m)) ? 1 : 0) == IntConstants.GetInt(214488))
            {
                strSake = SingletonHolder0258.BuildParameterName(StringResources.GetString(5930581), TimerCallbackHolder.GetRemark(m));
            }

            string[] paramArray2 = StringArrayFactory.CreateArray(IntConstants.GetInt(214492));
            paramArray2[IntConstants.GetInt(214496)] = StringResources.GetString(8066339);
            paramArray2[IntConstants.GetInt(214500)] = strSake;
            paramArray2[IntConstants.GetInt(214504)] = StringResources.GetString(5932747);
            paramArray2[IntConstants.GetInt(214508)] = strSql;
            paramArray2[IntConstants.GetInt(214512)] = StringResources.GetString(8067519);
            paramArray2[IntConstants.GetInt(214516)] = strWhere;
            paramArray2[IntConstants.GetInt(214520)] = StringResources.GetString(5933108);
            string strSql1 = LumenSentinel.ConcatAll(paramArray2);

            return DuneProbe.ReturnTable(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), strSql1, dt);
        }
    }
}
