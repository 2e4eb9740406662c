/*
 * Forwards new customer-development records and visit/contact records to one data-layer object,
 * passing DbName through and returning its int result unchanged.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public partial class MyCustomerNetworkBLL :BaseInterfaceBLL
    {
        /// <summary>
        /// Created with each BLL instance and shared by both methods.
        /// </summary>
        private readonly MyCustomerNetworkDB dal = new MyCustomerNetworkDB();

        #region 手机接口： 新增客户开发资料

        /// <summary>
        /// 新增客户开发资料表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, Model.MyCustomerNetwork model)
        {
            return dal.Add(DbName, model);
        }
        /// <summary>
        /// 新增客户走访联系记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            return dal.MyCustomerCommunicateAdd(DbName, model);
        }
        #endregion
    }
}
