using System;
using System.ComponentModel;
using System.Linq;
using EVTAVIA;
using EVTAVIA.Controllers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Request models hold each value under one name: the phone's JSON reaches the data layer under the names it reads,
    /// and the web's forms bind (MVC matches names without case, and a model with two such names answers an error).
    /// </summary>
    public class RequestModelTests
    {
        private static readonly AndroidWebSevice Service = new AndroidWebSevice();

        /// <summary>A phone request with the fields every call carries (no other spelling of them) and its own.</summary>
        private static string Json(string fields)
        {
            JObject request = JObject.Parse("{\"EditionName\":\"ERPV3IITop_98_3\",\"DbName\":\"ZT015\",\"LoginID\":\"00001\"}");
            request.Merge(JObject.Parse(fields));
            return request.ToString();
        }

        [Theory] // the data layer opens the request's database, and the edition is the request's EditionName
        [InlineData("GetPTypeImageList", "{\"PTypeRecIDs\":[1]}")] // 2. product images (DBNAME)
        [InlineData("SubmitAuditMoneyBill", "{}")] // 5. expense audit (dbName)
        [InlineData("GetPTypeStockQty", "{\"LoginName\":\"u1\",\"BatchPTypeStockQtyType\":\"NEW\",\"KWTypeID\":\"1\",\"PTypeQty\":[{\"PTypeID\":\"P1\"}]}")] // 10. (Pid, Userid)
        [InlineData("SubmitGraspPayScanRefund", "{}")] // 14. mobile payment (DBName)
        [InlineData("GetCommodityDisplayPlanList", "{\"rowindex\":\"0\"}")] // 16. display plans (token)
        [InlineData("GetPercentageReport", "{}")] // 40. commission report (UsePassWord)
        public void A_phone_request_reaches_its_database(string method, string fields)
        {
            Exception error;
            string request = Json(fields);
            Assert.True(SqlServerHost.Reached(() => typeof(AndroidWebSevice).GetMethod(method).Invoke(Service, new object[] { request }), out error),
                "no connection to SQL Server; ended with " + error);
        }

        [Fact] // 4. a bill's attachment: the phone sends the user's id encrypted
        public void A_bill_file_request_with_an_encrypted_user_is_read_in()
        {
            Exception error = Record.Exception(() => Service.GetGraspBillFile(Json("{\"UsersId\":\"aGVsbG8=\",\"BillNumber\":\"B1\"}")));
            Assert.False(error is Newtonsoft.Json.JsonException, "the request was not read in: " + error);
        }

        [Theory] // 26, 31, 34, 40: the web actions' request models bind from a form (MVC maps their properties by name, without case)
        [InlineData(typeof(WltDispatchController), "GetCarDispatchFinishBillList")]
        [InlineData(typeof(DataQueryController), "GetCusSignData")]
        [InlineData(typeof(DataQueryController), "GetCusSignBillData")]
        [InlineData(typeof(DataQueryController), "GetCusSignImageData")]
        [InlineData(typeof(WLTManageController), "ExportWorkerPercentageReportData")]
        [InlineData(typeof(WLTManageController), "UpdatePromoRule")] // 26. a rebate rule
        public void A_web_request_model_binds(Type controller, string action)
        {
            Type model = controller.GetMethods().First(m => m.Name == action).GetParameters()[0].ParameterType;
            // MVC's binding context keys the properties its metadata provider reads (TypeDescriptor) by name, without case.
            Assert.NotEmpty(TypeDescriptor.GetProperties(model).Cast<PropertyDescriptor>().ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase));
        }
    }
}
