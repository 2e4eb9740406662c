using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using Microsoft.CSharp;

namespace DBUtility.Common
{
    public partial class WebServiceHelper
    {
        /// <summary>
        /// Calls a web service method through a proxy built from the service's WSDL (url + "?WSDL").
        /// className names the proxy class; null takes the service's own name.
        /// </summary>
        public object Invoke(string url, string className, string methodName, object[] args)
        {
            const string ns = "DBUtility.Common.WebServiceProxy";
            ServiceDescription description;
            using (WebClient client = new WebClient())
            using (Stream stream = client.OpenRead(url + "?WSDL"))
            {
                description = ServiceDescription.Read(stream);
            }
            if (string.IsNullOrEmpty(className)) className = description.Services[0].Name;

            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            importer.AddServiceDescription(description, "", "");
            CodeNamespace codeNamespace = new CodeNamespace(ns);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(codeNamespace);
            importer.Import(codeNamespace, unit);

            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.XML.dll", "System.Web.Services.dll", "System.Data.dll" }) { GenerateInMemory = true };
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromDom(parameters, unit);
            if (results.Errors.HasErrors) throw new InvalidOperationException(results.Errors[0].ErrorText);

            Type type = results.CompiledAssembly.GetType(ns + "." + className, true, true);
            object proxy = CreateInstanceByEmit(type.GetConstructor(Type.EmptyTypes));
            type.GetProperty("Url").SetValue(proxy, url, null);
            return type.GetMethod(methodName).Invoke(proxy, args);
        }
    }
}
