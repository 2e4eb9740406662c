/*
 * Runs a query built from resource strings, a value from wltver.RalmevelGetVerText and a file
 * name, then grades how long ago a time stored in the first returned row was. A primary time
 * column decides the result when it holds text; otherwise a second column with its own threshold
 * is used. One of four result strings is returned, or an empty string when no row comes back.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
namespace DBUtility.PhoneInterface
{
    public partial class NEWBelrator_VirtualData
    {
        public string PDAChecked(Model.JsonClass.PDACheckedModel model, string VirtualName)
        {
            string ReturnStr = "";
            string co_key = wltver.RalmevelGetVerText(WLTPubClass.PCHardWareInfo, Singletons.StringResources.GetString(174538));
            string key = "";
            string filename = Singletons.StringResources.GetString(2078432);
            if (string.IsNullOrEmpty(VirtualName) == false)
            {
                // A non-empty VirtualName is wrapped between two resource strings and appended to
                // the base file name.
                filename = string.Concat(filename, Singletons.StringResources.GetString(188484), VirtualName, Singletons.StringResources.GetString(50560));
            }
            // co_key is spliced into the format text itself, while filename is passed as the
            // format argument.
            key = string.Format(string.Concat(Singletons.StringResources.GetString(11808922), co_key, Singletons.StringResources.GetString(50560)), filename);
            System.Data.DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(Singletons.StringResources.GetString(48477)).PhoneDbHelper.Query(key).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (string.IsNullOrEmpty(dt.Rows[0][Singletons.StringResources.GetString(188406)].ToString()) == false)
                {
                    // Elapsed time is measured against the local clock; a value Convert.ToDateTime
                    // cannot parse throws instead.
                    TimeSpan ts = DateTime.Now.Subtract(Convert.ToDateTime(dt.Rows[0][Singletons.StringResources.GetString(188406)].ToString()));
                    // Ticks are 100-nanosecond units, so a threshold of 600,000,000 would mean one
                    // minute.
                    if (ts.Ticks > Singletons.IntConstants.GetInt(289904))
                    {
                        ReturnStr = Singletons.StringResources.GetString(11809098);
                    }
                    else
                    {
                        ReturnStr = Singletons.StringResources.GetString(11809117);
                    }
                }
                else
                {
                    // An empty value in this fallback column also makes Convert.ToDateTime throw.
                    TimeSpan ts = DateTime.Now.Subtract(Convert.ToDateTime(dt.Rows[0][Singletons.StringResources.GetString(11809138)].ToString()));
                    if (ts.Ticks > Singletons.IntConstants.GetInt(289912))
                    {
                        ReturnStr = Singletons.StringResources.GetString(11809167);
                    }
                    else
                    {
                        ReturnStr = Singletons.StringResources.GetString(11809190);
                    }
                }
            }
            // Stays empty when the query returns no rows.
            return ReturnStr;
        }
    }
}
