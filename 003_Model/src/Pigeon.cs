/*
 * Holds one device's push registration: device identifier, push access values, device token, login
 * identity, a tag and first-login time, each a string behind a plain get/set pair.
 */
namespace Model
{
    /// <summary>
    /// Pigeon 推送
    /// </summary>
    public partial class Pigeon
    {
        /// <summary>
        /// None of these fields has an initializer and the constructor sets nothing, so every
        /// property reads null until assigned.
        /// </summary>
        private string _imie;
        private string _accessId;
        private string _secretKey;
        private string _deviceToken;
        private string _LoginId;
        private string _LoginName;
        private string _TAG;
        private string _logindate;

        /// <summary>
        /// 默认构造方法
        /// </summary>
        public Pigeon()
        { }

        /// <summary>
        /// 手机IMIE
        /// </summary>
        public string IMIE
        {
            get { return _imie; }
            set { _imie = value; }
        }

        /// <summary>
        /// 第一次登录时间
        /// </summary>
        public string Logindate
        {
            // Logindate is stored as text, so its format is whatever the caller writes.
            get { return _logindate; }
            set { _logindate = value; }
        }

        /// <summary>
        /// 访问唯一的ID
        /// </summary>
        public string AccessId
        {
            get { return _accessId; }
            set { _accessId = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public string SecretKey
        {
            get { return _secretKey; }
            set { _secretKey = value; }
        }

        /// <summary>
        /// 令牌
        /// </summary>
        public string DeviceToken
        {
            get { return _deviceToken; }
            set { _deviceToken = value; }
        }

        /// <summary>
        /// 登录账户
        /// </summary>
        public string LoginId
        {
            get { return _LoginId; }
            set { _LoginId = value; }
        }

        /// <summary>
        /// 登录名称
        /// </summary>
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }

        /// <summary>
        /// 标记 空为卖家
        /// </summary>
        public string TAG
        {
            // Per its doc comment an empty TAG marks a seller, but a new instance holds null, not
            // an empty string, so a check for empty text alone will not match a fresh instance.
            get { return _TAG; }
            set { _TAG = value; }
        }

    }
}
