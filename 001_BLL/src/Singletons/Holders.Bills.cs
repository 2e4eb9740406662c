using System;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;

namespace Singletons
{
    internal static class InstanceHolder1255 { internal static int Invoke(ref int value) { return value; } }
    internal static class DefaultValueHolder056 { internal static Exception Invoke() { return new NotImplementedException(); } }
}
