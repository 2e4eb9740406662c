/*
 * Writes error messages through one shared log4net logger and loads log4net's XML configuration
 * from a file. The overloads add context by prefixing the message with bracketed fields.
 */
namespace DBUtility
{
    using log4net;
    using log4net.Config;
    using System.Collections;
    using System.IO;

    public partial class LogHelper
    {
        private static readonly ILog logError = LogManager.GetLogger("RALSATIX.ERP");

        public static void Error(string content)
        {
            logError.Error(content);
        }

        public static void Error(string ApiMethodName, string content)
        {
            logError.Error($"[ApiMethod:{ApiMethodName}],content:{content}");
        }

        public static void Error(string EditionName, string ApiMethodName, string content)
        {
            logError.Error($"[EditionName:{EditionName}/ApiMethod:{ApiMethodName}],content:{content}");
        }

        /// <summary>
        /// Example: Error("v2", "Save", "17", "timeout") logs
        /// "[EditionName:v2/ApiMethod:Save/GraspBillID:17],content:timeout".
        /// </summary>
        public static void Error(string EditionName, string ApiMethodName, string GraspBillID, string content)
        {
            logError.Error($"[EditionName:{EditionName}/ApiMethod:{ApiMethodName}/GraspBillID:{GraspBillID}],content:{content}");
        }

        /// <summary>
        /// Configures log4net from the XML file at the given path. Call it before logging so that
        /// the logger's output follows that file.
        /// </summary>
        public static void InitLog4Net(string logConfigPath)
        {
            ICollection repositories = XmlConfigurator.Configure(new FileInfo(logConfigPath));
        }
    }
}
