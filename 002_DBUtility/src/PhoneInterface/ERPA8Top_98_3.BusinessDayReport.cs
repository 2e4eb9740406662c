using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
  internal partial class ERPA8Top_98_3 : BasePhoneInterface
  {

    private static string EscapeSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }
  }
  public abstract partial class BasePhoneInterface
  {
    public virtual System.Data.DataTable GetBusinessDayReport(GetBusinessDayReportModel model, ref Dictionary<string, object> BusinessReport, ref Dictionary<string, object> BuyReport, ref Dictionary<string, object> SaleReport, ref Dictionary<string, object> PayCollectionReport, ref Dictionary<string, object> CommissionReport, ref Dictionary<string, object> CashBankReport)
    {
      System.Data.DataTable dataTable = SingletonHolder0325.CreateDataTable();
      DataTable[] dts = DataTableArrayFactory.CreateArray(IntConstants.GetInt(167548));
      string allConditions = string.Empty;
      string condition1 = string.Empty;
      string condition2 = string.Empty;
      string condition3 = string.Empty;
      string condition4 = string.Empty;
      string condition5 = string.Empty;
      string condition6 = string.Empty;
      string extraCondition = string.Empty;
      string dateFilter = string.Empty;
      string dateFilter2 = string.Empty;
      string subConditions = string.Empty;
      if (SelfHolder0142.Contains(TimerCallbackHolder.GetRemark(model), StringResources.GetString(337809)))
      {
        condition1 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898640), StringResources.GetString(5505181), TimerCallbackHolder.GetRemark(model));
        condition2 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(350686), StringResources.GetString(1898529), TimerCallbackHolder.GetRemark(model));
        condition3 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898610), StringResources.GetString(5675991), TimerCallbackHolder.GetRemark(model));
        condition4 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898580), StringResources.GetString(1898589), TimerCallbackHolder.GetRemark(model));
        condition5 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898550), StringResources.GetString(1898559), TimerCallbackHolder.GetRemark(model));
        condition6 = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(1898499), StringResources.GetString(1898508), TimerCallbackHolder.GetRemark(model));
        string[] conditions = StringArrayFactory.CreateArray(IntConstants.GetInt(167552));
        conditions[IntConstants.GetInt(167556)] = condition1;
        conditions[IntConstants.GetInt(167560)] = condition2;
        conditions[IntConstants.GetInt(167564)] = condition3;
        conditions[IntConstants.GetInt(167568)] = condition4;
        conditions[IntConstants.GetInt(167572)] = condition5;
        conditions[IntConstants.GetInt(167576)] = condition6;
        allConditions = LumenSentinel.Concat(conditions);
        subConditions = SingletonHolder332.FormatMessage(condition2, condition3, condition4);
        extraCondition = EmptyHolder138.GetWhereByRecCodes(this, Holder145.GetImageObjectId(model), StringResources.GetString(5671152), StringResources.GetString(5685951), TimerCallbackHolder.GetRemark(model));
      }
      if ((InstanceHolder0998.IsEmpty(InstanceHolder12614.GetBeginDate(model)) ? IntConstants.GetInt(167584) : ((InstanceHolder0998.IsEmpty(SingletonHolder0956.GetEndDate(model)) ? 1 : 0) == IntConstants.GetInt(167580) ? 1 : 0)) != 0)
      {
        string[] dateParts = StringArrayFactory.CreateArray(IntConstants.GetInt(167588));
        dateParts[IntConstants.GetInt(167592)] = StringResources.GetString(5685972);
        dateParts[IntConstants.GetInt(167596)] = EscapeSqlValue(InstanceHolder12614.GetBeginDate(model));
        dateParts[IntConstants.GetInt(167600)] = StringResources.GetString(5686063);
        dateParts[IntConstants.GetInt(167604)] = EscapeSqlValue(SingletonHolder0956.GetEndDate(model));
        dateParts[IntConstants.GetInt(167608)] = StringResources.GetString(50560);
        dateFilter = InstanceHolder11810.Format(LumenSentinel.Concat(dateParts), ObjectArrayFactory.CreateArray(IntConstants.GetInt(167612)));
        string[] dateParts2 = StringArrayFactory.CreateArray(IntConstants.GetInt(167616));
        dateParts2[IntConstants.GetInt(167620)] = StringResources.GetString(5686158);
        dateParts2[IntConstants.GetInt(167624)] = EscapeSqlValue(InstanceHolder12614.GetBeginDate(model));
        dateParts2[IntConstants.GetInt(167628)] = StringResources.GetString(5686249);
        dateParts2[IntConstants.GetInt(167632)] = EscapeSqlValue(SingletonHolder0956.GetEndDate(model));
        dateParts2[IntConstants.GetInt(167636)] = StringResources.GetString(50560);
        dateFilter2 = InstanceHolder11810.Format(LumenSentinel.Concat(dateParts2), ObjectArrayFactory.CreateArray(IntConstants.GetInt(167640)));
      }
      if ((InstanceHolder0998.IsEmpty(InstanceHolder0029.GetFilterValue(model)) ? 1 : 0) == IntConstants.GetInt(167644))
      {
        dateFilter = Sextant.Concat(dateFilter, InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(2177441), EscapeSqlValue(InstanceHolder0029.GetFilterValue(model)), StringResources.GetString(50560)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(167648))));
        dateFilter2 = Sextant.Concat(dateFilter2, InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(5686344), EscapeSqlValue(InstanceHolder0029.GetFilterValue(model)), StringResources.GetString(50560)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(167652))));
      }
      string[] sqlParts = StringArrayFactory.CreateArray(IntConstants.GetInt(167656));
      sqlParts[IntConstants.GetInt(167660)] = StringResources.GetString(5686379);
      sqlParts[IntConstants.GetInt(167664)] = allConditions;
      sqlParts[IntConstants.GetInt(167668)] = StringResources.GetString(5690813);
      sqlParts[IntConstants.GetInt(167672)] = dateFilter;
      sqlParts[IntConstants.GetInt(167676)] = StringResources.GetString(5691083);
      sqlParts[IntConstants.GetInt(167680)] = subConditions;
      sqlParts[IntConstants.GetInt(167684)] = StringResources.GetString(5692757);
      sqlParts[IntConstants.GetInt(167688)] = dateFilter;
      sqlParts[IntConstants.GetInt(167692)] = StringResources.GetString(5693297);
      sqlParts[IntConstants.GetInt(167696)] = subConditions;
      sqlParts[IntConstants.GetInt(167700)] = StringResources.GetString(5695015);
      sqlParts[IntConstants.GetInt(167704)] = dateFilter;
      sqlParts[IntConstants.GetInt(167708)] = StringResources.GetString(5695537);
      sqlParts[IntConstants.GetInt(167712)] = subConditions;
      sqlParts[IntConstants.GetInt(167716)] = StringResources.GetString(5697261);
      sqlParts[IntConstants.GetInt(167720)] = dateFilter;
      sqlParts[IntConstants.GetInt(167724)] = StringResources.GetString(5697653);
      sqlParts[IntConstants.GetInt(167728)] = allConditions;
      sqlParts[IntConstants.GetInt(167732)] = StringResources.GetString(5699275);
      sqlParts[IntConstants.GetInt(167736)] = dateFilter;
      sqlParts[IntConstants.GetInt(167740)] = StringResources.GetString(5699489);
      sqlParts[IntConstants.GetInt(167744)] = allConditions;
      sqlParts[IntConstants.GetInt(167748)] = StringResources.GetString(5701023);
      sqlParts[IntConstants.GetInt(167752)] = dateFilter;
      sqlParts[IntConstants.GetInt(167756)] = StringResources.GetString(5701237);
      sqlParts[IntConstants.GetInt(167760)] = allConditions;
      sqlParts[IntConstants.GetInt(167764)] = StringResources.GetString(5704219);
      sqlParts[IntConstants.GetInt(167768)] = dateFilter;
      sqlParts[IntConstants.GetInt(167772)] = StringResources.GetString(5704463);
      sqlParts[IntConstants.GetInt(167776)] = dateFilter;
      sqlParts[IntConstants.GetInt(167780)] = StringResources.GetString(5704899);
      sqlParts[IntConstants.GetInt(167784)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167788)] = StringResources.GetString(5706143);
      sqlParts[IntConstants.GetInt(167792)] = allConditions;
      sqlParts[IntConstants.GetInt(167796)] = StringResources.GetString(5706777);
      sqlParts[IntConstants.GetInt(167800)] = dateFilter;
      sqlParts[IntConstants.GetInt(167804)] = StringResources.GetString(5707189);
      sqlParts[IntConstants.GetInt(167808)] = allConditions;
      sqlParts[IntConstants.GetInt(167812)] = StringResources.GetString(5709441);
      sqlParts[IntConstants.GetInt(167816)] = dateFilter;
      sqlParts[IntConstants.GetInt(167820)] = StringResources.GetString(5709657);
      sqlParts[IntConstants.GetInt(167824)] = allConditions;
      sqlParts[IntConstants.GetInt(167828)] = StringResources.GetString(5710761);
      sqlParts[IntConstants.GetInt(167832)] = dateFilter;
      sqlParts[IntConstants.GetInt(167836)] = StringResources.GetString(5710977);
      sqlParts[IntConstants.GetInt(167840)] = allConditions;
      sqlParts[IntConstants.GetInt(167844)] = StringResources.GetString(5712327);
      sqlParts[IntConstants.GetInt(167848)] = dateFilter;
      sqlParts[IntConstants.GetInt(167852)] = StringResources.GetString(5712547);
      sqlParts[IntConstants.GetInt(167856)] = dateFilter;
      sqlParts[IntConstants.GetInt(167860)] = StringResources.GetString(5713131);
      sqlParts[IntConstants.GetInt(167864)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167868)] = StringResources.GetString(5714543);
      sqlParts[IntConstants.GetInt(167872)] = allConditions;
      sqlParts[IntConstants.GetInt(167876)] = StringResources.GetString(5716379);
      sqlParts[IntConstants.GetInt(167880)] = dateFilter;
      sqlParts[IntConstants.GetInt(167884)] = StringResources.GetString(5716715);
      sqlParts[IntConstants.GetInt(167888)] = allConditions;
      sqlParts[IntConstants.GetInt(167892)] = StringResources.GetString(5719023);
      sqlParts[IntConstants.GetInt(167896)] = dateFilter;
      sqlParts[IntConstants.GetInt(167900)] = StringResources.GetString(5719233);
      sqlParts[IntConstants.GetInt(167904)] = allConditions;
      sqlParts[IntConstants.GetInt(167908)] = StringResources.GetString(5720407);
      sqlParts[IntConstants.GetInt(167912)] = dateFilter;
      sqlParts[IntConstants.GetInt(167916)] = StringResources.GetString(5720619);
      sqlParts[IntConstants.GetInt(167920)] = allConditions;
      sqlParts[IntConstants.GetInt(167924)] = StringResources.GetString(5721879);
      sqlParts[IntConstants.GetInt(167928)] = dateFilter;
      sqlParts[IntConstants.GetInt(167932)] = StringResources.GetString(5722093);
      sqlParts[IntConstants.GetInt(167936)] = dateFilter;
      sqlParts[IntConstants.GetInt(167940)] = StringResources.GetString(5722673);
      sqlParts[IntConstants.GetInt(167944)] = dateFilter2;
      sqlParts[IntConstants.GetInt(167948)] = StringResources.GetString(5724035);
      sqlParts[IntConstants.GetInt(167952)] = allConditions;
      sqlParts[IntConstants.GetInt(167956)] = StringResources.GetString(5725817);
      sqlParts[IntConstants.GetInt(167960)] = dateFilter;
      sqlParts[IntConstants.GetInt(167964)] = StringResources.GetString(5726089);
      sqlParts[IntConstants.GetInt(167968)] = dateFilter;
      sqlParts[IntConstants.GetInt(167972)] = StringResources.GetString(5729507);
      sqlParts[IntConstants.GetInt(167976)] = dateFilter;
      sqlParts[IntConstants.GetInt(167980)] = StringResources.GetString(5731009);
      sqlParts[IntConstants.GetInt(167984)] = dateFilter;
      sqlParts[IntConstants.GetInt(167988)] = StringResources.GetString(5732515);
      sqlParts[IntConstants.GetInt(167992)] = dateFilter;
      sqlParts[IntConstants.GetInt(167996)] = StringResources.GetString(5734023);
      sqlParts[IntConstants.GetInt(168000)] = dateFilter;
      sqlParts[IntConstants.GetInt(168004)] = StringResources.GetString(5735533);
      sqlParts[IntConstants.GetInt(168008)] = dateFilter;
      sqlParts[IntConstants.GetInt(168012)] = StringResources.GetString(5737033);
      sqlParts[IntConstants.GetInt(168016)] = subConditions;
      sqlParts[IntConstants.GetInt(168020)] = StringResources.GetString(5737479);
      sqlParts[IntConstants.GetInt(168024)] = dateFilter;
      sqlParts[IntConstants.GetInt(168028)] = StringResources.GetString(5737737);
      sqlParts[IntConstants.GetInt(168032)] = dateFilter;
      sqlParts[IntConstants.GetInt(168036)] = StringResources.GetString(5739689);
      sqlParts[IntConstants.GetInt(168040)] = dateFilter;
      sqlParts[IntConstants.GetInt(168044)] = StringResources.GetString(5737033);
      sqlParts[IntConstants.GetInt(168048)] = subConditions;
      sqlParts[IntConstants.GetInt(168052)] = StringResources.GetString(5740805);
      sqlParts[IntConstants.GetInt(168056)] = dateFilter;
      sqlParts[IntConstants.GetInt(168060)] = StringResources.GetString(5741037);
      sqlParts[IntConstants.GetInt(168064)] = extraCondition;
      sqlParts[IntConstants.GetInt(168068)] = StringResources.GetString(5743675);
      sqlParts[IntConstants.GetInt(168072)] = dateFilter;
      sqlParts[IntConstants.GetInt(168076)] = StringResources.GetString(5743875);
      sqlParts[IntConstants.GetInt(168080)] = extraCondition;
      sqlParts[IntConstants.GetInt(168084)] = StringResources.GetString(5745417);
      sqlParts[IntConstants.GetInt(168088)] = dateFilter;
      sqlParts[IntConstants.GetInt(168092)] = StringResources.GetString(5745641);
      sqlParts[IntConstants.GetInt(168096)] = allConditions;
      sqlParts[IntConstants.GetInt(168100)] = StringResources.GetString(5747457);
      sqlParts[IntConstants.GetInt(168104)] = dateFilter;
      sqlParts[IntConstants.GetInt(168108)] = StringResources.GetString(5747671);
      sqlParts[IntConstants.GetInt(168112)] = allConditions;
      sqlParts[IntConstants.GetInt(168116)] = StringResources.GetString(5748645);
      sqlParts[IntConstants.GetInt(168120)] = dateFilter;
      sqlParts[IntConstants.GetInt(168124)] = StringResources.GetString(5748859);
      sqlParts[IntConstants.GetInt(168128)] = dateFilter2;
      sqlParts[IntConstants.GetInt(168132)] = StringResources.GetString(5749915);
      sqlParts[IntConstants.GetInt(168136)] = allConditions;
      sqlParts[IntConstants.GetInt(168140)] = StringResources.GetString(5751147);
      sqlParts[IntConstants.GetInt(168144)] = dateFilter;
      sqlParts[IntConstants.GetInt(168148)] = StringResources.GetString(5751377);
      string sql = InstanceHolder11810.Format(LumenSentinel.Concat(sqlParts), ObjectArrayFactory.CreateArray(IntConstants.GetInt(168152)));
      DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
      int? timeout = null;
      try
      {
        NullableIntResetter.Reset(ref timeout);
        dts = Tinsel.QueryTables(db, sql, null, null, timeout, (CommandType) IntConstants.GetInt(168156));
      }
      finally
      {
        if (db != null)
          SingletonHolder1434.Dispose2(db);
      }
      if (dts.Count<DataTable>() > IntConstants.GetInt(168160))
      {
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168164)])) > IntConstants.GetInt(168168))
        {
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751559), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168172)]), IntConstants.GetInt(168176)), StringResources.GetString(5751559))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751578), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168180)]), IntConstants.GetInt(168184)), StringResources.GetString(5751578))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751595), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168188)]), IntConstants.GetInt(168192)), StringResources.GetString(5751595))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751618), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168196)]), IntConstants.GetInt(168200)), StringResources.GetString(5751618))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751639), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168204)]), IntConstants.GetInt(168208)), StringResources.GetString(5751639))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751658), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168212)]), IntConstants.GetInt(168216)), StringResources.GetString(5751658))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751679), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168220)]), IntConstants.GetInt(168224)), StringResources.GetString(5751679))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(5751710), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168228)]), IntConstants.GetInt(168232)), StringResources.GetString(5751710))));
          StaticHolder054.Add(BusinessReport, StringResources.GetString(906487), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168236)]), IntConstants.GetInt(168240)), StringResources.GetString(906487))));
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168244)])) > IntConstants.GetInt(168248))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168252)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46954)))
              {
                StaticHolder054.Add(BuyReport, StringResources.GetString(5751742), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751769))));
                StaticHolder054.Add(BuyReport, StringResources.GetString(5751790), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751837))));
              }
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46961)))
              {
                StaticHolder054.Add(SaleReport, StringResources.GetString(5751878), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751769))));
                StaticHolder054.Add(SaleReport, StringResources.GetString(5751907), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751837))));
              }
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168256)])) > IntConstants.GetInt(168260))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168264)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46954)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5751956), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751956))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46961)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5751983), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751983))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168268)])) > IntConstants.GetInt(168272))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168276)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46119)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752012), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752029))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46131)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752054), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752079))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46521)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752112), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752112))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168280)])) > IntConstants.GetInt(168284))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168288)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46119)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752149), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752149))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46131)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752166), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752166))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46521)))
                StaticHolder054.Add(BuyReport, StringResources.GetString(5752191), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752191))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168292)])) > IntConstants.GetInt(168296))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168300)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46027)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5751559), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752228))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46149)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5752255), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752282))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46473)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5752309), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752348))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168304)])) > IntConstants.GetInt(168308))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168312)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46027)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5752379), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752379))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46149)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5752398), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752398))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46473)))
                StaticHolder054.Add(SaleReport, StringResources.GetString(5752425), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752425))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168316)])) > IntConstants.GetInt(168320))
          StaticHolder054.Add(SaleReport, StringResources.GetString(5752464), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168324)]), IntConstants.GetInt(168328)), StringResources.GetString(5752464))));
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168332)])) > IntConstants.GetInt(168336))
          StaticHolder054.Add(SaleReport, StringResources.GetString(5752487), ObjectToStringConverter.Hash(RowValueReader.GetValue(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168340)]), IntConstants.GetInt(168344)), StringResources.GetString(5752487))));
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168348)])) > IntConstants.GetInt(168352))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168356)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46367)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752518), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752557))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46399)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752594), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752594))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(5752619)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752626), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752647))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(5752676)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752683), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752710))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(5752745)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752752), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752773))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(5752802)))
                StaticHolder054.Add(PayCollectionReport, StringResources.GetString(5752809), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752836))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168360)])) > IntConstants.GetInt(168364))
        {
          IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168368)]));
          try
          {
            while (MarkerType103.MoveNext(rowEnumerator))
            {
              DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46744)))
                StaticHolder054.Add(CommissionReport, StringResources.GetString(5752871), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752916))));
              if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5751725))), StringResources.GetString(46879)))
                StaticHolder054.Add(CommissionReport, StringResources.GetString(5752935), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(5752988))));
            }
          }
          finally
          {
            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
            if (disposable != null)
              SingletonHolder1434.Dispose2(disposable);
          }
        }
        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dts[IntConstants.GetInt(168372)])) > IntConstants.GetInt(168376))
        {
          StaticHolder054.Add(CashBankReport, StringResources.GetString(5753009), ObjectToStringConverter.Hash(RelayNovember.Compute(dts[IntConstants.GetInt(168380)], StringResources.GetString(1718198), StringResources.GetString(199313))));
          StaticHolder054.Add(CashBankReport, StringResources.GetString(5753046), ObjectToStringConverter.Hash(RelayNovember.Compute(dts[IntConstants.GetInt(168384)], StringResources.GetString(5753069), StringResources.GetString(199313))));
          StaticHolder054.Add(CashBankReport, StringResources.GetString(5753096), ObjectToStringConverter.Hash(RelayNovember.Compute(dts[IntConstants.GetInt(168388)], StringResources.GetString(5753113), StringResources.GetString(199313))));
        }
        StaticHolder054.Add(CashBankReport, StringResources.GetString(5753134), dts[IntConstants.GetInt(168392)]);
      }
      return dataTable;
    }
  }
}
