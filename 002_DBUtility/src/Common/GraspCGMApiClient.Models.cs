/*
 * Declares the data shapes nested inside GraspCGMApiClient; they hold values and carry no
 * behaviour beyond setting defaults in constructors. DlyNdxModel is the top record: it owns a list
 * of BakDlyModel rows and a list of SettleModel entries, and each BakDlyModel row can hold its own
 * list of SerialModel entries, giving a three-level tree. BasicTemplateModel and PTypeShelfLife
 * are small flat records. ExecuteResult<T> wraps a typed payload with a ResCodeEnum code, a
 * message and a flag. ResModel only groups the nested Data record of string fields.
 */
using CMAPIHelper;
using log4net;
using static Model.JsonClass;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {
        partial class DlyNdxModel
        {
            /// <summary>
            /// Both lists start empty and InputNo starts as "", so code can call detail.Add or
            /// settledetail.Add on a new instance without a null check; every other string property
            /// starts as null and every number as 0.
            /// </summary>
            public DlyNdxModel()
            {
                InputNo = "";
                detail = new List<BakDlyModel>();
                settledetail = new List<SettleModel>();
            }

            /// <summary>
            /// VchCode and VchType share their names with Vchcode and VchType on BakDlyModel;
            /// nothing here copies one to the other, so callers must set both sides themselves.
            /// </summary>
            public int VchCode { get; set; }
            public int VchType { get; set; }
            public string InputNo { get; set; }
            public string Number { get; set; }
            public string Summary { get; set; }
            public string Date { get; set; }
            public string BTypeID { get; set; }
            public string SettleBTypeID { get; set; }
            public string ETypeID { get; set; }
            public string KTypeID { get; set; }
            public string DTypeID { get; set; }
            public string DifAType { get; set; }
            public string DifATypeName { get; set; }
            public string MTypeID { get; set; }
            /// <summary>
            /// Total, BillTotal and PreferenceMoney are independent decimals; no property here
            /// computes one from the others or from the rows in detail.
            /// </summary>
            public decimal Total { get; set; }
            public decimal BillTotal { get; set; }
            public decimal PreferenceMoney { get; set; }
            public string Todate { get; set; }
            /// <summary>
            /// Sixteen UserDefined strings are declared one by one, so any code that sets them by
            /// number has to name each property explicitly.
            /// </summary>
            public string UserDefined01 { get; set; }
            public string UserDefined02 { get; set; }
            public string UserDefined03 { get; set; }
            public string UserDefined04 { get; set; }
            public string UserDefined05 { get; set; }
            public string UserDefined06 { get; set; }
            public string UserDefined07 { get; set; }
            public string UserDefined08 { get; set; }
            public string UserDefined09 { get; set; }
            public string UserDefined10 { get; set; }
            public string UserDefined11 { get; set; }
            public string UserDefined12 { get; set; }
            public string UserDefined13 { get; set; }
            public string UserDefined14 { get; set; }
            public string UserDefined15 { get; set; }
            public string UserDefined16 { get; set; }
            public string Atypeid { get; set; }
            public string Deposit { get; set; }
            /// <summary>
            /// No JsonProperty attributes are applied anywhere in these models, so if
            /// Newtonsoft.Json serializes them, the JSON keys follow these property names,
            /// including lower-case detail and settledetail.
            /// </summary>
            public List<BakDlyModel> detail { get; set; }
            public List<SettleModel> settledetail { get; set; }
        }
        partial class BakDlyModel
        {
            /// <summary>
            /// This constructor sets nothing, so SerialNo stays null and not empty until assigned,
            /// and every string stays null; readers of a row must null-check SerialNo before
            /// iterating it.
            /// </summary>
            public BakDlyModel()
            {
            }
            public int RowNo { get; set; }
            public int Vchcode { get; set; }
            public int VchType { get; set; }
            public int DlyOrder { get; set; }
            public string BTypeID { get; set; }
            public string ETypeID { get; set; }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
            /// <summary>
            /// These three Source fields have the same types and shape as Vchcode, VchType and
            /// DlyOrder above.
            /// </summary>
            public int SourceVchcode { get; set; }
            public int SourceVchtype { get; set; }
            public int SourceDlyorder { get; set; }
            public string BlockNo { get; set; }
            public string ProDate { get; set; }
            public int Unit { get; set; }
            public string UnitName { get; set; }
            /// <summary>
            /// Qty, Price, Total and the discount and tax figures are all stored values; nothing
            /// here keeps them consistent, so a change to Qty does not update Total.
            /// </summary>
            public decimal Qty { get; set; }
            public decimal Price { get; set; }
            public decimal Total { get; set; }
            public decimal Discount { get; set; }
            public decimal DiscountPrice { get; set; }
            public decimal DiscountTotal { get; set; }
            public decimal Tax { get; set; }
            public decimal TaxPrice { get; set; }
            public decimal TaxTotal { get; set; }
            /// <summary>
            /// Tax_Total and TaxTotal are two separate properties, and the same goes for Price and
            /// Price_Unit; writing one does not change the other.
            /// </summary>
            public decimal Tax_Total { get; set; }
            public decimal Price_Unit { get; set; }
            public decimal DiscountPrice_Unit { get; set; }
            public decimal TaxPrice_Unit { get; set; }
            public string UsedType { get; set; }
            public int Pdetail { get; set; }
            public string Comment { get; set; }
            public string UserDefined01 { get; set; }
            public string UserDefined02 { get; set; }
            public string Custom3 { get; set; }
            public string Custom4 { get; set; }
            /// <summary>
            /// QtyOther is a decimal apart from Qty and is not derived from it or from Unit.
            /// </summary>
            public decimal QtyOther { get; set; }
            public string Freedom01 { get; set; }
            public string Freedom02 { get; set; }
            public string Freedom03 { get; set; }
            public string Freedom04 { get; set; }
            public string Freedom05 { get; set; }
            public string Freedom06 { get; set; }
            public string Freedom07 { get; set; }
            public string Freedom08 { get; set; }
            public string Freedom09 { get; set; }
            public string Freedom10 { get; set; }
            public string Freedom11 { get; set; }
            public string Freedom12 { get; set; }
            public string Freedom13 { get; set; }
            public string Freedom14 { get; set; }
            public string Freedom15 { get; set; }
            public string Freedom16 { get; set; }
            /// <summary>
            /// FreeDomDateDif is a string like the Freedom fields, so any date it carries is not
            /// parsed or checked here.
            /// </summary>
            public string FreeDomDateDif { get; set; }
            public string InNumber { get; set; }
            public string BTypeOtherCode { get; set; }
            public string DetailSign { get; set; }
            public string PriceTraceSign { get; set; }
            //新增序列号
            public List<SerialModel> SerialNo { get; set; }
        }
        partial class SettleModel
        {
            /// <summary>
            /// Every field stays at its default after construction: ATypeID and the Freedom strings
            /// are null and Total is 0.
            /// </summary>
            public SettleModel()
            {

            }
            public string ATypeID { get; set; }
            public decimal Total { get; set; }
            public string Freedom01 { get; set; }
            public string Freedom02 { get; set; }
            public string Freedom03 { get; set; }
            public string Freedom04 { get; set; }
            public string Freedom05 { get; set; }
            public string Freedom06 { get; set; }
            public string Freedom07 { get; set; }
            public string Freedom08 { get; set; }
            public string Freedom09 { get; set; }
            public string Freedom10 { get; set; }
            public string Freedom11 { get; set; }
            public string Freedom12 { get; set; }
            public string Freedom13 { get; set; }
            public string Freedom14 { get; set; }
            public string Freedom15 { get; set; }
            public string Freedom16 { get; set; }
            public string FreeDomDateDif { get; set; }
        }
        /// <summary>
        /// Unlike the other records this class is not declared partial; both its strings start as
        /// null.
        /// </summary>
        class SerialModel
        {
            public SerialModel()
            {

            }
            public string SN { get; set; }
            public string Comment { get; set; }
        }
        partial class BasicTemplateModel
        {
            /// <summary>
            /// The four strings start as string.Empty, not null, so they can be compared or
            /// concatenated at once; RecID starts at 0.
            /// </summary>
            public BasicTemplateModel()
            {
                ParID = string.Empty;
                TypeID = string.Empty;
                FullName = string.Empty;
                UserCode = string.Empty;
            }
            public int RecID { get; set; }
            public string ParID { get; set; }
            public string TypeID { get; set; }
            public string FullName { get; set; }
            public string UserCode { get; set; }

        }
        /// <summary>
        /// ShelfLife is held as a string, so any numeric use needs a parse by the caller.
        /// </summary>
        class PTypeShelfLife
        {
            public PTypeShelfLife()
            {

            }
            public string PTypeID { get; set; }
            public string ShelfLife { get; set; }
        }
        /// <summary>
        /// Because Success is the enum member with value 0, a freshly built ExecuteResult already
        /// reports ResCode Success, while ResMessage is null and ResData is default(T), until the
        /// fields are set.
        /// </summary>
        class ExecuteResult<T>
        {
            public ExecuteResult()
            {

            }
            public ResCodeEnum ResCode { get; set; }
            public string ResMessage { get; set; }
            /// <summary>
            /// IsEncryption is only a stored flag; nothing in these types reads it or changes
            /// ResData based on it.
            /// </summary>
            public bool IsEncryption { get; set; }
            public T ResData { get; set; }
        }
        /// <summary>
        /// ResModel has no properties of its own; its only member besides the constructor is the
        /// nested public Data class.
        /// </summary>
        class ResModel
        {
            public ResModel()
            {

            }

            /// <summary>
            /// All five members of Data are strings with no defaults, so any field left out stays
            /// null.
            /// </summary>
            public class Data
            {

                public Data()
                {

                }

                public string Url { get; set; }
                public string SignKey { get; set; }
                public string Apiparam { get; set; }
                public string Mobile { get; set; }
                public string ServiceId { get; set; }
            }
        }
        /// <summary>
        /// Only 0 and -1 are named; any other integer cast to ResCodeEnum gives a value that equals
        /// neither Success nor Fail.
        /// </summary>
        enum ResCodeEnum
        {
            Success = 0, Fail = -1
        }
    }
}
