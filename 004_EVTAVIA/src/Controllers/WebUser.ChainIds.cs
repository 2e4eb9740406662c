namespace EVTAVIA.Controllers
{
    public partial class WebUser
    {
        /// <summary>The distributor (store) code: the account set's company code.</summary>
        public string DistCode { get { return ZtCode; } }
        /// <summary>The user's id in the chain.</summary>
        public string ChainUID { get { return ID; } }
    }
}
