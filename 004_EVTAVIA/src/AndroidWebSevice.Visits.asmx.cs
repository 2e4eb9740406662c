/*
 * Exposes ASMX web methods for customer visits, memo notes, account-set lookup, business trips,
 * member cards, product favourites and card recharges. Most methods take one JSON string,
 * deserialize it with Json.NET into a request model, pass it to a data-layer class, and return the
 * result re-serialized by JavaScriptSerializer. Several first compare the request's CodeWord with
 * a fixed literal and, on mismatch, return either an empty string or a DesBHWord value, so callers
 * must handle both a JSON payload and that fallback. GetZTData and TestZT share a preamble that
 * decrypts two values from DBHelp.ConnZT to choose between an unfiltered and a filtered
 * account-set query.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using BLL.Interface;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// 拜访计划数据接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "拜访详情---拜访计划数据"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitPlanData(string BelratorValue)
        {
            // Deserialization and the code-word check sit outside the try block, so malformed
            // JSON, or input "null" that yields a null object, throws instead of returning the
            // fallback value.
            BaiFangRootObject jo = JsonConvert.DeserializeObject<BaiFangRootObject>(BelratorValue);
            if (string.IsNullOrEmpty(jo.CodeWord) == true || jo.CodeWord != "Belrator")
            {
                return DesBHWord.Des(83500);
            }
            else
            {
                try
                {
                    // Only the data-layer call and serialization are guarded; any exception there
                    // returns the same value as a bad code word, so the caller cannot tell the two
                    // cases apart.
                    Belrator_EmBaiCusPlann bll = new Belrator_EmBaiCusPlannDal();
                    return new JavaScriptSerializer().Serialize(bll.GetVisit(jo.CodeWord, jo.DbEditon, jo.DbName, jo.EMLoginName));
                }
                catch (Exception)
                {
                    return DesBHWord.Des(83500);
                }
            }

        }

        /// <summary>
        /// 获取当前操作员今日需拜访的客户列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取当前操作员今日需拜访的客户列表 "), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeVisitList(string BelratorValue)
        {
            GetBTypeVisitListRootObject jo = JsonConvert.DeserializeObject<GetBTypeVisitListRootObject>(BelratorValue);
            if (string.IsNullOrEmpty(jo.CodeWord) == true || jo.CodeWord != "Belrator")
            {
                // Unlike VisitPlanData, a mismatch here returns an empty string rather than the
                // DesBHWord value.
                return "";
            }
            else
            {
                Belrator_CustomerDal bll = new Belrator_CustomerDal();
                // Each paging field goes through Convert.ToInt32: a null string becomes 0, while
                // non-numeric text throws an uncaught FormatException. For example, PagedCount
                // "20" and PageIndex "1" pass 20 and 1.
                return new JavaScriptSerializer().Serialize(bll.GetBSignList(jo.CodeWord, jo.DbEditon, jo.DbName
                                                                         , Convert.ToInt32(jo.BTypeID), Convert.ToInt32(jo.PagedCount), Convert.ToInt32(jo.PageIndex), Convert.ToInt32(jo.YfMethod)));
            }
        }

        /// <summary>
        /// 无法拜访签到接口（跳店）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "无法拜访签到接口（跳店）"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitNotSign(string BelratorValue)
        {
            Model.JsonClass.VisitNotSign jo = JsonConvert.DeserializeObject<Model.JsonClass.VisitNotSign>(BelratorValue);
            if (string.IsNullOrEmpty(jo.CodeWord) == true || jo.CodeWord != "Belrator")
            {
                return "";
            }
            else
            {
                Belrator_CustomerDal bll = new Belrator_CustomerDal();
                // The whole request model is handed over, so the data layer reads whichever fields
                // it needs from it.
                return new JavaScriptSerializer().Serialize(bll.VisitNotSign(jo));
            }
        }

        /// <summary>
        /// 读取账套
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "读取账套"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetZTData(string CodeWord)
        {
            BLL.Interface.TestZT bll = new TestZTDal();
            // The caller must send exactly the string DesBHWord yields for this number; otherwise
            // the reply is that error value serialized as a quoted JSON string, whereas
            // VisitPlanData returns it unserialized.
            if (CodeWord!= DesBHWord.Des(83123))
            {
                return new JavaScriptSerializer().Serialize(DesBHWord.Des(83500));
            }
            // Decrypts a value from the ConnZT setting with a key produced by DesBHWord, then
            // trims only spaces (char 32) from both ends, so tabs or newlines stay in the string.
            string aa = SecretDecodeDES.Decrypt(DBHelp.ConnZT, DesBHWord.Des(84715));
            char[] a1 = { Convert.ToChar(32) };
            string bb = aa.Trim(a1);

            string ss = SecretDecodeDES.Decrypt(DBHelp.ConnZT, DesBHWord.Des(62217));
            char[] s1 = { Convert.ToChar(32) };
            string ccc = ss.Trim(s1);

            // Locates the DesBHWord separator in each decrypted string; the text after it is what
            // decides the branch below.
            int a = bb.IndexOf(DesBHWord.Des(33314));
            int b = ccc.IndexOf(DesBHWord.Des(33314));

            // If the separator is absent, IndexOf returns -1, so Substring(a + 1) becomes
            // Substring(0) and keeps the whole string.
            string c = bb.Substring(a + 1);
            string d = ccc.Substring(b + 1);
            // When the suffix equals this value, the unfiltered list is returned and the
            // dot-segment check is skipped.
            if (c == DesBHWord.Des(84720))
            {
                return new JavaScriptSerializer().Serialize(bll.GetZTList());
            }
            else
            {
                // Compares the second '.'-separated segment of each string. Each string must
                // contain a '.', or indexing [1] throws an IndexOutOfRangeException that this
                // method does not catch. Only a passing check filters the list by the suffix c.
                if (SecondFuntion.VerifyString(bb.Split('.')[1], ccc.Split('.')[1]) == true)
                {
                    return new JavaScriptSerializer().Serialize(bll.GetZTList(c));
                }
                else
                {
                    return new JavaScriptSerializer().Serialize(bll.GetZTList());
                }
            }
        }

        /// <summary>
        /// 检测账套接口
        /// </summary>
        /// <param name="ZTCode"></param>
        /// <returns></returns>
        [WebMethod(Description = "检测账套"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public bool TestZT(string ZTCode, string DbName, string ConnectionKey)
        {
            // The code and database name arrive encoded and are passed through DesBHWord before
            // use.
            ZTCode = DesBHWord.Des(ZTCode);
            DbName = DesBHWord.Des(DbName);
            BLL.Interface.TestZT bll = new TestZTDal();
            string aa = SecretDecodeDES.Decrypt(DBHelp.ConnZT, DesBHWord.Des(84715));
            char[] a1 = { Convert.ToChar(32) };
            string bb = aa.Trim(a1);

            string ss = SecretDecodeDES.Decrypt(DBHelp.ConnZT, DesBHWord.Des(62217));
            char[] s1 = { Convert.ToChar(32) };
            string ccc = ss.Trim(s1);

            int a = bb.IndexOf(DesBHWord.Des(33314));
            int b = ccc.IndexOf(DesBHWord.Des(33314));

            string c = bb.Substring(a + 1);
            string d = ccc.Substring(b + 1);
            // Only a ConnectionKey that converts to 0 continues and is handed to DataBase.CZ. A
            // null string also converts to 0, any other number returns false, and non-numeric text
            // throws a FormatException.
            if (Convert.ToInt32(ConnectionKey) == 0)
            {
                DataBase.CZ(ConnectionKey);
            }
            else
            {
                return false;
            }
            // Branches the same way as GetZTData: the special suffix or a failed segment check
            // calls GetZTAEExit with the code alone, while a passed check calls GetZTAEExist,
            // which also takes the suffix c.
            if (c == DesBHWord.Des(84720))
            {
                return bll.GetZTAEExit(ZTCode);
            }
            if (SecondFuntion.VerifyString(bb.Split('.')[1], ccc.Split('.')[1]) == true)
            {
                return bll.GetZTAEExist(ZTCode, c);
            }
            else
            {
                return bll.GetZTAEExit(ZTCode);
            }
        }


        /// <summary>
        ///增加备忘功能
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "增加备忘功能"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string InsertBTypeNote(string BelratorValue)
        {
            InsertBTypeNoteRootObject jo = JsonConvert.DeserializeObject<InsertBTypeNoteRootObject>(BelratorValue); ;
            // Runs for every request, before the flag check and ahead of both data-layer calls
            // below.
            new SecondFuntion().GetConnectionKey(jo);
            // When the request's BelratorValue field converts to 1, GetAndroidBill is called first
            // and its return value is discarded; the note is inserted either way. Non-numeric text
            // throws a FormatException.
            if (Convert.ToInt32(jo.BelratorValue) == 1)
            {
                SubmitBill bll1 = new Belrator_BTypeNoteDal();
                bll1.GetAndroidBill(jo.DbEditon, jo.DbName, jo.BelratorValue, DesBHWord.Des(84990), jo.Token);
            }

            Belrator_BTypeNoteBLL bll = new Belrator_BTypeNoteDal();
            return new JavaScriptSerializer().Serialize(bll.GetInsertBTypeNote(jo));
        }

        /// <summary>
        /// 完成备忘接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "完成备忘接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string FinishBTypeNote(string BelratorValue)
        {
            // There is no code-word check here; CodeWord is passed through to the data layer, and
            // deserialization errors escape the try block.
            FinishBTypeNoteRootObject jo = JsonConvert.DeserializeObject<FinishBTypeNoteRootObject>(BelratorValue);
            try
            {

                Belrator_BTypeNoteBLL bll = new Belrator_BTypeNoteDal();
                return new JavaScriptSerializer().Serialize(bll.GetFinishBTypeNoteNote
                                            (jo.CodeWord, jo.DbEditon, jo.DbName, jo.BTypeNoteID, jo.YwMethod));
            }
            catch (Exception)
            {
                return DesBHWord.Des(83500);
            }
        }

        /// <summary>
        /// 查询备忘接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询备忘接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string LookBTypeNote(string BelratorValue)
        {
            // Has no code-word check and no try block: the model goes straight to the data layer,
            // and any exception reaches the caller.
            LookBTypeNoteRootObject jo = JsonConvert.DeserializeObject<LookBTypeNoteRootObject>(BelratorValue);
            Belrator_BTypeNoteBLL bll = new Belrator_BTypeNoteDal();
            return new JavaScriptSerializer().Serialize(bll.GetLookBTypeNote(jo));
        }






        /// <summary>
        /// 业务行程接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务行程"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBusinessTripData(string BelratorValue)
        {
            GetBusinessTripDataObject jo = JsonConvert.DeserializeObject<GetBusinessTripDataObject>(BelratorValue);
            try
            {
                GetBtypeSignDataBLL bll = new BTypeSignDataDal();
                return new JavaScriptSerializer().Serialize(bll.GetBusinessTripData(jo));
            }
            catch (Exception)
            {
                // Failures return a DesBHWord value built from a different number than the visit
                // and memo methods use.
                return DesBHWord.Des(83411);
            }
        }











        /// <summary>
        /// 新增会员卡
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "新增会员卡"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string InsertVipCard(string DbName, string EditionName, string BelratorValue, string CodeWord)
        {
            //因为此接口用的是OMS数据库，苹果端和OMS使用的加密锁不同，这里需要解密后再使用，否则不能用
            DbName = DesBHWord.Des(DbName);
            // All three parameters are decoded before the comparison and before being passed on.
            EditionName = DesBHWord.Des(EditionName);
            CodeWord = DesBHWord.Des(CodeWord);
            InsertVip jo = JsonConvert.DeserializeObject<Model.InsertVip>(BelratorValue);
            // The decoded code word must equal the decoded database name; an empty code word is
            // rejected even when DbName also decodes to empty.
            if (string.IsNullOrEmpty(CodeWord) == true || CodeWord != DbName)
            {
                return new JavaScriptSerializer().Serialize(DesBHWord.Des(83500));
            }
            else
            {
                InsertVipCardBLL bll = new InsertVipCardDal();
                return new JavaScriptSerializer().Serialize(bll.GetInsertVip(DbName, EditionName, jo));
            }
        }

        /// <summary>
        /// 商品收藏增加
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品收藏增加")]
        public string AddPtypeCollection(string BelratorValue)
        {
            // Has no ScriptMethod attribute, unlike most methods here; the returned string is
            // still JSON built by JavaScriptSerializer, and there is no code-word check.
            PtypeCollectionAddObject jo = JsonConvert.DeserializeObject<PtypeCollectionAddObject>(BelratorValue);
            PtypeCollectionBLL bll = new PtypeCollectionDal();
            return new JavaScriptSerializer().Serialize(bll.GetAddPtypeCollection(jo));
        }


        /// <summary>
        /// 会员的充值单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员的充值单")]
        public string VipCardRecharge(string BelratorValue)
        {
            VipCardRechargeoObject jo = JsonConvert.DeserializeObject<VipCardRechargeoObject>(BelratorValue);
            GetVipCard bll = new VipCardRechargeDal();
            // The model's fields are passed by position, so reordering them could silently swap
            // arguments of the same type.
            return new JavaScriptSerializer().Serialize(bll.GetVipCardRecharge(jo.CodeWord, jo.DbEditon, jo.DbName
                , jo.VipCardCode, jo.WithChange, jo.ManualNumber, jo.BTypeID, jo.DepartmentCode, jo.EmployeeCode
                , jo.ClassCode, jo.ReckonTime, jo.PayMethodID, jo.RechargeRemark));

        }



    }



}
