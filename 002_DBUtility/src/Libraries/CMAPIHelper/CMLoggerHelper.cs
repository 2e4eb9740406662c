// The logger of the program's ERP web API client library (CMAPIHelper, not shipped; written from its callers): each
// factory writes dated text files under Logs/<factory>/<kind>/ in the program's folder.
using System;
using System.IO;

namespace CMAPIHelper
{
    /// <summary>The names of the library's loggers and log kinds; each is its own name.</summary>
    public static class Config
    {
        public const string config_21Grasp = "config_21Grasp";
        public const string config_21GraspPickingGoods = "config_21GraspPickingGoods";
        public const string config_CmloggerFactory = "config_CmloggerFactory";
        public const string config_RequestData = "config_RequestData";
        public const string config_RequestBody = "config_RequestBody";
        public const string config_ExceptionData = "config_ExceptionData";
    }

    public static class CMLoggerHelper
    {
        private static readonly object locker = new object();

        /// <summary>The logger of the named factory.</summary>
        public static EnvLogger EnvLoggerFactory(string factoryName)
        {
            return new EnvLogger(factoryName);
        }

        public class EnvLogger
        {
            private readonly string factoryName;

            public EnvLogger(string factoryName)
            {
                this.factoryName = factoryName;
            }

            /// <summary>Appends one timed entry to today's file of the kind.</summary>
            public void Create(string kind, string text)
            {
                AppendDated(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", factoryName ?? "", kind ?? ""),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text);
            }
        }

        /// <summary>Appends the line to today's file (yyyyMMdd.log) in the folder.</summary>
        internal static void AppendDated(string dir, string line)
        {
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
            }
        }
    }
}
