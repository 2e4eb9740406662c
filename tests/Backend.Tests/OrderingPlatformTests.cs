using System;
using System.Net.Http;
using EVTAVIA.Controllers;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Job 38: the customer-ordering platform's Web API (WltZenmefenAppController.ZenmefenApiInterface), JSON posted in.</summary>
    public class OrderingPlatformTests
    {
        private static string Post(string method)
        {
            return "{\"Account\":\"ZT001\",\"Method\":\"" + method + "\",\"ReqData\":{\"Account\":\"ZT001\",\"DbName\":\"ZT001\",\"EditionName\":\"ERPV3IITop_98_3\"}}";
        }

        [Fact]
        public void A_method_the_platform_does_not_offer_is_refused()
        {
            HttpResponseMessage reply = new WltZenmefenAppController().ZenmefenApiInterface(Post("dropDatabase"));
            Assert.Contains("非法的请求方法", reply.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void An_offered_method_runs_on_the_configured_server()
        {
            Exception error;
            HttpResponseMessage reply = null;
            Assert.True(SqlServerHost.Reached(() => reply = new WltZenmefenAppController().ZenmefenApiInterface(Post("getWareHouse")), out error),
                "ended with " + error + " " + reply?.Content.ReadAsStringAsync().Result);
        }
    }
}
