using System.Collections.Generic;
using static Model.Web_Query;
using Newtonsoft.Json.Linq;

namespace DBUtility.WEBEditionName
{
    // The web page's batch of customer records (WLTManageController.BatchCommit), one record at a time.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>Saves one posted customer record through the edition's BatchSave in the request's account set; its reply is the record's outcome.</summary>
        public virtual string BatchCommit(JToken record, string loginId, string userName, string EditionName)
        {
            return BatchSave(new List<UpdateCustomerModel> { record.ToObject<UpdateCustomerModel>() }, loginId, WebRequestAccount.DbName, EditionName);
        }
    }
}
