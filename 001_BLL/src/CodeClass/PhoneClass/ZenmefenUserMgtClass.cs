/*
 * Handles phone-client user requests: changing a password, logging in and building the user
 * profile, listing a phone's B-type accounts, binding a WeChat user to a B-type account, reading,
 * maintaining and deleting saved addresses, and reading system parameters. Each public method
 * turns jsonData into its own request model, picks a BasePhoneInterface by the request's
 * sourcecode, and hands the data work to it and to ZenmefenPublicMethod. The ret and msg strings
 * are passed by ref into those calls, which may overwrite them. The literal "S100" gates the steps
 * that follow. Login and binding both end by writing a Belrator_ZENMEFEN_User through
 * AddZENMEFENUser, and every method answers through responseMsg.
 */
using BaseHash.CodeClass;
using DBUtility;
using DBUtility.PhoneInterface;
using DBUtility.WEBEditionName;
using Model;
using static Model.JsonClass;
using Model.UserMgtClassModel;
using static Model.RalmevelZenmefenModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using static Model.GetUserAddressModel;
using Singletons;

namespace BLL.CodeClass.PhoneClass
{
    /// <summary>
    /// Holds no fields, so each call builds its own interface objects and keeps nothing between
    /// requests; responseMsg comes from PhoneBaseClass.
    /// </summary>
    public class ZenmefenUserMgtClass : PhoneBaseClass
    {
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENModifyPassword(Object jsonData)
        {
            // Starts at "S100", but CheckToken gets ret and msg by ref, so a failed check returns
            // whatever code and message it left there.
            string ret = "S100";
            string msg = "";

            // jsonData is read through ToString, so it must be the JSON text of the request; a
            // null jsonData throws before any lookup.
            ZENMEFENModifyPasswordReqData req = JsonConvert.DeserializeObject<ZENMEFENModifyPasswordReqData>(jsonData.ToString());

            // The same sourcecode picks both the phone interface that checks the token and the
            // implementation that changes the password.
            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(req.sourcecode);
            BaseWEBEditionName baseRes = WEBEditionNameFactory.Create(req.sourcecode);

            // The password change runs only after the token check returns true.
            if (baseReq.CheckToken(req, ref ret, ref msg))
            {
                // The whole request is serialized again and handed over as JSON, together with a
                // value from the string table.
                BaseWEBEditionName.ResultCode rs = baseRes.ModifyPassword(StringTable.GetString(53734), JsonConvert.SerializeObject(req));
                // The enum member's name becomes the result code and its description becomes the
                // message.
                ret = rs.ToString();
                msg = rs.ToDescription();
            }

            return responseMsg(ret, msg, "");
        }

        /// <summary>
        /// KHT登录获取信息
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENLoginGetInfo(Object jsonData)
        {
            ZENMEFENLoginGetInfoReqData reqModel = JsonConvert.DeserializeObject<ZENMEFENLoginGetInfoReqData>(jsonData.ToString());
            // activityID is overwritten with Imei before the binding-status lookup, so any
            // activityID the client sent is ignored.
            reqModel.activityID = reqModel.Imei;

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(reqModel.sourcecode);
            ZenmefenPublicMethod method = new ZenmefenPublicMethod();

            Belrator_ZENMEFEN_User zenmefenUser = new Belrator_ZENMEFEN_User();

            // ret starts from a table value. The profile-filling blocks near the end run only when
            // a branch below has set ret to "S100".
            string ret = StringTable.GetString(3486);
            string msg = "";

            Model.UserMgtClassModel.ZENMEFENLoginGetInfoResData htres = new Model.UserMgtClassModel.ZENMEFENLoginGetInfoResData();

            // The returned status is compared by exact string equality against several table
            // values. A status that matches none of them falls to the last else, which sets ret
            // and rettype to "S100".
            string macRet = method.GetBindZENMEFENUserStatus(reqModel);
            if (string.Equals(macRet, StringTable.GetString(4597)))
            {
                // Only the message is set here; ret keeps its initial table value.
                msg = StringTable.GetString(53774);
            }
            else if (string.Equals(macRet, StringTable.GetString(53326)))
            {
                // flag marks the "not exactly one B-type" cases, so that a user record with blank
                // B-type fields is built instead.
                bool flag = false;

                //获取用户的基础信息
                IList<Model.UserMgtClassModel.BTypeArray> BTypeInfo = baseReq.ZENMEFENGetBtypesByPhone(reqModel, ref ret, ref msg);

                // With exactly one match the user is tied to that B-type, and its BTypeCode
                // becomes BTypeID.
                if (BTypeInfo.Count == 1)
                {
                    // Cuserid is a new GUID on every login. The other account values are read per
                    // usercode, one lookup for each table key.
                    zenmefenUser = new Belrator_ZENMEFEN_User()
                    {
                        device = reqModel.device,
                        sourcecode = reqModel.sourcecode,
                        usercode = reqModel.usercode,
                        Gender = reqModel.sex,
                        CustomerCode = reqModel.CustomerCode,
                        Cuserid = Guid.NewGuid().ToString(),
                        PetName = reqModel.name,
                        OpenId = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(53799)),
                        BTypeID = BTypeInfo[0].BTypeCode,
                        BType = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(53850)),
                        BTypeCode = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(53901)),
                        Channel_ID = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(53964)),
                        Channel_code = StringTable.GetString(12552),
                        Channel_openid = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(54015)),
                        LastLoginTime = DateTime.Now.ToString(StringTable.GetString(31247)),
                        BdType = IntConstants.GetInt(12868),
                        LoginSysType = IntConstants.GetInt(12872)
                    };
                    htres.rettype = StringTable.GetString(17859);
                }
                else if (BTypeInfo.Count > 1)
                {
                    //存在多个车险信息
                    flag = true;
                    // Two or more matches are handled like none, with blank B-type fields, but
                    // with a different rettype. For example, two entries give this rettype and an
                    // empty BTypeID.
                    htres.rettype = StringTable.GetString(24563);
                }
                else
                {
                    flag = true;
                    htres.rettype = StringTable.GetString(4050);
                }

                if (flag)
                {
                    // Uses different table keys for OpenId and the channel values, and different
                    // BdType and LoginSysType constants, from the single-match record.
                    zenmefenUser = new Belrator_ZENMEFEN_User()
                    {
                        device = reqModel.device,
                        sourcecode = reqModel.sourcecode,
                        usercode = reqModel.usercode,
                        PetName = reqModel.name,
                        Gender = reqModel.sex,
                        Cuserid = Guid.NewGuid().ToString(),
                        OpenId = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(54070)),
                        BTypeID = "",
                        BType = "",
                        BTypeCode = "",
                        CustomerCode = reqModel.CustomerCode,
                        Channel_ID = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(54103)),
                        Channel_code = StringTable.GetString(12552),
                        Channel_openid = baseReq.GetValueByUserCode(reqModel.usercode, StringTable.GetString(54136)),
                        LastLoginTime = DateTime.Now.ToString(StringTable.GetString(31247)),
                        BdType = IntConstants.GetInt(12888),
                        LoginSysType = IntConstants.GetInt(12892)
                    };
                }

                // On success ret becomes "S100", so the profile blocks below run. On failure only
                // msg changes, and ret keeps what the B-type lookup left.
                if (method.AddZENMEFENUser(zenmefenUser))
                {
                    ret = "S100";
                    htres.usercode = zenmefenUser.usercode;
                }
                else
                {
                    msg = StringTable.GetString(53774);
                }
            }
            else if (string.Equals(macRet, StringTable.GetString(53357)))
            {
                // rettype is "S100" here, but ret stays at the table value, so the profile blocks
                // are skipped.
                ret = StringTable.GetString(3486);
                htres.rettype = "S100";
                msg = StringTable.GetString(54173);
            }
            else if (string.Equals(macRet, StringTable.GetString(53769)))
            {
                ret = StringTable.GetString(3486);
                msg = StringTable.GetString(54194);
            }
            else if (string.Equals(macRet, StringTable.GetString(53362)))
            {
                ret = StringTable.GetString(3486);
                msg = StringTable.GetString(54233);
            }
            else if (string.Equals(macRet, StringTable.GetString(53331)))
            {
                ret = StringTable.GetString(3486);
                msg = StringTable.GetString(54268);
            }
            else
            {
                // Any unlisted status counts as success and goes on to load the profile without
                // adding a user.
                ret = "S100";
                htres.rettype = "S100";
            }

            // The system-config fill runs only on the success path. ZENMEFENGetSysConifg can
            // change ret, and that decides the next block.
            if (string.Equals(ret, "S100"))
            {
                string typeId = baseReq.GetTypeIDByUserCode(reqModel.usercode, StringTable.GetString(54301));
                DataTable sysTable = baseReq.ZENMEFENGetSysConifg(reqModel, ref ret, ref msg);
                // With zero rows the response keeps only what was set earlier, such as rettype and
                // possibly usercode.
                if (sysTable.Rows.Count > 0)
                {
                    // Only the first row is read. A missing column throws, and a DBNull value
                    // turns into an empty string.
                    htres.usercode = sysTable.Rows[0][StringTable.GetString(54314)].ToString();
                    htres.phone = sysTable.Rows[0][StringTable.GetString(54333)].ToString();
                    htres.btype = sysTable.Rows[0][StringTable.GetString(54350)].ToString();
                    htres.sourcecode = sysTable.Rows[0][StringTable.GetString(54371)].ToString();
                    // WTypeID comes from a separate per-user lookup, not from the config row.
                    htres.WTypeID = typeId;
                    htres.device = sysTable.Rows[0][StringTable.GetString(6767)].ToString();
                    htres.ProvinceCode = sysTable.Rows[0][StringTable.GetString(6801)].ToString();
                    htres.CustomerCode = sysTable.Rows[0][StringTable.GetString(54398)].ToString();
                    htres.btypeid = sysTable.Rows[0][StringTable.GetString(6820)].ToString();
                    htres.ImageName = sysTable.Rows[0][StringTable.GetString(54423)].ToString();
                    htres.ImagePath = sysTable.Rows[0][StringTable.GetString(54440)].ToString();
                    htres.name = sysTable.Rows[0][StringTable.GetString(6854)].ToString();
                    htres.sex = sysTable.Rows[0][StringTable.GetString(7416)].ToString();
                    htres.basideInfoid = sysTable.Rows[0][StringTable.GetString(7429)].ToString();
                    htres.personinfoid = sysTable.Rows[0][StringTable.GetString(54459)].ToString();
                    htres.carinfoid = sysTable.Rows[0][StringTable.GetString(8952)].ToString();
                    htres.travelid = sysTable.Rows[0][StringTable.GetString(54478)].ToString();
                    htres.pictureinfoid = sysTable.Rows[0][StringTable.GetString(7825)].ToString();
                }
            }

            // Checked again because the config query above may have replaced ret.
            if (string.Equals(ret, "S100"))
            {
                // btypeid here comes from the config row. It stays null if that row was missing.
                htres.businesscardid = baseReq.GetUserDataByUserCode(reqModel.usercode, htres.btypeid);
                // The update result does not change the response; ret, msg and htres are already
                // final.
                bool updated = baseReq.UpdateZenmefenUserInfo(reqModel.usercode, reqModel.name, reqModel.sex, reqModel.CustomerCode);
            }

            return responseMsg(ret, msg, htres);   //返回用户信息 
        }


        /// <summary>
        /// 获取没绑定某商业险的b2b账号信息
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENGetUnBoundBType(Object jsonData)
        {
            string ret = "S100";
            string msg = "";

            ZENMEFENGetUnBoundBTypeModel model = JsonConvert.DeserializeObject<ZENMEFENGetUnBoundBTypeModel>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(model.sourcecode);

            // The lookup takes the login request type, so only these five fields are copied across
            // and the rest keep their defaults.
            ZENMEFENLoginGetInfoReqData req = new ZENMEFENLoginGetInfoReqData();

            req.usercode = model.usercode;
            req.sourcecode = model.sourcecode;

            req.device = model.device;
            req.btypeid = model.btypeid;
            req.phone = model.phone;

            //查询出该手机号下的所有B2B账户
            IList<BTypeArray> bTypes = baseReq.ZENMEFENGetBtypesByPhone(req, ref ret, ref msg);

            // The list and whatever ret and msg the lookup left are returned unchanged.
            return responseMsg(ret, msg, bTypes);
        }


        /// <summary>
        /// KHT微信绑定b2b账户
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENWeChatBindBType(Object jsonData)
        {
            // On success this holds a single entry, keyed by the table's btypeid name, with the
            // chosen B-type code.
            Dictionary<string, Object> dict = new Dictionary<string, Object>();//定义返回用户信息

            // In this method msg carries the result code and ret the message text, matching the
            // ref order in the lookups below and the final responseMsg(msg, ret, dict).
            string msg = StringTable.GetString(3486);
            string ret = "";
            // Becomes LoginSysType of the stored user; it is switched to another constant only
            // when no B-type is found in the first branch.
            int device = IntConstants.GetInt(13036);
            string bindState = string.Empty;

            BindBTypeModel bindModel = JsonConvert.DeserializeObject<BindBTypeModel>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(bindModel.sourcecode);

            // A missing UnionId only sets CusMessage; binding still goes ahead.
            if (string.IsNullOrEmpty(bindModel.UnionId))
            {
                bindModel.CusMessage = StringTable.GetString(54505);
            }

            ZenmefenPublicMethod method = new ZenmefenPublicMethod();

            // Read once up front and reused by AddBtype and the final user record. The no-B-type
            // path at the end reads them again with other keys.
            string OpenId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(53799));
            string BType = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(53850));
            string BTypeCode = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(53901));
            string ChannelId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(53964));
            string ChannelOpenId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54015));

            // Any other BindType skips the lookups. bindState becomes "S100", and the request then
            // needs a BTypeCode from the client.
            if (string.Equals(bindModel.BindType, StringTable.GetString(54516)))
            {
                // A per-user value compared with a table entry chooses between lookup only and
                // lookup followed by creating an account.
                if (string.Equals(baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54541)), StringTable.GetString(54596)))
                {
                    // btypeid is blank, so the lookup is not narrowed to one B-type.
                    IList<BTypeArray> bTypes = baseReq.ZENMEFENGetBtypesByPhone(new ZENMEFENLoginGetInfoReqData()
                    {
                        usercode = bindModel.usercode,
                        sourcecode = bindModel.sourcecode,
                        device = bindModel.device,
                        cuserid = bindModel.cuserid,
                        phone = bindModel.Phone,
                        btypeid = ""
                    }, ref msg, ref ret);

                    // When several accounts exist the first one is taken.
                    if (bTypes.Count > 0)
                    {
                        msg = "S100";
                        ret = StringTable.GetString(54619);
                        bindModel.BTypeCode = bTypes[0].BTypeCode;
                    }
                    else
                    {
                        // No account found: this bindState matches the check below, and a user is
                        // then stored without B-type fields.
                        device = IntConstants.GetInt(13120);
                        bindState = StringTable.GetString(17859);
                        ret = StringTable.GetString(54664);
                    }
                }
                else
                {
                    // This bindState does not match that check, so this path must end with a
                    // BTypeCode or the request fails.
                    bindState = StringTable.GetString(4050);
                    ret = StringTable.GetString(54689);

                    IList<BTypeArray> bTypes = baseReq.ZENMEFENGetBtypesByPhone(new ZENMEFENLoginGetInfoReqData()
                    {
                        usercode = bindModel.usercode,
                        sourcecode = bindModel.sourcecode,
                        device = bindModel.device,
                        cuserid = bindModel.cuserid,
                        phone = bindModel.Phone,
                        btypeid = ""
                    }, ref msg, ref ret);

                    if (bTypes.Count > 0)
                    {
                        msg = "S100";
                        ret = StringTable.GetString(54619);
                        bindModel.BTypeCode = bTypes[0].BTypeCode;
                    }
                    else
                    {
                        Dictionary<string, Object> resDict = new Dictionary<string, Object>();
                        // Creates the account from the values read earlier, with UserCode set to
                        // BTypeCode. The password is a table prefix plus the MD5 of a fresh GUID,
                        // so the caller never learns it.
                        List<object> retData = baseReq.AddBtype(new AddNewBtypeRootObject()
                        {
                            sourcecode = bindModel.sourcecode,
                            usercode = bindModel.usercode,
                            BTypeCode = BTypeCode,
                            RequestID = Guid.NewGuid().ToString(),
                            AreaCode = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54714)),
                            UnionId = bindModel.UnionId,
                            UserCode = BTypeCode,
                            FullName = BType,
                            Password = string.Concat(StringTable.GetString(54771), BaseHash.CodeClass.MD5.CalcMD5(Guid.NewGuid().ToString())),
                            Phone = bindModel.Phone,
                            Sex = bindModel.sex,
                            Gender = bindModel.sex,
                            OpenId = OpenId,
                            IsStop = StringTable.GetString(3486),
                            IsDelete = StringTable.GetString(3486),
                            ChannelOpenId = ChannelOpenId,
                            Address = "",
                            Email = "",
                            Fax = "",
                            Remark = "",
                            Tel = "",
                            Contact = "",
                            PostCode = "",
                            Memo = "",
                            Type = StringTable.GetString(54780)
                        }, "", "", "S100");

                        // Element 0 is treated as the status and element 4 as JSON holding the new
                        // code. A shorter list throws. A non-"S100" status leaves BTypeCode empty,
                        // and the check below then rejects the request.
                        if (string.Equals(retData[0].ToString(), "S100"))
                        {
                            msg = "S100";
                            resDict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(retData[4].ToString());
                            bindModel.BTypeCode = resDict[StringTable.GetString(4317)].ToString();
                        }
                    }
                }
            }
            else
            {
                ret = StringTable.GetString(54811);
                bindState = "S100";
            }

            if (string.Equals(bindState, StringTable.GetString(17859)))
            {
                // The unbound case needs a phone number, since Phone is stored on the user record.
                if (string.IsNullOrWhiteSpace(bindModel.Phone))
                {
                    return responseMsg(StringTable.GetString(3486), StringTable.GetString(54832), "");
                }

                // Read again with the same alternate keys the login uses for a user without a
                // B-type, and the B-type fields are blanked.
                OpenId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54070));
                ChannelId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54103));
                ChannelOpenId = baseReq.GetValueByUserCode(bindModel.usercode, StringTable.GetString(54136));
                BType = "";
                BTypeCode = "";
                ret = StringTable.GetString(54853);
            }
            else if (string.IsNullOrEmpty(bindModel.BTypeCode))
            {
                return responseMsg(StringTable.GetString(3486), StringTable.GetString(54876), "");
            }

            // Cuserid comes from the request here, not from a new GUID as at login.
            if (method.AddZENMEFENUser(new Belrator_ZENMEFEN_User()
            {
                device = bindModel.device,
                sourcecode = bindModel.sourcecode,
                usercode = bindModel.usercode,
                Cuserid = bindModel.cuserid,
                PetName = bindModel.name,
                WXUnionID = bindModel.UnionId,
                Gender = bindModel.sex,
                CustomerCode = bindModel.CustomerCode,
                OpenId = OpenId,
                BTypeID = bindModel.BTypeCode,
                Phone = bindModel.Phone,
                BType = BType,
                BTypeCode = BTypeCode,
                Channel_ID = ChannelId,
                Channel_code = StringTable.GetString(12552),
                Channel_openid = ChannelOpenId,
                BdType = IntConstants.GetInt(13144),
                LoginSysType = device
            }))
            {
                msg = "S100";
            }
            else
            {
                // A failed insert returns at once, without the btypeid entry.
                return responseMsg(StringTable.GetString(3486), StringTable.GetString(54876), "");
            }

            if (string.Equals(msg, "S100"))
            {
                // The caller gets back the B-type code that was bound, whichever path produced it.
                dict.Add(StringTable.GetString(6820), bindModel.BTypeCode);
            }

            return responseMsg(msg, ret, dict);
        }



        /// <summary>
        /// KHT获取用户保存的地址列表
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENGetUserAddressList(Object jsonData)
        {
            string ret = "S100";
            string msg = "";

            ZENMEFENGetUserAddressAddressList model = JsonConvert.DeserializeObject<ZENMEFENGetUserAddressAddressList>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(model.sourcecode);


            //查询KHT用户地址表
            DataTable dt = baseReq.ZENMEFENGetUserAddressAddressList(model, ref ret, ref msg);

            return responseMsg(ret, msg, dt);
        }




        /// <summary>
        /// KHT用户地址维护
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENMaintainUserAddress(Object jsonData)
        {
            string ret = "S100";
            string msg = "";

            ZENMEFENMaintainUserAddressAddress model = JsonConvert.DeserializeObject<ZENMEFENMaintainUserAddressAddress>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(model.sourcecode);


            // The outcome reaches the client only through ret and msg, set by ref in the call.
            bool retValue = baseReq.ZENMEFENMaintainUserAddressAddress(model, ref ret, ref msg);

            return responseMsg(ret, msg, "");
        }


        /// <summary>
        /// KHT删除用户地址
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENDeleteUserAddress(Object jsonData)
        {
            string ret = "S100";
            string msg = "";

            ZENMEFENDeleteUserAddressAddress model = JsonConvert.DeserializeObject<ZENMEFENDeleteUserAddressAddress>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(model.sourcecode);


            // As with maintenance, only ret and msg carry the delete result to the response.
            bool retValue = baseReq.ZENMEFENDeleteUserAddressAddress(model, ref ret, ref msg);

            return responseMsg(ret, msg, "");
        }



        /// <summary>
        /// KHT系统参数查询接口
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public HttpResponseMessage ZENMEFENGetSysConfig(Object jsonData)
        {
            Dictionary<string, Object> dict = new Dictionary<string, Object>();//定义返回用户信息

            // msg is the result code here, passed first to responseMsg, and ret is the message
            // text.
            string msg = "S100";
            string ret = "";

            ZENMEFENGetSysConfigModel model = JsonConvert.DeserializeObject<ZENMEFENGetSysConfigModel>(jsonData.ToString());

            BasePhoneInterface baseReq = BasePhoneInterface.GetPhoneInterface(model.sourcecode);

            ZENMEFENLoginGetInfoReqData req = new ZENMEFENLoginGetInfoReqData();

            req.device = model.device;
            req.sourcecode = model.sourcecode;
            req.usercode = model.usercode;
            req.cuserid = model.cuserid;
            // istest is set to true for this query, while the login path passes its request as
            // deserialized.
            req.istest = true;

            // Note the ref order msg, ret, which keeps msg as the code.
            var cartable = baseReq.ZENMEFENGetSysConifg(req, ref msg, ref ret);
            // With zero rows the response holds an empty dictionary, and the company, province and
            // dictionary lists are not fetched.
            if (cartable.Rows.Count > 0)
            {
                // Each config column name is also used as its dictionary key, giving the same
                // fields the login profile fills.
                dict.Add(StringTable.GetString(54314), cartable.Rows[0][StringTable.GetString(54314)].ToString());
                dict.Add(StringTable.GetString(54333), cartable.Rows[0][StringTable.GetString(54333)].ToString());
                dict.Add(StringTable.GetString(54350), cartable.Rows[0][StringTable.GetString(54350)].ToString());
                dict.Add(StringTable.GetString(54371), cartable.Rows[0][StringTable.GetString(54371)].ToString());
                dict.Add(StringTable.GetString(6767), cartable.Rows[0][StringTable.GetString(6767)].ToString());
                dict.Add(StringTable.GetString(6801), cartable.Rows[0][StringTable.GetString(6801)].ToString());
                dict.Add(StringTable.GetString(54398), cartable.Rows[0][StringTable.GetString(54398)].ToString());
                dict.Add(StringTable.GetString(6820), cartable.Rows[0][StringTable.GetString(6820)].ToString());
                dict.Add(StringTable.GetString(54423), cartable.Rows[0][StringTable.GetString(54423)].ToString());
                dict.Add(StringTable.GetString(54440), cartable.Rows[0][StringTable.GetString(54440)].ToString());
                dict.Add(StringTable.GetString(6854), cartable.Rows[0][StringTable.GetString(6854)].ToString());
                dict.Add(StringTable.GetString(7416), cartable.Rows[0][StringTable.GetString(7416)].ToString());
                dict.Add(StringTable.GetString(7429), cartable.Rows[0][StringTable.GetString(7429)].ToString());
                dict.Add(StringTable.GetString(54459), cartable.Rows[0][StringTable.GetString(54459)].ToString());
                dict.Add(StringTable.GetString(8952), cartable.Rows[0][StringTable.GetString(8952)].ToString());
                dict.Add(StringTable.GetString(54478), cartable.Rows[0][StringTable.GetString(54478)].ToString());
                dict.Add(StringTable.GetString(7825), cartable.Rows[0][StringTable.GetString(7825)].ToString());
                // The user-data lookup here gets cuserid as its second argument, while the login
                // path passes btypeid.
                dict.Add(StringTable.GetString(54893), baseReq.GetUserDataByUserCode(model.usercode, model.cuserid));
                // The three list lookups can each overwrite msg and ret, so the last call that
                // sets them decides the response code.
                dict.Add(StringTable.GetString(47275), baseReq.ZENMEFENGetCompanyList(model, ref msg, ref ret));
                dict.Add(StringTable.GetString(54920), baseReq.ZENMEFENGetProvinceList(model, ref msg, ref ret));
                dict.Add(StringTable.GetString(54943), baseReq.ZENMEFENGetDictionaryList(model, ref msg, ref ret));
            }

            return responseMsg(msg, ret, dict);
        }


    }
}
