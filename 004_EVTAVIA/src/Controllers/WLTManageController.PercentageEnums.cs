using System.ComponentModel;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 提成管理
    /// </summary>
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 提成规则类型
        /// </summary>
        public enum PercentageTypeEnum
        {
            /// <summary>
            /// Description text is what DescriptionAttribute exposes at runtime, so changing it
            /// changes displayed labels; Nothing = 0 is also the enum default value.
            /// </summary>
            [Description("无")]
            Nothing = 0,
            /// <summary>
            /// The explicit numbers are the stored and transmitted values, so they must stay fixed
            /// even if members are reordered.
            /// </summary>
            [Description("销售提成")]
            Sale = 1,
            [Description("配送提成")]
            Delivery = 2,
            [Description("跟车提成")]
            CarFollowing = 3
        }

        /// <summary>
        /// 规则操作状态
        /// </summary>
        public enum RuleOperationType
        {
            /// <summary>
            /// 新增
            /// </summary>
            Add = 1,
            /// <summary>
            /// 修改
            /// </summary>
            Edit = 2,
            /// <summary>
            /// 仅复制规则
            /// </summary>
            CopyRuleOnly = 3,
            /// <summary>
            /// 复制非指定商品提成规则
            /// </summary>
            CopyRuleOfGoodsRule = 4
        }
    }
}
