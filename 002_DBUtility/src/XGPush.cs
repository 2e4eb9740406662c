using log4net;
using Model;

namespace DBUtility
{
    /// <summary>
    /// Stand-in for the program's client of the mobile push service: that service can't be reached
    /// here, so each push is written to the log instead of being sent to the device.
    /// </summary>
    public class XGPush
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(XGPush));

        public static Belrator_XGPushModel CreateMessage()
        {
            return new Belrator_XGPushModel();
        }

        public void PushSingleAccount(Belrator_XGPushModel message)
        {
            log.Info("push to " + message.Receiver + ": " + message.Title + " - " + message.Content);
        }
    }
}
