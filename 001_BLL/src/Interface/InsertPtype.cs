/*
 * Handles the insert and update of goods records received through the phone interface, returning a
 * HashObject built by Common.DataReturnClient. Each method opens a BasePhoneInterface for
 * Model.DbName and runs duplicate or parent checks through PublicDal. Only when those checks pass
 * does it reach the data-layer call that produces the result. On every path, including exceptions,
 * it fills a Belrator_LogModel and submits it with ArithmeticSubmitBill before answering with a
 * result code, message, detail text and a value dictionary.
 */
using System;
using System.Collections.Generic;
using DBUtility;
using DBUtility.Common.Extensions;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using Singletons;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    /// <summary>
    /// 货物档案：新增修改 api
    /// </summary>
    public class InsertPtype : BaseInterfaceBLL
    {
        #region 接口

        /// <summary>
        /// 保存商品信息（新增）
        /// </summary>
        /// <returns></returns>
        public HashObject InsertPTypeInfo(PTypeRootObject Model)
        {
            //创建基础类
            BasePhoneInterface Get_BasePhoneInterface = this.Init_BasePhoneInterface(Model.DbName);
            //保存原始单据
            SubmitBill submit = new SubmitBill();

            // User fields are set before the try block so that the catch block can still log who
            // made the request.
            Belrator_LogModel files = this.GetBelrator_LogModel();

            files.UserID = Model.UserID;
            files.DbName = Model.DbName;
            files.UserName = Model.username;
            // orgposid starts at this value and is only overwritten in the final branch. The
            // duplicate branches leave it here, an exception sets it back to it, and it is sent back
            // to the client as the result code.
            string orgposid = StringTable.GetString(3486);

            string msg = string.Empty;
            string sid = string.Empty;
            string status = string.Empty;
            List<object> suroots = new List<object>();
            Dictionary<string, object> value = new Dictionary<string, object>();
            // res stays empty unless the final branch runs, so the duplicate and exception paths
            // return only the status entry.
            Dictionary<string, object> res = new Dictionary<string, object>();
            try
            {
                // tm10 is the type key passed to IsExistValue; a fixed prefix of DbName decides
                // whether the alternative key is used instead.
                string tm10 = StringTable.GetString(37356);
                if ((Model.DbName.Substring(IntConstants.GetInt(7964), IntConstants.GetInt(7968)).Equals(StringTable.GetString(3468)) ? 1 : 0) == IntConstants.GetInt(7972))
                {
                    tm10 = StringTable.GetString(37359);
                }
                //判断是否重复
                int nameRep = PublicDal.IsExistValue(Get_BasePhoneInterface, Model.UserID, tm10, Model.ParID);
                // NameIncrease runs before any branch is chosen, so it is called even when the
                // IsExistValue check already reports a conflict.
                string tempName = PublicDal.NameIncrease(Get_BasePhoneInterface, Model);

                // The unsigned cast makes a negative nameRep compare as a very large value, so
                // negative codes also take this conflict branch.
                if ((uint)nameRep > (uint)IntConstants.GetInt(7976))
                {
                    orgposid = StringTable.GetString(3486);
                    // One specific conflict code gets its own message and status; every other code
                    // above the threshold shares the second pair.
                    if (nameRep == IntConstants.GetInt(7980))
                    {
                        msg = StringTable.GetString(37370);
                        sid = StringTable.GetString(37370);
                        status = StringTable.GetString(3659);
                    }
                    else
                    {
                        msg = StringTable.GetString(37399);
                        sid = StringTable.GetString(37399);
                        status = StringTable.GetString(3688);
                    }
                }
                else if (tempName != StringTable.GetString(3486))//当货物名称重复提示，并返回重复的信息
                {
                    msg = StringTable.GetString(32649);
                    // For a repeated name, sid carries the value returned by NameIncrease back to
                    // the client instead of a fixed text.
                    sid = tempName;
                    status = StringTable.GetString(37428);
                }
                else
                {
                    // The returned list is read by fixed positions: result code, message, detail
                    // and a dictionary. A shorter list or a non-dictionary item throws here and is
                    // handled by the catch block.
                    suroots = MySqlDal.GetRepetitionInfo(Get_BasePhoneInterface, Model);
                    orgposid = Common.DecodeObject(suroots[IntConstants.GetInt(7984)]);
                    msg = Common.DecodeObject(suroots[IntConstants.GetInt(7988)]);
                    sid = Common.DecodeObject(suroots[IntConstants.GetInt(7992)]);
                    object jieguo = suroots[IntConstants.GetInt(7996)];
                    //构建返回数据
                    res = (Dictionary<string, object>)jieguo;
                    if (orgposid == StringTable.GetString(3422))
                    {
                        //给空仓位补默认仓位
                        bool xx = PublicDal.SetPCode(Get_BasePhoneInterface, Model.UserID, StringTable.GetString(3486));
                        // This reads a key from res, so a missing key throws KeyNotFoundException
                        // and lands in the catch block after the record may already be saved. The
                        // boolean results xx and yy are not checked.
                        bool yy = PublicDal.SetProductPCode(Get_BasePhoneInterface, Model.UserID, StringTable.GetString(37356), Model.username, Model.ParID, Common.DecodeObject(res[StringTable.GetString(4317)]));
                    }
                }
                // This log entry is written for the duplicate branches too. Only LogContent
                // differs, chosen by the final orgposid.
                files.LogType = StringTable.GetString(3422);
                files.LogModule = StringTable.GetString(37475);
                files.FullName = Model.FullName;
                files.UserCode = Model.UserCode;
                files.LogContent = (orgposid == StringTable.GetString(3422)) ? StringTable.GetString(30884) : StringTable.GetString(30879);
                bool r = PublicDal.ArithmeticSubmitBill(submit, files);
            }
            catch (Exception oe)
            {
                orgposid = StringTable.GetString(3486);
                files.LogType = StringTable.GetString(37492);
                files.LogModule = StringTable.GetString(37475);
                files.FullName = Model.FullName;
                files.UserCode = Model.UserCode;
                // Unlike the update path, the exception message goes into both the log text and
                // the returned sid.
                files.LogContent = StringTable.GetString(37495) + oe.Message;
                bool r = PublicDal.ArithmeticSubmitBill(submit, files);
                msg = StringTable.GetString(37506);
                sid = StringTable.GetString(37517) + oe.Message;
            }
            value.AddRange(res);
            // The status stays empty on the exception path and after a successful save, because
            // only the duplicate branches assign it.
            value.Add(StringTable.GetString(3595), status);
            return Common.DataReturnClient(PublicDal.GetJosnCollectionAnd50(), orgposid, msg, sid, value);
        }

        /// <summary>
        /// 保存商品信息
        /// 更新
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public HashObject UpdatePTypeInfo(PTypeRootObject Model)
        {
            //创建基础类
            BasePhoneInterface Get_BasePhoneInterface = this.Init_BasePhoneInterface(Model.DbName);
            //保存原始单据
            SubmitBill submit = new SubmitBill();
            Dictionary<string, object> value = new Dictionary<string, object>();
            //日志单据
            Belrator_LogModel files = this.GetBelrator_LogModel();
            files.UserID = Model.UserID;
            files.DbName = Model.DbName;
            files.UserName = Model.username;

            string orgposid = StringTable.GetString(3486);
            string msg = string.Empty;
            string sid = string.Empty;
            // msgType keeps this default unless the DbName prefix test below replaces it. The
            // parent check later uses whichever value remains.
            string msgType = StringTable.GetString(10807);

            string msg2 = string.Empty;

            try
            {
                GraspBaseData graspBaseData = PublicDal.GetGraspBaseData();
                // Model.PTypes is replaced in place by the processed data before any check runs,
                // so the caller's model is changed even if the update is rejected.
                Model.PTypes = graspBaseData.BaseDataLogic(Model.UserID, Model.DbName, GraspBaseDataEnum.PTypes, Model.PTypes);
                int nameRep;
                if (Model.DbName.Substring(IntConstants.GetInt(8004), IntConstants.GetInt(8008)).Equals(StringTable.GetString(3468)))
                {
                    msgType = StringTable.GetString(37356);

                    // In this edition the record's own typeid is checked first. A conflict logs,
                    // then returns early with an empty status and skips the parent check.
                    nameRep = PublicDal.IsExistValue(Get_BasePhoneInterface, Model.UserID, msgType, Model.typeid);
                    if ((uint)nameRep > (uint)IntConstants.GetInt(8012))
                    {
                        orgposid = StringTable.GetString(3486);
                        if (nameRep == IntConstants.GetInt(8016))//表示重名时
                        {
                            msg = StringTable.GetString(37528);
                            sid = StringTable.GetString(37528);
                        }
                        else
                        {
                            msg = StringTable.GetString(37549);
                            sid = StringTable.GetString(37549);
                        }
                        files.LogType = StringTable.GetString(37492);
                        files.LogModule = StringTable.GetString(37562);
                        files.FullName = Model.FullName;
                        files.UserCode = Model.UserCode;
                        files.LogContent = sid;
                        bool qh = PublicDal.ArithmeticSubmitBill(submit, files);
                        value.Add(StringTable.GetString(3595), msg2);
                        return Common.DataReturnClient(PublicDal.GetJosnCollectionAnd50(), orgposid, msg, sid, value);
                    }
                }
                //上级编号
                string parentId = Model.typeid.Substring(IntConstants.GetInt(8020), Model.typeid.Length - IntConstants.GetInt(8024));
                // An empty parent id skips the lookup and uses a constant code in its place.
                if (string.IsNullOrEmpty(parentId)) nameRep = IntConstants.GetInt(8028); else nameRep = PublicDal.IsExistValue(Get_BasePhoneInterface, Model.UserID, msgType, parentId);
                if ((uint)nameRep > (uint)IntConstants.GetInt(8032))
                {
                    orgposid = StringTable.GetString(3486);
                    msg = StringTable.GetString(37585);
                    sid = StringTable.GetString(37585);
                    // As on insert, one conflict code and all others map to two different status
                    // strings in msg2.
                    if (nameRep == IntConstants.GetInt(8036)) msg2 = StringTable.GetString(3659); else msg2 = StringTable.GetString(3688);
                }
                else
                {
                    orgposid = StringTable.GetString(3422);
                    msg = StringTable.GetString(19742);
                    // GetCKByBillNo returning exactly the string just placed in msg counts as
                    // success. Any other text becomes sid and turns the result into a failure.
                    string names = PublicDal.GetCKByBillNo(Get_BasePhoneInterface, Model);
                    if (names != StringTable.GetString(19742))
                    {
                        orgposid = StringTable.GetString(3486);
                        sid = names;
                        msg = StringTable.GetString(37506);
                    }
                }
                // This log entry is written for both the parent-conflict and the save outcome,
                // with the same type and content.
                files.LogType = StringTable.GetString(3422);
                files.LogModule = StringTable.GetString(37562);
                files.FullName = Model.FullName;
                files.UserCode = Model.UserCode;
                files.LogContent = StringTable.GetString(37630);
                bool rs = PublicDal.ArithmeticSubmitBill(submit, files);
            }
            catch (Exception)
            {
                orgposid = StringTable.GetString(3486);
                msg = StringTable.GetString(37506);
                // The exception message is dropped here, so the client and the log receive only
                // the fixed text.
                sid = StringTable.GetString(4826);
                files.LogType = StringTable.GetString(37492);
                files.LogModule = StringTable.GetString(37562);
                files.FullName = Model.FullName;
                files.UserCode = Model.UserCode;
                files.LogContent = sid;
                bool se = PublicDal.ArithmeticSubmitBill(submit, files);
            }

            // msg2 is returned under the same key that InsertPTypeInfo uses for its status.
            value.Add(StringTable.GetString(3595), msg2);
            return Common.DataReturnClient(PublicDal.GetJosnCollectionAnd50(), orgposid, msg, sid, value);
        }
        #endregion
    }
}
