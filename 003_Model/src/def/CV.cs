namespace Model.def
{
    /// <summary>
    /// Stand-in for the named constants of a library that is not shipped (the phone web service's
    /// colligate-sale lookup reads them). Their values are not in the first commit: like the
    /// hidden-value stand-ins, each constant holds its own name unchanged.
    /// </summary>
    public static class CV
    {
        public static class AuthStr
        {
            public const string PW = "PW";
            public const string gbtwip = "gbtwip";
        }

        public static class OutDockBillKey
        {
            public const string SD = "SD";
            public const string DELIVER_EnterValue = "DELIVER_EnterValue";
        }

        public static class Oper
        {
            public const string GK = "GK";
        }

        public static class InPutKey
        {
            public const string SC = "SC";
        }

        public static class NumberStr
        {
            public const string VVV16 = "VVV16";
        }

        public static class EquipID
        {
            public const string TruckLineClient = "TruckLineClient";
        }

        public static class SystemConfigParam
        {
            public const string DefaultSystemParam = "DefaultSystemParam";
        }
    }
}
