using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public class PhoneInterfaceManger
    {
        public PhoneInterfaceManger() { }
        private static object obj = new object();
        public static Dictionary<string, object> operClassesDict = new Dictionary<string, object>();
        public static BasePhoneInterface getPhoneInterfaceVersion(string Version)
        {
            if (operClassesDict.Keys.Contains(Version) == false)
            {
                //如果该类已经实例化则直接返回，否则实例化该类
                Assembly DLL = Assembly.GetExecutingAssembly();
                //比如AAA.BBB.dll命名空间为BBB的类取名CCC的完整类名是AAA.BBB.CCC
                Type type = DLL.GetType("DBUtility.PhoneInterface.PhoneInterface" + Version);
                BindingFlags Flags = BindingFlags.Instance
                                      | BindingFlags.NonPublic
                                      | BindingFlags.Public;
                ConstructorInfo[] constructors = type.GetConstructors(Flags);
                BasePhoneInterface phoneInterface = constructors[0].Invoke(new object[] { }) as BasePhoneInterface;
                lock (obj)
                {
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
                return obj as BasePhoneInterface;
            }
        }
    }
}
