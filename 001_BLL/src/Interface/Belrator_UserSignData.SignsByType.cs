using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_UserSignData
    {
        /// <summary>The user's signs of one sign type under the web service's name.</summary>
        public HashObject GetBaiduSignBySignType(GetBaiduSignBySignTypeRootObject model) { return GetListBySignType(model); }
    }
}
