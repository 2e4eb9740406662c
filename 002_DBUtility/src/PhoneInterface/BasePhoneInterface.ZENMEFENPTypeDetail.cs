/*
 * Supplies stock-display helpers, product-detail queries and a WeChat template-message sender for
 * the phone interface. DisPlayStockWay and getStockQty both read the "displaystockway" setting
 * through GetStockSystemValue. getStockQty fills MinusQty from GetXNStockAreaReport only when that
 * setting is "TwoWay" and "checkstock" is "N". The two detail methods query the database named by
 * Model.DBName, and only when Model.Type is 1. Errors in the message sender and inside the detail
 * queries are logged with LogTextHelper rather than thrown.
 */
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 判断是分2套(小规模)还是4套(大规模)
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public string DisPlayStockWay(string DBName)
        {
            string displaystockway = this.GetStockSystemValue(DBName, "displaystockway");
            string kucun_sql = "";
            // The setting maps to a code: "TwoWay" gives "0" and "SecondWay" gives "1". Any other
            // value, including a missing or empty one, falls through to "3", and the comparisons
            // are case-sensitive.
            if (displaystockway == "TwoWay")
            {
                kucun_sql = "0";
            }
            else if(displaystockway == "SecondWay")
            {
                kucun_sql = "1";
            }
            else
            {
                kucun_sql = "3";
            }
            return kucun_sql;
        }

        /// <summary>
        /// 获取库存数量
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="ZENMEFENUserID"></param>
        /// <param name="dt"></param>
        /// <param name="ktypeid"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        public DataTable getStockQty(string EditionName, string DBName, string ZENMEFENUserID, DataTable dt, string ktypeid, string stypeid)
        {
            // dt is changed in place and the same object is returned. It comes back untouched when
            // the setting is not "TwoWay", when checkstock is not "N", or when dt has no rows. dt
            // needs TypeID and MinusQty columns.
            if (this.GetStockSystemValue(DBName, "displaystockway") == "TwoWay")
            {
                if (this.GetStockSystemValue(DBName, "checkstock") == "N" && dt.Rows.Count > 0)
                {

                    string tids = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each TypeID is prefixed with "#", so rows with TypeID 5 and 7 build
                        // "#5#7" as the id list sent to the report.
                        tids += "#" + Tools.StringHelper.ObjectToStr(dt.Rows[i]["TypeID"]);
                    }
                    tids = tids.TrimStart(',').TrimEnd(',');

                    //取出上级仓库
                    Model.JsonClass.GetXNStockAreaReport _back = new Model.JsonClass.GetXNStockAreaReport();
                    _back.bftypeid = ktypeid;
                    _back.tids = tids;
                    _back.stypeid = stypeid;
                    _back.DBName = DBName;
                    _back.EditionName = EditionName;
                    // An EditionName starting with "piciOpening" selects the batch detail report.
                    if (EditionName.StartsWith("piciOpening", StringComparison.Ordinal))
                    {
                        _back.analysis_type = "分批明细表";
                    }
                    else
                    {
                        _back.analysis_type = "统计表";
                    }

                    // The report request carries ktypeid, stypeid, the id list, DBName and
                    // EditionName, and its rows are matched back to dt by TypeID below.
                    DataTable Parentdt = GetXNStockAreaReport(_back);

                    // Each input row scans the report in order. A mismatch writes "0", and a later
                    // match overwrites it and stops the scan, so the row ends with the first
                    // matching MinusQty, or "0" if nothing matches. For example, with report
                    // TypeIDs [3, 7] and an input row with TypeID 7, row 3 writes "0", then row 7
                    // copies its MinusQty and breaks.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (Parentdt.Rows.Count > 0)
                        {
                            for (int i = 0; i < Parentdt.Rows.Count; i++)
                            {
                                if (Tools.StringHelper.ObjectToStr(dt.Rows[j]["TypeID"]) == Tools.StringHelper.ObjectToStr(Parentdt.Rows[i]["TypeID"]))
                                {
                                    dt.Rows[j]["MinusQty"] = Tools.StringHelper.ObjectToStr(Parentdt.Rows[i]["MinusQty"]);
                                    break;
                                }
                                else
                                {
                                    dt.Rows[j]["MinusQty"] = "0";
                                }
                            }
                        }
                        else
                        {
                            // An empty report sets every row's MinusQty to "0".
                            dt.Rows[j]["MinusQty"] = "0";
                        }
                    }
                }
            }
            return dt;
        }

        #region 发送模板消息给用户

        /// <summary>
        /// 发送模板消息给用户
        /// </summary>
        /// <param name="Model"></param>
        public void GeneralSendTemplateMessage(GeneralSendTemplateMessageModel Model)
        {
            try
            {
                // openId stays empty when CenterDB has no EmployeeSet row for this DBName.
                string openId = string.Empty;
                List<string> list = new List<string>();

                DataTable dt = new DataTable();

                string sqllog = string.Format("select OpenID from WXTemplateMessageRelationSet where TemplateType=@TemplateType");
                using (DbContext db = new DbContext(DataConfig.DapperType, Model.DBName))
                {
                    // Collects every OpenID bound to the template type in the tenant database;
                    // this list is later sent as goods_detail.
                    dt = db.ExeDataTableBySql(sqllog, new { TemplateType = Model.TemplateType });
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            list.Add(Tools.StringHelper.ObjectToStr(dt.Rows[i]["OpenID"]));
                        }
                    }
                }

                sqllog = string.Format("select OpenID from EmployeeSet where DBName=@DBName");
                using (DbContext db = new DbContext(DataConfig.DapperType, "CenterDB"))
                {
                    // Only the first returned row is used, and any further rows for the same
                    // DBName are ignored.
                    dt = db.ExeDataTableBySql(sqllog, new { DBName = Model.DBName });
                    if (dt.Rows.Count > 0)
                    {
                        openId = Tools.StringHelper.ObjectToStr(dt.Rows[0]["OpenID"]);
                    }
                }

                // The app id is derived from the instance's wltver and redistcode values, with
                // redistcode converted to a string and then to an int.
                string appId = DBUtility.PayAgent.WeChatPublicPlatform.GetAppId(wltver, Tools.StringHelper.ObjectToInt(Tools.StringHelper.ObjectToStr(redistcode)), "TemplateMessage");

                // The request reuses payment-data keys: body names the operation, computer_guid
                // carries the app id, subject the template type, and computer_pass the edition
                // name.
                WLT_PAY.GraspPayData pd = new WLT_PAY.GraspPayData();
                pd.SetValue("body", "GeneralTemplateMessage");
                pd.SetValue("computer_guid", appId);//appid
                pd.SetValue("OpenID", openId);//OpenID
                pd.SetValue("subject", Model.TemplateType);
                pd.SetValue("goods_detail", list);
                pd.SetValue("computer_pass", Model.EditionName);
                WLT_PAY.ResultMsg msg = WLT_PAY.ResultMsg.GetInstance();
                // The request is sent through WeChatPublicPlatformAction with the
                // SendTemplateMessageByOpenId_formid action type.
                msg = DBUtility.PayAgent.WeChatGzhAction
                                                .WeChatPublicPlatformAction(pd, DBUtility.PayAgent.WeChatGzhAction.WeChatGzhTypeEnum.SendTemplateMessageByOpenId_formid);
            }
            catch (Exception ex)
            {
                // Any exception is logged with the template type and swallowed, so callers get no
                // signal that sending failed.
                DBUtility.LogTextHelper.Error("发送微信消息：微信公众平台模板消息，错误:" + Model.TemplateType + Tools.StringHelper.ObjectToStr(ex));
            }

        }
        #endregion

        #region 客户通查看详情页面

        /// <summary>
        /// 商品详情的大图轮播图
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable ZENMEFENGetDetailPageImageList(ZENMEFENGetPTypeDetailInfoByIDModel Model)
        {
            // GetImageURL runs outside the try block, so an exception from it reaches the caller
            // instead of being logged.
            string path = GetImageURL(Model.DBName);//获取路径
            DataTable dt = new DataTable();
            try
            {
                // Only Type 1 runs the query; any other value returns an empty table.
                if (Tools.StringHelper.ObjectToInt(Model.Type) == 1)
                {
                    // Selects at most five 'DtDefault' images for the product, for user type 0 or
                    // the caller's user type. The parameters come from
                    // ZENMEFENPublicConditions(Model, path).
                    string slq = "Select top 5 @筛选条件@ from ptypeimages where usertypeid in (0,@UserTypeID) and ptypeid=@PdtID and ImageType ='DtDefault'";
                    using (DbContext db = new DbContext(DataConfig.DapperType, Model.DBName))
                    {
                        dt = db.ExeDataTableBySql(slq.Replace("@路径@", path), Tools.CommonHelper.ZENMEFENPublicConditions(Model, path));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query is logged under the method name and the empty table is returned.
                LogTextHelper.Error(string.Format("ZENMEFENGetDetailPageImageList 错误:{0}", Tools.StringHelper.ObjectToStr(ex)));
            }
            return dt;
        }

        /// <summary>
        /// 商品详情
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable ZENMEFENGetPTypeDetailInfoByIDRight(ZENMEFENGetPTypeDetailInfoByIDModel Model)
        {
            DataTable dt = new DataTable();
            try
            {
                // Any Type other than 1 returns an empty table.
                if (Tools.StringHelper.ObjectToInt(Model.Type) == 1)
                {
                    // Reads the product by id only when it is enabled and flag_showDoor is 1,
                    // adding unit names and the stock quantity for the caller's user type as
                    // zxbqty. zxbqty is null when no stock row exists. The patent and promotion
                    // columns are always empty strings.
                    string sql = "select top 5 a.TypeID,a.TypeName,a.NewPrice,a.DtPresetProperty,a.spec,a.model,a.flag_enable,a.numdigit, \r\n"
                                            + "a.introduce,u.UnitName,d.DtUnitName,a.Yxqi as YiXianQiRiQi, \r\n"
                                            + "a.JiYouYuFenShu,a.ImageName,a.ptypeno,isnull(a.MiaoShu,'') as MiaoShu,a.xf_PriceG,a.xf_PriceB,a.xf_EnumTimes,a.xf_ExpiredTime,a.xf_ConsumeCount,ws.qty as zxbqty,\r\n"
                                            + "'' as PatentCode, '' as PatentStatus, '' as PatentDetailURL, '' as TuiGuangURL,a.pici \r\n"
                                            + "from ptype a left join Unit u on a.UnitID = u.UnitID \r\n"
                                            + "left join DtUnit d on a.DtUnitID = d.DtUnitID \r\n"
                                            + "left join stock ws on ws.typeid = a.typeid and ws.usertypeid = @UserTypeID \r\n"
                                            + "where a.TypeID = @PdtID and a.flag_enable>0 and a.flag_showDoor = 1";

                    using (DbContext db = new DbContext(DataConfig.DapperType, Model.DBName))
                    {
                        dt = db.ExeDataTableBySql(sql, Tools.CommonHelper.ZENMEFENPublicConditions(Model));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the method name, and an empty table is returned.
                LogTextHelper.Error(string.Format("ZENMEFENGetPTypeDetailInfoByIDRight 错误:{0}", Tools.StringHelper.ObjectToStr(ex)));
            }
            return dt;
        }
        #endregion

    }
}
