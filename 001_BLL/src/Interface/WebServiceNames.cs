using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    // The business objects under the names the phone web service creates them by.
    public class BTypeSignDataDal : GetBtypeSignDataBLL { }
    public class InsertVipCardDal : InsertVipCardBLL { }
    public class PtypeCollectionDal : PtypeCollectionBLL { }
    public class VipCardRechargeDal : GetVipCard { }
    public class LoginIFa : LoginIF { }
    public class Pigeoner : Pigeon { }
    public class GetCostReporta : GetCostReport { }

    public partial class InsertVipCardBLL
    {
        public string GetInsertVip(string DbName, string EditionName, Model.InsertVip back) { return InsertVipCard(DbName, EditionName, back); }
    }

    public partial class PtypeCollectionBLL
    {
        public HashObject GetAddPtypeCollection(PtypeCollectionAddObject model) { return AddBelrator_PtypeCollection(model); }
    }

    public partial class Pigeon
    {
        public bool GetDataCount(string DbName, Model.Pigeon model) { return Exists(DbName, model); }
        public bool UpdatePigeon(string DbName, Model.Pigeon model) { return Update(DbName, model); }
    }

    public partial class TodayData
    {
        public HashObject GetAList(TodayDataaRootObject model) { return TodayyData(model); }
    }

    public partial class MyCustomerNetworkBLL
    {
        public int SavaMyCustomerNetwork(string DbName, Model.MyCustomerNetwork model) { return Add(DbName, model); }
        public int SaveMyCustomerCommunicate(string DbName, Model.MyCustomerCommunicate model) { return MyCustomerCommunicateAdd(DbName, model); }
    }

    /// <summary>The expense (cost) report.</summary>
    public class GetCostReport : WebServiceBLL
    {
        public HashObject GetCostReportInfo(GetCostReportRootObject model) { return Ok(Edition(model).GetCostReport(model)); }
    }

    /// <summary>The day's top sales of the account set (the edition's today-sale figures).</summary>
    public class GetSaleInfo : WebServiceBLL
    {
        public HashObject GetSaleTopDataByDateRange(GetSaleTopDataListRootObject model) { return Ok(Edition(model).GetTodaySaleInfo(model)); }
    }

    public partial class GetVipCard
    {
        /// <summary>A membership card recharge bill, saved in the account set named by the request.</summary>
        public HashObject GetVipCardRecharge(string CodeWord, string EditionName, string DbName, string VipCardCode, string WithChange, string ManualNumber, string BTypeID,
            string DepartmentCode, string EmployeeCode, string ClassCode, string ReckonTime, string PayMethodID, string RechargeRemark)
        {
            return Ok(BaseQueryCheck(EditionName).VipCardRecharge(DbName, new { VipCardCode, WithChange, ManualNumber, BTypeID, DepartmentCode, EmployeeCode, ClassCode, ReckonTime, PayMethodID, RechargeRemark }));
        }
    }

    public partial class Belrator_CustomerDal
    {
        public ReturnList VisitNotSign(VisitNotSign model) { return GetVisitNotSign(model); }

        /// <summary>The customers the user is to visit, a page of them.</summary>
        public HashObject GetBSignList(string CodeWord, string EditionName, string DbName, int BTypeID, int PagedCount, int PageIndex, int YfMethod)
        {
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", PhoneInterface(EditionName).GetBSignList(DbName, BTypeID, PagedCount, PageIndex, YfMethod));
        }
    }

    public partial class Belrator_EmBaiCusPlann
    {
        /// <summary>The user's visit plan of the day.</summary>
        public HashObject GetVisit(string CodeWord, string EditionName, string DbName, string LoginName) { return Ok(PhoneInterface(EditionName).GetVisit(DbName, LoginName)); }
    }
}

namespace BLL.Implementation
{
    // The business objects of the older phone service (GTAndroid) under their implementation names.
    public class GetSaleInfo : BLL.Interface.GetSaleInfo { }
    public class LoginBLL : BLL.Interface.LoginIF { }
    public class MyCustomerNetworkBLL : BLL.Interface.MyCustomerNetworkBLL { }
    public class Belrator_EmBaiCusPlann : BLL.Interface.Belrator_EmBaiCusPlann { }
}
