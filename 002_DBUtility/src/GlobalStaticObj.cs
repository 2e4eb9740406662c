namespace DBUtility
{
    /// <summary>The names of the dispatch pages' procedures, tables and statements.</summary>
    public static class GlobalStaticObj
    {
        public static class _StoreProceduresNames
        {
            /// <summary>Checks the cars of the dispatch rows (their JSON list, quotes doubled).</summary>
            public const string P_ChangeDispatchCarEligibility = "exec P_ChangeDispatchCarEligibility '{0}'";
            /// <summary>Saves the dispatch rows' cars (their JSON list, quotes doubled).</summary>
            public const string P_SaveDispatchCar = "exec P_SaveDispatchCar '{0}'";
        }

        public static class _TableNames
        {
            public const string BelratorZENMEFENBill = "BelratorZENMEFENBill";
        }

        public static class _TableID
        {
            /// <summary>The dispatch pictures of a bill (its code and type, quotes doubled).</summary>
            public const string P_GetDispatchImgByVchcode = "select * from Belrator_DispatchImg where Vchcode='{0}' and BillType='{1}'";
            public const string P_GetDispatchGraspBeginDate = "P_GetDispatchGraspBeginDate";
            public const string P_GetCarInfoForDispatch = "P_GetCarInfoForDispatch";
        }
    }
}
