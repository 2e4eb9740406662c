namespace WLT_PAY
{
    public partial class ResultMsg
    {
        /// <summary>The answer's body as the binding-status page reads it (object_result.result()).</summary>
        public ResultBody object_result { get { return new ResultBody(data); } }

        /// <summary>The body (data) of a service's answer.</summary>
        public class ResultBody
        {
            private readonly string body;
            public ResultBody(string body) { this.body = body; }
            public object result() { return body; }
        }
    }
}
