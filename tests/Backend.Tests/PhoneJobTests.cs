using System;
using BLL.Interface;
using Xunit;
using static Model.JsonClass;

namespace Backend.Tests
{
    /// <summary>
    /// The phone app's jobs (1-17): each web method hands the phone's request to a BLL class, which runs it on the
    /// account set's edition against SQL Server. One call a job, as the web method makes it; each gets as far as
    /// connecting to the configured SQL Server.
    /// </summary>
    public class PhoneJobTests
    {
        private static T Request<T>() where T : PubInterModel, new()
        {
            return new T { EditionName = "ERPV3IITop_98_3", DbName = "ZT001", LoginID = "00001" };
        }

        private static void AssertReachesSqlServer(Action job)
        {
            Exception error;
            Assert.True(SqlServerHost.Reached(job, out error), "no connection to SQL Server; ended with " + error);
        }

        [Fact] // 1. login: the user's rights
        public void User_limits()
        {
            UserLimits request = Request<UserLimits>();
            request.DBKey = "ZT001";
            AssertReachesSqlServer(() => BLL.DALFactory.WeChatBaseBllFactory.WeChatBaseBll().GetUserLimits(request));
        }

        [Fact] // 2. base-data download: the phone's local stock file is filled from the account set
        public void Goods_stocks_file() { AssertReachesSqlServer(() => new DownLoadGoodsStocksDBBLL().DownLoadGoodsStocksDB(Request<PubInterModel>())); }

        [Fact] // 3. bill upload
        public void Bill_submit() { AssertReachesSqlServer(() => new Belrator_BillSubmitOfInventoryControlBLL().BillSubmitOfInventoryControl(Request<BillSubmitOfInventoryControlObject>())); }

        [Fact] // 4. bill audit
        public void Approvals() { AssertReachesSqlServer(() => new GetApproved().GetApproved(Request<GetApprovedRootObject>())); }

        [Fact] // 5. expense bills
        public void Money_bill_list() { AssertReachesSqlServer(() => new MoneyBill().GetMoneyBillList(Request<GetMoneyBillListModel>())); }

        [Fact] // 6. attendance
        public void Attendance_list() { AssertReachesSqlServer(() => new Belrator_UserKaoQin().GetUserKaoQinList(Request<GetUserKaoQinList>())); }

        [Fact] // 7. GPS tracks
        public void User_location() { AssertReachesSqlServer(() => new SubmitBill().SubmitUserLocationData(Request<SubmitUserLocationData>())); }

        [Fact] // 8. customer memos
        public void Customer_memos() { AssertReachesSqlServer(() => new Belrator_BTypeNoteDal().GetLookBTypeNote(Request<LookBTypeNoteRootObject>())); }

        [Fact] // 9. membership cards
        public void Vip_cards() { AssertReachesSqlServer(() => BLL.Config.ConfigFactory.GetGetVipCard().GetVipCard(Request<GetVipCardRootObject>())); }

        [Fact] // 10. serial stock
        public void Serial_stock() { AssertReachesSqlServer(() => BLL.Config.ConfigFactory.GetSerialTrack().GetSerialStock(Request<GetSerialStockRootObject>())); }

        [Fact] // 11. sales reports
        public void Sale_report() { AssertReachesSqlServer(() => GetSaleReportFactory.Instance().GetSaleAllReport(Request<GetPTypeSaleReportRootObject>())); }

        [Fact] // 12. boss dashboard
        public void Stats_board() { AssertReachesSqlServer(() => new Belrator_StatsBoardReport().GetStatsBoardOfSaleReport_NEW(Request<GetStatsBoardOfBuyReportObject>())); }

        [Fact] // 13. delivery
        public void Dispatch_performance() { AssertReachesSqlServer(() => new GetDispatchTeamUserBLL().GetDispatchPerformanceReport(Request<GetDispatchPerformanceReportModel>())); }

        [Fact] // 15. manufacturing
        public void Workshops() { AssertReachesSqlServer(() => new ManufactureBillQueryBLL().GetWorkShopList(Request<GetWorkShopList>())); }

        [Fact] // 16. display plans
        public void Display_plans()
        {
            GetCommodityDisplayPlanListModel request = Request<GetCommodityDisplayPlanListModel>();
            request.token = request.EditionName;
            AssertReachesSqlServer(() => new CommodityDisplayPlan().GetCommodityDisplayPlanList(request));
        }

        [Fact] // 17. daily reports
        public void Daily_report() { AssertReachesSqlServer(() => new Daily().SubmitDailyData(Request<SubmitDailyData>())); }
    }
}
