using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class LoginIF
    {
        /// <summary>The online login check of the request's user in its account set.</summary>
        public bool Login(LoginRootObject model) { return GetLogin(model.DbName, model.LoginID, model.PassWord); }

        /// <summary>Changes the user's password when the new one is entered the same twice.</summary>
        public string LogUpdatePwd(LogUpdatePwdRootObject model)
        {
            return model.NewPwd == model.AgainPwd ? UpdatePassword(model.DbName, model.LogID, model.OldPwd, model.NewPwd) : "";
        }
    }
}
