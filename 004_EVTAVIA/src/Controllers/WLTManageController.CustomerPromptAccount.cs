namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The customer-prompt pages' account set and its edition.</summary>
        protected string strCUSNO { get { return DBName; } }
        protected string strSTTYPE { get { return EditionName; } }
    }
}
