namespace BLL
{
	public partial class LogHelper
	{
		/// <summary>A note of the web pages (their query conditions) in the error log.</summary>
		public static void LogMsg(string content)
		{
			Error(content);
		}
	}
}
