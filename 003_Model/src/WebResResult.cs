using Newtonsoft.Json;

namespace Model
{
    /// <summary>The reply of the registration-management actions, written out as JSON.</summary>
    public class WebResResult
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public int Total { get; set; }
        public object Data { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
