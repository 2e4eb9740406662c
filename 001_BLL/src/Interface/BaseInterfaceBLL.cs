/*
 * Holds the shared business logic behind the interface handlers, in two groups. The paging helpers
 * cut one page out of a DataTable or a list of dictionaries. The request handlers pick a provider
 * from the caller's UsePassWord through BasePhoneInterface.ExecutorInterface, call it, and wrap
 * what it returns in a HashObject. The piece-rate report goes through several steps: it weights
 * each detail row, groups the rows by date and worker, truncates each group's totals, adds them
 * into grand totals, optionally sorts, and then pages the result. The page-size fields are static
 * and writable, so a change to them affects every instance and caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using DBUtility.PhoneInterface;
using DBUtility.Common;

namespace BLL.Interface
{
    /// <summary>
    /// 接口基类
    /// </summary>
    public partial class BaseInterfaceBLL
    {
        public BaseInterfaceBLL() { }

        //每页显示数据条数
        public static int NewPageSize = 12;
        /// <summary>
        /// Used only by GetPageTableZENMEFEN, so it can be tuned apart from NewPageSize.
        /// </summary>
        public static int NewPageSizeZENMEFEN = 12;
        /// <summary>
        /// Used by GetWorkerPercentageReport, whose paging is 1-based, unlike the 0-based
        /// GetPageTable overloads.
        /// </summary>
        public static int OldPageSize = 15;

        /// <summary>
        /// A static pass-through to SpellerNew.GetFirstPinyin that uses no instance state.
        /// </summary>
        public static string GetChineseSpellFirst(string str) { return SpellerNew.GetFirstPinyin(str); }

        /// <summary>
        /// 分页查询datatable
        /// </summary>
        /// <param name="dt">原数据集</param>
        /// <param name="page">查询页码</param>
        /// <param name="pageSize">每页展示条数</param>
        /// <returns></returns>
        public DataTable GetPageTable(DataTable dt, int page, int pageSize)
        {
            // Page numbers are zero-based, so page 2 with pageSize 10 starts at row 20 and covers
            // rows 20–29.
            return GetPageTables(dt, page * pageSize, pageSize);
        }
        public DataTable GetPageTable(DataTable dt, int page)
        {
            // Uses NewPageSize of 12, so page 1 returns rows 12–23.
            return GetPageTables(dt, page * NewPageSize, NewPageSize);
        }
        public DataTable GetPageTableZENMEFEN(DataTable dt, int page)
        {
            return GetPageTables(dt, page * NewPageSizeZENMEFEN, NewPageSizeZENMEFEN);
        }
        private DataTable GetPageTables(DataTable dt, int beginSize, int pageSize)
        {
            // Clone copies only the schema, so ImportRow can add rows to a table with the same
            // columns while the source is left unchanged.
            DataTable newTB = dt.Clone();
            // A negative start, which comes from a negative page, is clamped to the first row.
            beginSize = beginSize < 0 ? 0 : beginSize;
            int total = beginSize + pageSize;
            // The end is capped at the row count. When the start is past the end, for example
            // start 36 on 25 rows, total becomes 25, the loop never runs, and an empty table with
            // the schema is returned.
            total = total > dt.Rows.Count ? dt.Rows.Count : total;
            for (int i = beginSize; i < total; i++)
            {
                newTB.ImportRow(dt.Rows[i]);
            }
            return newTB;
        }

        /// <summary>
        /// 分页查询list<Dictionary>
        /// </summary>
        /// <param name="dt">原数据集</param>
        /// <param name="page">查询页码</param>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetPageTable(List<Dictionary<string, object>> dt, int page)
        {
            return GetPageTables(dt, page * NewPageSize, NewPageSize);
        }
        private List<Dictionary<string, object>> GetPageTables(List<Dictionary<string, object>> dt, int beginSize, int pageSize)
        {
            List<Dictionary<string, object>> newTB = new List<Dictionary<string, object>>();
            // A start at or past the end returns the empty list at once; this check runs before
            // the negative start is clamped.
            if (dt.Count <= beginSize) { return newTB; }
            beginSize = beginSize < 0 ? 0 : beginSize;
            int total = beginSize + pageSize;
            total = total > dt.Count ? dt.Count : total;
            for (int i = beginSize; i < total; i++)
            {
                // The page holds the same dictionary references as the source list, so changing an
                // entry here changes it in the caller's list too.
                newTB.Add(dt[i]);
            }
            return newTB;
        }
        public RALMEVEL.HashObject.HashObject SaleBillBelowMinSalePriceOfPassword(Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel model)
        {
            // The password alone chooses which provider implementation runs the check.
            var provider_InterfaceBLL = DBUtility.PhoneInterface.BasePhoneInterface.ExecutorInterface(model.UsePassWord);
            // A true result gives SUCCESS; a false result gives FAIL with the account-password
            // message, whatever made the provider return false.
            if (provider_InterfaceBLL.SaleBillBelowMinSalePriceOfPassword(model))
            {
                return HashObject.SetReturnValue(RALMEVEL.Enum.HashEnum.HashRetcode.SUCCESS, "正在提交数据", "", "", "");
            }
            else
            {
                return HashObject.SetReturnValue(RALMEVEL.Enum.HashEnum.HashRetcode.FAIL, "用户账户密码错误", "", "", "");
            }
        }
       
        public RALMEVEL.HashObject.HashObject GetDispatchBillBodyDetail(GetDispatchBillCourse model)
        {
            string msg = "";
            var provider_InterfaceBLL = DBUtility.PhoneInterface.BasePhoneInterface.ExecutorInterface(model.UsePassWord);
            var data = new RALMEVEL.HashObject.HashObject();
            // The provider fills msg by reference while it returns the table.
            DataTable dt = provider_InterfaceBLL.GetDispatchBillBodyDetail(model, ref msg);
            // msg is always added, and the status below is always SUCCESS, so callers must read
            // this entry to see provider errors.
            data.Add("错误信息", msg);
            // Serialises the table into an XML string with a fixed root name, so the payload
            // carries text rather than a DataTable.
            data.Add("派车单表身详情", Common.XmlHelp.DataTableToXmlString("派车单表身列表", dt));
            return HashObject.SetReturnValue(RALMEVEL.Enum.HashEnum.HashRetcode.SUCCESS, "获取数据成功", "", "", data);
        }



        /// <summary>
        /// 工人计件工资查询
        /// </summary>
        public RALMEVEL.HashObject.HashObject GetWorkerPercentageReport(Model.JsonClass.GetPercentageReportInputDto model)
        {
            // These hold grand totals across all groups, built from the already-truncated group
            // totals.
            decimal goodsWeight=0.00m;
            decimal ycWeight=0.00m;
            decimal qualityWeight=0.00m;
            decimal jcWeight=0.00m;
            var provider_InterfaceBLL = DBUtility.PhoneInterface.BasePhoneInterface.ExecutorInterface(model.UsePassWord);
            var weightResult = new GetWorkerPercentageReportOutputDto();
            var tempResult = provider_InterfaceBLL.GetWorkerPercentageReport(model);

            //明细转为按月份分组后展示统计
            if (tempResult != null && tempResult.Count() > 0)
            {
                var wrapResultList = new List<GetPercentageRuleDetailModel>();

                foreach (var tempRuleDetail in tempResult)
                {
                    // The Rate fields keep the larger of the goods and sample rates for display;
                    // the weight formulas below still use each rate on its own.
                    tempRuleDetail.RateOne = Math.Max(tempRuleDetail.GoodsRateOne, tempRuleDetail.SampleRateOne);
                    tempRuleDetail.RateTwo = Math.Max(tempRuleDetail.GoodsRateTwo, tempRuleDetail.SampleRateTwo);
                    tempRuleDetail.RateThree = Math.Max(tempRuleDetail.GoodsRateThree, tempRuleDetail.SampleRateThree);

                    // OtherType2 "1" charges per unit; "11" and "12" charge per thousand, using
                    // the second or third rate pair. For example, under "11" with GoodsRateTwo 5,
                    // GoodQuantity 3000, SampleRateTwo 2 and SampleQuantity 1000, the weight is
                    // 5*3 + 2*1 = 17. Any other value leaves the provider's weights as they were.
                    switch (tempRuleDetail.OtherType2)
                    {
                        case "1":
                            tempRuleDetail.Weight = tempRuleDetail.GoodsRateOne * tempRuleDetail.GoodQuantity + tempRuleDetail.SampleRateOne * tempRuleDetail.SampleQuantity;
                            tempRuleDetail.GoodsWeight = tempRuleDetail.GoodsRateOne * tempRuleDetail.GoodQuantity;
                            tempRuleDetail.SampleWeight = tempRuleDetail.SampleRateOne * tempRuleDetail.SampleQuantity;
                            break;
                        case "11":
                            tempRuleDetail.Weight = tempRuleDetail.GoodsRateTwo * (tempRuleDetail.GoodQuantity / 1000) + tempRuleDetail.SampleRateTwo * (tempRuleDetail.SampleQuantity / 1000);
                            tempRuleDetail.GoodsWeight = tempRuleDetail.GoodsRateTwo * (tempRuleDetail.GoodQuantity / 1000);
                            tempRuleDetail.SampleWeight = tempRuleDetail.SampleRateTwo * (tempRuleDetail.SampleQuantity / 1000);
                            break;
                        case "12":
                            tempRuleDetail.Weight = tempRuleDetail.GoodsRateThree * (tempRuleDetail.GoodQuantity / 1000) + tempRuleDetail.SampleRateThree * (tempRuleDetail.SampleQuantity / 1000);
                            tempRuleDetail.GoodsWeight = tempRuleDetail.GoodsRateThree * (tempRuleDetail.GoodQuantity / 1000);
                            tempRuleDetail.SampleWeight = tempRuleDetail.SampleRateThree * (tempRuleDetail.SampleQuantity / 1000);
                            break;
                    }

                    wrapResultList.Add(tempRuleDetail);
                }

                // The key is an anonymous type, so rows group by the value equality of date,
                // worker sign and name together.
                var groupbyList = wrapResultList.GroupBy(x => new { x.ActionTime, x.WorkerSign, x.WorkerName });

                foreach (var resultItem in groupbyList)
                {
                    // Sums are split by the numeric RuleType, not by OtherType2, so a row whose
                    // RuleType is not 1, 11 or 12 adds nothing to any total.
                    var goodsTotalCount = resultItem.Sum(t => t.RuleType == 1 ? t.Weight : 0M);
                    var ycTotalCount = resultItem.Sum(t => t.RuleType == 11 ? t.Weight : 0M);
                    var qualityTotalCount = resultItem.Sum(t => t.RuleType == 12 ? t.Weight : 0M);

                    // Each group total is truncated to the digits that DigitCodes sets for amounts
                    // before it is added, so the grand totals are sums of truncated values.
                    goodsTotalCount = DigitHelper.trunCountDecimal(goodsTotalCount, model.DigitCodes, DigitHelper.DigitType.Amount);
                    ycTotalCount = DigitHelper.trunCountDecimal(ycTotalCount, model.DigitCodes, DigitHelper.DigitType.Amount);
                    qualityTotalCount = DigitHelper.trunCountDecimal(qualityTotalCount, model.DigitCodes, DigitHelper.DigitType.Amount);

                    goodsWeight = goodsWeight + goodsTotalCount;
                    ycWeight = ycWeight + ycTotalCount;
                    qualityWeight = qualityWeight + qualityTotalCount;
                    jcWeight = jcWeight + (goodsTotalCount + ycTotalCount + qualityTotalCount);

                    var weightReport = weightResult.WorkerPercentageDetailsList;

                    var tempReoprt = new WorkerPercentageReport();

                    tempReoprt.WorkerId = resultItem.Key.WorkerSign;
                    tempReoprt.WorkerName = resultItem.Key.WorkerName;
                    tempReoprt.CompleteDate = resultItem.Key.ActionTime;

                    // The decimals go through double before ToString, which drops trailing zeros;
                    // the sort below parses these strings back to decimal.
                    tempReoprt.GoodsWeightCount = Convert.ToDouble(goodsTotalCount).ToString();
                    // QualityWeightCount gets the RuleType 11 sum and YcWeightCount the RuleType
                    // 12 sum; the summary fields below use the same mapping.
                    tempReoprt.QualityWeightCount = Convert.ToDouble(ycTotalCount).ToString();
                    tempReoprt.YcWeightCount = Convert.ToDouble(qualityTotalCount).ToString();
                    tempReoprt.JcWeightCount = Convert.ToDouble(goodsTotalCount + ycTotalCount + qualityTotalCount).ToString();
                    tempReoprt.OrderIndex = "";

                    weightReport.Add(tempReoprt);
                }
            }

            // Field "11" sorts by the goods total, "13" by QualityWeightCount, "14" by
            // YcWeightCount and "15" by the overall total. Any OrderBy other than "ASC" sorts
            // descending, and any other field keeps the grouping order.
            if (!string.IsNullOrEmpty(model.OrderField))
            {
                switch (model.OrderField)
                {
                    case "11":
                        weightResult.WorkerPercentageDetailsList = model.OrderBy == "ASC" ? weightResult.WorkerPercentageDetailsList.OrderBy(x => Convert.ToDecimal(x.GoodsWeightCount)).ToList() : weightResult.WorkerPercentageDetailsList.OrderByDescending(x => Convert.ToDecimal(x.GoodsWeightCount)).ToList();
                        break;
                    case "13":
                        weightResult.WorkerPercentageDetailsList = model.OrderBy == "ASC" ? weightResult.WorkerPercentageDetailsList.OrderBy(x => Convert.ToDecimal(x.QualityWeightCount)).ToList() : weightResult.WorkerPercentageDetailsList.OrderByDescending(x => Convert.ToDecimal(x.QualityWeightCount)).ToList();
                        break;
                    case "14":
                        weightResult.WorkerPercentageDetailsList = model.OrderBy == "ASC" ? weightResult.WorkerPercentageDetailsList.OrderBy(x => Convert.ToDecimal(x.YcWeightCount)).ToList() : weightResult.WorkerPercentageDetailsList.OrderByDescending(x => Convert.ToDecimal(x.YcWeightCount)).ToList();
                        break;
                    case "15":
                        weightResult.WorkerPercentageDetailsList = model.OrderBy == "ASC" ? weightResult.WorkerPercentageDetailsList.OrderBy(x => Convert.ToDecimal(x.JcWeightCount)).ToList() : weightResult.WorkerPercentageDetailsList.OrderByDescending(x => Convert.ToDecimal(x.JcWeightCount)).ToList();
                        break;
                }
            }

            // The totals are set before paging, so they cover every group and not just the page
            // returned.
            weightResult.GoodsSumWeight = Convert.ToDouble(goodsWeight).ToString();
            weightResult.QualitySumWeight = Convert.ToDouble(ycWeight).ToString();
            weightResult.YcSumWeight = Convert.ToDouble(qualityWeight).ToString();
            weightResult.JcSumWeight = Convert.ToDouble(jcWeight).ToString();

            // PageIndex is 1-based; 0 returns all rows. For example, page 2 skips 15 rows and
            // takes the next 15.
            var pageIndex = Convert.ToInt32(model.PageIndex);
            if (pageIndex != 0)
            {
                weightResult.WorkerPercentageDetailsList = weightResult.WorkerPercentageDetailsList.Skip((pageIndex - 1) * OldPageSize).Take(OldPageSize).ToList();
            }

            return HashObject.SetReturnValue(RALMEVEL.Enum.HashEnum.HashRetcode.SUCCESS, "查询成功", "", "", weightResult);
        }

        /// <summary>
        /// The JsonProperty attributes give lower-case wire names of errorcode, data and error when
        /// Newtonsoft serialises this envelope.
        /// </summary>
        public class WebResResult
        {
            public WebResResult()
            {
                // The defaults are error code 0, a non-null empty Data object and an empty error
                // string, so none of the three fields is null when an unfilled result is
                // serialised.
                ErrorCode = 0;
                Data = new object();
                Error = "";
            }

            [Newtonsoft.Json.JsonProperty("errorcode")]
            public int ErrorCode { get; set; }

            [Newtonsoft.Json.JsonProperty("data")]
            public object Data { get; set; }

            [Newtonsoft.Json.JsonProperty("error")]
            public string Error { get; set; }
        }
    }
}
