/*
 * Builds an object from a ConstructorInfo by generating a small dynamic method that calls the
 * constructor and returns the object, boxing it first for value types.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DBUtility.Common
{
    /// <summary>
    /// 反射操作辅助类-提高反射的操作效率
    /// </summary>
    public class ReflectionHelper
    {
        /// <summary>
        /// 使用Emit根据构造函数信息创建对象实例
        /// </summary>
        /// <param name="constructor">构造函数</param>
        /// <returns></returns>
        public object CreateInstanceByEmit(ConstructorInfo constructor)
        {
            // A fresh dynamic method with a unique name is built on every call; nothing is cached
            // between calls.
            DynamicMethod dynamicMethod = new DynamicMethod(Guid.NewGuid().ToString("N"), typeof(object), new Type[] { typeof(object[]) }, true);
            ILGenerator ilGenerator = dynamicMethod.GetILGenerator();

            // No arguments are pushed before Newobj, so only a constructor without parameters
            // gives valid IL.
            ilGenerator.Emit(OpCodes.Newobj, constructor);
            if (constructor.DeclaringType.IsValueType)
                ilGenerator.Emit(OpCodes.Box, constructor.DeclaringType);
            ilGenerator.Emit(OpCodes.Ret);

            var @delegate = (Func<object[], object>)dynamicMethod.CreateDelegate(typeof(Func<object[], object>));

            // The object[] parameter is never read, so passing null is enough.
            return @delegate(null);
        }
    }

}
