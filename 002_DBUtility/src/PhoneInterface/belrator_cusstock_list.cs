/*
 * Declares the belrator_cusstock_list partial class with only an empty constructor.
 */
using System.Data.SqlClient;
using DBUtility; 
namespace DBUtility.PhoneInterface
{
	public partial class belrator_cusstock_list
	{
		public belrator_cusstock_list()
		{}
	}
}
