using System;
using System.ComponentModel;
using System.Configuration;

namespace EVTAVIA
{
    // Printing setup of the web pages (WLTManageController 44-47): the Bluetooth print styles'
    // kinds and switches, and the order system's database.

    /// <summary>The Bluetooth print style kinds (stored by number).</summary>
    public enum BluetoothPrintStyleType { 单据 = 0, 差异数量 = 1 }

    /// <summary>Which quantity differences a style prints.</summary>
    public enum DifferenceNumberType { 全部 = 0, 差异 = 1 }

    public enum ShowTemplateType { 不使用模板 = 0, 使用模板 = 1 }

    public enum SystemStatus { 关闭 = 0, 开启 = 1 }

    public static class MathUtil
    {
        public static int ToInt32(object value) { int n; return int.TryParse(Convert.ToString(value), out n) ? n : 0; }
    }

    public static class StringUtil
    {
        public static string Format(string format, params object[] args) { return string.Format(format, args); }
    }

    /// <summary>The order system's database on the configured server (connectionStrings "OMS", else the server's own).</summary>
    public static class OMS4WLT
    {
        public static string ConnOMS()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["OMS"];
            return setting != null ? setting.ConnectionString : DBUtility.SqlHelper.ConnectionString;
        }
    }

    public static class ErrMsg
    {
        public const string 图片大小已达到10M = "图片大小已达到10M";
    }

    public static class Enums
    {
        public enum CollectionName { [Description("统计")] 统计 = 0 }
    }

    public static class EnumDescriptionExtensions
    {
        /// <summary>The value's Description attribute, else its name.</summary>
        public static string ToDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}

namespace EVTAVIA
{
    public static class DataSetAddExtensions
    {
        /// <summary>Adds the table to the set's tables.</summary>
        public static void Add(this System.Data.DataSet set, System.Data.DataTable table) { set.Tables.Add(table); }
    }
}
