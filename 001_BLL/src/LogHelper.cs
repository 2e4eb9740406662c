/*
 * Static error-logging overloads, each handing its arguments unchanged to the
 * DBUtility.LogHelper.Error overload with the same parameter list, adding no formatting or state.
 */
namespace BLL
{
	public partial class LogHelper
	{
		public static void Error(string content)
		{
			DBUtility.LogHelper.Error(content);
		}
		public static void Error(string ApiMethodName, string content)
		{
			DBUtility.LogHelper.Error(ApiMethodName, content);
		}
		public static void Error(string EditionName, string ApiMethodName, string content)
		{
			DBUtility.LogHelper.Error(EditionName, ApiMethodName, content);
		}

		public static void Error(string EditionName, string ApiMethodName, string GraspBillID, string content){
			DBUtility.LogHelper.Error(EditionName, ApiMethodName, GraspBillID, content);
		}
	}
}
