#region Using Directives

using System;
using System.Data;
using System.Linq;
using DBUtility;
using Model;
using Singletons;
#endregion

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : DBUtility.WEBEditionName.BaseWEBEditionName
    {

        #region 获取仓库列表
        /// <summary>
        /// 获取仓库列表
        /// </summary>
        public override DataTable GetStypeList(string DBName)
        {
            DBUtility.DbContext clientDbConnection = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            string clientSqlStatement;
            int? timeoutForCurrentQuery = null;
            try
            {
                clientSqlStatement = InstanceHolder11810.Format(
                StringResources.GetString(1496552), ObjectArrayFactory.CreateArray(IntConstants.GetInt(56252)));
                NullableIntResetter.Reset(ref timeoutForCurrentQuery);
                return EmptyChecksumHolder.FetchData(clientDbConnection, clientSqlStatement, null, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56256));
            }
            finally
            {
                if (clientDbConnection != null)
                    SingletonHolder1434.Dispose2(clientDbConnection);
            }
        }
        #endregion

        #region 根据单据类型获取字段
        /// <summary>
        /// 根据单据类型获取字段
        /// </summary>
        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
        {
            string sql = QueryStringHolder.GetQuery(this, BillType, DBName);
            string where = "";
            where = Holder0652.Format(StringResources.GetString(1497346), sql, BillType == null ? null : BillType.Replace("'", "''"));
            return InstanceHolder11613.Execute(SelfHolder1112.Prepare(Marker126.CreateQuery(SharedHolder100.Combine(MarkerType048.Combine(), DBName), where)), IntConstants.GetInt(56268));
        }
        #endregion

        #region 获取调度情况
        /// <summary>
        /// 获取调度情况
        /// </summary>
        public override string GetDispatchSituation(string DBName, ref int dispatchedNum, ref int undistributedNum, ref int vehicleNum, ref int shippedNum,ref int unDistributionNum)
        {
            string result = string.Empty;
            DBUtility.DbContext clientDbConnection = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            string clientSqlStatement;
            DataTable[] dataTables;
            int? timeoutForCurrentQuery = null;
            try
            {
                clientSqlStatement = InstanceHolder11810.Format(
                StringResources.GetString(1498212), ObjectArrayFactory.CreateArray(IntConstants.GetInt(56272)));
                DBUtility.DbContext dbConnection = clientDbConnection;
                string cmdText = clientSqlStatement;
                NullableIntResetter.Reset(ref timeoutForCurrentQuery);
                dataTables = Tinsel.QueryTables(dbConnection, cmdText, null, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56276));
                if (dataTables.Count() > IntConstants.GetInt(56280))
                {
                    dispatchedNum = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTables[IntConstants.GetInt(56284)]), IntConstants.GetInt(56288)), IntConstants.GetInt(56292))));
                    undistributedNum = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTables[IntConstants.GetInt(56296)]), IntConstants.GetInt(56300)), IntConstants.GetInt(56304))));
                    vehicleNum = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTables[IntConstants.GetInt(56308)]), IntConstants.GetInt(56312)), IntConstants.GetInt(56316))));
                    shippedNum = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTables[IntConstants.GetInt(56320)]), IntConstants.GetInt(56324)), IntConstants.GetInt(56328))));
                    unDistributionNum = SingletonHolder1059.ToInt32(ObjectToStringConverter.Hash(InstanceHolder1125.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTables[IntConstants.GetInt(56332)]), IntConstants.GetInt(56336)), IntConstants.GetInt(56340))));
                }
            }
            finally
            {
                if (clientDbConnection != null)
                    SingletonHolder1434.Dispose2(clientDbConnection);
            }
            
            return result;
        }
        #endregion

        #region 获取商品单位列表
        /// <summary>
        /// 获取商品单位列表
        /// </summary>
        public override DataTable GetPtypeUnitList(string PtypeID, string DBName)
        {
            DBUtility.DbContext clientDbConnection = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            object parameters;
            string clientSqlStatement;
            int? timeoutForCurrentQuery = null;
            try
            {
                parameters = InstanceHolder0683.CreateParameters(PtypeID);
                clientSqlStatement = InstanceHolder11810.Format(
                StringResources.GetString(1504344), ObjectArrayFactory.CreateArray(IntConstants.GetInt(56344)));
                NullableIntResetter.Reset(ref timeoutForCurrentQuery);
                return EmptyChecksumHolder.FetchData(clientDbConnection, clientSqlStatement, parameters, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56348));
            }
            finally
            {
                if (clientDbConnection != null)
                    SingletonHolder1434.Dispose2(clientDbConnection);
            }
        }
        #endregion
    }
}
