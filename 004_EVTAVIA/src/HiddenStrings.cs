// Stand-ins for hidden-string tables of the web part (Tips, Resource, Resources.ResourceSystemManage,
// Md5Helper, Secret). Their texts are not in the first commit: each member returns its key unchanged
// (the digits of its name, or its name where the name is the key).
namespace EVTAVIA
{
    public static class Tips
    {
        public static string Info119141 => "119141";
        public static string Info240478 => "240478";
        public static string Info30570 => "30570";
        public static string Info360414 => "360414";
        public static string Info367243 => "367243";
        public static string Info377310 => "377310";
        public static string Info384835 => "384835";
        public static string Info384989 => "384989";
        public static string Info385047 => "385047";
        public static string Info385424 => "385424";
        public static string Info387877 => "387877";
        public static string Info388099 => "388099";
        public static string Info407521 => "407521";
        public static string Info407536 => "407536";
        public static string Info407848 => "407848";
        public static string Info408096 => "408096";
        public static string Info408105 => "408105";
        public static string Info408341 => "408341";
        public static string Info408382 => "408382";
        public static string Info408756 => "408756";
        public static string Info408797 => "408797";
        public static string Info409005 => "409005";
        public static string Info409036 => "409036";
        public static string Info409390 => "409390";
        public static string Info409564 => "409564";
        public static string Info409988 => "409988";
        public static string Info410144 => "410144";
        public static string Info412340 => "412340";
        public static string Info412363 => "412363";
        public static string Info412565 => "412565";
        public static string Info412574 => "412574";
        public static string Info412587 => "412587";
        public static string Info412602 => "412602";
        public static string Info420238 => "420238";
        public static string Info421122 => "421122";
        public static string Info421145 => "421145";
        public static string Info421168 => "421168";
        public static string Info421199 => "421199";
        public static string Info421250 => "421250";
        public static string Info421277 => "421277";
        public static string Info421314 => "421314";
        public static string Info423004 => "423004";
        public static string Info423888 => "423888";
        public static string Info425620 => "425620";
        public static string Info426528 => "426528";
        public static string Info428266 => "428266";
        public static string Info429166 => "429166";
        public static string Info430944 => "430944";
        public static string Info431874 => "431874";
        public static string Info434024 => "434024";
        public static string Info434932 => "434932";
        public static string Info436712 => "436712";
        public static string Info438400 => "438400";
        public static string Info438415 => "438415";
        public static string Info438428 => "438428";
        public static string Info81033 => "81033";
        public static string Info81229 => "81229";
        public static string Info83444 => "83444";
        public static string Info83841 => "83841";
    }

    public static class Resource
    {
        public const string ALL = "ALL";
        public const string CODE_DATE = "CODE_DATE";
        public const string CODE_NUMBER = "CODE_NUMBER";
        public const string CODE_PREFIX = "CODE_PREFIX";
        public const string FIRST_CODE_NUMBER = "FIRST_CODE_NUMBER";
        public const string IN_AND_OUT_TYPE_ALL = "IN_AND_OUT_TYPE_ALL";
        public const string MSG_SYS_OPERATEOK = "MSG_SYS_OPERATEOK";
        public const string MSG_SYS_PARAM_ERROR = "MSG_SYS_PARAM_ERROR";
        public const string PROMO_CODE_TYPE = "PROMO_CODE_TYPE";
        public const string SHORT_DATE = "SHORT_DATE";
        public const string UNIQUE_CODE_FORMAT = "UNIQUE_CODE_FORMAT";
        public static string GetString(string key) => key;
    }

    public static class Md5Helper
    {
        public static string AddressDes() => "AddressDes";
        public static string AddressNameDes() => "AddressNameDes";
        public static string CarLoadBillDetailBillId() => "CarLoadBillDetailBillId";
        public static string CarLoadBillDetailEnd() => "CarLoadBillDetailEnd";
        public static string CarLoadBillDetailHead() => "CarLoadBillDetailHead";
        public static string CarLoadBillDetailStatus() => "CarLoadBillDetailStatus";
        public static string CarLoadBillStatusCodeDes() => "CarLoadBillStatusCodeDes";
        public static string CarLoadBillStatusContentDes() => "CarLoadBillStatusContentDes";
        public static string EffectiveRows() => "EffectiveRows";
        public static string EffectiveRowsResponseMessage() => "EffectiveRowsResponseMessage";
        public static string FailResponseMessage() => "FailResponseMessage";
        public static string GetTheBestMatchCarBelratorcarloadbillSql() => "GetTheBestMatchCarBelratorcarloadbillSql";
        public static string LatitudeDes() => "LatitudeDes";
        public static string LogisticsTransportSaveAudit() => "LogisticsTransportSaveAudit";
        public static string LongitudeDes() => "LongitudeDes";
        public static string ModelOID() => "ModelOID";
        public static string NoTRuckLoadPlanResponseMessage() => "NoTRuckLoadPlanResponseMessage";
        public static string NumberModelOID() => "NumberModelOID";
        public static string SuccessResponseMessage() => "SuccessResponseMessage";
        public static string UserRequestExtCountSql() => "UserRequestExtCountSql";
        /// <summary>Appends one "label value" entry and its separator to the description.</summary>
        public static string Record(string des, string label, string value, string separator) => des + label + value + separator;
    }

    public static class Secret
    {
        public static string secretCB(int key) => key.ToString();
    }
}

namespace Resources
{
    public static class ResourceSystemManage
    {
        public static string Str159858 => "159858";
        public static string Str159859 => "159859";
        public static string Str159860 => "159860";
        public static string Str159863 => "159863";
        public static string Str159865 => "159865";
        public static string Str159866 => "159866";
        public static string Str159867 => "159867";
        public static string Str159868 => "159868";
        public static string Str159869 => "159869";
        public static string Str159872 => "159872";
        public static string Str159874 => "159874";
        public static string Str159876 => "159876";
        public static string Str159877 => "159877";
        public static string Str159878 => "159878";
        public static string Str159879 => "159879";
        public static string Str165839 => "165839";
    }
}
