namespace EVTAVIA
{
    public partial class AjaxTableResult<T>
    {
        /// <summary>Whether the bills are the automatic account's (the shop bill list).</summary>
        public bool iszidong { get; set; }
    }
}
