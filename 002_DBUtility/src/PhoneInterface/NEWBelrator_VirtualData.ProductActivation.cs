/*
 * Activates a product for one database and virtual path: it checks that a stored registration row
 * exists, posts a hardware-derived value to a registry server, and reads the reply's result
 * through cached dynamic call sites. On the activation path it decodes the server data locally and
 * asks the server to decode it instead if that fails or the text lacks a marker. The text then
 * splits into credit, status, token and product name. The credit may be written to the database,
 * the assembled model may be uploaded, and the stored token is updated. The outcome is reported
 * through a ReturnList that starts as a failure pair and is overwritten branch by branch, while
 * any exception becomes a logged generic failure.
 */
using Microsoft.CSharp.RuntimeBinder;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;

namespace DBUtility.PhoneInterface
{
    public partial class NEWBelrator_VirtualData
    {
        /// <summary>
        /// Cached dynamic call sites. Being static, they are shared by every instance and call,
        /// stay null until first needed, and are then built once and reused. This one reads the
        /// state member, whose name comes from a string resource, off the reply's result object.
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> stateMemberSite;
        /// <summary>
        /// Reads the data member off the same result object; it is only used on the activation
        /// path, after both state checks.
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> dataMemberSite;
        /// <summary>
        /// Invokes a resource-named member with no arguments on whatever object it is given: on the
        /// state and data members, and in the decode fallbacks on the result itself.
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> invokeSite;
        /// <summary>
        /// Invokes a resource-named, no-argument member on the data value before it is handed to
        /// the RsaHelper call.
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> decodeSite;
        /// <summary>
        /// Calls a static member of RsaHelper: the first argument is flagged as a static type, so
        /// the binder treats it as the class itself rather than as a Type instance.
        /// </summary>
        private static CallSite<Func<CallSite, Type, object, object>> decryptSite;
        /// <summary>
        /// Converts a dynamic decryption or server result to string; a value with no string
        /// conversion fails at run time.
        /// </summary>
        private static CallSite<Func<CallSite, object, string>> toStringSite;
        /// <summary>
        /// Dynamic equality between the state value and a resource string; the right operand is
        /// bound with its compile-time string type as a constant.
        /// </summary>
        private static CallSite<Func<CallSite, object, string, object>> stateEqualSite;
        /// <summary>
        /// Dynamic inequality with a second resource string; it decides whether the activation path
        /// runs at all.
        /// </summary>
        private static CallSite<Func<CallSite, object, string, object>> stateNotEqualSite;
        /// <summary>
        /// Turns the dynamic result of the Equal or NotEqual sites into a bool usable in an if.
        /// </summary>
        private static CallSite<Func<CallSite, object, bool>> isTrueSite;

        /// <summary>
        /// DbName selects the database for the credit query and later helpers; VirualPathName
        /// selects the registration row and is passed to every helper.
        /// </summary>
        public ReturnList ActivateBelratorProduct(string DbName, string EditionName, string VirualPathName)
        {
            ReturnList registerReturn;
            registerReturn = new ReturnList();
            // Starts as a failure pair, using the same errid resource as every failure branch and
            // the outer catch, so any early return reports failure unless a later branch
            // overwrites it.
            registerReturn.errid = StringResources.GetString(44250);
            registerReturn.errinfo = StringResources.GetString(11801945);
            Belrator_Register registerReturnModel = new Belrator_Register();
            // One hardware reading feeds both the registration lookup and, hashed, the value sent
            // to the server.
            string hardWareInfo = RALMEVELPubClass.PCHardWareInfo;
            // A single timestamp is reused in every request built below, so all requests of one
            // activation carry the same time.
            string nowTime = DateTime.Now.ToString(StringResources.GetString(40794));
            try
            {
                string jsonRt;
                jsonRt = string.Empty;
                System.Data.DataTable registerdt = QualanoRegData.BelratorRegGetValue(this, hardWareInfo, VirualPathName);
                // A null table or zero rows returns at once with its own message, before any
                // network traffic.
                if (null == registerdt || registerdt.Rows.Count <= 0)
                {
                    registerReturn.errid = StringResources.GetString(44250);
                    registerReturn.errinfo = StringResources.GetString(11801954);
                    return registerReturn;
                }
                // Kept until BelratorTokenUpadte runs, which gets the stored value as it was
                // before activation.
                jsonRt = registerdt.Rows[0][StringResources.GetString(11801965)].ToString();
                // A new document has no root, so rootElm is null here; these locals are only read
                // after a web-service reply replaces xmlDoc.
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlNodeList messageNode = null;
                System.Xml.XmlElement rootElm = xmlDoc.DocumentElement;
                string proName = string.Empty;
                // servicever uses the same resource key as every later DataHandling and pN call.
                // It is the payload of the first request and the finger of every decode request,
                // and its processed form is compared with the server status.
                string servicever = wltver.RalmevelGetVerText(SingletonHolder25.ComputeHash(hardWareInfo), StringResources.GetString(174555));

                // First request: pN stays empty and proN holds servicever already passed through
                // ClassToJson, and the whole object is serialized again when posted.
                MethodClass sendReturnClass = new MethodClass();
                sendReturnClass.has = nowTime;
                sendReturnClass.ver = StringResources.GetString(11801998);
                sendReturnClass.pN = "";
                sendReturnClass.proN = HttpHandler.ClassToJson(servicever);

                // reMethodClass refers to the same object, not a copy.
                MethodClass reMethodClass = sendReturnClass;
                string reQualanoServicever = HttpHandler.SendPostRequest(RegistryUrl + StringResources.GetString(11802047), StringResources.GetString(2219967) + HttpHandler.ClassToJson(reMethodClass));

                // A reply that can't be parsed throws, and a null model makes the errid read
                // throw; either lands in the outer catch as the generic failure.
                RegisterReturnModel reDecryptModel = (RegisterReturnModel)JsonConvert.DeserializeObject(reQualanoServicever, typeof(RegisterReturnModel));
                // A server failure returns the initial failure pair unchanged, so the server's own
                // message isn't passed on.
                if (reDecryptModel.errid == StringResources.GetString(44250))
                {
                    return registerReturn;
                }

                if (null == invokeSite)
                {
                    invokeSite = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember
                        (CSharpBinderFlags.None, StringResources.GetString(189353), null, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                        }));
                }
                if (null == stateMemberSite)
                {
                    stateMemberSite = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember
                        (CSharpBinderFlags.None, StringResources.GetString(11802130), typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                        }));
                }
                // val is the resource-named method invoked on the result's state member; its type
                // is only known at run time.
                object val = invokeSite.Target(invokeSite, stateMemberSite.Target(stateMemberSite, reDecryptModel.result));

                if (null == isTrueSite)
                {
                    isTrueSite = CallSite<Func<CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation
                        (CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                        }));
                }
                if (null == stateEqualSite)
                {
                    stateEqualSite = CallSite<Func<CallSite, object, string, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation
                        (CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.Equal, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                        }));
                }
                // A state equal to the first resource string refuses activation with a specific
                // message and nothing else runs.
                if (isTrueSite.Target(isTrueSite, stateEqualSite.Target(stateEqualSite, val, StringResources.GetString(44253))))
                {
                    registerReturn.errid = StringResources.GetString(44250);
                    registerReturn.errinfo = StringResources.GetString(11802157);
                }
                else
                {
                    if (null == stateNotEqualSite)
                    {
                        stateNotEqualSite = CallSite<Func<CallSite, object, string, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation
                            (CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                            {
                                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                                CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                            }));
                    }
                    // A state equal to the second resource string skips this block and returns the
                    // initial failure pair; any other state starts activation.
                    if (isTrueSite.Target(isTrueSite, stateNotEqualSite.Target(stateNotEqualSite, val, StringResources.GetString(152958))))
                    {
                        // connv stays empty if decoding throws before it is assigned, and that
                        // empty value is what the catch then sends to the server.
                        string connv = "";
                        try
                        {
                            // Built here for the local path; the catch and the later fallback
                            // build it again if it is still null.
                            if (null == toStringSite)
                            {
                                toStringSite = CallSite<Func<CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(
                                    CSharpBinderFlags.None, typeof(string), typeof(NEWBelrator_VirtualData)));
                            }
                            if (null == decryptSite)
                            {
                                decryptSite = CallSite<Func<CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember
                                    (CSharpBinderFlags.None, StringResources.GetString(189326), null, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                            }
                            // The RsaHelper Type is the receiver for decryptSite, which calls its
                            // static method rather than a method on this object.
                            Type rsaType = Type.GetTypeFromHandle(typeof(BaseHash.RsaHelper).TypeHandle);
                            if (null == decodeSite)
                            {
                                decodeSite = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember
                                    (CSharpBinderFlags.None, StringResources.GetString(7495523), null, typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                            }
                            if (null == dataMemberSite)
                            {
                                dataMemberSite = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember
                                    (CSharpBinderFlags.None, StringResources.GetString(11802190), typeof(NEWBelrator_VirtualData), new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                            }
                            // Same pattern as the state: the data member of the result with the
                            // resource-named method invoked on it.
                            object dataValue = invokeSite.Target(invokeSite, dataMemberSite.Target(dataMemberSite, reDecryptModel.result));
                            // Chain: decodeSite runs on dataValue, its output goes to the
                            // RsaHelper static method, and that result is converted to string.
                            connv = toStringSite.Target(toStringSite, decryptSite.Target(decryptSite, rsaType, decodeSite.Target(decodeSite, dataValue)));

                            // Locally decoded text that lacks the marker substring is sent to the
                            // server for decoding; text containing it is used as is.
                            if (connv.Contains(StringResources.GetString(42138)) == false)
                            {
                                // The decode request carries servicever as finger and the locally
                                // decoded text as data.
                                ServerRegDecode serverRegDecode = new ServerRegDecode();
                                serverRegDecode.finger = servicever;
                                serverRegDecode.data = connv;
                                MethodClass mc = new MethodClass();
                                mc.has = nowTime;
                                mc.ver = StringResources.GetString(189370);
                                // pN is a resource format string filled with the shared timestamp
                                // and a DES-encrypted resource constant, then passed through
                                // RalmevelGetVerText.
                                mc.pN = wltver.RalmevelGetVerText(string.Format(StringResources.GetString(189401), nowTime, DESEncrypt.Encrypt(StringResources.GetString(189458))), StringResources.GetString(174555));
                                mc.proN = serverRegDecode;

                                string jsonStr = HttpHandler.ClassToJson(mc);
                                Dictionary<string, object> pars = new Dictionary<string, object>();
                                pars.Add(StringResources.GetString(189481), jsonStr);
                                // The web service answers with XML. The inner texts of the root's
                                // child nodes are joined in document order to give the JSON reply
                                // text.
                                xmlDoc = WLTPubClass.QueryPostWebService(RegistryUrl + StringResources.GetString(176277), StringResources.GetString(189370), pars);
                                messageNode = null;
                                rootElm = xmlDoc.DocumentElement;
                                messageNode = rootElm.ChildNodes;
                                proName = string.Empty;
                                foreach (XmlNode node in messageNode)
                                {
                                    proName = proName + node.InnerText;
                                }
                                reDecryptModel = (RegisterReturnModel)JsonConvert.DeserializeObject(proName, typeof(RegisterReturnModel));
                                // Here invokeSite runs on the result itself, not on a member of
                                // it, and its converted output replaces connv.
                                connv = toStringSite.Target(toStringSite, invokeSite.Target(invokeSite, reDecryptModel.result));
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception on the local path sends the same decode request with
                            // connv as it stood at the throw. That includes an exception from the
                            // request above. Nothing guards this catch, so a failure here reaches
                            // the outer catch.
                            ServerRegDecode serverRegDecode = new ServerRegDecode();
                            serverRegDecode.finger = servicever;
                            serverRegDecode.data = connv;
                            MethodClass mc = new MethodClass();
                            mc.has = nowTime;
                            mc.ver = StringResources.GetString(189370);
                            mc.pN = wltver.RalmevelGetVerText(string.Format(StringResources.GetString(189401), nowTime, DESEncrypt.Encrypt(StringResources.GetString(189458))), StringResources.GetString(174555));
                            mc.proN = serverRegDecode;

                            string jsonStr = HttpHandler.ClassToJson(mc);
                            Dictionary<string, object> pars = new Dictionary<string, object>();
                            pars.Add(StringResources.GetString(189481), jsonStr);
                            xmlDoc = WLTPubClass.QueryPostWebService(RegistryUrl + StringResources.GetString(176277), StringResources.GetString(189370), pars);
                            messageNode = null;
                            rootElm = xmlDoc.DocumentElement;
                            messageNode = rootElm.ChildNodes;
                            proName = string.Empty;
                            foreach (XmlNode node in messageNode)
                            {
                                proName = proName + node.InnerText;
                            }
                            reDecryptModel = (RegisterReturnModel)JsonConvert.DeserializeObject(proName, typeof(RegisterReturnModel));
                            // Built here if still null, since the throw may have come before the
                            // site was first built.
                            if (null == toStringSite)
                            {
                                toStringSite = CallSite<Func<CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(
                                    CSharpBinderFlags.None, typeof(string), typeof(NEWBelrator_VirtualData)));
                            }
                            connv = toStringSite.Target(toStringSite, invokeSite.Target(invokeSite, reDecryptModel.result));
                        }

                        // Last chance: if the text from either path still lacks the marker, the
                        // same request is sent again with the current connv. For example, if local
                        // decoding throws and the catch request returns text without the marker,
                        // this request runs with that text as data.
                        if (connv.Contains(StringResources.GetString(42138)) == false)
                        {
                            ServerRegDecode serverRegDecode = new ServerRegDecode();
                            serverRegDecode.finger = servicever;
                            serverRegDecode.data = connv;
                            MethodClass mc = new MethodClass();
                            mc.has = nowTime;
                            mc.ver = StringResources.GetString(189370);
                            mc.pN = wltver.RalmevelGetVerText(string.Format(StringResources.GetString(189401), nowTime, DESEncrypt.Encrypt(StringResources.GetString(189458))), StringResources.GetString(174555));
                            mc.proN = serverRegDecode;

                            string jsonStr = HttpHandler.ClassToJson(mc);
                            Dictionary<string, object> pars = new Dictionary<string, object>();
                            pars.Add(StringResources.GetString(189481), jsonStr);
                            xmlDoc = WLTPubClass.QueryPostWebService(RegistryUrl + StringResources.GetString(176277), StringResources.GetString(189370), pars);
                            messageNode = null;
                            rootElm = xmlDoc.DocumentElement;
                            messageNode = rootElm.ChildNodes;
                            proName = string.Empty;
                            foreach (XmlNode node in messageNode)
                            {
                                proName = proName + node.InnerText;
                            }
                            reDecryptModel = (RegisterReturnModel)JsonConvert.DeserializeObject(proName, typeof(RegisterReturnModel));
                            if (null == toStringSite)
                            {
                                toStringSite = CallSite<Func<CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(
                                    CSharpBinderFlags.None, typeof(string), typeof(NEWBelrator_VirtualData)));
                            }
                            connv = toStringSite.Target(toStringSite, invokeSite.Target(invokeSite, reDecryptModel.result));
                        }

                        // The split uses a separator character from IntConstants. At least four
                        // fields are needed; fewer make the indexing below throw into the outer
                        // catch, and extra fields are ignored.
                        string[] arrayCopyInfo = connv.Split(new char[] { (char)IntConstants.GetInt(289000) });
                        // Field 0 is the credit; non-numeric text throws a FormatException, which
                        // also reaches the outer catch.
                        int credit = Convert.ToInt32(arrayCopyInfo[0]);
                        // Field 1 goes through the same DataHandling call and key as comparedata,
                        // so both sides of the check below are processed alike.
                        string datastaus = JsonConv.DataHandling(wltver, arrayCopyInfo[1], StringResources.GetString(174555));
                        string token = arrayCopyInfo[2];
                        string proname = arrayCopyInfo[3];
                        string comparedata = JsonConv.DataHandling(wltver, servicever, StringResources.GetString(174555));

                        // When DataCompareSame reports the two values the same, the method fails
                        // with its own message before touching the database.
                        if (JsonConv.DataCompareSame(datastaus.ToString(), comparedata))
                        {
                            registerReturn.errid = StringResources.GetString(44250);
                            registerReturn.errinfo = StringResources.GetString(11802215);
                            return registerReturn;
                        }

                        int credits = 0;
                        // The context is disposed at the end of the block, so its connection is
                        // released before the upload and token helpers run.
                        using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
                        {
                            credits = dbContext.ExecuteScalar<int>(StringResources.GetString(11802248));
                            // The statement runs only when the scalar result exceeds the server
                            // credit. With 500 stored and 300 from the server, it runs formatted
                            // with 300; with 200 and 300, nothing runs. This write stays even if a
                            // later step throws.
                            if (credits > credit)
                            {
                                dbContext.Execute(string.Format(StringResources.GetString(11802380), (object)credit));
                            }
                        }

                        // finger hashes comparedata and uses a different resource key from the one
                        // used for servicever.
                        registerReturnModel.finger = wltver.RalmevelGetVerText(SingletonHolder25.ComputeHash(comparedata.ToString()), StringResources.GetString(174538));
                        registerReturnModel.fingerime = DateTime.Now.ToString(StringResources.GetString(153699));
                        registerReturnModel.token = token;
                        registerReturnModel.credit = credit.ToString();
                        registerReturnModel.status = datastaus.ToString();
                        registerReturnModel.proname = proname.ToString();

                        bool isOk = true;
                        // Without a local server connection, the upload is skipped and isOk stays
                        // true, so the flow goes straight on to the credit and token steps.
                        if (isLocalServerConnection(DbName, StringResources.GetString(11801632)))
                        {
                            // The model assembled above is uploaded; a false result leads to the
                            // failure pair in the else branch.
                            isOk = uploadDataFromRegistry(DbName, VirualPathName, registerReturnModel);
                        }
                        if (isOk)
                        {
                            // Read after the credit statement above, then compared with the server
                            // credit in the branch below.
                            int tmpcredits = DataSourcePluginDemo.BelratorRegGetCredit(this, DbName, VirualPathName);
                            // comparedata and the pre-activation jsonRt go to the token update;
                            // its result only chooses which success branch runs.
                            if (DataSourcePluginDemo.BelratorTokenUpadte(this, comparedata, jsonRt, VirualPathName))
                            {
                                // Success is reported in every branch except one: stored credits
                                // exceed the server figure, the token is empty and
                                // BelratorChongqodate returns false. In that case the default
                                // failure stays.
                                if (tmpcredits > credit)
                                {
                                    if (string.IsNullOrEmpty(token))
                                    {
                                        if (DataSourcePluginDemo.BelratorChongqodate(this, DbName, VirualPathName))
                                        {
                                            registerReturn.errid = StringResources.GetString(44253);
                                            registerReturn.errinfo = StringResources.GetString(7296500);
                                        }
                                    }
                                    else
                                    {
                                        registerReturn.errid = StringResources.GetString(44253);
                                        registerReturn.errinfo = StringResources.GetString(7296500);
                                    }
                                }
                                else
                                {
                                    registerReturn.errid = StringResources.GetString(44253);
                                    registerReturn.errinfo = StringResources.GetString(7296500);
                                }
                            }
                            else
                            {
                                registerReturn.errid = StringResources.GetString(44253);
                                registerReturn.errinfo = StringResources.GetString(7296500);
                            }
                            // Runs after the success pair is set and overwrites it with failure,
                            // so for a non-empty token this check decides the result. A token that
                            // Convert.ToDateTime can't parse throws into the outer catch.
                            if (string.IsNullOrEmpty(token) == false)
                            {
                                // The limit compared against the BelratorGetTime result comes from
                                // IntConstants, not from the server reply.
                                if (DataSourcePluginDemo.BelratorGetTime(DateTime.Now, Convert.ToDateTime(token)) > IntConstants.GetInt(289032))
                                {
                                    registerReturn.errid = StringResources.GetString(44250);
                                    registerReturn.errinfo = StringResources.GetString(11802676);
                                }
                            }
                        }
                        else
                        {
                            // Failed upload reports its own message; the credit statement run
                            // above is not undone.
                            registerReturn.errid = StringResources.GetString(44250);
                            registerReturn.errinfo = StringResources.GetString(11802687);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception anywhere replaces the result with a fresh generic failure pair,
                // discarding any outcome already set. The full exception text is logged after a
                // resource prefix.
                ReturnList errorReturn = new ReturnList();
                errorReturn.errid = StringResources.GetString(44250);
                errorReturn.errinfo = StringResources.GetString(11802708);
                registerReturn = errorReturn;
                LogHelper.Error(StringResources.GetString(11802721) + exception.ToString());
            }
            // Paths that don't return early arrive here with the last pair any branch assigned.
            return registerReturn;
        }
    }
}
