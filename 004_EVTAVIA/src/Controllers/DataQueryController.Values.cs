namespace EVTAVIA.Controllers
{
    public partial class DataQueryController
    {
        /// <summary>
        /// Stand-in for the controller's hidden-string getter: its texts are not in the first
        /// commit, so each read returns its key unchanged, as text.
        /// </summary>
        private static string S(int key) => key.ToString();

        /// <summary>The outcome flag of the card-gate replies (SystemCore.Fail on failure).</summary>
        private const string Success = SystemCore.Success;
    }
}
