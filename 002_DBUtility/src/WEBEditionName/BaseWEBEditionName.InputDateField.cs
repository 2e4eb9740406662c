using System.Configuration;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// The date column a report of the bill kind filters on: setting InputDateField_&lt;kind&gt;, else the
        /// bill date (BILLDATE).
        /// </summary>
        protected string GetInputDateField(string DBName, string billKind)
        {
            string field = ConfigurationManager.AppSettings["InputDateField_" + billKind];
            return string.IsNullOrEmpty(field) ? "BILLDATE" : field;
        }
        /// <summary>The product versions of the commission plan's product bills: the real one and the official one.</summary>
        public const string PROJECTVERREAL = "Real";
        public const string PROJECTVEROFFICIAL = "Official";
    }
}
