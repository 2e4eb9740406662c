using System;
using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// 查询提成报表 in
        /// </summary>
        public partial class GetPercentageReportInputDto : PubInterModel
        {
            /// <summary>
            /// Only the sort fields get defaults here; GraspUserID, STypeID, UserID, the dates and
            /// CountNub stay null unless the request sends them.
            /// </summary>
            public GetPercentageReportInputDto()
            {
                // An empty SortParam and SortType mean no sort was asked for, and differ from null
                // only if the reader checks for that.
                this.SortParam = Constant.StringEmpty;
                this.SortType = Constant.StringEmpty;
            }

            /// <summary>
            /// 抓单人员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 单据类型 
            /// 例如销售开单	71FF3ABC-489A-4E2E-8C59-7699BC46D5B1
            /// </summary>
            public string STypeID { get; set; }

            /// <summary>
            /// 提成人员ID
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 单据开始日期 code ="2019/07/01"
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 单据结束日期 code ="2019/07/31"
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 排序字段
            /// </summary>
            public string SortParam { get; set; }

            /// <summary>
            /// 排序方向 asc/desc
            /// </summary>
            public string SortType { get; set; }

            /// <summary>
            /// 每页记录数
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 获取提成报表
        /// </summary>
        public partial class GetWorkerPercentageReportOutputDto
        {
            /// <summary>
            /// The totals are strings, not decimals, so the zero default comes from
            /// Constant.ZeroDecimal as text, and any arithmetic on them needs a parse first.
            /// </summary>
            public GetWorkerPercentageReportOutputDto()
            {
                this.SaleTotal = Constant.ZeroDecimal;  //销售提成
                this.DispatchTotal = Constant.ZeroDecimal; //配送提成
                this.DischargerTotal = Constant.ZeroDecimal; //搬运提成
                // SumTotal is filled separately, not computed here, so nothing in this class keeps
                // it equal to the other three totals added up.
                this.SumTotal = Constant.ZeroDecimal; //提成总计

                // BodyList starts empty, so a report with no rows serializes as [] and not null.
                this.BodyList = new List<WorkerPercentageReport>();
            }

            /// <summary>
            /// 销售提成
            /// </summary>
            public string SaleTotal { get; set; }

            /// <summary>
            /// 配送提成
            /// </summary>
            public string DispatchTotal { get; set; }

            /// <summary>
            /// 搬运提成
            /// </summary>
            public string DischargerTotal { get; set; }

            /// <summary>
            /// 提成总计
            /// </summary>
            public string SumTotal { get; set; }

            /// <summary>
            /// One row per worker; each row carries the same three totals and sum as the header, in
            /// string form.
            /// </summary>
            public List<WorkerPercentageReport> BodyList { get; set; }
        }

        /// <summary>
        /// 获取配送绩效报表 单对象
        /// </summary>
        public partial class WorkerPercentageReport
        {
            /// <summary>
            /// Every field starts as empty text or a text zero, so a row with no commission still
            /// serializes with all fields present.
            /// </summary>
            public WorkerPercentageReport()
            {
                this.UserID = string.Empty;
                this.UserCode = string.Empty;
                this.UserName = string.Empty;
                this.SaleTotal = Constant.ZeroDecimal;
                this.DispatchTotal = Constant.ZeroDecimal;
                this.DischargerTotal = Constant.ZeroDecimal;
                this.SumTotal = Constant.ZeroDecimal;
                this.Comment = "";
            }

            /// <summary>
            /// 工人ID
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 工人编码
            /// </summary>
            public string UserCode { get; set; }

            /// <summary>
            /// 工人姓名
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// 销售提成
            /// </summary>
            public string SaleTotal { get; set; }

            /// <summary>
            /// 配送提成
            /// </summary>
            public string DispatchTotal { get; set; }

            /// <summary>
            /// 搬运提成
            /// </summary>
            public string DischargerTotal { get; set; }

            /// <summary>
            /// 提成总计
            /// </summary>
            public string SumTotal { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 提成规则 对象
        /// </summary>
        public partial class GetPercentageRuleDetailModel
        {
            /// <summary>
            /// Commission rule for one product. PercentageType defaults to 销售提成 (30); a delivery
            /// rule must set 配送提成 (20) explicitly.
            /// </summary>
            public GetPercentageRuleDetailModel()
            {
                // Stores the enum as int, so this field only holds the values 20 or 30 if callers
                // keep to PercentageRule.
                this.PercentageType = (int)(PercentageRule.销售提成);
                this.PercentageBillID = string.Empty;
                this.PercentageName = string.Empty;
                this.PercentageCode = string.Empty;
                this.PTypeRecID = string.Empty;
                this.PTypeID = string.Empty;
                this.ParID = string.Empty;
                this.PTypeCode = string.Empty;
                this.PTypeName = string.Empty;
                this.Standard = string.Empty;
                this.Type = string.Empty;
                this.UnitName = string.Empty;
                this.PercentageWay = string.Empty;
                this.DefPercentageWay = string.Empty;
                this.Interval = string.Empty;
                // The Def* ratio and quantity strings and UserID, UserCode and UserName are not
                // set here and start null, unlike the other strings.
                this.CostType = string.Empty;
            }

            /// <summary>
            /// RowId, the decimals and MustCollection keep the type defaults 0 and false.
            /// </summary>
            public int RowId { get; set; }

            /// <summary>
            /// UserID, UserCode and UserName have no default, so they stay null when the source
            /// gives none.
            /// </summary>
            public string UserID { get; set; }
            public string UserCode { get; set; }

            public string UserName { get; set; }

            /// <summary>
            /// 提成单据ID
            /// </summary>
            public string PercentageBillID { get; set; }

            /// <summary>
            /// 提成单据名称
            /// </summary>
            public string PercentageName { get; set; }

            /// <summary>
            /// 提成单据编码
            /// </summary>
            public string PercentageCode { get; set; }

            /// <summary>
            /// 提成类型（20-配送提成；30-销售提成）
            /// </summary>
            public int PercentageType { get; set; }

            /// <summary>
            /// 提成范围ID
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 提成商品ID
            /// </summary>
            public string PTypeID { get; set; }

            /// <summary>
            /// 商品关系路径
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
            /// 属性
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 换算率
            /// </summary>
            public decimal UnitRate { get; set; }

            /// <summary>
            /// 单位名称
            /// </summary>
            public string UnitName { get; set; }

            /// <summary>
            /// 必须归属
            /// </summary>
            public bool MustCollection { get; set; }

            /// <summary>
            /// 提成方式（percent-百分比  other-按金额 相除）
            /// </summary>
            public string PercentageWay { get; set; }

            /// <summary>
            /// 提成方式（percent-百分比  other-按金额 相除）
            /// （默认）
            /// </summary>
            public string DefPercentageWay { get; set; }

            /// <summary>
            /// 适用区间
            /// </summary>
            public string Interval { get; set; }

            /// <summary>
            /// 销售提成比例总和
            /// </summary>
            public decimal SalePercentageTotalRatio { get; set; }

            /// <summary>
            /// 销售提成比例总和
            /// （默认）
            /// </summary>
            public string DefSalePercentageTotalRatio { get; set; }

            /// <summary>
            /// 退货提成比例总和
            /// </summary>
            public decimal BackPercentageTotalRatio { get; set; }

            /// <summary>
            /// 退货提成比例总和
            /// （默认）
            /// </summary>
            public string DefBackPercentageTotalRatio { get; set; }

            /// <summary>
            /// 成本类型
            /// （1-无成本；2-成本合计；3-成本单价）
            /// </summary>
            public string CostType { get; set; }

            #region 提成单据上的数据

            /// <summary>
            /// 当前已有的销售净额占比
            /// </summary>
            public decimal NetSalePercentage { get; set; }

            /// <summary>
            /// 当前已有的销售占比
            /// </summary>
            public decimal SalePercentage { get; set; }

            /// <summary>
            /// 当前已有的退货占比
            /// </summary>
            public decimal BackPercentage { get; set; }

            /// <summary>
            /// 当前已有的销售净额数量
            /// </summary>
            public decimal NetSaleQty { get; set; }

            /// <summary>
            /// 当前已有的销售净额数量
            /// （默认）
            /// </summary>
            public string DefNetSaleQty { get; set; }

            /// <summary>
            /// 当前已有的销售数量
            /// </summary>
            public decimal SaleQty { get; set; }

            /// <summary>
            /// 当前已有的销售数量
            /// （默认）
            /// </summary>
            public string DefSaleQty { get; set; }

            /// <summary>
            /// 当前已有的退货数量
            /// </summary>
            public decimal BackQty { get; set; }

            /// <summary>
            /// 当前已有的退货数量
            /// （默认）
            /// </summary>
            public string DefBackQty { get; set; }

            /// <summary>
            /// 当前已有的销售净额金额
            /// </summary>
            public decimal NetSaleTotal { get; set; }

            /// <summary>
            /// 当前已有的销售金额
            /// </summary>
            public decimal SaleTotal { get; set; }

            /// <summary>
            /// 当前已有的退货金额
            /// </summary>
            public decimal BackTotal { get; set; }

            /// <summary>
            /// 当前已有的销售净额毛利额
            /// </summary>
            public decimal NetSaleMarginTotal { get; set; }

            /// <summary>
            /// 当前已有的销售毛利额
            /// </summary>
            public decimal SaleMarginTotal { get; set; }

            /// <summary>
            /// 当前已有的退货毛利额
            /// </summary>
            public decimal BackMarginTotal { get; set; }

            #endregion
        }

    }
}
