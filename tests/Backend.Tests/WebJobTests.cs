using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using EVTAVIA.Controllers;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The web management jobs (18-42): MVC actions, called with a request as the browser sends it.</summary>
    public class WebJobTests
    {
        /// <summary>The controller, on a request to the path with the query.</summary>
        private static T On<T>(T controller, string path, string query) where T : Controller
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080" + path, query), new HttpResponse(new StringWriter()));
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
            return controller;
        }

        // Job 18: a web login without the phone's OpenID is refused; with it, the login is checked on the configured server.
        [Fact]
        public void A_login_without_OpenID_is_refused()
        {
            ContentResult result = (ContentResult)On(new LoginController(), "/Login/GetLoginValidate", "OpenID=").GetLoginValidate();
            Assert.Equal("2002", result.Content);
        }

        [Fact]
        public void A_login_is_checked_on_the_configured_server()
        {
            Exception error;
            LoginController controller = On(new LoginController(), "/Login/GetLoginValidate", "OpenID=o1&Username=u1&Password=p1");
            ActionResult reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = controller.GetLoginValidate(), out error), "ended with " + error + (reply as ContentResult)?.Content);
        }

        // Each job's page data is the account set's, read on the configured server: the action gets that far.
        [Theory]
        [InlineData(typeof(WLTManageController), "GetPersonList")]                 // 6. attendance (web)
        [InlineData(typeof(WLTManageController), "GetWLTCopyRightsList")]          // 19. licence records
        [InlineData(typeof(WLTManageController), "MobileConfiguration")]           // 21. system configuration
        [InlineData(typeof(WLTManageController), "BillTypes")]                     // 23. display fields
        [InlineData(typeof(ShopController), "SaveCallPlanning")]                   // 25. call plans
        [InlineData(typeof(WLTManageController), "ClearPromoData", "B1", "11")]    // 26. promotions of a bill
        [InlineData(typeof(WLTManageController), "GetDispatchGraspField")]         // 29. dispatch setup
        [InlineData(typeof(WltDispatchController), "GetDispatchImgByBillID")]      // 30. vehicle loading
        [InlineData(typeof(WltDispatchController), "GetDispatchBillTypeList")]     // 31. vehicle tracks
        [InlineData(typeof(WLTManageController), "GetWorkDailyStyleConfig")]       // 39. daily-report styles
        public void The_page_data_is_read_on_the_configured_server(Type controllerType, string action, params string[] args)
        {
            Exception error;
            Controller controller = On((Controller)Activator.CreateInstance(controllerType), "/" + controllerType.Name.Replace("Controller", "") + "/" + action, "");
            Type[] types = Array.ConvertAll(args, a => typeof(string));
            Assert.True(SqlServerHost.Reached(() => controllerType.GetMethod(action, types).Invoke(controller, args), out error), "ended with " + error);
        }
    }
}
