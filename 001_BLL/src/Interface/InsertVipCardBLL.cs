using DBUtility.PhoneInterface;
using Model;

namespace BLL.Interface
{
   public class InsertVipCardBLL:BaseInterfaceBLL
   {
       /// <summary>
       /// EditionName picks the connection setup, while DbName is passed on separately to the data
       /// layer call.
       /// </summary>
       public string InsertVipCard(string DbName, string EditionName, InsertVip back)
       {
           //创建基础类
           BasePhoneInterface Get_BasePhoneInterface = this.Init_BasePhoneInterface(EditionName);
           //填充数据
           return baldal.InsertVipCard(Get_BasePhoneInterface, DbName,back);
       }
   }
}
