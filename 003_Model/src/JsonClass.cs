using System.Collections.Generic;
namespace Model
{
    /// <summary>
    /// 用于传Json的参数类
    /// </summary>
    public partial class JsonClass
    {
        /// <summary>
        /// 合并订单(多订单转出货订单).
        /// </summary>
        public partial class ColligateBillSplitDataModel
        {
            /// <summary>
            /// 单据编号.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据类型ID.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillType { get; set; }
            /// <summary>
            /// 制单员ID
            /// </summary>
            /// <value>
            /// The vch code.
            /// </value>
            public string VchCode { get; set; }
        }
        /// <summary>
        /// 合并订单(订单已记账).
        /// </summary>
        public partial class ColligateSaleDlyAccount
        {
            /// <summary>
            /// 单据类型.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillType { get; set; }
            /// <summary>
            /// 制单员ID
            /// </summary>
            /// <value>
            /// The vch code.
            /// </value>
            public string VchCode { get; set; }
            /// <summary>
            /// 是否记账(用母销售订单号记账)
            /// (Y,N)
            /// </summary>
            /// <value>
            /// The state of the draft.
            /// </value>
            public string DraftState { get; set; }
            /// <summary>
            /// 是否记账(用子出货订单单据号记账)
            /// (True,False)
            /// </summary>
            /// <value>
            /// The state of the account.
            /// </value>
            public string AccountState { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ErrorMsg { get; set; }
        }

        /// <summary>
        /// Common request header. Every request object that inherits from it carries the edition,
        /// server key, database name, code word and login, beside its own fields.
        /// </summary>
        public partial class PubInterModel
        {


            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The name of the edition.
            /// </value>
            public string EditionName { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The connection key.
            /// </value>
            public string ConnectionKey { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The name of the database.
            /// </value>
            public string DbName { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The code word.
            /// </value>
            public string CodeWord { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The login identifier.
            /// </value>
            public string LoginID { get; set; }

            /// <summary>
            /// 连接服务器字符串 连接数据库
            /// </summary>
            /// <value>
            /// The connection key database.
            /// </value>
            public string ConnectionKeyJoinDb
            {
                // Computed on every read and has no setter. Newtonsoft.Json writes it out when
                // serializing but skips it when reading, so only ConnectionKey and DbName travel
                // in from the client.
                get
                {
                    // Joins the server key, the separator from Define.Defaults.ServerKeySeparator() and the
                    // database name, in that order. string.Concat treats a null part as empty, so
                    // a missing DbName still gives the key followed by the separator. For example,
                    // ConnectionKey "K" and DbName "D" give "K", then the separator, then "D".
                    return string.Concat(this.ConnectionKey, Define.Defaults.ServerKeySeparator(), this.DbName);
                }
            }
        }
        /// <summary>
        /// Result envelope. Success, MsgType and Detail are all plain strings, so callers compare
        /// them as text rather than as bool or enum values.
        /// </summary>
        public partial class ReturnList
        {

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The success.
            /// </value>
            public string Success { get; set; }
            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The type of the MSG.
            /// </value>
            public string MsgType { get; set; }
            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The detail.
            /// </value>
            public string Detail { get; set; }


        }
        /// <summary>
        /// Class VipCardRechargeoObject.
        /// </summary>
        public partial class VipCardRechargeoObject : PubInterModel
        {

            /// <summary>
            /// Gets or sets the card no.
            /// </summary>
            /// <value>
            /// The card no.
            /// </value>
            public string CardNO { get; set; }
            /// <summary>
            /// Gets or sets the e type identifier.
            /// </summary>
            /// <value>
            /// The e type identifier.
            /// </value>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the pay a type identifier.
            /// </summary>
            /// <value>
            /// The pay a type identifier.
            /// </value>
            public string PayAtypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the pay money.
            /// </summary>
            /// <value>
            /// The pay money.
            /// </value>
            public string PayMoney { get; set; }
            /// <summary>
            /// Gets or sets the preferential.
            /// </summary>
            /// <value>
            /// The preferential.
            /// </value>
            public string Preferential { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// Gets or sets the bill code.
            /// </summary>
            /// <value>
            /// The bill code.
            /// </value>
            public string BillCode { get; set; }


        }

        /// <summary>
        /// Request that carries only the record id of a business unit, plus the inherited
        /// connection header.
        /// </summary>
        public class UpLoadBtyBcardRootObject : PubInterModel
        {

            /// <summary>
            /// Held as a string here, while BillIndex keeps BTypeRecID as an int. A JSON number or
            /// a quoted number both bind to a string property.
            /// </summary>
            public string BTypeRecID { get; set; }


        }

        /// <summary>
        /// 获取当前人考勤状态
        /// </summary>
        public partial class GetUserKaoQinState : PubInterModel
        {
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }

        }
        /// <summary>
        /// 提交考勤心得.
        /// </summary>
        public partial class SubmitKaoQinSay : PubInterModel
        {
            /// <summary>
            /// Gets or sets the type of the sign.
            /// </summary>
            /// <value>
            /// The type of the sign.
            /// </value>
            public string SignType { get; set; }
            /// <summary>
            /// Gets or sets the sign identifier.
            /// </summary>
            /// <value>
            /// The sign identifier.
            /// </value>
            public string SignID { get; set; }
            /// <summary>
            /// Gets or sets the date.
            /// </summary>
            /// <value>
            /// The date.
            /// </value>
            public string Date { get; set; }
            /// <summary>
            /// Gets or sets the say.
            /// </summary>
            /// <value>
            /// The say.
            /// </value>
            public string Say { get; set; }
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }
            /// <summary>
            /// Gets or sets the time identifier.
            /// </summary>
            /// <value>
            /// The time identifier.
            /// </value>
            public string TimeID { get; set; }
        }

        /// <summary>
        /// 提交打卡.
        /// </summary>
        public partial class SubmitUserKaoQin : PubInterModel
        {
            /// <summary>
            /// Gets or sets the name of the login.
            /// </summary>
            /// <value>
            /// The name of the login.
            /// </value>
            public string LoginName { get; set; }
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }
            /// <summary>
            /// Gets or sets the time identifier.
            /// </summary>
            /// <value>
            /// The time identifier.
            /// </value>
            public string TimeID { get; set; }
            /// <summary>
            /// Gets or sets the type of the sign.
            /// </summary>
            /// <value>
            /// The type of the sign.
            /// </value>
            public string SignType { get; set; }
            /// <summary>
            /// Gets or sets the phone number.
            /// </summary>
            /// <value>
            /// The phone number.
            /// </value>
            public string PhoneNum { get; set; }
            /// <summary>
            /// Gets or sets the longitude.
            /// </summary>
            /// <value>
            /// The longitude.
            /// </value>
            public string Longitude { get; set; }
            /// <summary>
            /// Gets or sets the latitude.
            /// </summary>
            /// <value>
            /// The latitude.
            /// </value>
            public string Latitude { get; set; }
            /// <summary>
            /// Gets or sets the address.
            /// </summary>
            /// <value>
            /// The address.
            /// </value>
            public string Address { get; set; }
            /// <summary>
            /// Gets or sets the distance.
            /// </summary>
            /// <value>
            /// The distance.
            /// </value>
            public string Distance { get; set; }
            /// <summary>
            /// Gets or sets the image1.
            /// </summary>
            /// <value>
            /// The image1.
            /// </value>
            public string Image1 { get; set; }
            /// <summary>
            /// Gets or sets the image2.
            /// </summary>
            /// <value>
            /// The image2.
            /// </value>
            public string Image2 { get; set; }
            /// <summary>
            /// Gets or sets the image3.
            /// </summary>
            /// <value>
            /// The image3.
            /// </value>
            public string Image3 { get; set; }
            /// <summary>
            /// Gets or sets the say.
            /// </summary>
            /// <value>
            /// The say.
            /// </value>
            public string Say { get; set; }
        }
        /// <summary>
        /// 考勤日志
        /// </summary>
        public partial class GetUserKaoQinList : PubInterModel
        {
            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>
            /// The begin date.
            /// </value>
            public string BeginDate { get; set; }
            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>
            /// The end date.
            /// </value>
            public string EndDate { get; set; }
            /// <summary>
            /// Gets or sets the use identifier.
            /// </summary>
            /// <value>
            /// The use identifier.
            /// </value>
            public string UseID { get; set; }
            /// <summary>
            /// Gets or sets the state.
            /// </summary>
            /// <value>
            /// The state.
            /// </value>
            public string State { get; set; }
            /// <summary>
            /// Gets or sets my self.
            /// </summary>
            /// <value>
            /// My self.
            /// </value>
            public string OneSelf { get; set; }
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }
            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>
            /// The count nub.
            /// </value>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 考勤单-提交
        /// </summary>
        public partial class SubmitUserKaoQinAuditBillObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the bill code.
            /// </summary>
            /// <value>
            /// The bill code.
            /// </value>
            public string BillCode { get; set; }
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }
            /// <summary>
            /// Gets or sets the name of the title.
            /// </summary>
            /// <value>
            /// The name of the title.
            /// </value>
            public string TitleName { get; set; }
            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>
            /// The begin date.
            /// </value>
            public string BeginDate { get; set; }
            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>
            /// The end date.
            /// </value>
            public string EndDate { get; set; }
            /// <summary>
            /// Gets or sets the begin time.
            /// </summary>
            /// <value>
            /// The begin time.
            /// </value>
            public string BeginTime { get; set; }
            /// <summary>
            /// Gets or sets the end time.
            /// </summary>
            /// <value>
            /// The end time.
            /// </value>
            public string EndTime { get; set; }
            /// <summary>
            /// Gets or sets the begin day.
            /// </summary>
            /// <value>
            /// The begin day.
            /// </value>
            public string BeginDay { get; set; }
            /// <summary>
            /// Gets or sets the interval day.
            /// </summary>
            /// <value>
            /// The interval day.
            /// </value>
            public string IntervalDay { get; set; }
            /// <summary>
            /// Gets or sets the end day.
            /// </summary>
            /// <value>
            /// The end day.
            /// </value>
            public string EndDay { get; set; }
            /// <summary>
            /// Gets or sets the start off.
            /// </summary>
            /// <value>
            /// The start off.
            /// </value>
            public string StartOff { get; set; }
            /// <summary>
            /// Gets or sets the destination.
            /// </summary>
            /// <value>
            /// The destination.
            /// </value>
            public string Destination { get; set; }
            /// <summary>
            /// Gets or sets the vehicle identifier.
            /// </summary>
            /// <value>
            /// The vehicle identifier.
            /// </value>
            public string VehicleID { get; set; }
            /// <summary>
            /// Gets or sets the content.
            /// </summary>
            /// <value>
            /// The content.
            /// </value>
            public string Content { get; set; }
            /// <summary>
            /// Gets or sets the explain.
            /// </summary>
            /// <value>
            /// The explain.
            /// </value>
            public string Explain { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }

            /// <summary>
            /// Gets or sets the image list.
            /// </summary>
            /// <value>
            /// The image list.
            /// </value>
            public List<ImageList> ImageList { get; set; }

            /// <summary>
            /// Gets or sets the audit user list.
            /// </summary>
            /// <value>
            /// The audit user list.
            /// </value>
            public List<AuditUserList> AuditUserList { get; set; }
        }
        /// <summary>
        /// One attachment of an attendance bill. Each entry holds a single image string in
        /// BillImage.
        /// </summary>
        public class ImageList
        {
            /// <summary>
            /// Gets or sets the bill image.
            /// </summary>
            /// <value>
            /// The bill image.
            /// </value>
            public string BillImage { get; set; }
        }

        /// <summary>
        /// 获取待审核单据
        /// </summary>
        public class GetUserKaoQinAuditBillListObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>
            /// The count nub.
            /// </value>
            public string CountNub { get; set; }
            /// <summary>
            /// Gets or sets the name of the title.
            /// </summary>
            /// <value>
            /// The name of the title.
            /// </value>
            public string TitleName { get; set; }
            /// <summary>
            /// Gets or sets the par identifier.
            /// </summary>
            /// <value>
            /// The par identifier.
            /// </value>
            public string ParID { get; set; }
            /// <summary>
            /// Gets or sets the team identifier.
            /// </summary>
            /// <value>
            /// The team identifier.
            /// </value>
            public string TeamID { get; set; }
            /// <summary>
            /// Gets or sets the user identifier.
            /// </summary>
            /// <value>
            /// The user identifier.
            /// </value>
            public string UserID { get; set; }
            /// <summary>
            /// Gets or sets the bill begin date.
            /// </summary>
            /// <value>
            /// The bill begin date.
            /// </value>
            public string BillBeginDate { get; set; }
            /// <summary>
            /// Gets or sets the bill end date.
            /// </summary>
            /// <value>
            /// The bill end date.
            /// </value>
            public string BillEndDate { get; set; }
            /// <summary>
            /// Gets or sets the state.
            /// </summary>
            /// <value>
            /// The state.
            /// </value>
            public string State { get; set; }
            /// <summary>
            /// Gets or sets the type of the audit.
            /// </summary>
            /// <value>
            /// The type of the audit.
            /// </value>
            public string AuditType { get; set; }
        }
        /// <summary>
        /// 提交审核单据
        /// </summary>
        public class SubmitAuditUserKaoQinAuditBillObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the state of the audit.
            /// </summary>
            /// <value>
            /// The state of the audit.
            /// </value>
            public string AuditState { get; set; }
            /// <summary>
            /// Gets or sets the content of the audit.
            /// </summary>
            /// <value>
            /// The content of the audit.
            /// </value>
            public string AuditContent { get; set; }

        }
        /// <summary>
        /// 获取审核单据附件
        /// </summary>
        public partial class GetUserKaoQinAuditBillImageObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 仓库往来单位
        /// </summary>
        public partial class GetStockARTotalReport : PubInterModel
        {

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>
            /// The begin date.
            /// </value>
            public string BeginDate { get; set; }
            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>
            /// The end date.
            /// </value>
            public string EndDate { get; set; }
        }

        /// <summary>
        /// Class BillList.
        /// </summary>
        public partial class BillList
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="BillList"/> class.
            /// </summary>
            public BillList()
            {
                // Starts as an empty string instead of null. A line whose JSON omits stockuniqueid
                // still serializes it as "" and reads back as "".
                this.stockuniqueid = string.Empty;
            }

            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// Gets or sets the detail row identifier.
            /// </summary>
            /// <value>
            /// The detail row identifier.
            /// </value>
            public string DetailRowID { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier2.
            /// </summary>
            /// <value>
            /// The k type identifier2.
            /// </value>
            public string KTypeID2_ { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the k type rec identifier2.
            /// </summary>
            /// <value>
            /// The k type rec identifier2.
            /// </value>
            public int KTypeRecID2 { get; set; }
            /// <summary>
            /// Gets or sets the k type rec identifier.
            /// </summary>
            /// <value>
            /// The k type rec identifier.
            /// </value>
            public int KTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the pda discount.
            /// </summary>
            /// <value>
            /// The pda discount.
            /// </value>
            public string PDADiscount { get; set; }
            /// <summary>
            /// Gets or sets the pda discount price.
            /// </summary>
            /// <value>
            /// The pda discount price.
            /// </value>
            public string PDADiscountPrice { get; set; }
            /// <summary>
            /// Gets or sets the tax rate.
            /// </summary>
            /// <value>
            /// The tax rate.
            /// </value>
            public string TaxRate { get; set; }
            /// <summary>
            /// Gets or sets the tax price.
            /// </summary>
            /// <value>
            /// The tax price.
            /// </value>
            public string TaxPrice { get; set; }
            /// <summary>
            /// Gets or sets the total.
            /// </summary>
            /// <value>
            /// The total.
            /// </value>
            public string Total { get; set; }
            /// <summary>
            /// Gets or sets the distance total.
            /// </summary>
            /// <value>
            /// The distance total.
            /// </value>
            public string DistTotal { get; set; }
            /// <summary>
            /// Gets or sets the tax.
            /// </summary>
            /// <value>
            /// The tax.
            /// </value>
            public string Tax { get; set; }
            /// <summary>
            /// Gets or sets the tax total.
            /// </summary>
            /// <value>
            /// The tax total.
            /// </value>
            public string TaxTotal { get; set; }

            /// <summary>
            /// Gets or sets the stockuniqueid.
            /// </summary>
            /// <value>
            /// The stockuniqueid.
            /// </value>
            public string stockuniqueid { get; set; }

            /// <summary>
            /// Gets or sets the color identifier.
            /// </summary>
            /// <value>
            /// The color identifier.
            /// </value>
            public string ColorID { get; set; }
            /// <summary>
            /// Gets or sets the name of the color.
            /// </summary>
            /// <value>
            /// The name of the color.
            /// </value>
            public string ColorName { get; set; }
            /// <summary>
            /// Gets or sets the size identifier.
            /// </summary>
            /// <value>
            /// The size identifier.
            /// </value>
            public string SizeID { get; set; }
            /// <summary>
            /// Gets or sets the name of the size.
            /// </summary>
            /// <value>
            /// The name of the size.
            /// </value>
            public string SizeName { get; set; }
            /// <summary>
            /// Gets or sets the type of the pType use batch.
            /// </summary>
            /// <value>
            /// The type of the pType use batch.
            /// </value>
            public string PTypeUseBatch { get; set; }
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the PDA price.
            /// </summary>
            /// <value>
            /// The PDA price.
            /// </value>
            public string PDAPrice { get; set; }
            /// <summary>
            /// Gets or sets the PDA qty.
            /// </summary>
            /// <value>
            /// The PDA qty.
            /// </value>
            public string PDAQty { get; set; }

            /// <summary>
            /// Gets or sets the p type rec identifier.
            /// </summary>
            /// <value>
            /// The p type rec identifier.
            /// </value>
            public int PTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>
            /// The p type identifier.
            /// </value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the name of the p type user code.
            /// </summary>
            /// <value>
            /// The name of the p type user code.
            /// </value>
            public string PTypeUserCode { get; set; }
            /// <summary>
            /// Gets or sets the name of the p type.
            /// </summary>
            /// <value>
            /// The name of the p type.
            /// </value>
            public string PTypeName { get; set; }

            /// <summary>
            /// Gets or sets the name of the uint.
            /// </summary>
            /// <value>
            /// The name of the uint.
            /// </value>
            public string UintName { get; set; }
            /// <summary>
            /// Gets or sets the uint rate.
            /// </summary>
            /// <value>
            /// The uint rate.
            /// </value>
            public string UintRate { get; set; }
            /// <summary>
            /// Gets or sets the unit identifier.
            /// </summary>
            /// <value>
            /// The unit identifier.
            /// </value>
            public string UnitID_ { get; set; }
            /// <summary>
            /// Gets or sets the unit number.
            /// </summary>
            /// <value>
            /// The unit number.
            /// </value>
            public string UnitNum { get; set; }
            /// <summary>
            /// Gets or sets the unit price.
            /// </summary>
            /// <value>
            /// The unit price.
            /// </value>
            public decimal UnitPrice { get; set; }

            /// <summary>
            /// Gets or sets the discount.
            /// </summary>
            /// <value>
            /// The discount.
            /// </value>
            public decimal Discount { get; set; }

            /// <summary>
            /// Gets or sets the bill dist price.
            /// </summary>
            /// <value>
            /// The bill dist price.
            /// </value>
            public string BillDistPrice { get; set; }
            /// <summary>
            /// Gets or sets the unit dist price.
            /// </summary>
            /// <value>
            /// The unit dist price.
            /// </value>
            public decimal UnitDistPrice { get; set; }

            /// <summary>
            /// Gets or sets the bill tax rate.
            /// </summary>
            /// <value>
            /// The bill tax rate.
            /// </value>
            public decimal BillTaxRate { get; set; }
            /// <summary>
            /// Gets or sets the bill tax price.
            /// </summary>
            /// <value>
            /// The bill tax price.
            /// </value>
            public string BillTaxPrice { get; set; }
            /// <summary>
            /// Gets or sets the unit tax price.
            /// </summary>
            /// <value>
            /// The unit tax price.
            /// </value>
            public decimal UnitTaxPrice { get; set; }

            /// <summary>
            /// Gets or sets the bill price.
            /// </summary>
            /// <value>
            /// The bill price.
            /// </value>
            public string BillPrice { get; set; }
            /// <summary>
            /// Gets or sets the bill total.
            /// </summary>
            /// <value>
            /// The bill total.
            /// </value>
            public string BillTotal { get; set; }
            /// <summary>
            /// Gets or sets the bill dist total.
            /// </summary>
            /// <value>
            /// The bill dist total.
            /// </value>
            public string BillDistTotal { get; set; }
            /// <summary>
            /// Gets or sets the bill tax.
            /// </summary>
            /// <value>
            /// The bill tax.
            /// </value>
            public string BillTax { get; set; }
            /// <summary>
            /// Gets or sets the bill tax total.
            /// </summary>
            /// <value>
            /// The bill tax total.
            /// </value>
            public string BillTaxTotal { get; set; }
            /// <summary>
            /// Gets or sets the goods batch identifier.
            /// </summary>
            /// <value>
            /// The goods batch identifier.
            /// </value>
            public string GoodsBatchID { get; set; }
            /// <summary>
            /// Gets or sets the type of the detail.
            /// </summary>
            /// <value>
            /// The type of the detail.
            /// </value>
            public string DetailType { get; set; }
            /// <summary>
            /// Gets or sets the type of the used.
            /// </summary>
            /// <value>
            /// The type of the used.
            /// </value>
            public string UsedType { get; set; }
            /// <summary>
            /// Gets or sets the goods number.
            /// </summary>
            /// <value>
            /// The goods number.
            /// </value>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// Gets or sets the valid date.
            /// </summary>
            /// <value>
            /// The valid date.
            /// </value>
            public string ValidDate { get; set; }
            /// <summary>
            /// Gets or sets the cost price.
            /// </summary>
            /// <value>
            /// The cost price.
            /// </value>
            public string CostPrice { get; set; }
            /// <summary>
            /// Gets or sets the produce date.
            /// </summary>
            /// <value>
            /// The produce date.
            /// </value>
            public string ProduceDate { get; set; }
            /// <summary>
            /// Gets or sets the serial.
            /// </summary>
            /// <value>
            /// The serial.
            /// </value>
            public string Serial { get; set; }
            /// <summary>
            /// Gets or sets the goodsorder.
            /// </summary>
            /// <value>
            /// The goodsorder.
            /// </value>
            public string Goodsorder { get; set; }
            /// <summary>
            /// Gets or sets the order identifier.
            /// </summary>
            /// <value>
            /// The order identifier.
            /// </value>
            public string OrderID { get; set; }
            /// <summary>
            /// Gets or sets the par barcode.
            /// </summary>
            /// <value>
            /// The par barcode.
            /// </value>
            public string ParBarcode { get; set; }
            /// <summary>
            /// Gets or sets the bill qty.
            /// </summary>
            /// <value>
            /// The bill qty.
            /// </value>
            public string BillQty { get; set; }
            /// <summary>
            /// Gets or sets the pits qty.
            /// </summary>
            /// <value>
            /// The pits qty.
            /// </value>
            public string PackQty { get; set; }
            /// <summary>
            /// Gets or sets the preferen total.
            /// </summary>
            /// <value>
            /// The preferen total.
            /// </value>
            public string PreferenTotal { get; set; }

            /// <summary>
            /// Gets or sets the qty.
            /// </summary>
            /// <value>
            /// The qty.
            /// </value>
            public string StockQty { get; set; }

            /// <summary>
            /// Gets or sets the brand type identifier.
            /// </summary>
            /// <value>
            /// The brand type identifier.
            /// </value>
            public string BrandTypeID { get; set; }
            /// <summary>
            /// Gets or sets the type of the group p.
            /// </summary>
            /// <value>
            /// The type of the group p.
            /// </value>
            public string GroupPType { get; set; }
            /// <summary>
            /// Gets or sets the group p type rec identifier.
            /// </summary>
            /// <value>
            /// The group p type rec identifier.
            /// </value>
            public int GroupPTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the promo uuid.
            /// </summary>
            /// <value>
            /// The promo uuid.
            /// </value>
            public string PromoUUID { get; set; }
            /// <summary>
            /// Gets or sets the group uuid.
            /// </summary>
            /// <value>
            /// The group uuid.
            /// </value>
            public string GroupUUID { get; set; }
            /// <summary>
            /// Gets or sets the order code.
            /// </summary>
            /// <value>
            /// The order code.
            /// </value>
            public string OrderCode { get; set; }
            /// <summary>
            /// Gets or sets the cargo identifier.
            /// </summary>
            /// <value>
            /// The cargo identifier.
            /// </value>
            public string CargoID { get; set; }
            /// <summary>
            /// Gets or sets the cargo identifier2.
            /// </summary>
            /// <value>
            /// The cargo identifier2.
            /// </value>
            public string CargoID2 { get; set; }
            /// <summary>
            /// Gets or sets the type of the price.
            /// </summary>
            /// <value>
            /// The type of the price.
            /// </value>
            public string PriceType { get; set; }
            /// <summary>
            /// Gets or sets the kw type identifier.
            /// </summary>
            /// <value>
            /// The kw type identifier.
            /// </value>
            public string KWTypeID { get; set; }
            /// <summary>
            /// Gets or sets the sale item identifier.
            /// </summary>
            /// <value>
            /// The sale item identifier.
            /// </value>
            public string SaleItemID { get; set; }
            /// <summary>
            /// Gets or sets the name of the sale item.
            /// </summary>
            /// <value>
            /// The name of the sale item.
            /// </value>
            public string SaleItemName { get; set; }
            /// <summary>
            /// Gets or sets the side unit.
            /// </summary>
            /// <value>
            /// The side unit.
            /// </value>
            public string SideUnit { get; set; }
            /// <summary>
            /// Gets or sets the side unit rate.
            /// </summary>
            /// <value>
            /// The side unit rate.
            /// </value>
            public string SideUnitRate { get; set; }
            /// <summary>
            /// Gets or sets the side unit qty.
            /// </summary>
            /// <value>
            /// The side unit qty.
            /// </value>
            public string SideUnitQty { get; set; }
            /// <summary>
            /// Gets or sets the source base qty.
            /// </summary>
            /// <value>
            /// The source base qty.
            /// </value>
            public string SourceBaseQty { get; set; }
            /// <summary>
            /// Gets or sets the input base cost price.
            /// </summary>
            /// <value>
            /// The input base cost price.
            /// </value>
            public string InputBaseCostPrice { get; set; }
            /// <summary>
            /// Gets or sets the input unit cost price.
            /// </summary>
            /// <value>
            /// The input unit cost price.
            /// </value>
            public string InputUnitCostPrice { get; set; }
            /// <summary>
            /// Gets or sets the p type source.
            /// </summary>
            /// <value>
            /// The p type source.
            /// </value>
            public string PTypeSource { get; set; }
        }

        /// <summary>
        /// Class BelratorBillInput.
        /// </summary>
        public class BelratorBillInput : BillIndex
        {
            /// <summary>
            /// Gets or sets the detail.
            /// </summary>
            /// <value>
            /// The detail.
            /// </value>
            public List<BillList> Detail { get; set; }

            /// <summary>
            /// Gets or sets the bill pay.
            /// </summary>
            /// <value>
            /// The bill pay.
            /// </value>
            public List<BillPayList> BillPay { get; set; }

            /// <summary>
            /// Gets or sets the image data.
            /// </summary>
            /// <value>
            /// The image data.
            /// </value>
            public List<BillImageDataList> ImageData { get; set; }

        }
        /// <summary>
        /// Class BillIndex.
        /// </summary>
        public partial class BillIndex
        {
            /// <summary>
            /// Gets or sets the stype rec identifier.
            /// </summary>
            /// <value>
            /// The stype rec identifier.
            /// </value>
            public int STypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the stype rec identifier2.
            /// </summary>
            /// <value>
            /// The stype rec identifier2.
            /// </value>
            public int STypeRecID2 { get; set; }
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the stype identifier2.
            /// </summary>
            /// <value>
            /// The stype identifier2.
            /// </value>
            public string STypeID2_ { get; set; }

            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; } = "";

            /// <summary>
            /// Gets or sets the image in.
            /// </summary>
            /// <value>
            /// The image in.
            /// </value>
            public string ImgIn { get; set; }
            /// <summary>
            /// Gets or sets the login identifier.
            /// </summary>
            /// <value>
            /// The login identifier.
            /// </value>
            public string LoginId { get; set; }
            /// <summary>
            /// Gets or sets the name of the login.
            /// </summary>
            /// <value>
            /// The name of the login.
            /// </value>
            public string LoginName { get; set; }
            /// <summary>
            /// Gets or sets the type of the barter.
            /// </summary>
            /// <value>
            /// The type of the barter.
            /// </value>
            public string BarterType { get; set; }
            /// <summary>
            /// Gets or sets the print count.
            /// </summary>
            /// <value>
            /// The print count.
            /// </value>
            public string PrintCount { get; set; }

            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>
            /// The type of the b type.
            /// </value>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the b type rec identifier.
            /// </summary>
            /// <value>
            /// The b type rec identifier.
            /// </value>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>
            /// The begin date.
            /// </value>
            public string BeginDate { get; set; }
            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>
            /// The end date.
            /// </value>
            public string EndDate { get; set; }
            /// <summary>
            /// Gets or sets the bill date.
            /// </summary>
            /// <value>
            /// The bill date.
            /// </value>
            public string BillDate { get; set; }
            /// <summary>
            /// Gets or sets the bill code.
            /// </summary>
            /// <value>
            /// The bill code.
            /// </value>
            public string BillCode { get; set; }
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the type of the bill.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillType { get; set; }
            /// <summary>
            /// Gets or sets the type of the bill.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillTypeID { get; set; }

            /// <summary>
            /// Gets or sets the d type rec identifier.
            /// </summary>
            /// <value>
            /// The d type rec identifier.
            /// </value>
            public int DTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the type of the d type.
            /// </summary>
            /// <value>
            /// The type of the d type.
            /// </value>
            public string DTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the e type rec identifier.
            /// </summary>
            /// <value>
            /// The e type rec identifier.
            /// </value>
            public int ETypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the type of the e type.
            /// </summary>
            /// <value>
            /// The type of the e type.
            /// </value>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the k type rec identifier2.
            /// </summary>
            /// <value>
            /// The k type rec identifier2.
            /// </value>
            public int KTypeRecID2 { get; set; }
            /// <summary>
            /// Gets or sets the k type rec identifier.
            /// </summary>
            /// <value>
            /// The k type rec identifier.
            /// </value>
            public int KTypeRecID { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier2.
            /// </summary>
            /// <value>
            /// The k type identifier2.
            /// </value>
            public string KTypeID2_ { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the price track.
            /// </summary>
            /// <value>
            /// The price track.
            /// </value>
            public string PriceTrack { get; set; }
            /// <summary>
            /// Gets or sets the name of the user full.
            /// </summary>
            /// <value>
            /// The name of the user full.
            /// </value>
            public string UserFullName { get; set; }
            /// <summary>
            /// Gets or sets the type of the user.
            /// </summary>
            /// <value>
            /// The type of the user.
            /// </value>
            public string UserTypeID { get; set; }
            /// <summary>
            /// Gets or sets the logindate.
            /// </summary>
            /// <value>
            /// The logindate.
            /// </value>
            public string Logindate { get; set; }
            /// <summary>
            /// Gets or sets the dedection sales total.
            /// </summary>
            /// <value>
            /// The dedection sales total.
            /// </value>
            public string DlySumTotal { get; set; }
            /// <summary>
            /// Gets or sets the preference money.
            /// </summary>
            /// <value>
            /// The preference money.
            /// </value>
            public string PreferenceMoney { get; set; }
            /// <summary>
            /// Gets or sets the pay at type identifier.
            /// </summary>
            /// <value>
            /// The pay at type identifier.
            /// </value>
            public string PayATypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the name of the pay at type.
            /// </summary>
            /// <value>
            /// The name of the pay at type.
            /// </value>
            public string PayATypeName { get; set; }
            /// <summary>
            /// Gets or sets the pay money.
            /// </summary>
            /// <value>
            /// The pay money.
            /// </value>
            public string PayMoney { get; set; }
            /// <summary>
            /// Gets or sets the sum qty.
            /// </summary>
            /// <value>
            /// The sum qty.
            /// </value>
            public string sumQty { get; set; }
            /// <summary>
            /// Gets or sets the sum total.
            /// </summary>
            /// <value>
            /// The sum total.
            /// </value>
            public string sumTotal { get; set; }
            /// <summary>
            /// Gets or sets the cargo adjust.
            /// </summary>
            /// <value>
            /// The cargo adjust.
            /// </value>
            public string CargoAdjust { get; set; }
            /// <summary>
            /// Gets or sets the order code.
            /// </summary>
            /// <value>
            /// The order code.
            /// </value>
            public string OrderCode { get; set; }
            /// <summary>
            /// Gets or sets the vip card identifier.
            /// </summary>
            /// <value>
            /// The vip card identifier.
            /// </value>
            public string VipCardID { get; set; }
            /// <summary>
            /// Gets or sets the is dealer.
            /// </summary>
            /// <value>
            /// The is dealer.
            /// </value>
            public string isDEALER { get; set; }
            /// <summary>
            /// Gets or sets the bill image.
            /// </summary>
            /// <value>
            /// The bill image.
            /// </value>
            public string BillImage { get; set; }
            /// <summary>
            /// Gets or sets the bill image2.
            /// </summary>
            /// <value>
            /// The bill image2.
            /// </value>
            public string BillImage2 { get; set; }
            /// <summary>
            /// Gets or sets the bill image3.
            /// </summary>
            /// <value>
            /// The bill image3.
            /// </value>
            public string BillImage3 { get; set; }
            /// <summary>
            /// Gets or sets the bill signature.
            /// </summary>
            /// <value>
            /// The bill signature.
            /// </value>
            public string BillSignature { get; set; }
            /// <summary>
            /// Gets or sets the if edit bill.
            /// </summary>
            /// <value>
            /// The if edit bill.
            /// </value>
            public string IfEditBill { get; set; }
            /// <summary>
            /// 收银签到表
            /// </summary>
            /// <value>
            /// The pos identifier.
            /// </value>
            public string PosID { get; set; }
            /// <summary>
            /// Gets or sets the cargo identifier.
            /// </summary>
            /// <value>
            /// The cargo identifier.
            /// </value>
            public string CargoID { get; set; }
            /// <summary>
            /// Gets or sets the name of the cargo.
            /// </summary>
            /// <value>
            /// The name of the cargo.
            /// </value>
            public string CargoName { get; set; }
            /// <summary>
            /// Gets or sets the cargo identifier2.
            /// </summary>
            /// <value>
            /// The cargo identifier2.
            /// </value>
            public string CargoID2 { get; set; }
            /// <summary>
            /// Gets or sets the name of the cargo2.
            /// </summary>
            /// <value>
            /// The name of the cargo2.
            /// </value>
            public string CargoName2 { get; set; }
            /// <summary>
            /// Gets or sets the dly account.
            /// </summary>
            /// <value>
            /// The dly account.
            /// </value>
            public string DlyAccount { get; set; }
            /// <summary>
            /// Gets or sets the explain.
            /// </summary>
            /// <value>
            /// The explain.
            /// </value>
            public string Explain { get; set; }
            /// <summary>
            /// Gets or sets the ph identifier.
            /// </summary>
            /// <value>
            /// The ph identifier.
            /// </value>
            public string PHID { get; set; }
            /// <summary>
            /// Gets or sets the busine type identifier.
            /// </summary>
            /// <value>
            /// The busine type identifier.
            /// </value>
            public string BusineTypeID { get; set; }
            /// <summary>
            /// Gets or sets the type of the fill.
            /// </summary>
            /// <value>
            /// The type of the fill.
            /// </value>
            public string FillType { get; set; }
            /// <summary>
            /// Gets or sets the sale back preferential.
            /// </summary>
            /// <value>
            /// The sale back preferential.
            /// </value>
            public string SaleBackPreferential { get; set; }
            /// <summary>
            /// Gets or sets the collection preferential.
            /// </summary>
            /// <value>
            /// The collection preferential.
            /// </value>
            public string CollectionPreferential { get; set; }
            /// <summary>
            /// Gets or sets the bill check code.
            /// </summary>
            /// <value>
            /// The bill check code.
            /// </value>
            public string BillCheckCode { get; set; }
            /// <summary>
            /// Gets or sets the checkis account bill.
            /// </summary>
            /// <value>
            /// The checkis account bill.
            /// </value>
            public string CheckisAccountBill { get; set; }
            /// <summary>
            /// Gets or sets the lode identifier.
            /// </summary>
            /// <value>
            /// The lode identifier.
            /// </value>
            public string LodeID { get; set; }
            /// <summary>
            /// Gets or sets the edit bill identifier.
            /// </summary>
            /// <value>
            /// The edit bill identifier.
            /// </value>
            public string EditBillID { get; set; }
            /// <summary>
            /// Gets or sets the name of the title.
            /// </summary>
            /// <value>
            /// The name of the title.
            /// </value>
            public string TitleName { get; set; }

            /// <summary>
            /// Gets or sets the user field1.
            /// </summary>
            /// <value>
            /// The user field1.
            /// </value>
            public string UserField1 { get; set; }
            /// <summary>
            /// Gets or sets the user field2.
            /// </summary>
            /// <value>
            /// The user field2.
            /// </value>
            public string UserField2 { get; set; }
            /// <summary>
            /// Gets or sets the user field3.
            /// </summary>
            /// <value>
            /// The user field3.
            /// </value>
            public string UserField3 { get; set; }
            /// <summary>
            /// Gets or sets the user field4.
            /// </summary>
            /// <value>
            /// The user field4.
            /// </value>
            public string UserField4 { get; set; }
            /// <summary>
            /// Gets or sets the user field5.
            /// </summary>
            /// <value>
            /// The user field5.
            /// </value>
            public string UserField5 { get; set; }
            /// <summary>
            /// Gets or sets the user field6.
            /// </summary>
            /// <value>
            /// The user field6.
            /// </value>
            public string UserField6 { get; set; }
            /// <summary>
            /// Gets or sets the dispatch date.
            /// </summary>
            /// <value>
            /// The dispatch date.
            /// </value>
            public string DispatchDate { get; set; }
            /// <summary>
            /// Gets or sets the dispatch user identifier.
            /// </summary>
            /// <value>
            /// The dispatch user identifier.
            /// </value>
            public string DispatchUserID { get; set; }
            /// <summary>
            /// Gets or sets the sign by work bench identifier.
            /// </summary>
            /// <value>
            /// The sign by work bench identifier.
            /// </value>
            public string SignByWorkBenchID { get; set; }
            /// <summary>
            /// Gets or sets the has grasp pay.
            /// </summary>
            /// <value>
            /// The has grasp pay.
            /// </value>
            public string HasGraspPay { get; set; }
            /// <summary>
            /// 交易单（退货商品交易ID）
            /// </summary>
            /// <value>
            /// The trade bill identifier.
            /// </value>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 本地创建时间（2015-10-23根据线上需求增加字段）
            /// </summary>
            /// <value>
            /// The create time.
            /// </value>
            public string CreateTime { get; set; }
            /// <summary>
            /// 单据开始日期
            /// </summary>
            /// <value>
            /// The bill time begin.
            /// </value>
            public string BillTimeBegin { get; set; }
            /// <summary>
            /// 单据截止日期
            /// </summary>
            /// <value>
            /// The bill time end.
            /// </value>
            public string BillTimeEnd { get; set; }
            /// <summary>
            /// 征收期间开始日期
            /// </summary>
            /// <value>
            /// The account time begin.
            /// </value>
            public string AccountTimeBegin { get; set; }
            /// <summary>
            /// 征收期间截止日期
            /// </summary>
            /// <value>
            /// The account time end.
            /// </value>
            public string AccountTimeEnd { get; set; }

            /// <summary>
            /// 配送价格类型
            /// </summary>
            /// <value>
            /// The type of the delivery price.
            /// </value>
            public string DeliveryPriceType { get; set; }
            /// <summary>
            /// 配送价格类型名字
            /// </summary>
            /// <value>
            /// The name of the delivery price.
            /// </value>
            public string DeliveryPriceName { get; set; }
            /// <summary>
            /// 出货成本费率
            /// </summary>
            /// <value>
            /// The cost delivery.
            /// </value>
            public string CostDelivery { get; set; }
            /// <summary>
            /// 退货规则
            /// </summary>
            /// <value>
            /// The type of the back p type mode.
            /// </value>
            public string BackPTypeMode { get; set; }
            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The back p type items.
            /// </value>
            public string BackPTypeItems { get; set; }
            /// <summary>
            /// 单据来源
            /// </summary>
            /// <value>
            /// The bill source.
            /// </value>
            public string BillSource { get; set; }

            /// <summary>
            /// 关联单据号
            /// </summary>
            /// <value>
            /// The agreement bill identifier.
            /// </value>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 添加修改次数
            /// </summary>
            /// <value>
            /// The submit times.
            /// </value>
            public string SubmitTimes { get; set; }

        }
        /// <summary>
        /// 验证控制项.
        /// </summary>
        public class SubmitCheckControlItem
        {
            /// <summary>
            /// 控制项(销售等的订货,原价等)
            /// </summary>
            /// <value>
            /// The control item.
            /// </value>
            public string ControlItem { get; set; }

            /// <summary>
            /// 控制方式(使用等)
            /// </summary>
            /// <value>
            /// The control way.
            /// </value>
            public string ControlWay { get; set; }
            /// <summary>
            /// 控制提交方式
            /// </summary>
            /// <value>
            /// The type of the control bill submit.
            /// </value>
            public string ControlBillSubmitType { get; set; }

            /// <summary>
            /// 控制项.
            /// </summary>
            /// <value>
            /// The type of the check show data.
            /// </value>
            public string CheckShowDataType { get; set; }

            /// <summary>
            /// Backing field for the lazily created list below. It stays null until the getter or
            /// the setter runs.
            /// </summary>
            private IList<JsonClass.BillOutZeroCostPricePTypeList> _BillOutZeroCostPricePTypeList;


            /// <summary>
            /// Gets or sets the bill out zero cost price p type list.
            /// </summary>
            /// <value>
            /// The bill out zero cost price p type list.
            /// </value>
            public IList<JsonClass.BillOutZeroCostPricePTypeList> BillOutZeroCostPricePTypeList
            {
                // The getter never returns null. A null field is replaced by a new empty list
                // before it is returned.
                get
                {
                    // Also covers a null assigned through the setter: the next read replaces it
                    // with a fresh empty list.
                    if (_BillOutZeroCostPricePTypeList == null)
                    {
                        // Newtonsoft.Json reads this getter while deserializing. With its default
                        // object creation handling it adds incoming items to this existing list,
                        // and serializing writes [] rather than null.
                        _BillOutZeroCostPricePTypeList = new List<JsonClass.BillOutZeroCostPricePTypeList>();
                    }

                    // Callers may add to the returned list directly. Because the same instance is
                    // kept in the field, those additions persist.
                    return _BillOutZeroCostPricePTypeList;
                }
                // Assigning null is accepted, but it only lasts until the next read, which
                // recreates an empty list.
                set { _BillOutZeroCostPricePTypeList = value; }
            }

            /// <summary>
            /// Backing field for MsgDataList. It follows the same lazy-creation rule as the
            /// cost-price list above.
            /// </summary>
            private List<JsonClass.MsgDatas> _MsgDataList;

            /// <summary>
            /// Gets or sets the message data list.
            /// </summary>
            /// <value>
            /// The message data list.
            /// </value>
            public List<JsonClass.MsgDatas> MsgDataList
            {
                // The getter never returns null. Reading it on a fresh object creates and stores
                // an empty list.
                get
                {
                    // A null left by the setter is also replaced here.
                    if (_MsgDataList == null)
                    {
                        // With default settings Newtonsoft.Json fills this instance while
                        // deserializing, and serializing writes an empty array when no messages
                        // were added.
                        _MsgDataList = new List<JsonClass.MsgDatas>();
                    }

                    // The same stored instance is returned on every read, so items added through
                    // it are kept.
                    return _MsgDataList;
                }
                // A null set here is undone on the next read.
                set { _MsgDataList = value; }
            }

        }
        /// <summary>
        /// One product and warehouse pair, listed by id, inside a submit check result.
        /// </summary>
        public class BillOutZeroCostPricePTypeList
        {
            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID { get; set; }
            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>
            /// The p type identifier.
            /// </value>
            public string PTypeID { get; set; }
        }
        /// <summary>
        /// Wrapper for one message string, so the messages travel as an array of objects instead of
        /// an array of bare strings.
        /// </summary>
        public class MsgDatas
        {
            /// <summary>
            /// Gets or sets the msg data.
            /// </summary>
            /// <value>
            /// The msg data.
            /// </value>
            public string MsgData { get; set; }


        }
        /// <summary>
        /// Submit check request. DBName is a separate property from the inherited DbName, so
        /// setting one leaves the other unchanged. ConnectionKeyJoinDb reads only DbName.
        /// </summary>
        public class SubmitCheckModel : PubInterModel
        {
            /// <summary>
            /// 数据库
            /// </summary>
            /// <value>
            /// The name of the database.
            /// </value>
            public string DBName { get; set; }
            /// <summary>
            /// 记账
            /// </summary>
            /// <value>
            /// The dly account.
            /// </value>
            public string DlyAccount { get; set; }
            /// <summary>
            /// 单据号
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 账款单据ID
            /// </summary>
            /// <value>
            /// The grasp bill identifier.
            /// </value>
            public string GraspBillID { get; set; }
            /// <summary>
            /// 账款单据类型
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillType { get; set; }
            /// <summary>
            /// 原始单据类型
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillTypeID { get; set; }
            /// <summary>
            /// Gets or sets the list forced to submit bill.
            /// </summary>
            /// <value>
            /// The list forced to submit bill.
            /// </value>
            public List<ForcedToSubmitBill> ListForcedToSubmitBill { get; set; }
        }
        /// <summary>
        /// Without a StringEnumConverter, Newtonsoft.Json writes PermitControlItem as its numeric
        /// value. Renumbering ControlItemEnum therefore changes what existing clients send and
        /// receive.
        /// </summary>
        public class ForcedToSubmitBill
        {
            /// <summary>
            /// Gets or sets the permit control item.
            /// </summary>
            /// <value>
            /// The permit control item.
            /// </value>
            public ControlItemEnum PermitControlItem { get; set; }
        }

        /// <summary>
        /// Class RootObject.
        /// </summary>
        public partial class RootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the list forced to submit bill.
            /// </summary>
            /// <value>
            /// The list forced to submit bill.
            /// </value>
            public List<ForcedToSubmitBill> ForcedToSubmitBill { get; set; }

            /// <summary>
            /// Gets or sets the bill list.
            /// </summary>
            /// <value>
            /// The bill list.
            /// </value>
            public List<BillList> BillList { get; set; }

            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 开单报价时告诉服务器单据类型(为了服务器正确计算金额)
            /// 草稿报价(ApplyPlanPriceAdd)、询价单(EnquiryPriceAdd)、报价单(PlanPriceAdd)
            /// </summary>
            /// <value>
            /// The type of the quick sale bill.
            /// </value>
            public string QuickSaleBillType { get; set; }

            /// <summary>
            /// 表头.
            /// </summary>
            /// <value>
            /// The billndex.
            /// </value>
            public BillIndex Billndex { get; set; }
            /// <summary>
            /// 表尾
            /// </summary>
            /// <value>
            /// The bill image data list.
            /// </value>
            public List<BillImageData> BillImageDataList { get; set; }
            /// <summary>
            /// 收付款单据
            /// </summary>
            /// <value>
            /// The bill pay list.
            /// </value>
            public List<BillPayList> BillPayList { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>
            /// The bill mul brand list.
            /// </value>
            public List<BillMulBrandList> BillMulBrandList { get; set; }

            /// <summary>
            /// 账款收付款单据主体
            /// </summary>
            /// <value>
            /// The bill gather data list.
            /// </value>
            public List<BillGatherDataList> BillGatherDataList { get; set; }
            /// <summary>
            /// 配送回单单据主体(目前主要支持总经版的上传)
            /// </summary>
            /// <value>
            /// The dispatch give back bill list.
            /// </value>
            public List<DispatchGiveBackBillList> DispatchGiveBackBillList { get; set; }

        }
        /// <summary>
        /// One image attached to a bill. RowNum and ImageType travel as numbers.
        /// </summary>
        public class BillImageData
        {
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the type of the image.
            /// </summary>
            /// <value>
            /// The type of the image.
            /// </value>
            public ImageTypeEnum ImageType { get; set; }
            /// <summary>
            /// Gets or sets the row number.
            /// </summary>
            /// <value>
            /// The row number.
            /// </value>
            public int RowNum { get; set; }
            /// <summary>
            /// Gets or sets the image data.
            /// </summary>
            /// <value>
            /// The image data.
            /// </value>
            public string ImageData { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }

            /// <summary>
            /// 图片类型
            /// </summary>
            public enum ImageTypeEnum
            {
                /// <summary>
                /// 无
                /// </summary>
                Nothing = 0,
                /// <summary>
                /// 签名图片
                /// </summary>
                SignaturePicture = 1,
                /// <summary>
                /// 附件图片
                /// </summary>
                AnnexPicture = 2
            }

        }
        /// <summary>
        /// One payment line of a bill. The amount is sent as a string in PayTotal, so parsing and
        /// rounding take place wherever it is read.
        /// </summary>
        public partial class BillPayList
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the pay identifier.
            /// </summary>
            /// <value>
            /// The pay identifier.
            /// </value>
            public string PayID { get; set; }
            /// <summary>
            /// Gets or sets the pay total.
            /// </summary>
            /// <value>
            /// The pay total.
            /// </value>
            public string PayTotal { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// Gets or sets the type of the pay.
            /// </summary>
            /// <value>
            /// The type of the pay.
            /// </value>
            public string PayType { get; set; }
            /// <summary>
            /// Gets or sets the pay account identifier.
            /// </summary>
            /// <value>
            /// The pay account identifier.
            /// </value>
            public string PayAccountID { get; set; }


        }
        /// <summary>
        /// Per-brand amounts of a bill. All amounts are strings, as in the other bill lines.
        /// </summary>
        public class BillMulBrandList
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the brand type identifier.
            /// </summary>
            /// <value>
            /// The brand type identifier.
            /// </value>
            public string BrandTypeID { get; set; }
            /// <summary>
            /// Gets or sets the brand bill total.
            /// </summary>
            /// <value>
            /// The brand bill total.
            /// </value>
            public string BrandBillTotal { get; set; }
            /// <summary>
            /// Gets or sets the preference money.
            /// </summary>
            /// <value>
            /// The preference money.
            /// </value>
            public string PreferenceMoney { get; set; }
            /// <summary>
            /// Gets or sets the ys pay total.
            /// </summary>
            /// <value>
            /// The ys pay total.
            /// </value>
            public string YSPayTotal { get; set; }
            /// <summary>
            /// Gets or sets the pay total.
            /// </summary>
            /// <value>
            /// The pay total.
            /// </value>
            public string PayTotal { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
        }
        /// <summary>
        /// Receivable or payable line tied to a bill. The PTypeRecID, PTypeID and GatherQty fields
        /// are strings here, though PTypeRecID is an int in BillList.
        /// </summary>
        public partial class BillGatherDataList
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the type of the grasp bill.
            /// </summary>
            /// <value>
            /// The type of the grasp bill.
            /// </value>
            public string GraspBillType { get; set; }
            /// <summary>
            /// Gets or sets the grasp bill identifier.
            /// </summary>
            /// <value>
            /// The grasp bill identifier.
            /// </value>
            public string GraspBillID { get; set; }
            /// <summary>
            /// Gets or sets the gather total.
            /// </summary>
            /// <value>
            /// The gather total.
            /// </value>
            public string GatherTotal { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// 对应在库存账中的商品
            /// </summary>
            /// <value>
            /// The p type rec identifier.
            /// </value>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 对应在库存账中的商品
            /// </summary>
            /// <value>
            /// The p type identifier.
            /// </value>
            public string PTypeID { get; set; }
            /// <summary>
            /// 对应在库存账中的商品
            /// </summary>
            /// <value>
            /// The gather qty.
            /// </value>
            public string GatherQty { get; set; }
            /// <summary>
            /// 回单时优化账款，解决明细排序问题
            /// </summary>
            /// <value>
            /// The dly order.
            /// </value>
            public string DlyOrder { get; set; }
        }
        /// <summary>
        /// One bill returned from dispatch, identified by BillID together with GraspBillType and
        /// GraspBillID.
        /// </summary>
        public partial class DispatchGiveBackBillList
        {
            /// <summary>
            /// Gets or sets the bill identifier.
            /// </summary>
            /// <value>
            /// The bill identifier.
            /// </value>
            public string BillID { get; set; }
            /// <summary>
            /// Gets or sets the type of the grasp bill.
            /// </summary>
            /// <value>
            /// The type of the grasp bill.
            /// </value>
            public string GraspBillType { get; set; }
            /// <summary>
            /// Gets or sets the grasp bill identifier.
            /// </summary>
            /// <value>
            /// The grasp bill identifier.
            /// </value>
            public string GraspBillID { get; set; }

        }
        /// <summary>
        /// Class YanhuoBillList.
        /// </summary>
        public class YanhuoBillList
        {
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// Gets or sets the detail row identifier.
            /// </summary>
            /// <value>
            /// The detail row identifier.
            /// </value>
            public string DetailRowID { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier2.
            /// </summary>
            /// <value>
            /// The k type identifier2.
            /// </value>
            public string KTypeID2_ { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the pda discount.
            /// </summary>
            /// <value>
            /// The pda discount.
            /// </value>
            public string PDADiscount { get; set; }
            /// <summary>
            /// Gets or sets the pda discount price.
            /// </summary>
            /// <value>
            /// The pda discount price.
            /// </value>
            public string PDADiscountPrice { get; set; }
            /// <summary>
            /// Gets or sets the stockuniqueid.
            /// </summary>
            /// <value>
            /// The stockuniqueid.
            /// </value>
            public string stockuniqueid { get; set; }
            /// <summary>
            /// Gets or sets the color identifier.
            /// </summary>
            /// <value>
            /// The color identifier.
            /// </value>
            public string ColorID { get; set; }
            /// <summary>
            /// Gets or sets the name of the color.
            /// </summary>
            /// <value>
            /// The name of the color.
            /// </value>
            public string ColorName { get; set; }
            /// <summary>
            /// Gets or sets the size identifier.
            /// </summary>
            /// <value>
            /// The size identifier.
            /// </value>
            public string SizeID { get; set; }
            /// <summary>
            /// Gets or sets the name of the size.
            /// </summary>
            /// <value>
            /// The name of the size.
            /// </value>
            public string SizeName { get; set; }
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the PDA price.
            /// </summary>
            /// <value>
            /// The PDA price.
            /// </value>
            public string PDAPrice { get; set; }
            /// <summary>
            /// Gets or sets the PDA qty.
            /// </summary>
            /// <value>
            /// The PDA qty.
            /// </value>
            public string PDAQty { get; set; }
            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>
            /// The p type identifier.
            /// </value>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the name of the p type.
            /// </summary>
            /// <value>
            /// The name of the p type.
            /// </value>
            public string PTypeName { get; set; }
            /// <summary>
            /// Gets or sets the name of the uint.
            /// </summary>
            /// <value>
            /// The name of the uint.
            /// </value>
            public string UintName { get; set; }
            /// <summary>
            /// Gets or sets the uint rate.
            /// </summary>
            /// <value>
            /// The uint rate.
            /// </value>
            public string UintRate { get; set; }
            /// <summary>
            /// Gets or sets the unit identifier.
            /// </summary>
            /// <value>
            /// The unit identifier.
            /// </value>
            public string UnitID_ { get; set; }
            /// <summary>
            /// Gets or sets the unit number.
            /// </summary>
            /// <value>
            /// The unit number.
            /// </value>
            public string UnitNum { get; set; }
            /// <summary>
            /// Gets or sets the type of the detail.
            /// </summary>
            /// <value>
            /// The type of the detail.
            /// </value>
            public string DetailType { get; set; }
            /// <summary>
            /// Gets or sets the type of the used.
            /// </summary>
            /// <value>
            /// The type of the used.
            /// </value>
            public string UsedType { get; set; }
            /// <summary>
            /// Gets or sets the serial.
            /// </summary>
            /// <value>
            /// The serial.
            /// </value>
            public string Serial { get; set; }
            /// <summary>
            /// Gets or sets the goodsorder.
            /// </summary>
            /// <value>
            /// The goodsorder.
            /// </value>
            public string Goodsorder { get; set; }
            /// <summary>
            /// Gets or sets the goodsnumber.
            /// </summary>
            /// <value>
            /// The goodsnumber.
            /// </value>
            public string Goodsnumber { get; set; }
            /// <summary>
            /// Gets or sets the producedate.
            /// </summary>
            /// <value>
            /// The producedate.
            /// </value>
            public string Producedate { get; set; }
            /// <summary>
            /// Gets or sets the validdate.
            /// </summary>
            /// <value>
            /// The validdate.
            /// </value>
            public string Validdate { get; set; }

            /// <summary>
            /// Gets or sets the order identifier.
            /// </summary>
            /// <value>
            /// The order identifier.
            /// </value>
            public string OrderID { get; set; }
            /// <summary>
            /// Gets or sets the par barcode.
            /// </summary>
            /// <value>
            /// The par barcode.
            /// </value>
            public string ParBarcode { get; set; }
            /// <summary>
            /// Gets or sets the pits qty.
            /// </summary>
            /// <value>
            /// The pits qty.
            /// </value>
            public string PackQty { get; set; }
            /// <summary>
            /// Gets or sets the preferen total.
            /// </summary>
            /// <value>
            /// The preferen total.
            /// </value>
            public string PreferenTotal { get; set; }
        }
        /// <summary>
        /// Class YanhuoBillndex.
        /// </summary>
        public class YanhuoBillndex
        {
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>
            /// The s type identifier.
            /// </value>
            public string STypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the stype identifier2.
            /// </summary>
            /// <value>
            /// The stype identifier2.
            /// </value>
            public string STypeID2_ { get; set; }
            /// <summary>
            /// Gets or sets the image in.
            /// </summary>
            /// <value>
            /// The image in.
            /// </value>
            public string ImgIn { get; set; }
            /// <summary>
            /// Gets or sets the login identifier.
            /// </summary>
            /// <value>
            /// The login identifier.
            /// </value>
            public string LoginId { get; set; }
            /// <summary>
            /// Gets or sets the name of the login.
            /// </summary>
            /// <value>
            /// The name of the login.
            /// </value>
            public string LoginName { get; set; }
            /// <summary>
            /// Gets or sets the type of the barter.
            /// </summary>
            /// <value>
            /// The type of the barter.
            /// </value>
            public string BarterType { get; set; }
            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>
            /// The type of the b type.
            /// </value>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the bill date.
            /// </summary>
            /// <value>
            /// The bill date.
            /// </value>
            public string BillDate { get; set; }
            /// <summary>
            /// Gets or sets the bill code.
            /// </summary>
            /// <value>
            /// The bill code.
            /// </value>
            public string BillCode { get; set; }
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the type of the bill.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillType { get; set; }
            /// <summary>
            /// Gets or sets the type of the bill.
            /// </summary>
            /// <value>
            /// The type of the bill.
            /// </value>
            public string BillTypeID { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
            /// <summary>
            /// Gets or sets the type of the d type.
            /// </summary>
            /// <value>
            /// The type of the d type.
            /// </value>
            public string DTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the type of the e type.
            /// </summary>
            /// <value>
            /// The type of the e type.
            /// </value>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier2.
            /// </summary>
            /// <value>
            /// The k type identifier2.
            /// </value>
            public string KTypeID2_ { get; set; }
            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>
            /// The k type identifier.
            /// </value>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the price track.
            /// </summary>
            /// <value>
            /// The price track.
            /// </value>
            public string PriceTrack { get; set; }
            /// <summary>
            /// Gets or sets the name of the user full.
            /// </summary>
            /// <value>
            /// The name of the user full.
            /// </value>
            public string UserFullName { get; set; }
            /// <summary>
            /// Gets or sets the type of the user.
            /// </summary>
            /// <value>
            /// The type of the user.
            /// </value>
            public string UserTypeID { get; set; }
            /// <summary>
            /// Gets or sets the logindate.
            /// </summary>
            /// <value>
            /// The logindate.
            /// </value>
            public string Logindate { get; set; }
            /// <summary>
            /// Gets or sets the preference money.
            /// </summary>
            /// <value>
            /// The preference money.
            /// </value>
            public string PreferenceMoney { get; set; }
            /// <summary>
            /// Gets or sets the pay at type identifier.
            /// </summary>
            /// <value>
            /// The pay at type identifier.
            /// </value>
            public string PayATypeID_ { get; set; }
            /// <summary>
            /// Gets or sets the name of the pay at type.
            /// </summary>
            /// <value>
            /// The name of the pay at type.
            /// </value>
            public string PayATypeName { get; set; }
            /// <summary>
            /// Gets or sets the pay money.
            /// </summary>
            /// <value>
            /// The pay money.
            /// </value>
            public string PayMoney { get; set; }
            /// <summary>
            /// Gets or sets the sum qty.
            /// </summary>
            /// <value>
            /// The sum qty.
            /// </value>
            public string sumQty { get; set; }
            /// <summary>
            /// Gets or sets the sum total.
            /// </summary>
            /// <value>
            /// The sum total.
            /// </value>
            public string sumTotal { get; set; }
            /// <summary>
            /// Gets or sets the order code.
            /// </summary>
            /// <value>
            /// The order code.
            /// </value>
            public string OrderCode { get; set; }
            /// <summary>
            /// Gets or sets the vip card identifier.
            /// </summary>
            /// <value>
            /// The vip card identifier.
            /// </value>
            public string VipCardID { get; set; }
        }
        /// <summary>
        /// Class YanhuoRootObject.
        /// </summary>
        public class YanhuoRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the bill list.
            /// </summary>
            /// <value>
            /// The bill list.
            /// </value>
            public List<YanhuoBillList> BillList { get; set; }
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the billndex.
            /// </summary>
            /// <value>
            /// The billndex.
            /// </value>
            public YanhuoBillndex Billndex { get; set; }
        }
        /// <summary>
        /// Class VisitPlanRootObject.
        /// </summary>
        public class VisitPlanRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the visit plan.
            /// </summary>
            /// <value>
            /// The visit plan.
            /// </value>
            public List<VisitPlan> VisitPlan { get; set; }
            /// <summary>
            /// Gets or sets the bill number identifier.
            /// </summary>
            /// <value>
            /// The bill number identifier.
            /// </value>
            public string BillNumberID { get; set; }
            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string Name { get; set; }
            /// <summary>
            /// Gets or sets the name of the login.
            /// </summary>
            /// <value>
            /// The name of the login.
            /// </value>
            public string LoginName { get; set; }
            /// <summary>
            /// Gets or sets the bill date.
            /// </summary>
            /// <value>
            /// The bill date.
            /// </value>
            public string BillDate { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }

        }
        /// <summary>
        /// Class VisitPlan.
        /// </summary>
        public class VisitPlan
        {
            /// <summary>
            /// Gets or sets the b type identifier.
            /// </summary>
            /// <value>
            /// The b type identifier.
            /// </value>
            public string BtypeID { get; set; }
            /// <summary>
            /// Gets or sets the name of the b type.
            /// </summary>
            /// <value>
            /// The name of the b type.
            /// </value>
            public string BtypeName { get; set; }
            /// <summary>
            /// Gets or sets the comment.
            /// </summary>
            /// <value>
            /// The comment.
            /// </value>
            public string Comment { get; set; }
        }
        /// <summary>
        /// Request that carries only a bill number beside the connection header.
        /// </summary>
        public class UpLoadBillPosting : PubInterModel
        {
            /// <summary>
            /// The only field of this request besides the inherited header.
            /// </summary>
            public string BillNumberID { get; set; }
        }


        /// <summary>
        /// Class GetStockReportRootObject.
        /// </summary>
        public partial class GetStockReportRootObject : PubInterModel
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="GetStockReportRootObject" /> class.
            /// </summary>
            public GetStockReportRootObject()
            {
                // Starts as an empty list, so a request without SearchTypes reaches the server as
                // an empty list, not null. With default settings Newtonsoft.Json appends incoming
                // items to this list.
                this.SearchTypes = new List<string>();
                // Defaults to an empty string, so an omitted filter arrives as "" rather than
                // null.
                this.Condition = string.Empty;
            }

            /// <summary>
            /// Gets or sets the sort identifier.
            /// </summary>
            /// <value>The sort identifier.</value>
            public string SortID { get; set; }

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>The k type identifier.</value>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>The p type identifier.</value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }

            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the inventory date.
            /// </summary>
            /// <value>The inventory date.</value>
            public string InventoryDate { get; set; }

            /// <summary>
            /// 单品类
            /// </summary>
            /// <value>The class linear.</value>
            public int classLinear { get; set; }

            /// <summary>
            /// 0 不显示0库存、1 0库存和负库存、2负库存
            /// </summary>
            /// <value>The not zero.</value>
            public int NotZero { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>The search types.</value>
            public List<string> SearchTypes { get; set; }

            /// <summary>
            /// 过滤查询条件
            /// </summary>
            /// <value>The condition.</value>
            public string Condition { get; set; }
        }

        /// <summary>
        /// Class GetStockFZReportRootObject.
        /// </summary>
        public class GetStockFZReportRootObject : PubInterModel
        {

            /// <summary>
            /// Gets or sets the color identifier.
            /// </summary>
            /// <value>The color identifier.</value>
            public string ColorID { get; set; }

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>The k type identifier.</value>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>The p type identifier.</value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the size identifier.
            /// </summary>
            /// <value>The size identifier.</value>
            public string SizeID { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }

            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// 显示0库存
            /// </summary>
            /// <value>The show0.</value>
            public string show0 { get; set; }

            /// <summary>
            /// 0 不显示0库存、1 0库存和负库存、2负库存
            /// </summary>
            /// <value>The not zero.</value>
            public int NotZero { get; set; }
        }

        /// <summary>
        /// Class GetStockDetailReportRootObject.
        /// </summary>
        public partial class GetStockDetailReportRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the sort identifier.
            /// </summary>
            /// <value>The sort identifier.</value>
            public string SortID { get; set; }

            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>The begin date.</value>
            public string BeginDate { get; set; }

            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>The end date.</value>
            public string EndDate { get; set; }

            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>The p type identifier.</value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>The type of the b type.</value>
            public string BTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the type of the e type.
            /// </summary>
            /// <value>The type of the e type.</value>
            public string ETypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>The k type identifier.</value>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// Class GetStockAreaReportRootObject.
        /// </summary>
        public partial class GetStockAreaReportRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the sort identifier.
            /// </summary>
            /// <value>The sort identifier.</value>
            public string SortID { get; set; }

            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>The p type identifier.</value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>The k type identifier.</value>
            public string KTypeID_ { get; set; }


            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }


            /// <summary>
            /// 库存快照日期
            /// </summary>
            /// <value>The inventory date.</value>
            public string InventoryDate { get; set; }

            /// <summary>
            /// 库位
            /// </summary>
            /// <value>The cargo identifier.</value>
            public string CargoID { get; set; }

            /// <summary>
            /// 0 不显示0库存、1 0库存和负库存、2负库存
            /// </summary>
            /// <value>The not zero.</value>
            public int NotZero { get; set; }

            /// <summary>
            /// IsMoveBill
            /// </summary>
            /// <value>The is move bill.</value>
            public string IsMoveBill { get; set; }

            /// <summary>
            /// Gets or sets the kw type identifier.
            /// </summary>
            /// <value>The kw type identifier.</value>
            public string KWTypeID { get; set; }
        }

        /// <summary>
        /// Class GetXNStockReportRootObject.
        /// </summary>
        public partial class GetXNStockReportRootObject : PubInterModel
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="GetXNStockReportRootObject" /> class.
            /// </summary>
            public GetXNStockReportRootObject()
            {
                // Set from Define.Defaults.PTypeClassLinear() each time an instance is built,
                // including during deserialization. A ClassLinear value present in the JSON is
                // applied afterwards and replaces this default.
                this.ClassLinear = Define.Defaults.PTypeClassLinear();
            }

            /// <summary>
            /// Gets or sets the sort identifier.
            /// </summary>
            /// <value>The sort identifier.</value>
            public string SortID { get; set; }

            /// <summary>
            /// Gets or sets the p type identifier.
            /// </summary>
            /// <value>The p type identifier.</value>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the k type identifier.
            /// </summary>
            /// <value>The k type identifier.</value>
            public string KTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }

            /// <summary>
            /// Gets or sets the class linear.
            /// </summary>
            /// <value>The class linear.</value>
            public string ClassLinear { get; set; }

            /// <summary>
            /// Gets or sets the is move bill.
            /// </summary>
            /// <value>The is move bill.</value>
            public string IsMoveBill { get; set; }

            /// <summary>
            /// Gets or sets the not zero.
            /// </summary>
            /// <value>The not zero.</value>
            public int NotZero { get; set; }
        }

        /// <summary>
        /// Class BaiFangCountRootObject.
        /// </summary>
        public partial class BaiFangCountRootObject : PubInterModel
        {

            /// <summary>
            /// Gets or sets the date.
            /// </summary>
            /// <value>The date.</value>
            public string Date { get; set; }

            /// <summary>
            /// 拜访状态：空值 = 全部，0 = 未拜访；1 = 有效拜访；2 = 无效拜访，3 = 未按要求拜访
            /// 文档中留了这个 但是要接口中对接没看报表中按拜访状态有点什么统计
            /// </summary>
            /// <value>The zt.</value>
            public string ZT { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// Class GetBTypeAPTotalReportRootObject.
        /// </summary>
        public partial class GetBTypeAPTotalReportRootObject : PubInterModel
        {

            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>The type of the b type.</value>
            public string BTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }

            /// <summary>
            /// 过滤查询条件
            /// </summary>
            /// <value>The condition.</value>
            public string Condition { get; set; }

            /// <summary>
            /// 0全部，1有欠款，2收付款记录上次突超过3个月，3都没有
            /// </summary>
            /// <value>The type of the has zero.</value>
            public string HasZeroType { get; set; }

            /// <summary>
            /// 收付款日期，有欠款金额
            /// </summary>
            /// <value>The sort parameter.</value>
            public string SortParam { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>The type of the sort.</value>
            public string SortType { get; set; }
        }

        /// <summary>
        /// Class GetBTypeAPTotalLinearReportRootObject.
        /// </summary>
        public partial class GetBTypeAPTotalLinearReportRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>The type of the b type.</value>
            public string BTypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the count nub.
            /// </summary>
            /// <value>The count nub.</value>
            public string CountNub { get; set; }

            /// <summary>
            /// Gets or sets the sort identifier.
            /// </summary>
            /// <value>The sort identifier.</value>
            public string SortID { get; set; }

            /// <summary>
            /// 过滤查询条件
            /// </summary>
            /// <value>The condition.</value>
            public string Condition { get; set; }

            /// <summary>
            /// 0全部，1有欠款，2收付款记录上次突超过3个月，3都没有
            /// </summary>
            /// <value>The type of the has zero.</value>
            public string HasZeroType { get; set; }

            /// <summary>
            /// 收付款日期，有欠款金额
            /// </summary>
            /// <value>The sort parameter.</value>
            public string SortParam { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <value>The type of the sort.</value>
            public string SortType { get; set; }
        }

        /// <summary>
        /// Class GetReceivableListReportRootObject.
        /// </summary>
        public partial class GetReceivableListReportRootObject : PubInterModel
        {
            /// <summary>
            /// Gets or sets the s type identifier.
            /// </summary>
            /// <value>The s type identifier.</value>
            public string STypeID_ { get; set; }

            /// <summary>
            /// Gets or sets the begin date.
            /// </summary>
            /// <value>The begin date.</value>
            public string BeginDate { get; set; }

            /// <summary>
            /// Gets or sets the end date.
            /// </summary>
            /// <value>The end date.</value>
            public string EndDate { get; set; }

            /// <summary>
            /// Gets or sets the type of the b type.
            /// </summary>
            /// <value>The type of the b type.</value>
            public string BTypeID_ { get; set; }
        }
    }
}
