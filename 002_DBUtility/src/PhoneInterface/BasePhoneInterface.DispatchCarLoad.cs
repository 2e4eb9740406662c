using Model;
using Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        public DataTable GetDispatchCarLoadBillList(Model.JsonClass.GetDispatchCarLoadBillListModel model, ref bool state)
        {
            DataTable dt_result = SingletonHolder0325.CreateDataTable();
            state = IntConstants.GetInt(201864) != 0;

            DbContext cmd = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
            int? timeout = null;
            try
            {
                string tableName = string.Empty;
                NullableIntResetter.Reset(ref timeout);
                dt_result = EmptyChecksumHolder.FetchData(cmd, StringResources.GetString(7430362), null, null, timeout, (CommandType)IntConstants.GetInt(201868));
                if ((int)SingletonHolder50.GetState(cmd) == IntConstants.GetInt(201872))
                    KestrelSlot.Open(cmd);
                if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt_result)) > IntConstants.GetInt(201876))
                {
                    state = IntConstants.GetInt(201880) != 0;
                    List<string> list = SharedHolder118.CreateList();
                    IEnumerator rows = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dt_result));
                    try
                    {
                        while (MarkerType103.MoveNext(rows))
                        {
                            DataRow drr = DataRowCast.Cast(SharedHolder56.GetCurrent(rows));
                            SharedInstance94.Add(list, ObjectToStringConverter.Hash(RowValueReader.GetValue(drr, StringResources.GetString(157966))));
                        }
                    }
                    finally
                    {
                        IDisposable disposable = DisposableCaster.AsDisposable(rows);
                        if (disposable != null) SingletonHolder1434.Dispose2(disposable);
                    }
                    tableName = InstanceHolder057.Join(StringResources.GetString(102732), Grove.ToArray(list));
                    StringBuilder sb = EmptyBufferHolder.CreateStringBuilder();
                    SingletonHolder1127.AppendFormat(sb, StringResources.GetString(7430502), tableName);
                    if (InstanceHolder0998.IsNullOrEmpty(SelfHolder0632.GetLatitude(model))
                        ? IntConstants.GetInt(201888) != 0
                        : (InstanceHolder0998.IsNullOrEmpty(SingletonHolder0387.GetLongitude(model)) ? 1 : 0) == IntConstants.GetInt(201884))
                    {
                        InstanceHolder95.Append(sb, StringResources.GetString(7430559));
                    }
                    if (InstanceHolder0998.IsNullOrEmpty(InstanceHolder1164.GetPhoneLongitude(model))
                        ? IntConstants.GetInt(201896) != 0
                        : (InstanceHolder0998.IsNullOrEmpty(KelpMarker.GetPhoneLatitude(model)) ? 1 : 0) == IntConstants.GetInt(201892))
                    {
                        InstanceHolder95.Append(sb, StringResources.GetString(7430793));
                    }
                    else
                    {
                        if ((InstanceHolder0998.IsNullOrEmpty(InstanceHolder1164.GetPhoneLongitude(model)) ? 1 : 0) == IntConstants.GetInt(201900))
                        {
                            InstanceHolder95.Append(sb, StringResources.GetString(7431337));
                        }
                        if ((InstanceHolder0998.IsNullOrEmpty(KelpMarker.GetPhoneLatitude(model)) ? 1 : 0) == IntConstants.GetInt(201904))
                        {
                            InstanceHolder95.Append(sb, StringResources.GetString(7431412));
                        }
                    }
                    if (SelfHolder0142.IsDifferent(SingletonHolder112.GetInventoryTime(model), StringResources.GetString(44250)))
                    {
                        InstanceHolder95.Append(sb, StringResources.GetString(7431882));
                    }
                    string sql = SingletonHolder0258.BuildParameterName(StringResources.GetString(7431965), ObjectToStringConverter.Hash(sb));
                    ParameterSet5<string, string, string, string, string> parameters = SelfHolder070.CreateParameters(SelfHolder0632.GetLatitude(model), SingletonHolder0387.GetLongitude(model), InstanceHolder1164.GetPhoneLongitude(model), KelpMarker.GetPhoneLatitude(model), SingletonHolder112.GetInventoryTime(model));
                    NullableIntResetter.Reset(ref timeout);
                    dt_result = EmptyChecksumHolder.FetchData(cmd, sql, parameters, null, timeout, (CommandType)IntConstants.GetInt(201908));
                }
            }
            finally
            {
                if (cmd != null) SingletonHolder1434.Dispose2(cmd);
            }
            return dt_result;
        }
        public bool DispatchBillCancel(Model.JsonClass.GetBillListByQCodeModel Model, ref int BillCount)
        {
            DispatchBillPubClass dbp = BillPubFactory.Create();
            bool result = IntConstants.GetInt(201988) != 0;

            StringBuilder strsql = EmptyBufferHolder.CreateStringBuilder();
            DbContext cmd = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(Model));
            int? timeout = null;
            CommandType? commandType = null;
            try
            {
                SelfHolder096.Append(strsql, StringResources.GetString(7436358));
                StringDictionary<string, string> parameters = SingletonHolder0418.CreateParameters(InstanceHolder974.GetBillGuid(Model), SelfHolder0752.GetOperatorId(Model));
                NullableIntResetter.Reset(ref timeout);
                BillCount = DapperExtensions.ExecuteSingle<int>(cmd, IntConstants.GetInt(201992), ObjectToStringConverter.Hash(strsql), parameters, null, timeout, (CommandType)IntConstants.GetInt(201996));
                if (BillCount == IntConstants.GetInt(202000))
                {
                    DispatchBillPubClass disPress = dbp;
                    global::Model.JsonClass.DispatchWriteGraspBillModel dmBillMrp = BirchQueue.Create();
                    InstanceHolder0616.SetStatus(dmBillMrp, BillStatusSource.GetStatus(Model));
                    MarkerType021.SetDbName(dmBillMrp, Holder145.GetImageObjectId(Model));
                    InstanceHolder109.SetOperatorId(dmBillMrp, SelfHolder0752.GetOperatorId(Model));
                    Holder0973.SetBillGuid(dmBillMrp, InstanceHolder974.GetBillGuid(Model));
                    SingletonHolder0656.SetTableType(dmBillMrp, StringResources.GetString(7436588));
                    bool check = SingletonHolder1137.WriteBack(disPress, dmBillMrp);
                    InstanceHolder0677.Clear(strsql);
                    SelfHolder096.Append(strsql, StringResources.GetString(7436593));
                    SelfHolder096.Append(strsql, StringResources.GetString(7436757));
                    SelfHolder096.Append(strsql, StringResources.GetString(7436921));
                    string sql = ObjectToStringConverter.Hash(strsql);
                    StringDictionary<string, string> cancelParameters = SingletonHolder0418.CreateParameters(InstanceHolder974.GetBillGuid(Model), SelfHolder0752.GetOperatorId(Model));
                    NullableIntResetter.Reset(ref timeout);
                    NullableCommandTypeResetter.Reset(ref commandType);
                    if (EmptyHolder04.ExecuteProcedure(cmd, sql, cancelParameters, null, timeout, commandType) > IntConstants.GetInt(202004))
                    {
                        result = IntConstants.GetInt(202008) != 0;
                    }
                }
            }
            finally
            {
                if (cmd != null) SingletonHolder1434.Dispose2(cmd);
            }
            return result;
        }

        public string GetBTypeName(string DbName, string EditionName, string BTypeID)
        {
            string result = string.Empty;
            try
            {
                string title = StringResources.GetString(7437089);
                string field = StringResources.GetString(7437132);
                if (CarrierGolf.IsMatch(EditionName, StringResources.GetString(46022)))
                {
                    title = StringResources.GetString(7437161);
                    field = StringResources.GetString(7437206);
                }
                string tableName = Holder0652.Format(StringResources.GetString(7437251), title, field);
                DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DbName);
                try
                {
                    StringList2<string> parameters = SingletonHolder032.CreateParameters(BTypeID);
                    int? timeout = null;
                    NullableIntResetter.Reset(ref timeout);
                    result = DapperExtensions.ExecuteSingle<string>(db, string.Empty, tableName, parameters, null, timeout, (CommandType)IntConstants.GetInt(202012));
                }
                finally
                {
                    if (db != null) SingletonHolder1434.Dispose2(db);
                }

            }
            catch (Exception ex)
            {
                InstanceHolder1054.WriteLog(EditionName, StringResources.GetString(7437330), ObjectToStringConverter.Hash(ex));
            }
            return result;
        }

        public bool IsStockAreaNoContrlInfoLimit(string DbName, string loginid)
        {
            bool xt = IntConstants.GetInt(202016) != 0;
            string safeLoginId = loginid == null ? null : loginid.Replace("'", "''");
            string sql = SingletonHolder332.FormatMessage(StringResources.GetString(7437355), safeLoginId, StringResources.GetString(50560));
            DataTable dt = DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), DbName), ObjectToStringConverter.Hash(sql), SingletonHolder0325.CreateDataTable());
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(202020))
            {
                xt = IntConstants.GetInt(202024) != 0;
            }
            return xt;
        }
        public bool IsCostContrlInfoLimit(string DbName, string loginid)
        {
            bool limited = IntConstants.GetInt(202028) != 0;
            string safeLoginId = loginid == null ? null : loginid.Replace("'", "''");
            string sql = SingletonHolder332.FormatMessage(StringResources.GetString(7437577), safeLoginId, StringResources.GetString(50560));
            DataTable dt = DuneProbe.Query(SharedHolder100.Combine(MarkerType048.Combine(), DbName), ObjectToStringConverter.Hash(sql), SingletonHolder0325.CreateDataTable());
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(202032))
            {
                limited = IntConstants.GetInt(202036) != 0;
            }
            return limited;
        }
    }
}
