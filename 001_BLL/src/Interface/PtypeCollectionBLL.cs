/*
 * Replaces a customer's product collection list with the names sent from the phone.
 * AddBelrator_PtypeCollection first deletes the customer's existing rows through
 * DeleteBelrator_PtypeCollection, then inserts one row per name with a new GUID, the customer code
 * and the current time. Both methods create a Belrator_PtypeCollection data object for the edition
 * name and call it through its BasePhoneInterface type. The insert results and the delete result
 * are not checked, so a call that throws nothing returns the same success value.
 */
using DBUtility.PhoneInterface;
using Singletons;
using System;
using System.Data;
using RALMEVEL.HashObject;
using Model;
using System.Text;

namespace BLL.Interface
{
    /// <summary>
    /// 商品收藏数据处理类
    /// </summary>
    public partial class PtypeCollectionBLL : BaseInterfaceBLL
    {
        public PtypeCollectionBLL()
        {
        }

        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public HashObject AddBelrator_PtypeCollection(Model.JsonClass.PtypeCollectionAddObject UPback)
        {
            Model.Belrator_PtypeCollectionEntity entity = new Model.Belrator_PtypeCollectionEntity();
            DBUtility.PhoneInterface.BasePhoneInterface belrator_Ptype = new DBUtility.PhoneInterface.Belrator_PtypeCollection(UPback.EditionName) ;
            // The delete runs before any insert, so an empty name list simply clears the
            // customer's collection.
            DeleteBelrator_PtypeCollection(UPback.DbName, UPback.EditionName, UPback.CustomerCode);
            for (int i = 0; i < UPback.GetPhoneAddressBookList.Count; i++)
            {
                // A new entity is created on each pass so that every row gets its own GUID.
                entity = new Model.Belrator_PtypeCollectionEntity();
                entity.ID = Guid.NewGuid().ToString();
                entity.FCollectName = UPback.GetPhoneAddressBookList[i];
                entity.FCustomerCode = UPback.CustomerCode;
                // The timestamp format string comes from string-table entry 12815.
                entity.Createdate = DateTime.Now.ToString(StringTable.GetString(12815));
                //导入
                belrator_Ptype.Add(UPback.DbName, entity);
            }
            return GetBackReturnValue(StringTable.GetString(3422), "", "", "");
        }

        /// <summary>
        /// AddBelrator_PtypeCollection passes the customer code as loginid, and that value is the
        /// key handed to Delete.
        /// </summary>
        public bool DeleteBelrator_PtypeCollection(string DbName, string EditionName, string loginid)
        {
            DBUtility.PhoneInterface.BasePhoneInterface belrator_Ptype = new DBUtility.PhoneInterface.Belrator_PtypeCollection(EditionName);
            return belrator_Ptype.Delete(DbName, loginid);
        }
    }
}
