namespace EVTAVIA.Controllers
{
    public partial class BaseController
    {
        /// <summary>The signed-in user's account set, as the payment-account pages name it.</summary>
        protected string GetSysNoByHttpResponse() { return DBName; }

        /// <summary>The signed-in user's company.</summary>
        protected string GetCompanyIDByHttpResponse() { return CompanyId; }

        /// <summary>The pages' reply: its code, message and data.</summary>
        protected object GenerateContent(int code, string msg, object data) { return new { code, msg, data }; }
    }
}
