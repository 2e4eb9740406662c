/*
 * Builds the common failure reply: a HashObject with code "3" and the message "network operation
 * failed".
 */
namespace BLL.Interface
{
    public class ErrorBLL
    {
        /// <summary>
        /// 网络操作失败
        /// </summary>
        public static RALMEVEL.HashObject.HashObject Error()
        {
            return new RALMEVEL.HashObject.HashObject("3","","","网络操作失败");
        }
    }
}
