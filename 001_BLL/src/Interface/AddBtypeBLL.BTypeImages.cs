using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class AddBtypeBLL
    {
        /// <summary>The customer's pictures.</summary>
        public HashObject GetBTypeImageList(LookBtypeImageRootObject model) { return Ok(Edition(model).GetBTypeImageList(model)); }
    }
}
