using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Manufacturing task list, and picking and completion bills entered for the account set's GM module.</summary>
    public partial class ManufactureBillQueryBLL
    {
        public HashObject GetManufactureTaskBillQueryOfBillList(GetManufactureTaskBillQueryOfBillList model) { return Ok(Edition(model).GetManufactureTaskBillQueryOfBillList(model)); }

        public HashObject SubmitPickBillDataByGraspGM(SubmitPickBillDataByGraspGM model) { return Ok(Edition(model).SubmitPickBillDataByGraspGM(model)); }

        public HashObject SubmitCompletionBillDataByGraspGM(SubmitCompletionBillDataByGraspGM model) { return Ok(Edition(model).SubmitCompletionBillDataByGraspGM(model)); }
    }
}
