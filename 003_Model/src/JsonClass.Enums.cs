namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// How a failed control check is handled. The numbers are the stored values, so reordering
        /// or renumbering changes what saved settings mean.
        /// </summary>
        public enum ControlWay
        {
            /// <summary>
            /// 警告
            /// </summary>
            CheckMsgWarn = 0,

            /// <summary>
            /// 严格控制
            /// </summary>
            CheckStrictControl = 1,

            /// <summary>
            /// App录入时提交
            /// </summary>
            CheckAppInputSubmit = 2,
        }

        /// <summary>
        /// Control items keyed by fixed numbers 0 to 11; new items need new numbers so stored
        /// values keep their meaning.
        /// </summary>
        public enum ControlItemEnum
        {
            /// <summary>
            /// 虚拟库存负库存控制
            /// </summary>
            VirtualInventoryNegativeControl = 0,

            /// <summary>
            /// 库存负库存控制
            /// </summary>
            InventoryNegativeCheck = 1,

            /// <summary>
            /// 最高买价控制
            /// </summary>
            TopBuyPriceCheck = 2,

            /// <summary>
            /// 最低售价控制
            /// </summary>
            LowSalePriceCheck = 3,

            /// <summary>
            /// 销售低于最近买价控制
            /// </summary>
            SaleBelowRecBuyPriceCheck = 4,

            /// <summary>
            /// 销售低于成本价控制
            /// </summary>
            SaleBelowCostPriceCheck = 5,

            /// <summary>
            /// 采购成本价异常控制
            /// </summary>
            BuyCostPriceAbnormalCheck = 6,

            /// <summary>
            /// 销售成本价异常控制
            /// </summary>
            SaleCostPriceAbnormalCheck = 7,

            /// <summary>
            /// 销售不允许零价
            /// </summary>
            SaleAllowZeroPriceCheck = 8,

            /// <summary>
            /// 采购不允许零价
            /// </summary>
            BuyAllowZeroPriceCheck = 9,

            /// <summary>
            /// 单据不允许零价控制
            /// </summary>
            BillAllowZeroPriceCheck = 10,

            /// <summary>
            /// 出库单据成本价为零
            /// </summary>
            BillOutZeroCostPriceCheck = 11,
        }
        /// <summary>
        /// 提成规则
        /// </summary>
        public enum PercentageRule
        {
            /// <summary>
            /// 配送提成
            /// </summary>
            配送提成 = 20,
            /// <summary>
            /// 销售提成
            /// </summary>
            销售提成 = 30,
        }


        /// <summary>
        /// 应收款类型
        /// </summary>
        public enum BillGatheringWayEnum
        {
            /// <summary>
            /// 无结算方式
            /// </summary>
            无结算方式 = 0,
            /// <summary>
            /// 无需结算
            /// </summary>
            无需结算 = 1,
            /// <summary>
            /// 未结算
            /// </summary>
            未结算 = 2,
            /// <summary>
            /// 部分结算
            /// </summary>
            部分结算 = 3,
            /// <summary>
            /// 全额结算
            /// </summary>
            全额结算 = 4,
            /// <summary>
            /// 已结算
            /// </summary>
            已结算 = 5,
        }
        /// <summary>
        /// 模板代码枚举
        /// </summary>
        public enum TemplateCode
        {
            /// <summary>
            /// 用户绑定提醒
            /// </summary>
            UserBind = 0,

            /// <summary>
            /// 业务通知
            /// </summary>
            BusinessProfile = 1,

            /// <summary>
            /// 客户通下单提醒
            /// </summary>
            ZENMEFENPlaceAnOrder = 2,

            /// <summary>
            /// 客户通取消订单提醒
            /// </summary>
            ZENMEFENCancelAnOrder = 3
        }

        /// <summary>
        /// 控制单据提交的方式
        /// </summary>
        public enum ControlBillSubmitType
        {
            /// <summary>
            /// 未过账
            /// </summary>
            Draft = 0,
            /// <summary>
            /// 已过账
            /// </summary>
            PostAccount = 1,
            /// <summary>
            /// 全部
            /// </summary>
            All = 2
        }

        /// <summary>
        /// 审核或申请
        /// </summary>
        /// 
        public enum AuditTypeEnum
        {
            /// <summary>
            /// Request is 0, so an unset AuditTypeEnum field reads as a request, not an audit.
            /// </summary>
            Request = 0,
            Audit = 1
        }

        /// <summary>
        /// 消息推送配置修改类型
        /// </summary>
        public enum PushEditTypeEnum
        {
            /// <summary>
            /// 空数据
            /// </summary>
            Nothing = 0,

            /// <summary>
            /// 开启、关闭推送类型
            /// </summary>
            PushType = 1,

            /// <summary>
            /// 开启、关闭推送方式
            /// </summary>
            PushName = 2,

            /// <summary>
            /// 添加、修改、移除推送人
            /// </summary>
            Receiver = 3
        }
    }
}
