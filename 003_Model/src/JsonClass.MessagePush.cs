/*
 * Data shapes for reading and editing message-push settings: a config result carrying receivers,
 * an edit request whose EditType says which of its other fields matter, a per-push-name detail row
 * holding its own receiver list, a receiver entry, and a template-message request. The
 * constructors replace null strings with empty strings and start the int state fields at the
 * 推送消息提醒 member of PushNameEnum. The 0/1 state fields are documented as false/true but stored as
 * int.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        ///  消息推送配置Dto
        /// </summary>
        public partial class GetMessagePushConfigDataOutputDto
        {

            /// <summary>
            /// 推送人状态
            /// false：关闭
            /// true：开启
            /// </summary>
            [JsonIgnore]
            public int ReceiverState { get; set; }

            /// <summary>
            /// 推送接收人
            /// </summary>
            public List<MessagePushReceiverModel> ReceiverList { get; set; }
        }

        public partial class EditMessagePushConfigDataInputDto
        {
            /// <summary>
            /// A freshly built request describes no edit, so one sent without EditType set falls
            /// into the Nothing case rather than any real change.
            /// </summary>
            public EditMessagePushConfigDataInputDto()
            {
                this.EditType = PushEditTypeEnum.Nothing;
                this.PushName = string.Empty;
                this.CfgName = string.Empty;
                // CfgValue borrows the Nothing member cast to int, so its default is 0 and not a
                // value tied to any config item.
                this.CfgValue = (int)PushEditTypeEnum.Nothing;
            }

            /// <summary>
            /// 修改类型
            /// 1：开启、关闭推送类型
            /// 2：开启、关闭推送方式
            /// 3：添加、修改、移除推送人
            /// </summary>
            public PushEditTypeEnum EditType { get; set; }

            /// <summary>
            /// 推送类型，修改类型为2时必传
            /// </summary>
            public string PushName { get; set; }

            /// <summary>
            /// 配置项名称，修改类型为3时必传
            /// </summary>
            public string CfgName { get; set; }

            /// <summary>
            /// 配置项值，修改类型为3时必传
            /// </summary>
            public int CfgValue { get; set; }
        }

        /// <summary>
        /// 推送消息方式详细列表
        /// </summary>
        public class MessagePushDetailsModel
        {
            public MessagePushDetailsModel()
            {
                this.PushName = string.Empty;
                // Stored as an int rather than as the enum, so reading it back means comparing
                // against the enum member cast to int.
                this.PushNameState = (int)PushNameEnum.推送消息提醒;
                this.Explain = string.Empty;
                this.Comment = string.Empty;
                // Receivers starts as an empty list, so receivers can be added right after
                // construction without first creating the list.
                this.Receivers = new List<MessagePushReceiverModel>();
            }

            /// <summary>
            /// 排序字段
            /// </summary>
            public int PushNameSortNum { get; set; }

            /// <summary>
            /// 推送名称
            /// </summary>
            public string PushName { get; set; }

            /// <summary>
            /// 推送状态
            /// false：关闭
            /// true：开启
            /// </summary>
            public int PushNameState { get; set; }

            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 批注
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 推送接收人
            /// </summary>
            public List<MessagePushReceiverModel> Receivers { get; set; }
        }

        /// <summary>
        /// 推送接收人集合
        /// </summary>
        public class MessagePushReceiverModel
        {
            public MessagePushReceiverModel()
            {
                this.Receiver = string.Empty;
                this.ReceiverName = string.Empty;
                // Starts from the same PushNameEnum member as PushNameState in
                // MessagePushDetailsModel, so a new receiver and a new push row begin in the same
                // state.
                this.ReceiverState = (int)PushNameEnum.推送消息提醒;
            }

            /// <summary>
            /// 推送接收人账号
            /// </summary>
            public string Receiver { get; set; }

            /// <summary>
            /// 推送接收人名称
            /// </summary>
            public string ReceiverName { get; set; }

            /// <summary>
            /// 是否推荐该人员
            /// false：不推荐该人员
            /// true：推荐该人员
            /// </summary>
            public int ReceiverState { get; set; }
        }

        public partial class GeneralSendTemplateMessageModel
        {
            /// <summary>
            /// Holds text, not the TemplateCode enum declared in this class, so any mapping between
            /// the two is done outside this model.
            /// </summary>
            public string TemplateCode { get; set; }
            public string TemplateData { get; set; }
            public string DBname { get; set; }
        }

    }
}
