using System;


using System.Linq;

using System.Text;


using Model;

using Singletons;

namespace DBUtility.PhoneInterface

{
	public abstract partial class BasePhoneInterface
	{
		public bool insertdata(BelratorUpdateCustomerObject cus)
		{
			bool result = IntConstants.GetInt(194068) != 0;
			string createTime;
			DateTime now = SingletonHolder0618.Now();
			createTime = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(153699));
			string sql = "";
			try
			{
				GraspBaseData baseData = Holder0803.GetInstance();
				int dataId = InstanceHolder0322.GetId(baseData, InstanceHolder0989.Get(cus), SingletonHolder56.Get(cus), (GraspBaseDataEnum)IntConstants.GetInt(194072), SingletonHolder0719.Get(cus));
				string separator = StringResources.GetString(102732);
				if (InstanceHolder0806.AreEqual(CustomerFieldHolder1.Get(cus), StringResources.GetString(152958)))
				{
					string[] fields = StringArrayFactory.CreateArray(IntConstants.GetInt(194076));
					fields[IntConstants.GetInt(194080)] = StringResources.GetString(7235928);
					fields[IntConstants.GetInt(194084)] = SingletonHolder0112.Get(cus);
					fields[IntConstants.GetInt(194088)] = separator;
					fields[IntConstants.GetInt(194092)] = SingletonHolder1284.Get(cus);
					fields[IntConstants.GetInt(194096)] = separator;
					fields[IntConstants.GetInt(194100)] = MarkerType032.Get(cus);
					fields[IntConstants.GetInt(194104)] = separator;
					fields[IntConstants.GetInt(194108)] = IntToStringConverter.Convert(ref dataId);
					fields[IntConstants.GetInt(194112)] = separator;
					fields[IntConstants.GetInt(194116)] = SingletonHolder182.Get(cus);
					fields[IntConstants.GetInt(194120)] = separator;
					fields[IntConstants.GetInt(194124)] = MarkerType026.Get(cus);
					fields[IntConstants.GetInt(194128)] = separator;
					fields[IntConstants.GetInt(194132)] = MarkerType061.Get(cus);
					fields[IntConstants.GetInt(194136)] = separator;
					fields[IntConstants.GetInt(194140)] = Marker110.Get(cus);
					fields[IntConstants.GetInt(194144)] = separator;
					fields[IntConstants.GetInt(194148)] = MarkerType121.Get(cus);
					fields[IntConstants.GetInt(194152)] = separator;
					fields[IntConstants.GetInt(194156)] = createTime;
					fields[IntConstants.GetInt(194160)] = separator;
					fields[IntConstants.GetInt(194164)] = SingletonHolder0523.Get(cus);
					fields[IntConstants.GetInt(194168)] = separator;
					fields[IntConstants.GetInt(194172)] = InstanceHolder01910.Get(cus);
					fields[IntConstants.GetInt(194176)] = separator;
					fields[IntConstants.GetInt(194180)] = SingletonHolder1232.Get(cus);
					fields[IntConstants.GetInt(194184)] = separator;
					fields[IntConstants.GetInt(194188)] = SingletonHolder0633.Get(cus);
					fields[IntConstants.GetInt(194192)] = separator;
					fields[IntConstants.GetInt(194196)] = Holder91.Get(cus);
					fields[IntConstants.GetInt(194200)] = separator;
					fields[IntConstants.GetInt(194204)] = Holder28.Get(cus);
					fields[IntConstants.GetInt(194208)] = separator;
					fields[IntConstants.GetInt(194212)] = CustomerFieldHolder2.Get(cus);
					fields[IntConstants.GetInt(194216)] = separator;
					int updateTimeIndex = IntConstants.GetInt(194220);
					now = SingletonHolder0618.Now();
					fields[updateTimeIndex] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(153699));
					fields[IntConstants.GetInt(194224)] = separator;
					fields[IntConstants.GetInt(194228)] = InstanceHolder464.Get(cus);
					fields[IntConstants.GetInt(194232)] = separator;
					fields[IntConstants.GetInt(194236)] = SingletonHolder1482.Get(cus);
					fields[IntConstants.GetInt(194240)] = separator;
					fields[IntConstants.GetInt(194244)] = InstanceHolder0098.Get(cus);
					fields[IntConstants.GetInt(194248)] = separator;
					fields[IntConstants.GetInt(194252)] = Token074.Get(cus);
					fields[IntConstants.GetInt(194256)] = separator;
					fields[IntConstants.GetInt(194260)] = Holder1164.Get(cus);
					fields[IntConstants.GetInt(194264)] = separator;
					fields[IntConstants.GetInt(194268)] = InstanceHolder1195.Get(cus);
					fields[IntConstants.GetInt(194272)] = separator;
					fields[IntConstants.GetInt(194276)] = SingletonHolder0515.Get(cus);
					fields[IntConstants.GetInt(194280)] = separator;
					fields[IntConstants.GetInt(194284)] = SingletonHolder0732.Get(cus);
					fields[IntConstants.GetInt(194288)] = separator;
					fields[IntConstants.GetInt(194292)] = SharedHolder36.Get(cus);
					fields[IntConstants.GetInt(194296)] = separator;
					fields[IntConstants.GetInt(194300)] = CustomerFieldHolder1.Get(cus);
					fields[IntConstants.GetInt(194304)] = separator;
					fields[IntConstants.GetInt(194308)] = SingletonHolder0297.Get(cus);
					fields[IntConstants.GetInt(194312)] = separator;
					fields[IntConstants.GetInt(194316)] = SharedHolder59.Get(cus);
					fields[IntConstants.GetInt(194320)] = separator;
					fields[IntConstants.GetInt(194324)] = SingletonHolder392.Get(cus);
					fields[IntConstants.GetInt(194328)] = separator;
					fields[IntConstants.GetInt(194332)] = Token052.Get(cus);
					fields[IntConstants.GetInt(194336)] = separator;
					fields[IntConstants.GetInt(194340)] = InstanceHolder0112.Get(cus);
					fields[IntConstants.GetInt(194344)] = separator;
					fields[IntConstants.GetInt(194348)] = SingletonHolder0545.Get(cus);
					fields[IntConstants.GetInt(194352)] = StringResources.GetString(587636);
					sql = LumenSentinel.Concat(fields);
				}
				else
				{
					string[] fields = StringArrayFactory.CreateArray(IntConstants.GetInt(194356));
					fields[IntConstants.GetInt(194360)] = StringResources.GetString(7236630);
					fields[IntConstants.GetInt(194364)] = SingletonHolder0112.Get(cus);
					fields[IntConstants.GetInt(194368)] = separator;
					fields[IntConstants.GetInt(194372)] = SingletonHolder1284.Get(cus);
					fields[IntConstants.GetInt(194376)] = separator;
					fields[IntConstants.GetInt(194380)] = MarkerType032.Get(cus);
					fields[IntConstants.GetInt(194384)] = separator;
					fields[IntConstants.GetInt(194388)] = IntToStringConverter.Convert(ref dataId);
					fields[IntConstants.GetInt(194392)] = separator;
					fields[IntConstants.GetInt(194396)] = SingletonHolder182.Get(cus);
					fields[IntConstants.GetInt(194400)] = separator;
					fields[IntConstants.GetInt(194404)] = MarkerType026.Get(cus);
					fields[IntConstants.GetInt(194408)] = separator;
					fields[IntConstants.GetInt(194412)] = MarkerType061.Get(cus);
					fields[IntConstants.GetInt(194416)] = separator;
					fields[IntConstants.GetInt(194420)] = Marker110.Get(cus);
					fields[IntConstants.GetInt(194424)] = separator;
					fields[IntConstants.GetInt(194428)] = MarkerType121.Get(cus);
					fields[IntConstants.GetInt(194432)] = separator;
					fields[IntConstants.GetInt(194436)] = createTime;
					fields[IntConstants.GetInt(194440)] = separator;
					fields[IntConstants.GetInt(194444)] = SingletonHolder0523.Get(cus);
					fields[IntConstants.GetInt(194448)] = separator;
					fields[IntConstants.GetInt(194452)] = InstanceHolder01910.Get(cus);
					fields[IntConstants.GetInt(194456)] = separator;
					fields[IntConstants.GetInt(194460)] = SingletonHolder1232.Get(cus);
					fields[IntConstants.GetInt(194464)] = separator;
					fields[IntConstants.GetInt(194468)] = SingletonHolder0633.Get(cus);
					fields[IntConstants.GetInt(194472)] = separator;
					fields[IntConstants.GetInt(194476)] = Holder91.Get(cus);
					fields[IntConstants.GetInt(194480)] = separator;
					fields[IntConstants.GetInt(194484)] = Holder28.Get(cus);
					fields[IntConstants.GetInt(194488)] = separator;
					fields[IntConstants.GetInt(194492)] = CustomerFieldHolder2.Get(cus);
					fields[IntConstants.GetInt(194496)] = separator;
					int updateTimeIndex = IntConstants.GetInt(194500);
					now = SingletonHolder0618.Now();
					fields[updateTimeIndex] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(153699));
					fields[IntConstants.GetInt(194504)] = separator;
					fields[IntConstants.GetInt(194508)] = InstanceHolder464.Get(cus);
					fields[IntConstants.GetInt(194512)] = separator;
					fields[IntConstants.GetInt(194516)] = InstanceHolder464.Get(cus);
					fields[IntConstants.GetInt(194520)] = separator;
					fields[IntConstants.GetInt(194524)] = SingletonHolder1482.Get(cus);
					fields[IntConstants.GetInt(194528)] = separator;
					fields[IntConstants.GetInt(194532)] = InstanceHolder0098.Get(cus);
					fields[IntConstants.GetInt(194536)] = separator;
					fields[IntConstants.GetInt(194540)] = Token074.Get(cus);
					fields[IntConstants.GetInt(194544)] = separator;
					fields[IntConstants.GetInt(194548)] = Holder1164.Get(cus);
					fields[IntConstants.GetInt(194552)] = separator;
					fields[IntConstants.GetInt(194556)] = InstanceHolder1195.Get(cus);
					fields[IntConstants.GetInt(194560)] = separator;
					fields[IntConstants.GetInt(194564)] = SingletonHolder0515.Get(cus);
					fields[IntConstants.GetInt(194568)] = separator;
					fields[IntConstants.GetInt(194572)] = SingletonHolder0732.Get(cus);
					fields[IntConstants.GetInt(194576)] = separator;
					fields[IntConstants.GetInt(194580)] = SharedHolder36.Get(cus);
					fields[IntConstants.GetInt(194584)] = separator;
					fields[IntConstants.GetInt(194588)] = CustomerFieldHolder1.Get(cus);
					fields[IntConstants.GetInt(194592)] = separator;
					fields[IntConstants.GetInt(194596)] = SingletonHolder0297.Get(cus);
					fields[IntConstants.GetInt(194600)] = separator;
					fields[IntConstants.GetInt(194604)] = SharedHolder59.Get(cus);
					fields[IntConstants.GetInt(194608)] = separator;
					fields[IntConstants.GetInt(194612)] = SingletonHolder392.Get(cus);
					fields[IntConstants.GetInt(194616)] = separator;
					fields[IntConstants.GetInt(194620)] = Token052.Get(cus);
					fields[IntConstants.GetInt(194624)] = separator;
					fields[IntConstants.GetInt(194628)] = SingletonHolder392.Get(cus);
					fields[IntConstants.GetInt(194632)] = separator;
					fields[IntConstants.GetInt(194636)] = SingletonHolder182.Get(cus);
					fields[IntConstants.GetInt(194640)] = separator;
					fields[IntConstants.GetInt(194644)] = MarkerType032.Get(cus);
					fields[IntConstants.GetInt(194648)] = separator;
					fields[IntConstants.GetInt(194652)] = SingletonHolder0297.Get(cus);
					fields[IntConstants.GetInt(194656)] = separator;
					fields[IntConstants.GetInt(194660)] = SingletonHolder1482.Get(cus);
					fields[IntConstants.GetInt(194664)] = separator;
					fields[IntConstants.GetInt(194668)] = Token074.Get(cus);
					fields[IntConstants.GetInt(194672)] = separator;
					fields[IntConstants.GetInt(194676)] = InstanceHolder0098.Get(cus);
					fields[IntConstants.GetInt(194680)] = separator;
					fields[IntConstants.GetInt(194684)] = InstanceHolder1195.Get(cus);
					fields[IntConstants.GetInt(194688)] = separator;
					fields[IntConstants.GetInt(194692)] = Holder28.Get(cus);
					fields[IntConstants.GetInt(194696)] = separator;
					fields[IntConstants.GetInt(194700)] = Holder1164.Get(cus);
					fields[IntConstants.GetInt(194704)] = separator;
					fields[IntConstants.GetInt(194708)] = SingletonHolder0515.Get(cus);
					fields[IntConstants.GetInt(194712)] = separator;
					fields[IntConstants.GetInt(194716)] = SingletonHolder0523.Get(cus);
					fields[IntConstants.GetInt(194720)] = separator;
					fields[IntConstants.GetInt(194724)] = InstanceHolder01910.Get(cus);
					fields[IntConstants.GetInt(194728)] = separator;
					fields[IntConstants.GetInt(194732)] = SingletonHolder1284.Get(cus);
					fields[IntConstants.GetInt(194736)] = separator;
					fields[IntConstants.GetInt(194740)] = SharedHolder59.Get(cus);
					fields[IntConstants.GetInt(194744)] = separator;
					fields[IntConstants.GetInt(194748)] = InstanceHolder0112.Get(cus);
					fields[IntConstants.GetInt(194752)] = separator;
					fields[IntConstants.GetInt(194756)] = InstanceHolder0112.Get(cus);
					fields[IntConstants.GetInt(194760)] = separator;
					fields[IntConstants.GetInt(194764)] = SingletonHolder0545.Get(cus);
					fields[IntConstants.GetInt(194768)] = StringResources.GetString(587636);
					sql = LumenSentinel.Concat(fields);
				}
				result = (SingletonHolder13910.CountRepealedAudits(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0989.Get(cus)), sql) > IntConstants.GetInt(194772) ? IntConstants.GetInt(194780) : IntConstants.GetInt(194776)) != 0;
			}
			catch
			{
				return IntConstants.GetInt(194784) != 0;
			}
			return result;
		}
	}
}
