using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System;

namespace BLL.Interface
{
    public partial class LoginIF : BaseInterfaceBLL
    {
        #region 手机接口： 用户登录 、 修改密码
        /// <summary>
        /// All login checks are delegated to this data-layer instance. This class adds no checks of
        /// its own.
        /// </summary>
        private readonly DBUtility.PhoneInterface.LoginIF dal = new DBUtility.PhoneInterface.LoginIF();

        /// <summary>
        /// 登录检测
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="UserID"></param>
        /// <param name="PassWord">加密后的密码</param>
        /// <returns></returns>
        public bool GetLogin(string DbName, string UserID, string PassWord)
        {
            // PassWord must already be encrypted, as the data layer compares it in that form.
            return dal.GetLogin(DbName, UserID, PassWord);
        }

        /// <summary>
        /// 更新密码
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="userid"></param>
        /// <param name="oldpwd">旧密码</param>
        /// <param name="newpwd">新密码</param>
        /// <returns></returns>
        public string UpdatePassword(string DbName, string userid, string oldpwd, string newpwd)
        {
            return dal.UpdatePassword(DbName, userid, oldpwd, newpwd);
        }

        /// <summary>
        /// 判断是否为可登录时间
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="userid"></param>
        /// <param name="billDate"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool LoginTime(string DbName, string userid, string billDate,ref string msg)
        {
            return dal.LoginTime(DbName, userid, billDate,ref msg );
        }

        /// <summary>
        /// 判断服务器应用内是否存在 资金账户
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public bool BillNameGrasp(string DbName)
        {
            return dal.BillNameGrasp(DbName);
        }

        /// <summary>
        /// 判断是否为可登录用户
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool IsLoginUser(RootObject mode)
        {
            // Any exception, including one from connection setup, is reported as "not a login
            // user" rather than thrown.
            try
            {
                BasePhoneInterface Get_BasePhoneInterface = this.Init_BasePhoneInterface(mode.DbName);
                return dal.IsLoginUser(Get_BasePhoneInterface, mode);
            }
            catch (Exception)
            {
                return false;
            }
               
        }

        #endregion

    }
}
