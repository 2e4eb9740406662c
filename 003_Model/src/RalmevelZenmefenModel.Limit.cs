namespace Model
{
    public partial class RalmevelZenmefenModel
    {
        /// <summary>The limit fields the ordering platform's limit page posts.</summary>
        public partial class HandleZENMEFENUserLimitModel
        {
            /// <summary>The operation (add, update, delete).</summary>
            public string OpeType { get; set; }
            public string LimitValue { get; set; }
            public string LimitType { get; set; }
        }
    }
}

namespace Model
{
    public partial class ZenmefenRequestParaModel
    {
        /// <summary>The ordering account the request is for.</summary>
        public object Account { get; set; }

        /// <summary>The request's content: the request data (ReqData) under the name the API reads.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public object ReqContent { get { return ReqData; } set { ReqData = value; } }
    }
}
