/*
 * Declares request, filter and reply shapes as classes nested inside Web_Query, which holds no
 * data of its own and only groups them. Nearly every member is an auto-property, and most are
 * strings, so dates, ids, states, counts and flags arrive as text; any parsing, range check or
 * ordering of Begin/End pairs happens wherever these objects are consumed. Several shapes nest
 * others through lists, such as an envelope holding a request that holds usage rows, or a display
 * plan row holding month stages that hold unit quantities, and one class derives from another to
 * reuse its filters. Many Page, PageSize and other defaults are not literals but are read from
 * EmbeddedDataReader and EmbeddedStringReader at fixed positions during each construction, so
 * those readers must already work before any such model is created.
 */
using System.ComponentModel.DataAnnotations;
using App.Singletons;

namespace Model
{
    public partial class Web_Query
    {
        /// <summary>
        /// Web_Query has no fields, and its empty constructor builds an object with nothing in it.
        /// The nested classes are C# nested types, so code refers to them as Web_Query.ReqDataModel
        /// and so on without needing any Web_Query instance.
        /// </summary>
        public Web_Query()
        {
        }

        /// <summary>
        /// A filter with two Begin/End windows, one on bill date and one on update time, plus
        /// single-valued ids and text for state, code and type. Nothing here checks that a window
        /// is ordered, so BillDate_Begin "2" with BillDate_End "1" binds without complaint and the
        /// consumer decides what that means.
        /// </summary>
        public class Query_BillCheck
        {
            public Query_BillCheck()
            {
            }

            public string BillDate_Begin { get; set; }

            public string BillDate_End { get; set; }

            public string Update_Begin { get; set; }

            public string Update_End { get; set; }

            public string BillState { get; set; }

            public string Btypeid { get; set; }

            public string KtypeID { get; set; }

            public string ETypeID { get; set; }

            public string BillCode { get; set; }

            public string BillType { get; set; }
        }

        /// <summary>
        /// One record in a parent/child structure: ParID links an entry to another entry's id, and
        /// Sonnum and Leveal sit beside it as strings. Like every other member they stay text, so
        /// any numeric comparison or arithmetic on them needs parsing first.
        /// </summary>
        public class Query_Btype
        {
            public Query_Btype()
            {
            }

            public string BtypeID { get; set; }

            public string UserCode { get; set; }

            public string FullName { get; set; }

            public string Tel { get; set; }

            public string Mobile { get; set; }

            public string Address { get; set; }

            public string ParID { get; set; }

            public string Sonnum { get; set; }

            public string Leveal { get; set; }
        }

        /// <summary>
        /// Same ParID, Sonnum and Leveal trio as Query_Btype, with Department in place of the
        /// contact fields. Because the three fields share names and string types across
        /// Query_Btype, Query_Etype and Query_Ktype, code that reads only those fields can handle
        /// the three records the same way.
        /// </summary>
        public class Query_Etype
        {
            public Query_Etype()
            {
            }

            public string EtypeID { get; set; }

            public string UserCode { get; set; }

            public string FullName { get; set; }

            public string Department { get; set; }

            public string ParID { get; set; }

            public string Sonnum { get; set; }

            public string Leveal { get; set; }
        }

        /// <summary>
        /// The smallest of the three hierarchy records: an id, UserCode, FullName and the shared
        /// ParID, Sonnum and Leveal strings, with no contact or department data.
        /// </summary>
        public class Query_Ktype
        {
            public Query_Ktype()
            {
            }

            public string KtypeID { get; set; }

            public string UserCode { get; set; }

            public string FullName { get; set; }

            public string ParID { get; set; }

            public string Sonnum { get; set; }

            public string Leveal { get; set; }
        }



        public partial class Query_DispathBillSet
        {
            /// <summary>
            /// The class is declared partial, so in C# other partial declarations of the same name
            /// may add members. The empty constructor leaves every property null until assigned.
            /// The filter combines three Begin/End windows (dispatch date, creation time and bill
            /// date) with single-valued party ids and state text.
            /// </summary>
            public Query_DispathBillSet()
            {
            }

            public string DispatchBillType { get; set; }

            public string SysID { get; set; }

            public string DispatchType { get; set; }

            public string BillType { get; set; }

            public string BillID { get; set; }

            public string BillCode { get; set; }

            public string DispatchDate_Begin { get; set; }

            public string DispatchDate_End { get; set; }

            public string UserID { get; set; }

            public string LoginID { get; set; }

            public string CreateTime_Begin { get; set; }

            public string CreateTime_End { get; set; }

            public string State { get; set; }

            public string BtypeID { get; set; }

            public string KtypeID { get; set; }

            public string EtypeID { get; set; }

            public string BillDate_Begin { get; set; }

            public string BillDate_End { get; set; }

            /// <summary>
            /// Delivery, Overdue and OverdueDay are plain strings rather than a bool and an int, so
            /// a day count of 3 travels as "3". Which values of Overdue and Delivery mean what is
            /// decided by the consuming code, not here.
            /// </summary>
            public string Delivery { get; set; }
            public string Overdue { get; set; }
            public string OverdueDay { get; set; }

        }

        /// <summary>
        /// A wide filter and record shape that mixes a bill-date window with BeginDate/EndDate,
        /// BeginTime/EndTime and a BeginDay/IntervalDay/EndDay triple. All are strings, and no
        /// relation among them is enforced: BeginDay "1" and IntervalDay "5" with EndDay "2" bind
        /// exactly as sent. State and Deleted are text flags, not bools.
        /// </summary>
        public class Query_AttenceAuditReport
        {
            public Query_AttenceAuditReport()
            {
            }

            public string SysID { get; set; }

            public string BillID { get; set; }

            public string BillCode { get; set; }

            public string TeamID { get; set; }

            public string TitleName { get; set; }

            public string BillDate_Begin { get; set; }

            public string BillDate_End { get; set; }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string BeginTime { get; set; }

            public string EndTime { get; set; }

            public string BeginDay { get; set; }

            public string IntervalDay { get; set; }

            public string EndDay { get; set; }

            public string LoginID { get; set; }

            public string StartOff { get; set; }

            public string Destination { get; set; }

            public string VehicleID { get; set; }

            public string Content { get; set; }

            public string State { get; set; }

            public string Deleted { get; set; }

            public string Explain { get; set; }

            public string Comment { get; set; }

        }

        /// <summary>
        /// A team record with ParID and SonCount for nesting, SortNum for ordering and a Deleted
        /// text flag. It shares TeamID, SortNum, Deleted, XiWaMaxTime, Explain and Comment with
        /// Query_UserKaoQinAuditSet, which drops the tree fields and adds AuditUseID.
        /// </summary>
        public class Query_UserKaoQinAuditType
        {

            public Query_UserKaoQinAuditType()
            {
            }

            public string SysID { get; set; }

            public string TeamID { get; set; }

            public string ParID { get; set; }

            public string SonCount { get; set; }

            public string TeamCode { get; set; }

            public string TeamName { get; set; }

            public string SortNum { get; set; }

            public string Deleted { get; set; }

            public string XiWaMaxTime { get; set; }

            public string Explain { get; set; }

            public string Comment { get; set; }
        }

        /// <summary>
        /// Links a TeamID to an AuditUseID and repeats the trailing fields of
        /// Query_UserKaoQinAuditType. SortNum is a string, so comparing it directly as text gives
        /// ordinal order: "10" sorts before "9" unless the consumer parses it as a number first.
        /// </summary>
        public class Query_UserKaoQinAuditSet
        {

            public Query_UserKaoQinAuditSet()
            {
            }

            public string SysID { get; set; }

            public string TeamID { get; set; }

            public string AuditUseID { get; set; }

            public string SortNum { get; set; }

            public string Deleted { get; set; }

            public string XiWaMaxTime { get; set; }

            public string Explain { get; set; }

            public string Comment { get; set; }
        }

        /// <summary>
        /// A minimal filter: one BeginDate/EndDate window, both text, narrowed to a single LoginID.
        /// </summary>
        public class Query_NewKaoQianCount
        {
            public Query_NewKaoQianCount()
            {
            }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string LoginID { get; set; }
        }

        /// <summary>
        /// A date window with one customer id and one login id. BtypeTotal and Deleted are strings
        /// too, so a total of 12 is sent as "12" and is not summed or checked here.
        /// </summary>
        public class Query_UploadImages
        {
            public Query_UploadImages()
            {
            }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string BtypeID { get; set; }

            public string LoginID { get; set; }

            public string Deleted { get; set; }

            public string BtypeTotal { get; set; }
        }

        /// <summary>
        /// A three-field filter with no paging. YearID is text, so a year matches only in whatever
        /// format the consumer expects.
        /// </summary>
        public class Query_TaskSchedule
        {

            public Query_TaskSchedule()
            {
            }

            public string TaskName { get; set; }

            public string YearID { get; set; }

            public string STypeID { get; set; }
        }

        /// <summary>
        /// A date window plus one ETypeID and one PtypeID. Unlike the array-valued filters further
        /// down, each id field here holds a single value, so selecting several employees needs
        /// several requests.
        /// </summary>
        public class Query_SaleGiftExchangeGiveBackReport
        {

            public Query_SaleGiftExchangeGiveBackReport()
            {
            }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string ETypeID { get; set; }

            public string PtypeID { get; set; }
        }

        public partial class Query_BelratorUserLimitMain
        {
            /// <summary>
            /// Identifies a login within a team. TeamID and TeamName are carried side by side, and
            /// nothing here keeps them consistent with each other, so a request can hold an id and
            /// a name that refer to different teams.
            /// </summary>
            public Query_BelratorUserLimitMain()
            {
            }

            public string LoginID { get; set; }

            public string TeamID { get; set; }

            public string TeamName { get; set; }
        }

        /// <summary>
        /// A date window with single-valued ids for five kinds of entity (STypeID, KTypeID,
        /// BTypeID, ETypeID and LodeID), narrowed further by BillCode, BillState and BillType text.
        /// </summary>
        public class Query_CarLoadSourceBillLoading
        {

            public Query_CarLoadSourceBillLoading()
            {
            }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string BillCode { get; set; }

            public string STypeID { get; set; }

            public string KTypeID { get; set; }

            public string BTypeID { get; set; }

            public string ETypeID { get; set; }

            public string LodeID { get; set; }

            public string BillState { get; set; }

            public string BillType { get; set; }
        }
        public partial class Query_CarLoadBillIndex
        {
            /// <summary>
            /// The thirteen filter fields match CarLoadBillIndexExcel one for one in meaning and
            /// order. The export shape uses lower-case names and adds colshow, page and pageSize,
            /// so a change to one list of filters usually needs the same change in the other.
            /// </summary>
            public Query_CarLoadBillIndex()
            {
            }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }
            public string KTypeID { get; set; }

            public string BillCode { get; set; }

            public string LodeID { get; set; }

            public string DistributeState { get; set; }
            public string DispatchState { get; set; }

            public string CarID { get; set; }

            public string DispatchUserID { get; set; }

            /// <summary>
            /// DischargerUserIDs has a plural name but is one string, so several ids must be packed
            /// into a single text value. No splitting happens here; sender and consumer have to
            /// agree on the separator.
            /// </summary>
            public string DischargerUserIDs { get; set; }

            public string DispatchBeginDate { get; set; }

            public string DispatchEndDate { get; set; }
            /// <summary>
            /// IsGraspSameMove is a text flag rather than a bool, so whatever text is posted is
            /// passed on as is.
            /// </summary>
            public string IsGraspSameMove { get; set; }


        }
        /// <summary>
        /// The outer envelope of a usage submission. Method, Date and Token sit beside ReqData,
        /// which is a ReqDataModel holding a list of PortrayalModel rows, so the serialized form is
        /// three levels deep. PostData further down uses the same three header fields but types
        /// ReqData as a loose dictionary.
        /// </summary>
        public class SubmitModuleUseDataModel
        {

            public SubmitModuleUseDataModel()
            {
            }
            public string Method { get; set; }
            public string Date { get; set; }
            public string Token { get; set; }
            public Web_Query.ReqDataModel ReqData { get; set; }
        }

        /// <summary>
        /// Names the sending product and device through five strings and carries the usage rows in
        /// Portrayal. Portrayal has no initializer, so it stays null until assigned, and a
        /// submission with no rows reads as null unless the sender supplies an empty list.
        /// </summary>
        public class ReqDataModel
        {

            public ReqDataModel()
            {
            }
            public string ProductCode { get; set; }
            public string CodeNumber { get; set; }
            public string ZTCode { get; set; }
            public string DeviceID { get; set; }
            public string AppDevice { get; set; }
            public System.Collections.Generic.List<Web_Query.PortrayalModel> Portrayal { get; set; }
        }
        /// <summary>
        /// One usage row: a module id, a day and a count, all as strings. Five uses of one module
        /// on one day would be sent as UseCount "5" beside its UseDate, with no numeric check.
        /// </summary>
        public class PortrayalModel
        {
            public PortrayalModel()
            {
            }
            public string ModuleID { get; set; }
            public string UseDate { get; set; }
            public string UseCount { get; set; }
        }

        /// <summary>
        /// The reply to the submission above, reduced to a single ResCode string. Nothing here
        /// checks which codes are valid.
        /// </summary>
        public class SubmitModuleUseDataRtuModel
        {

            public SubmitModuleUseDataRtuModel()
            {
            }

            public string ResCode { get; set; }
        }
        /// <summary>
        /// An unfinished-work filter: a date window, a team, a login and a customer id, plus free
        /// Reason text.
        /// </summary>
        public class WorkBenchUnfinishedIndex
        {
            public WorkBenchUnfinishedIndex()
            {
            }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string TeamID { get; set; }
            public string LoginID { get; set; }
            public string BTypeID { get; set; }
            public string Reason { get; set; }
        }
        /// <summary>
        /// Keyed by TeamID, UserID, BTypeID and a single BillDate instead of a window. It is
        /// narrower than WorkBenchUnfinishedIndex, which filters over a date range.
        /// </summary>
        public class WorkBenchUnfinishedBody
        {

            public WorkBenchUnfinishedBody()
            {
            }

            public string TeamID { get; set; }

            public string UserID { get; set; }

            public string BTypeID { get; set; }

            public string BillDate { get; set; }
        }
        //CarLoadBtypeSummar状态查询参数
        public class Query_CarLoadBtypeSummary
        {

            /// <summary>
            /// LodeID and KTypeID start as empty strings while BillBeginDate, BillEndDate, STypeID
            /// and BillStatus start null. A consumer testing for "no filter" therefore has to
            /// accept both "" and null. GetNoLngLatBillListModel inherits all six properties,
            /// defaults included.
            /// </summary>
            public string LodeID { get; set; } = "";
            public string KTypeID { get; set; } = "";
            /// <summary>
            /// In C#, property initializers run before the constructor body, so the two empty
            /// strings above are already set when this empty constructor runs.
            /// </summary>
            public Query_CarLoadBtypeSummary()
            {
            }

            public string BillBeginDate { get; set; }

            public string BillEndDate { get; set; }

            public string STypeID { get; set; }

            public string BillStatus { get; set; }
        }
        /// <summary>
        /// OnlyShowLimit starts as an empty string. Page and PageSize are plain ints with no
        /// initializer, so they start at 0, unlike most paged models in this file, which read their
        /// starting values from EmbeddedDataReader.
        /// </summary>
        public class BelratorSelector
        {
            public string OnlyShowLimit { get; set; } = "";
            public BelratorSelector()
            {
            }
            public int PageSize { get; set; }
            public int Page { get; set; }
            public string ParID { get; set; }
            public string SearchStr { get; set; }
            public string IsOnlyData { get; set; }
        }
        /// <summary>
        /// A paged dispatch filter. DistributionState, DispathState, OverdueState, Page and
        /// PageSize are ints whose defaults are read from EmbeddedDataReader at positions 52, 56,
        /// 60, 64 and 68, one read per property each time an instance is built. A binder or
        /// deserializer that constructs the object first and then assigns properties replaces a
        /// default only for the fields the request contains.
        /// </summary>
        public class GetDispatchBillSetDataModel
        {
            public string DispatchBillType { get; set; }
            public string DispatchGraspBeginDate { get; set; }
            public string BillDate_Begin { get; set; }
            public string BillDate_End { get; set; }
            public string DispatchDate_Begin { get; set; }
            public string DispatchDate_End { get; set; }
            public int DistributionState { get; set; } = EmbeddedDataReader.ReadInt32(52);
            public int DispathState { get; set; } = EmbeddedDataReader.ReadInt32(56);
            public int OverdueState { get; set; } = EmbeddedDataReader.ReadInt32(60);
            public string OverdueDay { get; set; }
            /// <summary>
            /// The customer, employee and stock filters are arrays, so one request can select
            /// several ids. A missing array stays null, which is a different state from an empty
            /// array, and the consumer has to handle both.
            /// </summary>
            public string[] BtypeID { get; set; }
            public string[] EtypeID { get; set; }
            public string[] KtypeID { get; set; }
            public string DispatchUserID { get; set; }
            public string BillCode { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(64);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(68);
        }

        public partial class GetDispatchBillSetDataModelN
        {
            /// <summary>
            /// A broader variant of GetDispatchBillSetDataModel: its states are strings instead of
            /// ints, BillType becomes a string array, and each text filter comes with a matching
            /// state string (Abstract/AbstractState, Summary/SummaryState, Comment/CommentState).
            /// Paging defaults are read at positions 72 and 76.
            /// </summary>
            public string BillDate_Begin { get; set; }
            public string BillDate_End { get; set; }
            /// <summary>
            /// CarLoadState is the only string property in this class with an initializer, so it
            /// starts as "" while every other string here starts null.
            /// </summary>
            public string CarLoadState { get; set; } = "";
            public string DispathState { get; set; }
            public string LodeID { get; set; }

            public string DispatchDate_Begin { get; set; }
            public string DispatchDate_End { get; set; }
            
            public string GiveBackState { get; set; }
            public string OverdueState { get; set; }

            public string OverdueDay { get; set; }
            public string[] BtypeID { get; set; }
            public string[] EtypeID { get; set; }
            public string BtypeArea { get; set; }
            public string[] KtypeID { get; set; }
            public string DispatchUserID { get; set; }
            public string BillCode { get; set; }
            public string CarLoadBillCode { get; set; }
            public string[] BillType { get; set; }
            public string Abstract { get; set; }
            public string AbstractState { get; set; }
            public string Summary { get; set; }
            public string SummaryState { get; set; }
            public string Comment { get; set; }
            public string CommentState { get; set; }
            /// <summary>
            /// colshow is one lower-case string, as in CarLoadBillIndexExcel, so any list of
            /// columns inside it is encoded as text.
            /// </summary>
            public string colshow { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(72);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(76);
        }

        public partial class CheckDispatchBillInfo
        {
            /// <summary>
            /// With ConvertEmptyStringToNull set to false, MVC model binding from form or query
            /// values keeps a posted empty value as "" instead of turning it into null. The ""
            /// initializers also cover a field that is absent from the request. EtypeID, StypeID
            /// and KtypeID carry both guards; the other nine properties carry neither and start
            /// null.
            /// </summary>
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string  EtypeID { get; set; } = "";
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string StypeID { get; set; } = "";
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string KtypeID { get; set; } = "";
            public string Vchcode { get; set; }
            public string CarLoadBillID { get; set; }
            public string BillTypeID { get; set; }
            public string BillType { get; set; }
            public string AccountBill { get; set; }
            public string BillCode { get; set; }
            public string Priority { get; set; }
            public string Volume { get; set; }
            public string Weight { get; set; }
        }

        public partial class SetDispatchInfo
        {
            /// <summary>
            /// Pairs a list of selected CheckDispatchBillInfo rows with one DispatchDate, one
            /// DispatchUserID and one Type that sit outside the list, so a single request holds one
            /// value of each for all its rows. CheckData is null if the request omits it.
            /// </summary>
            public System.Collections.Generic.List<Web_Query.CheckDispatchBillInfo> CheckData { get; set; }
            public string DispatchDate { get; set; }
            public string DispatchUserID { get; set; }
            public string Type { get; set; }
        }
        /// <summary>
        /// A product sales filter with paging defaults read at positions 80 and 84. UserID and
        /// ClickUserID are independent strings, and nothing here links them.
        /// </summary>
        public class GetPtypeSaleDataModel
        {

            public string Type { get; set; }
            public string ParID { get; set; }
            public string Date_Begin { get; set; }
            public string Date_End { get; set; }
            public string BtypeID { get; set; }
            public string UserID { get; set; }
            public string ClickUserID { get; set; }
            public string LodeID { get; set; }

            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(80);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(84);

        }
        /// <summary>
        /// A single name search with paging defaults read at positions 88 and 92.
        /// </summary>
        public class GetSalesmanListModel
        {

            public string SalesmanName { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(88);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(92);
        }

        /// <summary>
        /// A line list filter on employee, line code and line name, with paging defaults read at
        /// positions 96 and 100.
        /// </summary>
        public class GetLineListModel
        {
            public string ETypeID { get; set; }
            public string LineCode { get; set; }
            public string LineName { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(96);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(100);
        }

        /// <summary>
        /// An edit shape for one line record. Num is a string here, while LodeResultModel.Num is an
        /// int, so the two do not convert into each other without parsing.
        /// </summary>
        public class HandleLineInfoModel
        {
            public string Num { get; set; }
            public string LineCode { get; set; }
            public string LineName { get; set; }
            public string LineColor { get; set; }
            public string LineComment { get; set; }
        }

        /// <summary>
        /// Two optional strings and no defaults, so an omitted Search is null rather than "".
        /// </summary>
        public class GetLineBtypeDataModel
        {
            public string LodeID { get; set; }
            public string Search { get; set; }
        }

        /// <summary>
        /// Saves a list of customers under one LodeID. Each BtypeUnderLine carries its own int
        /// Index, so list position and Index are separate and can disagree: a list could hold Index
        /// 2 before Index 1.
        /// </summary>
        public class SaveBtypeUnderLine
        {

            public string LodeID { get; set; }
            public System.Collections.Generic.List<Web_Query.BtypeUnderLine> BtypeList { get; set; }
        }

        /// <summary>
        /// Index is an int with no initializer, so rows sent without an index all read 0 and cannot
        /// be told apart by Index.
        /// </summary>
        public class BtypeUnderLine
        {

            public int Index { get; set; }
            public string BtypeID { get; set; }
        }

        public partial class LodeTemplateImportExcelModel
        {
            /// <summary>
            /// result is created on construction, so a new import model holds an empty list rather
            /// than null and rows can be added straight away. UserTemplateImportExcelModel uses the
            /// same pattern and the same lower-case name.
            /// </summary>
            public System.Collections.Generic.List<Web_Query.LodeResultModel> result { get; set; } = new System.Collections.Generic.List<Web_Query.LodeResultModel>();
        }

        /// <summary>
        /// One imported row. Num is an int, and the row names a lode and a customer by code and
        /// name text rather than by id, so matching them to stored records is left to the consumer.
        /// </summary>
        public class LodeResultModel
        {

            public int Num { get; set; }
            public string LodeCode { get; set; }
            public string LodeName { get; set; }
            public string BtypeCode { get; set; }
            public string BtypeName { get; set; }
        }

        /// <summary>
        /// A customer-by-line filter that combines a general Search with three specific text
        /// filters (BUserCode, BFullName and Address) on top of LodeID and ETypeID.
        /// </summary>
        public class BTypeByLineModel
        {
            public string LodeID { get; set; }
            public string ETypeID { get; set; }
            public string Search { get; set; }
            public string BUserCode { get; set; }
            public string BFullName { get; set; }
            public string Address { get; set; }
        }
        public partial class InitZENMEFENBaseInfoRightModel
        {
            /// <summary>
            /// Two strings, a user id and From. HandleZenmefenRightModel also has a From property,
            /// but there it starts with a value from EmbeddedStringReader, whereas here it starts
            /// null.
            /// </summary>
            public string ZENMEFENUserID { get; set; }
            public string From { get; set; }
        }

        /// <summary>
        /// A rights selection list filter. The bool OnlyShowLimit is false whenever a request
        /// leaves it out, and paging defaults are read at positions 104 and 108.
        /// </summary>
        public class GetRightInfoSelectListModel
        {

            public string Type { get; set; }
            public string ParID { get; set; }
            /// <summary>
            /// OnlyShowLimit is a bool here but a string in BelratorSelector.
            /// </summary>
            public bool OnlyShowLimit { get; set; }
            public string Etypeid { get; set; }
            public string SearchValue { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(104);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(108);
        }
        /// <summary>
        /// A rights path lookup for one LoginID, filtered by Type and CodeName, with paging
        /// defaults read at positions 112 and 116.
        /// </summary>
        public class GetBelratorUserRightPathModel
        {

            public string LoginID { get; set; }
            public string Type { get; set; }
            public string CodeName { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(112);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(116);
        }

        /// <summary>
        /// Changes one right for one login: Type and TypeID pick the target and RState carries the
        /// new state as text. There is no paging.
        /// </summary>
        public class HandleUserRightModel
        {
            public string Type { get; set; }
            public string LoginID { get; set; }
            public string TypeID { get; set; }
            public string RState { get; set; }
        }

        /// <summary>
        /// A stock list filter with paging defaults read at positions 120 and 124. StateID is text,
        /// not a number.
        /// </summary>
        public class GetKtypeInfoListModel
        {
            public string StypeID { get; set; }
            public string Ktype { get; set; }
            public string StateID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(120);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(124);
        }


        /// <summary>
        /// Longitude and Latitude are strings here, while UpdateBelratorLatitudeModel holds the
        /// same pair as decimals. A value such as "120.5" binds here unchanged but would have to
        /// parse as a number to bind there.
        /// </summary>
        public class SetBelrator_StockExtendInfoModel
        {
            public string KtypeID { get; set; }
            public string Longitude { get; set; }
            public string Latitude { get; set; }

        }

        public partial class GetNoLngLatBillListModel:Web_Query.Query_CarLoadBtypeSummary
        {
            /// <summary>
            /// Extends Query_CarLoadBtypeSummary, so it also carries LodeID and KTypeID (both
            /// starting "") and the bill-date, STypeID and BillStatus filters. It adds a bill type,
            /// an array of already checked Vchcode values and paging defaults read at positions 128
            /// and 132. In C#, a derived class's initializers run before its base class's, so these
            /// two reads happen first.
            /// </summary>
            public string DispatchBillType { get; set; }

            public string[] CheckedVchcode { get; set; }

            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(128);

            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(132);

        }
        public partial class UpdateBelratorLatitudeModel
        {
            /// <summary>
            /// Longitude and Latitude are decimals with no initializer. A coordinate left out of
            /// the request therefore reads as 0 and cannot be told apart from a real 0.
            /// </summary>
            public string BTypeID { get; set; }

            public decimal Longitude { get; set; }

            public decimal Latitude { get; set; }

        }


        /// <summary>
        /// A dispatch team filter on TeamID and DispatchUser, with paging defaults read at
        /// positions 136 and 140.
        /// </summary>
        public class GetDispatchTeamModel
        {
            public string TeamID { get; set; }
            public string DispatchUser { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(136);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(140);
        }

        public partial class GetAddDispatchUserListModel
        {
            /// <summary>
            /// A user search for adding dispatch users to a team, with paging defaults read at
            /// positions 144 and 148.
            /// </summary>
            public string SearchValue { get; set; }
            public string TeamID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(144);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(148);
        }
        /// <summary>
        /// UserID is an array, so several users can be attached to one TeamID in one request.
        /// Repeated ids in the array are kept as sent, because nothing here removes duplicates.
        /// </summary>
        public class SaveDispatchUserModel
        {

            public string[] UserID { get; set; }
            public string TeamID { get; set; }
        }

        /// <summary>
        /// Describes one stop reason. MustInput is a text flag rather than a bool, and the empty
        /// constructor leaves all four strings null.
        /// </summary>
        public class GetDispatchStopReason
        {
            public GetDispatchStopReason()
            {
            }
            public string Type { get; set; }
            public string SysID { get; set; }
            public string ReasonTitle { get; set; }
            public string MustInput { get; set; }


        }

        /// <summary>
        /// ReasonTitle starts as "", so an unfiltered search does not arrive as null. Page and
        /// PageSize have no initializer and start at 0.
        /// </summary>
        public class DispatchStopReason
        {
            public string ReasonTitle { get; set; } = "";

            public DispatchStopReason()
            {
            }

            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        /// <summary>
        /// 调度操作选择单据
        /// </summary>
        public partial class CheckedDispatchBillModel
        {


            /// <summary>
            /// The empty constructor leaves all five strings null. SaveStopDispatchModel.CheckData
            /// holds a list of these rows.
            /// </summary>
            public CheckedDispatchBillModel()
            {
            }

            //单据内码
            public string Vchcode { get; set; }

            //单据类型
            public string BillType { get; set; }
            //单据类型名称
            public string BillTypeID { get; set; }
            //单据编码
            public string BillCode { get; set; }

            public string EtypeID { get; set; }
        }

        /// <summary>
        /// 作业单提交参数
        /// </summary>
        public partial class CompleteDispatchBillModel
        {

            /// <summary>
            /// The three attributed strings keep a posted empty value as "" under form model
            /// binding, but they have no initializer, so a field missing from the request is still
            /// null. BTypeRecID is an int and reads 0 when absent.
            /// </summary>
            public CompleteDispatchBillModel()
            {
            }

            //任务人
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string DispatchUserID { get; set; }

            //任务人
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string DispatchUserName { get; set; }

            //装车单ID
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string CarLoadBillID { get; set; }
            public string BillType { get; set; }
            public string BillTypeID { get; set; }
            public string Vchcode { get; set; }
            public int BTypeRecID { get; set; }

            public string BillDate { get; set; }
            public string BillCode { get; set; }
        }

        public partial class SaveStopDispatchModel
        {

            /// <summary>
            /// 暂停原因
            /// </summary>
            public string Reason { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// One Reason and one Comment cover every row in CheckData, so rows that need different
            /// reasons have to be sent in separate requests. CheckData is null if the request omits
            /// it.
            /// </summary>
            public System.Collections.Generic.List<Web_Query.CheckedDispatchBillModel> CheckData { get; set; }

        }

        /// <summary>
        /// Reuses CheckDispatchBillInfo rows and adds one address name, one address and a
        /// coordinate pair held as strings for the whole request.
        /// </summary>
        public class CreateCarLoadBillIndexModel
        {
            public System.Collections.Generic.List<Web_Query.CheckDispatchBillInfo> CheckData { get; set; }
            public string AddressName { get; set; }

            public string Address { get; set; }

            public string Longitude { get; set; }

            public string Latitude { get; set; }
        }

        /// <summary>
        /// A header with StypeID starting as "" and a BillInfo list of CreateCarLoadPriority rows.
        /// BillType, BillTypeID, AccountBill and Priority appear both on the header and on each
        /// row, so the two levels can carry different values, and which one applies is decided by
        /// the consumer.
        /// </summary>
        public class CreateCarLoad
        {
            public string StypeID { get; set; } = "";
            public string BillType { get; set; }
            public string BillTypeID { get; set; }
            public string AccountBill { get; set; }
            public string KtypeID { get; set; }
            public string Priority { get; set; }
            public System.Collections.Generic.List<Web_Query.CreateCarLoadPriority> BillInfo { get; set; }
        }

        /// <summary>
        /// Per-row values for a car load. Volume and Weight are strings, so no totals are computed
        /// here.
        /// </summary>
        public class CreateCarLoadPriority
        {

            public string Vchcode { get; set; }
            public string BillType { get; set; }
            public string BillTypeID { get; set; }
            public string Priority { get; set; }
            public string Volume { get; set; }
            public string Weight { get; set; }
            public string AccountBill { get; set; }
        }

        public partial class SaveDispatchCarModel
        {

            /// <summary>
            /// Pairs the selected CheckDispatchBillInfo rows with one CheckedCarID string for all
            /// of them.
            /// </summary>
            public System.Collections.Generic.List<Web_Query.CheckDispatchBillInfo> CheckData { get; set; }
            public string CheckedCarID { get; set; }
        }

        public partial class EditBelratorCarLoadBillDataModel
        {
            /// <summary>
            /// A flat edit shape for one car load bill, with single-valued ids and Volume, Weight
            /// and Priority kept as text.
            /// </summary>
            public string Vchcode { get; set; }
            public string BillType { get; set; }
            public string BillTypeID { get; set; }
            public string Priority { get; set; }
            public string BillCode { get; set; }
            public string BillDate { get; set; }
            public string KtypeID { get; set; }
            public string EtypeID { get; set; }
            public string BtypeID { get; set; }
            public string Address { get; set; }
            public string Volume { get; set; }
            public string Weight { get; set; }
            public string Explain { get; set; }
            public string Comment { get; set; }
            public string AccountBill { get; set; }
        }

        public partial class CompleteDispatchCarLoadModel
        {

            /// <summary>
            /// An array of CarLoadBillID values, so several records can be handled in one request.
            /// A missing array is null.
            /// </summary>
            public string[] CarLoadBillID { get; set; }
        }

        public partial class GetCarInfoForDispatchModel
        {
            /// <summary>
            /// Volume and Weight both take their starting value from EmbeddedStringReader at index
            /// 4, the same index HandleZenmefenRightModel uses for IsZENMEFENUserLimit. SelectQty
            /// reads its default from EmbeddedDataReader at position 152.
            /// </summary>
            public string Volume { get; set; } = EmbeddedStringReader.ReadString(4);
            public string Weight { get; set; } = EmbeddedStringReader.ReadString(4);
            public int SelectQty { get; set; } = EmbeddedDataReader.ReadInt32(152);
        }

        /// <summary>
        /// Lower-case counterpart of Query_CarLoadBillIndex with colshow, page and pageSize added.
        /// page and pageSize have no initializer and start at 0.
        /// </summary>
        public class CarLoadBillIndexExcel
        {
            public string begindate { get; set; }
            public string enddate { get; set; }
            public string ktypeid { get; set; }
            public string billcode { get; set; }
            public string lodeid { get; set; }
            public string distributestate { get; set; }
            public string dispatchstate { get; set; }
            public string carid { get; set; }
            public string dispatchuserid { get; set; }
            public string dischargeruserids { get; set; }
            public string dispatchbegindate { get; set; }
            public string dispatchenddate { get; set; }
            public string isgraspsamemove { get; set; }
            public string colshow { get; set; }
            public int page { get; set; }
            public int pageSize { get; set; }
        }

        /// <summary>
        /// A dispatch date window and one user, with Page and PageSize starting at 0 because
        /// neither has an initializer.
        /// </summary>
        public class DispatchPercentageList
        {
            public string DispatchDate_Begin { get; set; }
            public string DispatchDate_End { get; set; }
            public string DispatchUserID { get; set; }
            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        /// <summary>
        /// The same shape as GetRalmevelDataBoardByDispatchReportModel, with Delivery in place of
        /// Dispatch in the window and user names. QtyPoint, Page and PageSize read their defaults
        /// at positions 156, 160 and 164. BtypeID is an array, so several customers can be selected
        /// at once.
        /// </summary>
        public class GetRalmevelDataBoardByDeliveryReportModel
        {

            public string BillDate_Begin { get; set; }

            public string BillDate_End { get; set; }

            public string DeliveryDate_Begin { get; set; }

            public string DeliveryDate_End { get; set; }

            public string DeliveryUserID { get; set; }

            public string[] BtypeID { get; set; }

            public string PtypeID { get; set; }

            public string BillCode { get; set; }

            public string StypeID { get; set; }

            public int QtyPoint { get; set; } = EmbeddedDataReader.ReadInt32(156);
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(160);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(164);
        }
        /// <summary>
        /// The dispatch twin of the model above, with QtyPoint, Page and PageSize reading their
        /// defaults at positions 168, 172 and 176. Keep the two in step when adding filters.
        /// </summary>
        public class GetRalmevelDataBoardByDispatchReportModel
        {

            public string BillDate_Begin { get; set; }

            public string BillDate_End { get; set; }

            public string DispatchDate_Begin { get; set; }

            public string DispatchDate_End { get; set; }

            public string DispatchUserID { get; set; }

            public string[] BtypeID { get; set; }

            public string PtypeID { get; set; }

            public string BillCode { get; set; }

            public string StypeID { get; set; }

            public int QtyPoint { get; set; } = EmbeddedDataReader.ReadInt32(168);
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(172);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(176);
        }

        public partial class RegisterInfoModel
        {
            /// <summary>
            /// The empty constructor leaves all nine registration strings null until set.
            /// </summary>
            public RegisterInfoModel()
            {
            }
            public string EditionCode { get; set; }
            public string RegTypeID { get; set; }
            public string DesCode { get; set; }
            public string Company { get; set; }
            public string Person { get; set; }
            public string Mobile { get; set; }
            public string ProName { get; set; }
            public string CityName { get; set; }
            public string PayType { get; set; }
        }

        public partial class SubmitBSBillBackModel : PubInterModel
        {
            /// <summary>
            /// Extends PubInterModel, so an instance carries that base type's members as well as
            /// these four strings. In C#, this empty constructor body runs after the base
            /// constructor.
            /// </summary>
            public SubmitBSBillBackModel()
            {
            }
            public string BillCode { get; set; }
            public string BillID { get; set; }
            public string BillType { get; set; }
            public string LoginID { get; set; }

        }

        public partial class GetPtypeTagListModel
        {
            /// <summary>
            /// TagType starts with a string read from EmbeddedStringReader at index 28 rather than
            /// null. Page and PageSize read their defaults at positions 180 and 184.
            /// </summary>
            public string TagType { get; set; } = EmbeddedStringReader.ReadString(28);
            public string SearchValue { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(180);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(184);
        }

        /// <summary>
        /// PtypeIDs is one string despite its plural name, so several ids must be joined in text.
        /// Both tag ids and DBName are set together in one request.
        /// </summary>
        public class SaveTagSettingModel
        {
            public string PtypeIDs { get; set; }
            public string RalmevelTagID { get; set; }
            public string ZenmefenTagID { get; set; }
            public string DBName { get; set; }
        }


        /// <summary>
        /// OnlyShowLimit is a bool and reads false when left out. Paging defaults are read at
        /// positions 188 and 192.
        /// </summary>
        public class GetZENMEFENRightInfoSelectListModel
        {

            public string ParID { get; set; }
            public bool OnlyShowLimit { get; set; }
            public string ZENMEFENUserID { get; set; }
            public string SearchValue { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(188);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(192);
        }

        public partial class HandleZenmefenRightModel
        {
            /// <summary>
            /// From starts with EmbeddedStringReader index 35 and IsZENMEFENUserLimit with index 4.
            /// A request that omits either field keeps that read value rather than null.
            /// </summary>
            public string From { get; set; } = EmbeddedStringReader.ReadString(35);
            public string IsZENMEFENUserLimit { get; set; } = EmbeddedStringReader.ReadString(4);
            public string Type { get; set; }
            public string PtypeID { get; set; }
            public string ZENMEFENUserID { get; set; }
        }

        public partial class GetBelratorZenmefenRightListModel
        {
            /// <summary>
            /// One user id with paging defaults read at positions 196 and 200.
            /// </summary>
            public string ZENMEFENUserID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(196);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(200);
        }

        /// <summary>
        /// A single search string with paging defaults read at positions 204 and 208.
        /// </summary>
        public class GetZenmefenPtypeStockStandardModel
        {

            public string SearchValue { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(204);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(208);
        }

        /// <summary>
        /// A parent id, a bool limit switch that is false when absent and a search string, with
        /// paging defaults read at positions 212 and 216.
        /// </summary>
        public class GetZenmefenStockSelectListModel
        {

            public string ParID { get; set; }
            public bool OnlyShowLimit { get; set; }
            public string SearchValue { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(212);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(216);
        }

        /// <summary>
        /// Three strings with no defaults. Rec and Value are text, so any numeric value is passed
        /// on unparsed.
        /// </summary>
        public class SaveStockSituationDataPtypeModel
        {
            public string Type { get; set; }
            public string Rec { get; set; }
            public string Value { get; set; }
        }

        public partial class FileData
        {
            /// <summary>
            /// File and ImageUrl are both plain strings. SortNum is an int that reads 0 when
            /// absent, so several unnumbered images share position 0. ReturnZenmefenPtypeUrl
            /// repeats SysID, PtypeID, ImageUrl and SortNum without Type and File.
            /// </summary>
            public string Type { get; set; }
            public string SysID { get; set; }
            public string PtypeID { get; set; }
            public string File { get; set; }
            public string ImageUrl { get; set; }
            /// <summary>
            /// 排序号
            /// </summary>
            public int SortNum { get; set; }
        }

        public partial class ReturnZenmefenPtypeUrl
        {

            public string SysID { get; set; }
            public string PtypeID { get; set; }
            public string ImageUrl { get; set; }

            /// <summary>
            /// 排序号
            /// </summary>
            public int SortNum { get; set; }
        }

        public partial class CustomerLineUser
        {
            /// <summary>
            /// A user search with paging defaults read at positions 220 and 224. Search has no
            /// initializer here, unlike the next two classes.
            /// </summary>
            public string Search { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(220);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(224);
        }

        public partial class CustomerLineLode
        {
            /// <summary>
            /// Search starts as "" so an unfiltered lode list arrives non-empty-checked as ""
            /// rather than null. Paging defaults are read at positions 228 and 232.
            /// </summary>
            public string UserID { get; set; }
            public string Search { get; set; } = "";
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(228);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(232);
        }

        public partial class CustomerLineBtype
        {
            /// <summary>
            /// Same pattern one level down, lodes to customers: Search starts as "" and paging
            /// defaults are read at positions 236 and 240.
            /// </summary>
            public string LodeID { get; set; }
            public string Search { get; set; } = "";
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(236);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(240);
        }
        public partial class ReturnCustomerLineData
        {

            /// <summary>
            /// A reply carrying three DataTables for users, lodes and customers. There are totals
            /// for users and lodes but none for customers. errorcode is an int that reads 0 until
            /// set, and the tables stay null until assigned.
            /// </summary>
            public int errorcode { get; set; }
            public int usertotal { get; set; }
            public System.Data.DataTable userdata { get; set; }
            public int lodetotal { get; set; }
            public System.Data.DataTable lodedata { get; set; }
            public System.Data.DataTable btypedata { get; set; }
            public string error { get; set; }
        }

        public partial class DeleteCustomerLineLodeModel
        {
            /// <summary>
            /// Removes several LodeIDs in one request under one EtypeID. A missing array is null.
            /// </summary>
            public string[] LodeIDs { get; set; }
            public string EtypeID { get; set; }
        }
        public partial class GetCallPlanningDataModel
        {
            /// <summary>
            /// Three int defaults read at positions 244, 248 and 252. BtypePageSize sets a page
            /// size for customer rows separately from the PageSize used for the main list.
            /// </summary>
            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string EtypeID { get; set; }

            public string LodeID { get; set; }
            public string BtypeID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(244);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(248);
            public int BtypePageSize { get; set; } = EmbeddedDataReader.ReadInt32(252);
        }

        public partial class GetCallPlanningDataReturnModel
        {
            /// <summary>
            /// The same reply pattern as ReturnCustomerLineData, with a lode table and a customer
            /// table and a total for each.
            /// </summary>
            public int errorcode { get; set; }
            public string error { get; set; }
            public int lodetotal { get; set; }
            public System.Data.DataTable lodedata { get; set; }
            public int btypetotal { get; set; }
            public System.Data.DataTable btypedata { get; set; }
        }

        public partial class GetLodeDataForCallPlanningModel
        {
            /// <summary>
            /// Lodes for one employee, with paging defaults read at positions 256 and 260.
            /// </summary>
            public string EtypeID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(256);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(260);
        }

        public partial class GetBtypeDataForCallPlanningModel
        {
            /// <summary>
            /// Customers under one LodeID, with paging defaults read at positions 264 and 268.
            /// </summary>
            public string LodeID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(264);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(268);
        }

        public partial class GetCallPlanningByBillIDModel
        {
            /// <summary>
            /// Loads one plan by BillID, with paging defaults read at positions 272 and 276.
            /// </summary>
            public string BillID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(272);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(276);
        }

        /// <summary>
        /// VisitMode and Monthly are ints here but strings in SaveCallPlanningCycleModel, so the
        /// same value travels as 2 in one request and "2" in the other. Absent ints read 0.
        /// CusPlanData is null if omitted.
        /// </summary>
        public class SaveCallPlanningModel
        {
            public string BillID { get; set; }
            public string Name { get; set; }
            public string EtypeID { get; set; }
            public string BillDate { get; set; }
            public string EndDate { get; set; }
            public int VisitMode { get; set; }
            public int Monthly { get; set; }
            public System.Collections.Generic.List<Web_Query.EmBaiCusPlanListModel> CusPlanData { get; set; }
        }

        /// <summary>
        /// Sort is an int that reads 0 when absent, so customers sent without a position all share
        /// position 0.
        /// </summary>
        public class EmBaiCusPlanListModel
        {

            public string BtypeID { get; set; }
            public string BtypeName { get; set; }
            public int Sort { get; set; }
            public string LodeID { get; set; }
        }

        /// <summary>
        /// A cycle query in which Days and Monthly are ints that read 0 when absent, beside a
        /// string date window.
        /// </summary>
        public class GetCycleCallPlanningModel
        {
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public int Days { get; set; }
            public int Monthly { get; set; }
        }

        public class SaveRecalCallPlanningModel
        {
            /// <summary>
            /// Pairs one EtypeID with the planned and actual dates described above, all as text.
            /// </summary>
            public string EtypeID { get; set; }

            /// <summary>
            /// 计划拜访日期
            /// </summary>
            public string PlanDate { get; set; }

            /// <summary>
            /// 实际拜访日期
            /// </summary>
            public string ActutalDate { get; set; }
        }

        /// <summary>
        /// All five fields are strings, including VisitMode, Monthly and Days, which are ints in
        /// the two models above.
        /// </summary>
        public class SaveCallPlanningCycleModel
        {

            public string VisitMode { get; set; }
            public string BillID { get; set; }
            public string EndDate { get; set; }
            public string Monthly { get; set; }
            public string Days { get; set; }
        }

        public partial class CallPlanningExcelDataModel
        {

            /// <summary>
            /// An export row that identifies the user, customer and lode only by code and name
            /// text, with the plan date as a string.
            /// </summary>
            public string CusPlanDate { get; set; }
            public string UserCode { get; set; }
            public string UserName { get; set; }
            public string BtypeCode { get; set; }
            public string BtypeName { get; set; }
            public string LodeName { get; set; }
        }

        public partial class GetCheckTableDataModel
        {

            /// <summary>
            /// Date and EndDate form the window. BtypeID and BtypeID_ are two separate strings, and
            /// AllShow is an int that reads 0 when absent.
            /// </summary>
            public string Date { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            public string EtypeID { get; set; }
            public string BtypeID { get; set; }
            public string BtypeID_ { get; set; }
            public string KtypeID { get; set; }
            public int AllShow { get; set; }
        }
        /// <summary>
        /// CalculateTotal is a string, so an amount such as "12.50" passes through unchanged with
        /// no rounding or numeric check.
        /// </summary>
        public class CheckAccountDataModel
        {

            /// <summary>
            /// 单据数据源
            /// </summary>
            public string BillDataSource { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 当前单据类型-类型代码
            /// </summary>
            public string GraspBillTypeID { get; set; }

            public string BillID { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 真实统计总额
            /// </summary>
            public string CalculateTotal { get; set; }
        }

        public partial class SubmitAccountDataModel
        {

            /// <summary>
            /// One employee and one date, both as text.
            /// </summary>
            public string EtypeID { get; set; }
            public string Date { get; set; }
        }
        public partial class GetPtypeFinishDataModel
        {

            /// <summary>
            /// A date window with user and lode filters, and paging defaults read at positions 280
            /// and 284.
            /// </summary>
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string UserID { get; set; }
            public string LodeID { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(280);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(284);
        }

        public class GetAttenceAuditReportDataModel
        {
            /// <summary>
            /// SelectTeamID and TeamID are separate fields, as are the Submit date window and the
            /// Begin/End window. Paging defaults are read at positions 288 and 292.
            /// </summary>
            public string SelectTeamID { get; set; }
            public string SubmitBeginDate { get; set; }
            public string SubmitEndDate { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string UserID { get; set; }
            public string TeamID { get; set; }
            public string State { get; set; }
            public string Content { get; set; }
            public int Page { get; set; } = EmbeddedDataReader.ReadInt32(288);
            public int PageSize { get; set; } = EmbeddedDataReader.ReadInt32(292);
        }


        public partial class UpdateCustomerModel
        {
            /// <summary>
            /// Every property here carries ConvertEmptyStringToNull = false, so under form model
            /// binding a cleared field arrives as "" while an absent field stays null, and the
            /// consumer can tell the two apart. UserCode alone also starts as "", so for UserCode
            /// an absent field and a cleared one look the same.
            /// </summary>
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string DataType { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string UserCode { get; set; } = "";
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Checkzt { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Uploadzt { get; set; }
            /// <summary>
            /// OldUserCode travels beside UserCode, so a request that changes the code still
            /// carries the previous value.
            /// </summary>
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string OldUserCode { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string BFullName { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string BtypeName { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string BillID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Nub { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string PriceType { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Btypeid { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string UserID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string ParID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string isclient { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Phone { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Address { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Person { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string BankName { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Comment { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string GatherBTypeID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string ARCredit { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string ETypeID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Mobile { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Longitude { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string Latitude { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string ClassID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string AreaID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string VisitDay { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string LevelID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string LineID { get; set; }
            [DisplayFormat(ConvertEmptyStringToNull = false)]
            public string LoginID { get; set; }
        }
        public partial class GetPtypePriceByPriceTypeModel
        {
            /// <summary>
            /// One PriceType applied to a list of PtypeInfoByPriceType rows. The list is null if
            /// omitted.
            /// </summary>
            public string PriceType { get; set; }
            public System.Collections.Generic.List<Web_Query.PtypeInfoByPriceType> PtypeInfo { get; set; }
        }

        /// <summary>
        /// Upper-case property names, all strings. UNITNUM is text and is not parsed here.
        /// </summary>
        public class PtypeInfoByPriceType
        {
            public string GUID { get; set; }
            public string PTYPEID { get; set; }
            public string UNITNUM { get; set; }
        }

        /// <summary>
        /// SortKey and SortOrder are free strings, so the allowed keys and order words are set by
        /// the consumer. Page and PageSize start at 0.
        /// </summary>
        public class GetPerformanceReportDataModel
        {
            public string DeliveryBeginDate { get; set; }
            public string DeliveryEndDate { get; set; }
            public string BTypeID { get; set; }
            public string BillBeginDate { get; set; }
            public string BillEndDate { get; set; }
            public string BillCode { get; set; }
            public string UserID { get; set; }
            public string SortKey { get; set; }
            public string SortOrder { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        /// <summary>
        /// SortNum and Only are ints that read 0 when absent. Weight and Volume stay as text beside
        /// their unit names, so no unit conversion happens here.
        /// </summary>
        public class VolumeWeightImportModel
        {
            public int SortNum { get; set; }
            public string PtypeCode { get; set; }
            public string PtypeName { get; set; }
            public string UnitName { get; set; }
            public string Weight { get; set; }
            public string WeightUnit { get; set; }
            public string Volume { get; set; }
            public string VolumeUnit { get; set; }
            public int Only { get; set; }
        }
        public partial class GetUserDispatchAccountReportModel
        {
            /// <summary>
            /// A dispatch account report filter with string status fields, a ColShow string, and
            /// Page and PageSize starting at 0.
            /// </summary>
            public string STypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string DeliveryUserID { get; set; }
            public string BillType { get; set; }
            public string ATypeID { get; set; }
            public string BillGatheringStatus { get; set; }
            public string BillDifferenceStatus { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
            public string ColShow { get; set; }
        }

        public partial class UpdateVolumeWeightModel
        {
            /// <summary>
            /// 体积计量单位
            /// </summary>
            public string VolumeMeasureUnit { get; set; }

            /// <summary>
            /// 体积转换数值
            /// </summary>
            public string VolumeField { get; set; }

            /// <summary>
            /// 重量计量单位
            /// </summary>
            public string WeightMeasureUnit { get; set; }

            /// <summary>
            /// 重量转换数值
            /// </summary>
            public string WeightField { get; set; }

            /// <summary>
            /// 关联数值
            /// </summary>
            public string VolumeWeightOtherUnitFromBaseUnit { get; set; }
        }
        /// <summary>
        /// ShowZero is a text flag. Page and PageSize have no initializer and start at 0.
        /// </summary>
        public class GetRalmevelCusPhoneSignModel
        {
            public string Type { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BtypeID { get; set; }
            public string UserID { get; set; }
            public string ShowZero { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public partial class GetCusSignDataModel
        {
            /// <summary>
            /// This class and the next two share UserID, BtypeID, a BeginDate/EndDate window and
            /// BtypeID_. This one and the image model add paging starting at 0, while the bill
            /// model has none.
            /// </summary>
            public string Type { get; set; }
            public string UserID { get; set; }
            public string BtypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BtypeID_ { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public partial class GetCusSignBillDataModel
        {
            /// <summary>
            /// The unpaged member of the three sign-data filters.
            /// </summary>
            public string UserID { get; set; }
            public string BtypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BtypeID_ { get; set; }
        }

        public partial class GetCusSignImageDataModel
        {
            /// <summary>
            /// Repeats the sign filter fields with Page and PageSize that start at 0.
            /// </summary>
            public string UserID { get; set; }
            public string BtypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BtypeID_ { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public class GetCommodityDisplayPlanDataModel
        {

            /// <summary>
            /// Two windows (bill date and display date) and many single-valued text filters. Page
            /// and PageSize start at 0.
            /// </summary>
            public string BeginBillDate { get; set; }
            public string EndBillDate { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string DisplayName { get; set; }
            public string PtypeID { get; set; }
            public string BtypeID { get; set; }
            public string UserID { get; set; }
            public string StypeID { get; set; }
            public string ChargeType { get; set; }
            public string InspectionType { get; set; }
            public string DisplayState { get; set; }
            public string ShowStop { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public partial class HandleDisplayPlanModel
        {
            /// <summary>
            /// One plan id with a HandleType and a HandleValue, both text.
            /// </summary>
            public string DisplayBillID { get; set; }
            public string HandleValue { get; set; }
            public string HandleType { get; set; }
        }

        public partial class GetDisplayPlanPtypeDataModel
        {
            /// <summary>
            /// Looks up products of one display plan by PtypeID and DisplayBillID.
            /// </summary>
            public string PtypeID { get; set; }
            public string DisplayBillID { get; set; }
        }

        public partial class GetDisplayPlanAtypePtypeDataModel
        {
            /// <summary>
            /// Adds a PriceType to the previous lookup.
            /// </summary>
            public string PtypeID { get; set; }
            public string PriceType { get; set; }
            public string DisplayBillID { get; set; }
        }
        public class UpdateCommodityDisplayPlanModel
        {
            /// <summary>
            /// A single flat edit shape for a whole display plan. Table-like parts such as
            /// BTypeTableData, UserTableData, DisplayPlanPtype, DisplayPlanChargeAType and
            /// DisplayPlanChargePType are each one string, so any row structure inside them is
            /// encoded as text and decoded by the consumer. Totals and counts are strings as well.
            /// </summary>
            public string DisplayBillID { get; set; }
            public string BillDate { get; set; }
            public string DisplayCode { get; set; }
            public string DisplayName { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeRecID { get; set; }
            public string BTypeScope { get; set; }
            public string BTypeTableData { get; set; }
            public string UserScope { get; set; }
            public string UserTableData { get; set; }
            public string DisplayExplain { get; set; }
            public string FileType { get; set; }
            public string FileName { get; set; }
            /// <summary>
            /// File, AccessoryUrl and HadEditFile are all strings. Which of File and AccessoryUrl
            /// the consumer uses is not fixed here.
            /// </summary>
            public string File { get; set; }
            public string AccessoryUrl { get; set; }
            public string HadEditFile { get; set; }
            public string DisplayPlanPtype { get; set; }
            public string DisplayMonths { get; set; }
            public string ChargeTimesByMonthly { get; set; }
            public string ChargeType { get; set; }
            public string ChargeCostATypeRecID { get; set; }
            public string ChargeATypeRecID { get; set; }
            public string ChargeATypeTotal { get; set; }
            public string DisplayPlanChargeAType { get; set; }
            public string ChargeReferPriceType { get; set; }
            public string ChargePTypeItems { get; set; }
            public string ChargePTypeUnitQty { get; set; }
            public string ChargePTypeTotal { get; set; }
            public string DisplayPlanChargePType { get; set; }
            public string ChargeSumTotal { get; set; }
            public string InspectionType { get; set; }
            public string InspectionTimesByMonthly { get; set; }
            public string ChargeControl { get; set; }
            public string InspectionControl { get; set; }
            public string OneChargeByInspectionTimes { get; set; }
            public string Comment { get; set; }
        }


        /// <summary>
        /// A customer row for a display plan. RowNum is a string, so "10" sorts before "9" in a
        /// plain text comparison.
        /// </summary>
        public class DisplayPlanBtypeModel
        {
            public string DataType { get; set; }
            public string BtypeID { get; set; }
            public string RowNum { get; set; }
        }

        /// <summary>
        /// A user row with a string RowNum.
        /// </summary>
        public class DisplayPlanUserModel
        {
            public string UserID { get; set; }
            public string RowNum { get; set; }
        }

        /// <summary>
        /// A product row that nests a list of DisplayPlanPtypeUnitQtyModel. The same unit quantity
        /// type is also used by DisplayPlanChargePTypeMonthStageModel.UnitQty, so a change to it
        /// affects both nestings.
        /// </summary>
        public class DisplayPlanPtypeBodyModel
        {
            public string PTypeRecID { get; set; }
            public string RowNum { get; set; }
            public string ImageTypeID { get; set; }
            public System.Collections.Generic.List<Web_Query.DisplayPlanPtypeUnitQtyModel> PtypeUnitQty { get; set; }
        }

        /// <summary>
        /// Quantities, prices and totals are strings, so a line such as UnitQty "2" at
        /// ChargePTypePrice "3.5" does not get a ChargePTypeTotal of "7" here; the total is
        /// whatever the sender supplies.
        /// </summary>
        public class DisplayPlanPtypeUnitQtyModel
        {
            public string PTypeRecID { get; set; }
            public string RowNum { get; set; }
            public string UnitID { get; set; }
            public string UnitNum { get; set; }
            public string UnitQty { get; set; }
            public string ChargePTypePrice { get; set; }
            public string ChargePTypeTotal { get; set; }
        }
        /// <summary>
        /// Three levels when serialized: a charge row holds a list of month stages, each with its
        /// own ChargeTotal beside the row's ChargeATypeTotal. Nothing here checks that the stage
        /// totals add up to the row total.
        /// </summary>
        public class DisplayPlanChargeATypeModel
        {
            public string ATypeRecID { get; set; }
            public string RowNum { get; set; }
            public string ChargeATypeTotal { get; set; }
            public System.Collections.Generic.List<Web_Query.DisplayPlanChargeATypeMonthStageModel> ChargeAtypeMonth { get; set; }
        }

        /// <summary>
        /// One month stage of a charge row, repeating ATypeRecID and RowNum to tie it to its
        /// parent.
        /// </summary>
        public class DisplayPlanChargeATypeMonthStageModel
        {

            public string ATypeRecID { get; set; }
            public string RowNum { get; set; }

            public string MonthNum { get; set; }

            public string ChargeTimes { get; set; }

            public string ChargeTotal { get; set; }
        }

        /// <summary>
        /// A product charge row whose month stages each carry their own unit quantity list, giving
        /// four levels in all.
        /// </summary>
        public class DisplayPlanChargePTypeModel
        {
            public string PTypeRecID { get; set; }
            public string RowNum { get; set; }
            public string ChargePTypeUnitQty { get; set; }
            public string ChargePTypeTotal { get; set; }
            public System.Collections.Generic.List<Web_Query.DisplayPlanChargePTypeMonthStageModel> ChargePtypeMonth { get; set; }
        }

        /// <summary>
        /// Repeats PTypeRecID and RowNum from its parent row and nests a list of
        /// DisplayPlanPtypeUnitQtyModel.
        /// </summary>
        public class DisplayPlanChargePTypeMonthStageModel
        {
            public string PTypeRecID { get; set; }
            public string RowNum { get; set; }
            public string MonthNum { get; set; }
            public string ChargeTimes { get; set; }
            public System.Collections.Generic.List<Web_Query.DisplayPlanPtypeUnitQtyModel> UnitQty { get; set; }
        }


        /// <summary>
        /// An agreement list filter with sign and display windows and text states. Page and
        /// PageSize start at 0.
        /// </summary>
        public class GetCommodityDisplayAgreementListModel
        {

            public string SignBeginDate { get; set; }
            public string SignEndDate { get; set; }
            public string DisplayBeginDate { get; set; }
            public string DisplayEndDate { get; set; }
            public string DisplayPlanName { get; set; }
            public string STypeID { get; set; }
            public string PTypeID { get; set; }
            public string UserID { get; set; }
            public string AgreementState { get; set; }
            public string ReturnState { get; set; }
            public string ShowStop { get; set; }
            public string DisplayPlanID { get; set; }
            public string BTypeID { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        /// <summary>
        /// MonthStageList and AccessoryList have no initializer, so either is null when the request
        /// omits it.
        /// </summary>
        public class SubmitSignAnCommodityDisplayAgreementMoel
        {

            public string DisplayBillID { get; set; }
            public string STypeRecID { get; set; }
            public string BTypeRecID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public System.Collections.Generic.List<Web_Query.MonthStageListModel> MonthStageList { get; set; }
            public System.Collections.Generic.List<Web_Query.AccessoryListModel> AccessoryList { get; set; }
        }

        /// <summary>
        /// One stage of an agreement, with MonthNum and its Begin/End dates as text.
        /// </summary>
        public class MonthStageListModel
        {

            public string MonthNum { get; set; }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }
        }

        /// <summary>
        /// ImageBase64 holds image bytes as Base64 text, which encodes every 3 bytes as 4
        /// characters, so a 3,000-byte image becomes a 4,000-character string inside the request.
        /// </summary>
        public class AccessoryListModel
        {

            public string RowNum { get; set; }

            public string FileName { get; set; }
            public string ImageBase64 { get; set; }
        }

        /// <summary>
        /// A flat export row: display name, window, customer name and attachment address, all
        /// strings.
        /// </summary>
        public class ExportImage
        {
            public string DisplayName { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BtypeName { get; set; }
            public string AccessoryUrl { get; set; }
        }

        /// <summary>
        /// A read shape for one agreement with names and dates as text.
        /// </summary>
        public class DisplayAgreementBillDataModel
        {

            public string DisplayName { get; set; }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string AgreementBillID { get; set; }

            public string DisplayBillID { get; set; }

            public string LoginName { get; set; }

            public string BtypeName { get; set; }

            public string BillDate { get; set; }
        }
        /// <summary>
        /// A give-back report filter. GiveBackType and BackPTypeMode are text, and Page and
        /// PageSize start at 0.
        /// </summary>
        public class GetDispatchGiveBackGoodsReportDataModel
        {
            public string GiveBackBeginDate { get; set; }

            public string GiveBackEndDate { get; set; }

            public string DeliveryUserID { get; set; }

            public string GiveBackType { get; set; }

            public string BackPTypeMode { get; set; }
            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        public partial class GetDispatchGiveBackGoodsReportBillDetailModel
        {
            /// <summary>
            /// A detail lookup keyed by bill and product fields. Page and PageSize start at 0.
            /// </summary>
            public string BillType { get; set; }

            public string BillCode { get; set; }
            public string BTypeID { get; set; }

            public int Page { get; set; }

            public int PageSize { get; set; }

            public string BillID { get; set; }

            public string UserName { get; set; }

            public string DeliverBillDate { get; set; }

            public string PTypeName { get; set; }

            public string PTypeID { get; set; }
        }

        /// <summary>
        /// A date window with SortKey and SortOrder strings, and paging starting at 0.
        /// </summary>
        public class GetRalmevelDataBoardByDispatchPerformanceModel
        {
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string SortKey { get; set; }
            public string SortOrder { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public class UserTemplateImportExcelModel
        {
            /// <summary>
            /// Like LodeTemplateImportExcelModel, result is created on construction, so a new
            /// instance holds an empty list ready for rows.
            /// </summary>
            public System.Collections.Generic.List<Web_Query.UserResultModel> result { get; set; } = new System.Collections.Generic.List<Web_Query.UserResultModel>();
        }

        /// <summary>
        /// One imported user row. Num is an int and reads 0 when absent.
        /// </summary>
        public class UserResultModel
        {

            public int Num { get; set; }
            public string Mobile { get; set; }

            // 员工名称
            public string Person { get; set; }

            // 登录密码
            public string PassWord { get; set; }

            // 登录账号
            public string LoginName { get; set; }
        }

        public partial class WebMenuModel
        {
            /// <summary>
            /// A recursive tree node: Children is a list of WebMenuModel, so menus of any depth can
            /// be held. Children has no initializer, so a leaf built through this constructor has
            /// null Children rather than an empty list.
            /// </summary>
            public WebMenuModel()
            {
            }

            public string Main { get; set; }

            public string MenuCode { get; set; }

            public string MenuName { get; set; }

            public string Sonnum { get; set; }

            public string MenuUrl { get; set; }

            public string ModuleID { get; set; }

            public string XTag { get; set; }

            public string IconName { get; set; }

            public System.Collections.Generic.List<Web_Query.WebMenuModel> Children { get; set; }
        }

        public class AppSysydataModel
        {

            /// <summary>
            /// Wraps a list of TypeName/TypeValue pairs. Being a list rather than a dictionary, it
            /// can hold the same TypeName twice, and the list is null until assigned.
            /// </summary>
            public AppSysydataModel()
            {
            }

            public System.Collections.Generic.List<Web_Query.SysDataList> SysDataList { get; set; }
        }

        public class SysDataList
        {
            public SysDataList()
            {
            }
            public string TypeName { get; set; }

            public string TypeValue { get; set; }
        }

        public partial class PostData
        {
            /// <summary>
            /// The same Method, Date and Token header as SubmitModuleUseDataModel, but ReqData maps
            /// names to object. Each value's runtime type depends on the deserializer that filled
            /// it, so readers have to check or convert before use.
            /// </summary>
            public string Method { get; set; }
            public string Date { get; set; }
            public string Token { get; set; }
            public System.Collections.Generic.Dictionary<string, object> ReqData { get; set; }
        }

        public partial class SortLineListModel
        {
            /// <summary>
            /// Holds a list of LineList entries. Num and SortNum in each entry are strings, so a
            /// text sort would put "10" before "9".
            /// </summary>
            public System.Collections.Generic.List<Web_Query.LineList> LineList { get; set; }
        }

        public class LineList
        {

            public LineList()
            {
            }

            public string Num { get; set; }

            public string SortNum { get; set; }
        }

        /// <summary>
        /// Two windows, a product, a sale item value and a gift name. Page and PageSize start at 0.
        /// </summary>
        public class GetGiftModel
        {

            public GetGiftModel()
            {
            }

            public string BillStartDate { get; set; }

            public string BillEndDate { get; set; }

            public string GiftStartDate { get; set; }

            public string GiftEndDate { get; set; }

            public string PTypeID { get; set; }

            public string SaleItemValue { get; set; }

            public string GiftName { get; set; }

            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        /// <summary>
        /// A product name and code search for one user. Page and PageSize start at 0.
        /// </summary>
        public class GetCollectionModel
        {

            public GetCollectionModel()
            {
            }

            public string PTypeName { get; set; }

            public string PTypeCode { get; set; }

            public string UserID { get; set; }

            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        public partial class GetRegisterModel
        {
            /// <summary>
            /// A search across user name, phone model, serial and number. Page and PageSize start
            /// at 0.
            /// </summary>
            public GetRegisterModel()
            {
            }

            public string UserName { get; set; }

            public string PhoneModel { get; set; }

            public string PhoneSerial { get; set; }

            public string PhoneNumber { get; set; }

            public int Page { get; set; }

            public int PageSize { get; set; }
        }

        /// <summary>
        /// 解绑实体
        /// </summary>
        public partial class UnboundModel
        {

            /// <summary>
            /// The empty constructor leaves all five strings null. Deleted is a text flag rather
            /// than a bool.
            /// </summary>
            public UnboundModel()
            {
            }

            /// <summary>
            /// 解绑ID
            /// </summary>
            public string BillNumberid { get; set; }

            /// <summary>
            /// 解绑人
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// 设备序列码
            /// </summary>
            public string Imie { get; set; }

            /// <summary>
            /// 关联表ID
            /// </summary>
            public string UpID { get; set; }

            /// <summary>
            /// 是否作废
            /// </summary>
            public string Deleted { get; set; }
        }
        public class GetBtypeVisitTripListModel
        {

            /// <summary>
            /// The error range bounds described above are strings, so a range from "0" to "50" is
            /// compared as numbers only if the consumer parses them. Page and PageSize start at 0.
            /// </summary>
            public string BTypeID { get; set; }
            public string UserID { get; set; }

            /// <summary>
            /// 误差范围开始
            /// </summary>
            public string ErrorRangeStart { get; set; }

            /// <summary>
            /// 误差范围结束
            /// </summary>
            public string ErrorRangeEnd { get; set; }
            public string SignBeginDate { get; set; }
            public string SignEndDate { get; set; }
            public string SignType { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        public partial class GetGPSAPIModel
        {
            /// <summary>
            /// One device identifier with a BeginTime/EndTime window and RandamStr, all as text
            /// with no defaults.
            /// </summary>
            public string DeviceImei { get; set; }
            public string BeginTime { get; set; }
            public string EndTime { get; set; }
            public string RandamStr { get; set; }
        }

        public partial class OnlyKeyValue
        {
            /// <summary>
            /// Wraps a single Key string, so a request can carry one value under a fixed name.
            /// </summary>
            public string Key { get; set; }
        }
    }
}
