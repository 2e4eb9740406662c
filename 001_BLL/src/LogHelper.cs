/*
 * Static Error overloads take more context in turn (edition name, API method name, bill ID) and
 * pass it on unchanged; each overload forwards to a different shared holder.
 */
namespace BLL
{
	public partial class LogHelper
	{
		public static void Error(string content)
		{
			Singletons.SingletonHolder1103.Error(content);
		}
		public static void Error(string ApiMethodName, string content)
		{
			Singletons.DefaultHolder124.Error(ApiMethodName, content);
		}
		public static void Error(string EditionName, string ApiMethodName, string content)
		{
			Singletons.EmptyHolder37.Error(EditionName, ApiMethodName, content);
		}

		public static void Error(string EditionName, string ApiMethodName, string GraspBillID, string content){
			Singletons.Choice23.Error(EditionName, ApiMethodName, GraspBillID, content);
		}
	}
}
