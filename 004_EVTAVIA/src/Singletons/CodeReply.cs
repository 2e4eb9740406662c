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
    /// <summary>A JSON reply of a code, with or without two data texts.</summary>
    internal static class CodeReply
    {
        internal static object Create(int code) => new { code };
        internal static object Create(int code, string data, string data2) => new { code, data, data2 };
    }
}
