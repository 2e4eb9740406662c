namespace DBUtility.PhoneInterface
{    
    using DBUtility;
    using Singletons;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    
    
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        
    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable BillBodyGetPTypeSerial(Model.JsonClass.BillBodyGetPTypeSerialObject m)
        {
            string sql = string.Empty;
            string where = string.Empty;
            if ((InstanceHolder0998.Check(StaticHolder004.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277660))
            {
                where = Sextant.Concat(where, StringResources.GetString(10030496));
            }
            if ((InstanceHolder0998.Check(SerialNumberReader.Read(m)) ? 1 : 0) == IntConstants.GetInt(277664))
            {
                where = Sextant.Concat(where, StringResources.GetString(10030551));
            }
            if ((InstanceHolder0998.Check(SingletonHolder07.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277668))
            {
                where = Sextant.Concat(where, StringResources.GetString(10030606));
            }
            if ((InstanceHolder0998.Check(LanternIndex.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277672))
            {
                where = Sextant.Concat(where, StringResources.GetString(11023569));
            }
            if ((InstanceHolder0998.Check(MarkerType137.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277676))
            {
                where = Sextant.Concat(where, StringResources.GetString(11023646));
            }
            if ((InstanceHolder0998.Check(SelfHolder0102.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277680))
            {
                where = Sextant.Concat(where, StringResources.GetString(11023717));
            }
            if ((InstanceHolder0998.Check(SingletonHolder1003.GetValue(m)) ? 1 : 0) == IntConstants.GetInt(277684))
            {
                where = Sextant.Concat(where, StringResources.GetString(11023784));
            }
            sql = InstanceHolder11810.Format(Sextant.Concat(StringResources.GetString(11023855), where),
                                       ObjectArrayFactory.CreateArray(IntConstants.GetInt(277688)));
            SqlParameter[] cmdParms = SqlParameterArrayFactory.CreateArray(IntConstants.GetInt(277692));
            cmdParms[IntConstants.GetInt(277696)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(52269), StaticHolder004.GetValue(m));
            cmdParms[IntConstants.GetInt(277700)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333751), SerialNumberReader.Read(m));
            cmdParms[IntConstants.GetInt(277704)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(10031406), SingletonHolder07.GetValue(m));
            cmdParms[IntConstants.GetInt(277708)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333768), LanternIndex.GetValue(m));
            cmdParms[IntConstants.GetInt(277712)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333793), MarkerType137.GetValue(m));
            cmdParms[IntConstants.GetInt(277716)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333814), SelfHolder0102.GetValue(m));
            cmdParms[IntConstants.GetInt(277720)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333839), SingletonHolder1003.GetValue(m));
            cmdParms[IntConstants.GetInt(277724)] = InstanceHolder0589.CreateParameter(
                StringResources.GetString(8333862),
                SingletonHolder332.FormatMessage(StringResources.GetString(187638), SingletonHolder0307.GetValue(m),
                    StringResources.GetString(187638)));
            return InstanceHolder11613.FormatTable(SelfHolder1112.ToTable(Marker080.Execute(
                       SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), sql, cmdParms)),
                   IntConstants.GetInt(277728));

        }
        public virtual DataTable GetBTypeAPARTotal(Model.JsonClass.GetBTypeAPARTotalObject m, string SumTotal)
        {
            string fromPart = string.Empty;
            string selectPart = string.Empty;
            string wherePart = string.Empty;
            string sql = string.Empty;
            DateTime srvnow = SingletonHolder0618.GetTime();
            string dateText = SingletonHolder0608.FormatDate(ref srvnow, StringResources.GetString(153699));
            string filter = string.Empty;
            string query = string.Empty;
            DataTable dtResult = SingletonHolder0325.CreateDataTable();
            string balanceTotal = StringResources.GetString(629703);
            if (CarrierGolf.StringEquals(InstanceHolder1311.GetText(m), StringResources.GetString(46100)))
            {
                query = StringResources.GetString(6304930);
                dtResult = SelfHolder1392.ExecuteQuery(
                    SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), query);
                if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dtResult)) > IntConstants.GetInt(277608))
                    balanceTotal = ObjectToStringConverter.Hash(RowValueReader.GetValue(
                        InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dtResult), IntConstants.GetInt(277612)),
                        StringResources.GetString(467540)));
            }

            if (DeltaIndex.IsEqual(balanceTotal, StringResources.GetString(205520)))
            {
                filter = StringResources.GetString(6305128);
            }
            else
            {
                filter = StringResources.GetString(6305237);
            }
            string firstValue = string.Empty;
            query = StringResources.GetString(6305326);
            dtResult = SelfHolder1392.ExecuteQuery(
                SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), query);
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dtResult)) > IntConstants.GetInt(277616))
                firstValue = ObjectToStringConverter.Hash(RowValueReader.GetValue(
                    InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dtResult), IntConstants.GetInt(277620)),
                    StringResources.GetString(467540)));
            string secondValue = string.Empty;
            query = StringResources.GetString(6305530);
            dtResult = SelfHolder1392.ExecuteQuery(
                SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), query);
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dtResult)) > IntConstants.GetInt(277624))
                secondValue = ObjectToStringConverter.Hash(RowValueReader.GetValue(
                    InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dtResult), IntConstants.GetInt(277628)),
                    StringResources.GetString(467540)));
            if (InstanceHolder0806.AreEqual(firstValue, StringResources.GetString(205520)))
            {
                if (InstanceHolder0806.AreEqual(secondValue, StringResources.GetString(205520)))
                    secondValue = StringResources.GetString(11010200);
                else
                    secondValue = StringResources.GetString(11010478);
            }
            else
            {
                if (InstanceHolder0806.AreEqual(secondValue, StringResources.GetString(205520)))
                    secondValue = StringResources.GetString(11010716);
                else
                    secondValue = StringResources.GetString(11010970);
            }
            int number;
            if (CarrierGolf.StringEquals(filter, SingletonHolder332.FormatMessage(
                    StringResources.GetString(102729), InstanceHolder1311.GetText(m), StringResources.GetString(102729))))
            {
                fromPart = InstanceHolder11810.Format(StringResources.GetString(11011184),
                    ObjectArrayFactory.CreateArray(IntConstants.GetInt(277632)));
                selectPart = SingletonHolder0258.BuildParameterName(
                    Sextant.Concat(secondValue, StringResources.GetString(11012850)), SumTotal);
                string whereFormat = StringResources.GetString(11013280);
                string limitText;
                if (JuniperBuffer.GetNumber(m) != 0)
                {
                    number = JuniperBuffer.GetNumber(m);
                    limitText = IntToStringConverter.ToText(ref number);
                }
                else
                {
                    limitText = "";
                }
                wherePart = Holder0652.Format(whereFormat, limitText, dateText);
            }
            else
            {
                selectPart = StringResources.GetString(6319687);
            }
            string sqlFormat = StringResources.GetString(11022756);
            object[] sqlArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(277636));
            sqlArgs[IntConstants.GetInt(277640)] = fromPart;
            sqlArgs[IntConstants.GetInt(277644)] = selectPart;
            sqlArgs[IntConstants.GetInt(277648)] = wherePart;
            int topIndex = IntConstants.GetInt(277652);
            string topText;
            if (JuniperBuffer.GetNumber(m) != 0)
            {
                string topFormat = StringResources.GetString(11023534);
                number = JuniperBuffer.GetNumber(m);
                topText = SingletonHolder332.FormatMessage(topFormat, IntToStringConverter.ToText(ref number),
                    StringResources.GetString(168304));
            }
            else
            {
                topText = "";
            }
            sqlArgs[topIndex] = topText;
            sql = InstanceHolder11810.Format(sqlFormat, sqlArgs);
            return InstanceHolder11613.FormatTable(SelfHolder1112.ToTable(Marker126.Execute(
                       SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), sql)),
                   IntConstants.GetInt(277656));
        }
    }
}
