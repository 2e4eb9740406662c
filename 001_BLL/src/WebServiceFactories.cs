using System;
using BLL.Interface;
using Newtonsoft.Json;
using RALMEVEL.HashObject;

namespace BLL
{
    /// <summary>Creates the business objects the phone web service calls.</summary>
    public static partial class BllFactory
    {
        public static AddBtypeBLL AddBtypeBLL() { return new AddBtypeBLL(); }
        public static BaseInterfaceBLL BaseInterfaceBLL() { return new BaseInterfaceBLL(); }
        public static Belrator_BTypeNoteBLL Belrator_BTypeNoteBLL() { return new Belrator_BTypeNoteBLL(); }
        public static Belrator_CustomerDal Belrator_CustomerDal() { return new Belrator_CustomerDal(); }
        public static Belrator_UserSignData Belrator_UserSignData() { return new Belrator_UserSignData(); }
        public static Belrator_UserKaoQin Belrator_UserKaoQin() { return new Belrator_UserKaoQin(); }
        public static Belrator_ExchangePrizeBillBLL ExchangePrizeBillBLL() { return new Belrator_ExchangePrizeBillBLL(); }
        public static GetBusinessInReport GetBusinessInReport() { return new GetBusinessInReport(); }
        public static GetDaySaleList GetDaySaleList() { return new GetDaySaleList(); }
        public static GetSerialTrack GetSerialTrack() { return new GetSerialTrack(); }
        public static GetStockReport GetStockReport() { return new GetStockReport(); }
        public static SubmitBill SubmitBill() { return new SubmitBill(); }
    }

    /// <summary>Creates the business objects the phone web service calls, one factory class each.</summary>
    public static partial class DALFactory
    {
        public static class BusinessBillListReportFactory
        {
            public static GetBusinessBillListReport GetBusinessBillListReport() { return new GetBusinessBillListReport(); }
        }

        public static class UploadImageFactory
        {
            public static UploadImage UploadImage() { return new UploadImage(); }
        }

        public static class UserSignDataFactory
        {
            public static Belrator_UserSignData Belrator_UserSignData() { return new Belrator_UserSignData(); }
        }

        public static class VipCardFactory
        {
            public static GetVipCard GetVipCard() { return new GetVipCard(); }
        }

        public static class WeChatBaseBllFactory
        {
            public static WeChatBaseBll WeChatBaseBll() { return new WeChatBaseBll(); }
        }

        public static class UplaodImageBase
        {
            /// <summary>The time as text: "1" asks for date and time, anything else for the date.</summary>
            public static string GetStringDateTime(ref DateTime time, string kind)
            {
                return time.ToString(kind == "1" ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
            }
        }
    }
}

namespace BLL.Config
{
    /// <summary>Creates the business objects the phone web service's query methods call.</summary>
    public static class ConfigFactory
    {
        public static AddBtypeBLL GetAddBtype() { return new AddBtypeBLL(); }
        public static GetApproved GetApprovedLog() { return new GetApproved(); }
        public static Belrator_UserSignData GetBelrator_UserSignData() { return new Belrator_UserSignData(); }
        public static GetGoodsNumber GetGetGoodsNumber() { return new GetGoodsNumber(); }
        public static GetVipCard GetGetVipCard() { return new GetVipCard(); }
        public static GetPriceTrack GetPriceTrack() { return new GetPriceTrack(); }
        public static GetSerialTrack GetSerialTrack() { return new GetSerialTrack(); }
    }

    public static class ResultCommon
    {
        /// <summary>The reply, as JSON text, to a request whose conditions are missing.</summary>
        public static string LakeCondition
        {
            get
            {
                HashObject ho = new HashObject();
                ho.Add("Success", "0");
                ho.Add("MsgType", "");
                ho.Add("Detail", "");
                ho.Add("ResData", "");
                return JsonConvert.SerializeObject(ho);
            }
        }
    }
}

namespace BLL.Interface
{
    public static class ToJsonFactory
    {
        public static string Instance(object value) { return JsonConvert.SerializeObject(value); }
    }

    public static class GetPtypeInfoBLLFactory
    {
        public static GetPtypeInfoBLL Instance() { return new GetPtypeInfoBLL(); }
    }

    public static class GetSaleReportFactory
    {
        public static GetSaleReport Instance() { return new GetSaleReport(); }
    }
}
