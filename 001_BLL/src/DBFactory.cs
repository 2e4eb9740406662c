namespace BLL
{
    /// <summary>The business layer's factory: the base-data lookups, and the edition class (DBUtility.DBFactory's).</summary>
    public static class DBFactory
    {
        public static DBUtility.GraspBaseData CreateGraspBaseDataManage() { return new DBUtility.GraspBaseData(); }

        /// <summary>The edition class of an account set, by its EditionName.</summary>
        public static DBUtility.PhoneInterface.BasePhoneInterface GetDBHelper(string editionName) { return DBUtility.DBFactory.GetDBHelper(editionName); }
    }
}
