/*
 * Gets an id from GraspBaseData, splices it into query text built from resource fragments, runs
 * that query against the named database, and returns one column of a result row as text.
 */
using System.Text;
using System.Data;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {        
        public string GetCustomerBillID(string DbName, string EditionName, string BTypeID, string AddType)
        {
            string nowCustomerBillID = "";
                GraspBaseData graspBaseData = new GraspBaseData();
                int ReceiptID = graspBaseData.GetCreateCustomerBillId(DbName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(193476), BTypeID);
                // AddType only chooses which closing fragment follows the id; the opening fragment
                // is the same either way.
                if (AddType == StringResources.GetString(6033879))
                {
                    nowCustomerBillID = StringResources.GetString(7234528) + ReceiptID.ToString() + StringResources.GetString(7234718);
                }
                else
                {
                    nowCustomerBillID = StringResources.GetString(7234528) + ReceiptID.ToString() + StringResources.GetString(7234825);
                }

                // The connection string is the server prefix directly followed by DbName, with no
                // separator.
                DataTable ReceiptData = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), nowCustomerBillID).Tables[IntConstants.GetInt(193480)];
                if (ReceiptData.Rows.Count > IntConstants.GetInt(193484))
                {
                    return ReceiptData.Rows[IntConstants.GetInt(193488)][StringResources.GetString(157983)].ToString();
                }
                else
                {
                    // Callers get an empty string, never null, when no row qualifies.
                    return "";
                }
            }

        }
}
