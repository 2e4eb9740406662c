using DBUtility.PhoneInterface;
using Model;

namespace BLL.Interface
{
   public partial class InsertVipCardBLL :BaseInterfaceBLL
   {
       /// <summary>
       /// DbName picks the account set's edition and connection, and is passed on to the data layer
       /// call.
       /// </summary>
       public string InsertVipCard(string DbName, string EditionName, InsertVip back)
       {
           //创建基础类
           BasePhoneInterface Get_BasePhoneInterface = this.Init_BasePhoneInterface(DbName);
           //填充数据
           return Get_BasePhoneInterface.InsertVipCard(DbName,back);
       }
   }
}
