using System;
using System.Collections.Generic;
using EVTAVIA;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The phone app's jobs (1-17), through its web service (AndroidWebSevice.asmx) as the phone calls it: a JSON
    /// request in, a JSON reply out. The data of each is the account set's, on SQL Server: each call gets as far as
    /// connecting to the configured SQL Server.
    /// </summary>
    public class PhoneServiceTests
    {
        private static readonly AndroidWebSevice Service = new AndroidWebSevice();

        /// <summary>The account-set fields every phone request carries, and the request's own.</summary>
        private static string Json(object fields = null)
        {
            JObject request = JObject.FromObject(new { EditionName = "ERPV3IITop_98_3", DbName = "ZT001", LoginID = "00001" });
            if (fields != null)
            {
                request.Merge(JObject.FromObject(fields));
            }
            return request.ToString();
        }

        private static void AssertReachesSqlServer(Action call)
        {
            Exception error;
            Assert.True(SqlServerHost.Reached(call, out error), "no connection to SQL Server; ended with " + error);
        }

        /// <summary>A call with an expired token is refused before it gets to the account set's database.</summary>
        private static void AssertRefusedBeforeSqlServer(Func<string> call)
        {
            string reply = null;
            Exception error;
            Assert.False(SqlServerHost.Reached(() => reply = call(), out error), "the call went on to SQL Server");
            Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject("异常：无权限"), reply);
        }

        [Fact] // 1. login: the user's rights
        public void User_limits() { AssertReachesSqlServer(() => Service.GetUserLimits(Json(new { DBKey = "ZT001" }))); }

        [Fact] // 1. login: the account set's uniqueness, a procedure called with no parameters
        public void Account_set_unique() { AssertReachesSqlServer(() => Service.ZtUnique(Json(new { syid = "ERPV3IITop_98_3", accid = "ZT9", user = new { accid = "ZT9" } }))); }

        [Fact] // 2. base-data download: the phone's local stock file is filled from the account set
        public void Goods_stocks_file() { AssertReachesSqlServer(() => Service.DownLoadGoodsStocksDB(Json())); }

        [Fact] // 3. bill upload
        public void Bill_submit() { AssertReachesSqlServer(() => Service.BillSubmitOfInventoryControl(Json())); }

        [Fact] // 4. bill audit
        public void Approvals() { AssertReachesSqlServer(() => Service.GetApproved(Json(new { accid = "1", user = new { accid = "1" } }))); }

        [Fact] // 5. expense bills
        public void Money_bill_list() { AssertReachesSqlServer(() => Service.GetMoneyBillList(Json())); }

        [Fact] // 7. GPS tracks
        public void User_location() { AssertReachesSqlServer(() => Service.SubmitUserLocationData(Json())); }

        [Fact] // 7. customer visits: finishing a visit and signing out run on the account set's database that DbName names
        public void Visit_complete_and_sign_out()
        {
            BLL.Interface.Belrator_UserSignData sign = new BLL.Interface.Belrator_UserSignData();
            AssertReachesSqlServer(() => sign.CompleteVisit("ZT001", "ERPV3IITop_98_3", "1", "00001", 1, ""));
            AssertReachesSqlServer(() => sign.SigOutVisit("ZT001", "ERPV3IITop_98_3", "00001", 1, ""));
        }

        [Fact] // 8. customer memos
        public void Customer_memos() { AssertReachesSqlServer(() => Service.LookBTypeNote(Json())); }

        [Fact] // 9. membership cards
        public void Vip_cards() { AssertReachesSqlServer(() => Service.GetVipCard(Json(new { BelratorValue = new { CardNumber = "1" } }))); }

        [Fact] // 10. serial stock
        public void Serial_stock() { AssertReachesSqlServer(() => Service.GetSerialStock(Json())); }

        [Fact] // 11. sales reports
        public void Sale_report() { AssertReachesSqlServer(() => Service.GetPTypeSaleReport(Json())); }

        [Fact] // 11. the day's business report: a user whose token has expired gets no report
        public void Today_report_needs_a_live_token() { AssertRefusedBeforeSqlServer(() => Service.TodayDataa(Json(new { mjname = new { Userid = "83123", Token = "1" } }))); }

        [Fact] // 11. sales reports (the day's sale list, customer visits): a page past the last is empty, not the whole list again
        public void A_page_past_the_last_is_empty()
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>> { new Dictionary<string, object>() };
            Assert.Empty(new BLL.Interface.BaseInterfaceBLL().GetPageTable(rows, 1));
        }

        [Fact] // 12. boss dashboard
        public void Stats_board() { AssertReachesSqlServer(() => Service.GetStatsBoardOfSaleReport(Json(new { CompanyCode = "ZT001", SessionID = "1" }))); }

        [Fact] // 13. delivery
        public void Dispatch_performance() { AssertReachesSqlServer(() => Service.GetDispatchPerformanceReport(Json())); }

        [Fact] // 15. manufacturing
        public void Workshops() { AssertReachesSqlServer(() => Service.GetWorkShopList(Json())); }

        [Fact] // 15. picking: the bill's head and rows (an object and a list) are no procedure parameters
        public void Pick_bill() { AssertReachesSqlServer(() => Service.SubmitPickBillData(Json(new { BillIndex = new { BillNumberID = "1" }, BillBody = new[] { new { } } }))); }

        [Fact] // 16. display plans
        public void Display_plans() { AssertReachesSqlServer(() => Service.GetCommodityDisplayPlanList(Json(new { token = "ERPV3IITop_98_3" }))); }

        [Fact] // 17. daily reports
        public void Daily_report() { AssertReachesSqlServer(() => Service.SubmitDailyData(Json())); }

        [Fact] // 17. plans: a manager's plan with an expired token writes no approval notice
        public void Plan_needs_a_live_token() { AssertRefusedBeforeSqlServer(() => Service.AddPlan(Json(new { plan = new { UpId = "32124", Userid = "1", Token = "1" } }))); }

        [Fact] // 28. printing: the user's cloud printers
        public void Cloud_printers() { AssertReachesSqlServer(() => Service.GetUserCloudPrintTeamPrinterList(Json())); }

        [Fact] // 40. commission reports (the report picks its edition by UsePassWord)
        public void Commission_report() { AssertReachesSqlServer(() => Service.GetPercentageReport(Json(new { UsePassWord = "ERPV3IITop_98_3" }))); }

        [Fact] // 41. documents
        public void Documents() { AssertReachesSqlServer(() => Service.GetDocuments(Json())); }

        [Fact] // 42. progress tasks
        public void Task_schedule_years() { AssertReachesSqlServer(() => Service.GetTaskScheduleYearList(Json())); }
    }
}
