using System;
using System.Data;
using System.Web.Mvc;
using DBUtility;
using DBUtility.WEBEditionName;
using EVTAVIA;
using EVTAVIA.Controllers;
using Newtonsoft.Json;

namespace Singletons
{
    internal static class InstanceHolder1325 { internal static object Invoke(int code) => new { code }; }
    internal static class Sentinel1373 { internal static object Invoke(int code, string data, string data2) => new { code, data, data2 }; }
    internal static class Holder034 { internal static ActionResult Invoke(Controller c, string text) => new ContentResult { Content = text }; }
}
