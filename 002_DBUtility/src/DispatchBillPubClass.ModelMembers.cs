using System;
using System.Collections.Generic;
using System.Data;

namespace DBUtility
{
    // Members the web management controllers (004_EVTAVIA/src/Controllers) read and set on these models.
    public partial class DispatchBillPubClass
    {
        public partial class Belrator_DispatchBillBodyDetail
        {
            public string FaBuGUID { get; set; }
            public string ItemCode { get; set; }
            public string Nick { get; set; }
            public string PCSB_NameCode { get; set; }
            public string SerialNo { get; set; }
            public string TiaoMa { get; set; }
            public string UserID { get; set; }
            public string UserName { get; set; }
        }
        public partial class Belrator_DispatchBillCourse
        {
            public string AuditUser { get; set; }
            public Steps Belrator_BirthType { get; set; }
            public string Belrator_MobilePhone { get; set; }
            public string Belrator_TractorNumber { get; set; }
            public string Belrator_VehicleType { get; set; }
            public string CompID { get; set; }
            public string Course_Type { get; set; }
            public string CubClassID { get; set; }
            public string CubDriver { get; set; }
            public string CubOperateClass { get; set; }
            public string CubOperateInfo { get; set; }
            public Steps CubOperateStep { get; set; }
            public string CubOperatorID { get; set; }
            public string CubRemark { get; set; }
            public string CubSourceBillNo { get; set; }
            public string CubSourceClassID { get; set; }
            public string Driver { get; set; }
            public string FaBuGUID { get; set; }
            public string ISHY { get; set; }
            public string ItemCode { get; set; }
            public string LVAmounts { get; set; }
            public string LogMsg { get; set; }
            public string Memo { get; set; }
            public string Nick { get; set; }
            public string Operate_MA_ID { get; set; }
            public string Operations { get; set; }
            public string Operator { get; set; }
            public string Org_ID { get; set; }
            public string PCSB_NameCode { get; set; }
            public string Pro_ID { get; set; }
            public string Pro_SpecID { get; set; }
            public string ProcessCoding { get; set; }
            public string Remark { get; set; }
            public string SourceType { get; set; }
            public string Source_Type { get; set; }
            public DispatchBillPubClass.Steps Step { get; set; }
            public string Step_State { get; set; }
            public string Steps { get; set; }
            public string TiaoMa { get; set; }
            public string UserName { get; set; }
            public string WXFGUID { get; set; }
            public string WhMemo { get; set; }
            public string WlGuid { get; set; }
        }
        public partial class SubmitBillDispatchDataModel
        {
            public string ItemCode { get; set; }
            public string Nick { get; set; }
            public string PCSB_NameCode { get; set; }
            public string PlateNumber { get; set; }
            public string State { get; set; }
            public string TiaoMa { get; set; }
            public string UserName { get; set; }
        }
        public partial class UpdateBelratorZENMEFENBillIndexModel
        {
            public string BelratorZENMEFENBillIndex { get; set; }
            public string BillState { get; set; }
            public string Bill_Key { get; set; }
            public string Bill_Type { get; set; }
            public string Bill_User { get; set; }
            public string CarNumber { get; set; }
            public string ChangeValue { get; set; }
            public string ChePai { get; set; }
            public string ClassID { get; set; }
            public string CompID { get; set; }
            public string Container_Nbr { get; set; }
            public string Customs_Net_Key { get; set; }
            public string DBTable { get; set; }
            public string DefaultFormula { get; set; }
            public string DispatchGrapsBillNumber { get; set; }
            public string DriverID { get; set; }
            public string DutyMobilePhone { get; set; }
            public string DutyMobilePhone2 { get; set; }
            public string ItemCode { get; set; }
            public string LoadID { get; set; }
            public string Login { get; set; }
            public string MobilePhone { get; set; }
            public string Nick { get; set; }
            public string OperationID { get; set; }
            public string PCSB_NameCode { get; set; }
            public string Processing { get; set; }
            public string Remark { get; set; }
            public string SiJi { get; set; }
            public string SourceBillNo { get; set; }
            public string SourceClassID { get; set; }
            public string TheOperation { get; set; }
            public string TiaoMa { get; set; }
            public string TractorNumber { get; set; }
            public string ZBling { get; set; }
            public string userIDForMD5 { get; set; }
        }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        public partial class SendMessageDispatchModel
        {
            public string ActType { get; set; }
            public int AppType { get; set; }
            public int BillType { get; set; }
            public string ClassID { get; set; }
            public string CloudServer { get; set; }
            public string ContentData { get; set; }
            public string CorpCode { get; set; }
            public string CusMsgToken { get; set; }
            public int InfoType { get; set; }
            public int MessageType { get; set; }
            public int MsgType { get; set; }
            public string NickName { get; set; }
            public string PCSB_NameCode { get; set; }
            public int PlatformType { get; set; }
            public string ProductCategory { get; set; }
            public int PushType { get; set; }
            public string SendCompID { get; set; }
            public string SendPhone { get; set; }
            public string SendRealName { get; set; }
            public int SendType { get; set; }
            public string SendUserLogin { get; set; }
            public string SendUserName { get; set; }
            public string Token { get; set; }
            public string UserID { get; set; }
            public string UserName { get; set; }
            public string WareHouseName { get; set; }
            public string WhNo { get; set; }
            public string WorkShop { get; set; }
            public int accuratetype { get; set; }
            public int amount_transfer { get; set; }
            public int appplatform { get; set; }
            public int code { get; set; }
            public string content { get; set; }
            public int display_type { get; set; }
            public string driverid { get; set; }
            public int expire_time { get; set; }
            public int loop_times { get; set; }
            public int message_type { get; set; }
            public string orderno { get; set; }
            public string pip { get; set; }
            public int send_type { get; set; }
            public string sendtime { get; set; }
            public string senduser { get; set; }
            public string user { get; set; }
        }
    }
}
