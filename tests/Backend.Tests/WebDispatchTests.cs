using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using EVTAVIA.Controllers;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Issue 17 for the dispatch and ordering-platform pages (jobs 29-35, 38-42): actions that ended before SQL Server.</summary>
    public class WebDispatchTests
    {
        private static readonly string ServerDb;

        // As in WebJobTests: the settings are read from App.config before System.Web starts, and the program runs at the
        // site's root, where the forms sign-in maps its paths.
        static WebDispatchTests()
        {
            ServerDb = DBUtility.ConnectionStringProvider.WltMasterDb;
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        private class VerbRequest : HttpRequestBase
        {
            private readonly string verb;
            public VerbRequest(string verb) { this.verb = verb; }
            public override string HttpMethod { get { return verb; } }
            public override NameValueCollection Headers { get { return new NameValueCollection(); } }
            public override NameValueCollection Form { get { return new NameValueCollection(); } }
            public override NameValueCollection QueryString { get { return new NameValueCollection(); } }
        }

        private class VerbContext : HttpContextBase
        {
            private readonly HttpRequestBase request;
            public VerbContext(string verb) { request = new VerbRequest(verb); }
            public override HttpRequestBase Request { get { return request; } }
        }

        // Job 38: closing the ordering platform's audit state is called by GET and by POST; MVC must find the action for both.
        [Fact]
        public void Closing_the_ordering_audit_state_accepts_GET_and_POST()
        {
            MethodInfo action = typeof(RalmevelZenmefenWebController).GetMethod("CloseZENMEFENAuditState");
            foreach (string verb in new[] { "GET", "POST" })
            {
                ControllerContext context = new ControllerContext { HttpContext = new VerbContext(verb) };
                Assert.True(action.GetCustomAttributes(typeof(ActionMethodSelectorAttribute), true).Cast<ActionMethodSelectorAttribute>()
                    .All(a => a.IsValidForRequest(context, action)), verb + " finds no action");
            }
        }

        // Job 31: the dispatch car details are read in the signed-in user's account set.
        [Fact]
        public void The_dispatch_car_details_are_read_on_the_configured_server()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080/Login/GetLoginValidate", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            LoginController login = new LoginController();
            login.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), login);
            login.FormsAuthen("u1", "u1", "ERPV3IITop_98_3", "", "ZT001", "ZT001", "", "", "", "1");
            HttpCookie signIn = login.Response.Cookies[FormsAuthentication.FormsCookieName];

            context = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080/WltDispatch/GetDispatchCarManageInfo", "SearchValue=C1"), new HttpResponse(new StringWriter()));
            context.Request.Cookies.Add(signIn);
            HttpContext.Current = context;
            WltDispatchController controller = new WltDispatchController();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
            Exception error;
            string reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = controller.GetDispatchCarManageInfo("C1"), out error), "ended with " + error + " " + reply);
        }
    }
}
