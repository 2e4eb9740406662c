/*
 * The two-argument-list Invoke forwards to a four-argument overload with null as its second
 * argument. CreateInstanceByEmit creates an object from a constructor through emitted IL.
 */
using System; 
using System.Reflection; 
using System.Reflection.Emit; 
using System.Web.Services.Description; 
using System.Web.Services.Discovery; 
using System.Web.Services.Protocols; 
using System.Xml.Serialization; 
using System.CodeDom; 
using System.CodeDom.Compiler; 
using Microsoft.CSharp; 
using System.Security.Cryptography; 
namespace DBUtility.Common
{
    public partial class WebServiceHelper
    {
        public WebServiceHelper()
        {
        }


        public object Invoke(string url, string methodname, object[] args)   
        {
            return this.Invoke(url, null, methodname, args);
        }

        private object CreateInstanceByEmit(ConstructorInfo constructor)   
        {
            Guid guid = Guid.NewGuid();
            // The GUID gives each dynamic method a unique name, and the final true skips
            // visibility checks so non-public constructors can be called; every call emits a new
            // method.
            DynamicMethod method = new DynamicMethod("CreateInstance_" + guid.ToString("N"), typeof(object), new Type[1] { typeof(ConstructorInfo) }, true);
            ILGenerator iLGenerator = method.GetILGenerator();
            // No arguments are pushed before newobj, so the constructor must take no parameters.
            iLGenerator.Emit(OpCodes.Newobj, constructor);
            if (constructor.DeclaringType.IsValueType)
                iLGenerator.Emit(OpCodes.Box, constructor.DeclaringType);
            iLGenerator.Emit(OpCodes.Ret);
            Func<ConstructorInfo, object> func = (Func<ConstructorInfo, object>)method.CreateDelegate(typeof(Func<ConstructorInfo, object>));
            return func(constructor);

        }
    }
}
