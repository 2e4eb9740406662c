/*
 * Holds the request and response shapes for a worker commission report and its per-rule detail
 * view, nested inside the controller. A list query model carries the date range, category,
 * product, sorting and paging filters and sets their defaults. The detail query model inherits
 * those and adds bill, type, project and worker filters. Each response pairs decimal totals with a
 * list of rows: one row per worker for the summary, one row per rule line for the detail. These
 * classes only hold data, so whoever fills a response must set every total and keep it consistent
 * with the rows.
 */
using Model;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Services.Description;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// Query filters for the summary report; the constructor gives a default that can be sent
        /// as-is, covering the last thirty days, first page, twenty rows.
        /// </summary>
        public class WorkerPercentageReportListModel
        {
            public WorkerPercentageReportListModel()
            {
                LoginID = string.Empty;
                // Dates are kept as "yyyy-MM-dd" strings with the time dropped, so the default
                // range runs from the calendar day thirty days back to today.
                BeginDate = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
                EndDate = DateTime.Now.ToString("yyyy-MM-dd");
                // The category filter defaults to the text of Guid.Empty, while the product filter
                // below defaults to an empty string; a check against the default must use the form
                // that matches each field.
                STypeID = Guid.Empty.ToString();
                PTypeID = string.Empty;
                SortParam = string.Empty;
                // Stored as the int value of the enum member rather than the enum itself, so any
                // int can be bound here and is not checked against the enum.
                SortType = (int)OmsEnums.SortType.升序;
                // Page and PageSize together give the default window of the first page of twenty
                // rows.
                Page = 1;
                PageSize = 20;
            }

            /// <summary>
            /// 登录ID
            /// </summary>
            public string LoginID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 类别
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 商品
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 排序字段
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序类型
            /// </summary>
            public int SortType { get; set; }
            /// <summary>
            /// 页码
            /// </summary>
            public int Page { get; set; }
            /// <summary>
            /// 页容量
            /// </summary>
            public int PageSize { get; set; }
            /// <summary>
            /// Lower-case aliases with no storage of their own: reading or writing beginDate reads
            /// or writes BeginDate, so the two never disagree. Being internal, they are reachable
            /// only from code in this assembly.
            /// </summary>
            internal string beginDate { get { return BeginDate; } set { BeginDate = value; } }
            internal string endDate { get { return EndDate; } set { EndDate = value; } }
            /// <summary>
            /// These lower-case members are not tied to SortParam and SortType or to each other;
            /// the constructor does not set them, so the strings start null and orderType starts at
            /// 0.
            /// </summary>
            public string orderField { get; set; }
            public int orderType { get; set; }
            public string renterName { get; set; }
            public string role { get; set; }
            public string salesman { get; set; }
        }
        /// <summary>
        /// 获取人员提成报表返回数据
        /// </summary>
        public class GetWorkerPercentageReportResData
        {
            /// <summary>
            /// Zeroes the totals and creates an empty BodyList, so a response with no workers still
            /// carries a list rather than null.
            /// </summary>
            public GetWorkerPercentageReportResData()
            {
                // Decimal totals are plain properties; nothing here adds them up from BodyList, so
                // the code that fills the rows must also set these sums.
                SumSalePercentage = decimal.Zero;
                SumDispatchPercentage = decimal.Zero;
                SumDischargerPercentage = decimal.Zero;
                SumPercentage = decimal.Zero;
                BodyList = new List<WorkerPercentageReport>();
            }

            /// <summary>
            /// 总销售提成汇总
            /// </summary>
            public decimal SumSalePercentage { get; set; }
            /// <summary>
            /// 总物流提成汇总
            /// </summary>
            public decimal SumDispatchPercentage { get; set; }
            /// <summary>
            /// 总装卸工提成汇总
            /// </summary>
            public decimal SumDischargerPercentage { get; set; }
            /// <summary>
            /// 总计
            /// </summary>
            public decimal SumPercentage { get; set; }
            /// <summary>
            /// 人员提成报表列表
            /// </summary>
            public List<WorkerPercentageReport> BodyList { get; set; }
        }

        /// <summary>
        /// One worker row in the summary report, with one amount for each commission kind plus a
        /// total.
        /// </summary>
        public class WorkerPercentageReport
        {
            public WorkerPercentageReport()
            {
                // RowId starts at the int value of the first commission kind named in the doc
                // comment below; rows for the other kinds must set it explicitly.
                RowId = (int)OmsEnums.PercentageType.销售提成;
                UserID = string.Empty;
                UserCode = string.Empty;
                UserName = string.Empty;
                // The three amounts start at zero, and SumPercentage is not derived from them:
                // with 10 sales, 5 logistics and 0 loader commission, SumPercentage stays 0 until
                // it is assigned.
                SalePercentage = decimal.Zero;
                DispatchPercentage = decimal.Zero;
                DischargerPercentage = decimal.Zero;
                SumPercentage = decimal.Zero;
            }

            /// <summary>
            /// 行标识，同时为提成类型
            /// 0-销售提成，1-物流提成，2-装卸工提成
            /// </summary>
            public int RowId { get; set; }
            /// <summary>
            /// 用户id
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 用户编码（工号）
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 用户姓名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 销售提成
            /// </summary>
            public decimal SalePercentage { get; set; }
            /// <summary>
            /// 物流提成
            /// </summary>
            public decimal DispatchPercentage { get; set; }
            /// <summary>
            /// 装卸工提成
            /// </summary>
            public decimal DischargerPercentage { get; set; }
            /// <summary>
            /// 总计
            /// </summary>
            public decimal SumPercentage { get; set; }
            /// <summary>
            /// Extra lower-case fields with no constructor defaults, so the strings start null and
            /// the numbers start at 0; id is separate from RowId and UserID.
            /// </summary>
            public decimal amounts { get; set; }
            public string bankname { get; set; }
            public decimal experiencenum { get; set; }
            public int id { get; set; }
            public string renterName { get; set; }
            public string salesman { get; set; }
            public decimal totalenergynum { get; set; }
            public decimal totalworkingnum { get; set; }
        }

        /// <summary>
        /// Detail query that inherits every filter and the base constructor's defaults, so a new
        /// instance already has the thirty-day range, page 1 and size 20.
        /// </summary>
        public class WorkerPercentageReportDetailModel : WorkerPercentageReportListModel
        {
            /// <summary>
            /// Not set by any constructor, so it is null unless bound or assigned.
            /// </summary>
            public string PercentageBillID { get; set; }
            /// <summary>
            /// 提成类型，对应表T_PercentageRule[RowType]：0-销售提成，1-物流提成，2-装卸工提成
            /// </summary>
            public int PercentageType { get; set; }
            /// <summary>
            /// 提成方案的高级计算方式
            /// </summary>
            public string PercentageWay { get; set; }
            /// <summary>
            /// BeginTime and EndTime are separate from the inherited BeginDate and EndDate and get
            /// no defaults; setting one pair leaves the other unchanged.
            /// </summary>
            public string BeginTime { get; set; }
            public string ContractNum { get; set; }
            public string ContractorId { get; set; }
            public string EndTime { get; set; }
            public string KeyWord { get; set; }
            public string MonthDate { get; set; }
            /// <summary>
            /// Separate from the inherited Page: PageIndex starts at 0 while Page starts at 1, so
            /// paging code must read the one that was actually bound.
            /// </summary>
            public int PageIndex { get; set; }
            public string ProjectId { get; set; }
            public string ProjectName { get; set; }
            public string SiteId { get; set; }
            public string Status { get; set; }
            public string TeamId { get; set; }
            public string TeamName { get; set; }
            public string Type { get; set; }
            public string WorkerName { get; set; }
        }
        /// <summary>
        /// 获取人员提成明细返回数据
        /// </summary>
        public class GetWorkerPercentageReportDetailResData
        {
            /// <summary>
            /// Zeroes the nine totals and sets BodyList to an empty list; Rows is built by its own
            /// initializer before this body runs, so the two lists start as separate empty objects.
            /// </summary>
            public GetWorkerPercentageReportDetailResData()
            {
                SumNetSalePercentage = decimal.Zero;
                SumSalePercentage = decimal.Zero;
                SumBackPercentage = decimal.Zero;
                SumNetSaleTotal = decimal.Zero;
                SumSaleTotal = decimal.Zero;
                SumBackTotal = decimal.Zero;
                SumNetSaleMarginTotal = decimal.Zero;
                SumSaleMarginTotal = decimal.Zero;
                SumBackMarginTotal = decimal.Zero;
                // BodyList is declared as IEnumerable, so callers can replace it with any
                // sequence, but only a List supports adding rows in place after it is set.
                BodyList = new List<GetPercentageRuleDetailModel>();
            }

            /// <summary>
            /// 总净销提成
            /// </summary>
            public decimal SumNetSalePercentage { get; set; }
            /// <summary>
            /// 总销货提成
            /// </summary>
            public decimal SumSalePercentage { get; set; }
            /// <summary>
            /// 总退货提成
            /// </summary>
            public decimal SumBackPercentage { get; set; }
            /// <summary>
            /// 总净销金额
            /// </summary>
            public decimal SumNetSaleTotal { get; set; }
            /// <summary>
            /// 总销货金额
            /// </summary>
            public decimal SumSaleTotal { get; set; }
            /// <summary>
            /// 总退货金额
            /// </summary>
            public decimal SumBackTotal { get; set; }
            /// <summary>
            /// 总净销毛利
            /// </summary>
            public decimal SumNetSaleMarginTotal { get; set; }
            /// <summary>
            /// 总销货毛利
            /// </summary>
            public decimal SumSaleMarginTotal { get; set; }
            /// <summary>
            /// 总退货毛利
            /// </summary>
            public decimal SumBackMarginTotal { get; set; }
            /// <summary>
            /// 人员提成报表列表
            /// </summary>
            public IEnumerable<GetPercentageRuleDetailModel> BodyList { get; set; }
            /// <summary>
            /// These Percent fields start at zero, and nothing here derives them from the rows;
            /// PercentTotal is not kept equal to the sum of the others.
            /// </summary>
            public decimal PercentBlf { get; set; }
            public decimal PercentHec { get; set; }
            public decimal PercentHg { get; set; }
            public decimal PercentPmgx { get; set; }
            public decimal PercentQt { get; set; }
            public decimal PercentTotal { get; set; }
            public decimal PercentYq { get; set; }
            public decimal PercentZh { get; set; }
            public decimal PercentZytj { get; set; }
            /// <summary>
            /// Rows and BodyList are independent: adding a row to one does not add it to the other,
            /// so consumers must agree on which list they fill and read.
            /// </summary>
            public List<GetPercentageRuleDetailModel> Rows { get; set; } = new List<GetPercentageRuleDetailModel>();
        }

        /// <summary>
        /// One rule line in the commission detail: the worker, the rule bill, the product and its
        /// unit, the calculation settings, and the quantities, amounts, margins and commissions for
        /// sales, returns and net.
        /// </summary>
        public class GetPercentageRuleDetailModel
        {
            /// <summary>
            /// Only the ID, code and name strings listed here start empty; PTypeID, ParID,
            /// PTypeCode and the other strings start null, so consumers must handle both empty and
            /// null.
            /// </summary>
            public GetPercentageRuleDetailModel()
            {
                // RowId gets the first commission kind by default, but PercentageType is not set
                // here and starts at 0; the two are separate properties and must be kept in step
                // by whoever fills the row.
                RowId = (int)OmsEnums.PercentageType.销售提成;
                UserID = string.Empty;
                UserCode = string.Empty;
                UserName = string.Empty;
                PercentageBillID = string.Empty;
                PercentageName = string.Empty;
                PercentageCode = string.Empty;
                PTypeRecID = string.Empty;
            }
            /// <summary>
            /// 行标识，提成类型
            /// 0-销售提成，1-物流提成，2-装卸工提成
            /// </summary>
            public int RowId { get; set; }
            /// <summary>
            /// 用户id
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 用户编码（工号）
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 用户姓名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 提成方案单据ID
            /// </summary>
            public string PercentageBillID { get; set; }
            /// <summary>
            /// 提成方案名称
            /// </summary>
            public string PercentageName { get; set; }
            /// <summary>
            /// 提成方案单号
            /// </summary>
            public string PercentageCode { get; set; }
            /// <summary>
            /// 提成类型
            /// 0-销售提成，1-物流提成，2-装卸工提成
            /// </summary>
            public int PercentageType { get; set; }
            /// <summary>
            /// 商品属性ID
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 商品父级ID
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string Standard { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 数量（按件时为1）
            /// </summary>
            public decimal UnitRate { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public string UnitName { get; set; }
            /// <summary>
            /// 必收商品
            /// </summary>
            public bool MustCollection { get; set; }
            /// <summary>
            /// 提成方案的高级计算方式
            /// </summary>
            public string PercentageWay { get; set; }
            /// <summary>
            /// 提成方案的高级计算方式的描述
            /// </summary>
            public string DefPercentageWay { get; set; }
            /// <summary>
            /// 额度
            /// </summary>
            public string Interval { get; set; }
            /// <summary>
            /// 销货提成，销售提成总提成的比例
            /// </summary>
            public decimal SalePercentageTotalRatio { get; set; }
            /// <summary>
            /// SalePercentageTotalRatio的描述
            /// </summary>
            public string DefSalePercentageTotalRatio { get; set; }
            /// <summary>
            /// 退货提成，物流提成总提成的比例
            /// </summary>
            public decimal BackPercentageTotalRatio { get; set; }
            /// <summary>
            /// BackPercentageTotalRatio的描述
            /// </summary>
            public string DefBackPercentageTotalRatio { get; set; }
            /// <summary>
            /// 提成方案按额度方式高速启动按数量的那些字段
            /// </summary>
            public string CostType { get; set; }
            /// <summary>
            /// 净销提成
            /// </summary>
            public decimal NetSalePercentage { get; set; }
            /// <summary>
            /// 销货提成
            /// </summary>
            public decimal SalePercentage { get; set; }
            /// <summary>
            /// 退货提成
            /// </summary>
            public decimal BackPercentage { get; set; }
            /// <summary>
            /// 净销售数量
            /// </summary>
            public decimal NetSaleQty { get; set; }
            /// <summary>
            /// NetSaleQty的描述
            /// </summary>
            public string DefNetSaleQty { get; set; }
            /// <summary>
            /// 销售数量
            /// </summary>
            public decimal SaleQty { get; set; }
            /// <summary>
            /// SaleQty的描述
            /// </summary>
            public string DefSaleQty { get; set; }
            /// <summary>
            /// 退货数量
            /// </summary>
            public decimal BackQty { get; set; }
            /// <summary>
            /// BackQty的描述
            /// </summary>
            public string DefBackQty { get; set; }
            /// <summary>
            /// 净销金额
            /// </summary>
            public decimal NetSaleTotal { get; set; }
            /// <summary>
            /// 销货金额
            /// </summary>
            public decimal SaleTotal { get; set; }
            /// <summary>
            /// 退货金额
            /// </summary>
            public decimal BackTotal { get; set; }
            /// <summary>
            /// 净销毛利
            /// </summary>
            public decimal NetSaleMarginTotal { get; set; }
            /// <summary>
            /// 销货毛利
            /// </summary>
            public decimal SaleMarginTotal { get; set; }
            /// <summary>
            /// 退货毛利
            /// </summary>
            public decimal BackMarginTotal { get; set; }
            /// <summary>
            /// Lower-case and Percent fields share names with members of the summary row and detail
            /// response, but no code here copies values between those classes; each starts at null
            /// or 0 until it is filled.
            /// </summary>
            public string salesman { get; set; }
            public string renterName { get; set; }
            public string bankname { get; set; }
            public decimal totalenergynum { get; set; }
            public decimal totalworkingnum { get; set; }
            public decimal experiencenum { get; set; }
            public decimal PercentBlf { get; set; }
            public decimal PercentHec { get; set; }
            public decimal PercentHg { get; set; }
            public decimal PercentPmgx { get; set; }
            public decimal PercentQt { get; set; }
            public decimal PercentTotal { get; set; }
            public decimal PercentYq { get; set; }
            public decimal PercentZh { get; set; }
            public decimal PercentZytj { get; set; }
        }
    }
}
