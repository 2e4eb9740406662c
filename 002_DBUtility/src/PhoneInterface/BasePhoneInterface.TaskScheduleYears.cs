using System;
using System.Data;
using Singletons;
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取计划年度
        /// </summary>
        public DataTable GetTaskScheduleYearList(string DbName, string YearCode, string YearID)
        {
            string strWhere = string.Empty;
            if ((InstanceHolder0998.IsNullOrEmpty(YearCode) ? 1 : 0) == IntConstants.GetInt(200800))
            {
                strWhere = Singleton095.AppendCondition(strWhere, StringResources.GetString(7412000), YearCode, StringResources.GetString(50560));
            }
            if ((InstanceHolder0998.IsNullOrEmpty(YearID) ? 1 : 0) == IntConstants.GetInt(200804))
            {
                strWhere = Singleton095.AppendCondition(strWhere, StringResources.GetString(7412031), YearID, StringResources.GetString(50560));
            }
            if (InstanceHolder0998.IsNullOrEmpty(strWhere))
            {
                DateTime now = SingletonHolder0618.GetNow();
                strWhere = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(7412056));
                string[] parts = StringArrayFactory.CreateArray(IntConstants.GetInt(200808));
                parts[IntConstants.GetInt(200812)] = StringResources.GetString(7412077);
                parts[IntConstants.GetInt(200816)] = strWhere;
                parts[IntConstants.GetInt(200820)] = StringResources.GetString(7412118);
                parts[IntConstants.GetInt(200824)] = strWhere;
                parts[IntConstants.GetInt(200828)] = StringResources.GetString(50560);
                strWhere = LumenSentinel.Concat(parts);
            }
            string strSql = SingletonHolder0258.BuildParameterName(StringResources.GetString(7412157), strWhere);
            return DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), DbName), ObjectToStringConverter.Hash(strSql), SingletonHolder0325.CreateDataTable());
        }
    }
}
