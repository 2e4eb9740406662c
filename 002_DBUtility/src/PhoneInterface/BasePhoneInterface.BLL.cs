using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// The calls the business layer (001_BLL) makes on an edition under these names: the edition
    /// factory, and the reply the phone gets (HashObject).
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public static BasePhoneInterface ExecutorInterface(string EditionName) { return GetPhoneInterface(EditionName); }

        public void AddInfo(HashObject ho, string key, object value) { ho.Add(key, value); }

        public HashObject MakeSuccessResult() { return new HashObject(); }

        public HashObject Belrator_Reply_MakeResulte(HashObject result, string success, string msgType, string detail, object resData) { return HashObject.Create(result, success, msgType, detail, resData); }
    }
}
