using System.Collections.Generic;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// A8 release step between ERPA8Top_98_3 and ERPA8Top_99_3; adds nothing of its own.
    /// </summary>
    class ERPA8Top_99_2 : ERPA8Top_98_3
    {
        public ERPA8Top_99_2()
            : base()
        { }
    }

    /// <summary>
    /// First HH H5 release step; the HH line builds on ElnoRix_12_8 and this step adds nothing of its own.
    /// </summary>
    class HHERPH5_13_1 : ElnoRix_12_8
    {
        public HHERPH5_13_1()
            : base()
        { }
    }

    /// <summary>
    /// Key of three values compared by value, for grouping rows on three fields together.
    /// </summary>
    internal sealed class GroupKey3<T1, T2, T3>
    {
        public T1 Item1 { get; }
        public T2 Item2 { get; }
        public T3 Item3 { get; }

        public GroupKey3(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }

        public override bool Equals(object obj)
        {
            var other = obj as GroupKey3<T1, T2, T3>;
            return other != null && EqualityComparer<T1>.Default.Equals(Item1, other.Item1)
                && EqualityComparer<T2>.Default.Equals(Item2, other.Item2)
                && EqualityComparer<T3>.Default.Equals(Item3, other.Item3);
        }

        public override int GetHashCode()
        {
            return ((EqualityComparer<T1>.Default.GetHashCode(Item1) * 31) + EqualityComparer<T2>.Default.GetHashCode(Item2)) * 31
                + EqualityComparer<T3>.Default.GetHashCode(Item3);
        }
    }

    public abstract partial class BaseWEBEditionName
    {
        public partial class PTypePlanData
        {
            public string BillNo { get; set; }
            public string InfoCode { get; set; }
            public string InfoClassCode { get; set; }
            public bool NeedDeliver { get; set; }
        }
    }
}
