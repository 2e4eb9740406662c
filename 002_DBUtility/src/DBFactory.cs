namespace DBUtility
{
    public static partial class DBFactory
    {
        /// <summary>The edition class of an account set, by its EditionName (the one edition factory).</summary>
        public static PhoneInterface.BasePhoneInterface GetDBHelper(string editionName) { return PhoneInterface.BasePhoneInterface.GetPhoneInterface(editionName); }
    }
}
