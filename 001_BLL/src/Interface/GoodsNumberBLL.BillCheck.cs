using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class GoodsNumberBLL
    {
        /// <summary>Checks the goods numbers of a bill's rows.</summary>
        public HashObject GetBillPTypeCheckGoodsNumber(BillPTypeCheckGoodsNumber model) { return Ok(Edition(model).BillPTypeCheckGoodsNumber(model)); }
    }
}
