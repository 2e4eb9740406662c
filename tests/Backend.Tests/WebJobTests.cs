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
    /// <summary>The web management jobs (18-42): MVC actions, called with a request as the browser sends it.</summary>
    public class WebJobTests
    {
        private static readonly string ServerDb;

        // The settings are read from App.config before a web request exists; once System.Web starts, Mono reads them from a Web.config.
        // The program runs at the site's root (start.sh): the forms sign-in maps its paths from there.
        static WebJobTests()
        {
            ServerDb = DBUtility.ConnectionStringProvider.WltMasterDb;
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>The controller, on a request to the path with the query.</summary>
        private static T On<T>(T controller, string path, string query, HttpCookie signIn = null) where T : Controller
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080" + path, query), new HttpResponse(new StringWriter()));
            if (signIn != null) context.Request.Cookies.Add(signIn);
            HttpContext.Current = context; // as the host sets it for each request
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

        // Job 18: a login that breaks off (here: no OpenID field at all) answers with its failure code, not the exception text.
        [Fact]
        public void A_login_that_breaks_off_answers_with_its_failure_code()
        {
            ContentResult result = (ContentResult)On(new LoginController(), "/Login/GetLoginValidate", "").GetLoginValidate();
            Assert.Equal("2000", result.Content);
        }

        [Fact]
        public void A_login_is_checked_on_the_configured_server()
        {
            Exception error;
            LoginController controller = On(new LoginController(), "/Login/GetLoginValidate", "OpenID=o1&Username=u1&Password=p1");
            ActionResult reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = controller.GetLoginValidate(), out error), "ended with " + error + (reply as ContentResult)?.Content);
        }

        /// <summary>The login cookie the web login writes for user u1 of the account set ZT001.</summary>
        private static HttpCookie SignIn()
        {
            LoginController login = On(new LoginController(), "/Login/GetLoginValidate", "");
            login.FormsAuthen("u1", "u1", "ERPV3IITop_98_3", "", "ZT001", "ZT001", "", "", "", "1");
            return login.Response.Cookies[FormsAuthentication.FormsCookieName];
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
            AssertReachesSqlServer(controllerType, action, args, null);
        }

        [Theory]
        [InlineData(typeof(RegisterController), "GetRegisteList", "20", "1")]                     // 20. PC seats
        [InlineData(typeof(WLTManageController), "GetUserUnderUserTeam", "1")]                   // 22. teams
        [InlineData(typeof(WLTManageController), "GetTeamIDWithLimitName")]                      // 22. item-group rights (LoginUser.DBServerIP)
        [InlineData(typeof(WLTManageController), "GetBTypeLeveal", "20", "1", "")]               // 24. customer levels
        [InlineData(typeof(ShopController), "GetHttpPtype", "B1", "20", "1")]                    // 27. distributor bills
        [InlineData(typeof(ShopController), "DelHttpBill", "B1")]                                // 27. the account set as the bsid cookie
        [InlineData(typeof(WLTManageController), "RemoveWebPrintStyle", "S1")]                   // 28. web print styles
        [InlineData(typeof(WltDispatchController), "GetDispatchCarManageInfo", "C1")]            // 31. dispatch car details, in the user's account set
        [InlineData(typeof(WltDispatchController), "GetDispatchRateList", "2026-01-01", "2026-01-31", "u1", "1", "20")] // 32. dispatch reports
        [InlineData(typeof(DataQueryController), "GetLiBangBillByBillCode", "B1", "1", "20")]    // 33. receipt return
        [InlineData(typeof(DataQueryController), "GetFinishDataList", "1", "20")]                // 35. completed orders
        [InlineData(typeof(DataQueryController), "GetCusSignData")]                              // 34. customer sign-offs
        [InlineData(typeof(WLTManageController), "GetGraspPayData", "B1", "", "", "", "1", "10")] // 36. payment accounts
        [InlineData(typeof(WLTManageController), "GetGeneralBindingUserList")]                   // 37. WeChat bindings
        [InlineData(typeof(RalmevelZenmefenWebController), "GetRalmevelZenmefenSysDataList", "x")] // 38. ordering platform
        [InlineData(typeof(WLTManageController), "ExportWorkerPercentageReportData")]            // 40. commission exports (their title merge added once per column)
        [InlineData(typeof(WLTManageController), "ExportWorkerPercentageReportDetailData")]      // 40.
        public void The_signed_in_users_page_data_is_read_on_the_configured_server(Type controllerType, string action, params string[] args)
        {
            AssertReachesSqlServer(controllerType, action, args, SignIn());
        }

        // Job 22: a team without a name is refused before anything is looked up or saved.
        [Fact]
        public void A_team_without_a_name_is_refused()
        {
            Exception error;
            string reply = null;
            WLTManageController controller = On(new WLTManageController(), "/WLTManage/InsertOrEditTeamName", "", SignIn());
            Assert.False(SqlServerHost.Reached(() => reply = controller.InsertOrEditTeamName("", "  "), out error), "a nameless team was looked up");
            Assert.Contains("团队名称不可为空", reply);
        }

        // Job 26: a rebate rule's lists, as the page posts them (JavaScriptSerializer matches names without case), are saved on
        // the server (its form binding: RequestModelTests).
        [Fact]
        public void A_promotion_rule_is_saved()
        {
            Exception error;
            RALMEVELManageController.UpdatePromoRule_Request rule = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<RALMEVELManageController.UpdatePromoRule_Request>(
                "{\"PromoRule\":\"02\",\"Name\":\"n\",\"ptypedata\":[{\"ptype\":{\"BrandCode\":\"B1\"}}],\"ptypedata2\":[],\"btypedata\":[{\"BrandCode\":\"B1\"}],"
                + "\"stockdata\":[{\"Stockcode\":\"K1\"}],\"employeedata\":[{\"EmployeeID\":\"E1\"}]}");
            WLTManageController controller = On(new WLTManageController(), "/WLTManage/UpdatePromoRule", "", SignIn());
            string reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = controller.UpdatePromoRule(rule), out error), "ended with " + error + " " + reply);
        }

        // Job 26: a promotion's order-zone entry is cleared in the account set's local file, which gets its tables where it lacks them.
        [Fact]
        public void A_promotion_entry_is_cleared_in_the_local_file()
        {
            Directory.CreateDirectory(DBUtility.SQLiteHelper.DataDirectory); // App_Data, as the program ships it
            File.Delete(Path.Combine(DBUtility.SQLiteHelper.DataDirectory, "ZT001.db"));
            Assert.Null(Record.Exception(() => On(new WLTManageController(), "/WLTManage/ClearPromo", "", SignIn()).ClearPromo("1", "11")));
        }

        // Job 25: a salesperson lookup that fails on the server is answered with ErrorCode 0, not the success code 1.
        [Fact]
        public void A_failed_salesperson_lookup_is_not_reported_as_success()
        {
            Exception error;
            string reply = null;
            ShopController shop = On(new ShopController(), "/Shop/GetLodeByCallPlanning", "", SignIn());
            Assert.True(SqlServerHost.Reached(() => reply = shop.GetLodeByCallPlanning("E1"), out error), "ended with " + error + " " + reply);
            Assert.Equal(0, (int)Newtonsoft.Json.Linq.JObject.Parse(reply)["ErrorCode"]);
        }

        // Job 25: a call-plan import row without a start date is left out instead of failing the import, which goes on to write its log on the server.
        [Fact]
        public void A_call_plan_row_without_a_start_date_is_left_out()
        {
            Exception error;
            string reply = null;
            ShopController shop = On(new ShopController(), "/Shop/CallPlanningExcelData", "", SignIn());
            var rows = new System.Collections.Generic.List<Model.Web_Query.CallPlanningExcelDataModel> { new Model.Web_Query.CallPlanningExcelDataModel { DistributorNo = "D1", Operator = "O1" } };
            Assert.True(SqlServerHost.Reached(() => reply = shop.CallPlanningExcelData(rows), out error), "ended with " + error + " " + reply);
        }

        // Job 21: report-form content that can't be saved is answered with success=false.
        [Fact]
        public void A_report_form_that_is_not_saved_is_not_reported_as_saved()
        {
            WLTManageController controller = On(new WLTManageController(), "/WLTManage/SaveReportForms", "", SignIn());
            byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"book\":\"b1\",\"time\":\"2026-01\",\"content\":\"c\"}");
            controller.ControllerContext = new ControllerContext(new BodyContext(HttpContext.Current, body), new RouteData(), controller);
            ActionResult reply = null;
            Exception error;
            Assert.True(SqlServerHost.Reached(() => reply = controller.SaveReportForms(), out error), "ended with " + error);
            Assert.False((bool)Newtonsoft.Json.Linq.JObject.FromObject(((JsonResult)reply).Data)["success"]);
        }

        /// <summary>The request of the context, with the body as its input stream.</summary>
        private class BodyContext : HttpContextWrapper
        {
            private readonly HttpRequestBase request;
            public BodyContext(HttpContext context, byte[] body) : base(context) { request = new BodyRequest(context.Request, body); }
            public override HttpRequestBase Request { get { return request; } }
        }

        private class BodyRequest : HttpRequestWrapper
        {
            private readonly Stream body;
            public BodyRequest(HttpRequest request, byte[] body) : base(request) { this.body = new MemoryStream(body); }
            public override Stream InputStream { get { return body; } }
        }

        // Job 30: a no-vehicle-carriage check that could not be made does not let the bills through.
        [Fact]
        public void An_unmade_carriage_check_does_not_clear_the_bills()
        {
            string reply = On(new WltDispatchController(), "/WltDispatch/JudgeNoNeedDispatchEligibility", "", SignIn()).JudgeNoNeedDispatchEligibility(
                new System.Collections.Generic.List<Model.Web_Query.CheckDispatchBillInfo> { new Model.Web_Query.CheckDispatchBillInfo { BillID = "1", BillDate = "2026-01-01", Systemdate = "2026-01-01" } });
            Assert.Equal(0, (int)Newtonsoft.Json.Linq.JObject.Parse(reply)["Success"]);
        }

        // Job 30: a loading confirmation that failed is not reported as confirmed.
        [Fact]
        public void A_failed_loading_confirmation_is_reported_failed()
        {
            string reply = On(new WltDispatchController(), "/WltDispatch/JudgeCompleteDispatchCarLoadEligibility", "", SignIn())
                .JudgeCompleteDispatchCarLoadEligibility(new Model.Web_Query.CompleteDispatchCarLoadModel { CarNumber = "C1" });
            Assert.Equal(0, (int)Newtonsoft.Json.Linq.JObject.Parse(reply)["code"]);
        }

        // Job 30: the loading bill's sync statements keep a bill code's quote and braces inside its literal.
        [Fact]
        public void The_loading_sync_statements_keep_the_values_in_their_literals()
        {
            string sql = DBUtility.WEBEditionName.WEBEditionNameFactory.Create("ERPA8Top_98_3")
                .InsertIntoCLSBSN("cls", "XS-O'Neil", "15", "g1", 1, 2, "3.5", "4.5", "00001", "ZC{1}");
            Assert.Contains("'XS-O''Neil'", sql);
            Assert.Contains("'ZC{1}'", sql);
        }

        // Job 30: the dispatch helper that runs the statement it is given is no action a request can reach.
        [Fact]
        public void The_dispatch_statement_helper_is_no_action()
        {
            MethodInfo helper = typeof(WltDispatchController).GetMethod("GetDispatchInfo");
            ControllerContext context = new ControllerContext { HttpContext = new VerbContext("GET") };
            Assert.False(helper.GetCustomAttributes(typeof(ActionMethodSelectorAttribute), true).Cast<ActionMethodSelectorAttribute>()
                .All(a => a.IsValidForRequest(context, helper)), "MVC finds it as an action");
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

        // The boss's report page is for signed-in users: a visitor is sent on instead of getting the page.
        [Fact]
        public void The_boss_report_sends_a_visitor_on()
        {
            ActionResult result = On(new BossController(), "/Boss/BossOneTable", "").BossOneTable();
            Assert.IsType<RedirectToRouteResult>(result);
        }

        // A dispatch save that fails on the server is reported as failed (Success 1), not as saved (0).
        [Fact]
        public void A_failed_dispatch_save_is_reported_as_failed()
        {
            Exception error;
            string reply = null;
            RalmevelDispatchController controller = On(new RalmevelDispatchController(), "/RalmevelDispatch/SaveDispatchCar", "", SignIn());
            Model.Web_Query.SaveDispatchCarModel car = new Model.Web_Query.SaveDispatchCarModel
            {
                DispatchGrapsBillNumber = "D1",
                CheckDispatchModel = new System.Collections.Generic.List<Model.Web_Query.CheckDispatchBillInfo> { new Model.Web_Query.CheckDispatchBillInfo { CarNumber = "C1", BelratorZENMEFENBillIndex = "1", DriverID = "E1" } }
            };
            Assert.True(SqlServerHost.Reached(() => reply = controller.SaveDispatchCar(car), out error), "ended with " + error);
            Assert.Equal(1, (int)Newtonsoft.Json.Linq.JObject.Parse(new DBUtility.Common.GZipHelper().Decompress(reply))["Success"]);
        }

        // Job 32: a give-back bill export whose query fails ends with that failure, not with a header-only file.
        [Fact]
        public void A_failed_give_back_bill_export_is_not_returned_as_a_file()
        {
            Exception error;
            FileResult reply = null;
            WltDispatchController controller = On(new WltDispatchController(), "/WltDispatch/ExportGetDispatchGiveBackGoodsReportBillDetail", "", SignIn());
            Assert.True(SqlServerHost.Reached(() => reply = controller.ExportGetDispatchGiveBackGoodsReportBillDetail(new Model.Web_Query.GetDispatchGiveBackGoodsReportBillDetailModel()), out error), "ended with " + error);
            Assert.Null(reply);
        }

        // Job 32: a dispatch report export whose query fails ends with that failure, not with a titles-only file.
        [Fact]
        public void A_failed_dispatch_report_export_is_not_returned_as_a_file()
        {
            Exception error;
            FileResult reply = null;
            WltDispatchController controller = On(new WltDispatchController(), "/WltDispatch/ExportDispatchReportExcel", "", SignIn());
            Assert.True(SqlServerHost.Reached(() => reply = controller.ExportDispatchReportExcel("2025-01-01", "2025-01-31", "", 1, 10), out error), "ended with " + error);
            Assert.Null(reply);
        }

        // Job 32: a dispatch account report export whose query fails ends with that failure, not with a header-only file.
        [Fact]
        public void A_failed_dispatch_account_report_export_is_not_returned_as_a_file()
        {
            Exception error;
            FileResult reply = null;
            WltDispatchController controller = On(new WltDispatchController(), "/WltDispatch/ExportDispatchAccountReportdata", "", SignIn());
            Assert.True(SqlServerHost.Reached(() => reply = controller.ExportDispatchAccountReportdata(new Model.Web_Query.GetUserDispatchAccountReportModel { ColShow = "4|10" }), out error), "ended with " + error);
            Assert.Null(reply);
        }

        // Job 32: a performance report whose query fails answers without the success flag.
        [Theory]
        [InlineData("GetPerformanceReportData")]
        [InlineData("GetPerformanceReportDetailData")]
        public void A_failed_performance_report_is_not_flagged_a_success(string action)
        {
            Exception error;
            object reply = null;
            WltDispatchController controller = On(new WltDispatchController(), "/WltDispatch/" + action, "", SignIn());
            MethodInfo report = typeof(WltDispatchController).GetMethod(action);
            Assert.True(SqlServerHost.Reached(() => reply = report.Invoke(controller, new object[] { new Model.Web_Query.GetPerformanceReportDataModel() }), out error), "ended with " + error);
            Assert.NotEqual("1", (string)Newtonsoft.Json.Linq.JObject.Parse((string)reply)["flag"]);
        }

        // Job 40: a commission export whose query fails ends with that failure, not with a file of the rows made so far.
        [Theory]
        [InlineData("ExportWorkerPercentageReportData")]
        [InlineData("ExportWorkerPercentageReportDetailData")]
        public void A_failed_commission_export_is_not_returned_as_a_file(string action)
        {
            Exception error;
            object reply = null;
            WLTManageController controller = On(new WLTManageController(), "/WLTManage/" + action, "", SignIn());
            MethodInfo export = typeof(WLTManageController).GetMethod(action);
            object data = Activator.CreateInstance(export.GetParameters()[0].ParameterType);
            Assert.True(SqlServerHost.Reached(() => reply = export.Invoke(controller, new[] { data }), out error), "ended with " + error);
            Assert.Null(reply);
        }

        // A long id is cut into pieces of 6000 characters, the rest last.
        [Fact]
        public void A_long_id_is_cut_into_6000_character_pieces()
        {
            string id = new string('a', 6000) + "b";
            Assert.Equal(new[] { new string('a', 6000), "b" }, new RALMEVELManageController().GetParentsByTypeID("", "", id));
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

        /// <summary>Runs the job in a domain of its own, with App.config's settings (here System.Web has taken them over).</summary>
        private static void WithAppConfig(CrossAppDomainDelegate job)
        {
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            try { domain.DoCallBack(job); } finally { AppDomain.Unload(domain); }
        }

        // Start-up: the first update record gets an interval of less than a week, so its upgrade script runs in time.
        [Fact]
        public void The_first_update_record_waits_less_than_a_week()
        {
            Directory.CreateDirectory(Path.Combine("App_Data", "ishaveupdate")); // as start.sh makes it
            string record = @"App_Data\ishaveupdate\versionnew.txt"; // RALMEVELAddress: App_Data
            File.Delete(record);
            WithAppConfig(CheckUpdate);
            Assert.InRange(int.Parse(File.ReadAllText(record).Split('_')[1]), 0, 167);
        }

        private static void CheckUpdate() { new EVTAVIA.App_Start.RALMEVELUpdate().checkUpdate(); }

        // Dispatch: the mileage statistics ask the location service (wltlbszcurl1, wltlbszcurl2) for the chosen period.
        [Fact]
        public void The_mileage_statistics_ask_for_the_chosen_period()
        {
            System.Net.HttpListener lbs = new System.Net.HttpListener();
            lbs.Prefixes.Add("http://127.0.0.1:8092/");
            lbs.Start();
            string body = null;
            var answer = lbs.GetContextAsync().ContinueWith(t => { body = new StreamReader(t.Result.Request.InputStream).ReadToEnd(); t.Result.Response.Close(); });
            try
            {
                WithAppConfig(AskMileage);
                answer.Wait(5000);
            }
            finally
            {
                lbs.Close();
            }
            Assert.Contains("\"qishishijian\":\"2025-03-01\",\"jieshushijian\":\"2025-03-31\"", body);
        }

        private static void AskMileage()
        {
            new WltDispatchController().GetMileageStat(new WltDispatchController.MileageStatModel { BeginTime = "2025-03-01", EndTime = "2025-03-31", SelectImeis = "867000" });
        }

        private static void AssertReachesSqlServer(Type controllerType, string action, string[] args, HttpCookie signIn)
        {
            Exception error;
            Controller controller = On((Controller)Activator.CreateInstance(controllerType), "/" + controllerType.Name.Replace("Controller", "") + "/" + action, "", signIn);
            // The action of that name taking these arguments; with none, an action taking one request model gets it empty.
            System.Reflection.MethodInfo method = Array.Find(controllerType.GetMethods(), m => m.Name == action && m.GetParameters().Length == args.Length)
                ?? Array.Find(controllerType.GetMethods(), m => m.Name == action && args.Length == 0 && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsClass);
            object[] values = Array.ConvertAll(method.GetParameters(), p => p.Position < args.Length ? Convert.ChangeType(args[p.Position], p.ParameterType) : Activator.CreateInstance(p.ParameterType));
            object reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = method.Invoke(controller, values), out error), "ended with " + error + " " + ((reply as ContentResult)?.Content ?? reply));
        }
    }
}
