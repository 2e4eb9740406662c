namespace Model
{
    /// <summary>The SQL of the shop pages' call planning (ShopController), run on the user's account set.</summary>
    public class m_Ba_Cacheinfo
    {
        public static class QueryCategory
        {
            /// <summary>The customers (BType) to visit whose name or code holds @SearchInfo (all when empty), rows @start to @end.</summary>
            public const string LodeDataForCallPlanning = "SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY BtypeID) AS RowNo, BtypeID AS BtypeId, BtypeName, EnCode, Area, VisitDay FROM BType WITH(NOLOCK)"
                + " WHERE ISNULL(@SearchInfo,'')='' OR BtypeName LIKE '%'+@SearchInfo+'%' OR EnCode LIKE '%'+@SearchInfo+'%') t WHERE RowNo BETWEEN @start AND @end";

            /// <summary>How many customers LodeDataForCallPlanning matches.</summary>
            public const string LodeDataForCallPlanningTotal = "SELECT COUNT(1) FROM BType WITH(NOLOCK) WHERE ISNULL(@SearchInfo,'')='' OR BtypeName LIKE '%'+@SearchInfo+'%' OR EnCode LIKE '%'+@SearchInfo+'%'";

            /// <summary>The salesmen.</summary>
            public const string LodeByCallPlanning = "SELECT EtypeID, EtypeName FROM Etype WITH(NOLOCK) ORDER BY EtypeID";

            /// <summary>The salesman @EtypeID.</summary>
            public const string LodeByCallPlanningTwo = "SELECT EtypeID, EtypeName FROM Etype WITH(NOLOCK) WHERE EtypeID=@EtypeID";
        }
    }
}
