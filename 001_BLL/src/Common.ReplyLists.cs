using System.Collections.Generic;

namespace BLL
{
    public static partial class Common
    {
        /// <summary>A new empty list (the reply lists of the web service's status checks).</summary>
        public static List<T> CustomList<T>() { return new List<T>(); }

        /// <summary>A new reply entry.</summary>
        public static T CustomBase<T>() where T : new() { return new T(); }
    }
}
