/*
 * Exposes service calls that each take one JSON string, deserialize it into a request model and
 * pass it to a BLL.Interface class, returning the result serialized back to JSON. UpMoreImage is
 * the involved one: it may log the call, can reject the upload through two pairs of lookups,
 * inserts one header record, and then saves and inserts one image row per bill index entry.
 * Several calls first compare the accid inside the user object with the top-level accid and return
 * a fixed string when they differ. Every call builds its own BLL objects, so no state is shared
 * between requests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Services.Protocols;
using Newtonsoft.Json;
using Singletons;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a JSON array of ReturnValue whose Message is StringTable entry 82940 by default,
        /// or 79722 only when both the header insert and the final image-row insert report a
        /// nonzero result.
        /// </summary>
        [WebMethod(Description = "上传图片")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string UpMoreImage(string BelratorValue)
        {
            List<ReturnValue> listRet = new List<ReturnValue>();
            // The default message is loaded before anything can fail, so every early return and
            // every catch can report it without reassigning FormatString.
            string FormatString = StringTable.Get(82940);
            try
            {
                int RetVal = 0;
                int ret = 0;
                string UserName = string.Empty;
                Model.UploadImage mdlAdd = new Model.UploadImage();
                BLL.Interface.UploadImageData OperData = new BLL.Interface.UploadImageData();
                Model.UploadImage_list ImageInfo = new Model.UploadImage_list();
                // A malformed BelratorValue, or a null obj or obj.row, throws inside the outer try
                // and ends in the outer catch with the default message.
                Model.JsonClass.UploadImageRootObject obj = (Model.JsonClass.UploadImageRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.UploadImageRootObject));
                #region 日志
                // The API log record is written only when the device token is non-empty, and
                // before any rejection check, so rejected calls are still logged.
                if (!string.IsNullOrEmpty(obj.row.devicetoken))
                {
                    BLL.Interface.SubmitBill oBillData = new BLL.Interface.SubmitBill();
                    bool b = oBillData.InsertAPI(obj.syid, obj.accid, obj.row.devicetoken, StringTable.Get(83421), obj.row.usertoken);
                }
                #endregion
                try
                {
                    UserName = obj.row.usertoken;
                    mdlAdd.Logintoken = UserName;
                    // First rejection rule: when both SearchUploadImageInfo and SearchBillInfo are
                    // true, the method returns before inserting anything.
                    if (OperData.SearchUploadImageInfo(obj.syid, obj.accid, UserName))
                    {
                        if ((OperData.SearchBillInfo(obj.syid, obj.accid, UserName) ? 1 : 0) == 1)
                        {
                            List<ReturnValue> output = listRet;
                            ReturnValue ele = new ReturnValue();
                            ele.Message = FormatString;
                            output.Add(ele);
                            return JsonConvert.SerializeObject(listRet);
                        }
                    }
                    // Second rejection rule, reached only when the first did not return: both
                    // SearchBillAccInfo and SearchAccImageInfo true also stops before any insert.
                    if (OperData.SearchBillAccInfo(obj.syid, obj.accid, UserName))
                    {
                        if ((OperData.SearchAccImageInfo(obj.syid, obj.accid, UserName) ? 1 : 0) == 1)
                        {
                            List<ReturnValue> output = listRet;
                            ReturnValue ele = new ReturnValue();
                            ele.Message = FormatString;
                            output.Add(ele);
                            return JsonConvert.SerializeObject(listRet);
                        }
                    }

                    mdlAdd.Logintoken = UserName;
                    mdlAdd.ImgName = obj.row.pzimg;
                    // CreateTime is stored as text, using a format string taken from StringTable.
                    mdlAdd.CreateTime = DateTime.Now.ToString(StringTable.Get(83444));
                    mdlAdd.Srctype = obj.row.srctype;
                    mdlAdd.Yhnum = obj.row.yhnum;
                    mdlAdd.Yhmoney = obj.row.yhmoney;
                    mdlAdd.BillInfo = obj.row.billinfo;
                    mdlAdd.DjUserAttch = obj.row.djuserattch;
                    // The header row is inserted here, before the per-item loop, and RetVal must
                    // be nonzero for the success message.
                    RetVal = OperData.InsertUploadImage(obj.syid, obj.accid, mdlAdd);
                }
                catch { throw; }
                try
                {
                    string strId = "";
                    // k is appended to obj.row.imgpath to give each list item its own path
                    // argument, and is advanced by a configured step after every item.
                    int k = IntConstants.Get(31948);
                    DBUtility.pubCls pub = new DBUtility.pubCls();
                    DataTable dt = new DataTable();
                    foreach (Model.JsonClass.UploadImageBillindexList item in obj.BillIndexList)
                    {
                        strId = "";
                        // Looks up by the item's paixu; strId is filled only when the row count
                        // equals the configured count, otherwise SavetoDB receives an empty id.
                        dt = OperData.SearchBillInfo(obj.syid, obj.accid, item.paixu);
                        if (dt.Rows.Count == IntConstants.Get(31952))
                        {
                            strId = Convert.ToString(dt.Rows[IntConstants.Get(31956)][StringTable.Get(83483)]);
                        }
                        // One element of the SavetoDB result is converted to a string and stored
                        // as the item's DocBase64.
                        string docHtml = Convert.ToString(pub.SavetoDB(item.tablename, strId, obj.row.imgpath + k.ToString(), obj.accid)[IntConstants.Get(31960)]);
                        k += IntConstants.Get(31964);
                        ImageInfo = new Model.UploadImage_list();
                        ImageInfo.Logintoken = UserName;
                        ImageInfo.DocBase64 = docHtml;
                        ImageInfo.BillId = item.billid;
                        ImageInfo.BillPaixu = item.paixu;
                        ImageInfo.BillTuxing = item.tuxing;
                        ImageInfo.BillPages = item.pages;
                        // ret is overwritten on each pass, so only the last item's insert decides
                        // success; an empty BillIndexList leaves ret at 0, which yields the
                        // default message.
                        ret = OperData.InsertUploadImageList(obj.syid, obj.accid, ImageInfo);
                    }
                }
                catch
                {
                    // Any failure in the loop returns the default message, although the header
                    // insert above has already run and earlier items may already be inserted.
                    List<ReturnValue> output = listRet;
                    ReturnValue ele = new ReturnValue();
                    ele.Message = FormatString;
                    output.Add(ele);
                    return JsonConvert.SerializeObject(listRet);
                }
                // Success requires both results to be nonzero: for example RetVal 1 and ret 0
                // still yields entry 82940.
                if (RetVal != 0 && ret != 0)
                {
                    FormatString = StringTable.Get(79722);
                }
                else
                {
                    FormatString = StringTable.Get(82940);
                }
                List<ReturnValue> output1 = listRet;
                ReturnValue ele1 = new ReturnValue();
                ele1.Message = FormatString;
                output1.Add(ele1);
                return JsonConvert.SerializeObject(listRet);
            }
            catch (Exception)
            {
                List<ReturnValue> output = listRet;
                ReturnValue ele = new ReturnValue();
                ele.Message = FormatString;
                output.Add(ele);
                return JsonConvert.SerializeObject(listRet);
            }
        }
        //接口 GetComNotice 
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "通知公告")]
        public string GetComNotice(string BelratorValue)
        {
            Model.JsonClass.GetComNoticeRootObject _Obj = (Model.JsonClass.GetComNoticeRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetComNoticeRootObject));

            BLL.Interface.UploadImageData _Oper = new BLL.Interface.UploadImageData();
            // When user.accid differs from the top-level accid, the BLL is not called and the
            // JSON-serialized StringTable entry 83500 is returned.
            if (_Obj.user.accid != _Obj.accid)
            {
                return JsonConvert.SerializeObject(StringTable.Get(83500));
            }

            return JsonConvert.SerializeObject(_Oper.GetComNotice(_Obj));
        }
        //接口 NoticeRead 
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "通知消息更改为已读")]
        public string NoticeRead(string BelratorValue)
        {
            // NoticeRead does no accid comparison and passes the whole request object to the BLL.
            Model.JsonClass.NoticeRead _Obj = (Model.JsonClass.NoticeRead)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.NoticeRead));

            BLL.Interface.UploadImageData _Oper = new BLL.Interface.UploadImageData();
            return JsonConvert.SerializeObject(_Oper.NoticeRead(_Obj));
        }
        //接口 GetDesktopUndoneMessage 
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取手机桌面未操作数据消息数")]
        public string GetDesktopUndoneMessage(string BelratorValue)
        {
            // The whole deserialized object goes to the BLL, with no accid comparison.
            Model.JsonClass.GetDesktopUndoneMessage _Obj = (Model.JsonClass.GetDesktopUndoneMessage)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetDesktopUndoneMessage));

            BLL.Interface.UploadImageData _Oper = new BLL.Interface.UploadImageData();

            return JsonConvert.SerializeObject(_Oper.GetDesktopUndoneMessage(_Obj));
        }
        /// <summary>
        /// 获取消息数目接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "通知消息：获取通知消息数目接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetNoticeMessageCount(string BelratorValue)
        {
            // The request is forwarded unchecked, and the BLL result is serialized as-is.
            Model.JsonClass.GetNoticeMessageCount _Obj = (Model.JsonClass.GetNoticeMessageCount)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetNoticeMessageCount));
            BLL.Interface.UploadImageData _Oper = new BLL.Interface.UploadImageData();

            return JsonConvert.SerializeObject(_Oper.GetNoticeMessageCount(_Obj));
        }
        /// <summary>
        /// 帐套唯一性
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "帐套唯一性")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string ZtUnique(string BelratorValue)
        {
            Model.JsonClass.ZtUniqueRootObject _Obj = (Model.JsonClass.ZtUniqueRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.ZtUniqueRootObject));

            BLL.Interface.UploadImageData _Oper = new BLL.Interface.UploadImageData();
            // Same accid guard as GetComNotice, but the BLL receives only syid and accid, not the
            // whole request.
            if (_Obj.user.accid != _Obj.accid)
            {
                return JsonConvert.SerializeObject(StringTable.Get(83500));
            }
            return JsonConvert.SerializeObject(_Oper.ZtUnique(_Obj.syid, _Obj.accid));
        }
         
        /// <summary>
        /// 查询审核单据张数
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核单据张数")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetAuditBillQty(string BelratorValue)
        {
            Model.JsonClass.GetAuditBillQty Obj = (Model.JsonClass.GetAuditBillQty)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetAuditBillQty));
            // On accid mismatch the StringTable entry 83411 is returned as a raw string, not
            // passed through JsonConvert as GetComNotice does.
            if (Obj.user.accid != Obj.accid)
            {
                return StringTable.Get(83411);
            }
            else
            {
                // The count comes from the GetApproved BLL class, not UploadImageData, which the
                // other notice calls use.
                BLL.Interface.GetApproved Oper = new BLL.Interface.GetApproved();
                return JsonConvert.SerializeObject(Oper.GetAuditBillQty(Obj));
            }
        }
        /// <summary>
        /// 查询审核单据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "查询审核单据")]
        public string GetApproved(string BelratorValue)
        {
            Model.JsonClass.GetApprovedRootObject _Obj = (Model.JsonClass.GetApprovedRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetApprovedRootObject));
            // Same guard and raw-string mismatch result as GetAuditBillQty; otherwise the whole
            // request goes to GetApproved.GetApproved and its result is serialized.
            if (_Obj.user.accid != _Obj.accid)
            {
                return StringTable.Get(83411);
            }
            else
            {
                BLL.Interface.GetApproved Oper = new BLL.Interface.GetApproved();
                return JsonConvert.SerializeObject(Oper.GetApproved(_Obj));
            }
        }
    }
}
