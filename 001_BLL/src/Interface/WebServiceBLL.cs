using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// The business objects the phone web service calls that hand a request model to the account
    /// set's edition (BasePhoneInterface.GetPhoneInterface by EditionName) and reply with the
    /// phone's standard reply (Success, MsgType, Detail, ResData).
    /// </summary>
    public abstract class WebServiceBLL : BaseInterfaceBLL
    {
        protected static BasePhoneInterface Edition(PubInterModel model) { return BasePhoneInterface.GetPhoneInterface(model.EditionName); }

        protected static HashObject Ok(object data) { return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", data); }

        protected static HashObject Done(bool ok) { return SetSucessHashObject(CreateStandardHashObject(), ok ? "1" : "0", "", "", ""); }
    }

    /// <summary>Manufacturing: picking, completion, workshops and cost prices.</summary>
    public partial class ManufactureBillQueryBLL : WebServiceBLL
    {
        public HashObject GetBillHeadBusineTypeList(GetBillHeadBusineTypeList model) { return Ok(Edition(model).GetBillHeadBusineTypeList(model)); }
        public HashObject GetManufactureBillQueryOfBillHead(GetManufactureBillQueryOfBillHead model) { return Ok(Edition(model).GetManufactureBillQueryOfBillHead(model)); }
        public HashObject GetManufactureBillQueryOfBillBody(GetManufactureBillQueryOfBillBody model) { return Ok(Edition(model).GetManufactureBillQueryOfBillBody(model)); }
        public HashObject GetManufactureTaskBillQueryOfBillHead(GetManufactureTaskBillQueryOfBillHead model) { return Ok(Edition(model).GetManufactureTaskBillQueryOfBillHead(model)); }
        public HashObject GetManufactureTaskBillQueryOfBillBody(GetManufactureTaskBillQueryOfBillBody model) { return Ok(Edition(model).GetManufactureTaskBillQueryOfBillBody(model)); }
        public HashObject GetPTypeCostPriceData(GetPTypeCostPriceData model) { return Ok(Edition(model).GetPTypeCostPriceData(model)); }
        public HashObject GetWorkShopList(GetWorkShopList model) { return Ok(Edition(model).GetWorkShopList(model)); }
        public HashObject SubmitPickBillData(SubmitPickBillData model) { return Ok(Edition(model).SubmitPickBillData(model)); }
        public HashObject SubmitCompletionBillData(SubmitCompletionBillData model) { return Ok(Edition(model).SubmitCompletionBillData(model)); }
    }

    /// <summary>Mobile payment; the data layer talks to the payment gateway.</summary>
    public partial class Belrator_GraspPayAccount : WebServiceBLL
    {
        private readonly Belrator_GraspPayAccountDAL dal = new Belrator_GraspPayAccountDAL();

        public HashObject GetGraspPayQrCode(GetGraspPayQrCode model)
        {
            string success = "0", msgType = "", detail = "";
            Dictionary<string, object> data = dal.GetGraspPayQrCode(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, data);
        }

        public HashObject GetGraspPayQrCodePayStatus(GetGraspPayQrCodePayStatus model)
        {
            string success = "0", msgType = "", detail = "";
            Dictionary<string, object> data = dal.GetGraspPayQrCodePayStatus(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, data);
        }

        public HashObject SubmitGraspPayMultiBillShare(SubmitGraspPayMultiBillShare model)
        {
            string success = "0", msgType = "", detail = "";
            dal.SubmitGraspPayMultiBillShare(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, "");
        }

        public HashObject SubmitGraspPayScanRefund(SubmitGraspPayScanRefund model)
        {
            string success = "0", msgType = "", detail = "";
            Dictionary<string, object> data = dal.SubmitGraspPayScanRefund(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, data);
        }
    }

    public class GetGraspHHMonthPeriodBLL : WebServiceBLL
    {
        public HashObject GetGraspHHMonthPeriod(GetGraspHHMonthPeriod model) { return Ok(Edition(model).GetGraspHHMonthPeriod(model)); }
    }

    /// <summary>Expense bills: entry, images, audit details, status and repeal.</summary>
    public partial class MoneyBill : WebServiceBLL
    {
        public HashObject SubmitMoneyBill(SubmitMoneyBillModel model)
        {
            string success = "0", msgType = "", detail = "";
            Edition(model).SubmitMoneyBill(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, "");
        }

        public HashObject SubmitRepealMoneyBill(GetMbImage_GetMbAuditDetail_SubmitRepealMb model)
        {
            string success = "0", msgType = "", detail = "";
            Edition(model).SubmitRepealMoneyBill(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, "");
        }

        public HashObject GetMoneyBillStatus(BillStatusRequestModel model)
        {
            string success = "0", msgType = "", detail = "";
            DataTable dt = Edition(model).GetMoneyBillStatus(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, dt);
        }

        public HashObject GetMoneyBillImage(GetMbImage_GetMbAuditDetail_SubmitRepealMb model) { return Ok(Edition(model).GetMoneyBillImage(model)); }
        public HashObject GetMoneyBillAuditDetail(GetMbImage_GetMbAuditDetail_SubmitRepealMb model) { return Ok(Edition(model).GetMoneyBillAuditDetail(model)); }
    }

    /// <summary>Serial numbers: bill rows, stock, bills and tracks.</summary>
    public partial class GetSerialTrack : WebServiceBLL
    {
        public HashObject BillBodyGetPTypeSerial(BillBodyGetPTypeSerialObject model) { return Ok(Edition(model).BillBodyGetPTypeSerial(model)); }
        public HashObject BillBodyPTypeCheckSerial(BillBodyPTypeCheckSerialObject model) { return Ok(Edition(model).BillBodyPTypeCheckSerial(model)); }
        public HashObject BillHeadGetPTypeBySerial(BillHeadGetPTypeBySerialRootObject model) { return Ok(Edition(model).BillHeadGetPTypeBySerial(model)); }
        public HashObject GetSerialBill(GetSerialBillRootObject model) { return Ok(Edition(model).GetSerialBill(model)); }
        public HashObject GetSerialTrackOnLine(GetSerialTrackOnLineRootObject model) { return Ok(Edition(model).GetSerialTrackOnLine(model)); }
    }

    public class GetPriceTrack : WebServiceBLL
    {
        public HashObject GetPriceTrackOnLine(GetPriceTrackOnLineRootObject model) { return Ok(Edition(model).GetPriceTrackOnLine(model)); }
    }

    /// <summary>Goods numbers; the query is declared on the base class because it carries the class's name.</summary>
    public class GetGoodsNumber : GoodsNumberBLL { }

    public abstract partial class GoodsNumberBLL : WebServiceBLL
    {
        public HashObject GetGoodsNumber(GetGoodsNumberRootObject model) { return Ok(Edition(model).GetGoodsNumber(model)); }
    }

    public partial class GetVipCard : VipCardBLL
    {
        public HashObject GetVipCardTypeList(GetGetVipCardTypeListObject model) { return Ok(Edition(model).GetVipCardTypeList(model)); }
    }

    /// <summary>Balance sheet and income statement.</summary>
    public partial class GetOneBossReport : WebServiceBLL
    {
        public HashObject GetBalanceSheetReport(GetBalanceSheetReport model) { return Ok(Edition(model).GetBalanceSheetReport(model)); }
        public HashObject GetIncomeStatementReport(GetIncomeStatementReport model) { return Ok(Edition(model).GetIncomeStatementReport(model)); }
    }

    public partial class BillPosting : WebServiceBLL
    {
        public HashObject GetBillCode(GetBillCodeModel model) { return Ok(Edition(model).GetBillCode(model)); }
        public HashObject GetDispatchBillDetail(GetDispatchBillDetailObject model) { return Ok(Edition(model).GetDispatchBillDetail(model)); }
    }

    public class GetUserPlatformReportFieldDataBLL : WebServiceBLL
    {
        public HashObject GetUserPlatformReportFieldData(GetUserPlatformReportFieldDataObject model) { return Ok(Edition(model).GetUserPlatformReportFieldData(model)); }
    }

    public class Belrator_ExchangePrizeBillBLL : WebServiceBLL
    {
        public HashObject SubmitExchangePrizeBill(SubmitExchangePrizeBillObject model) { return Done(Edition(model).SubmitExchangePrizeBill(model)); }
    }

    /// <summary>Customer checks and workbench data.</summary>
    public partial class AddBtypeBLL : WebServiceBLL
    {
        public HashObject GetCheckPhoneBType(GetCheckPhoneBTypeObject model) { return Ok(Edition(model).GetCheckPhoneBType(model)); }
        public HashObject GetBTypeLendPTypeReport(GetBTypeLendPTypeReportObject model) { return Ok(Edition(model).GetBTypeLendPTypeReport(model)); }
        public HashObject GetWorkBenchBTypeColligateData(GetWorkBenchBTypeColligateDataObject model) { return Ok(Edition(model).GetWorkBenchBTypeColligateData(model)); }
        public HashObject SubmitWorkBenchUnfinishedReason(SubmitWorkBenchUnfinishedReasonObject model) { return Done(Edition(model).SubmitWorkBenchUnfinishedReason(model)); }
    }

    /// <summary>Sales and collections per employee; the query is declared on the base class because it carries the class's name.</summary>
    public class GetEmpSaleCollectionReport : EmpSaleCollectionReportBLL { }

    public abstract class EmpSaleCollectionReportBLL : WebServiceBLL
    {
        public HashObject GetEmpSaleCollectionReport(EmpSaleCollectionReportModel model)
        {
            string sumSaleTotal = "0", sumCollectionTotal = "0", sumARTotal = "0";
            DataTable dt = Edition(model).GetEmpSaleCollectionReport(model, ref sumSaleTotal, ref sumCollectionTotal, ref sumARTotal);
            HashObject data = CreateStandardHashObject();
            data.Add("SumSaleTotal", sumSaleTotal);
            data.Add("SumCollectionTotal", sumCollectionTotal);
            data.Add("SumARTotal", sumARTotal);
            data.Add("List", dt);
            return Ok(data);
        }
    }
    /// <summary>Attendance teams, audit types, attendance audit bills and expense types (DBUtility.PhoneInterface.Belrator_UserKaoQin).</summary>
    public partial class Belrator_UserKaoQin : WebServiceBLL
    {
        private readonly DBUtility.PhoneInterface.Belrator_UserKaoQin dal = new DBUtility.PhoneInterface.Belrator_UserKaoQin();

        public HashObject GetAttendanceTeamList(GetAttendanceTeamListModel model) { return Ok(dal.GetAttendanceTeamList(model)); }
        public HashObject GetAttendanceTeamSetAndTimeList(GetAttendanceTeamSetAndTimeListModel model) { return Ok(dal.GetAttendanceTeamSetAndTimeList(model)); }
        public HashObject GetAttendanceAuditVehicleList(GetAttendanceAuditVehicleListModel model) { return Ok(dal.GetAttendanceAuditVehicleList(model)); }
        public HashObject GetAttendanceAuditTypeList(GetAttendanceAuditTypeListModel model) { return Ok(dal.GetAttendanceAuditTypeList(model)); }
        public HashObject GetAttendanceAuditTypeSet(GetAttendanceAuditTypeSetModel model) { return Ok(dal.GetAttendanceAuditTypeSet(model)); }
        public HashObject GetMoneyTypeList(GetMoneyTypeListModel model) { return Ok(dal.GetMoneyTypeList(model)); }
        public HashObject GetMoneyTypeAuditUserList(GetMoneyTypeAuditUserListModel model) { return Ok(dal.GetMoneyTypeAuditUserList(model)); }
        public HashObject GetUserKaoQinAuditBillImage(GetUserKaoQinAuditBillImageObject model) { return Ok(dal.GetUserKaoQinAuditBillImage(model)); }
        public HashObject GetUserKaoQinAuditBillAuditDetail(GetUserKaoQinAuditBillImageObject model) { return Ok(dal.GetUserKaoQinAuditBillAuditDetail(model)); }
        public HashObject SubmitUserKaoQinAuditBill(SubmitUserKaoQinAuditBillObject model) { return Done(dal.SubmitUserKaoQinAuditBill(model)); }
        public HashObject SubmitRepealUserKaoQinAuditBill(GetUserKaoQinAuditBillImageObject model) { return Ok(dal.SubmitRepealUserKaoQinAuditBill(model)); }
    }
    /// <summary>Builds the phone's local SQLite file of goods stocks for the account set.</summary>
    public class DownLoadGoodsStocksDBBLL : WebServiceBLL
    {
        public HashObject DownLoadGoodsStocksDB(PubInterModel model)
        {
            string folder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "App_Data", "GoodsStocksDB");
            System.IO.Directory.CreateDirectory(folder);
            string file = model.DbName + ".db";
            bool ok = Edition(model).DownLoadGoodsStocksDB(model, "Data Source=" + System.IO.Path.Combine(folder, file));
            return SetSucessHashObject(CreateStandardHashObject(), ok ? "1" : "0", "", "", ok ? "App_Data/GoodsStocksDB/" + file : "");
        }
    }
    /// <summary>The next automatic code of a base-data field of the account set.</summary>
    public class GetBaseInfoAutoCodeBLL : WebServiceBLL
    {
        public HashObject GetBaseInfoAutoCode(GetBaseInfoAutoCodeObject model) { return Ok(Edition(model).GetBaseInfoAutoCode(model.DbName, model.EditionName, model.BaseInfo)); }
    }
    /// <summary>Uploaded images, notices and the phone desktop's counts of open work.</summary>
    public partial class UploadImageData : WebServiceBLL
    {
        public HashObject GetDesktopUndoneMessage(GetDesktopUndoneMessage model)
        {
            string noticeBills = "";
            DataTable dt = Edition(model).GetDesktopUndoneMessage(model, ref noticeBills);
            HashObject data = CreateStandardHashObject();
            data.Add("NoticeBills", noticeBills);
            data.Add("List", dt);
            return Ok(data);
        }
    }
    /// <summary>Customer visits and visit reports.</summary>
    public partial class Belrator_EmBaiCusPlann : WebServiceBLL
    {
        public HashObject GetBTypeVisitReport(GetCustomerVisitReportModel model) { return Ok(new DBUtility.PhoneInterface.Belrator_UserKaoQin().GetCustomerVisitReportByBType(model)); }
    }

    /// <summary>The visit business object under the name the web service creates it by.</summary>
    public class Belrator_EmBaiCusPlannDal : Belrator_EmBaiCusPlann
    {
    }
}
