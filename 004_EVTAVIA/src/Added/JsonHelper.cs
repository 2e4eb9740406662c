namespace EVTAVIA
{
    /// <summary>The web program's name for DBUtility.Common.JsonHelper (its static and instance members).</summary>
    public class JsonHelper : DBUtility.Common.JsonHelper
    {
    }
}
