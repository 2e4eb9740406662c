namespace EVTAVIA
{
    /// <summary>The web program's name for DBUtility.Common.JsonHelper (its static and instance members).</summary>
    public partial class JsonHelper : DBUtility.Common.JsonHelper
    {
    }
}
