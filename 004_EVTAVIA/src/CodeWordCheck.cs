/*
 * Static helpers for the application: a code-word check that passes its arguments to
 * InterfaceValBll, a string built from MD5 hashes of the current time, and a version label stored
 * in AppVersion. The methods share no state. AppVersion stays null until AppVersionInit has run.
 */
using DBUtility;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Web;

namespace EVTAVIA
{
    public class CodeWordCheck
    {
        private static object objs = new object();
        public static string AppVersion { get; private set; }
        public static Dictionary<string, object> operClassesDict = new Dictionary<string, object>();
        public static bool CheckInterFace(string CodeWord, string DbName)
        {
            // The result of InterfaceValBll.CheckInterFace is returned unchanged.
            if (!InterfaceValBll.CheckInterFace(CodeWord,DbName))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 根据时间私钥验证
        /// </summary>
        /// <returns></returns>
        public static string ReadataVirual()
        {
            // The 's' format gives yyyy-MM-ddTHH:mm:ss, so the first 16 characters stop at the
            // minute.
            var md5Str = MD5Util.Encode((DateTime.Now.GetDateTimeFormats('s')[0].ToString()).Substring(0, 16));
            char[] replaceStr = new char[1];//字符串加密 追加的字符，用于重新加密字符串
            replaceStr[0] = (char)45;//使用ASCII 45字符进行追加
            string localmd5Str = md5Str + new string(replaceStr);

            // With 15 characters, the timestamp stops at the tens digit of the minute, so this
            // hash changes less often than the one above.
            string Newmd5Str = MD5Util.Encode((DateTime.Now.GetDateTimeFormats('s')[0].ToString()).Substring(0, 15));
            char[] replaceStrs = new char[1];//字符串加密 追加的字符，用于重新加密字符串
            replaceStrs[0] = (char)67;//使用ASCII 67字符进行追加
            string nowStr = Newmd5Str + new string(replaceStrs);

            // IndexOf returns -1 when there is no '-', so Substring(0, 0) then yields an empty
            // prefix.
            int len = localmd5Str.IndexOf("-");//通过字符串-寻找字符索引位置
            int Newlen = nowStr.IndexOf("-");
            string localmd5StrSub = localmd5Str.Substring(0, len + 1);
            string NownmdStrSub = nowStr.Substring(0, Newlen + 1);

            
            string localmd5UpperStr1 = localmd5StrSub.Trim().ToUpper();
            string localmd5UpperStr2 = NownmdStrSub.Trim().ToUpper();
            // The prefixes are compared after trimming and upper-casing. The first prefix is
            // returned on a match, otherwise an empty string.
            if (string.Equals(localmd5UpperStr1, localmd5UpperStr2))
            {
                //验证字符串两个私钥有为一致
                return(localmd5StrSub);//匹配一致则返回前字符串
            }
            else
            {
                return("");
            }
        }

        public static void AppVersionInit()
        {
            var record = RalmevelProductVersion.GetValidVersion();
            // A missing record gives the fallback label "vvv"; otherwise the version gets a "v"
            // prefix.
            CodeWordCheck.AppVersion = record == null ? "vvv" : $"v{record.Version}";
        }
    }
}
