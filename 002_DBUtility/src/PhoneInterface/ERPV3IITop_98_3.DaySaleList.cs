using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 获取销售详情
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model)
        {
            int? commandTimeout = null;
            CommandType? commandType = null;
            string extraColumn = string.Empty;
            string companySetting = SingletonHolder1086.GetCompanySetting(this, Holder145.GetImageObjectId(model));
            if (InstanceHolder0806.AreEqual(companySetting, StringResources.GetString(401127)))
            {
                extraColumn = StringResources.GetString(6455233);
            }
            else if (InstanceHolder0806.AreEqual(companySetting, StringResources.GetString(5989109)))
            {
                extraColumn = "";
            }
            else
            {
                extraColumn = StringResources.GetString(6455266);
            }

            string sqlWhere = StringResources.GetString(2078432);
            if ((InstanceHolder0998.IsNullOrEmpty(InstanceHolder0162.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(253900))
            {
                sqlWhere = Sextant.Concat(sqlWhere, Holder0913.BuildCondition(this, IntConstants.GetInt(253904) != 0, StringResources.GetString(5769768), StringResources.GetString(194783), InstanceHolder0162.GetValue(model)));
            }
            if (InstanceHolder0998.IsNullOrEmpty(SingletonHolder0318.GetOrgCode(model)))
            {
                string orgCode = Holder0782.GetOrgCodes(this, Holder145.GetImageObjectId(model), TimerCallbackHolder.GetRemark(model));
                ModelMessageWriter.SetOrgCode(model, orgCode);
            }
            else
            {
                ModelMessageWriter.SetOrgCode(model, SingletonHolder0318.GetOrgCode(model).Replace("'", "''"));
            }
            sqlWhere = Singleton095.Concat(sqlWhere, StringResources.GetString(6455299), SingletonHolder0318.GetOrgCode(model), StringResources.GetString(50560));
            if ((InstanceHolder0998.IsNullOrEmpty(KelpToken.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(253908))
            {
                sqlWhere = Singleton095.Concat(sqlWhere, StringResources.GetString(6455348), KelpToken.GetValue(model).Replace("'", "''"), StringResources.GetString(50560));
            }
            string classCodes = PhoneNumberFormatter.Format(this, Holder145.GetImageObjectId(model));
            if ((InstanceHolder0998.IsNullOrEmpty(classCodes) ? 1 : 0) == IntConstants.GetInt(253912))
            {
                sqlWhere = Singleton095.Concat(sqlWhere, StringResources.GetString(6455377), classCodes, StringResources.GetString(44828));
            }
            if ((InstanceHolder0998.IsNullOrEmpty(KelpProbe.GetValue(model)) ? 1 : 0) == IntConstants.GetInt(253916))
            {
                sqlWhere = Singleton095.Concat(sqlWhere, StringResources.GetString(6455410), KelpProbe.GetValue(model).Replace("'", "''"), StringResources.GetString(50560));
            }

            string Ptypewhere1 = "";
            string Ptypewhere2 = "";
            string Ptypewhere3 = "";
            string Ptypewhere4 = EmptyHolder138.BuildWhere(this, Holder145.GetImageObjectId(model), StringResources.GetString(350686), StringResources.GetString(6455441), TimerCallbackHolder.GetRemark(model));
            string Ptypewhere = Singleton095.Concat(Ptypewhere1, Ptypewhere2, Ptypewhere3, Ptypewhere4);

            string amountColumn = StringResources.GetString(6455476);
            string groupColumn = StringResources.GetString(6455535);
            if (InstanceHolder0806.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)))
            {
                amountColumn = StringResources.GetString(6455673);
                groupColumn = StringResources.GetString(6455722);
            }

            StringBuilder sql = EmptyBufferHolder.CreateStringBuilder();
            if (InstanceHolder0806.AreEqual(InstanceHolder10710.GetValue(model), StringResources.GetString(46032)))
            {
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6455791), groupColumn, StringResources.GetString(6456021)));
                SelfHolder096.Append(sql, StringResources.GetString(1998685));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6456181)));
                SelfHolder096.Append(sql, StringResources.GetString(6456639));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6456810)));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456931), SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                SelfHolder096.Append(sql, StringResources.GetString(6448002));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6457202)));
                SelfHolder096.Append(sql, StringResources.GetString(6456639));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6457664)));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456931), SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                SelfHolder096.Append(sql, StringResources.GetString(6448002));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6457787)));
                SelfHolder096.Append(sql, StringResources.GetString(6456639));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6458277)));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456931), SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                SelfHolder096.Append(sql, StringResources.GetString(6448002));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456088), amountColumn, StringResources.GetString(6458398)));
                SelfHolder096.Append(sql, StringResources.GetString(6456639));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456779), extraColumn, StringResources.GetString(6458882)));
                SelfHolder096.Append(sql, SingletonHolder332.FormatMessage(StringResources.GetString(6456931), SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn, StringResources.GetString(6456960)));
                SelfHolder096.Append(sql, StringResources.GetString(6448002));
                SelfHolder096.Append(sql, StringResources.GetString(6459044));
                SelfHolder096.Append(sql, StringResources.GetString(6459075));
                SelfHolder096.Append(sql, StringResources.GetString(6459591));

                string[] firstParts = StringArrayFactory.CreateArray(IntConstants.GetInt(253920));
                firstParts[IntConstants.GetInt(253924)] = StringResources.GetString(6459600);
                firstParts[IntConstants.GetInt(253928)] = amountColumn;
                firstParts[IntConstants.GetInt(253932)] = StringResources.GetString(6459697);
                firstParts[IntConstants.GetInt(253936)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn;
                firstParts[IntConstants.GetInt(253940)] = StringResources.GetString(6459967);
                SelfHolder096.Append(sql, LumenSentinel.Concat(firstParts));
                SelfHolder096.Append(sql, StringResources.GetString(6460072));

                string[] secondParts = StringArrayFactory.CreateArray(IntConstants.GetInt(253944));
                secondParts[IntConstants.GetInt(253948)] = StringResources.GetString(6459600);
                secondParts[IntConstants.GetInt(253952)] = amountColumn;
                secondParts[IntConstants.GetInt(253956)] = StringResources.GetString(6460105);
                secondParts[IntConstants.GetInt(253960)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn;
                secondParts[IntConstants.GetInt(253964)] = StringResources.GetString(6459967);
                SelfHolder096.Append(sql, LumenSentinel.Concat(secondParts));

                SelfHolder096.Append(sql, StringResources.GetString(6460399));
                SelfHolder096.Append(sql, StringResources.GetString(6460424));
                SelfHolder096.Append(sql, StringResources.GetString(6460568));
                SelfHolder096.Append(sql, StringResources.GetString(6460645));
                SelfHolder096.Append(sql, StringResources.GetString(6461105));
                SelfHolder096.Append(sql, Ptypewhere);
                SelfHolder096.Append(sql, Singleton095.Concat(StringResources.GetString(6461132), sqlWhere, StringResources.GetString(6461147), SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281)));
            }
            else if (InstanceHolder0806.AreEqual(InstanceHolder10710.GetValue(model), StringResources.GetString(6461328)))
            {
                string sqlFormat = StringResources.GetString(6461337);
                object[] formatArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(253968));
                formatArgs[IntConstants.GetInt(253972)] = sqlWhere;
                formatArgs[IntConstants.GetInt(253976)] = extraColumn;
                formatArgs[IntConstants.GetInt(253980)] = Ptypewhere;
                formatArgs[IntConstants.GetInt(253984)] = amountColumn;
                formatArgs[IntConstants.GetInt(253988)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn;
                formatArgs[IntConstants.GetInt(253992)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281);
                formatArgs[IntConstants.GetInt(253996)] = groupColumn;
                FjordStore.AppendFormat(sql, sqlFormat, formatArgs);
            }
            else
            {
                string sqlFormat = StringResources.GetString(6466755);
                object[] formatArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(254000));
                formatArgs[IntConstants.GetInt(254004)] = sqlWhere;
                formatArgs[IntConstants.GetInt(254008)] = extraColumn;
                formatArgs[IntConstants.GetInt(254012)] = Ptypewhere;
                formatArgs[IntConstants.GetInt(254016)] = amountColumn;
                formatArgs[IntConstants.GetInt(254020)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : amountColumn;
                formatArgs[IntConstants.GetInt(254024)] = SelfHolder0142.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)) ? "" : StringResources.GetString(6461281);
                FjordStore.AppendFormat(sql, sqlFormat, formatArgs);
            }

            if (InstanceHolder0806.AreEqual(InstanceHolder0466.GetValue(model), StringResources.GetString(6455640)))
            {
                SelfHolder096.Append(sql, StringResources.GetString(933885));
                SelfHolder096.Append(sql, StringResources.GetString(6479543));
                SelfHolder096.Append(sql, StringResources.GetString(6479761));
                SelfHolder096.Append(sql, StringResources.GetString(6479969));
                SelfHolder096.Append(sql, StringResources.GetString(6480377));
                SelfHolder096.Append(sql, StringResources.GetString(6480523));
                SelfHolder096.Append(sql, StringResources.GetString(6480562));
                SelfHolder096.Append(sql, StringResources.GetString(6480667));
                SelfHolder096.Append(sql, StringResources.GetString(6480857));
                SelfHolder096.Append(sql, StringResources.GetString(6480902));
                SelfHolder096.Append(sql, StringResources.GetString(6480965));
            }
            else
            {
                SelfHolder096.Append(sql, "");
                SelfHolder096.Append(sql, StringResources.GetString(6481022));
                SelfHolder096.Append(sql, StringResources.GetString(6481051));
                SelfHolder096.Append(sql, StringResources.GetString(6479761));
                SelfHolder096.Append(sql, StringResources.GetString(6481267));
                SelfHolder096.Append(sql, StringResources.GetString(1891127));
                SelfHolder096.Append(sql, StringResources.GetString(6481411));
                SelfHolder096.Append(sql, StringResources.GetString(6481518));
                SelfHolder096.Append(sql, StringResources.GetString(6481561));
                SelfHolder096.Append(sql, StringResources.GetString(6481602));
            }

            List<GetDaySalePTypeListData> GetDaySalePTypeList = InstanceHolder1092.CreateList();
            using (DbContext CB = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
            {
                string sqlText = ObjectToStringConverter.Hash(sql);
                int buffered = IntConstants.GetInt(254028);
                NullableIntResetter.Reset(ref commandTimeout);
                NullableCommandTypeResetter.Reset(ref commandType);
                GetDaySalePTypeList = CB.Query<GetDaySalePTypeListData>(sqlText, param: null, transaction: null, buffered: buffered != 0, commandTimeout: commandTimeout, commandType: commandType).ToList();
            }
            return GetDaySalePTypeList;
        }
    }
}
