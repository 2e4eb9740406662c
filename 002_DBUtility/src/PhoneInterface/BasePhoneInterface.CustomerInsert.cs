/*
 * Builds one SQL statement from a customer object's fields and runs it against the database named
 * on that object, reporting the outcome as a bool. insertdata first resolves a numeric id for the
 * customer's Btypeid through a base-data lookup. It then picks one of two templates by the
 * object's DataType and fills a string array, alternating escaped values with a shared separator.
 * The array is concatenated and handed to DbHelperSQL.ExecuteSql with a connection string built
 * from ConnectionStrings.ServerPrefix() and cus.DBName. Every array size, slot index, template
 * fragment and return flag comes from IntConstants or StringResources lookups, so the statement's
 * shape depends on those tables.
 */
using System;


using System.Linq;

using System.Text;


using Model;

using Singletons;

namespace DBUtility.PhoneInterface

{
	public abstract partial class BasePhoneInterface
	{
		/// <summary>
		/// Reads many members of cus inside the try, so a null cus throws at the first member
		/// access and ends in the catch rather than reaching the caller.
		/// </summary>
		public bool insertdata(BelratorUpdateCustomerObject cus)
		{
			bool result = IntConstants.GetInt(194068) != 0;
			string createTime;
			DateTime now = DateTime.Now;
			// The creation timestamp is taken once, before either branch, using a format pattern
			// held in StringResources. It goes into the statement as-is, not through
			// EscapeSqlLiteral, so the format must produce text the statement can accept unquoted.
			createTime = now.ToString(StringResources.GetString(153699));
			string sql = "";
			try
			{
				// The lookup object is created per call and not kept, so each insert does its own
				// id resolution against the target database.
				GraspBaseData baseData = new GraspBaseData();
				// Resolves the customer's Btypeid to an int in the database named by cus.DBName,
				// using the edition name and an enum member chosen by a constant. The id later
				// enters the text through ToString, so it needs no escaping.
				int dataId = baseData.GraspBaseDataID(cus.DBName, cus.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(194072), cus.Btypeid);
				// A single separator string is shared by both templates. Every value slot except
				// the last is followed by it, and the last is followed by a closing fragment
				// instead.
				string separator = StringResources.GetString(102732);
				// The template is chosen by exact, case-sensitive string equality between DataType
				// and a resource string. Any other value takes the second template.
				if (cus.DataType == StringResources.GetString(152958))
				{
					// The array length and every index come from lookups. A slot left unassigned
					// stays null, which string.Concat treats as empty. An index at or beyond the
					// length throws IndexOutOfRangeException and ends in the catch.
					string[] fields = new string[IntConstants.GetInt(194076)];
					fields[IntConstants.GetInt(194080)] = StringResources.GetString(7235928);
					// Text fields pass through EscapeSqlLiteral before they are spliced into the
					// statement. A new field added to either template should be handled the same
					// way, unlike the id and timestamps, which are generated here.
					fields[IntConstants.GetInt(194084)] = EscapeSqlLiteral(cus.UserCode);
					fields[IntConstants.GetInt(194088)] = separator;
					fields[IntConstants.GetInt(194092)] = EscapeSqlLiteral(cus.Checkzt);
					fields[IntConstants.GetInt(194096)] = separator;
					fields[IntConstants.GetInt(194100)] = EscapeSqlLiteral(cus.Uploadzt);
					fields[IntConstants.GetInt(194104)] = separator;
					fields[IntConstants.GetInt(194108)] = dataId.ToString();
					fields[IntConstants.GetInt(194112)] = separator;
					fields[IntConstants.GetInt(194116)] = EscapeSqlLiteral(cus.OldUserCode);
					fields[IntConstants.GetInt(194120)] = separator;
					fields[IntConstants.GetInt(194124)] = EscapeSqlLiteral(cus.BFullName);
					fields[IntConstants.GetInt(194128)] = separator;
					fields[IntConstants.GetInt(194132)] = EscapeSqlLiteral(cus.BtypeName);
					fields[IntConstants.GetInt(194136)] = separator;
					fields[IntConstants.GetInt(194140)] = EscapeSqlLiteral(cus.BillID);
					fields[IntConstants.GetInt(194144)] = separator;
					fields[IntConstants.GetInt(194148)] = EscapeSqlLiteral(cus.Nub);
					fields[IntConstants.GetInt(194152)] = separator;
					fields[IntConstants.GetInt(194156)] = createTime;
					fields[IntConstants.GetInt(194160)] = separator;
					fields[IntConstants.GetInt(194164)] = EscapeSqlLiteral(cus.PriceType);
					fields[IntConstants.GetInt(194168)] = separator;
					fields[IntConstants.GetInt(194172)] = EscapeSqlLiteral(cus.Btypeid);
					fields[IntConstants.GetInt(194176)] = separator;
					fields[IntConstants.GetInt(194180)] = EscapeSqlLiteral(cus.UserID);
					fields[IntConstants.GetInt(194184)] = separator;
					fields[IntConstants.GetInt(194188)] = EscapeSqlLiteral(cus.ParID);
					fields[IntConstants.GetInt(194192)] = separator;
					fields[IntConstants.GetInt(194196)] = EscapeSqlLiteral(cus.isclient);
					fields[IntConstants.GetInt(194200)] = separator;
					fields[IntConstants.GetInt(194204)] = EscapeSqlLiteral(cus.Phone);
					fields[IntConstants.GetInt(194208)] = separator;
					fields[IntConstants.GetInt(194212)] = EscapeSqlLiteral(cus.Address);
					fields[IntConstants.GetInt(194216)] = separator;
					// The update timestamp reads the clock again instead of reusing createTime, so
					// the two values can differ if time passes between the reads. Both use the
					// same format resource.
					int updateTimeIndex = IntConstants.GetInt(194220);
					now = DateTime.Now;
					fields[updateTimeIndex] = now.ToString(StringResources.GetString(153699));
					fields[IntConstants.GetInt(194224)] = separator;
					fields[IntConstants.GetInt(194228)] = EscapeSqlLiteral(cus.Person);
					fields[IntConstants.GetInt(194232)] = separator;
					fields[IntConstants.GetInt(194236)] = EscapeSqlLiteral(cus.BankName);
					fields[IntConstants.GetInt(194240)] = separator;
					fields[IntConstants.GetInt(194244)] = EscapeSqlLiteral(cus.Comment);
					fields[IntConstants.GetInt(194248)] = separator;
					fields[IntConstants.GetInt(194252)] = EscapeSqlLiteral(cus.GatherBTypeID);
					fields[IntConstants.GetInt(194256)] = separator;
					fields[IntConstants.GetInt(194260)] = EscapeSqlLiteral(cus.ARCredit);
					fields[IntConstants.GetInt(194264)] = separator;
					fields[IntConstants.GetInt(194268)] = EscapeSqlLiteral(cus.ETypeID);
					fields[IntConstants.GetInt(194272)] = separator;
					fields[IntConstants.GetInt(194276)] = EscapeSqlLiteral(cus.Mobile);
					fields[IntConstants.GetInt(194280)] = separator;
					fields[IntConstants.GetInt(194284)] = EscapeSqlLiteral(cus.Longitude);
					fields[IntConstants.GetInt(194288)] = separator;
					fields[IntConstants.GetInt(194292)] = EscapeSqlLiteral(cus.Latitude);
					fields[IntConstants.GetInt(194296)] = separator;
					fields[IntConstants.GetInt(194300)] = EscapeSqlLiteral(cus.DataType);
					fields[IntConstants.GetInt(194304)] = separator;
					fields[IntConstants.GetInt(194308)] = EscapeSqlLiteral(cus.ClassID);
					fields[IntConstants.GetInt(194312)] = separator;
					fields[IntConstants.GetInt(194316)] = EscapeSqlLiteral(cus.AreaID);
					fields[IntConstants.GetInt(194320)] = separator;
					fields[IntConstants.GetInt(194324)] = EscapeSqlLiteral(cus.VisitDay);
					fields[IntConstants.GetInt(194328)] = separator;
					fields[IntConstants.GetInt(194332)] = EscapeSqlLiteral(cus.LevelID);
					fields[IntConstants.GetInt(194336)] = separator;
					fields[IntConstants.GetInt(194340)] = EscapeSqlLiteral(cus.LineID);
					fields[IntConstants.GetInt(194344)] = separator;
					fields[IntConstants.GetInt(194348)] = EscapeSqlLiteral(cus.LoginID);
					// A closing fragment follows the last value. string.Concat joins the slots in
					// index order, so the looked-up slot numbers, not the order of these
					// assignments, decide the final text.
					fields[IntConstants.GetInt(194352)] = StringResources.GetString(587636);
					sql = string.Concat(fields);
				}
				else
				{
					// The second template starts from a different head fragment and uses a larger
					// array. After the same leading run of values up to LevelID, it lists many of
					// the same fields again, such as OldUserCode, Uploadzt, ClassID and Phone. A
					// change to how one of these fields is written must be made in both places.
					string[] fields = new string[IntConstants.GetInt(194356)];
					// The head fragment differs from the first branch's, and it is the only fixed
					// text before the first escaped value.
					fields[IntConstants.GetInt(194360)] = StringResources.GetString(7236630);
					fields[IntConstants.GetInt(194364)] = EscapeSqlLiteral(cus.UserCode);
					fields[IntConstants.GetInt(194368)] = separator;
					fields[IntConstants.GetInt(194372)] = EscapeSqlLiteral(cus.Checkzt);
					fields[IntConstants.GetInt(194376)] = separator;
					fields[IntConstants.GetInt(194380)] = EscapeSqlLiteral(cus.Uploadzt);
					fields[IntConstants.GetInt(194384)] = separator;
					fields[IntConstants.GetInt(194388)] = dataId.ToString();
					fields[IntConstants.GetInt(194392)] = separator;
					fields[IntConstants.GetInt(194396)] = EscapeSqlLiteral(cus.OldUserCode);
					fields[IntConstants.GetInt(194400)] = separator;
					fields[IntConstants.GetInt(194404)] = EscapeSqlLiteral(cus.BFullName);
					fields[IntConstants.GetInt(194408)] = separator;
					fields[IntConstants.GetInt(194412)] = EscapeSqlLiteral(cus.BtypeName);
					fields[IntConstants.GetInt(194416)] = separator;
					fields[IntConstants.GetInt(194420)] = EscapeSqlLiteral(cus.BillID);
					fields[IntConstants.GetInt(194424)] = separator;
					fields[IntConstants.GetInt(194428)] = EscapeSqlLiteral(cus.Nub);
					fields[IntConstants.GetInt(194432)] = separator;
					fields[IntConstants.GetInt(194436)] = createTime;
					fields[IntConstants.GetInt(194440)] = separator;
					fields[IntConstants.GetInt(194444)] = EscapeSqlLiteral(cus.PriceType);
					fields[IntConstants.GetInt(194448)] = separator;
					fields[IntConstants.GetInt(194452)] = EscapeSqlLiteral(cus.Btypeid);
					fields[IntConstants.GetInt(194456)] = separator;
					fields[IntConstants.GetInt(194460)] = EscapeSqlLiteral(cus.UserID);
					fields[IntConstants.GetInt(194464)] = separator;
					fields[IntConstants.GetInt(194468)] = EscapeSqlLiteral(cus.ParID);
					fields[IntConstants.GetInt(194472)] = separator;
					fields[IntConstants.GetInt(194476)] = EscapeSqlLiteral(cus.isclient);
					fields[IntConstants.GetInt(194480)] = separator;
					fields[IntConstants.GetInt(194484)] = EscapeSqlLiteral(cus.Phone);
					fields[IntConstants.GetInt(194488)] = separator;
					fields[IntConstants.GetInt(194492)] = EscapeSqlLiteral(cus.Address);
					fields[IntConstants.GetInt(194496)] = separator;
					// Same fresh clock read as in the first branch, stored in this template's own
					// update-time slot.
					int updateTimeIndex = IntConstants.GetInt(194500);
					now = DateTime.Now;
					fields[updateTimeIndex] = now.ToString(StringResources.GetString(153699));
					fields[IntConstants.GetInt(194504)] = separator;
					fields[IntConstants.GetInt(194508)] = EscapeSqlLiteral(cus.Person);
					fields[IntConstants.GetInt(194512)] = separator;
					fields[IntConstants.GetInt(194516)] = EscapeSqlLiteral(cus.Person);
					fields[IntConstants.GetInt(194520)] = separator;
					fields[IntConstants.GetInt(194524)] = EscapeSqlLiteral(cus.BankName);
					fields[IntConstants.GetInt(194528)] = separator;
					fields[IntConstants.GetInt(194532)] = EscapeSqlLiteral(cus.Comment);
					fields[IntConstants.GetInt(194536)] = separator;
					fields[IntConstants.GetInt(194540)] = EscapeSqlLiteral(cus.GatherBTypeID);
					fields[IntConstants.GetInt(194544)] = separator;
					fields[IntConstants.GetInt(194548)] = EscapeSqlLiteral(cus.ARCredit);
					fields[IntConstants.GetInt(194552)] = separator;
					fields[IntConstants.GetInt(194556)] = EscapeSqlLiteral(cus.ETypeID);
					fields[IntConstants.GetInt(194560)] = separator;
					fields[IntConstants.GetInt(194564)] = EscapeSqlLiteral(cus.Mobile);
					fields[IntConstants.GetInt(194568)] = separator;
					fields[IntConstants.GetInt(194572)] = EscapeSqlLiteral(cus.Longitude);
					fields[IntConstants.GetInt(194576)] = separator;
					fields[IntConstants.GetInt(194580)] = EscapeSqlLiteral(cus.Latitude);
					fields[IntConstants.GetInt(194584)] = separator;
					fields[IntConstants.GetInt(194588)] = EscapeSqlLiteral(cus.DataType);
					fields[IntConstants.GetInt(194592)] = separator;
					fields[IntConstants.GetInt(194596)] = EscapeSqlLiteral(cus.ClassID);
					fields[IntConstants.GetInt(194600)] = separator;
					fields[IntConstants.GetInt(194604)] = EscapeSqlLiteral(cus.AreaID);
					fields[IntConstants.GetInt(194608)] = separator;
					fields[IntConstants.GetInt(194612)] = EscapeSqlLiteral(cus.VisitDay);
					fields[IntConstants.GetInt(194616)] = separator;
					fields[IntConstants.GetInt(194620)] = EscapeSqlLiteral(cus.LevelID);
					fields[IntConstants.GetInt(194624)] = separator;
					fields[IntConstants.GetInt(194628)] = EscapeSqlLiteral(cus.VisitDay);
					fields[IntConstants.GetInt(194632)] = separator;
					fields[IntConstants.GetInt(194636)] = EscapeSqlLiteral(cus.OldUserCode);
					fields[IntConstants.GetInt(194640)] = separator;
					fields[IntConstants.GetInt(194644)] = EscapeSqlLiteral(cus.Uploadzt);
					fields[IntConstants.GetInt(194648)] = separator;
					fields[IntConstants.GetInt(194652)] = EscapeSqlLiteral(cus.ClassID);
					fields[IntConstants.GetInt(194656)] = separator;
					fields[IntConstants.GetInt(194660)] = EscapeSqlLiteral(cus.BankName);
					fields[IntConstants.GetInt(194664)] = separator;
					fields[IntConstants.GetInt(194668)] = EscapeSqlLiteral(cus.GatherBTypeID);
					fields[IntConstants.GetInt(194672)] = separator;
					fields[IntConstants.GetInt(194676)] = EscapeSqlLiteral(cus.Comment);
					fields[IntConstants.GetInt(194680)] = separator;
					fields[IntConstants.GetInt(194684)] = EscapeSqlLiteral(cus.ETypeID);
					fields[IntConstants.GetInt(194688)] = separator;
					fields[IntConstants.GetInt(194692)] = EscapeSqlLiteral(cus.Phone);
					fields[IntConstants.GetInt(194696)] = separator;
					fields[IntConstants.GetInt(194700)] = EscapeSqlLiteral(cus.ARCredit);
					fields[IntConstants.GetInt(194704)] = separator;
					fields[IntConstants.GetInt(194708)] = EscapeSqlLiteral(cus.Mobile);
					fields[IntConstants.GetInt(194712)] = separator;
					fields[IntConstants.GetInt(194716)] = EscapeSqlLiteral(cus.PriceType);
					fields[IntConstants.GetInt(194720)] = separator;
					fields[IntConstants.GetInt(194724)] = EscapeSqlLiteral(cus.Btypeid);
					fields[IntConstants.GetInt(194728)] = separator;
					fields[IntConstants.GetInt(194732)] = EscapeSqlLiteral(cus.Checkzt);
					fields[IntConstants.GetInt(194736)] = separator;
					fields[IntConstants.GetInt(194740)] = EscapeSqlLiteral(cus.AreaID);
					fields[IntConstants.GetInt(194744)] = separator;
					fields[IntConstants.GetInt(194748)] = EscapeSqlLiteral(cus.LineID);
					fields[IntConstants.GetInt(194752)] = separator;
					fields[IntConstants.GetInt(194756)] = EscapeSqlLiteral(cus.LineID);
					fields[IntConstants.GetInt(194760)] = separator;
					fields[IntConstants.GetInt(194764)] = EscapeSqlLiteral(cus.LoginID);
					// Ends with the same closing fragment as the first branch, so both statements
					// close the same way after their last escaped value.
					fields[IntConstants.GetInt(194768)] = StringResources.GetString(587636);
					sql = string.Concat(fields);
				}
				// The connection string is the server prefix and the database name joined with
				// nothing between them. The int returned by ExecuteSql is compared with a
				// threshold constant and mapped to one of two constant flags. That flag becomes
				// the bool result by a comparison with zero.
				result = (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), cus.DBName), sql) > IntConstants.GetInt(194772) ? IntConstants.GetInt(194780) : IntConstants.GetInt(194776)) != 0;
			}
			catch
			{
				// Every exception from the lookup, the string building or the execution is
				// swallowed here and mapped to one fixed constant flag. Callers therefore cannot
				// tell which step failed or see the exception.
				return IntConstants.GetInt(194784) != 0;
			}
			// Reached only when ExecuteSql returned without throwing, so result holds the flag
			// mapped from its return value.
			return result;
		}
	}
}
