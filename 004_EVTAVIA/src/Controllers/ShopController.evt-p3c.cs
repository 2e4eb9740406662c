namespace EVTAVIA.Controllers
{
    public partial class ShopController
    {
        /// <summary>The in/out bills' goods.</summary>
        private readonly HttpBillDal comdb = new HttpBillDal();

        /// <summary>The base data the bills' goods come from: the distribution bills' detail.</summary>
        private DBUtility.GraspBaseDataEnum GetBaseDataEnumCategory() { return DBUtility.GraspBaseDataEnum.VDistrBillD; }
    }
}
