/*
 * Serves a dispatch settings page: its actions read and write per-entity field and dispatch
 * configuration and hand back JSON strings or plain text to the browser. Each action builds a
 * DbContext from the current Session and Request and scopes its queries to the entity code taken
 * from the session. The field-configuration actions read BillCustomFieldsGraspConfig directly or
 * delegate to WLT_CommonBll. JudgeHaveUnComDispatchBill combines several entity flags to decide
 * whether dispatching is finished, and the delivery-user actions list and persist DeliveryUser
 * rows.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.Mvc;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BLL;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Returns every configured field row for the DispatchBill bill type, serialized as a whole
        /// table by ObjectToJson.
        /// </summary>
        public string GetDispatchGraspField()
        {
            string sql = "select * from BillCustomFieldsGraspConfig where billtype='DispatchBill'";
            DataTable graspField = DbContext.GetDbContext(Session, Request).ExecuteDataSet(sql).Tables[0];
            return ObjectToJson(graspField);
        }

        public string GetDispatchWriteGraspBillField()
        {
            // The bill type given to the stored procedure is the entity's dispatch operate code as
            // resolved by WLT_CommonBll, not a literal bill name, so the returned fields follow
            // the entity's dispatch mode.
            string billType = new WLTBLL.WLT_CommonBll().GetDispatchOperateCode(DbContext.GetDbContext(Session, Request), GetEntCode(Session));

            using (DbContext dc = DbContext.GetDbContext(Session, Request))
            {
                string GetBillCustomFieldsByBillTypeProSql = "exec GetDispatchWriteGraspBillField @billType";

                // The anonymous object binds @billType by name, and the result is serialized
                // inside the using block, before the context is disposed.
                DataTable dt = dc.GetCommonData(GetBillCustomFieldsByBillTypeProSql, new { billType = billType }, CommandType.Text);
                return ObjectToJson(dt);
            }
        }

        /// <summary>
        /// 设置 FileName 字段
        /// </summary>
        /// <param name="dataField"> 前端数据</param>
        /// <param name="graspField"></param>
        /// <param name="graspFieldName"> graspField的Name,Excle前端无法判断 graspField对应的Name</param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public string SetDataFileName(string dataField, string graspField, string graspFieldName, string billType)
        {
            try
            {
                // The placeholders are filled from paraList by position: graspField goes to @p1,
                // graspFieldName to @p2, billType to @p3 and dataField to @p21.
                string setBillCustomFieldsInfo = "exec SetBillCustomFieldsInfo @p1 = {0}, @p2 = {1}, @p3 = {2}, @p21 = {3}";
                object[] paraList = new object[] { graspField, graspFieldName, billType, dataField };
                // A positive affected-row count returns the edit message and zero returns the save
                // message, so both are success texts; only an exception yields the text from
                // GetRequestError.
                if (DbContext.GetDbContext(Session, Request).ExecuteNonQuery(setBillCustomFieldsInfo, paraList) > 0) return "编辑成功";
                return "保存成功";
            }
            catch (Exception ex)
            {
                return GetRequestError(ex);
            }
        }
        /// <summary>
        /// 给 intelDispatchPage 的 查询条件报送范围 填充来自数据库表 查询条件的数据
        /// </summary>
        /// <returns></returns>
        public string GetVolumeAndWeightGraspField()
        {
            // Same shape as GetDispatchGraspField, but it reads the rows for the InFormOrder bill
            // type.
            string sql = "select * from BillCustomFieldsGraspConfig where billtype='InFormOrder'";
            DataTable graspField = DbContext.GetDbContext(Session, Request).ExecuteDataSet(sql).Tables[0];
            return ObjectToJson(graspField);
        }
        /// <summary>
        /// 根据当前登录用户来获取该页面的 操作码 1-手工，2-半手工，3-智能
        /// </summary>
        /// <returns></returns>
        public string GetDispatchModeWorkflow()
        {
            string sql = "select GetDispatchOperateCode from Entity where code={0}";
            // The mode comes back as a one-column table rather than a scalar, so the client
            // receives it as a row collection.
            DataTable ds = DbContext.GetDbContext(Session, Request).ExecuteDataTable(sql, GetEntCode(Session));
            return ObjectToJson(ds);
        }
        /// <summary>
        /// 判断是否经存在没分拨的订单
        /// </summary>
        /// <returns></returns>
        public string JudgeHaveUnComDispatchBill()
        {
            WebResResult resInfo = new WebResResult();
            DataTable dt = new DataTable();
            // Defaults to failure so that the catch path, which only overwrites Info, still
            // reports Success as "false".
            resInfo.Success = "false";
            resInfo.Info = "";
            try
            {
                DbContext dc = DbContext.GetDbContext(Session, Request);
                try
                {
                    string EntityCode = GetEntCode(Session);
                    bool IsLvyue = GetIsLvyue(Session);

                    string GetDispatchOperateCode = dc.ExecuteScalar("select GetDispatchOperateCode from Entity where code={0}", GetEntCode(Session)).ToString();
                    bool IsNeedRecordLogisticsFlow = dc.Exists("select 1 from entity where code={0} and IsNeedRecordLogisticsFlow=1", GetEntCode(Session));
                    //获取当前登录客户自动分拨的方式

                    /*
                        * 1.手工
                        2.半手动（三轮车，电瓶车不分拨）
                        3.智能分拨 */
                    //智能分拨
                    if (GetDispatchOperateCode == "3" && IsNeedRecordLogisticsFlow)//不为智能分拨的客户不做智能分拨的判断
                    {
                        // Runs before the pending check below. With mode "3" and flow recording
                        // on, confirmed orders still at 待分拨 are moved to the in-progress status
                        // first, so the later Exists query no longer finds them.
                        string sql = "update LogisticsInformationTracking set IntelDispatchTime=getDate(),Status='智能分拨处理中',Remark='订单智能分拨处理中' where EntCode={0} and IsSureOrder=1  AND status='待分拨'";
                        dc.ExecuteNonQuery(sql, GetEntCode(Session));
                    }

                    bool PromptNoDispatchBillInLogInt = dc.Exists("select 1 from entity where code={0} and PromptNoDispatchBillInLogInt=1", GetEntCode(Session));
                    // Starts as true, so an entity without PromptNoDispatchBillInLogInt skips the
                    // pending-order query and is treated as fully dispatched.
                    bool IsDispatched = true;
                    if (PromptNoDispatchBillInLogInt)
                    {
                        string sql = "select * from LogisticsInformationTracking where EntCode={0} and IsSureOrder=1 and status in ('待分拨') and IsNormalOrder=1  ";
                        IsDispatched = !dc.Exists(sql, GetEntCode(Session));
                    }
                    if (IsDispatched == true)//订单分拨完毕
                    {
                        resInfo.Info = "订单已经分拨完毕";
                        resInfo.Success = "true";
                        // 获取当前客户的订单反审核时间
                        string SelApproveOrderSql = "  select top 1 F_InOutTime from WLT_WayRoadCenter where F_IsDispatched=0 and F_EntCode={0} and F_BillType in('销售出库单','盘点单','内部拣货单','移库单') and F_ApproveOrderTime is  null order by F_InOutTime desc";
                        // Even when dispatching is done, a matching undispatched sales-type row
                        // without an approve time turns the answer back to failure. The newest
                        // such F_InOutTime becomes the lower bound for the adjustment sum.
                        if (dc.Exists(SelApproveOrderSql, GetEntCode(Session)))
                        {
                            dt = dc.ExecuteDataTable(SelApproveOrderSql,GetEntCode(Session));
                            string F_InOutTime = dt.Rows[0]["F_InOutTime"].ToString();//订单反审核时间
                            // WMS rows divide quantity by F_ConvertQty, which becomes 1 when null:
                            // F_Qty 24 with F_ConvertQty 12 counts as 2, while rows from other
                            // sources count F_Qty as is.
                            dt = dc.ExecuteDataTable("select  SUM(case  when F_SourceType='wms' then F_Qty/ISNULL(F_ConvertQty,1) else F_Qty end) F_Qty from WLT_WayRoadCenter where F_EntCode={0} and F_BillType='调整单' and  F_InOutTime>={1} and F_SupplierCode not in ('020102')", GetEntCode(Session), F_InOutTime);
                            // If no adjustment rows match, SUM yields NULL, and DBNull
                            // concatenates as an empty string, so the message shows no number.
                            resInfo.Info = "还有" + dt.Rows[0]["F_Qty"] + "件货未分拨完成，请分拨后再销售反审核完成";
                            resInfo.Success = "false";
                        }
                    }
                    else
                    {
                        // Pending orders still report Success "true"; callers tell the cases apart
                        // by Info, or by the "HaveUnCommitSnap" value set below.
                        resInfo.Success = "true";
                        resInfo.Info = "还有订单需要分拨";
                        // The unsubmitted-snapshot check applies only when the mode is not "3".
                        if (GetDispatchOperateCode != "3")
                        {
                            string sql = "select " +
                                        " SnapTable.code,SnapTable.fff " +
                                        " from ScanPackageSnap SnapTable WITH(NOLOCK) " +
                                        " where EntCode={0} and SnapTable.SnapStatus=0 and SnapTable.状态='新增' " +
                                        " order by SnapTable.Time desc ";
                            bool HaveUnCommitSnap = dc.Exists(sql, GetEntCode(Session));
                            //判断当前最后一条快照是否是最后一次操作，并且是未提交的
                            if (HaveUnCommitSnap == true)
                            {
                                resInfo.Info = "当前有订单还未提交分拨数据，是否继续开单？";
                                resInfo.Success = "HaveUnCommitSnap";
                                // The same time-ordered query is rerun to read the newest
                                // snapshot. Its code and fff travel back in ErrorCode and Model.
                                dt = dc.ExecuteDataTable(sql, GetEntCode(Session));

                                string code = dt.Rows[0]["code"].ToString();
                                string fff = dt.Rows[0]["fff"].ToString();
                                resInfo.ErrorCode = code;
                                resInfo.Model = fff;
                            }

                        }
                    }
                }
                finally
                {
                    // Closes the context on both the normal and the exception path, before the
                    // outer catch builds the error response.
                    if (dc != null) dc.Close();
                }
                return ObjectToJson(resInfo);
            }
            catch (Exception e)
            {
                resInfo.Info = GetRequestError(e);
                return ObjectToJson(resInfo);
            }
        }

        /// <summary>
        /// 设置送货员
        /// </summary>
        /// <returns></returns>
        public ActionResult SetDeliveryUser()
        {
            return View();
        }

        /// <summary>
        /// 得到配送费配置送货员数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetDeliveryUser(string selType, string nameORcode, int pagesize,int page)
        {
            int totalRecord = 0;
            // QueryDeliveryUser fills totalRecord as an out value. Success is true only when it is
            // above zero, so a query that matches nothing reports failure.
            var data = new DBUtility.DeliveryFeeBase().QueryDeliveryUser(DbContext.GetDbContext(Session, Request), selType, nameORcode, pagesize, page, out totalRecord,GetEntCode(Session));
            var ret = new AjaxTableResult<object>();
            ret.Fill(data);
            ret.SetSuccess(totalRecord > 0);
            ret.SetTotal(totalRecord);
            return Content(ObjectToJson(ret));
        }

        /// <summary>
        /// 保存送货员数据
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateDeliveryUser()
        {
            try
            {
                //接收前端更改的排序
                StreamReader streamReader = new StreamReader(Request.InputStream);
                // Expects a JSON body with an "Array" property whose items each carry an ID. If
                // the property is missing, the foreach throws and the catch turns the exception
                // into an error text.
                string jsonText = streamReader.ReadToEnd();
                //转成JObject含多个JArray
                JObject o = (JObject)JsonConvert.DeserializeObject(jsonText);
                string EntCode = GetEntCode(Session);
                var sq = new StringBuilder();

                var rows = 0;
                foreach (JToken item in o["Array"])
                {
                    // rows holds the value that UpdateDeliveryTbale returns for this item, and the
                    // statement below uses it as the DeliveryUser ID, not the incoming item ID.
                    rows = graspBaseData.UpdateDeliveryTbale(GetEntCode(Session), Session, DBUtility.GraspBaseDataEnum.DeliveryUser, item["ID"].ToString());
                    // Chooses update or insert for each item by counting existing delivery users
                    // for the incoming ID.
                    if (new DBUtility.DeliveryFeeBase().QueryDeliveryUserCount(DbContext.GetDbContext(Session, Request), item["ID"].ToString(), GetEntCode(Session)) > 0)
                    {
                        // Every appended statement shares the {0} placeholder, which is bound once
                        // to EntCode when the batch executes.
                        sq.Append("update DeliveryUser set EntCode={0},UpdateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where ID=" + rows.ToString() + ";");
                    }
                    else
                    {
                        sq.Append("insert into DeliveryUser(EntCode,ID,UpdateTime) values({0}," + rows.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                    }
                }

                // All items run as one batch on a new context, and the save counts as successful
                // when the batch affected at least one row.
                if (DbContext.GetDbContext(Session, Request).ExecuteNonQuery(sq.ToString(), EntCode) > 0)
                {
                    return Content("保存成功");
                }
                return Content("保存失败");
            }
            catch (Exception ex)
            {
                return Content(GetRequestError(ex));
            }
        }

        /// <summary>
        /// 获取单据打印需要的自定义打印列
        /// </summary>
        /// <returns></returns>
        public string GetBillCustomFieldsByBillType(string type)
        {
            ResponseData resInfo = new ResponseData();
            try
            {

                var Error = 0;
                var ErrorCode = 1221050;//1221050:获取配置化报表字段信息!
                // The same ErrorCode value goes to the BLL call and onto the response, while Error
                // stays 0 on the success path.
                DataTable data = new WLTBLL.WLT_CommonBll().GetBillCustomFieldsByBillType(DbContext.GetDbContext(Session, Request), type, ErrorCode, GetEntCode(Session));
                resInfo.SetData(data);
                resInfo.SetError(Error);
                resInfo.SetErrorCode(ErrorCode);
                return ObjectToJson(resInfo);
            }
            catch (Exception ex)
            {
                // Error -1 marks failure; Data stays unset and Info carries the request error
                // text.
                resInfo.SetError(-1);
                resInfo.SetInfo(GetRequestError(ex));
                return ObjectToJson(resInfo);
            }
        }

        /// <summary>
        /// 获取所有的字段
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetAllGraspFieldByBillType(string type)
        {
            ResponseData resInfo = new ResponseData();
            try
            {
                var Error = 0;
                // Unlike GetBillCustomFieldsByBillType, this code is only placed on the response
                // and is not passed to the BLL call.
                var ErrorCode =1103270;// 获取配置化报表字段信息
                DataTable data = new WLTBLL.WLT_CommonBll().GetAllGraspFieldByBillType(DbContext.GetDbContext(Session, Request), type, GetEntCode(Session));
                resInfo.SetData(data);
                resInfo.SetError(Error);
                resInfo.SetErrorCode(ErrorCode);
                return ObjectToJson(resInfo);
            }
            catch (Exception ex)
            {
                resInfo.SetError(-1);
                resInfo.SetInfo(GetRequestError(ex));
                return ObjectToJson(resInfo);
            }
        }
    }
}
