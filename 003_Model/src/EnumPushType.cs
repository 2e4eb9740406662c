namespace Model
{
    /// <summary>
    /// 推送类型枚举
    /// </summary>
    public enum EnumPushType
    {
        /// <summary>
        /// 消息
        /// </summary>
        Message,

        /// <summary>
        /// 审批
        /// </summary>
        AuditMessage,

        /// <summary>
        /// 水电
        /// </summary>
        BillMessage,

        /// <summary>
        /// 调度
        /// </summary>
        DispatchMessage,
    }
}
