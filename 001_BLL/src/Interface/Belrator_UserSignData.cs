/*
 * Business-layer wrapper for sign records that does no data work of its own. Every method turns an
 * edition into a BasePhoneInterface with BasePhoneInterface.GetPhoneInterface and passes it, with
 * the caller's arguments, to AccbelratorDAL.BelratorUserSignData. Methods that take a loose
 * EditionName and DbName return the DAL result unchanged. Methods that take a JsonClass request
 * object get the edition from that object through GetEditonByDBName, and several of them wrap the
 * DAL output with AccmodelForstrTool.returnSuccessProject and catch every exception. The class
 * declares no fields, so its calls share no state here and need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Model;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using RALMEVEL.HashObject;
using DBUtility;
using RALMEVEL.HashObject;
using System.Data;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using BLL.Enum;
using System.Web;
using Singletons;
namespace BLL.Interface
{
    /// <summary>
    /// Belrator_UserSignData
    /// </summary>
    public partial class Belrator_UserSignData : BaseInterfaceBLL
    {
        /// <summary>
        /// Nothing is initialised because this class declares no fields; each method below works
        /// only from its arguments.
        /// </summary>
        public Belrator_UserSignData()
        {

        }
        /// <summary>
        /// 检查今日签到记录是否重复
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="Signing"></param>
        /// <returns></returns>
        public bool TodayExists(string EditionName, string DbName, Model.Belrator_UserSignData Signing)
        {
            // The phone interface is resolved afresh on every call and not kept. Every method in
            // this class repeats this step before touching the DAL.
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The true/false answer comes straight from the DAL. This layer adds no check, so what
            // counts as a duplicate record for today is decided entirely by that call.
            return AccbelratorDAL.BelratorUserSignData.TodayExists(basepi, DbName, Signing);
        }
        /// <summary>
        /// 获取今日该UserID最大签到ID
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetMaxToDaySignData(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The ID comes back as a string exactly as the DAL gives it. No parsing or null
            // handling happens here, so callers that compare or increment it must convert it
            // themselves.
            return AccbelratorDAL.BelratorUserSignData.GetMaxToDaySignData(basepi, DbName, model);
        }

        /// <summary>
        /// 获取今日该UserID最大签到ID(不含返回相同电消时间的最大ID号)
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetMaxToDaySignDataNotBenchID(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // Differs from GetMaxToDaySignData only in which DAL query runs. Both take the same
            // model and return the ID as an unparsed string.
            return AccbelratorDAL.BelratorUserSignData.GetMaxToDaySignDataNotBenchID(basepi, DbName, model);
        }

        /// <summary>
        /// 是否有未选择重点客户的签到
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string IsSignDataEmBaiCusPlan(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // Although its name starts with Is, this returns a string rather than a bool, passed
            // through unchanged, so callers must interpret its content themselves.
            return AccbelratorDAL.BelratorUserSignData.IsSignDataEmBaiCusPlan(basepi, DbName, model);
        }


        /// <summary>
        /// 获取上一次的签到lat,lng同时计算并返回距离
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string[] GetDstance(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The array is returned as the DAL builds it. Its length and the meaning of each
            // element are fixed by that call, not here.
            return AccbelratorDAL.BelratorUserSignData.GetDstance(basepi, DbName, model);
        }
        /// <summary>
        /// 获取当前用户最大签到的纪录信息
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string IsBelratorUserSign(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // Like IsSignDataEmBaiCusPlan, this is named as a test but returns the DAL's string
            // untouched.
            return AccbelratorDAL.BelratorUserSignData.IsBelratorUserSign(basepi, DbName, model);
        }
        /// <summary>
        /// 检查签退时间是否重复
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool TodayUserEndtimeExists(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The bool is the DAL's answer for this model, with no extra condition applied here.
            return AccbelratorDAL.BelratorUserSignData.TodayUserEndtimeExists(basepi, DbName, model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="LoginID"></param>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model">Model.Belrator_UserSignData</param>
        /// <returns></returns>
        public int BelratorUserSignDataAdd(string LoginID, string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The int produced by the DAL's Add is returned unchanged. LoginID reaches the DAL
            // between the resolved interface and DbName.
            return AccbelratorDAL.BelratorUserSignData.Add(basepi, LoginID, DbName, model);
        }
        /// <summary>
        /// 保存签到图片
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="imglist"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SaveSignImage(string DbName, string EditionName, List<UserBaiduSign_ImageList> imglist, Model.Belrator_UserSignData model)
        {
            // This signature takes DbName before EditionName, the reverse of most methods here.
            // Because both are strings, swapped arguments still compile, so check call sites when
            // editing.
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The image list and the model go to the DAL together, and its string result is
            // returned without inspection.
            return AccbelratorDAL.BelratorUserSignData.SaveSignImage(basepi, DbName, imglist, model);
        }
        ///<summary>
        /// 更新访问时间(走完访问流程后调用)
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="SignID"></param>
        /// <returns></returns>
        public bool CompleteVisit(string DbName, string EditionName, string SignID, string LoginID, int BTypeRecID, string LodeID)
        {
            // Same DbName-first order as SaveSignImage. The interface is resolved inline, and
            // SignID, LoginID, BTypeRecID and LodeID reach the DAL in the order received.
            return (AccbelratorDAL.BelratorUserSignData.CompleteVisit(BasePhoneInterface.GetPhoneInterface(EditionName), DbName, SignID, LoginID, BTypeRecID, LodeID));
        }
        /// <summary>
        /// 获取签到开始时间和结束时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetBetweenTime(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The start and end times come back as a single string from the DAL. No splitting or
            // parsing happens in this layer.
            return AccbelratorDAL.BelratorUserSignData.GetBetweenTime(basepi, DbName, model);
        }
        /// <summary>
        /// 拜访最小时间设置
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="Time"></param>
        /// <returns></returns>
        public double IsSignServiceMiniMinute(string EditionName, string DbName, string Time)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // Time is passed on as a raw string with no parsing here, and the double result is
            // returned unchanged.
            return AccbelratorDAL.BelratorUserSignData.IsSignServiceMiniMinute(basepi, DbName, Time);
        }

        /// <summary>
        /// 未计划拜访的时间控制
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="loginid"></param>
        /// <param name="BTypeRecID"></param>
        /// <returns></returns>
        public bool IsUnplannedVisitOutOfControlServiceMiniMinute(string EditionName, string DbName, string loginid, int BTypeRecID)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The bool comes straight from the DAL for the given loginid and BTypeRecID.
            return AccbelratorDAL.BelratorUserSignData.IsUnplannedVisitOutOfControlServiceMiniMinute(basepi, DbName, loginid, BTypeRecID);
        }

        /// <summary>
        /// 区域签到总览
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="LoginID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public HashObject GetSignTotalDatadal(string DbName, string EditionName, string BeginDate, string EndDate, string LoginID, string UserID)
        {
            var basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // EditionName goes to the DAL twice, once already resolved into basepi and once as the
            // raw string.
            var dt = AccbelratorDAL.BelratorUserSignData.GetTotalSignDataDal(basepi, EditionName, DbName, BeginDate, EndDate, LoginID, UserID);
            // The response payload is built from the table together with the single row at index
            // IntConstants.GetInt(9748). No try/catch surrounds this, so if the table lacks that
            // row, the indexing exception reaches the caller.
            return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", AccHashObjectTool.GetHashObjectByTable(dt, dt.Rows[IntConstants.GetInt(9748)]));
        }

        /// <summary>
        /// 修改计划的日期
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="visitDate"></param>
        /// <returns></returns>
        public bool updateVisitDate(string DbName, string EditionName, string visitDate, int BTypeRecID)
        {
            // The DAL takes EditionName, then BTypeRecID, then visitDate. That order differs from
            // this method's parameters, so keep the mapping intact when either signature changes.
            return AccbelratorDAL.BelratorUserSignData.updateVisitDate(BasePhoneInterface.GetPhoneInterface(EditionName), DbName, EditionName, BTypeRecID, visitDate);
        }

        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="LoginID"></param>
        /// <param name="BTypeRecID"></param>
        /// <param name="LodeID"></param>
        /// <returns></returns>
        public bool SigOutVisit(string DbName, string EditionName, string LoginID, int BTypeRecID, string LodeID)
        {
            // Same inline pattern as CompleteVisit but without a SignID. The bool is the DAL's
            // result.
            return (AccbelratorDAL.BelratorUserSignData.SigOutVisit(BasePhoneInterface.GetPhoneInterface(EditionName), DbName, LoginID, BTypeRecID, LodeID));
        }

        /// <summary>
        /// 签到补录
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="Signing"></param>
        /// <returns></returns>
        public bool UpdateBtypeUserSign(string EditionName, string DbName, Model.Belrator_UserSignData Signing)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The bool returned by the DAL is passed back as is. The whole model goes through, not
            // selected fields.
            return AccbelratorDAL.BelratorUserSignData.UpdateBtypeUserSign(basepi, DbName, Signing);
        }

        /// <summary>
        /// 自动签到根据离开超过30分钟，坐标不一样时更新离开时间
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        public void SelectBtypeAddress(string DbName, string EditionName, int BTypeRecID, string Longitude, string Latitude, string Address)
        {
            // This returns nothing, so the caller cannot tell from this method whether the DAL
            // changed a row. Longitude, Latitude and Address stay strings all the way through.
            AccbelratorDAL.BelratorUserSignData.SelectBtypeAddress(BasePhoneInterface.GetPhoneInterface(EditionName), DbName, BTypeRecID, Longitude, Latitude, Address);
        }

        /// <summary>
        /// 获取未签退的离开时间
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetLoadTime(string EditionName, string DbName, Model.Belrator_UserSignData model)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // The time is returned as the DAL's string with no conversion.
            return AccbelratorDAL.BelratorUserSignData.GetLoadTime(basepi, DbName, model);
        }
        /// <summary>
        /// 获取经销商最近一次签到记录
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="sqlstr"></param>
        /// <param name="SignType"></param>
        /// <returns></returns>
        public List<Model.Belrator_UserSignDataModel> GetBtypeLastSign(string EditionName, string DbName, string sqlstr, string SignType)
        {
            BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(EditionName);
            // sqlstr and SignType are handed to the DAL unchanged; nothing here builds or alters
            // them.
            DataSet ds = AccbelratorDAL.BelratorUserSignData.GetBtypeLastSign(basepi, DbName, sqlstr, SignType);
            // Only the table at index IntConstants.GetInt(9752) of the DataSet is mapped into
            // Belrator_UserSignDataModel items, and this instance is passed to the mapper. Any
            // other tables in the set are not read, and a missing table throws because no catch
            // surrounds this.
            return AccModelForDataSet.returnListBydataTable<Model.Belrator_UserSignDataModel>(this, ds.Tables[IntConstants.GetInt(9752)]);
        }
        /// <summary>
        /// 离线数据传输 自动签退 走访提交 开始
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitAutoSignByOffLine(Model.JsonClass.SubmitAutoSignByOffLineObject model)
        {
            // Resolving the interface also sits inside the try. An exception from that step or
            // from the DAL therefore ends in the same catch branch.
            try
            {
                // No separate EditionName or DbName argument exists, so GetEditonByDBName must
                // find the edition from the request model itself.
                BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));

                // The DAL receives only the interface and the model, so the database to use has to
                // come from the model too.
                var dic = AccbelratorDAL.BelratorUserSignData.SubmitAutoSignByOffLine(basepi, model);

                // The DAL's result becomes the payload, with empty strings in the two middle slots
                // of the response.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", dic);
            }
            catch (Exception ex)
            {
                // The caught exception is not used. The caller gets a response built from other
                // string-table entries with an empty-string payload, so the exception's details do
                // not reach the caller.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }

        }


        /// <summary>
        /// 签到统计
        /// </summary>
        /// <param name="model">签到详情参数</param>
        /// <returns></returns>
        public HashObject GetUserSignDataUserList(Model.JsonClass.GetUserSignDataUserListObject model)
        {
            try
            {
                // As in SubmitAutoSignByOffLine, the edition comes from the request object, and
                // all steps sit inside the try.
                BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));
                var dt = AccbelratorDAL.BelratorUserSignData.GetUserSignDataUserList(basepi, model);

                // The DAL result is used directly as the payload, with no conversion in this
                // layer.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception ex)
            {
                // Same fixed catch response as the other request-object methods. The exception
                // itself is discarded.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }
        }
        /// <summary>
        /// 单次拜访统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetOneUserSignData(Model.JsonClass.GetOneUserSignDataObject model)
        {
            try
            {
                // strerr starts as string-table entry 3486 and is passed by ref, so the DAL can
                // replace it. If the DAL leaves it alone, that initial value is what appears in
                // the response.
                string strerr = StringTable.GetString(3486);
                BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));
                var dt = AccbelratorDAL.BelratorUserSignData.GetOneUserSignData(basepi, model, ref strerr);

                // Unlike its neighbours, this method builds its own payload object instead of
                // handing the DAL result straight to the response builder.
                var listret = new HashObject();
                // The first entry carries the message left in strerr after the DAL call, under the
                // key from string-table entry 53123.
                listret.AddStringValue(StringTable.GetString(53123), strerr);
                // The second entry holds the table converted by AccHashObjectTool.GetHashObject,
                // under the key from entry 4730.
                listret.AddStringValue(StringTable.GetString(4730), AccHashObjectTool.GetHashObject(dt));
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", listret);
            }
            catch (Exception ex)
            {
                // On exception, the strerr message and table built above are dropped, and the
                // caller gets the same fixed response as the other catch blocks.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }
        }
        /// <summary>
        /// 地图客户信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetAllCustomerGps(Model.JsonClass.PubInterModel model)
        {

            try
            {
                string strerr = StringTable.GetString(3486);
                BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));
                // The DAL receives only the interface and the model, with no separate database
                // argument.
                var dt = AccbelratorDAL.BelratorUserSignData.GetAllCustomerGps(basepi, model);
                // listret holds the whole response, not just the payload, which is why it is
                // returned directly.
                var listret = AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", dt);

                return listret;
            }
            catch (Exception ex)
            {
                // Any exception ends here with the shared fixed response and an empty-string
                // payload.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");

            }

        }

        /// <summary>
        /// 拜访历史
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserSignLodeList(Model.JsonClass.GetUserSignLodeList model)
        {
            try
            {
                var basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));

                // The history comes back as a DataTable and is used directly as the payload.
                DataTable dt = AccbelratorDAL.BelratorUserSignData.GetUserSignLodeList(basepi, model);

                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception ex)
            {
                // Same discarded-exception response as the other catch blocks.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }

        }

        /// <summary>
        /// 根据签到类型获取签到轨迹
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBaiduSignTripBySignType(Model.JsonClass.GetBaiduSignTripBySignType model)
        {
            try
            {
                BasePhoneInterface basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(model));
                // The DAL chooses the trip data from the fields of the request model alone.
                DataTable dt = AccbelratorDAL.BelratorUserSignData.GetBaiduSignTripBySignType(basepi, model);
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception ex)
            {
                // Failures return the shared fixed response; the exception is not passed on.
                return AccmodelForstrTool.returnSuccessProject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");

            }

        }

        /// <summary>
        /// 根据签到类型获取某一个拜访统计
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public HashObject GetListBySignType(Model.JsonClass.GetBaiduSignBySignTypeRootObject UPback)
        {
            // Unlike the neighbouring request-object methods, there is no try/catch here.
            // Exceptions from resolving the interface or from the DAL reach the caller.
            var basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(UPback));
            // The DAL already returns a HashObject, so this layer adds no response wrapping of its
            // own.
            return AccbelratorDAL.BelratorUserSignData.GetListBySignType(basepi,UPback);       
        }
        /// <summary>
        /// 获取签到拜访详情
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public HashObject GetSignDetailBySignID(Model.JsonClass.GetSignDetailBySignID UPback)
        {
            // Also unguarded, so an exception from resolving the interface propagates.
            var basepi = BasePhoneInterface.GetPhoneInterface(GetEditonByDBName(UPback));

            // The DAL's HashObject is returned as is, so its response shape is decided entirely by
            // that call.
            return AccbelratorDAL.BelratorUserSignData.GetSignDetailBySignID(basepi,UPback);
        }
    }
}
