/*
 * Exposes the application's base directory, read from the current AppDomain on first access and
 * cached in a static field.
 */
namespace DBUtility
{
    using System;

    public class NewLoginDAL
    {
        private static string _RunPath;

        public static string RunPath
        {
            get
            {
                if (string.IsNullOrEmpty(_RunPath))
                {
                    _RunPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                return _RunPath;
            }
        }
    }
}
