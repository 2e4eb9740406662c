/*
 * Exposes reports as ASP.NET web methods that script clients can call: the boss report, order
 * reports by unit, product and employee, a set of data-board reports, merged-data downloads and a
 * flavor stock distribution. Every method takes one path. JsonToObject turns the JSON text in
 * BelratorValue into a typed request object, and a new business-layer object is created for that
 * call. Its _NEW (or _New) method builds a result, and ToJson turns that result back into the
 * returned string. Most methods first require a non-empty CompanyCode and SessionID, and otherwise
 * return ReadInput(83411) without touching the business layer. The methods hold no fields, so the
 * endpoints share no state and can be called in any order.
 */
using static Model.JsonClass;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 老板报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOneReport(string BelratorValue)
        {
            // The whole request arrives as one JSON string, so every field travels inside
            // BelratorValue rather than as separate web-method arguments, including CompanyCode,
            // SessionID and any report conditions.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetBossOneReport>();
            // IsNullOrEmpty accepts a whitespace-only value, so "  " counts as present. Only a
            // null or empty CompanyCode or SessionID trips this gate, and either one alone is
            // enough.
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                // This early return means no GetOneBossReport is created. The reply text comes
                // entirely from ReadInput with code 83411.
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                // A new GetOneBossReport is created for each call, and nothing is cached on the
                // service between requests.
                var aBLL = new BLL.Interface.GetOneBossReport();
                var jsonModel = aBLL.GetBossReport_NEW(BelratorValues);
                // ToJson serializes the business model to text. Because ScriptMethod asks for JSON
                // responses, script callers receive this already-serialized text wrapped as a JSON
                // string value.
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// 单据订货报表  可条件：单位、日期
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单位订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfBType(string BelratorValue)
        {
            // Unlike the boss report, the three order reports check neither CompanyCode nor
            // SessionID at this layer. Whatever JsonToObject produces is handed straight to the
            // business object.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetOrderReportOfBTypeObject>();
            // All three order reports use GetBusinessInReport. They differ only in the request
            // type they deserialize and the _NEW method they call.
            var aBLL = new BLL.Interface.GetBusinessInReport();
            var jsonModel = aBLL.GetOrderReportOfBType_NEW(BelratorValues);
            return jsonModel.ToJson();
        }
        /// <summary>
        /// 单据订货报表  可条件：商品、日期
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfPType(string BelratorValue)
        {
            // The flow is the same as GetOrderReportOfBType, but with GetOrderReportOfPTypeObject
            // as the request type and GetOrderReportOfPType_NEW as the call, and again with no
            // session gate.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetOrderReportOfPTypeObject>();
            var aBLL = new BLL.Interface.GetBusinessInReport();
            var jsonModel = aBLL.GetOrderReportOfPType_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// 单据职员报表  可条件：职员、日期
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员订货报表（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOrderReportOfEType(string BelratorValue)
        {
            // This is the employee variant: GetOrderReportOfETypeObject goes into
            // GetOrderReportOfEType_NEW, with no CompanyCode or SessionID check beforehand.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetOrderReportOfETypeObject>();
            var aBLL = new BLL.Interface.GetBusinessInReport();
            var jsonModel = aBLL.GetOrderReportOfEType_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// A:数据看板（即时结余类报表：老板关键数据、资金构成分析、库存信息、客户近况）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "A:数据看板（即时结余类报表：老板关键数据、资金构成分析、库存信息、客户近况）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfInstantSumReports(string BelratorValue)
        {
            // GetStatsBoardOfInstantSumReportsObject is also the request type for the
            // receivables/payables board and the active-customer ranking. Changing its fields
            // therefore changes what all three accept.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfInstantSumReportsObject>();
            // This board uses the same two-field gate as the boss report. The test runs before the
            // stats object is built, so a rejected request never reaches
            // Belrator_StatsBoardReport.
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                // Every board endpoint creates its own Belrator_StatsBoardReport per request. No
                // instance is shared across calls or across endpoints here.
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // Board endpoints differ only in which GetStatsBoardOf..._NEW method they call on
                // Belrator_StatsBoardReport. The letter in each Description labels which board
                // that is.
                var jsonModel = aBLL.GetStatsBoardOfInstantSumReports_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }
        /// <summary>
        /// B:数据看板（采购关键数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "B:数据看板（采购关键数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBuyReport(string BelratorValue)
        {
            // GetStatsBoardOfBuyReportObject is the shared request shape for nine boards: buy, buy
            // trend, sale, sale trend, hot products, lost customers, sale data, business account
            // and employee sale. A field added to it becomes available to all of them.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            // This gate is identical to the instant-sum board's gate. An empty CompanyCode or
            // SessionID returns before Belrator_StatsBoardReport is built.
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The only board-specific step: the buy key-data result comes from
                // GetStatsBoardOfBuyReport_NEW.
                var jsonModel = aBLL.GetStatsBoardOfBuyReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// C: 数据看板（采购趋势）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "C: 数据看板（采购趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBuyTrendReport(string BelratorValue)
        {
            // The purchase-trend board reuses the buy board's request type and gate unchanged, so
            // a client sends the same JSON to both. Only the called method differs.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The trend data comes from GetStatsBoardOfBuyTrendReport_NEW on a fresh
                // Belrator_StatsBoardReport.
                var jsonModel = aBLL.GetStatsBoardOfBuyTrendReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// D:数据看板（销售关键数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "D:数据看板（销售关键数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfSaleReport(string BelratorValue)
        {
            // The sale key-data board also deserializes into GetStatsBoardOfBuyReportObject, so it
            // takes exactly the same JSON fields as the buy board.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The sale figures come from GetStatsBoardOfSaleReport_NEW. The request object is
                // passed on as deserialized.
                var jsonModel = aBLL.GetStatsBoardOfSaleReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }
        /// <summary>
        /// E：数据看板（销售趋势）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "E：数据看板（销售趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfSaleTrendReport(string BelratorValue)
        {
            // The sales-trend board mirrors the purchase-trend endpoint: same request type, same
            // two-field gate, and a different _NEW method.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The result of GetStatsBoardOfSaleTrendReport_NEW is serialized by ToJson just
                // like the other boards.
                var jsonModel = aBLL.GetStatsBoardOfSaleTrendReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }
        /// <summary>
        /// 数据看板（应收应付汇总）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "E：数据看板（销售趋势）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfARAPTotalReport(string BelratorValue)
        {
            // The receivables/payables summary takes the instant-sum request type rather than the
            // buy one, so it accepts the same JSON as board A.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfInstantSumReportsObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The summary is produced by GetStatsBoardOfARAPTotalReport_NEW after the gate has
                // passed.
                var jsonModel = aBLL.GetStatsBoardOfARAPTotalReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }
        /// <summary>
        /// G：数据看板（活跃客户排行：近30天数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "G：数据看板（活跃客户排行：近30天数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBTypeSaleTopReport(string BelratorValue)
        {
            // The active-customer ranking also uses the instant-sum request type. Its sibling
            // hot-product ranking below uses the buy type, so the two rankings take different
            // request shapes.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfInstantSumReportsObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // A rejected request never reaches GetStatsBoardOfBTypeSaleTopReport_NEW, because
                // the gate above returns first.
                var jsonModel = aBLL.GetStatsBoardOfBTypeSaleTopReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// H:数据看板（热销商品排行）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "H:数据看板（热销商品排行）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfPTypeSaleTopReport(string BelratorValue)
        {
            // The hot-product ranking deserializes into GetStatsBoardOfBuyReportObject, unlike the
            // customer ranking, which uses the instant-sum type.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The ranking is produced by GetStatsBoardOfPTypeSaleTopReport_NEW on a
                // per-request Belrator_StatsBoardReport.
                var jsonModel = aBLL.GetStatsBoardOfPTypeSaleTopReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }
        /// <summary>
        /// 数据看板（流失客户统计表）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据看板（流失客户统计表）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfLossCustomerReport(string BelratorValue)
        {
            // The lost-customer board shares the buy request type and the same
            // CompanyCode/SessionID gate as the other gated boards.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            if (string.IsNullOrEmpty(BelratorValues.CompanyCode) || string.IsNullOrEmpty(BelratorValues.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
                // The lost-customer data comes from GetStatsBoardOfLossCustomerReport_NEW, and the
                // result is returned as JSON text.
                var jsonModel = aBLL.GetStatsBoardOfLossCustomerReport_NEW(BelratorValues);
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// 数据看板（销售数据）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据看板（销售数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfSaleDataReport(string BelratorValue)
        {
            // From here through GetStatsBoardOfETypeSaleReport, the board endpoints have no
            // CompanyCode/SessionID check. A request without them still reaches
            // Belrator_StatsBoardReport.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
            // The sale-data board calls GetStatsBoardOfSaleDataReport_NEW directly with the
            // deserialized buy-type request.
            var jsonModel = aBLL.GetStatsBoardOfSaleDataReport_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// 数据看板（业务交账统计）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据看板（业务交账数据）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfBusinessAccountReport(string BelratorValue)
        {
            // The business-account board has the same ungated shape: deserialize into the buy
            // request type, then call the business method.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
            // The figures come from GetStatsBoardOfBusinessAccountReport_NEW, and there is no
            // early-return path in this method.
            var jsonModel = aBLL.GetStatsBoardOfBusinessAccountReport_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// The salesperson-visit board is the only board with its own request type,
        /// GetStatsBoardOfETypeVistReportObject. It has no gate before the business call.
        /// </summary>
        [WebMethod(Description = "数据看板（业务员拜访）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfETypeVisitReport(string BelratorValue)
        {
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfETypeVistReportObject>();
            var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
            // The visit data is produced by GetStatsBoardOfETypeVisitReport_NEW on a new
            // Belrator_StatsBoardReport.
            var jsonModel = aBLL.GetStatsBoardOfETypeVisitReport_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// 数据看板（职员销售统计表）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据看板（职员销售）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStatsBoardOfETypeSaleReport(string BelratorValue)
        {
            // The employee-sale board reuses the buy request type and, like the three boards above
            // it, skips the two-field check.
            var BelratorValues = BelratorValue.JsonToObject<Model.JsonClass.GetStatsBoardOfBuyReportObject>();
            var aBLL = new BLL.Interface.Belrator_StatsBoardReport();
            // The employee sales figures come from GetStatsBoardOfETypeSaleReport_NEW and are
            // serialized with ToJson.
            var jsonModel = aBLL.GetStatsBoardOfETypeSaleReport_NEW(BelratorValues);
            return jsonModel.ToJson();
        }

        /// <summary>
        /// 差异化：获取商品合并数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "差异化：获取商品合并数据（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDifDloadInfoByPType(string BelratorValue)
        {
            // The merged-data downloads go to UpdateWltDatabase rather than a report class, but
            // keep the same CompanyCode/SessionID gate. Here the deserialized request is named
            // result.
            Model.JsonClass.GetDifDloadInfoByPTypeObject result = BelratorValue.JsonToObject<Model.JsonClass.GetDifDloadInfoByPTypeObject>();
            if (string.IsNullOrEmpty(result.CompanyCode) || string.IsNullOrEmpty(result.SessionID))
            {
                // The rejection is the same ReadInput(83411) string the gated report endpoints
                // return, and UpdateWltDatabase is not created on this path.
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.UpdateWltDatabase();
                // The product merge data comes from GetDifDloadInfoByPType_NEW, and its return
                // value is serialized, not the request.
                var jsonModel = aBLL.GetDifDloadInfoByPType_NEW(result);
                return jsonModel.ToJson();
            }
        }


        /// <summary>
        /// 差异化：获取往来单位合并数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "差异化：获取往来单位合并数据（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDifDloadInfoByBType(string BelratorValue)
        {
            // The trading-unit counterpart of the product download uses
            // GetDifDloadInfoByBTypeObject as its request type, with the same gate.
            Model.JsonClass.GetDifDloadInfoByBTypeObject result = BelratorValue.JsonToObject<Model.JsonClass.GetDifDloadInfoByBTypeObject>();
            if (string.IsNullOrEmpty(result.CompanyCode) || string.IsNullOrEmpty(result.SessionID))
            {
                return Common.JsonCommon.ReadInput(83411);
            }
            else
            {
                var aBLL = new BLL.Interface.UpdateWltDatabase();
                // The unit merge data comes from GetDifDloadInfoByBType_NEW on a fresh
                // UpdateWltDatabase.
                var jsonModel = aBLL.GetDifDloadInfoByBType_NEW(result);
                return jsonModel.ToJson();
            }
        }

        /// <summary>
        /// 获取商品口味库存分布
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品即时库存口味分布接口（7.3+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockKWTypeAreaReport(string BelratorValue)
        {
            // The flavor stock distribution uses the GetStockReport class, has no
            // CompanyCode/SessionID gate, and its method suffix is _New rather than _NEW. The
            // deserialized request passes straight through.
            Model.JsonClass.GetStockKWTypeAreaReport result = BelratorValue.JsonToObject<Model.JsonClass.GetStockKWTypeAreaReport>();
            var aBLL = new BLL.Interface.GetStockReport();
            // The result of GetStockKWTypeAreaReport_New is turned into the returned JSON string
            // by ToJson, as in every other endpoint.
            var jsonModel = aBLL.GetStockKWTypeAreaReport_New(result);
            return jsonModel.ToJson();
        }
    }
}
