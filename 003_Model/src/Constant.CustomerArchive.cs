namespace Model
{
    // The customer-archive save's names (web base BatchSave): the customer code kind, tables and the status of a lapsed customer.
    public static partial class Constant
    {
        public const string SOCODE_KH = "KH";
        public const string Customer = "Customer";
        public const string bank_account_cus = "bank_account_cus";
        public const string StatusLSBG = "LSBG";

        /// <summary>The code as stored: trimmed, without the kind prefix when it was typed in front.</summary>
        public static string GetInputChars(string kind, string code)
        {
            code = (code ?? "").Trim();
            return code.Length > kind.Length && code.StartsWith(kind + "-") ? code.Substring(kind.Length + 1) : code;
        }
    }

    public partial class JsonClass
    {
        /// <summary>The item of a push configuration that one edit changes.</summary>
        public enum PushConfigItemEnum { edit_messagepush_configdata_desc = 1, edit_messagepush_configdata_title = 2, edit_messagepush_configdata_jumptypeact = 3 }

        public partial class EditMessagePushConfigDataInputDto
        {
            public PushConfigItemEnum itype { get; set; }
        }

        public static string SerializeObject(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
        public static T DeserializeObject<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); }
    }
}
