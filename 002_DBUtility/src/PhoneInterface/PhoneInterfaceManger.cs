/*
 * Keeps one BasePhoneInterface per database name in a static dictionary, so later calls reuse the
 * same instance and its DbHelperSQL. On a miss, it builds the interface for that name's edition
 * and gives it a helper on the shared connection string. It then adds the interface under a lock,
 * checking the key a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public class PhoneInterfaceManger
    {
        public PhoneInterfaceManger() { }
        private static object obj = new object();
        /// <summary>
        /// Keyed by database name. Values are stored as object, which is why lookups cast them
        /// back.
        /// </summary>
        public static Dictionary<string, object> operClassesDict = new Dictionary<string, object>();
        public static BasePhoneInterface getPhoneInterfaceVersion(string Version)
        {
            if (operClassesDict.Keys.Contains(Version) == false)
            {
                //如果该类已经实例化则直接返回，否则实例化该类
                // Version is the account set's database name: build its edition, with a helper on that database.
                BasePhoneInterface phoneInterface = BasePhoneInterface.GetPhoneInterface(BasePhoneInterface.GetAccountSetEditionName(Version));
                phoneInterface.PhoneDbHelper = new DbHelperSQL(PubConstant.ConnectionString, Version);
                lock (obj)
                {
                    // A concurrent caller may have added the key since the first check; without
                    // this test, Add would throw on the duplicate key.
                    if (operClassesDict.Keys.Contains(Version) == false)
                    {
                        operClassesDict.Add(Version, phoneInterface);
                    }
                }
                return phoneInterface;
            }
            else
            {
                var obj = new object();
                operClassesDict.TryGetValue(Version, out obj);
                // If the stored value is not a BasePhoneInterface, as gives null instead of
                // throwing.
                return obj as BasePhoneInterface;
            }
        }
    }
}
