using System;
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

// The phone web service's calls that hand the request model (its account set: DbName,
// EditionName) to the account set's edition or data layer.
namespace BLL.Interface
{
    public abstract partial class ApprovedBLL
    {
        /// <summary>The audit reasons of a bill.</summary>
        public HashObject GetAndits(GetAnditsRootObject model)
        {
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetAndits(model));
        }
    }

    public partial class Belrator_UserSignData
    {
        /// <summary>The customer's last sign-ins.</summary>
        public HashObject GetBTypeLastBaiduSign(GetBtypeLastSign model) { return Reply(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetBTypeLastBaiduSign(model)); }

        /// <summary>The users' sign-in totals (mileage, service and travel times) between the dates.</summary>
        public HashObject GetSignTotalData(GetSignTotalDataObject model) { return Reply(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetSignTotalData(model)); }

        private static HashObject Reply(DataTable dt) { return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", dt); }
    }

    public partial class UpdateWltDatabase
    {
        /// <summary>The data-package update of the account set: "0" (success) when it is done, else "1" (data status error).</summary>
        public string UpdateWltDatabaseFactory(UpdateWltDatabaseRootObject model) { return Edition(model).UpdateWltDatabase(model) ? "0" : "1"; }
    }

    public partial class GetSerialTrack
    {
        public HashObject GetSerialStock(GetSerialStockRootObject model) { return Ok(Edition(model).GetSerialStock(model.DbName, model.STypeID_, model.KTypeID_, model.PTypeID_)); }
    }

    /// <summary>Membership cards; the card query is declared on the base class because it carries the class's name.</summary>
    public abstract class VipCardBLL : WebServiceBLL
    {
        public HashObject GetVipCard(GetVipCardRootObject model)
        {
            int count = 0;
            DataTable dt = Edition(model).GetVipCard(model.DbName, model.VipCardCode, model.VipCardName, model.VipCardPhone, model.BeginDate, model.EndDate, model.STypeID_, model.CardType, model.CardZT, ref count, NewPageSize, PageIndex(model.CountNub));
            return Ok(new HashObject { { "Count", count }, { "List", dt } });
        }

        protected static int PageIndex(string countNub) { int page; return int.TryParse(countNub, out page) ? page : 0; }
    }

    public partial class GetVipCard
    {
        /// <summary>The card's recharges between the dates, a page of them.</summary>
        public HashObject GetVipCardRecharge(VipCardRechargeObject model)
        {
            int count = 0;
            DataTable dt = Edition(model).GetVipCardRecharge(model.DbName, model.VipCardID, model.LoginId, model.BeginDate, model.EndDate, ref count, NewPageSize, PageIndex(model.CountNub));
            return Ok(new HashObject { { "Count", count }, { "List", dt } });
        }

        /// <summary>The card's purchases between the dates, a page of them.</summary>
        public HashObject GetVipCardConsumption(VipCardConsumptionObject model)
        {
            int count = 0;
            DataTable dt = Edition(model).GetVipCardConsumption(model.DbName, model.VipCardID, model.LoginId, model.BeginDate, model.EndDate, ref count, NewPageSize, PageIndex(model.CountNub));
            return Ok(new HashObject { { "Count", count }, { "List", dt } });
        }
    }

    public abstract partial class GoodsNumberBLL
    {
        public HashObject GetGoodsNumberTrack(GetGoodsNumberTrackRootObject model) { return Ok(Edition(model).GetGoodsNumberTrack(model)); }
    }

    public partial class GetBusinessBillListReport
    {
        /// <summary>The attachments of a bill of the business history.</summary>
        public DataTable GetBillLookFujin(GetBillLookFujinObject model) { return GetBillLookFujin(model.EditionName, model.DbName, model.BillNumberID); }
    }

    /// <summary>Documents and their classes; the list is declared on the base class because it carries the class's name.</summary>
    public abstract class DocumentsBLL : WebServiceBLL
    {
        public HashObject GetDocuments(Model.JsonClass.GetDocuments model) { return Ok(Edition(model).GetDocuments(model.DbName, model.ClassID, model.Condition, model.CountNub)); }
    }

    public class GetDocuments : DocumentsBLL
    {
        public HashObject GetDocumentClass(GetDocumentClass model) { return Ok(Edition(model).GetDocumentClass(model)); }
    }

    public partial class GetGraspBillFiles
    {
        /// <summary>The attachments of an order, draft or posted bill.</summary>
        public HashObject GetGraspBillFileList(GraspBillFileList model) { return Ok(Edition(model).GetGraspBillFileList(model)); }

        /// <summary>One attachment of a bill.</summary>
        public HashObject GetGraspBillFile(GraspBillFile model)
        {
            return Ok(Edition(model).GetGraspBillFile(model.DbName, model.IsBusiness, model.LoginID, model.BillID, model.BillType, model.BillTypeID, model.FileID));
        }
    }

    /// <summary>Comments on uploaded photos.</summary>
    public class Belrator_UpLoadImage_Reply : WebServiceBLL
    {
        public HashObject SubmitPhotoReply(PhotoReply model) { return Done(Edition(model).SubmitPhotoReply(model)); }
        public HashObject GetPhotoReplyList(PhotoReplyList model) { return Ok(Edition(model).GetPhotoReplyList(model)); }
    }

    public partial class WeChatBaseBll
    {
        /// <summary>Today's copied-bill summary of the dates.</summary>
        public DataTable GetReportDaySumMary(ReportDaySumObject model) { return BasePhoneInterface.GetPhoneInterface(model.EditionName).GetReportDaySumMary(model); }
    }

    /// <summary>A search of the image upload: read as its rows, or as whether it found any.</summary>
    public sealed class FoundRows
    {
        private readonly DataTable table;
        public FoundRows(DataTable table) { this.table = table; }
        public static implicit operator bool(FoundRows rows) { return rows.table.Rows.Count > 0; }
        public static implicit operator DataTable(FoundRows rows) { return rows.table; }
    }

    /// <summary>The phone's image upload of bills (syid: the account set's edition, accid: its database).</summary>
    public partial class UploadImageData
    {
        private static BasePhoneInterface Of(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }

        public bool SearchUploadImageInfo(string EditionName, string DbName, string userToken) { return Of(EditionName).SearchUploadImageInfo(DbName, userToken).Rows.Count > 0; }
        public FoundRows SearchBillInfo(string EditionName, string DbName, string key) { return new FoundRows(Of(EditionName).SearchBillInfo(DbName, key)); }
        public bool SearchBillAccInfo(string EditionName, string DbName, string userToken) { return Of(EditionName).SearchBillAccInfo(DbName, userToken).Rows.Count > 0; }
        public bool SearchAccImageInfo(string EditionName, string DbName, string userToken) { return Of(EditionName).SearchAccImageInfo(DbName, userToken).Rows.Count > 0; }
        public int InsertUploadImage(string EditionName, string DbName, Model.UploadImage model) { return Of(EditionName).InsertUploadImage(DbName, model); }
        public int InsertUploadImageList(string EditionName, string DbName, Model.UploadImage_list model) { return Of(EditionName).InsertUploadImageList(DbName, model); }

        /// <summary>The account set's uniqueness record.</summary>
        public HashObject ZtUnique(string EditionName, string DbName) { return Ok(Of(EditionName).ZtUnique(DbName)); }
    }

    public partial class SubmitBill
    {
        /// <summary>Saves the submitted expense bill (its JSON) in the account set.</summary>
        public bool NewSaveSubmitBill(SubmitMoneyBillModel model) { return BasePhoneInterface.GetPhoneInterface(model.EditionName).NewSaveSubmitBill(model); }

        /// <summary>Records a notice place (the manager-approval time notice) on the program's database.</summary>
        public bool X_InsertPlace(int type, string state, string userId, string upId, int placeId, string sender, bool isSystem, string remark)
        {
            new DBUtility.DbHelperSQL().RunProcedure("X_InsertPlace", new { type, state, userId, upId, placeId, sender, isSystem, remark });
            return true;
        }
    }
}

namespace BLL
{
    public static partial class DALFactory
    {
        public static class DocumentsFactory
        {
            public static BLL.Interface.GetDocuments GetDocuments() { return new BLL.Interface.GetDocuments(); }
        }

        public static class UploadImageReplyFactory
        {
            public static BLL.Interface.Belrator_UpLoadImage_Reply UploadImage_Reply() { return new BLL.Interface.Belrator_UpLoadImage_Reply(); }
        }
    }
}
