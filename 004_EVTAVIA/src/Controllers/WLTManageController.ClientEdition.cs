namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The client edition of the signed-in user's account set.</summary>
        private string mClient { get { return EditionName; } }
    }
}
