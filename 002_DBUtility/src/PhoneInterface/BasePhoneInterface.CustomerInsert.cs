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
			DateTime now = DateTime.Now;
			createTime = now.ToString(StringResources.GetString(153699));
			string sql = "";
			try
			{
				GraspBaseData baseData = new GraspBaseData();
				int dataId = baseData.GraspBaseDataID(cus.DBName, cus.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(194072), cus.Btypeid);
				string separator = StringResources.GetString(102732);
				if (cus.DataType == StringResources.GetString(152958))
				{
					string[] fields = new string[IntConstants.GetInt(194076)];
					fields[IntConstants.GetInt(194080)] = StringResources.GetString(7235928);
					fields[IntConstants.GetInt(194084)] = cus.UserCode;
					fields[IntConstants.GetInt(194088)] = separator;
					fields[IntConstants.GetInt(194092)] = cus.Checkzt;
					fields[IntConstants.GetInt(194096)] = separator;
					fields[IntConstants.GetInt(194100)] = cus.Uploadzt;
					fields[IntConstants.GetInt(194104)] = separator;
					fields[IntConstants.GetInt(194108)] = dataId.ToString();
					fields[IntConstants.GetInt(194112)] = separator;
					fields[IntConstants.GetInt(194116)] = cus.OldUserCode;
					fields[IntConstants.GetInt(194120)] = separator;
					fields[IntConstants.GetInt(194124)] = cus.BFullName;
					fields[IntConstants.GetInt(194128)] = separator;
					fields[IntConstants.GetInt(194132)] = cus.BtypeName;
					fields[IntConstants.GetInt(194136)] = separator;
					fields[IntConstants.GetInt(194140)] = cus.BillID;
					fields[IntConstants.GetInt(194144)] = separator;
					fields[IntConstants.GetInt(194148)] = cus.Nub;
					fields[IntConstants.GetInt(194152)] = separator;
					fields[IntConstants.GetInt(194156)] = createTime;
					fields[IntConstants.GetInt(194160)] = separator;
					fields[IntConstants.GetInt(194164)] = cus.PriceType;
					fields[IntConstants.GetInt(194168)] = separator;
					fields[IntConstants.GetInt(194172)] = cus.Btypeid;
					fields[IntConstants.GetInt(194176)] = separator;
					fields[IntConstants.GetInt(194180)] = cus.UserID;
					fields[IntConstants.GetInt(194184)] = separator;
					fields[IntConstants.GetInt(194188)] = cus.ParID;
					fields[IntConstants.GetInt(194192)] = separator;
					fields[IntConstants.GetInt(194196)] = cus.isclient;
					fields[IntConstants.GetInt(194200)] = separator;
					fields[IntConstants.GetInt(194204)] = cus.Phone;
					fields[IntConstants.GetInt(194208)] = separator;
					fields[IntConstants.GetInt(194212)] = cus.Address;
					fields[IntConstants.GetInt(194216)] = separator;
					int updateTimeIndex = IntConstants.GetInt(194220);
					now = DateTime.Now;
					fields[updateTimeIndex] = now.ToString(StringResources.GetString(153699));
					fields[IntConstants.GetInt(194224)] = separator;
					fields[IntConstants.GetInt(194228)] = cus.Person;
					fields[IntConstants.GetInt(194232)] = separator;
					fields[IntConstants.GetInt(194236)] = cus.BankName;
					fields[IntConstants.GetInt(194240)] = separator;
					fields[IntConstants.GetInt(194244)] = cus.Comment;
					fields[IntConstants.GetInt(194248)] = separator;
					fields[IntConstants.GetInt(194252)] = cus.GatherBTypeID;
					fields[IntConstants.GetInt(194256)] = separator;
					fields[IntConstants.GetInt(194260)] = cus.ARCredit;
					fields[IntConstants.GetInt(194264)] = separator;
					fields[IntConstants.GetInt(194268)] = cus.ETypeID;
					fields[IntConstants.GetInt(194272)] = separator;
					fields[IntConstants.GetInt(194276)] = cus.Mobile;
					fields[IntConstants.GetInt(194280)] = separator;
					fields[IntConstants.GetInt(194284)] = cus.Longitude;
					fields[IntConstants.GetInt(194288)] = separator;
					fields[IntConstants.GetInt(194292)] = cus.Latitude;
					fields[IntConstants.GetInt(194296)] = separator;
					fields[IntConstants.GetInt(194300)] = cus.DataType;
					fields[IntConstants.GetInt(194304)] = separator;
					fields[IntConstants.GetInt(194308)] = cus.ClassID;
					fields[IntConstants.GetInt(194312)] = separator;
					fields[IntConstants.GetInt(194316)] = cus.AreaID;
					fields[IntConstants.GetInt(194320)] = separator;
					fields[IntConstants.GetInt(194324)] = cus.VisitDay;
					fields[IntConstants.GetInt(194328)] = separator;
					fields[IntConstants.GetInt(194332)] = cus.LevelID;
					fields[IntConstants.GetInt(194336)] = separator;
					fields[IntConstants.GetInt(194340)] = cus.LineID;
					fields[IntConstants.GetInt(194344)] = separator;
					fields[IntConstants.GetInt(194348)] = cus.LoginID;
					fields[IntConstants.GetInt(194352)] = StringResources.GetString(587636);
					sql = string.Concat(fields);
				}
				else
				{
					string[] fields = new string[IntConstants.GetInt(194356)];
					fields[IntConstants.GetInt(194360)] = StringResources.GetString(7236630);
					fields[IntConstants.GetInt(194364)] = cus.UserCode;
					fields[IntConstants.GetInt(194368)] = separator;
					fields[IntConstants.GetInt(194372)] = cus.Checkzt;
					fields[IntConstants.GetInt(194376)] = separator;
					fields[IntConstants.GetInt(194380)] = cus.Uploadzt;
					fields[IntConstants.GetInt(194384)] = separator;
					fields[IntConstants.GetInt(194388)] = dataId.ToString();
					fields[IntConstants.GetInt(194392)] = separator;
					fields[IntConstants.GetInt(194396)] = cus.OldUserCode;
					fields[IntConstants.GetInt(194400)] = separator;
					fields[IntConstants.GetInt(194404)] = cus.BFullName;
					fields[IntConstants.GetInt(194408)] = separator;
					fields[IntConstants.GetInt(194412)] = cus.BtypeName;
					fields[IntConstants.GetInt(194416)] = separator;
					fields[IntConstants.GetInt(194420)] = cus.BillID;
					fields[IntConstants.GetInt(194424)] = separator;
					fields[IntConstants.GetInt(194428)] = cus.Nub;
					fields[IntConstants.GetInt(194432)] = separator;
					fields[IntConstants.GetInt(194436)] = createTime;
					fields[IntConstants.GetInt(194440)] = separator;
					fields[IntConstants.GetInt(194444)] = cus.PriceType;
					fields[IntConstants.GetInt(194448)] = separator;
					fields[IntConstants.GetInt(194452)] = cus.Btypeid;
					fields[IntConstants.GetInt(194456)] = separator;
					fields[IntConstants.GetInt(194460)] = cus.UserID;
					fields[IntConstants.GetInt(194464)] = separator;
					fields[IntConstants.GetInt(194468)] = cus.ParID;
					fields[IntConstants.GetInt(194472)] = separator;
					fields[IntConstants.GetInt(194476)] = cus.isclient;
					fields[IntConstants.GetInt(194480)] = separator;
					fields[IntConstants.GetInt(194484)] = cus.Phone;
					fields[IntConstants.GetInt(194488)] = separator;
					fields[IntConstants.GetInt(194492)] = cus.Address;
					fields[IntConstants.GetInt(194496)] = separator;
					int updateTimeIndex = IntConstants.GetInt(194500);
					now = DateTime.Now;
					fields[updateTimeIndex] = now.ToString(StringResources.GetString(153699));
					fields[IntConstants.GetInt(194504)] = separator;
					fields[IntConstants.GetInt(194508)] = cus.Person;
					fields[IntConstants.GetInt(194512)] = separator;
					fields[IntConstants.GetInt(194516)] = cus.Person;
					fields[IntConstants.GetInt(194520)] = separator;
					fields[IntConstants.GetInt(194524)] = cus.BankName;
					fields[IntConstants.GetInt(194528)] = separator;
					fields[IntConstants.GetInt(194532)] = cus.Comment;
					fields[IntConstants.GetInt(194536)] = separator;
					fields[IntConstants.GetInt(194540)] = cus.GatherBTypeID;
					fields[IntConstants.GetInt(194544)] = separator;
					fields[IntConstants.GetInt(194548)] = cus.ARCredit;
					fields[IntConstants.GetInt(194552)] = separator;
					fields[IntConstants.GetInt(194556)] = cus.ETypeID;
					fields[IntConstants.GetInt(194560)] = separator;
					fields[IntConstants.GetInt(194564)] = cus.Mobile;
					fields[IntConstants.GetInt(194568)] = separator;
					fields[IntConstants.GetInt(194572)] = cus.Longitude;
					fields[IntConstants.GetInt(194576)] = separator;
					fields[IntConstants.GetInt(194580)] = cus.Latitude;
					fields[IntConstants.GetInt(194584)] = separator;
					fields[IntConstants.GetInt(194588)] = cus.DataType;
					fields[IntConstants.GetInt(194592)] = separator;
					fields[IntConstants.GetInt(194596)] = cus.ClassID;
					fields[IntConstants.GetInt(194600)] = separator;
					fields[IntConstants.GetInt(194604)] = cus.AreaID;
					fields[IntConstants.GetInt(194608)] = separator;
					fields[IntConstants.GetInt(194612)] = cus.VisitDay;
					fields[IntConstants.GetInt(194616)] = separator;
					fields[IntConstants.GetInt(194620)] = cus.LevelID;
					fields[IntConstants.GetInt(194624)] = separator;
					fields[IntConstants.GetInt(194628)] = cus.VisitDay;
					fields[IntConstants.GetInt(194632)] = separator;
					fields[IntConstants.GetInt(194636)] = cus.OldUserCode;
					fields[IntConstants.GetInt(194640)] = separator;
					fields[IntConstants.GetInt(194644)] = cus.Uploadzt;
					fields[IntConstants.GetInt(194648)] = separator;
					fields[IntConstants.GetInt(194652)] = cus.ClassID;
					fields[IntConstants.GetInt(194656)] = separator;
					fields[IntConstants.GetInt(194660)] = cus.BankName;
					fields[IntConstants.GetInt(194664)] = separator;
					fields[IntConstants.GetInt(194668)] = cus.GatherBTypeID;
					fields[IntConstants.GetInt(194672)] = separator;
					fields[IntConstants.GetInt(194676)] = cus.Comment;
					fields[IntConstants.GetInt(194680)] = separator;
					fields[IntConstants.GetInt(194684)] = cus.ETypeID;
					fields[IntConstants.GetInt(194688)] = separator;
					fields[IntConstants.GetInt(194692)] = cus.Phone;
					fields[IntConstants.GetInt(194696)] = separator;
					fields[IntConstants.GetInt(194700)] = cus.ARCredit;
					fields[IntConstants.GetInt(194704)] = separator;
					fields[IntConstants.GetInt(194708)] = cus.Mobile;
					fields[IntConstants.GetInt(194712)] = separator;
					fields[IntConstants.GetInt(194716)] = cus.PriceType;
					fields[IntConstants.GetInt(194720)] = separator;
					fields[IntConstants.GetInt(194724)] = cus.Btypeid;
					fields[IntConstants.GetInt(194728)] = separator;
					fields[IntConstants.GetInt(194732)] = cus.Checkzt;
					fields[IntConstants.GetInt(194736)] = separator;
					fields[IntConstants.GetInt(194740)] = cus.AreaID;
					fields[IntConstants.GetInt(194744)] = separator;
					fields[IntConstants.GetInt(194748)] = cus.LineID;
					fields[IntConstants.GetInt(194752)] = separator;
					fields[IntConstants.GetInt(194756)] = cus.LineID;
					fields[IntConstants.GetInt(194760)] = separator;
					fields[IntConstants.GetInt(194764)] = cus.LoginID;
					fields[IntConstants.GetInt(194768)] = StringResources.GetString(587636);
					sql = string.Concat(fields);
				}
				result = (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), cus.DBName), sql) > IntConstants.GetInt(194772) ? IntConstants.GetInt(194780) : IntConstants.GetInt(194776)) != 0;
			}
			catch
			{
				return IntConstants.GetInt(194784) != 0;
			}
			return result;
		}
	}
}
